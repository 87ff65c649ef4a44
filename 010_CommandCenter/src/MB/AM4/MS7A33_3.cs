/*
 * Models one mainboard's overclocking and monitoring items. It builds lookup tables that pair each
 * selectable voltage with the raw byte read from or written to a device over SMBus, then uses them
 * to list choices, read current settings and apply new ones. The constructor fills the tables in
 * parallel through buildTable, which SystemInfor gates: an empty label means the item is not
 * offered. getVolCount, getVol, setVol, getVolDefault and the warning methods all address items by
 * the same integer index and share the inherited vt tables and cached m_ values. Voltages are
 * stored as integers scaled by 100000.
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
    /// Derives from Mainboard and fills or reads its inherited members vt, the m_ value fields,
    /// read_INI, bFirstGetVol, csFanCtl and CPU. Every public override dispatches on the same item
    /// index, so index 9, for example, means the same table in buildTable, getVolCount, getVol,
    /// setVol and the warning methods.
    /// </summary>
    class MS7A33_3 : Mainboard
    {
        /// <summary>
        /// Read by getVol(1) as a fallback frequency string: "MHz" is stripped and the rest is
        /// parsed. An empty value or the Auto label sends getVol(1) to getIGDFrequency instead.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set to true by buildVolTable4 once Vol4 and Vol4ToSMBVal are filled. buildRefVolTable2
        /// checks it to decide whether it must build Vol4 itself before reading the DRAM setting.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Lock object for the Vol4 build, which buildTable index 9 and index 18 can both reach
        /// from different Parallel.For threads.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Limits used by IsWarningLevel and getWarningLevel, in the same units as the tables.
        /// Voltages are scaled by 100000, so Vol1_Upper of 145000 is the entry shown as 1.4500. The
        /// FSB pair is compared against vt.FSB entries as floats.
        /// </summary>
        private enum VOLTAGE_THRESHOLD { FSB_Upper = 110, FSB_Lower = 100, Vol1_Upper = 145000, Vol1_Lower = 0, Vol2_Upper = 999999, Vol2_Lower = 0, Vol3_Upper = 120000, Vol3_Lower = 0, Vol4_Upper = 146000, Vol4_Lower = 0, Vol5_Upper = 180700, Vol5_Lower = 81000, Vol6_Upper = 247100, Vol6_Lower = 110800, RefVol_Upper = 280000, RefVol_Lower = 0, RefVol2_Upper = 60500, RefVol2_Lower = 0, RefVol3_Upper = 60500, RefVol3_Lower = 0, RefVol4_Upper = 131000, RefVol4_Lower = 0, RefVol5_Upper = 136000, RefVol5_Lower = 0, RefVol6_Upper = 130000, RefVol6_Lower = 0, RefVol7_Upper = 280000, RefVol7_Lower = 0, RefVol8_Upper = 131000, RefVol8_Lower = 0, RefVol9_Upper = 116000, RefVol9_Lower = 0, RefVol10_Upper = 350000, RefVol10_Lower = 0 };

        /// <summary>
        /// Bus addresses (_SLV) and register numbers (_PORT) for ByteRead and ByteWrite. Members
        /// may share a value, so the names only label the int casts: VOL1_SLV and VOL2_SLV both
        /// address 0x40 and differ only in the registers used with them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// On this address, bit 5 of register 0 decides how getVol(6) reads the value: when
            /// set, the byte in register 0x13 is looked up in the table; when clear, the item
            /// reports Auto.
            /// </summary>
            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0x20, REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,
            HW_MONITOR2=0x5C,
            HW_MONITOR3=0x5A,
        }
        /// <summary>
        /// Opens the INI file before any table work, since getVol(6) and setVol(6) use its VOL/CPU
        /// key. Tables are then built concurrently, and the fan mode is read last.
        /// </summary>
        public MS7A33_3()
        {
            byte bConfig;
            // The file lies under the directory held in strWindir. setVol(6) writes "on" under
            // VOL/CPU there, and getVol(6) checks that key on each hardware read.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            //Build tables
            Parallel.For(0, 32, (Action<int>)
                (i =>
                {
                    // Runs once for each index 0 to 31 on thread-pool threads, in no fixed order.
                    // Parallel.For returns only after every call has finished, so all these tables
                    // are complete when the constructor continues. Each index fills its own vt
                    // lists, except that 9 and 18 both need Vol4.
                    Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}", false);
                    buildTable(i);

                }
                ));



            //Detect operating mode for FAN
            bConfig = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Only the low four bits of the fan mode reported for nCPUFan_Bank are tested. 0x02
            // sets nCPUtemp to 145 and 0x08 sets it to 9. Any other pattern, for example 0x0A
            // after masking 0x1A, leaves the inherited value unchanged.
            switch (bConfig & 0xF)
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
                default:
                    break;
            }


        }
        /// <summary>
        /// Returns the memory frequency as a whole number in a float and passes the ratio back
        /// through ref. Each code uses one of two formulas: ratio × 2 × blck, or (ratio × 2 × 13333
        /// + 5) × blck / 10000, truncated by the int cast. With blck 100, ratio 8 gives 1600 by the
        /// first and 2133 by the second (213333 × 100 / 10000 = 2133.33).
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int nFreq = 0;
            // The CPU name check picks where the memory code comes from: PCI configuration
            // registers when the name matches, READ_SMU for every other CPU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] paras = new uint[4];
                // CPUID leaf 1 fills paras. Its first word, masked with 0xFF0FF0, is compared with
                // fixed values to set major to 1–4. major stays 0 when nothing matches or paras is
                // null.
                Class_MSICPUService.CPUID(ref paras, 1);

                int major = 0;
                uint cpuid = 0;

                if (paras != null)
                    cpuid = paras[0] & 0xFF0FF0;

                if (cpuid == 0x610F00) major = 1;        //B0
                else if (cpuid == 0x610F10) major = 2;   //B1
                else if (cpuid == 0x630F01 || cpuid == 0x630F12) major = 3; //B2
                else if (cpuid == 0x700F01) major = 4;
                else major = 0;

                // Register 0x10C under (0, 1, 24) gets its low three bits cleared and written back
                // before register 0x94 under (0, 2, 24) is read. The first read of the code
                // therefore always happens with those bits at zero.
                uint tmp2 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                tmp2 = tmp2 & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp2, false); // 10c[2,1,0] 000b
                uint tmp = 0;
                tmp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                // The code is the low five bits, so it lies between 0 and 31.
                tmp = tmp & 0x1F;
                // A zero code triggers a second read with the low bits of 0x10C set. When major is
                // 2 they are set to 1 and register 0x194 is read; otherwise they are set to 3 and
                // 0x94 is read again. The register keeps these bits afterwards.
                if (tmp == 0)
                {
                    if (major == 2)
                    {
                        tmp2 = tmp2 | 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp2, false);
                        tmp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        tmp2 = tmp2 | 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, tmp2, false);
                        tmp = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    tmp = tmp & 0x1F;
                }

                try
                {
                    // Only the listed codes produce a frequency. Any other code, including a
                    // second zero, leaves nFreq at 0 and ratio unchanged. Example: code 0x0E sets
                    // ratio 5, and at blck 100 nFreq = (133330 + 5) × 100 / 10000 = 1333.
                    switch (tmp)
                    {
                        case 0x02:
                            ratio = 1;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x04:
                            ratio = 2.5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x06:
                            ratio = 4;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x0A:
                            ratio = 4;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x0E:
                            ratio = 5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x12:
                            ratio = 8;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x16:
                            ratio = 7;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x19:
                            ratio = 10.5;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x1A:
                            ratio = 8;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x1F:
                            ratio = 12;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    nFreq = 0;

                }

            }
            else
            {
               uint tmp = 0;
                // Reads READ_SMU address 0x50200 and keeps seven bits (0–127). A zero result
                // retries at address 0x150200.
                tmp = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;
                if (tmp == 0)
                    tmp = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;
                try
                {
                    // Codes 0x14 to 0x3F map to ratios that do not rise with the code: 0x2A gives
                    // 14 while 0x2B gives 10.75. Each case also fixes the formula. At blck 100,
                    // 0x30 gives ratio 16 and 3200. 0x31 gives ratio 12.25 and (326658.5 + 5) ×
                    // 100 / 10000 = 3266.
                    switch (tmp)
                    {
                        case 0x14:
                            ratio = 5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x18:
                            ratio = 8;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x1C:
                            ratio = 7;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x20:
                            ratio = 8;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x24:
                            ratio = 12;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x28:
                            ratio = 10;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x29:
                            ratio = 10.25;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x2A:
                            ratio = 14;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x2C:
                            ratio = 11;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x2D:
                            ratio = 15;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x30:
                            ratio = 16;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x31:
                            ratio = 12.25;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x32:
                            ratio = 12.5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x33:
                            ratio = 17;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x34:
                            ratio = 13;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x35:
                            ratio = 13.25;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x36:
                            ratio = 18;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x37:
                            ratio = 13.75;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x38:
                            ratio = 14;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x39:
                            ratio = 19;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x3C:
                            ratio = 20;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                        case 0x3F:
                            ratio = 21;
                            nFreq = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0));
                            break;
                        // Any unlisted code, including 0 after both reads, is treated as ratio 8
                        // with the second formula, which gives 2133 at blck 100.
                        default:
                            ratio = 8;
                            nFreq = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0));
                            break;
                    }
                }
                catch
                {
                    nFreq = 0;

                }
            }
            // The catch blocks in both branches also lead here with 0.
            return (float)nFreq;
        }
        /// <summary>
        /// Refills csItem with the display text of every entry in the table behind item Vol and
        /// returns how many entries were inserted. Voltages are divided by 100000 and shown with
        /// four decimals (120000 → "1.2000"). Multipliers use two decimals; GPU ratios and FSB use
        /// one. Tables left empty because SystemInfor gave no label produce 0 entries.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clearing first keeps repeated calls from accumulating entries; csItem itself must
            // already exist.
            csItem.Clear();
            int nCount = 0;
            string tmpStr;
            switch (Vol)
            {
                case 0:
                    // Insert at the current length appends. Position i in csItem therefore matches
                    // index i in the vt list, and getVol and setVol rely on that.
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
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
                        // An entry of -1 is the Auto choice and shows the localized text under
                        // resource key m_Auto. buildVolTable1 and buildVolTable2 put such an entry
                        // at index 0.
                        if (vt.Vol1[i] == -1)
                            tmpStr = string.Format((String)App.Current.FindResource("m_Auto"));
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
                            tmpStr = string.Format((String)App.Current.FindResource("m_Auto"));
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
                case 17:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 18:
                // Items 18 and 19 both list DDRRef2, the table built from the current DRAM
                // setting. getVol and setVol also index DDRRef2 for both items.
                case 19:
                    nCount = vt.DDRRef2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 20:
                case 24:
                case 25:
                case 26:
                    // Item 20 and items 24–26 reuse the DDRRef list built for item 17.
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
                            tmpStr = string.Format((String)App.Current.FindResource("m_Auto"));
                        else
                            tmpStr = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 22:
                    nCount = vt.DDRRef6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, tmpStr);

                    }
                    break;
                case 23:
                    nCount = vt.DDRRef7.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, tmpStr);

                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan items 59 to 64 all list the csFanCtl percentage strings. nCount stays 0
                    // on this path, so only csItem.Count gives the number of entries.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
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
                default:
                    break;

            }
            return nCount;
        }
        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and writes its table index to
        /// pos1. pos1 is 0 unless a branch sets it, and -1 when a lookup misses. With bHWAction
        /// false, or when SystemInfor gives no label, no hardware is touched and the cached m_
        /// value is returned, so a fresh reading needs bHWAction true.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float result = 0;
            Byte bConfig = 0;

            int gpufreq;
            uint[] paras;
            int type;
            uint cpuid;
            uint cpufamily;
            uint temp;
            uint SOCCLK;
            float APUFREQ;
            uint nBase;

            List<string> csItem;
            bool bOC_VCore, bOC_NB, bOC_RefA, bCPURef, bNBRef, bChARef, bDDR_VREF;
            String soc_v, cpu_v, nb_v, refV, refA, refB, refC;


            switch (Vol)
            {
                case 1:

                    // GPU frequency: getCMOSFunc(2) supplies a divisor result1. When result1 is
                    // positive and not 0x7f, the frequency is derived from a READ_SMU field and
                    // the CPU clock; otherwise a text value or getIGDFrequency is used. Any
                    // exception sets the value to 0.
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string ver = "";
                            int result1 = getCMOSFunc(2, ref ver, false);
                            ver = GPUEngine;
                            if (result1 != 0x7f && result1 > 0)
                            {
                                paras = new uint[4];
                                Class_MSICPUService.CPUID(ref paras, 1);

                                type = 0;
                                cpuid = 0;

                                if (paras != null)
                                {
                                    cpuid = paras[0] & 0xFF0FF0;
                                }

                                if (cpuid == 0x610F00) type = 1;        //B0
                                else if (cpuid == 0x610F10) type = 2;   //B1
                                else if (cpuid == 0x630F01 || cpuid == 0x630F12) type = 3; //B2
                                else if (cpuid == 0x700F01) type = 4;
                                else type = 0;

                                cpufamily = 0xC001400C;

                                SOCCLK = Class_MSICPUService.READ_SMU(cpufamily, 0);
                                // Bits 13–18 of the value read at 0xC001400C form SOCCLK. APUFREQ
                                // is (SOCCLK + 16) × getCPUClock(true); a field of 20 with a clock
                                // of 100 gives 3600.
                                SOCCLK = (SOCCLK >> 13) & 0x3F;

                                APUFREQ = (float)(SOCCLK + 16) * (float)getCPUClock(true);

                                temp = 0;

                                nBase = 0xC00160D8;
                                temp = Class_MSICPUService.READ_SMU(nBase, 0);
                                temp = (temp & 0xFE000000) >> 25;

                                // The int part of APUFREQ is scaled by 10000 and divided by
                                // result1 × 25. The result is rounded half up to a multiple of 100
                                // and then divided by 100. Example: APUFREQ 3600 with result1 7
                                // gives 36000000 / 175 = 205714; the remainder 14 is under 50, so
                                // gpufreq is 2057. A quotient of 205750 would give 2058.
                                gpufreq = (int)APUFREQ * 10000 / (result1 * 25);

                                if (gpufreq % 100 >= 50) gpufreq = gpufreq + 100;

                                gpufreq = gpufreq / 100;

                                // Stored as gpufreq × VOLT_UNIT. The other branches store MHz ×
                                // 100000, and the final division by 100000 applies to all three.
                                m_GPUFrequency = gpufreq * VOLT_UNIT;
                            }
                            else if (!ver.Equals((String)App.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(ver))
                            {
                                // The unit text is removed before parsing. float.Parse throws on
                                // anything still non-numeric, and the catch turns that into 0.
                                ver = ver.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(ver) * 100000;           /*byte to MHZ*/
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    result = m_GPUFrequency;
                    break;
                case 6:
                    // CPU core item. While the INI key VOL/CPU is not "on", the value comes from
                    // BIOS settings, read once (bFirstGetVol) and only when the
                    // MOTHERBOARD_VARIABLE flag tested below is set. After setVol(6) has written
                    // the key, the bus registers are read instead.
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bBIOSRead records whether this call does the BIOS read, because
                            // bFirstGetVol is cleared inside it. Only such a call may rescale
                            // m_Vol1 further down.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    csItem = new List<string>();
                                    bOC_VCore = false;
                                    bOC_NB = false;
                                    bOC_RefA = false;
                                    bCPURef = false;
                                    bNBRef = false;
                                    bChARef = false;
                                    bDDR_VREF = false;
                                    soc_v = "0";
                                    cpu_v = "0";
                                    refV = "0";
                                    nb_v = "0";
                                    refA = "0";
                                    refB = "0";
                                    refC = "0";
                                    // GetBIOSC returns the text of one field of the named item and
                                    // passes back a flag through ref. The override item's first
                                    // field is queried first. Its flag decides whether fields 2–4
                                    // of the override item or fields 1–3 of the plain item are
                                    // read next. Join on the current thread just pauses for the
                                    // given milliseconds between queries.
                                    nb_v = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOC_NB, "", "", 1);
                                    Thread.CurrentThread.Join(50);
                                    if (bOC_NB)
                                    {
                                        refA = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOC_RefA, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        refB = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bDDR_VREF, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);

                                        refC = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOC_VCore, "false", "false", 4);
                                    }
                                    else
                                    {
                                        soc_v = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPURef, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        cpu_v = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bNBRef, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        refV = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bChARef, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);

                                    }

                                    // If any flag came back true, the first value that is neither
                                    // "0" nor "Auto" wins, in the order soc_v, cpu_v, refV, nb_v,
                                    // refA, refB, refC. It is converted by StringToInt and
                                    // multiplied by 10. Otherwise m_Vol1 is 0.
                                    if (bCPURef || bNBRef || bChARef || bOC_NB || bOC_RefA || bDDR_VREF || bOC_VCore)
                                    {
                                        if (!soc_v.Equals("0") && !soc_v.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(soc_v) * 10;
                                        else if (!cpu_v.Equals("0") && !cpu_v.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(cpu_v) * 10;
                                        else if (!refV.Equals("0") && !refV.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(refV) * 10;
                                        else if (!nb_v.Equals("0") && !nb_v.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(nb_v) * 10;
                                        else if (!refA.Equals("0") && !refA.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(refA) * 10;
                                        else if (!refB.Equals("0") && !refB.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(refB) * 10;
                                        else if (!refC.Equals("0") && !refC.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(refC) * 10;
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
                            // Without the flag, the value is -1, the Auto entry. The lookup needs
                            // an exact match, so a missing BIOS value is multiplied by 10 once
                            // more and retried. Example: a StringToInt result of 1200 becomes
                            // 12000 and misses, then becomes 120000 and is found at index 25 (byte
                            // 56).
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Reads register 0 of VOL1_SLV. Bit 5 set means the port register
                            // holds a table byte, which is looked up in Vol1ToSMBVal. Bit 5 clear
                            // reports Auto, matching what SetVCore writes for position 0. A byte
                            // missing from the table leaves m_Vol1 as it was, with pos1 -1.
                            bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
                            if (((bConfig = (byte)(bConfig & 0x20)) >> 5) == 1)
                            {
                                bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(bConfig);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    result = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Same scheme as the bus branch of item 6, but the flag is in register
                        // 0x20 of the shared 0x40 address, the register SetNBVol changes. There is
                        // no INI or BIOS path for this item.
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        if (((bConfig = (byte)(bConfig & 0x20)) >> 5) == 1)
                        {
                            bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(bConfig);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    result = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A read of 0 is treated as 128, the first byte of the second Vol3 range.
                        // It reports 105000, or 90000 for the CPU names that buildVolTable3
                        // checks, and it is also the default getVolDefault(8) selects.
                        if( bConfig == 0)
                            bConfig = 128;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Same remap for the DRAM item: 0 reads as 128, which buildVolTable4 maps
                        // to 136000.
                        if (bConfig == 0)
                            bConfig = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Here the remap runs the other way. 0x80 is not in Vol5ToSMBVal, so it is
                        // read as 0, the byte for 180000.
                        if (bConfig == 0x80)
                            bConfig = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // The result of hw_getVRAM is used directly as the Vol6 index, since Vol6
                        // has no byte table. Out-of-range results leave m_Vol6 unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // buildRefVolTable adds no byte 128, so 0x80 is read as 0, the 250000
                        // entry.
                        if (bConfig == 0x80)
                            bConfig = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Channel A reverses the item-17 mapping: 0 reads as 0x80, the byte of the
                        // first entry of the second DDRRef2 range. setVol(18) writes 0 for that
                        // entry, so a write followed by a read finds the same position.
                        if (bConfig == 0)
                            bConfig = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bConfig == 0)
                            bConfig = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // 0x40 reads as 0, so a register holding either byte reports the position
                        // of byte 0 in DDRRefToSMBVal.
                        if (bConfig == 0x40)
                            bConfig = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    result = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // 0x80 reads as 0. DDRRef6ToSMBVal holds 148–129 and 0–45, so 0 is the
                        // 105000 entry.
                        if (bConfig == 0x80)
                            bConfig = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        bConfig = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // 0x80 reads as 0, the 250000 entry of DDRRef7.
                        if (bConfig == 0x80)
                            bConfig = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bConfig);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42)!= "")
                    {
                        // Raw monitor reading for channel 139, read once. It is scaled ×100 here
                        // and ÷100000 at the end, so it is divided by 1000 overall: 1200 becomes
                        // 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    result = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int acc = 0;
                        // Re-reads while the value is 0 or negative, at most seven reads: acc
                        // reaches 6 and the loop breaks after the seventh. The reading is doubled
                        // before caching, and a final non-positive value is still returned.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (acc > 5)
                            {
                                break;
                                
                            }
                            acc++;
                        }while(m_HWVol2 <= 0)  ;
                    }

                    result = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int acc = 0;
                        do
                        {
                            // Same retry pattern on channel 140 without doubling; item 46 reads
                            // the same channel doubled.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 5)
                            {
                                break;

                            }
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int acc = 0;
                        do
                        {
                            // Channel 138 at single scale, with the same retry limit.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 5)
                            {
                                break;

                            }
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (acc > 5)
                            {
                                break;

                            }
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int acc = 0;
                        do
                        {
                            // Items 47 and 48 both read channel 134 with the same retry, caching
                            // into separate fields.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;

                            }
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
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
                    result = m_HWVol7 * 100;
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
                default:
                    break;

            }
            // Every branch shares this scaling: stored integers are in units of 1/100000, so
            // 150000 returns 1.5f.
            return result / 100000f;
        }

        /// <summary>
        /// Returns, as a double, the table index of the item's default setting. It is -1 when the
        /// default is not in the table or the item has no case. Items 6 and 7 default to Auto at
        /// index 0. Items 8, 10, 17 and 20–23 search a raw byte list; the others search by value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case 4:
                    // Index of the CPU's default ratio in Multiplier; -1 if the list lacks that
                    // exact value.
                    result = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    result = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    result = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // 0x80 follows the bytes 20…1, so it is at index 20, or at index 5 for the CPU
                    // names with the shorter first range.
                    result = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 121000 is at index 41: byte 15 gives 80000 + (56 − 15) × 1000.
                    result = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    result = vt.Vol5ToSMBVal.IndexOf((int)0);
                    break;
                case 11:
                    // 150000 is at index 200: ((200 − 200) × 400 + 90000) × 5 / 3 = 150000.
                    result = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    // Byte 0 follows the 126 entries for 254…129, so the default is index 126,
                    // value 250000.
                    result = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case 18:
                case 19:
                    // Searched by value because DDRRef2 is rebuilt from the DRAM setting. In the
                    // 120000 example of buildRefVolTable2, 60500 is at index 97.
                    result = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                    result = vt.DDRRefToSMBVal.IndexOf((int)0);
                    break;
                case 21:
                    result = vt.DDRRef5ToSMBVal.IndexOf((int)0);
                    break;
                case 22:
                    result = vt.DDRRef6ToSMBVal.IndexOf((int)0);
                    break;
                case 23:
                    result = vt.DDRRef7ToSMBVal.IndexOf((int)0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reports whether entry pos of item Vtype reaches its upper threshold. Most items use ≥;
        /// items 10, 11 and 20–23 use &gt;. Vol1 at 145000 warns, while 143750 does not. pos must
        /// be a valid index, or the list indexer throws. Vol2_Upper (999999) is above every Vol2
        /// entry, whose largest value is 130000.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 21:
                    // Item 21 compares against RefVol_Upper (280000).
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] > (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] > (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Passes back through minIndex and maxIndex the table positions of an item's limits. For a
        /// voltage item, a limit is the entry with the smallest GetVoltageDiscount key against the
        /// threshold. OrderBy is stable, so ties go to the earliest entry, and IndexOf finds it
        /// because it comes from the same list. An empty table makes First throw
        /// InvalidOperationException. Unlisted items leave both refs untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // FSB limits are exact float lookups of 100 and 110. When either is absent,
                    // the full range 0 to Count − 1 is used for that bound.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : (int)0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (int)(vt.FSB.Count - 1);
                    break;
                case 6:
                    // i takes the list's element type here. Switch sections share one scope, so
                    // the later cases assign the same variable without declaring it.
                    var i = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First();
                    if (vt.Vol1.IndexOf(i) > -1)
                        maxIndex = vt.Vol1.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 7:
                    // Item 7 reports 0 for both limits.
                    maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 8:
                    i = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First();
                    if (vt.Vol3.IndexOf(i) > -1)
                        maxIndex = vt.Vol3.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 9:
                    i = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First();
                    if (vt.Vol4.IndexOf(i) > -1)
                        maxIndex = vt.Vol4.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 10:
                    i = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First();
                    if (vt.Vol5.IndexOf(i) > -1)
                        maxIndex = vt.Vol5.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    // Items 10 and 11 also derive minIndex from their lower thresholds (81000 and
                    // 110800). Every other item fixes minIndex at 0.
                    i = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, (int)p)).First();
                    if (vt.Vol5.IndexOf(i) > -1)
                        minIndex = vt.Vol5.IndexOf(i);
                    else
                        minIndex = (int)0;
                    break;
                case 11:
                    i = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First();
                    if (vt.Vol6.IndexOf(i) > -1)
                        maxIndex = vt.Vol6.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    i = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, (int)p)).First();
                    if (vt.Vol6.IndexOf(i) > -1)
                        minIndex = vt.Vol6.IndexOf(i);
                    else
                        minIndex = (int)0;
                    break;
                case 17:
                    i = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 18:
                case 19:
                    i = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, (int)p)).First();
                    if (vt.DDRRef2.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 20:
                    i = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 21:
                    i = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef5.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 22:
                    i = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, (int)p)).First();
                    if (vt.DDRRef6.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
                case 23:
                    i = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, (int)p)).First();
                    if (vt.DDRRef7.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(i);
                    else
                        maxIndex = (int)0;
                    minIndex = (int)0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with Auto (-1, byte 255) and then 53 entries for bytes 104, 102, … 0. Each
        /// value is 90000 + |(i − 104) × 65000 / −104| in long integer division. Byte 102 gives
        /// 91250, byte 56 gives 120000 and byte 0 gives 155000. Both lists stay the same length, so
        /// one index serves both.
        /// </summary>
        private void buildVolTable1()
        {
            long startNum = 104, endNum = 0, minVoltage = 90000, maxVoltage = 155000;

            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);

            for (int i = (int)startNum; i >= endNum; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add((minVoltage + Math.Abs(((i - startNum) * (maxVoltage - minVoltage) / (endNum - startNum)))));
            }
        }

        /// <summary>
        /// Auto (-1, 255), then bytes 104 down to 40 in steps of 2. That gives 33 entries from
        /// 90000 to 130000 in steps of 1250; byte 102 gives 90000 + 80000 / 64 = 91250.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add((int)255);

            for (int i = 104; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(90000 + Math.Abs(((i - 104) * (130000 - 90000) / (0 - 64))));
            }
        }

        private void buildVolTable3()
        {
            // Two ranges at 1000 per step: bytes 20…1 give 85000…104000 and bytes 128…173 give
            // 105000…150000. For the CPU names checked below, the ranges become 5…1 (85000…89000)
            // and 128…188 (90000…150000).
            long startNum = 20, endNum = 1, minVoltage = 85000, maxVoltage = 104000, startNum2 = 128, endNum2 = 173, minVoltage2 = 105000, maxVoltage2 = 150000;


            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                startNum = 5;
                endNum = 1;
                minVoltage = 85000;
                maxVoltage = 89000;
                startNum2 = 128;
                endNum2 = 188;
                minVoltage2 = 90000;
                maxVoltage2 = 150000;
            }

            // The byte counts down while the value rises: byte 20 gives 85000, byte 19 gives 86000
            // and byte 1 gives 104000.
            for (int i = (int)startNum; i >= endNum; i--)
            {

                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minVoltage + Math.Abs(((i - startNum) * (maxVoltage - minVoltage) / (endNum - startNum))));
            }



            for (int i = (int)startNum2; i <= endNum2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minVoltage2 + Math.Abs((i - startNum2) * (maxVoltage2 - minVoltage2) / (endNum2 - startNum2)));
            }
        }
        /// <summary>
        /// Both buildTable(9) and buildRefVolTable2 (through buildTable(18)) call this, and
        /// buildTable runs on Parallel.For threads, so the table is built at most once under
        /// thisLock. The flag is set only after the lists are filled, so it means "complete" to
        /// any caller.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                { 
                    // The first range, bytes 56…1, gives 80000 + (56 − i) × 1000, so byte 56 gives
                    // 80000 and byte 1 gives 135000. The second range, bytes 128…142, gives
                    // 136000…150000, for 71 entries in all.
                    for (int i = 56; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(80000 + Math.Abs(((i - 56) * (135000 - 80000) / (1 - 56))));
                    }
                    for (int i = 128; i <= 142; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(136000 + Math.Abs((i - 128) * (150000 - 136000) / (142 - 128)));
                    }
                    bBuildVol4 = true;
                }
             }


        }
        /// <summary>
        /// Bytes 148…129 give 160000…179000 and bytes 0…60 give 180000…240000, both at 1000 per
        /// step. Byte 128 is not in the table.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000 + Math.Abs((i - 148) * (179000 - 160000) / (129 - 148)));
            }


            for (int i = 0; i <= 60; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000 + Math.Abs(i * (240000 - 180000) / (60 - 0)));
            }
            
        }
        private void buildVolTable6()
        {
            int tmp;
            for (int i = 0; i < 508; i += 1)
            {
                // Vol6 has 508 entries and no byte table, because the index itself is the setting.
                // The value is ((i − 200) × 400 + 90000) × 5 / 3 in integer math, so index 0 gives
                // 16666, 200 gives 150000 and 507 gives 354666.
                tmp = (i - 200) * 400 + 90000;
                tmp = tmp * 5 / 3;
                vt.Vol6.Add(tmp);
            }
        }
        /// <summary>
        /// Builds the table for one item index. It is called from the constructor's Parallel.For,
        /// so each case must touch only its own lists. Voltage tables are built only when
        /// SystemInfor returns a label. In this class, 10, 11, 21, 22 and 23 return empty, so Vol5,
        /// Vol6, DDRRef5, DDRRef6 and DDRRef7 stay empty.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The flag passed to BuildCPURatioTable is true only when the upper-cased
                    // board ID from SystemInfor(101) equals one fixed chipset name.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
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
                    // Item 18 builds DDRRef2 from the live DRAM register, so it also needs the
                    // Vol4 table (see buildRefVolTable2).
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
                case 33:
                    string tmpVar;
                    for (int i = 1; i <= 50; i++)
                    {
                        // Produces "100 rpm" to "5000 rpm" in steps of 100; string concatenation
                        // converts the int.
                        tmpVar = i * 100 + " rpm";
                        csFanThreshold.Add(tmpVar);
                    }
                    break;
                case 59:
                case 60:
                    // Appends four percentage strings. Each of the two indices appends its own
                    // copy to the same csFanCtl list.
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
                default:
                    break;

            }
        }

        /// <summary>
        /// Bytes 254…129 give 124000…249000 and bytes 0…127 give 250000…377000, at 1000 per step;
        /// byte 128 is absent. DDRRef is shared by items 17, 20 and 24–26.
        /// </summary>
        private void buildRefVolTable()//CPU Vref / NB Vref
        {
            for (int i = 0xFE; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 0xFE) * (249000 - 124000) / (129 - 254))));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((250000 + Math.Abs((i * (377000 - 250000) / (127)))));
            }
        }
        /// <summary>
        /// Builds the channel A table around half the current DRAM setting. Example with 120000:
        /// minVoltage is 60000 and nCount = (59500 − 12000) / 500 + 1 = 96, so bytes 96…1 give
        /// 12000…59500. tmpNum2 = 127 + 128 = 255, so bytes 128…255 give 60000…123500 at 500 per
        /// step.
        /// </summary>
        private void buildRefVolTable2() //Channel A REF  real
        {
            int nPos = 0;
            if (!bBuildVol4)
                buildVolTable4();
            // Reads item 9 from the bus, which needs Vol4 to be complete, and updates m_Vol4 as a
            // side effect. If the register byte is not in Vol4ToSMBVal, nPos comes back -1 and the
            // 60000 fallback applies.
            getVol(9, ref nPos, true);

            long minVoltage = nPos >= 0 ? vt.Vol4[nPos] / 2 : 60000;
            long endNum = 1;
            long maxVoltage = minVoltage - 500;
            long startNum = 128;

            long matchVoltage = minVoltage;

            // Clearing first lets the table be rebuilt for a new DRAM setting without duplicating
            // entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            int nCount = (int)((maxVoltage - 12000) / 500) + 1;
            for (int i = nCount; i >= endNum; i--)
            {
                // Bytes are clamped to 127 in the first range and to 254 in the second, so a
                // clamped byte can appear twice. IndexOf then returns the first of them; for
                // example, byte 255 is stored as 254.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - nCount) * (maxVoltage - 12000) / (endNum - nCount)));
            }

            int tmpNum2 = (int)((123500 - matchVoltage) / 500) + (int)startNum;
             for (int i = (int)startNum; i <= tmpNum2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((matchVoltage + Math.Abs((i - startNum) * (123500 - matchVoltage) / (tmpNum2 - startNum))));
            }
        }
        /// <summary>
        /// Fixed two-range table: bytes 96…1 give 12000…59500 and bytes 128…255 give 60000…123500,
        /// both at 500 per step. These are the values buildRefVolTable2 produces for a 120000 DRAM
        /// setting, without its 254 clamp.
        /// </summary>
        private void buildRefVolTable3()//Channel B REF  real
        {
            long startNum1 = 96, endNum1 = 1, minVoltage1 = 12000, maxVoltage1 = 59500;
            long startNum2 = 128, endNum2 = 255, minVoltage2 = 60000, maxVoltage2 = 123500;

            for (int i = (int)startNum1; i >= endNum1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((minVoltage1 + Math.Abs((i - startNum1) * (maxVoltage1 - minVoltage1) / (endNum1 - startNum1))));
            }

            for (int i = (int)startNum2; i <= endNum2; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((minVoltage2 + Math.Abs((i - startNum2) * (maxVoltage2 - minVoltage2) / (endNum2 - startNum2))));
            }
        }
        private void buildRefVolTable5()
        {
          
        }
        /// <summary>
        /// Bytes 148…129 give 85000…104000 and bytes 0…45 give 105000…150000, at 1000 per step.
        /// </summary>
        private void buildRefVolTable6()//DDR vref  real
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(85000 + Math.Abs((i - 148) * (104000 - 85000) / (129 - 148)));
            }


            for (int i = 0; i <= 45; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * (150000 - 105000) / (45 - 0)));
            }
        }
        /// <summary>
        /// Only eight entries: bytes 130 and 129 give 230000 and 240000, and bytes 0…5 give
        /// 250000…300000 in steps of 10000.
        /// </summary>
        private void buildRefVolTable7()//MISC vref  real
        {
            for (int i = 130; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(230000 + Math.Abs((i - 130) * (240000 - 230000) / (129 - 130)));
            }


            for (int i = 0; i <= 5; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(250000 + Math.Abs(i * (300000 - 250000) / (5 - 0)));
            }
        }
        /// <summary>
        /// Applies Vol1 position pos on the VOL1 address. Writing 0x5A to register 0x53 comes first
        /// and writing 0xFF to it comes last, around the three writes between them. Bit 5 of
        /// register 0 is set for any pos above 0 and cleared for pos 0. For pos 0 the port gets the
        /// fixed byte 0x58 instead of the Auto entry's 255.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            // The read-modify-write keeps the other bits of register 0 as they were.
            byte tmp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0, tmp);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore on the same 0x40 address. The flag is kept in register 0x20
        /// and the value in register 0x32, the registers getVol(7) reads.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte tmp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, tmp);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes the raw byte for position pos of item Vol, taken from that item's ToSMBVal list,
        /// so pos must index the list getVolCount showed. Only item 6 records the write in the INI
        /// file, which makes later getVol(6) calls read the bus instead of the BIOS values. Items
        /// 11 and 21 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    // For items 17–19, hw_setOutputGPIO runs with fixed arguments before the
                    // SystemInfor check, so it runs even when the item has no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // A table byte of 0x80 is sent as 0, the inverse of the remap in getVol.
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Item 19 writes a DDRRef2 byte to the channel B address, using the same list
                    // as channel A.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    // Item 20 sends the DDRRef byte without remapping; getVol(20) reads 0x40 back
                    // as 0.
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the label or value for an info index. An empty string means the item is not
        /// offered, and buildTable, getVol and setVol check for that before touching hardware.
        /// Indices 100 and above report identity strings, 59–64 report fan names, and 110 and 111
        /// report bits from get_NewFlag and get_NewBios.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte bConfig;
            switch (info)
            {
                case 100:   /*CPU manufacturer*/
                    result = "AMD";
                    break;
                case 101:   /*motherboard ID*/
                    result = sMB;
                    break;
                case 102:   /*CPU manufacturer*/
                    result = "AMD";
                    break;
                case 103:   /*motherboard ID*/
                    result = sMB;
                    break;
                case 104:   /*H/W monitor chip*/
                    result = "Nuvoton";
                    break;
                case 105:   /*H/W monitor chip*/
                    result = GetSuperIO();
                    break;
                case 4:     /* CPU Ratio */
                    // The CPU ratio item is offered only when cs_OS names one of two 64-bit
                    // Windows editions and neither CPU_Real_Name nor the board ID matches the
                    // excluded names.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case 1:     /* GPU Frequency */
                    break;
                case 2:     /* COMP1 temp */
                    break;
                case 5:     /* FSB Frequency */
                    break;
                case 36:     /* XMP */
                    break;
                case 39:     /* PCIE overflow */
                    break;
                case 6:     /* CPU Vcore */
                    result = "CPU Core voltage";
                    break;
                case 7:     /* CPU NB Vcore */
                    result = "CPU NB/Soc voltage";
                    break;
                case 8:     /* CPU VDD18 */
                    // Item 8 gets a label only for three CPU name matches, so buildVolTable3 and
                    // the item-8 paths in getVol and setVol run only for those CPUs.
                    result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?"CPU VDDP voltage":"";
                    break;
                case 9:     /* CPU VDIMM */
                    result = "DRAM voltage";
                    break;
                case 10:    /* CPU VDDP */
                    break;
                case 11:    /* GPU Vcore */
                    break;
                case 16:    /* CPU Vref */
                    result = "DDR VREF";
                    break;
                case 17:    /* NB Vref */
                    result = "DRAM VPP voltage";
                    break;
                case 18:    /* MC A/B VRef */
                    result = "DRAM CH__A VREF (V)";
                    break;
                case 19:    /* MC A/B VRef */
                    result = "DRAM CH__B VREF (V)";
                    break;
                case 20:    /* MC VREFCA */
                    break;
                case 21:    /* Dram EA E CA-VrefDQ */
                    break;
                case 22:    /* Dram ACD CA-VrefDQ */
                    break;
                case 23:    /* MISC Voltage */
                    break;
                case 42:    /* CPU Core */
                    break;
                case 43:    /* VTTDDR */
                    result = "DRAM voltage";
                    break;
                case 44:    /* North bridge */
                    result = "CPU NB/Soc voltage";
                    break;
                case 45:    /* VDD18 */
                    break;
                case 46:    /* DIMM */
                    break;
                case 47:    /* VDDP */
                    break;
                case 48:    /* iGPU */
                    break;
                case 33:     /*normal boot*/
                    break;
                case 59:     /* CPU FAN label*/
                    result = "CPU fan 1";
                    break;
                case 60:    /* CPU OPT FAN label*/
                    result = "PUMP fan 1";
                    break;
                case 61:    /* SYS1 FAN label*/
                    result = "SYS fan 1";
                    break;
                case 62:    /* SYS2 FAN label*/
                    result = "SYS fan 2";
                    break;
                case 63:    /* SYS3 FAN label*/
                    result = "SYS fan 3";
                    break;
                case 64:    /* SYS4 FAN label*/
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:    /* #of Fans 24*/
                    result = "1";
                    break;
                case 76:    /* #of Fans 24*/
                    result = "1";
                    break;
                case 77:    /* #of Fans 12*/
                    // Item 77 is withheld under the same board and CPU name checks as item 4.
                    result = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 79:    /* CPU FAN Mode*/
                    break;
                case 81:     /*CPU FAN Mode*/
                    result = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    result = "System";
                    break;
                case 83://bios for New MB
                    result = "";
                    break;
                case 96:    /*CPU FAN Mode*/
                    result = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    result = "Realtek";
                    break;
                case 109:
                    break;
                case 111:    /*CPU FAN Mode*/
                    // Bit 7 of get_NewBios decides item 111, which is "1" when the bit is set. If
                    // the service returns a wider integer, Convert.ToByte throws for values
                    // outside 0–255.
                    bConfig = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((bConfig >> 7) == 1) ? "1" : "";
                    break;
                case 110:    /*CPU FAN Mode*/
                    bConfig = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Item 110 tests bit 6 (0x40) of get_NewFlag. Shifting the masked byte right
                    // by 6 leaves 1 exactly when that bit was set.
                    bConfig &= (byte)0x40;
                    result = ((bConfig >> 6) == 1) ? "1" : "";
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
                case 108: //DRAM EA E CA-VrefDQ
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the localized label for an item from the application's WPF resources, or the
        /// same fixed fan names as SystemInfor; unlisted items give an empty string. FindResource
        /// throws when a key is missing, so every key used here must exist in the resource
        /// dictionaries. Item 8 is labeled under the same CPU name check as SystemInfor(8).
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case 6:     /* CPU Vcore */
                    result = (String)App.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:     /* CPU NB Vcore */
                    result =  (String)App.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8:     /* CPU VDD18 */
                    result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ?(String)App.Current.FindResource("m_CPUVDDP_V"):"";
                    break;
                case 9:     /* CPU VDIMM */
                    result = (String)App.Current.FindResource("m_DRAM_V");
                    break;
                case 10:    /* CPU VDDP */
                    break;
                case 11:    /* GPU Vcore */
                    break;
                case 17:    /* NB Vref */
                    result = (String)App.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:    /* MC A/B VRef */
                    result = (String)App.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:    /* MC A/B VRef */
                    result = (String)App.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:    /* MC VREFCA */
                    break;
                case 21:    /* Dram EA E CA-VrefDQ */
                    break;
                case 22:    /* Dram ACD CA-VrefDQ */
                    break;
                case 23:    /* MISC Voltage */
                    break;
                case 42:    /* CPU Core */
                    break;
                case 43:    /* VTTDDR */
                    result = (String)App.Current.FindResource("m_DRAM_V");
                    break;
                case 44:    /* North bridge */
                    result = (String)App.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:    /* VDD18 */
                    break;
                case 46:    /* DIMM */
                    break;
                case 47:    /* VDDP */
                    break;
                case 48:    /* iGPU */
                    break;
                case 59:     /* CPU FAN label*/
                    result = "CPU fan 1";
                    break;
                case 60:    /* CPU OPT FAN label*/
                    result = "PUMP fan 1";
                    break;
                case 61:    /* SYS1 FAN label*/
                    result = "SYS fan 1";
                    break;
                case 62:    /* SYS2 FAN label*/
                    result = "SYS fan 2";
                    break;
                case 63:    /* SYS3 FAN label*/
                    result = "SYS fan 3";
                    break;
                case 64:    /* SYS4 FAN label*/
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81:     /*CPU FAN Mode*/
                    result = (String)App.Current.FindResource("m_CPU");
                    break;
                case 93:
                    break;
                case 82:
                    result = (String)App.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
            }
            return result;
        }
    }
}
