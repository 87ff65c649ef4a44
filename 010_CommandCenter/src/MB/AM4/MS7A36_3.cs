/*
 * Describes one mainboard model to the tuning and monitoring UI. It builds lookup tables that pair
 * each selectable voltage with the raw register byte that produces it, reads current settings back
 * from hardware and maps them to table positions, and writes chosen positions back out. The
 * constructor fills the tables in parallel through buildTable, which asks SystemInfor whether each
 * rail exists, so a non-empty SystemInfor string works as a feature switch in every method here.
 * getVolCount turns a table into display strings, getVol reads hardware only when bHWAction is
 * true and caches the result in the inherited m_* fields, and setVol writes a position back
 * through SMB byte writes or the up9505 helper. Voltages are kept as integers that the UI shows
 * divided by 100000, and IsWarningLevel and getWarningLevel compare them with the
 * VOLTAGE_THRESHOLD limits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using CommandCenter.Class;
using CommandCenter.UPI;

namespace CommandCenter.MB.AM4
{
    class MS7A36_3 : Mainboard
    {
        /// <summary>
        /// Pairs of SMB slave address and port (register) passed together to ByteRead and
        /// ByteWrite; each *_SLV entry goes with the *_PORT entry of the same number. Several
        /// members share a numeric value, so Enum.ToString on one of them cannot tell them apart;
        /// the code here only casts them to byte.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : byte
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xFF,
            /// <summary>
            /// VDDP reads and writes use this slave/port pair, and the byte there is looked up in
            /// vt.Vol3ToSMBVal.
            /// </summary>
            VOL3_SLV = 38,
            VOL3_PORT = 1,
            VOL4_SLV = 38,
            VOL4_PORT = 3,
            VOL5_SLV = 80,
            VOL5_PORT = 2,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            /// <summary>
            /// DDR_VREF through DDR_VREF4 use REFVOL1 to REFVOL4, and DDR_VREF6 uses REFVOL6; all
            /// of them share the single vt.DDRRef table.
            /// </summary>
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
            HW_MONITOR3 = 90,
        }

        /// <summary>
        /// Limits in the same integer units as the vt tables, so 145000 means 1.4500 once divided
        /// by 100000. The FSB pair is in the units of vt.FSB and is cast to float before it is
        /// looked up.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// In the CPU core table, 145000 = 90000 + 44 × 1250, which sits at index 45 because
            /// index 0 holds the Auto entry (-1), so IsWarningLevel flags index 45 and above.
            /// </summary>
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
            /// <summary>
            /// RefVol_Upper and RefVol_Lower are shared by all the DDR VREF rails, including
            /// DDR_VREF5 in IsWarningLevel.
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
            RefVol10_Lower = 0,
        }
        /// <summary>
        /// Copied into m_Frequency by the GPU-frequency branch of getVol, after getCMOSFunc has
        /// already filled that variable, so the string compared and parsed there is this field's
        /// value.
        /// </summary>
        string GPUEngine = "";

        /// <summary>
        /// The tables must exist before any other member is used, because getVol, getVolCount and
        /// setVol only index into vt. The fan register choices are made after the tables are built.
        /// </summary>
        public MS7A36_3()
        {
            byte temp;
            // The INI file stores the "VOL"/"CPU" flag: setVol writes "on" after a CPU core
            // change, and getVol then reads the core voltage from hardware instead of from BIOS
            // settings.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            up9505 = new uP9505(Class_MSISMBService);

            // Indices 0 to 31 are handed to buildTable at the same time on worker threads, so each
            // index must fill a list that no other index touches; List<T> is not safe for
            // concurrent Add calls. The log line casts each index to SYSTEMINFOR only to name it.
            Parallel.For(0, 0x20, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Only the low four bits of the CPU fan mode choose the CPU temperature source: 2
            // selects 0x91 and 8 selects 0x9. Any other mode leaves nCPUtemp at whatever value the
            // base class gave it.
            temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(temp & 0xF))
            {
                case 2:
                    nCPUtemp = 0x91;
                    break;
                case 8:
                    nCPUtemp = 0x9;
                    break;
            }
            // The system fan and its temperature source are fixed values for this board and do not
            // depend on the mode read above.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 0x3F;
        }

        /// <summary>
        /// Returns the memory frequency as a whole number and also returns the matching ratio
        /// through the ratio argument. A speed code is read from hardware and mapped to a ratio by
        /// a switch. Two formulas turn the ratio into a frequency: ratio × 2 × blck, or (ratio × 2
        /// × 13333 + 5) × blck / 10000. A code missing from the switch leaves ratio unchanged and
        /// returns 0 in the first branch; in the second branch it falls back to ratio 8.0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iFrequency = 0;
            UInt32[] result;
            int CPU_Version = 0;
            UInt32 _temp;
            UInt32 ddr_speed;

            // CPUs whose CPU_Real_Name matches this family string get the speed code from PCI
            // configuration registers; every other CPU takes the SMU path in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                result = new UInt32[4];
                // CPUID leaf 1 fills result[0], which is masked with 0xFF0FF0 and compared with a
                // fixed list of signatures to set CPU_Version 1 to 4, or 0 when none match. Only
                // version 2 changes behaviour below.
                Class_MSICPUService.CPUID(ref result, 1);
                CPU_Version = 0;
                _temp = 0;
                if (result != null)
                    _temp = result[0] & 0xFF0FF0;
                if (_temp == 0x610F00)
                    CPU_Version = 1;
                else if (_temp == 0x610F30)
                    CPU_Version = 2;
                else if (_temp == 0x630F00 || _temp == 0x630F80)
                    CPU_Version = 3;
                else if (_temp == 0x700F00)
                    CPU_Version = 4;

                // Clears the low three bits of the register at offset 0x10C (the mask 0xF8 also
                // clears every bit above bit 7) and writes it back before reading the speed code.
                // The low five bits of offset 0x94 are the code.
                _temp = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                _temp = _temp & 0xf8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, _temp, false);
                ddr_speed = 0;
                ddr_speed = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                ddr_speed = ddr_speed & 0x1f;

                // When the first read gives code 0, the low bits of 0x10C are set to 1 for
                // CPU_Version 2 (and offset 0x194 is read) or to 3 otherwise (and 0x94 is read
                // again). The new value is masked to five bits just like the first one.
                if (ddr_speed == 0)
                {
                    if (CPU_Version == 2)
                    {
                        _temp = _temp | 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, _temp, false);
                        ddr_speed = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        _temp = _temp | 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, _temp, false);
                        ddr_speed = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    ddr_speed = ddr_speed & 0x1f;
                }

                try
                {
                    // Codes that map to whole-number ratios use the first formula, which
                    // simplifies to ratio × 2 × blck: code 31 with blck 100 gives 12.0 × 2 × 100 =
                    // 2400.
                    switch (ddr_speed)
                    {
                        case 2:
                            ratio = 1.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 4:
                            ratio = 2.5;
                            // Other codes use the second formula. Code 4 with blck 100 gives (2.5
                            // × 2 × 13333 + 5) × 100 / 10000 = 666.7, which the int cast truncates
                            // to 666.
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 6:
                            ratio = 4.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 10:
                            ratio = 4.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 14:
                            ratio = 5.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 18:
                            ratio = 8.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 22:
                            ratio = 7.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 25:
                            ratio = 10.5;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 26:
                            ratio = 8.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 31:
                            ratio = 12.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                    }
                }
                catch { iFrequency = 0; }
            }
            else
            {
                ddr_speed = 0;
                // The speed code is the low seven bits of one SMU register; if that reads 0, the
                // code is read from the second SMU address instead. The list below covers codes 20
                // to 63 with gaps.
                ddr_speed = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (ddr_speed == 0)
                    ddr_speed = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;

                try
                {
                    switch (ddr_speed)
                    {
                        // Code 20 gives ratio 5.0 and, with blck 100, (5 × 2 × 13333 + 5) × 100 /
                        // 10000 = 1333.35, which is truncated to 1333.
                        case 20:
                            ratio = 5.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 24:
                            ratio = 8.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 28:
                            ratio = 7.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 32:
                            ratio = 8.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 36:
                            ratio = 12.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 40:
                            ratio = 10.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 41:
                            ratio = 10.25;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 42:
                            ratio = 14.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 43:
                            ratio = 10.75;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 44:
                            ratio = 11.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 45:
                            ratio = 15.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 46:
                            ratio = 11.5;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 47:
                            ratio = 11.75;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 48:
                            ratio = 16.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 49:
                            ratio = 12.25;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 50:
                            ratio = 12.5;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 51:
                            ratio = 17.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 52:
                            ratio = 13.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 53:
                            ratio = 13.25;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 54:
                            ratio = 18.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 55:
                            ratio = 13.75;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 56:
                            ratio = 14.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 57:
                            ratio = 19.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 58:
                            ratio = 14.5;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 59:
                            ratio = 14.75;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 60:
                            ratio = 20.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 61:
                            ratio = 15.25;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 62:
                            ratio = 15.5;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 63:
                            ratio = 21.0;
                            iFrequency = (int)System.Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        // An unknown code, including 0 from both SMU reads, still reports ratio
                        // 8.0 and, with blck 100, (213328 + 5) × 100 / 10000 = 2133 rather than 0.
                        default:
                            ratio = 8.0;
                            iFrequency = (int)System.Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                    }
                }
                catch { iFrequency = 0; }
            }

            // The int result is widened to float; a failure inside either try block returns 0.
            return iFrequency;
        }

        /// <summary>
        /// Fills csItem with one display string per table entry for the setting Vol and returns how
        /// many table entries there were. Ratios and FSB values are formatted directly, while
        /// voltages are divided by 100000 and shown with four decimals. Settings not listed leave
        /// csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // The list is cleared first, so callers can reuse one list across settings without
            // leftovers; Insert(i, …) with an increasing i works the same as Add.
            csItem.Clear();
            int nAll = 0;
            string text;
            switch (Vol)
            {
                case 0:
                    nAll = (int)vt.GPURatio.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                // The numeric case labels are the SYSTEMINFOR values named in the trailing
                // comments; if the enum is renumbered, these labels must change with it.
                case 4:	//SYSTEMINFOR.OC_CPU:
                    nAll = (int)vt.Multiplier.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case 5:    //SYSTEMINFOR.BCLK:
                    nAll = (int)vt.FSB.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, text);
                    }
                    break;
                case 6:    //SYSTEMINFOR.CPUCORE:
                    nAll = (int)vt.Vol1.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        // The -1 entry that buildVolTable1 puts first is shown as the localized
                        // "m_Auto" text rather than a number; any other value such as 112500 is
                        // shown as 1.1250.
                        if (vt.Vol1[i] == -1)
                            text = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            text = string.Format("{0:0.0000}", ((double)vt.Vol1[i] / 100000));
                        csItem.Insert(i, text);
                    }
                    break;
                case 7:    //SYSTEMINFOR.NB_SOC:
                    nAll = (int)vt.Vol2.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            text = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            text = string.Format("{0:0.0000}", ((double)vt.Vol2[i] / 100000));
                        csItem.Insert(i, text);
                    }
                    break;
                case 8:    //SYSTEMINFOR.VDDP:
                    nAll = (int)vt.Vol3.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0000}", (double)vt.Vol3[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                case 9:    //SYSTEMINFOR.DRAM:
                    nAll = (int)vt.Vol4.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0000}", (double)vt.Vol4[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                case 10:    //SYSTEMINFOR.OC_SVID:
                    nAll = (int)vt.Vol5.Count();

                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0000}", (double)vt.Vol5[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                case 11:    //SYSTEMINFOR.GT:
                    nAll = (int)vt.Vol6.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0000}", (double)vt.Vol6[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                // Every VREF rail except DDR_VREF5 shares vt.DDRRef, so they all show the same
                // choices. A table value of 75000 appears as 0.7500.
                case 17:	//SYSTEMINFOR.DDR_VREF:
                case 18:	//SYSTEMINFOR.DDR_VREF2:
                case 19:	//SYSTEMINFOR.DDR_VREF3:
                case 20:	//SYSTEMINFOR.DDR_VREF4:
                case 22:	//SYSTEMINFOR.DDR_VREF6:
                case 23:	//SYSTEMINFOR.DDR_VREF7:
                case 24:	//SYSTEMINFOR.DDR_VREF8:
                case 25:	//SYSTEMINFOR.DDR_VREF9:
                case 26:	//SYSTEMINFOR.DDR_VREF10:
                    nAll = (int)vt.DDRRef.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        text = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                case 21:	//SYSTEMINFOR.DDR_VREF5:
                    nAll = (int)vt.DDRRef5.Count();
                    for (int i = 0; i < nAll; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            text = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            text = string.Format("{0:0.0000}", (double)vt.DDRRef5[i] / 100000);
                        csItem.Insert(i, text);
                    }
                    break;
                // Fan settings list the percentage strings that buildTable put in csFanCtl, but
                // nAll is not updated here, so the method returns 0 for these cases even though
                // csItem is filled.
                case 59:    //OC_CPU1_FAN:
                case 60:    //OC_CPU2_FAN:
                case 61:    //OC_SYS1_FAN:
                case 62:    //OC_SYS2_FAN:
                case 63:    //OC_PUMP1_FAN:
                case 64:    //OC_PUMP2_FAN:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case (int)SYSTEMINFOR.OC_GT_FREQ:
                    break;
                case (int)SYSTEMINFOR.OC_CPU_FREQ:
                    break;
            }

            return nAll;
        }
        /// <summary>
        /// Returns the current value of setting Vol divided by 100000 and sets pos1 to its index in
        /// the matching vt table. Hardware is read only when bHWAction is true and SystemInfor
        /// reports the setting; otherwise the cached m_* value is returned with pos1 = 0. For
        /// example, a cached m_Vol1 of 112500 returns 1.125.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            #region variable declaration
            float val = 0;
            byte temp = 0;
            #endregion
            // pos1 is reset here so that any branch that does not locate a table entry reports
            // position 0.
            pos1 = 0;
            switch (Vol)
            {
                // The GPU clock comes from one of three sources, tried in order: a value computed
                // from SMU registers when the CMOS multiplier is valid, a user string ending in
                // "MHz", or the reported integrated-graphics frequency. Any exception sets it to
                // 0.
                case (int)SYSTEMINFOR.OC_GT_FREQ:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_GT_FREQ, 0) != "")
                    {
                        try
                        {
                            string m_Frequency = "";
                            // getCMOSFunc(2, …) returns the divider used below; 0x7F and values of
                            // zero or less send the code to the string and fallback branches.
                            int multi = getCMOSFunc(2, ref m_Frequency, false);
                            m_Frequency = GPUEngine;
                            if (multi != 0x7F && multi > 0)
                            {
                                UInt32[] result = new UInt32[4];
                                Class_MSICPUService.CPUID(ref result, 1);
                                int CPU_Version = 0;
                                UInt32 _temp = 0;
                                if (result != null)
                                {
                                    _temp = result[0] & 0xFF0FF0;
                                }
                                if (_temp == 0x610F00)
                                    CPU_Version = 1;
                                else if (_temp == 0x610F30)
                                    CPU_Version = 2;
                                else if (_temp == 0x630F00 || _temp == 0x630F80)
                                    CPU_Version = 3;
                                else if (_temp == 0x700F00)
                                    CPU_Version = 4;
                                else
                                    CPU_Version = 0;
                                // Bits 13 to 18 of the SMU register give a 6-bit value; 16 is
                                // added and the sum is multiplied by the CPU clock, so a field of
                                // 32 with a clock of 100 gives xFreq = 4800.
                                UInt32 tmp = 0xC001400C;
                                UInt32 _multi = Class_MSICPUService.READ_SMU(tmp, 0) >> 13 & 0x3F;
                                float xFreq = ((float)_multi + 0x10) * ((float)getCPUClock(true));
                                UInt32 gfx_pll_div_inter_master = 0;
                                gfx_pll_div_inter_master = ((Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25);
                                int freq = 0;
                                // Divides and rounds to the nearest step of 100 before the final
                                // /100. With xFreq 4800 and multi 7: 48000000 / 175 = 274285, the
                                // remainder 85 is 50 or more so it becomes 274385, and /100 gives
                                // 2743.
                                freq = (int)xFreq * 10000 / (multi * 25);
                                if ((freq % 100) >= 50) freq += 100;
                                freq /= 100;

                                // Stored in the same scaled form as the other branches, so the
                                // final /100000 in the return returns it to plain units.
                                m_GPUFrequency = freq * VOLT_UNIT;

                            }
                            else if (!m_Frequency.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(m_Frequency))
                            {
                                // The "MHz" suffix is removed before parsing; "1200MHz" becomes
                                // 1200 × 100000, which the return statement turns back into 1200.
                                // A string that float.Parse cannot read ends in the catch block
                                // and gives 0.
                                m_Frequency = m_Frequency.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(m_Frequency) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        {
                            // Any failure in the three sources reports 0 rather than passing the
                            // exception to the UI.
                            m_GPUFrequency = 0;
                        }
                    }

                    val = m_GPUFrequency;
                    break;
                // The CPU core voltage comes from one of two sources. If the INI flag is not "on"
                // (setVol has never been used), it is taken once from BIOS settings, with up9505
                // as a fallback. If the flag is "on", up9505 is read on every call. Either way the
                // reading is matched to an entry of vt.Vol1.
                case 6:    //SYSTEMINFOR.CPUCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCORE, 0) != "")
                    {
                        // Only the exact text "on" counts; a missing key or any other value uses
                        // the BIOS path.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bool bSVIChange = false;
                            // Records whether this call is the first, because bFirstGetVol is
                            // cleared further down but the ×10 retry below must still know that a
                            // BIOS read took place.
                            bool bBIOSRead = bFirstGetVol;
                            // Without the bSupportRaven flag, the core voltage is reported as -1,
                            // which is the Auto entry at index 0 of vt.Vol1. With the flag set,
                            // only the first call reads the BIOS; later calls reuse the cached
                            // m_Vol1.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> item = new List<string>();
                                    bool sts1 = false;
                                    bool sts2 = false;
                                    bool sts3 = false;
                                    bool sts4 = false;
                                    bool sts5 = false;
                                    bool sts6 = false;
                                    bool sts7 = false;
                                    string sDefNvram_6 = "0";
                                    string sDefNvram_7 = "0";
                                    string sDefNvram_5 = "0";
                                    string sDefNvram_8 = "0";
                                    string sDefNvram_9 = "0";
                                    string sDefNvram_10 = "0";
                                    string sDefNvram_11 = "0";
                                    // The override item is read first. If it succeeds (sts4), its
                                    // items 2 to 4 are read as well; if not, items 1 to 3 of the
                                    // plain core-voltage item are read. Each call reports success
                                    // through its ref flag.
                                    sDefNvram_6 = Class_MSIBIOSDataService.GetBIOSC(ref item, "Override CPU Core Voltage", "Overclocking", ref sts4, "", "", 1);
                                    // Join on the current thread with a timeout only blocks it for
                                    // that many milliseconds, which spaces out consecutive BIOS
                                    // requests: 50 ms on the override path and 100 ms on the plain
                                    // path.
                                    System.Threading.Thread.CurrentThread.Join(50);

                                    if (sts4)
                                    {
                                        sDefNvram_9 = Class_MSIBIOSDataService.GetBIOSC(ref item, "Override CPU Core Voltage", "Overclocking", ref sts5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        sDefNvram_8 = Class_MSIBIOSDataService.GetBIOSC(ref item, "Override CPU Core Voltage", "Overclocking", ref sts6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        sDefNvram_11 = Class_MSIBIOSDataService.GetBIOSC(ref item, "Override CPU Core Voltage", "Overclocking", ref sts7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        sDefNvram_5 = Class_MSIBIOSDataService.GetBIOSC(ref item, "CPU Core Voltage", "Overclocking", ref sts1, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        sDefNvram_7 = Class_MSIBIOSDataService.GetBIOSC(ref item, "CPU Core Voltage", "Overclocking", ref sts2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        sDefNvram_10 = Class_MSIBIOSDataService.GetBIOSC(ref item, "CPU Core Voltage", "Overclocking", ref sts3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // If any read succeeded, the first value that is neither "0"
                                    // nor "Auto" is used, checked in the fixed order 5, 7, 10, 6,
                                    // 9, 8, 11. Its integer value is multiplied by 10 to move it
                                    // into table units.
                                    if (sts1 || sts2 || sts3 || sts4 || sts5 || sts6 || sts7)
                                    {
                                        if (!sDefNvram_5.Equals("0") && !sDefNvram_5.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_5) * 10;
                                        }
                                        else if (!sDefNvram_7.Equals("0") && !sDefNvram_7.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_7) * 10;
                                        }
                                        else if (!sDefNvram_10.Equals("0") && !sDefNvram_10.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_10) * 10;
                                        }
                                        else if (!sDefNvram_6.Equals("0") && !sDefNvram_6.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_6) * 10;
                                        }
                                        else if (!sDefNvram_9.Equals("0") && !sDefNvram_9.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_9) * 10;
                                        }
                                        else if (!sDefNvram_8.Equals("0") && !sDefNvram_8.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_8) * 10;
                                        }
                                        else if (!sDefNvram_11.Equals("0") && !sDefNvram_11.Equals("Auto"))
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(sDefNvram_11) * 10;
                                        }
                                        else
                                        {
                                            m_Vol1 = 0;
                                        }

                                        // When every BIOS value is "0" or "Auto", the live reading
                                        // from up9505 is used instead. It is marked for matching
                                        // to the nearest entry, because a live reading rarely
                                        // equals a table value exactly.
                                        if (m_Vol1 == 0)
                                        {
                                            m_Vol1 = up9505.getVCoreVoltage(0x8A);
                                            bSVIChange = true;
                                        }
                                    }
                                    else
                                    {
                                        // When no BIOS read succeeded, the live reading is used. A
                                        // reading of zero or below is stored as 0 and is not
                                        // matched, so it ends up looked up directly and usually
                                        // gives pos1 = -1.
                                        m_Vol1 = up9505.getVCoreVoltage(0x8A);

                                        if (m_Vol1 <= 0)
                                            m_Vol1 = 0;
                                        else
                                            bSVIChange = true;
                                    }
                                    // From now on, calls take the cached m_Vol1 instead of
                                    // querying the BIOS again.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // A live reading is replaced by the table entry that ranks first under
                            // GetVoltageDiscount, so both m_Vol1 and pos1 point at a selectable
                            // step. The bounds check guards against IndexOf returning -1.
                            if (bSVIChange)
                            {
                                pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // Values from the BIOS, or -1 for Auto, are looked up exactly. If
                                // a BIOS value is not found, it is multiplied by 10 once more and
                                // looked up again: 11250 is not in the table, but 112500 is, at
                                // index 19.
                                pos1 = ((int)vt.Vol1.IndexOf(m_Vol1));
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = ((int)vt.Vol1.IndexOf(m_Vol1));
                                }
                            }
                        }
                        else
                        {
                            // After setVol has set the flag, every call reads the voltage live and
                            // matches it to the table, so the display follows the value written by
                            // up9505.setVCore.
                            m_Vol1 = up9505.getVCoreVoltage(0x8A);
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    val = m_Vol1;
                    break;
                case 7:    //SYSTEMINFOR.NB_SOC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.NB_SOC, 0) != "")
                    {
                        // The NB/SoC voltage is always read live from up9505 and matched to the
                        // table entry that ranks first under GetVoltageDiscount; it is never read
                        // from the BIOS.
                        m_Vol2 = up9505.getNBVoltage(0x8A);

                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    val = m_Vol2;
                    break;
                case 8:    //SYSTEMINFOR.VDDP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDP, 0) != "")
                    {
                        // The raw byte is looked up in vt.Vol3ToSMBVal. A raw 0 is treated as
                        // 0x80, the first code of the second segment, because 0 is not in the
                        // table; 0x80 maps to 105000 in the default table. An unknown byte leaves
                        // m_Vol3 unchanged and pos1 at -1.
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (temp == 0)
                            temp = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    val = m_Vol3;
                    break;
                case 9:    //SYSTEMINFOR.DRAM:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // For DRAM, a raw 0x80 is mapped to 0, the first code of the upper segment
                        // (136000), because 0x80 itself is not in the table.
                        if (temp == 0x80)
                            temp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    val = m_Vol4;
                    break;
                case 10:    //SYSTEMINFOR.OC_SVID:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_SVID, 0) != "")
                    {
                        // For this rail, too, a raw 0x80 is folded to 0, which vt.Vol5ToSMBVal
                        // maps to 120000 at index 31.
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (temp == 0x80)
                            temp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    val = m_Vol5;
                    break;
                case 11:    //SYSTEMINFOR.GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT, 0) != "")
                    {
                        // hw_getVRAM's return value is used directly as the index into vt.Vol6; a
                        // value outside the table leaves m_Vol6 unchanged while pos1 still holds
                        // that value.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    val = m_Vol6;
                    break;
                case 17:    //SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // A raw 0x40 is folded to 0 because the VREF table skips 64: it holds
                        // codes 63 down to 0 and then 65 to 79. Code 0 maps to 75000 at index 63.
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol1;
                    break;
                case 18:    //SYSTEMINFOR.DDR_VREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF2, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol2;
                    break;
                case 19:    //SYSTEMINFOR.DDR_VREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF3, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol3;
                    break;
                case 20:    //SYSTEMINFOR.DDR_VREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF4, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol4;
                    break;
                case 21:    //SYSTEMINFOR.DDR_VREF5:
                    // No hardware read exists for DDR_VREF5, so the cached m_RefVol5 is always
                    // returned.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF5, 0) != "")
                    {
                    }

                    val = m_RefVol5;
                    break;
                case 22:    //SYSTEMINFOR.DDR_VREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF6, 0) != "")
                    {
                        temp = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (temp == 0x40)
                            temp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(temp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    val = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL1, 0) != "")
                    {
                        // Sensor readings are multiplied by 100 here and divided by 100000 on
                        // return, so a reading of 1250 comes back as 1.25.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    val = m_HWVol1 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL2, 0) != "")
                    {
                        // The sensor is read up to seven times (nRetry 0 to 6) until it gives a
                        // positive value; if it never does, the last reading, even a zero or
                        // negative one, is kept.
                        int nRetry = 0;
                        do
                        {
                            // This channel's reading is doubled before the retry test, so a raw
                            // 600 is stored as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol2 <= 0);
                    }

                    val = m_HWVol2 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL3, 0) != "")
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol3 <= 0);
                    }

                    val = m_HWVol3 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL4, 0) != "")
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol4 <= 0);
                    }

                    val = m_HWVol4 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL5, 0) != "")
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol5 <= 0);
                    }
                    val = m_HWVol5 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL6, 0) != "")
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol6 <= 0);
                    }
                    val = m_HWVol6 * 100f;
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.OC_HW2_VAL7, 0) != "")
                    {
                        int nRetry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (nRetry > 5)
                            {
                                break;
                            }
                            nRetry++;
                        } while (m_HWVol7 <= 0);
                    }
                    val = m_HWVol7 * 100f;
                    break;
            }

            // Every branch stores values multiplied by 100000, so this division gives plain units;
            // unlisted settings return 0.
            return val / 100000f;
        }
        /// <summary>
        /// Returns the table index of the board's default for each setting, or -1 when the setting
        /// has none or the value is not in the table. The result is a double so it can carry the
        /// index straight to the caller.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double retVal = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_CPU:
                    // The CPU's own default ratio is looked up in the multiplier table; a ratio
                    // missing from the table gives -1.
                    retVal = (double)vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    // CPU core and NB/SoC default to the Auto entry (-1), which the table builders
                    // always place at index 0.
                    retVal = (double)vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    retVal = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    // Defaults to raw code 0x80: index 20 in the default VDDP table (105000), or
                    // index 5 (90000) when the alternate CPU segments are used.
                    retVal = (double)vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    // DRAM defaults to 121000, which is raw code 0x9F at index 184 − 159 = 25.
                    retVal = (double)vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    // Raw code 0 is the first entry of the second segment, index 31, worth 120000.
                    retVal = (double)vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.GT:
                    // Entry 200 of vt.Vol6 is (0 × 400 + 90000) × 5 / 3 = 150000, so the GT
                    // default is index 200.
                    retVal = (double)vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_VREF2:
                case (int)SYSTEMINFOR.DDR_VREF3:
                case (int)SYSTEMINFOR.DDR_VREF4:
                case (int)SYSTEMINFOR.DDR_VREF6:
                    // Raw code 0 sits at index 63 of vt.DDRRef, the last of the 64 descending
                    // codes, worth 75000.
                    retVal = (double)vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    retVal = (double)vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// Reports whether the table value at pos is at or above the rail's upper limit. pos must
        /// be a valid index into that table, or an ArgumentOutOfRangeException is thrown; BCLK and
        /// unlisted types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool blRet = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    // In the CPU core table, 145000 is at index 45, so positions 45 and above are
                    // flagged.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    // OC_SVID and GT use a strict > test: the first flagged OC_SVID entry is
                    // 181321 at index 77, since 179988 at index 76 is below 180700. For GT, 247333
                    // at index 346 is the first flagged entry.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.GT:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_VREF2:
                case (int)SYSTEMINFOR.DDR_VREF3:
                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        blRet = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        blRet = true;
                    break;
                // DDR_VREF6 is never flagged, even though it shares vt.DDRRef with the rails
                // above.
                case (int)SYSTEMINFOR.DDR_VREF6:
                    blRet = false;
                    break;
            }

            return blRet;
        }
        /// <summary>
        /// Sets the index range that the UI treats as safe for one setting. Each limit is found by
        /// ordering the table with GetVoltageDiscount against a threshold and taking the first
        /// entry. First() throws InvalidOperationException on an empty table, so a rail's table
        /// must have been built before it is queried here.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int k;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                    // BCLK uses exact matches: if vt.FSB contains 100 and 110, their indices are
                    // the limits; otherwise the limits fall back to 0 and the last index.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > (-1)) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > (-1)) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    // Only an upper bound is computed for CPU core; the lower bound is 0, which is
                    // the Auto entry.
                    k = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(k) > -1)
                        maxIndex = vt.Vol1.IndexOf(k);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    // NB/SoC gets a range of 0 to 0, and no threshold is consulted.
                    maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    k = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(k) > -1)
                        maxIndex = vt.Vol3.IndexOf(k);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    k = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(k) > -1)
                        maxIndex = vt.Vol4.IndexOf(k);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    k = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(k) > -1)
                        maxIndex = vt.Vol5.IndexOf(k);
                    else
                        maxIndex = 0;

                    // OC_SVID, GT and the VREF rails also compute a lower bound from the matching
                    // *_Lower threshold; an index of -1 turns into 0.
                    k = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(k) > -1)
                        minIndex = vt.Vol5.IndexOf(k);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.GT:
                    k = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(k) > -1)
                        maxIndex = vt.Vol6.IndexOf(k);
                    else
                        maxIndex = 0;

                    k = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(k) > -1)
                        minIndex = vt.Vol6.IndexOf(k);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                case (int)SYSTEMINFOR.DDR_VREF2:
                case (int)SYSTEMINFOR.DDR_VREF3:
                case (int)SYSTEMINFOR.DDR_VREF4:
                    k = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(k) > -1)
                        maxIndex = vt.DDRRef.IndexOf(k);
                    else
                        maxIndex = 0;

                    k = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(k) > -1)
                        minIndex = vt.DDRRef.IndexOf(k);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    k = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(k) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(k);
                    else
                        maxIndex = 0;

                    k = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(k) > -1)
                        minIndex = vt.DDRRef5.IndexOf(k);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds the CPU core table: -1 (Auto) first, then 90000 upward in steps of 625 × 2 =
        /// 1250, giving 90000, 91250, … 150000. That is 50 entries in total. The loop stops only
        /// when V equals Vol1_Lower exactly, so the gap between the two must stay a whole multiple
        /// of 1250.
        /// </summary>
        void buildVolTable1()
        {
            long Vol1_Upper = 90000;
            long Vol1_Lower = 150000;
            long V;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                V = Vol1_Upper + (625 * i);
                vt.Vol1.Add(V);
                i += 2;
            } while (V != Vol1_Lower);
        }

        /// <summary>
        /// Same pattern for NB/SoC: -1, then 90000 to 130000 in steps of 1250, 34 entries in total.
        /// </summary>
        void buildVolTable2()
        {
            long Vol2_Upper = 90000;
            long Vol2_Lower = 130000;
            long V;
            int i = 0;
            vt.Vol2.Add(-1);
            do
            {
                V = Vol2_Upper + (625 * i);
                vt.Vol2.Add(V);
                i += 2;
            } while (V != Vol2_Lower);
        }

        /// <summary>
        /// Builds the VDDP table from two straight-line segments, each mapping a range of raw codes
        /// onto a voltage range. vt.Vol3ToSMBVal and vt.Vol3 are appended in step, so one index
        /// refers to the same choice in both lists.
        /// </summary>
        void buildVolTable3()
        {
            long Vol3_T1_Point1 = 0x14;
            long Vol3_T1_Point2 = 0x1;
            long Vol3_T1_V1 = 0x14C08;
            long Vol3_T1_V2 = 0x19640;
            long Vol3_T2_Point1 = 0x80;
            long Vol3_T2_Point2 = 0xAD;
            long Vol3_T2_V1 = 0x19A28;
            long Vol3_T2_V2 = 0x249F0;

            // For CPUs whose name matches either string, the first segment shrinks to codes 5 down
            // to 1 (85000 to 89000) and the second becomes 0x80 to 0xBC (90000 to 150000). Both
            // are still 1000 per code.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                Vol3_T1_Point1 = 0x5;
                Vol3_T1_Point2 = 0x1;
                Vol3_T1_V1 = 0x14C08;
                Vol3_T1_V2 = 0x15BA8;
                Vol3_T2_Point1 = 0x80;
                Vol3_T2_Point2 = 0xBC;
                Vol3_T2_V1 = 0x15F90;
                Vol3_T2_V2 = 0x249F0;
            }
            // Vol3
            {
                int i;
                for (i = (int)Vol3_T1_Point1; i >= Vol3_T1_Point2; i--)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    // Default first segment: codes 20 down to 1 give 85000 + (20 − i) × 19000 /
                    // 19, so code 20 → 85000 and code 1 → 104000. The second segment, codes 128 to
                    // 173, gives 105000 to 150000.
                    vt.Vol3.Add(Vol3_T1_V1 + Math.Abs((i - Vol3_T1_Point1) * (Vol3_T1_V2 - Vol3_T1_V1) / (Vol3_T1_Point2 - Vol3_T1_Point1)));
                }
                for (i = (int)Vol3_T2_Point1; i <= Vol3_T2_Point2; i++)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    vt.Vol3.Add(Vol3_T2_V1 + Math.Abs((i - Vol3_T2_Point1) * (Vol3_T2_V2 - Vol3_T2_V1) / (Vol3_T2_Point2 - Vol3_T2_Point1)));
                }
            }
        }

        /// <summary>
        /// Builds the DRAM table from codes 0xB8 down to 0x81 (56 entries), then 0 to 0xE (15
        /// entries), 71 entries in all, with the raw-code list filled in step.
        /// </summary>
        void buildVolTable4()
        {
            long Vol4_T1_Point1 = 0xB8;
            long Vol4_T1_Point2 = 0x81;
            long Vol4_T1_V1 = 0x13880;
            long Vol4_T1_V2 = 0x20F58;
            long Vol4_T2_Point1 = 0x0;
            long Vol4_T2_Point2 = 0xE;
            long Vol4_T2_V1 = 0x21340;
            long Vol4_T2_V2 = 0x249F0;
            // Vol4
            {
                int i;
                for (i = (int)Vol4_T1_Point1; i >= Vol4_T1_Point2; i--)
                {
                    vt.Vol4ToSMBVal.Add(i);
                    // Code i maps to 80000 + (184 − i) × 55000 / 55, so 0xB8 → 80000 and 0x81 →
                    // 135000.
                    vt.Vol4.Add(Vol4_T1_V1 + Math.Abs((i - 0xB8) * (Vol4_T1_V2 - Vol4_T1_V1) / (Vol4_T1_Point2 - Vol4_T1_Point1)));
                }
                for (i = (int)Vol4_T2_Point1; i <= Vol4_T2_Point2; i++)
                {
                    vt.Vol4ToSMBVal.Add(i);
                    // The second segment continues at 136000 and adds 1000 per code up to 150000
                    // at code 14.
                    vt.Vol4.Add(Vol4_T2_V1 + Math.Abs(i * (Vol4_T2_V2 - Vol4_T2_V1) / (Vol4_T2_Point2 - Vol4_T2_Point1)));
                }
            }
        }

        /// <summary>
        /// Builds the OC_SVID table: codes 0x9F down to 0x81 (31 entries), then 0 to 0x7F (128
        /// entries), 159 in all. The codes are stored as bytes.
        /// </summary>
        void buildVolTable5()
        {
            long Vol5_T1_Point1 = 0x9F;
            long Vol5_T1_Point2 = 0x81;
            long Vol5_T1_V1 = 0x13308;
            long Vol5_T1_V2 = 0x1CF48;
            long Vol5_T2_Point1 = 0x0;
            long Vol5_T2_Point2 = 0x7F;
            long Vol5_T2_V1 = 0x1D4C0;
            long Vol5_T2_V2 = 0x46A14;
            // Vol5
            {
                int i;
                for (i = (int)Vol5_T1_Point1; i >= Vol5_T1_Point2; i--)
                {
                    vt.Vol5ToSMBVal.Add((byte)i);
                    // The step is 40000 / 30, and integer division truncates it: code 158 → 78600
                    // + 1333 = 79933, code 157 → 81266, code 129 → 118600.
                    vt.Vol5.Add(Vol5_T1_V1 + Math.Abs((i - 0x9F) * (Vol5_T1_V2 - Vol5_T1_V1) / (Vol5_T1_Point2 - Vol5_T1_Point1)));
                }
                for (i = (int)Vol5_T2_Point1; i <= Vol5_T2_Point2; i++)
                {
                    vt.Vol5ToSMBVal.Add((byte)i);
                    // The upper segment runs from 120000 at code 0 to 120000 + 169300 = 289300 at
                    // code 127; code 1 adds 169300 / 127 = 1333.
                    vt.Vol5.Add(Vol5_T2_V1 + Math.Abs(i * (Vol5_T2_V2 - Vol5_T2_V1) / (Vol5_T2_Point2 - Vol5_T2_Point1)));
                }
            }
        }

        /// <summary>
        /// Builds 508 GT entries, where entry i is ((i − 200) × 400 + 90000) × 5 / 3 in integer
        /// arithmetic. Entry 0 is 16666, entry 200 is 150000 and entry 507 is 354666. No raw-code
        /// list is built, because getVol uses hw_getVRAM's result as the index.
        /// </summary>
        void buildVolTable6()
        {
            long V;
            int i;
            for (i = 0; i < 508; i++)
            {
                V = (((i - 200) * 0x190L) + 0x15F90) * 5 / 3;
                vt.Vol6.Add(V);
            }
        }

        /// <summary>
        /// Fills the table or list for one setting. Voltage tables are built only when SystemInfor
        /// gives a non-empty name for that setting. In this class, OC_SVID, GT, DDR_VREF and
        /// DDR_VREF5 return "", so their tables get no entries from here.
        /// </summary>
        void buildTable(int Vol)
        {
            string text;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.OC_GT_FREQ:
                    break;
                case (int)SYSTEMINFOR.OC_CPU:
                    // The multiplier table is built by the CPU helper; its second argument is true
                    // only when the board name is that one upper-case string.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MB_NAME).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);

                    break;
                case 0:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    // The same check runs again in getVol and setVol, so a table that was skipped
                    // here is never indexed through those paths.
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    if (SystemInfor((int)SYSTEMINFOR.NB_SOC, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    if (SystemInfor((int)SYSTEMINFOR.VDDP, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    if (SystemInfor((int)SYSTEMINFOR.OC_SVID, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.GT:
                    if (SystemInfor((int)SYSTEMINFOR.GT, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5, 0) != "")
                        buildRefVolTable5();
                    break;
                // Both CPU fan indices append to the single csFanCtl list, so building both would
                // duplicate the four entries and could race if both ran in the parallel loop.
                case (int)SYSTEMINFOR.OC_CPU1_FAN:
                case (int)SYSTEMINFOR.OC_CPU2_FAN:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_THRESHOLD: //fan speed
                    {
                        // Fills the fan threshold choices "100 rpm" through "5000 rpm" in steps of
                        // 100, 50 entries.
                        for (int i = 1; i <= 50; i++)
                        {
                            text = (i * 100) + " rpm";
                            csFanThreshold.Add(text);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds 79 VREF entries: codes 63 down to 0, then 65 to 79. Code 64 is skipped, which is
        /// why getVol folds a raw 0x40 to 0.
        /// </summary>
        void buildRefVolTable()
        {
            {
                for (int i = 63; i >= 0; i--)
                {
                    vt.DDRRefToSMBVal.Add((byte)i);
                    // Code i maps to 43500 + (63 − i) × 500, so 63 → 43500 and 0 → 75000.
                    vt.DDRRef.Add(43500 + (Math.Abs((int)(i - 63) * 31500 / (-63))));
                }
                for (int i = 65; i <= 79; i++)
                {
                    vt.DDRRefToSMBVal.Add((byte)i);
                    // Codes 65 to 79 continue at 77500 and add 2500 per code, ending at 112500.
                    vt.DDRRef.Add(77500 + (Math.Abs((int)(i - 65) * 35000 / (14))));
                }
            }
        }
        /// <summary>
        /// Leaves vt.DDRRef5 and vt.DDRRef5ToSMBVal unchanged, so DDR_VREF5 keeps whatever contents
        /// those lists already had.
        /// </summary>
        void buildRefVolTable5()
        {

        }

        /// <summary>
        /// Programs the device at 0x8A directly. Register 0x53 is set to 0x5A before the changes
        /// and to 0xFF afterwards. Bit 5 (0x20) of register 0x00 is set for pos &gt; 0 and cleared
        /// for pos 0, and register 0x13 receives 0x58 for pos 0 or the table byte for pos. setVol
        /// uses up9505 instead of this method.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0x5A);
            byte fixReg = (byte)Class_MSISMBService.ByteRead(0x8A, 0x00);
            // The register is read and changed rather than overwritten, so its other bits keep
            // their values; only bit 0x20 follows pos.
            if (pos > 0)
                fixReg |= 0x20;
            else
                fixReg &= 0xDF;
            Class_MSISMBService.ByteWrite(0x8A, 0x00, fixReg);

            // pos 0, the Auto slot, writes the fixed byte 0x58; any other pos must be a valid
            // index into vt.Vol1ToSMBVal.
            Class_MSISMBService.ByteWrite(0x8A, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, but on registers 0x20 and 0x32: 0x53 first gets 0x5A, bit
        /// 0x20 follows pos, and 0x53 ends with 0xFF.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0x5A);
            byte fixReg = (byte)Class_MSISMBService.ByteRead(0x8A, 0x20);
            if (pos > 0)
                fixReg |= 0x20;
            else
                fixReg &= 0xDF;
            Class_MSISMBService.ByteWrite(0x8A, 0x20, fixReg);

            Class_MSISMBService.ByteWrite(0x8A, 0x32, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies table position pos to the hardware for one setting, and only when SystemInfor
        /// reports that setting. pos must be a valid index into the matching table. GT and
        /// DDR_VREF5 are no-ops, and unlisted settings are ignored.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:    //SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE, 0) != "")
                    {
                        // The table value, not a raw code, goes to up9505. Position 0 therefore
                        // passes the Auto marker -1 as the target.
                        int iTgt = (int)vt.Vol1[pos];
                        up9505.setVCore(0x8A, iTgt);
                        // Setting the flag switches getVol to reading the core voltage live on
                        // every call. Nothing in this class clears it again.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:    //SYSTEMINFOR.NB_SOC:
                    if (SystemInfor((int)SYSTEMINFOR.NB_SOC, 0) != "")
                    {
                        int iTgt = (int)vt.Vol2[pos];
                        up9505.setNB(0x8A, iTgt);
                    }
                    break;
                case 8:    //SYSTEMINFOR.VDDP:
                    // Raw-code rails write the byte found at the same index in the *ToSMBVal list,
                    // so with the default VDDP table, pos 20 writes 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.VDDP, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:    //SYSTEMINFOR.DRAM:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:    //SYSTEMINFOR.OC_SVID:
                    if (SystemInfor((int)SYSTEMINFOR.OC_SVID, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:    //SYSTEMINFOR.GT:
                    // No write is made for GT even though getVol can read it.
                    break;
                case 17:    //SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:    //SYSTEMINFOR.DDR_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 19:    //SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 20:    //SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:    //SYSTEMINFOR.DDR_VREF5:
                    break;
                case 22:    //SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label for each feature this board supports and "" for unsupported ones. Other
        /// methods test for "" to decide whether to build, read or write a setting. Unlisted info
        /// values also return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            var tmp = "";
            byte byData = 0;

            switch (info)
            {
                case (int)SYSTEMINFOR.OC_CPU_MODEL:
                    tmp = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB_NAME:
                    tmp = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_BRAND:
                    tmp = "AMD";
                    break;
                case (int)SYSTEMINFOR.SB_NAME:
                    tmp = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_PWRSUP:
                    tmp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR:
                    tmp = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.OC_CPU:
                    // The CPU ratio item exists only on the two listed Windows versions, and is
                    // removed again when the CPU name or board name matches the listed strings.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        tmp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))?"":"CPU Ratio"; 
                    break;
                case (int)SYSTEMINFOR.OC_CPU_MASK:
                    break;
                case (int)SYSTEMINFOR.OC_CPU_FREQ:
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.OC_SIMPLE:
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    tmp = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    tmp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    // VDDP is offered only for the three CPU name matches. This also decides
                    // whether buildTable creates vt.Vol3.
                    tmp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    tmp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    break;
                case (int)SYSTEMINFOR.GT:
                    break;
                // 16 is a raw number rather than a SYSTEMINFOR member; it labels the VREF group
                // while the individual VREF items stay "".
                case 16:
                    tmp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL1:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL2:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL3:
                    tmp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL4:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL5:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL6:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL7:
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.OC_CPU1_FAN:
                    tmp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.OC_CPU2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_SYS1_FAN:
                    tmp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.OC_SYS2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_PUMP1_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_PUMP2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_OVERALL:
                    break;
                case (int)SYSTEMINFOR.BCLK_DEFAULT:
                    break;
                case (int)SYSTEMINFOR.GPU_CLK:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_OCGENIE3:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VID_SLIDER:
                    // The CPU VID slider is enabled ("1") unless the board or CPU name matches the
                    // listed strings.
                    tmp = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "":"1";
                    break;

                case (int)SYSTEMINFOR.MOTHERBOARD_OC_HW:
                    break;
                case (int)SYSTEMINFOR.FAN1_TESTMODE:
                    tmp = "CPU";
                    break;
                case (int)SYSTEMINFOR.FAN5_TESTMODE:
                    break;
                case (int)SYSTEMINFOR.FAN2_TESTMODE:
                    tmp = "System";
                    break;
                case (int)SYSTEMINFOR.FAN3_TESTMODE:
                    tmp = "";
                    break;
                case (int)SYSTEMINFOR.AMD_DRAM_Cool_Bypass:
                    break;
                case (int)SYSTEMINFOR.NVRAMFLAG_VBIOS:
                    break;
                case (int)SYSTEMINFOR.HW2_TEST_SUPPORT:
                    break;
                case (int)SYSTEMINFOR.HW2_VOLTAGE_COL:
                    break;
                case (int)SYSTEMINFOR.VCORESHIFT:
                    break;
                case (int)SYSTEMINFOR.FAN_PUMP:
                    break;
                case (int)SYSTEMINFOR.FPGA_MATCH:
                    break;
                case (int)SYSTEMINFOR.CODE_TEMPLATE_SIZE:
                    break;
                case (int)SYSTEMINFOR.TEST_CPU_USAGE:
                    break;
                case (int)SYSTEMINFOR.GPU_FREQ_per25M:
                    break;
                case (int)SYSTEMINFOR.HW2_VOLTAGE_RAIL:
                    break;
                case (int)SYSTEMINFOR.LCM_LOGO:
                    break;
                case (int)SYSTEMINFOR.VRAM_Strap:
                    break;
                case (int)SYSTEMINFOR.Single_PWR:
                    break;
                case (int)SYSTEMINFOR.MOT_AUDIO:
                    tmp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OC_SHOWN_ITEMS:
                    break;
                case (int)SYSTEMINFOR.OC_MOTHERBOARD_DEBUG:
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_HW_VOL_TYPE:
                    break;
                case (int)SYSTEMINFOR.MOT_LAN:
                    tmp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.MOT_LED:
                    break;
                case (int)SYSTEMINFOR.OC_PROFILE:
                    tmp = "1";
                    break;
                case (int)SYSTEMINFOR.MOT_GAMEBOOST:
                    // Bit 7 of get_NewBios reports the feature: a byte of 0x80 or higher returns
                    // "1".
                    byData = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    tmp = (byData >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.MOT_GAMEMODE:
                    // Only bit 6 of get_NewFlag is kept, so 0x40 and 0xC0 both return "1".
                    byData = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    byData &= 0x40;
                    tmp = (byData >> 6) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OC_GT_FREQ:
                    break;
            }

            return tmp;
        }

        /// <summary>
        /// Returns the UI label for a hardware item: localized through application resources for
        /// most voltage and fan-test items, fixed text for the two fans, and "" when the item is
        /// not shown.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            var tmp = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPUCORE:
                    // FindResource throws when the key is missing from the application resources,
                    // so every key used here must exist in the resource dictionaries.
                    tmp = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.NB_SOC:
                    tmp = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.VDDP:
                    // VDDP gets a label only for the same CPU name matches that SystemInfor uses,
                    // which keeps the label and the table in step.
                    tmp =( MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))?(string)Application.Current.FindResource("m_CPUVDDP_V"):"";
                    break;
                case (int)SYSTEMINFOR.DRAM:
                    tmp = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.OC_SVID:
                    break;
                case (int)SYSTEMINFOR.GT:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    break;
                case (int)SYSTEMINFOR.CPU_THERMAL:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL1:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL2:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL3:
                    tmp = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL4:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL5:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL6:
                    break;
                case (int)SYSTEMINFOR.OC_HW2_VAL7:
                    break;
                case (int)SYSTEMINFOR.OC_CPU1_FAN:
                    tmp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.OC_CPU2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_SYS1_FAN:
                    tmp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.OC_SYS2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_PUMP1_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_PUMP2_FAN:
                    break;
                case (int)SYSTEMINFOR.OC_OVERALL:

                    break;
                case (int)SYSTEMINFOR.FAN1_TESTMODE:
                    tmp = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.FAN5_TESTMODE:
                    break;
                case (int)SYSTEMINFOR.FAN2_TESTMODE:
                    tmp = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.FAN3_TESTMODE:
                    break;
            }
            return tmp;
        }
    }
}
