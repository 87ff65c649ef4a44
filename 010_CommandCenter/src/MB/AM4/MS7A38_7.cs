/*
 * Board-specific layer that builds lookup tables pairing voltage steps (integers that getVolCount
 * divides by 100000) with raw device codes, then uses them to list, read, default, bound and write
 * voltages. The constructor fills every table once through buildTable. getVol reads hardware or
 * BIOS values and snaps them to a table index. getVolDefault, IsWarningLevel and getWarningLevel
 * report indices against VOLTAGE_THRESHOLD, and setVol writes the code at a chosen index. An empty
 * SystemInfor label skips building, reading or writing that item, and cached m_ fields are
 * returned whenever bHWAction is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Inherits the shared tables (vt), cached readings (m_Vol1, m_RefVol1, m_HWVol1 and so on),
    /// fan lists and service handles from Mainboard. The parallel lists in vt must stay
    /// index-aligned: for any item, index i in the value list and index i in its ToSMBVal list
    /// describe the same step.
    /// </summary>
    class MS7A38_7 : Mainboard
    {
        /// <summary>
        /// Read only by getVol's GPU-frequency branch, as text such as "1200MHz". While it is
        /// empty, or holds the localized Auto text, that branch falls back to getIGDFrequency.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Builds every table before the object is used. Callers may index vt lists straight after
        /// construction, because Parallel.For returns only when all 32 iterations have finished.
        /// </summary>
        public MS7A38_7()
        {
            int i = 0;
            // The INI file holds the VOL/CPU flag. setVol writes "on" there, and getVol tests it
            // to decide whether the CPU core voltage comes from the controller or from BIOS
            // settings.
            read_INI = new Class_INI((MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg"));
            // The uP9505 wrapper gets the SMBus service and is the only path this class uses to
            // read and set core and NB/SOC voltage.
            up9505 = new UPI.uP9505(Class_MSISMBService);

            // Ids 0 to 31 are cast to SYSTEMINFOR and dispatched to buildTable. The iterations run
            // concurrently and in no fixed order, so no table build may rely on another having
            // finished first. Ids with no matching case in buildTable only produce a log line.
            Parallel.For(0, 32, delegate(int id)
            {
                Class_LogMessage.WriteLog(string.Format(
                    "Motherboard check table : {0}", (SYSTEMINFOR)id), false);

                this.buildTable(id);
            });

            // The fan mode read from the CPU fan bank selects nCPUtemp. Only its low four bits are
            // used, so Convert.ToByte always receives 0 to 15 and cannot overflow.
            i = Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);

            // A low nibble of 2 sets nCPUtemp to 145 and a nibble of 8 sets it to 9. Every other
            // nibble leaves nCPUtemp at whatever value Mainboard gave it.
            switch (Convert.ToByte(i & 0xF))
            {
                case 2:
                    this.nCPUtemp = 145;
                    break;
                case 8:
                    this.nCPUtemp = 9;
                    break;
            }
        }

        /// <summary>
        /// Returns the memory clock as blck × 2 × ratio and also writes ratio back through the ref
        /// parameter. Two formulas are used. The plain one gives 8 × 2 × 100 = 1600 for ratio 8 at
        /// blck 100. The other scales by 13333/10000 and adds 5 before dividing: (8 × 2 × 13333 +
        /// 5) × 100 / 10000 = 2133.33, which truncates to 2133. The int result is returned as
        /// float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int freq = 0;
            // The branch is chosen by a substring of the CPU name. The first path decodes the
            // ratio code from PCI configuration registers, and the other path reads it from SMU
            // registers.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // CPUID leaf 1 fills the array. EAX is masked and compared with fixed values to
                // choose a variant n1 from 1 to 4. Any other value leaves n1 at 0, which later
                // takes the non-2 path.
                uint[] array = new uint[4];
                Class_MSICPUService.CPUID(ref array, 1u);
                int n1 = 0;
                uint n2 = 0;
                if (array != null)
                {
                    n2 = (array[0] & 16715760u);
                }
                if (n2 == 6360832u)
                {
                    n1 = 1;
                }
                else
                {
                    if (n2 == 6360880u)
                    {
                        n1 = 2;
                    }
                    else
                    {
                        if (n2 == 6491904u || n2 == 6492032u)
                        {
                            n1 = 3;
                        }
                        else
                        {
                            if (n2 == 7343872u)
                            {
                                n1 = 4;
                            }
                        }
                    }
                }

                // Clears the low three bits of one config register (248 keeps bits 3 to 7), writes
                // it back, and then takes the low five bits (mask 31) of a second register as the
                // ratio code.
                uint n3 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
                n3 &= 248u;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, n3, false);
                uint n4 = 0;
                n4 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                n4 &= 31u;
                // A code of 0 means the first read gave nothing usable. The low bits of the first
                // register are then set, to 1 for variant 2 and to 3 for every other variant, and
                // the code is read again from offset 404 or 148. The read-back is masked to five
                // bits again.
                if (n4 == 0)
                {
                    if (n1 == 2)
                    {
                        n3 |= 1u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, n3, false);
                        n4 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
                    }
                    else
                    {
                        n3 |= 3u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, n3, false);
                        n4 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }
                    n4 &= 31u;
                }
                // Only the listed codes set ratio and freq. An unlisted code, including a second
                // zero read, returns 0 and leaves the caller's ratio unchanged, because this
                // switch has no default.
                try
                {
                    switch (n4)
                    {
                        case 2:
                            ratio = 1.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 4:
                            ratio = 2.5;
                            // Example: code 4 at blck 100 gives (2.5 × 2 × 13333 + 5) × 100 /
                            // 10000 = 666.7, so freq is 666.
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 6:
                            ratio = 4.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 10:
                            ratio = 4.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 14:
                            ratio = 5.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 18:
                            ratio = 8.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 22:
                            ratio = 7.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 25:
                            ratio = 10.5;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 26:
                            ratio = 8.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 31:
                            ratio = 12.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    freq = 0;
                }
            }
            else
            {
                // The SMU ratio code is the low seven bits (mask 127) of one SMU register. If that
                // is 0, the same bits are taken from a second SMU address instead.
                uint n4 = 0;
                n4 = Class_MSICPUService.READ_SMU(328192u, 0) & 127u;
                if (n4 == 0)
                {
                    n4 = Class_MSICPUService.READ_SMU(1376768u, 0) & 127u;
                }
                try
                {
                    // Codes step roughly by a quarter ratio. Multiples of three from 24 to 63 use
                    // the plain formula, and most other codes use the 13333 formula. Example: code
                    // 41 at blck 100 gives (10.25 × 2 × 13333 + 5) × 100 / 10000 = 2733.3, so freq
                    // is 2733.
                    switch (n4)
                    {
                        case 20:
                            ratio = 5.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 24:
                            ratio = 8.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 28:
                            ratio = 7.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 32:
                            ratio = 8.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 36:
                            ratio = 12.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 40:
                            ratio = 10.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 41:
                            ratio = 10.25;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 42:
                            ratio = 14.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 43:
                            ratio = 10.75;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 44:
                            ratio = 11.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 45:
                            ratio = 15.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 46:
                            ratio = 11.5;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 47:
                            ratio = 11.75;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 48:
                            ratio = 16.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 49:
                            ratio = 12.25;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 50:
                            ratio = 12.5;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 51:
                            ratio = 17.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 52:
                            ratio = 13.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 53:
                            ratio = 13.25;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 54:
                            ratio = 18.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 55:
                            ratio = 13.75;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 56:
                            ratio = 14.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 57:
                            ratio = 19.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 58:
                            ratio = 14.5;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 59:
                            ratio = 14.75;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 60:
                            ratio = 20.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        case 61:
                            ratio = 15.25;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 62:
                            ratio = 15.5;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 63:
                            ratio = 21.0;
                            freq = (int)(ratio * 2.0 * 10000.0 * blck / 10000.0);
                            break;
                        // Any unlisted code, including a zero from both SMU reads, falls back to
                        // ratio 8 with the 13333 formula. At blck 100 that gives 2133.
                        default:
                            ratio = 8.0;
                            freq = (int)((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    freq = 0;
                }
            }

            return freq;
        }

        /// <summary>
        /// Refills csItem with display strings for one item and returns how many table entries were
        /// formatted. Callers use the list position as the pos index for getVol, setVol and
        /// IsWarningLevel, so the order must match the vt lists exactly.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first. Each Insert(i, …) that follows therefore appends at the
            // end, and csItem ends up in the same order as the source table.
            csItem.Clear();

            int nCount = 0;
            string tmp;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // GPU ratios are shown with one decimal place, CPU multipliers with two,
                        // and FSB values with one.
                        tmp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_BLCK:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // An entry of -1 is the Auto step that buildVolTable1 and buildVolTable2
                        // place at index 0. It is shown as the localized m_Auto resource. Other
                        // entries are divided by 100000, so 121250 is shown as "1.2125".
                        if (vt.Vol1[i] == -1)
                            tmp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            tmp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;

                // All nine reference-voltage items share the single DDRRef table, so the same
                // index means the same step on every channel.
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_REF_VOLT8:
                case (int)SYSTEMINFOR.INFOR_DDR_REF_VOLT9:
                case (int)SYSTEMINFOR.INFOR_DDR_REF_VOLT10:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmp = string.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, tmp);
                    }

                    break;

                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            tmp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, tmp);
                    }
                    break;

                // Fan items copy the csFanCtl steps, which buildTable fills as "100", "75", "50",
                // "25". nCount is not assigned in this case, so the method returns 0 while csItem
                // holds the fan steps.
                case (int)SYSTEMINFOR.INFOR_CPU_FAN:
                case (int)SYSTEMINFOR.INFOR_FAN_PUMP:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3:
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

                default: break;
            }

            return nCount;
        }

        /// <summary>
        /// Returns one reading divided by 100000 and sets pos1 to its index in the matching table.
        /// pos1 is reset to 0 first, so items that fail a lookup still return index 0. With
        /// bHWAction false, or when SystemInfor gives an empty label, nothing is read and the
        /// cached m_ field is returned as it stands.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float Vale = 0;
            byte bVale = 0;
            string tmp;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_FREQUENCY:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_GPU_FREQUENCY) != "")
                        {
                            try
                            {
                                tmp = "";
                                // getCMOSFunc(2, …) supplies the divider n. Its text output is
                                // overwritten at once by GPUEngine, so only the numeric result is
                                // used. A divider of 127 or less than 1 means there is no usable
                                // value, and the code falls through to the string or IGD paths.
                                int n = getCMOSFunc(2, ref tmp);
                                tmp = this.GPUEngine;

                                if (n != 127 && n > 0)
                                {
                                    // This CPUID variant check repeats the one in
                                    // GetDRAMFrequency. The value n2 it sets is not used in this
                                    // calculation.
                                    uint[] array = new uint[4];
                                    Class_MSICPUService.CPUID(ref array, 1u);
                                    int n2 = 0;
                                    uint n3 = 0u;
                                    if (array != null)
                                    {
                                        n3 = (array[0] & 16715760u);
                                    }
                                    if (n3 == 6360832u)
                                    {
                                        n2 = 1;
                                    }
                                    else
                                    {
                                        if (n3 == 6360880u)
                                        {
                                            n2 = 2;
                                        }
                                        else
                                        {
                                            if (n3 == 6491904u || n3 == 6492032u)
                                            {
                                                n2 = 3;
                                            }
                                            else
                                            {
                                                if (n3 == 7343872u)
                                                {
                                                    n2 = 4;
                                                }
                                                else
                                                {
                                                    n2 = 0;
                                                }
                                            }
                                        }
                                    }

                                    uint n4 = 3221307404u;
                                    // Bits 13 to 18 of one SMU register (shift 13, mask 63) plus
                                    // 16 are multiplied by the CPU clock to give n6.
                                    uint n5 = Class_MSICPUService.READ_SMU(n4, 0u) >> 13 & 63u;
                                    float n6 = (n5 + 16u) * (float)getCPUClock(true);
                                    uint n7 = 0u;
                                    n7 = ((Class_MSICPUService.READ_SMU(3221315800u, 0u) & 4261412864u) >> 25);

                                    // Divides n6 by 0.25 × n with two extra decimal digits, then
                                    // rounds half up. Example: n6 = 3600 and n = 13 give 36000000
                                    // / 325 = 110769. The remainder 69 is at least 50, so 100 is
                                    // added and the division by 100 gives 1108.
                                    int vale = (int)n6 * 10000 / (n * 25);
                                    if (vale % 100 >= 50)
                                        vale = vale + 100;
                                    vale = vale / 100;
                                    m_GPUFrequency = vale * VOLT_UNIT;
                                }
                                else if (!tmp.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tmp))
                                {
                                    // Strips the unit from text such as "1200MHz" and scales by
                                    // 100000. The final division by 100000 then returns 1200. Text
                                    // that does not parse throws, and the catch stores 0.
                                    tmp = tmp.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(tmp) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                            catch { m_GPUFrequency = 0; }
                        }

                        Vale = m_GPUFrequency;
                    }
                    break;

                // The CPU core voltage has three sources. If VOL/CPU in the INI is "on", meaning
                // setVol has run, the controller is read directly. Otherwise boards flagged
                // bSupportRaven read BIOS settings once, and every other board stores -1, the Auto
                // step.
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VOLT) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bool vol_out = false;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // bFirstGetVol limits the slow BIOS queries to a single call.
                                // Later calls skip this block and reuse m_Vol1, with vol_out
                                // false.
                                if (this.bFirstGetVol == true)
                                {
                                    List<string> csItem = new List<string>();
                                    bool bFlag1, bFlag2, bFlag3, bFlag4, bFlag5, bFlag6, bFlag7;
                                    string tmp1, tmp2, tmp3, tmp4, tmp5, tmp6, tmp7;

                                    bFlag1 = bFlag2 = bFlag3 = bFlag4 = bFlag5 = bFlag6 = bFlag7 = false;
                                    tmp1 = tmp2 = tmp3 = tmp4 = tmp5 = tmp6 = tmp7 = "0";

                                    // The override setting is queried first at index 1. If it
                                    // reports found, indexes 2 to 4 of the override are read. If
                                    // not, indexes 1 to 3 of the plain core-voltage setting are
                                    // read instead. Thread.CurrentThread.Join(n) blocks the
                                    // current thread for n milliseconds between queries.
                                    tmp4 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bFlag4, "", "", 1);
                                    Thread.CurrentThread.Join(50);
                                    if (bFlag4)
                                    {
                                        tmp5 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bFlag5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        tmp6 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bFlag6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        tmp7 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bFlag7, "false", "false", 4);

                                    }
                                    else
                                    {
                                        tmp1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bFlag1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        tmp2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bFlag2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        tmp3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bFlag3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);

                                    }
                                    // If any query was found, the first value that is neither "0"
                                    // nor "Auto" wins, in order tmp1 to tmp7, and is multiplied by
                                    // 10. If every value is 0 or Auto, the controller is read, and
                                    // vol_out marks that reading for snapping to the nearest step.
                                    if (bFlag1 || bFlag2 || bFlag3 || bFlag4 || bFlag5 || bFlag6 || bFlag7)
                                    {
                                        if (!tmp1.Equals("0") && !tmp1.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp1);
                                        else if (!tmp2.Equals("0") && !tmp2.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp2);
                                        else if (!tmp3.Equals("0") && !tmp3.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp3);
                                        else if (!tmp4.Equals("0") && !tmp4.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp4);
                                        else if (!tmp5.Equals("0") && !tmp5.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp5);
                                        else if (!tmp6.Equals("0") && !tmp6.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp6);
                                        else if (!tmp7.Equals("0") && !tmp7.Equals("Auto"))
                                            m_Vol1 = 10L * Class_LogMessage.StringToInt(tmp7);
                                        else
                                            m_Vol1 = 0;

                                        if (m_Vol1 == 0)
                                        {
                                            m_Vol1 = (long)up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                                            vol_out = true;
                                        }
                                    }
                                    else
                                    {
                                        // If no BIOS setting was found at all, the controller
                                        // reading is used when it is positive. A zero or negative
                                        // reading is stored as 0 and is not snapped.
                                        m_Vol1 = (long)up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                                        if (m_Vol1 > 0)
                                            vol_out = true;
                                        else
                                            m_Vol1 = 0;
                                    }

                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                // Boards without bSupportRaven always report -1. Its exact lookup
                                // below finds index 0, the Auto entry, and the method returns
                                // -0.00001.
                                m_Vol1 = -1;
                            }


                            if (vol_out == true)
                            {
                                // Snaps the reading to the Vol1 entry that GetVoltageDiscount
                                // ranks first against m_Vol1, then stores that entry so later
                                // calls return a value that exists in the table.
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // BIOS-derived values are looked up exactly. If a positive value
                                // is missing, it is retried at ten times its size. Example: 12000
                                // is not in Vol1, but 120000 is, at index 25 (-1, 90000, 91250 …
                                // in steps of 1250).
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if ((m_Vol1 > 0) && (pos1 < 0))
                                {
                                    m_Vol1 = m_Vol1* 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            
                        }
                        else
                        {
                            // After setVol has run, the controller is read on every call and
                            // snapped to the nearest Vol1 step, which keeps the display in step
                            // with what was written.
                            m_Vol1 = (long)up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    Vale = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_NB_SOC_VOLT) != "")
                    {
                        // The NB/SOC voltage always comes from the controller and is snapped to
                        // the nearest Vol2 entry. The controller is addressed with the VOL1_SLV
                        // value, which equals VOL2_SLV.
                        m_Vol2 = (long)up9505.getNBVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Vale = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT) != "")
                    {
                        // A raw code of 0 is read as 0x80 (128). 128 is the first code of the
                        // upper zone in buildVolTable3, which is 105000, or 90000 on the two CPU
                        // names tested there. It is also the code getVolDefault treats as the
                        // default.
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (bVale == 0x0)
                            bVale = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Vale = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DRAM_VOLT) != "")
                    {
                        // DRAM codes use the same 0 → 0x80 mapping. Code 128 maps to 136000, the
                        // first entry of the upper zone in buildVolTable4. A code found in neither
                        // zone leaves m_Vol4 unchanged.
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (bVale == 0x0)
                            bVale = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Vale = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_VDDG_VOLT) != "")
                    {
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // For VDDG the mapping runs the other way: 0x80 is read as code 0, which
                        // maps to 120000 in buildVolTable5, because 128 has no entry in either
                        // zone of that table.
                        if (bVale == 0x80)
                            bVale = 0x0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    Vale = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT) != "")
                    {
                        // The return value of hw_getVRAM is used directly as an index into Vol6,
                        // with no code translation. Values outside 0 to 507 leave m_Vol6 unchanged
                        // and pos1 out of range.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    Vale = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT) != "")
                    {
                        // Code 0x40 (64) falls between the two DDRRef zones (63 down to 0, then 65
                        // to 79), so it is read as code 0, which is 75000 at index 63. Other
                        // unknown codes leave the cached value in place.
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bVale == 0x40)
                            bVale = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    Vale = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT) != "")
                    {
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bVale == 0x40)
                            bVale = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    Vale = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT) != "")
                    {
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bVale == 0x40)
                            bVale = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    Vale = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT) != "")
                    {
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bVale == 0x40)
                            bVale = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    Vale = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT) != "")
                    {
                    }
                    Vale = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT) != "")
                    {
                        bVale = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bVale == 0x40)
                            bVale = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVale);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    Vale = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_CPU_VCORE) != "")
                    {
                        // Super I/O readings are multiplied by 100 here and divided by 100000 at
                        // the end, so the net scale is one thousandth of the raw value: 1200 is
                        // returned as 1.2. The core reading is taken once, without the retry used
                        // below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    Vale = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_DRAM_VOLT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_DRAM_VOLT) != "")
                    {
                        int count = 0;
                        // Reads up to seven times while the result is zero or negative. The check
                        // on count comes after each read, so the seventh read ends the loop
                        // whatever its value. The DRAM channel value is doubled, so a raw 600 is
                        // returned as 1.2.
                        do {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    Vale = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUNB_SOC:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_CPUNB_SOC) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    Vale = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VDDP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_CPU_VDDP) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    Vale = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUIO_VDD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_CPUIO_VDD) != "")
                    {
                        int count = 0;
                        do
                        {
                            // The CPU I/O reading uses the same channel, 140, as the NB/SOC
                            // reading above, and GPU core shares channel 134 with the AXI reading,
                            // so each pair returns the same value.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    Vale = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_AXI_CAD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_AXI_CAD) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    Vale = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_GPU_VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOLT_GPU_VCORE) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    Vale = m_HWVol7 * 100;
                    break;
                
            }

            // Every case feeds this one division, so every m_ field has to be held at 100000 times
            // the returned value.
            float f_Vale = Vale / 100000;
            return f_Vale;
        }

        /// <summary>
        /// Returns the table index of each item's default step as a double. The result is -1 for
        /// unhandled items or when the default value is missing from the table, so callers must
        /// check for -1 before indexing.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO: // mul
                    pos = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:
                    // Index 0 holds -1 in Vol1 and Vol2, so the default for both is the Auto step
                    // at position 0.
                    pos = vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:
                    pos = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:
                    // VDDP's default is found by code rather than by value: 0x80, the same code
                    // getVol substitutes for 0.
                    pos = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    // 121000 is code 15 in buildVolTable4: 80000 + (56 - 15) × 1000.
                    pos = vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    // 150000 is index 200 in buildVolTable6: ((200 - 200) × 400 + 90000) × 5 / 3.
                    pos = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                    // Code 0 sits at index 63 of DDRRefToSMBVal, after codes 63 down to 1, and
                    // maps to 75000.
                    pos = vt.DDRRefToSMBVal.IndexOf((int)0x0);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    pos = vt.DDRRef5ToSMBVal.IndexOf((int)0x0);
                    break;
            }

            return pos;
        }

        /// <summary>
        /// Returns true when the step at pos reaches the item's upper threshold: at or above it for
        /// the first four items, strictly above it for the rest. pos must be a valid index for the
        /// item's list; no range check is made here.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bFlag = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:    // Cpu vol
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bFlag = true;
                    break;
                // Vol2_Upper is 999999 and no Vol2 entry exceeds 130000, so NB/SOC never flags.
                // The same holds for the DDRRef tables, whose largest entry is 112500 against
                // RefVol_Upper 990000.
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:    // NB/SOC
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:  // Cpu_VDDP
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT: // DRAM
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:  // VDDG
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT: //Mem
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:   // VREF_CA
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:   // VREF_CAB
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:   // VREF_CD
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bFlag = true;
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                    bFlag = false;
                    break;
            }

            return bFlag;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions that bound the normal range. Voltage
        /// items take the entry GetVoltageDiscount ranks first against each VOLTAGE_THRESHOLD
        /// value. A position that is not found becomes 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int i, j, k, ii;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_BLCK: // Cpu Freq
                    // FSB bounds are found by exact value. If 100 or 110 is absent, the range
                    // widens to the first or last entry.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                            vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0);
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                            vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1);
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:
                    {
                        bool bFlag = true;
                        // 145000 is an exact Vol1 step (90000 + 44 × 1250), found at index 45
                        // because of the leading -1. The minimum is always index 0, the Auto step.
                        i = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();

                        maxIndex = (vt.Vol1.IndexOf(i) > -1 ? vt.Vol1.IndexOf(i) : 0);
                        bFlag = false;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:
                    {
                        bool bFlag = false;
                        // NB/SOC reports 0 for both bounds, so its range is always empty.
                        maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:
                    {
                        bool bFlag = true;
                        // With the default Vol3 table, 120000 is code 143 (105000 + 15 × 1000),
                        // which sits in the upper zone.
                        j = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        maxIndex = (vt.Vol3.IndexOf(j) > -1 ? vt.Vol3.IndexOf(j) : 0);
                        bFlag = false;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    {
                        bool bFlag = true;
                        k = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        maxIndex = (vt.Vol4.IndexOf(k) > -1 ? vt.Vol4.IndexOf(k) : 0);
                        bFlag = false;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    {
                        bool bFlag = true;
                        // VDDG uses both bounds, 180700 and 81000. Both fall between Vol5 steps,
                        // so the nearest ranked entry is used for each.
                        ii = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        maxIndex = (vt.Vol5.IndexOf(ii) > -1 ? vt.Vol5.IndexOf(ii) : 0);

                        bFlag = true;
                        ii = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        minIndex = (vt.Vol5.IndexOf(ii) > -1 ? vt.Vol5.IndexOf(ii) : 0);
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    {
                        bool bFlag = true;
                        i = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        maxIndex = (vt.Vol6.IndexOf(i) > -1 ? vt.Vol6.IndexOf(i) : 0);

                        bFlag = true;
                        i = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        minIndex = (vt.Vol6.IndexOf(i) > -1 ? vt.Vol6.IndexOf(i) : 0);
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    {
                        bool bFlag = true;
                        i = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = (vt.DDRRef.IndexOf(i) > -1 ? vt.DDRRef.IndexOf(i) : 0);

                        bFlag = true;
                        i = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                        minIndex = (vt.DDRRef.IndexOf(i) > -1 ? vt.DDRRef.IndexOf(i) : 0);
                        break;
                    }
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    {
                        bool bFlag = true;
                        i = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = (vt.DDRRef5.IndexOf(i) > -1 ? vt.DDRRef5.IndexOf(i) : 0);

                        bFlag = true;
                        i = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        minIndex = (vt.DDRRef5.IndexOf(i) > -1 ? vt.DDRRef5.IndexOf(i) : 0);
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds Vol1 as -1 (Auto) followed by 90000 to 150000 in steps of 1250 (625 × 2 per
        /// pass), 50 entries in all. The loop stops only when vol equals max exactly, so max minus
        /// min must stay a multiple of 1250.
        /// </summary>
        private void buildVolTable1()
        {
            long min = (long)VOLTAGE_THRESHOLD.Vol1_Lower + 90000;
            long max = 150000;
            long vol = 0;
            int j = 0;
            vt.Vol1.Add(-1);
            do
            {
                vol = min + 625L * j;
                vt.Vol1.Add(vol);
                j = j + 2;
            } while (vol != max);
        }

        /// <summary>
        /// Builds Vol2 the same way: -1, then 90000 to 130000 in steps of 1250, 34 entries. The
        /// same exact-equality stop rule applies.
        /// </summary>
        private void buildVolTable2()
        {
            long min = 90000 + (long)VOLTAGE_THRESHOLD.Vol2_Lower;
            long max = 130000;
            long vol = 0;
            int j = 0;
            vt.Vol2.Add(-1);
            do
            {
                vol = min + 625L * j;
                vt.Vol2.Add(vol);
                j = j + 2;
            } while (vol != max);

            return;
        }

        /// <summary>
        /// Builds Vol3 in two zones that each map codes linearly onto values. The default zones are
        /// codes 20 down to 1 → 85000 to 104000, then 128 to 173 → 105000 to 150000. For the two
        /// CPU names tested below they are codes 5 down to 1 → 85000 to 89000, then 128 to 188 →
        /// 90000 to 150000. Every step is 1000, and both layouts have 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long min, max, tmp_min1, tmp_max, hi, lo, tmp_max1, top;
            min = 20; max = 1; // Zone1
            tmp_min1 = 104000; tmp_max = 85000;
            hi = 128; lo = 173; // Zone2
            tmp_max1 = 105000;
            top = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                min = 5; max = 1; // Zone1
                tmp_min1 = 89000; tmp_max = 85000;
                hi = 128; lo = 188; // Zone2
                tmp_max1 = 90000;
                top = 150000;
            }

            for (int i = (int)min; i >= (int)max; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Example: code 12 in the default layout gives 85000 + |(12 - 20) × 19000 / (1 -
                // 20)| = 85000 + 8000 = 93000.
                vt.Vol3.Add(tmp_max + Math.Abs((long)(i - min) * (tmp_min1 - tmp_max) / (max - min)));
            }

            for (int i = (int)hi; i <= (int)lo; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(tmp_max1 + Math.Abs((long)(i - hi) * (top - tmp_max1) / (lo - hi)));
            }
        }

        /// <summary>
        /// DRAM codes 56 down to 1 map to 80000 to 135000, and 128 to 142 map to 136000 to 150000,
        /// in steps of 1000. Example: code 15 gives 80000 + 41 × 1000 = 121000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 56; i >= 1; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(80000 + Math.Abs((long)(i - 56) * 55000 / (-55)));
            }

            for (int i = 128; i <= 142; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(136000 + Math.Abs((long)(i - 128) * 14000 / 14));
            }
        }

        /// <summary>
        /// VDDG codes 159 down to 129 map to 78600 to 118600, and codes 0 to 127 map to 120000 to
        /// 289300. Integer division rounds each step down; for example code 158 gives 78600 + 40000
        /// / 30 = 79933.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - 159L) * 40000 / (-30)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs(i * 169300L / 127));
            }
        }

        /// <summary>
        /// Vol6 has 508 entries indexed directly by position, with no code list. Each is ((i - 200)
        /// × 400 + 90000) × 5 / 3, which runs from 16666 at index 0 through 150000 at index 200 to
        /// 354666 at index 507.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long tmp = ((i - 200) * (long)400 + 90000) * 5 / 3;
                vt.Vol6.Add(tmp);
            }
        }

        /// <summary>
        /// Fills the table for one item. Voltage tables are built only when SystemInfor gives a
        /// non-empty label. With this class's labels, VDDG, VPPM and the DDR reference items return
        /// empty, so their tables stay empty unless SystemInfor is overridden.
        /// </summary>
        private void buildTable(int Vol)
        {
            int i;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_GPU_RATIO: // GPU Ratio
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO:
                    // The flag tells BuildCPURatioTable whether the board manufacturer string,
                    // upper-cased, equals the literal it is compared with.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.SYINFO_MAINBOARD_MANUFACTURER, 0).ToUpper() == "Z68"));
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_BLCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VOLT, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_NB_SOC_VOLT, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DRAM_VOLT, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VDDG_VOLT, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN_THRESHOLD:
                    // Produces 50 threshold choices, "100 rpm" to "5000 rpm", in steps of 100.
                    for (i = 1; i <= 50; i++)
                    {
                        string tmp = (i * 100) + " rpm";
                        this.csFanThreshold.Add(tmp);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN:
                case (int)SYSTEMINFOR.INFOR_FAN_PUMP:
                    // These four percentages are the csFanCtl list that getVolCount copies for
                    // every fan item.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// DDR reference codes 63 down to 0 map to 43500 to 75000 (500 per code), and codes 65 to
        /// 79 map to 77500 to 112500 (2500 per code). Code 64 is left out, which is why getVol maps
        /// 0x40 to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((i - 63L) * 31500 / (-63)));
            }

            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((i - 65L) * 35000 / 14));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a core-voltage code straight to the controller, bypassing up9505. The 0x53 writes
        /// (0x5A first, 0xFF last) bracket the sequence and must stay first and last. Bit 5 (0x20)
        /// of register 0x00 is set for pos above 0 and cleared (mask 0xDF) for pos 0. Register 0x13
        /// then gets 0x58 for pos 0 and the Vol1ToSMBVal code otherwise.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            byte offset = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                offset |= 0x20;
            else
                offset &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, offset);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x13, (pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Follows the same order as SetVCore on the NB/SOC slave, which has the same address 0x8A,
        /// using control register 0x20 and code register 0x32.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte offset = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                offset |= 0x20;
            else
                offset &= 0xDF;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, offset);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x32, (pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the step at pos for one item, only when SystemInfor gives a non-empty label. Core
        /// and NB/SOC values go through up9505; pos 0 passes the -1 Auto entry. The other items
        /// write the matching ToSMBVal code to their SMBus slave and port.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT: // Cpu Vol
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VOLT) != "")
                    {
                        int v = (int)vt.Vol1[pos];
                        up9505.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, v);
                        // Setting VOL/CPU to "on" makes later getVol calls read the core voltage
                        // from the controller instead of BIOS settings. This class never writes
                        // the flag back to any other value.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT: // NB/SOC
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_NB_SOC_VOLT) != "")
                    {
                        int v = (int)vt.Vol2[pos];
                        up9505.setNB((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, v);
                    }
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT:    // Cpu_VDDP
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:   // DRAM Vol
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DRAM_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:   // VDDG
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_VDDG_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:   // MEM
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:   // VREF_CA
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:   // VREF_CAB
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:   // VREF_CD
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Maps each item to a label or flag string, and an empty result means the item is
        /// unsupported. buildTable, getVol and setVol gate on this, so changing a label here
        /// enables or disables that whole item. index is not used.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strInfor = "";
            byte tmp;
            switch (info)
            {
                // BIOS
                case (int)SYSTEMINFOR.SYINFO_BIOS_MANUFACTURER:
                    strInfor = "AMD";
                    break;
                // eMB
                case (int)SYSTEMINFOR.SYINFO_MAINBOARD_MANUFACTURER:
                    strInfor = sMB;
                    break;
                // CPU
                case (int)SYSTEMINFOR.SYINFO_CPU_MANUFACTURE:
                    strInfor = "AMD";
                    break;
                // PCH
                case (int)SYSTEMINFOR.SYINFO_PCH_MANUFACTURER:
                    strInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SUPER_IO_MANUFACTURER:
                    strInfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SUPER_IO_TYPE:
                    strInfor = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_RATIO: // CPU
                    // CPU ratio control is offered only when the OS string names one of the two
                    // 64-bit systems and neither the CPU name nor the board string contains the
                    // excluded values.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        strInfor = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FREQUENCY: // CPU
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_BLCK: // CPU
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_MEMORY_CLOCK:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_MEMORY_SIZE:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_MEMORY_RATIO:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT: // CPU
                    strInfor = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT: // CPU
                    strInfor = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT: // CPU
                    // VDDP is labelled only when the CPU name contains one of three strings. That
                    // decides whether buildTable builds Vol3.
                    strInfor = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") 
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")? "CPU VDDP voltage" : "");
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT:
                    strInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_TEMP: // CPU
                    break;
                case (int)SYSTEMINFOR.INFOR_PCH_TEMP:
                    strInfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_B_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.HW_TEMP_CPU: // CPU
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VCORE: // CPU
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_DRAM_VOLT:
                    strInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUNB_SOC: // CPU
                    strInfor = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VDDP: // CPU
                    strInfor = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "");
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUIO_VDD: // CPU
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_AXI_CAD:
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_GPU_VCORE:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SYSTEM_ALARM_STATUS:
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN: // CPU FAN
                    strInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_FAN_PUMP:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1:
                    strInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2:
                    strInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_SMARTFAN_MODE:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN_LEVEL:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN_LEVEL:
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN_SOFTWARE: //FAN
                    strInfor = ((sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1");
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN_SOFTWARE: //FAN
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU:
                    strInfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM:
                    strInfor = "System";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN_MODE:
                    strInfor = "";
                    break;
                case (int)SYSTEMINFOR.INFOR_SOC0_TACH: // VGA 
                    break;
                case (int)SYSTEMINFOR.SYSINFO_LAN1_MANUFACTURER: // LAN
                    strInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_LAN2_MANUFACTURER: // LAN2
                    break;
                case (int)SYSTEMINFOR.SYSINFO_LAN1_TYPE:  // LAN
                    strInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_LAN2_TYPE:  // LAN2
                    break;
                case (int)SYSTEMINFOR.INFOR_LAN: // LAN3
                    break;
                case (int)SYSTEMINFOR.INFOR_USER_CSERVERLOG: //LOG
                    strInfor = "1";
                    break;
                case (int)SYSTEMINFOR.INFOR_NEW_FLAG:
                    // Returns "1" when bit 7 of get_NewBios is set. Convert.ToByte throws if the
                    // value falls outside 0 to 255.
                    tmp = Convert.ToByte((int)Class_PELRAVELCommService.get_NewBios());
                    tmp = (byte)(tmp & 0x80);
                    strInfor = (tmp >> 7 == 1 ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.INFOR_MB_HW_SENSOR_FLAG:
                    // Returns "1" when bit 6 of get_NewFlag is set, after the same byte
                    // conversion.
                    tmp = Convert.ToByte((int)Class_PELRAVELCommService.get_NewFlag());
                    tmp = (byte)(tmp & 0x40);
                    strInfor = (tmp >> 6 == 1 ? "1" : "");
                    break;
            }
            return strInfor;
        }

        /// <summary>
        /// Returns localized display names for hardware items, looked up by key through
        /// Application.Current.FindResource. A missing key throws. Items left empty have no display
        /// name.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strInfor = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.INFOR_CPU_VOLT: // CPU
                    strInfor = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.INFOR_NB_SOC_VOLT: // NB/SOC
                    strInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_VDDP_VOLT: // VDDP
                    strInfor = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "");
                    break;
                case (int)SYSTEMINFOR.INFOR_DRAM_VOLT: // DRAM
                    strInfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.INFOR_VDDG_VOLT: // VDDG
                    break;
                case (int)SYSTEMINFOR.INFOR_VPPM_MEM_VOLT: // MEM
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_REF_VOLT: // VREF_CA
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHA_B_REF_VOLT: // VREF_CAB
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_REF_VOLT: // VREF_CD
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHB_B_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHC_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.INFOR_DDR_CHD_B_REF_VOLT:
                    break;
                case (int)SYSTEMINFOR.HW_TEMP_CPU:
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VCORE:
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_DRAM_VOLT:
                    strInfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUNB_SOC:
                    strInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPU_VDDP:
                    strInfor = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                        || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "");
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_CPUIO_VDD:
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_AXI_CAD:
                    break;
                case (int)SYSTEMINFOR.HW_VOLT_GPU_VCORE:
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU_FAN: // CPU FAN
                    strInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_FAN_PUMP: //PUMP FAN
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN1:
                    strInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN2:
                    strInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN3:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN4:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN5:
                    break;

                case (int)SYSTEMINFOR.INFOR_CPU:
                    strInfor = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.INFOR_CPU_FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM:
                    strInfor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.INFOR_SYSTEM_FAN_MODE:
                    break;
            }
            return strInfor;
        }

        /// <summary>
        /// Slave addresses and register ports for SMBus reads and writes, cast to int at each call.
        /// Several members share a value: VOL1_SLV and VOL2_SLV are both 0x8A, and VOL3_SLV and
        /// VOL4_SLV are both 0x26. One device can therefore carry several items on different ports.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,   // Block Read / Block Write     D2h ~ D4h
                                // Byte Read / Byte Write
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
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Bounds used by IsWarningLevel and getWarningLevel, in the same units as the vt tables
        /// (100000 per displayed unit) except the FSB pair, which are compared as float table
        /// values. The RefVol2 to RefVol10 members are not read anywhere in this class.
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
            RefVol10_Lower = 0
        }
    }
}
