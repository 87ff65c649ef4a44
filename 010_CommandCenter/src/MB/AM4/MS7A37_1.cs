/*
 * Runs overclocking and monitoring for one board model. The constructor first fills lookup tables
 * that pair display values with raw register codes. After that, getVolCount lists a table's values
 * for the UI, getVol reads the current register (or BIOS setting) and maps it back to a table
 * position, and setVol writes the code found at a chosen position. SystemInfor acts as the feature
 * switch: an empty string for an item makes buildTable, getVol and setVol skip it. Voltages are
 * longs scaled by 100000, so 125000 reads back as 1.25. Each position in a value table lines up
 * with the same position in its ToSMBVal code list.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using System.Windows;
using System.Windows.Controls;


namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board-specific Mainboard subclass. It works on inherited state such as vt (the value and
    /// code tables), the m_Vol*, m_RefVol* and m_HWVol* caches, read_INI, CPU, csFanCtl and
    /// csFanThreshold, so those must exist before any method here runs.
    /// </summary>
    internal class MS7A37_1 : Mainboard
    {
        /// <summary>
        /// Text tested by the GPU branch of getVol in place of the message that getCMOSFunc fills
        /// in. While it is empty, that branch falls back to getIGDFrequency whenever the CMOS value
        /// is not usable.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Opens the settings file, builds every value table, then reads the CPU fan mode. The
        /// tables must be complete before getVolCount, getVol, setVol or the warning methods index
        /// into them.
        /// </summary>
        public MS7A37_1()
        {
            // This settings file holds the VOL/CPU flag. setVol writes it, and getVol reads it to
            // choose between the BIOS reading and the SMBus reading of the core voltage.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Indices 0 to 31 go to buildTable. The upper bound is exclusive, so the cases for 33,
            // 59 and 60 are not run from here.
            int firstTable = 0;
            int tableCount = 32;
            // Iterations run concurrently and in no fixed order. Each index in this range fills a
            // different list or none, so no two iterations add to the same table. The log lines
            // may interleave.
            Parallel.For(firstTable, tableCount, delegate (int i)
            {
                // The index is cast to SYSTEMINFOR only so the log shows the member name, or the
                // number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i).ToString(), false);
                this.buildTable(i);
            });

            byte b = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(this.nCPUFan_Bank, 0);
            // Only the low four bits of the fan mode byte are tested. Patterns 2 and 8 each set
            // nCPUtemp, and any other pattern leaves the inherited value unchanged.
            switch (b & 15)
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
        /// Returns the memory clock as a whole number built from a clock code and blck, and passes
        /// the chosen multiplier back through ratio. Some codes use ratio*2*blck, others use
        /// (ratio*2*13333+5)*blck/10000. With blck 100 and ratio 8.0, the first formula gives 1600
        /// and the second gives 2133 ((213328+5)*100/10000 = 2133.33, truncated).
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int rValue = 0;
            // CPU names containing this substring read the clock code through PCI configuration
            // registers. All other CPUs read it from SMU registers in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cPUInfo = new uint[4];
                // CPUID leaf 1 fills cPUInfo. The masked EAX value is compared against known
                // signatures, giving cpuFamily 1 to 4, or 0 when none matches.
                Class_MSICPUService.CPUID(ref cPUInfo, 1u);
                int cpuFamily = 0;
                uint cpuSignature = 0u;
                if (cPUInfo != null)
                {
                    // The mask clears part of EAX, so signatures that differ only in the cleared
                    // bits compare equal.
                    cpuSignature = (cPUInfo[0] & 16715760u);
                }
                if (cpuSignature == 6360832u)
                {
                    cpuFamily = 1;
                }
                else if (cpuSignature == 6360880u)
                {
                    cpuFamily = 2;
                }
                else if (cpuSignature == 6491904u || cpuSignature == 6492032u)
                {
                    cpuFamily = 3;
                }
                else if (cpuSignature == 7343872u)
                {
                    cpuFamily = 4;
                }
                // Clearing the low three bits (mask 248) and writing them back comes before the
                // first code read. Further down, the same value is written again with some of
                // those bits set if that read gives zero.
                uint memCfg = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
                memCfg &= 248u;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, memCfg, false);
                uint memClockId = 0u;
                memClockId = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                // Only the low five bits form the clock code, so codes run 0 to 31.
                memClockId &= 31u;
                // A zero code leads to one second attempt. cpuFamily 2 sets bit 0 and reads with
                // 404 as the last argument. Every other family, including 0, sets bits 0 and 1 and
                // repeats the read with 148.
                if (memClockId == 0u)
                {
                    if (cpuFamily == 2)
                    {
                        memCfg |= 1u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, memCfg, false);
                        memClockId = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
                    }
                    else
                    {
                        memCfg |= 3u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, memCfg, false);
                        memClockId = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }
                    memClockId &= 31u;
                }
                try
                {
                    // Codes not listed here leave ratio as the caller passed it and return 0. For
                    // example, code 6 with blck 100 gives ratio 4.0 and 4*2*10000*100/10000 = 800.
                    switch (memClockId)
                    {
                        case 2u:
                            ratio = 1.0;
                            // The factor 10000 appears in both the multiply and the divide and
                            // cancels, so this is ratio*2*blck. Ratio 1.0 with blck 100 yields
                            // 200.
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 4u:
                            ratio = 2.5;
                            // The 13333 factor scales ratio*2 by about 4/3 and adds a small
                            // offset. Ratio 2.5 with blck 100 gives (66665+5)*100/10000 = 666.7,
                            // truncated to 666.
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 6u:
                            ratio = 4.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 10u:
                            ratio = 4.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 14u:
                            ratio = 5.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 18u:
                            ratio = 8.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 22u:
                            ratio = 7.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 25u:
                            ratio = 10.5;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 26u:
                            ratio = 8.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 31u:
                            ratio = 12.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                    }
                }
                catch
                {
                    // An exception during the computation returns 0, the same value an unlisted
                    // code gives in this branch.
                    rValue = 0;
                }
            }
            else
            {
                uint memClockId = 0u;
                // The SMU value is masked to seven bits, giving codes 0 to 127. If the first
                // address reads zero, a second address is tried once.
                memClockId = (Class_MSICPUService.READ_SMU(328192u, 0) & 127u);
                if (memClockId == 0u)
                {
                    memClockId = (Class_MSICPUService.READ_SMU(1376768u, 0) & 127u);
                }
                try
                {
                    // Unlike the first branch, unlisted codes hit the default of ratio 8.0 with
                    // the 13333 formula. That includes a code that is still zero after the
                    // fallback, so blck 100 returns 2133 rather than 0.
                    switch (memClockId)
                    {
                        case 20u:
                            ratio = 5.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        // Matching ratios do not imply matching results. Code 24 uses ratio 8 with
                        // the plain formula and gives 1600 at blck 100, while code 32 also uses
                        // ratio 8 but takes the 13333 formula and gives 2133.
                        case 24u:
                            ratio = 8.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 28u:
                            ratio = 7.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 32u:
                            ratio = 8.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 36u:
                            ratio = 12.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 40u:
                            ratio = 10.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 41u:
                            ratio = 10.25;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 42u:
                            ratio = 14.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 43u:
                            ratio = 10.75;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 44u:
                            ratio = 11.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 45u:
                            ratio = 15.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 46u:
                            ratio = 11.5;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 47u:
                            ratio = 11.75;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 48u:
                            ratio = 16.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 49u:
                            ratio = 12.25;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 50u:
                            ratio = 12.5;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 51u:
                            ratio = 17.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 52u:
                            ratio = 13.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 53u:
                            ratio = 13.25;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 54u:
                            ratio = 18.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 55u:
                            ratio = 13.75;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 56u:
                            ratio = 14.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 57u:
                            ratio = 19.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 58u:
                            ratio = 14.5;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 59u:
                            ratio = 14.75;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 60u:
                            ratio = 20.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 61u:
                            ratio = 15.25;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 62u:
                            ratio = 15.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                        case 63u:
                            ratio = 21.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        default:
                            ratio = 8.0;
                            rValue = (int)Convert.ToDouble((ratio * 2.0 * 13333.0 + 5.0) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    rValue = 0;
                }
            }
            // rValue is an int, so the float returned never has a fractional part.
            return rValue;
        }

        /// <summary>
        /// Rebuilds csItem as display strings for the table behind item Vol and returns how many
        /// table values were formatted. Position i in csItem matches position i in the table, which
        /// is the pos that getVol reports and setVol accepts. An unknown Vol leaves csItem empty
        /// and returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, so Insert at i behaves as an append and list positions
            // equal table positions.
            csItem.Clear();
            int num = 0;
            switch (Vol)
            {
                case 0:
                    //GPU
                    num = this.vt.GPURatio.Count();

                    for (int i = 0; i < num; i++)
                    {
                        // GPU ratios show one decimal, multipliers two, FSB one and voltages four.
                        // All use the current culture's decimal separator.
                        var item = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 4:
                    num = vt.Multiplier.Count();
                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 5:
                    num = this.vt.FSB.Count();

                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 6:
                    num = this.vt.Vol1.Count();
                    {
                        for (int i = 0; i < num; i++)
                        {
                            string item;
                            // -1 is the Auto entry at index 0 of Vol1 and is shown as the
                            // localized m_Auto resource. Other values are divided by 100000, so
                            // 91250 shows as 0.9125.
                            if (vt.Vol1[i] == -1L)
                                item = string.Format(((string)System.Windows.Application.Current.FindResource("m_Auto")));
                            else
                                item = string.Format("{0:0.0000}", this.vt.Vol1[i] / 100000.0);
                            csItem.Insert(i, item);
                        }
                    }
        
                    break;
                case 7:
                    num = this.vt.Vol2.Count();
                    for (int i = 0; i < num; i++)
                    {
                        string item;
                        // Vol2 follows the same Auto convention as Vol1, with -1 at index 0.
                        if (vt.Vol2[i] == -1L)
                            item = string.Format(((string)System.Windows.Application.Current.FindResource("m_Auto")));
                        else
                            item = string.Format("{0:0.0000}", this.vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 8:
                    num = vt.Vol3.Count();
                    for (int i = 0; i < num; i++)
                    {
                        // Vol3 has no Auto entry, so every position shows a number. Its first
                        // entry, 85000, shows as 0.8500.
                        var item = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 9:
                    num = vt.Vol4.Count();

                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 10:
                    num = this.vt.Vol5.Count();
                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 11:
                    num = vt.Vol6.Count();

                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
         
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    // Items 17 to 20 and 22 to 26 all list the single DDRRef table, so they offer
                    // the same choices. Item 21 uses its own DDRRef5 list, which can hold an Auto
                    // entry.
                    num = this.vt.DDRRef.Count();
                    for (int i = 0; i < num; i++)
                    {
                        var item = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 21:
                    num = this.vt.DDRRef5.Count();
                    for (int i = 0; i < num; i++)
                    {
                        string item;
                        if (vt.DDRRef5[i] == -1L)
                            item = string.Format(((string)System.Windows.Application.Current.FindResource("m_Auto")));
                        else
                            item = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan items copy csFanCtl instead. num is not set in this case, so the return
                    // value is 0 while csItem holds the fan entries.
                    for (int j = 0; j < csFanCtl.Count; j++)
                        csItem.Insert(j, csFanCtl[j]);
                    break;
            }

            return num;
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000, and sets pos1 to the value's
        /// index in the matching vt table. pos1 is 0 when nothing is looked up and -1 when the
        /// value is absent from the table. Hardware is touched only when bHWAction is true and
        /// SystemInfor reports the item. Otherwise the cached m_* field from the last read is
        /// returned; a cached m_Vol1 of 125000 returns 1.25.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float rValue = 0f;
            byte b = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction)
                    {
                        // SystemInfor(1) returns empty as that method stands, so the GPU read
                        // below is skipped and the cached m_GPUFrequency is returned.
                        if (SystemInfor(1) != "")
                        {
                            try
                            {
                                string msg = "";
                                // ret from getCMOSFunc(2, ...) picks the path. A positive value
                                // other than 0x7F becomes a divisor below; 0x7F, zero and negative
                                // values fall through to the text branches.
                                int ret = this.getCMOSFunc(2, ref msg);
                                // msg is overwritten with GPUEngine, so the text branches below
                                // test that field and not the text getCMOSFunc wrote.
                                msg = GPUEngine;
                                if (ret != 0x7F && ret > 0)
                                {
                        
                                    //--APU
                                    uint[] cPUInfo = new uint[4];
                                    Class_MSICPUService.CPUID(ref cPUInfo, 1u);
                                    int cpuFamily = 0;
                                    uint cpuSignature = 0u;
                                    if (cPUInfo != null)
                                    {
                                        cpuSignature = (cPUInfo[0] & 16715760u);
                                    }
                                    if (cpuSignature == 6360832u)
                                    {
                                        cpuFamily = 1;
                                    }
                                    else if (cpuSignature == 6360880u)
                                    {
                                        cpuFamily = 2;
                                    }
                                    else if (cpuSignature == 6491904u || cpuSignature == 6492032u)
                                    {
                                        cpuFamily = 3;
                                    }
                                    else if (cpuSignature == 7343872u)
                                    {
                                        cpuFamily = 4;
                                    }
                                    else
                                    {
                                        cpuFamily = 0;
                                    }
                                    uint Address = 0xC001400C;
                                    // Bits 13 to 18 of this SMU value form gfxFid. Adding 16 and
                                    // multiplying by the CPU clock gives cpudid.
                                    uint gfxFid = (Class_MSICPUService.READ_SMU(Address, 0) >> 13) & 63;
                                
                                    float cpudid = (gfxFid + 16) * (float)getCPUClock(true);

                 
                                    uint urCpuDid = 0;
                                    Address = 0xC00160D8;
                                    urCpuDid = ((Class_MSICPUService.READ_SMU(Address, 0) & 0xfe000000) >> 25);

                                    // The cast applies to cpudid before the multiply, so its
                                    // fraction is dropped first. The quotient by ret*25 is rounded
                                    // to the nearest hundred and then divided by 100. For example,
                                    // cpudid 1600 with ret 16 gives 16000000/400 = 40000,
                                    // remainder 0, result 400, which is then scaled by VOLT_UNIT.
                                    // A cpudid above about 214748 overflows the int multiply.
                                    int t = (int)cpudid * 10000;
                                    t = (int)(t / (ret * 25));
                                    if ((t % 100) >= 50)
                                        t += 100;
                                    t /= 100;
                                    m_GPUFrequency = (t) * VOLT_UNIT;
                          
                                }
                                else if (!msg.Equals(((string)System.Windows.Application.Current.FindResource("m_Auto"))) && !string.IsNullOrEmpty(msg))
                                {
                                    // A text setting such as 1200MHz loses its unit and is parsed.
                                    // 1200 is stored as 120000000, and the final division by
                                    // 100000 returns 1200.
                                    msg = msg.Replace("MHz", "");
                                    this.m_GPUFrequency = float.Parse(msg) * 100000f;
                                }
                                else
                                {
                                    // With no usable setting, the live IGD frequency is read and
                                    // scaled the same way as parsed text.
                                    this.m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                                }
                            }
                            catch
                            {
                                // Any exception in the reads, the division or the parse leaves the
                                // frequency at 0.
                                this.m_GPUFrequency = 0f;
                            }
                        }
                    }
                    // Whatever path ran, the cached field is returned, so a call with bHWAction
                    // false repeats the last reading.
                    rValue = this.m_GPUFrequency;
                    break;
                case 6:
                    // The core voltage has two sources, chosen by the VOL/CPU settings flag. Until
                    // setVol writes "on", the value comes from BIOS setup data; after that it
                    // comes from the voltage controller over SMBus.
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        if (!this.read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bBIOSRead records whether this is the first call, so the extra
                            // scaling further down applies only to a value just taken from the
                            // BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS is read only once. Later calls reuse m_Vol1 from that
                                // read, because bFirstGetVol is cleared at the end of this block.
                                if (bFirstGetVol)
                                {
                                      
                                    List<string> csItem = new List<string>();
                                    
                                    bool blAuto = false;
                                    bool blAuto2 = false;
                                    bool blAuto3 = false;
                                    bool blAuto4 = false;
                                    bool blAuto5 = false;
                                    bool blAuto6 = false;
                                    bool blAuto7 = false;

                                    string strVol = "0";
                                    string strVol2 = "0";
                                    string strVol3 = "0";
                                    string strVol4 = "0";
                                    string strVol5 = "0";
                                    string strVol6 = "0";
                                    string strVol7 = "0";

                                    // GetBIOSC's last argument selects one of several readings of
                                    // the same setup item, and the ref bools come back as flags
                                    // that gate which strings count. If blAuto4 is set, readings 2
                                    // to 4 of the override item are taken. Otherwise readings 1 to
                                    // 3 of the plain core voltage item are taken.
                                    string cmos = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref blAuto4, "", "", 1);
                                    // Joining the current thread with a timeout just waits that
                                    // many milliseconds, spacing out successive BIOS queries.
                                    Thread.CurrentThread.Join(50);
                                    if (blAuto4)
                                    {
                                        strVol5 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref blAuto5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        strVol6 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref blAuto6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        strVol7 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref blAuto7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strVol = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref blAuto, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        strVol2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref blAuto2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        strVol3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref blAuto3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // If any flag is set, the first string that is neither "0" nor
                                    // "Auto" wins, checked in the order strVol, strVol2, strVol3,
                                    // cmos, strVol5, strVol6, strVol7. The winning number is
                                    // multiplied by 10. If no string qualifies, or no flag was
                                    // set, m_Vol1 becomes 0.
                                    if (blAuto || blAuto2 || blAuto3 || blAuto4 || blAuto5 || blAuto6 || blAuto7)
                                    {
                                        if (!strVol.Equals("0") && !strVol.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol) * 10L;
                                        else if (!strVol2.Equals("0") && !strVol2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol2) * 10L;
                                        else if (!strVol3.Equals("0") && !strVol3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol3) * 10L;
                                        else if (!cmos.Equals("0") && !cmos.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(cmos) * 10L;
                                        else if (!strVol5.Equals("0") && !strVol5.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol5) * 10L;
                                        else if (!strVol6.Equals("0") && !strVol6.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol6) * 10L;
                                        else if (!strVol7.Equals("0") && !strVol7.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol7) * 10L;
                                        else
                                            m_Vol1 = 0L;
                                    }
                                    else
                                    {
                                        m_Vol1 = 0L;
                                    }

                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                // Without bSupportRaven the BIOS is not consulted and the value is
                                // reported as Auto (-1), which sits at index 0 of Vol1.
                                this.m_Vol1 = -1L;
                            }
                            // pos1 is the value's position in Vol1. It is 0 for Auto and -1 when
                            // no entry matches, which is what a value of 0 produces.
                            pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            // A BIOS value that misses the table is scaled by a further 10 and
                            // looked up again. For example, 1250 becomes 12500 after the first
                            // scaling and misses Vol1; 125000 then matches code 48 at index 29.
                            if (bBIOSRead && this.m_Vol1 > 0L && pos1 < 0)
                            {
                                this.m_Vol1 *= 10L;
                                pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on device 64 marks a manual core voltage, and
                            // SetVCore sets it whenever pos > 0. When it is set, register 19 holds
                            // the code, which is mapped back through Vol1ToSMBVal. When it is
                            // clear, the value is reported as Auto at index 0.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(64, 0));
                            if ((b &= 32) >> 5 == 1)
                            {
                                b = Convert.ToByte(Class_MSISMBService.ByteRead(64, 19));
                                pos1 = this.vt.Vol1ToSMBVal.IndexOf(b);
                                // A code with no match in the table leaves pos1 at -1 and m_Vol1
                                // at its previous value.
                                if (pos1 >= 0 && pos1 < this.vt.Vol1.Count<long>())
                                {
                                    this.m_Vol1 = this.vt.Vol1[pos1];
                                }
                            }
                            else
                            {
                                this.m_Vol1 = -1L;
                                pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                    }
                    rValue = (float)this.m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(7) != "")
                        {
                            // Item 7 mirrors the SMBus path of item 6, using bit 5 of register 32
                            // and the code in register 50 that SetNBVol writes. When the bit is
                            // clear, pos1 stays 0, the Auto index.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(64, 32));
                            if ((b &= 32) >> 5 == 1)
                            {
                                b = Convert.ToByte(Class_MSISMBService.ByteRead(64, 50));
                                pos1 = this.vt.Vol2ToSMBVal.IndexOf(b);
                                if (pos1 >= 0 && pos1 < this.vt.Vol2.Count<long>())
                                {
                                    this.m_Vol2 = this.vt.Vol2[pos1];
                                }
                            }
                            else
                            {
                                this.m_Vol2 = -1L;
                            }
                        }
                    }
                    rValue = (float)this.m_Vol2;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(8) != "")
                        {
                            // A code of 0 is treated as 128, the code that getVolDefault picks as
                            // item 8's default.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
                            if (b == 0)
                            {
                                b = 128;
                            }
                            pos1 = this.vt.Vol3ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.Vol3.Count<long>())
                            {
                                this.m_Vol3 = this.vt.Vol3[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_Vol3;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(9) != "")
                        {
                            // Zero is read as 128 here too. In Vol4, code 128 sits at index 56
                            // with value 136000.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
                            if (b == 0)
                            {
                                b = 128;
                            }
                            pos1 = this.vt.Vol4ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.Vol4.Count<long>())
                            {
                                this.m_Vol4 = this.vt.Vol4[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_Vol4;
                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(10) != "")
                        {
                            // Item 10 substitutes the other way: a read of 128 becomes 0, the
                            // default code, whose Vol5 entry is 120000 at index 31.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(80, 2));
                            if (b == 128)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.Vol5ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.Vol5.Count<long>())
                            {
                                this.m_Vol5 = this.vt.Vol5[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_Vol5;
                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(11) != "")
                        {
                            // Item 11 has no code table. The Super I/O helper returns the table
                            // position directly, and a position outside Vol6 leaves m_Vol6
                            // unchanged.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < this.vt.Vol6.Count<long>())
                            {
                                this.m_Vol6 = this.vt.Vol6[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_Vol6;
                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(17) != "")
                        {
                            // The DDR reference table has no entry for code 64, so a read of 64 is
                            // treated as 0. Code 0 ends the first run of the table, at index 63
                            // with value 75000.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(34, 2));
                            if (b == 64)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            {
                                this.m_RefVol1 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_RefVol1;
                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(18) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(34, 3));
                            if (b == 64)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            {
                                this.m_RefVol2 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_RefVol2;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(19) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(36, 1));
                            if (b == 64)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            {
                                this.m_RefVol3 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_RefVol3;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(20) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(36, 2));
                            if (b == 64)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            {
                                this.m_RefVol4 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_RefVol4;
                    break;
                case 21:
                    if (bHWAction)
                    {
                        // Item 21 performs no read. The cached m_RefVol5 is returned and pos1
                        // stays 0.
                        if (this.SystemInfor(21) != "")
                        {
                        }
                    }
                    rValue = (float)this.m_RefVol5;
                    break;
                case 22:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(22) != "")
                        {
                            // Device 255, register 255 is the REFVOL6 pair in
                            // DEVICE_SLAVE_ADDRESS.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(255, 255));
                            if (b == 64)
                            {
                                b = 0;
                            }
                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count<long>())
                            {
                                this.m_RefVol6 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    rValue = (float)this.m_RefVol6;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(42) != "")
                        {
                            // Monitor voltages come from the Super I/O helper by channel number.
                            // Multiplying by 100 here and dividing by 100000 at the end scales a
                            // raw reading down by 1000, so 1200 returns 1.2.
                            this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    rValue = this.m_HWVol1 * 100f;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(43) != "")
                        {
                            int acc = 0;
                            // Up to seven reads are made (acc 0 to 6) until one is positive. A
                            // reading still zero or negative after the seventh is kept as it is.
                            do
                            {
                                // This channel's reading is doubled before it is stored, so a raw
                                // 600 returns 1.2.
                                this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    rValue = this.m_HWVol2 * 100f;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(44) != "")
                        {
                            int acc = 0;
                            do
                            {
                                // Items 44 and 46 read the same channel, 140, and items 47 and 48
                                // both read channel 134, so each pair reports the same value.
                                this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    rValue = this.m_HWVol3 * 100f;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(45) != "")
                        {
                            int acc = 0;
                            do
                            {
                                this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    rValue = this.m_HWVol4 * 100f;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(46) != "")
                        {
                            int acc = 0;
                            do
                            {
                                this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    rValue = this.m_HWVol5 * 100f;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(47) != "")
                        {
                            int acc = 0;
                            do
                            {
                                this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    rValue = this.m_HWVol6 * 100f;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (this.SystemInfor(48) != "")
                        {
                            int acc = 0;
                            do
                            {
                                this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    rValue = this.m_HWVol7 * 100f;
                    break;
            }
            // Every branch feeds this single division. Table values such as 90000 become 0.9, and
            // a -1 Auto entry becomes -0.00001.
            return rValue / 100000f;
        }

        /// <summary>
        /// Returns the table index of each item's default setting as a double, or -1 when the item
        /// has none or the value is not in the table. Items 6 and 7 default to Auto (index 0), item
        /// 9 to index 41, item 10 to index 31, item 11 to index 200, and the DDR references to
        /// index 63.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double rValue = -1.0;
            switch (Vol)
            {
                case 4:
                    // The default ratio is looked up in Multiplier, a table built by the CPU
                    // object, so the resulting index depends on that object's values.
                    rValue = this.vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    rValue = (double)this.vt.Vol1.IndexOf(-1L);
                    break;
                case 7:
                    rValue = (double)this.vt.Vol2.IndexOf(-1L);
                    break;
                case 8:
                    // The default for item 8 is found through the code list, not the values. Code
                    // 128 is index 20 in the default layout and index 5 in the alternate layout
                    // that buildVolTable3 uses for the two CPU name matches.
                    rValue = (double)this.vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    rValue = (double)this.vt.Vol4.IndexOf(121000L);
                    break;
                case 10:
                    rValue = (double)this.vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    rValue = (double)this.vt.Vol6.IndexOf(150000L);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0 in the DDR reference code list is index 63. Item 21 looks in its own
                    // code list, which buildRefVolTable5 leaves unfilled.
                    rValue = (double)this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    rValue = (double)this.vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// Reports whether table position pos of item Vtype is at or above its warning limit. The
        /// limits are the Upper values of VOLTAGE_THRESHOLD, written here as literals. pos must be
        /// a valid index into the list, or the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bValue = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // Index 0 holds -1 (Auto) and never warns. From code 16 (145000) upward every
                    // entry does.
                    if (this.vt.Vol1[pos] >= 145000L)
                    {
                        bValue = true;
                    }
                    break;
                case 7:
                    // Vol2 tops out at 130000, so no entry built here reaches this limit.
                    if (this.vt.Vol2[pos] >= 999999L)
                    {
                        bValue = true;
                    }
                    break;
                case 8:
                    if (this.vt.Vol3[pos] >= 120000L)
                    {
                        bValue = true;
                    }
                    break;
                case 9:
                    if (this.vt.Vol4[pos] >= 146000L)
                    {
                        bValue = true;
                    }
                    break;
                case 10:
                    // Vol5 and Vol6 use a strict greater-than, so an entry exactly at the limit
                    // does not warn.
                    if (this.vt.Vol5[pos] > 180700L)
                    {
                        bValue = true;
                    }
                    break;
                case 11:
                    if (this.vt.Vol6[pos] > 247100L)
                    {
                        bValue = true;
                    }
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    // The DDR reference limit is compared with >, and the highest built entry is
                    // 112500.
                    if (this.vt.DDRRef[pos] > 990000L)
                    {
                        bValue = true;
                    }
                    break;
                case 21:
                    if (this.vt.DDRRef5[pos] > 990000L)
                    {
                        bValue = true;
                    }
                    break;
                case 22:
                    bValue = false;
                    break;
            }
            return bValue;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions nearest an item's lower and upper
        /// thresholds. It does this by ordering the list with GetVoltageDiscount against the
        /// threshold, taking the first element, and finding that element's index. Vtype values not
        /// listed leave both refs as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // FSB bounds come from exact matches of 100 and 110. If either is missing,
                    // that bound falls back to the start or the end of the list.
                    minIndex = ((this.vt.FSB.IndexOf(100f) > -1) ? this.vt.FSB.IndexOf(100f) : 0);
                    maxIndex = ((this.vt.FSB.IndexOf(110f) > -1) ? this.vt.FSB.IndexOf(110f) : (this.vt.FSB.Count - 1));

                    break;
                case 6:
                    {
                        // The selected element is cast to int and looked up again, so the index is
                        // that of the first equal value. First throws InvalidOperationException if
                        // the list is empty.
                        int nearest = (int)this.vt.Vol1.OrderBy((long p) => GetVoltageDiscount(145000, p)).First<long>();
                        if (this.vt.Vol1.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol1.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        // Items 6, 8 and 9 have no lower threshold here, so minIndex is 0.
                        minIndex = 0;
                        break;
                    }
                case 7:
                    {
                        // Item 7 gets no warning range: both bounds are 0.
                        maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case 8:
                    {
                        int nearest = (int)this.vt.Vol3.OrderBy((long p) => GetVoltageDiscount(120000, p)).First<long>();
                        if (this.vt.Vol3.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol3.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 9:
                    {
                        int nearest = (int)this.vt.Vol4.OrderBy((long p) => GetVoltageDiscount(146000, p)).First<long>();
                        if (this.vt.Vol4.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol4.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        minIndex = 0;
                        break;
                    }
                case 10:
                    {
                        int nearest = (int)this.vt.Vol5.OrderBy((long p) => GetVoltageDiscount(180700, p)).First<long>();
                        if (this.vt.Vol5.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol5.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        // Item 10's lower bound is ordered against 81000, the Vol5_Lower value.
                        nearest = (int)this.vt.Vol5.OrderBy((long p) => GetVoltageDiscount(81000, p)).First<long>();
                        if (this.vt.Vol5.IndexOf(nearest) > -1)
                        {
                            minIndex = this.vt.Vol5.IndexOf(nearest);
                        }
                        else
                        {
                            minIndex = 0;
                        }
                        break;
                    }
                case 11:
                    {
                        int nearest = (int)this.vt.Vol6.OrderBy((long p) => GetVoltageDiscount(247100, p)).First<long>();
                        if (this.vt.Vol6.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.Vol6.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        // Item 11's lower bound is ordered against 110800, the Vol6_Lower value.
                        nearest = (int)this.vt.Vol6.OrderBy((long p) => GetVoltageDiscount(110800, p)).First<long>();
                        if (this.vt.Vol6.IndexOf(nearest) > -1)
                        {
                            minIndex = this.vt.Vol6.IndexOf(nearest);
                        }
                        else
                        {
                            minIndex = 0;
                        }
                        break;
                    }
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        int nearest = (int)this.vt.DDRRef.OrderBy((long p) => GetVoltageDiscount(990000, p)).First<long>();
                        if (this.vt.DDRRef.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        // The DDR reference lower bound orders against 10000, which is below the
                        // table's first value of 43500.
                        nearest = (int)this.vt.DDRRef.OrderBy((long p) => GetVoltageDiscount(10000, p)).First<long>();
                        if (this.vt.DDRRef.IndexOf(nearest) > -1)
                        {
                            minIndex = this.vt.DDRRef.IndexOf(nearest);
                        }
                        else
                        {
                            minIndex = 0;
                        }
                        break;
                    }
                case 21:
                    {
                        int nearest = (int)this.vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount(990000, p)).First<long>();
                        if (this.vt.DDRRef5.IndexOf(nearest) > -1)
                        {
                            maxIndex = this.vt.DDRRef5.IndexOf(nearest);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        // Item 21 orders against 990000 for both bounds, so minIndex and maxIndex
                        // come out equal.
                        nearest = (int)this.vt.DDRRef5.OrderBy((long p) => GetVoltageDiscount(990000, p)).First<long>();
                        if (this.vt.DDRRef5.IndexOf(nearest) > -1)
                        {
                            minIndex = this.vt.DDRRef5.IndexOf(nearest);
                        }
                        else
                        {
                            minIndex = 0;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds Vol1 and its code list in step. Index 0 is Auto (-1, code 255). Codes 104 down to
        /// 8, in steps of 2, then map linearly onto 90000 to 150000. Each step adds 1250: code 102
        /// gives 90000 + |(-2)*60000/(-96)| = 91250. There are 50 entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            long startCode = 104L;
            long endCode = 8L;
            long minVoltage = 90000L;
            long maxVoltage = 150000L;
            this.vt.Vol1.Add(-1L);
            this.vt.Vol1ToSMBVal.Add(255);
            for (int code = (int)startCode; code >= (int)endCode; code -= 2)
            {
                // The cast through byte keeps each code within 0 to 255 before it is stored as an
                // int.
                this.vt.Vol1ToSMBVal.Add((int)((byte)code));
                this.vt.Vol1.Add(minVoltage + Math.Abs((code - startCode) * (maxVoltage - minVoltage) / (endCode - startCode)));
            }
        }

        /// <summary>
        /// Uses the same layout as Vol1: Auto at index 0 with code 255, then codes 104 down to 40
        /// in steps of 2, giving 90000 to 130000 in steps of 1250. Code 40 gives 90000 +
        /// 64*40000/64 = 130000. There are 34 entries.
        /// </summary>
        private void buildVolTable2()
        {
            this.vt.Vol2.Add(-1L);
            this.vt.Vol2ToSMBVal.Add(255);
            for (int i = 104; i >= 40; i -= 2)
            {
                this.vt.Vol2ToSMBVal.Add((int)((byte)i));
                this.vt.Vol2.Add(90000L + (long)Math.Abs((long)(i - 104) * 40000L / -64L));
            }
        }

        /// <summary>
        /// Builds Vol3 from two code runs whose voltages meet without a gap, 1000 per code. By
        /// default, codes 20 down to 1 give 85000 to 104000 and codes 128 to 173 give 105000 to
        /// 150000. For the two CPU name matches, the low run is codes 5 down to 1 (85000 to 89000)
        /// and the high run is 128 to 188 (90000 to 150000). Both layouts have 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long lowStart = 20L;
            long lowEnd = 1L;
            long lowMin = 85000L;
            long lowMax = 104000L;
            long highStart = 128L;
            long highEnd = 173L;
            long highMin = 105000L;
            long highMax = 150000L;
            // The alternate ranges overwrite the same variables, so they must be set before either
            // loop runs.
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                lowStart = 5L;
                lowEnd = 1L;
                lowMin = 85000L;
                lowMax = 89000L;
                highStart = 128L;
                highEnd = 188L;
                highMin = 90000L;
                highMax = 150000L;
            }
            int code;
            for (code = (int)lowStart; code >= (int)lowEnd; code--)
            {
                this.vt.Vol3ToSMBVal.Add(code);
                // lowEnd is below lowStart, so the division is negative, and Math.Abs turns the
                // offset positive. Code 19 gives 85000 + |(-1)*19000/(-19)| = 86000.
                this.vt.Vol3.Add(lowMin + Math.Abs((code - lowStart) * (lowMax - lowMin) / (lowEnd - lowStart)));
            }
            for (code = (int)highStart; code <= (int)highEnd; code++)
            {
                this.vt.Vol3ToSMBVal.Add(code);
                // The division applies to the absolute product, so code 129 adds 45000/45 = 1000
                // to highMin.
                this.vt.Vol3.Add(highMin + (long)Math.Abs((long)((code - (int)highStart) * (highMax - highMin))) / (highEnd - highStart));
            }
        }

        /// <summary>
        /// Codes 56 down to 1 give 80000 to 135000, then codes 128 to 142 give 136000 to 150000, at
        /// 1000 per code; 71 entries. The default of 121000 is code 15, at index 41.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 56; i >= 1; i--)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(80000L + (long)Math.Abs((long)(i - 56) * 55000L / -55L));
            }
            for (int i = 128; i <= 142; i++)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(136000L + (long)Math.Abs((long)(i - 128) * 14000L / 14L));
            }
        }

        /// <summary>
        /// Codes 159 down to 129 cover 78600 to 118600 in steps of about 1333 (code 158 gives
        /// 79933). Codes 0 to 127 then cover 120000 to 289300 (code 1 gives 121333). Integer
        /// division truncates each step. There are 159 entries, with code 0 at index 31.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                this.vt.Vol5.Add(78600L + (long)Math.Abs((long)(i - 159) * 40000L / -30L));
            }
            for (int i = 0; i <= 127; i++)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                this.vt.Vol5.Add(120000L + Math.Abs((long)i * 169300L / 127L));
            }
        }

        /// <summary>
        /// Vol6 has no code list; positions 0 to 507 are themselves the setting. Each value is ((i
        /// - 200)*400 + 90000)*5/3: position 200 gives the default 150000, position 0 gives 16666
        /// and position 507 gives 354666.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long value = (long)((i - 200) * 400 + 90000) * 5L / 3L;
                this.vt.Vol6.Add(value);
            }
        }

        /// <summary>
        /// Fills the table or tables for one item. Items whose SystemInfor entry is empty get
        /// nothing, so their lists stay as the base class left them. Items 18 to 20 and 22 reuse
        /// the DDRRef table filled under item 17.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // GPU ratios, multipliers and FSB values come from the CPU object, which fills
                    // vt's lists through ref.
                    this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);//List<double>
                    break;                
                case 4:
                    // The flag is true only when the upper-cased board string from
                    // SystemInfor(101) equals the given board name.
                    this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case 6:
                    if (this.SystemInfor(6) != "")
                    {
                        this.buildVolTable1();
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7) != "")
                    {
                        this.buildVolTable2();
                    }
                    break;
                case 8:
                    if (this.SystemInfor(8) != "")
                    {
                        this.buildVolTable3();
                    }
                    break;
                case 9:
                    if (this.SystemInfor(9) != "")
                    {
                        this.buildVolTable4();
                    }
                    break;
                case 10:
                    if (this.SystemInfor(10) != "")
                    {
                        this.buildVolTable5();
                    }
                    break;
                case 11:
                    if (this.SystemInfor(11) != "")
                    {
                        this.buildVolTable6();
                    }
                    break;
                case 17:
                    if (this.SystemInfor(17) != "")
                    {
                        this.buildRefVolTable();
                    }
                    break;
                case 21:
                    if (this.SystemInfor(21) != "")
                    {
                        this.buildRefVolTable5();
                    }
                    break;
                case 33:
                    {

                        // Fan threshold choices run from 100 to 5000 rpm in steps of 100, giving
                        // 50 strings.
                        for (int i = 1; i <= 50; i++)
                        {
                            string text = i * 100 + " rpm";
                            csFanThreshold.Add(text);
                        }
                    }
                    break;




                case 59:
                case 60:
                    {
                        // Each call adds the four percentages that getVolCount copies for items 59
                        // to 64. Running both 59 and 60 would leave eight entries.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 to 75000 in steps of 500, then codes 65 to 79 give 77500
        /// to 112500 in steps of 2500; 79 entries. Code 64 is absent, which is why getVol reads 64
        /// as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; i--)
            {
                this.vt.DDRRefToSMBVal.Add((int)((byte)i));
                this.vt.DDRRef.Add(43500L + (long)Math.Abs((long)(i - 63) * 31500L / -63L));
            }
            for (int i = 65; i <= 79; i++)
            {
                this.vt.DDRRefToSMBVal.Add((int)((byte)i));
                this.vt.DDRRef.Add(77500L + (long)Math.Abs((long)(i - 65) * 35000L / 14L));
            }
        }

        /// <summary>
        /// Adds nothing, so DDRRef5 and its code list stay as they were.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes core voltage position pos to device 64 as a fixed sequence. It writes 90 to
        /// register 83, then the mode bit in register 0, then the code in register 19, then 255 to
        /// register 83. The two register-83 writes bracket the others. Position 0 (Auto) clears bit
        /// 5 and writes code 88, not the table's 255.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(64, 83, 90);

            // Register 0 is read and modified rather than overwritten, so only bit 5 changes: OR
            // with 32 sets it and AND with 223 clears it. getVol tests this same bit.
            byte b1 = (byte)Class_MSISMBService.ByteRead(64, 0);
            if (pos > 0)
                b1 |= 32;
            else
                b1 &= 223;
            Class_MSISMBService.ByteWrite(64, 0, b1);

            // For pos above 0, pos must be a valid index into Vol1ToSMBVal, or the indexer throws
            // before the closing write of 255 to register 83.
            Class_MSISMBService.ByteWrite(64, 19, (pos == 0) ? 88 : this.vt.Vol1ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(64, 83, 255);
        }

        /// <summary>
        /// Does for the NB/SoC voltage what SetVCore does for the core voltage, with the same
        /// bracketing writes to register 83. The mode bit is bit 5 of register 32 and the code goes
        /// to register 50; getVol item 7 reads both back.
        /// </summary>
        public void SetNBVol(int pos)
        {
            byte b2;
            Class_MSISMBService.ByteWrite(64, 83, 90);

            b2 = (byte)Class_MSISMBService.ByteRead(64, 32);

            if (pos > 0)
                b2 |= 32;
            else
                b2 &= 223;
            Class_MSISMBService.ByteWrite(64, 32, b2);
            Class_MSISMBService.ByteWrite(64, 50, (pos == 0) ? 88 : this.vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite(64, 83, 255);
        }

        /// <summary>
        /// Writes the code at table position pos for item Vol. pos indexes the ToSMBVal list, so it
        /// must come from the same table that getVolCount listed. Nothing is written for items
        /// whose SystemInfor entry is empty, for item 11, or for unknown items.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        this.SetVCore(pos);
                        // Writing "on" switches later item 6 reads in getVol from the BIOS source
                        // to the SMBus source, so the value just written is the one read back.
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                    {
                        this.SetNBVol(pos);
                    }
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                    {
                        // Items 8 to 10 write the code directly to one register each, with no mode
                        // bit and no register-83 writes.
                        Class_MSISMBService.ByteWrite(38, 1, this.vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                    {
                        Class_MSISMBService.ByteWrite(38, 3, this.vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                    {
                        Class_MSISMBService.ByteWrite(80, 2, this.vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 11:
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                    {
                        // Items 17 to 20 and 22 all take their code from the shared DDRRef code
                        // list, each sent to its own device and register.
                        Class_MSISMBService.ByteWrite(34, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                    {
                        Class_MSISMBService.ByteWrite(34, 3, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                    {
                        Class_MSISMBService.ByteWrite(36, 1, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 20:
                    if (this.SystemInfor(20) != "")
                    {
                        Class_MSISMBService.ByteWrite(36, 2, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                    {
                        Class_MSISMBService.ByteWrite(255, 255, this.vt.DDRRefToSMBVal[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps an item number to a label, flag or identity string, where an empty string means the
        /// item is absent. buildTable, getVol and setVol check this before touching hardware. As
        /// written, items 1, 10, 11, 17 to 22, 42 and 46 to 48 return empty, so their tables are
        /// not built and their reads and writes are skipped.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rValue = "";
            switch (info)
            {
                // Items 100 to 105 give fixed vendor strings, the board string sMB and the Super
                // I/O name. Items 101 and 103 both return sMB.
                case 100:
                    rValue = "AMD";
                    break;
                case 101:
                    rValue = sMB;
                    break;
                case 102:
                    rValue = "AMD";
                    break;
                case 103:
                    rValue = sMB;
                    break;
                case 104:
                    rValue = "Nuvoton";
                    break;
                case 105:
                    rValue = GetSuperIO();
                    break;
                case 4:
                    // The CPU ratio item appears only on the two listed 64-bit OS names. Even
                    // there it is hidden for the first CPU name match or a board whose string
                    // contains the listed chipset name.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        rValue = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";

                    break;
                case 1:
                    break;
                case 36:
                    break;
                case 39:
                    break;

                case 2:
                    break;
                case 5:
                    break;

                case 6:
                    rValue = "CPU Core voltage";
                    break;
                case 7:
                    rValue = "CPU NB/Soc voltage";
                    break;
                case 8:
                    // Items 8 and 45 exist only for the three listed CPU name matches, the same
                    // condition OC_HW_Item uses.
                    rValue = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case 9:
                    rValue = "DRAM voltage";
                    break;
                case 10:
                    break;
                case 11:
                    break;


                case 16:
                    rValue = "DDR VREF";
                    break;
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
                case 22:
                    break;

                case 42:
                    break;
                case 43:
                    rValue = "DRAM voltage";
                    break;
                case 44:
                    rValue = "CPU NB/Soc voltage";
                    break;
                case 45:
                    rValue = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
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
                    rValue = "CPU fan 1";
                    break;
                case 60:
                    break;

                case 61:
                    rValue = "SYS fan 1";
                    break;
                case 62:
                    rValue = "SYS fan 2";
                    break;
                case 63:
                    rValue = "SYS fan 3";
                    break;
                case 64:
                    break;
                case 65:
                    break;

                case 70:
                    // Items 70, 76 and 109 return "1" unconditionally. Item 77 returns "1" except
                    // for the listed board or CPU name.
                    rValue = "1";
                    break;

                case 76:
                    rValue = "1";
                    break;
                case 77:
                    rValue = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 79:
                    break;
                case 81:
                    rValue = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    rValue = "System";
                    break;
                case 83:
                    rValue = "";
                    break;
                case 96:
                    rValue = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    rValue = "Realtek";
                    break;
                case 109:
                    rValue = "1";
                    break;
                case 111:
                    {
                        // Items 111 and 110 test single bits of values from the comm service: bit
                        // 7 of get_NewBios and bit 6 of get_NewFlag. "1" means the bit is set.
                        byte val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        rValue = ((val >> 7) == 1) ? "1" : "";
                    }
                    break;
                case 110:
                    {
                        byte val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        val &= 64;//(6)
                        rValue = ((val >> 6) == 1) ? "1" : "";
                    }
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
             
                

                case 23:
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
                case 78:
                    break;
                case 80:
                    break;
                case 84:
                    break;
                case 85:
                    break;
                case 86:
                    break;
                case 87:
                    break;
                case 88:
                    break;
                case 89:
                    break;
                case 90:
                    break;
                case 91:
                    break;
                case 92:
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

            }
            return rValue;
        }

        /// <summary>
        /// Returns the localized caption for an overclocking or monitor item from the application's
        /// resource dictionary. FindResource throws if a key is missing, and the cast expects a
        /// string resource. Fan names are plain text, and unlisted items return empty.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string rValue = "";
            switch (info)
            {
                case 6:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_CPUCore_V"));
                    break;
                case 7:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc"));
                    break;
                case 8:
                    // Items 8 and 45 get a caption only for the three listed CPU name matches,
                    // matching SystemInfor.
                    rValue = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? ((string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V")) : "";
                    break;
                case 9:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_DRAM_V"));
                    break;
                case 10:
                    break;
                case 11:
                    break;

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
                case 22:
                    break;
                case 23:
                    break;


                case 42:
                    break;
                case 43:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_DRAM_V"));
                    break;
                case 44:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_CPUNB_Soc"));
                    break;
                case 45:
                    rValue = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? ((string)System.Windows.Application.Current.FindResource("m_CPUVDDP_V")) : "";
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;

                case 59:
                    rValue = "CPU fan 1";
                    break;
                case 60:
                    break;

                case 61:
                    rValue = "SYS fan 1";
                    break;
                case 62:
                    rValue = "SYS fan 2";
                    break;
                case 63:
                    rValue = "SYS fan 3";
                    break;
                case 64:
                    break;
                case 65:
                    break;

                
      

                case 81:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_CPU"));
                    break;
                case 93:
                    break;
                case 82:
                    rValue = ((string)System.Windows.Application.Current.FindResource("m_SYS"));
                    break;
                case 83:
                    break;

            }
            return rValue;
        }

        /// <summary>
        /// Device and register number pairs that match the literals in getVol and setVol; for
        /// example, VOL1 is device 64, register 19. Several members share a value, so turning a
        /// number back into a name may return any of the aliases.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 64,
            VOL1_PORT = 19,
            VOL2_SLV = 64,
            VOL2_PORT = 50,
            VOL3_SLV = 38,
            VOL3_PORT = 1,
            VOL4_SLV = 38,
            VOL4_PORT = 3,
            VOL5_SLV = 80,
            VOL5_PORT = 2,
            VOL6_SLV = 255,
            VOL6_PORT = 255,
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
            REFVOL6_SLV = 255,
            REFVOL6_PORT = 255,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// Upper and lower limits in the same scaled units as the voltage tables, except FSB, which
        /// uses plain values of 100 and 110. IsWarningLevel and getWarningLevel repeat these
        /// numbers as literals, so a change here must be made there as well.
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
