/*
 * Supplies the Mainboard base with this board's voltage, reference-voltage, fan and sensor items:
 * their display names, selectable value tables, defaults, warning limits, and the hardware reads
 * and writes behind them. The constructor fills every table in parallel through buildTable. After
 * that, getVolCount formats a table for the UI, getVol reads the live setting and maps it to a
 * table position, and setVol writes the entry at a chosen position. Table values are integers in
 * 1/100000 V. Most SMBus-backed items keep a parallel byte list, so one position converts between
 * a value and a register byte. An empty SystemInfor name marks an item absent and gates building,
 * reading and writing.
 */
namespace CommandCenter.MB.SP3r2
{
    using CommandCenter.Class;
    using CommandCenter.UPI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;

    /// <summary>
    /// The cached m_* readings, the vt tables and the csFan* lists this class fills are declared
    /// outside it. The private fields below only coordinate the parallel table build and the choice
    /// of DRAM regulator address.
    /// </summary>
    internal class MS7B09_2 : Mainboard
    {
        /// <summary>
        /// The GPU branch of getVol copies this into strCClock when the CMOS multiplier is
        /// unusable. While it is empty, that branch takes its frequency from getIGDFrequency
        /// instead of parsing a MHz string.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set inside the lock by whichever buildVolTable6 call runs first. buildTable,
        /// buildRefVolTable2 and buildRefVolTable6 all call that method, and under the
        /// constructor's Parallel.For they can do so at the same time. The flag makes every later
        /// call return without appending a second copy of the vt.Vol6 range.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Decided once in the constructor from an SMBus word. When true, every DRAM voltage read
        /// and write through pv3203 goes to VOL5_2_SLV or VOL6_2_SLV instead of VOL5_SLV or
        /// VOL6_SLV.
        /// </summary>
        private bool newDRAM = false;
        /// <summary>
        /// Guards only bBuildVol6 and the vt.Vol6 fill in buildVolTable6; no other table is built
        /// under it.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Order matters here. newDRAM must be known before Parallel.For, because buildRefVolTable2
        /// and buildRefVolTable6 call getVol during the build, and getVol's DRAM reads choose their
        /// address from newDRAM. read_INI is also opened before the build, because getVol's CPU
        /// branch may consult it.
        /// </summary>
        public MS7B09_2()
        {
            int iValC6;
            // Runs on thread-pool threads, once per index, so log lines and table fills happen in
            // no fixed order. The index is cast to SYSTEMINFOR only for the log text, and
            // buildTable ignores any index it has no case for.
            Action<int> body = delegate (int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };

            // This file under the Windows directory holds the VOL/CPU flag. setVol writes "on"
            // there after changing CPU core voltage, and from then on getVol reads that voltage
            // from the regulator instead of from BIOS settings.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            iValC6 = Class_MSISMBService.WordOfBlockRead2(0x2C, 0x21);
            // Only a word strictly between 0 and 0xFFFF selects the alternate DRAM addresses. A
            // read of 0 fails the lower test, 0xFFFF fails the upper test, and both leave newDRAM
            // false.
            newDRAM = ((iValC6 > 0) && (iValC6 < 0xffff));
            // Builds indices 0 through 31 and returns only after all of them finish. An exception
            // in any body surfaces from Parallel.For as an AggregateException. Any item whose
            // SYSTEMINFOR value is 32 or more is not built here.
            System.Threading.Tasks.Parallel.For(0, 32, body);
            // Created only after the parallel build, so nothing reached from buildTable may rely
            // on ir35201. The getVol and setVol branches that use it run later.
            ir35201 = new IR35201(Class_MSISMBService);
            nCPUtemp = 9;
            nNBtemp = 146;
            nSystemp2 = 148;
            // Set in the shared MOTHERBOARD_VARIABLE. This class has two DRAM voltage items,
            // DDR_VOL and DDRVDDQCDCD_VOL, each with its own table and regulator address.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }

        /// <summary>
        /// Reads a memory clock code from the SMU and turns it into a ratio and a frequency. The
        /// ratio goes back through ref, and the frequency is returned truncated to a whole number.
        /// With blck 100 the result is half the figure named in the case comments, for example 1333
        /// for the 2666 case and 1600 for the 3200 case. A code with no case falls to the default
        /// ratio 8, and an exception in the arithmetic returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int MemFreq = 0;
            uint Byte1 = 0;

            // Only the low seven bits carry the code. Two addresses, each with two index values,
            // are tried in turn, and the first nonzero result wins. If all four reads give 0,
            // Byte1 stays 0 and the default case applies.
            Byte1 = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;
            if (Byte1 == 0) Byte1 = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;
            if (Byte1 == 0) Byte1 = Class_MSICPUService.READ_SMU(0x00050200, 1) & 0x7F;
            if (Byte1 == 0) Byte1 = Class_MSICPUService.READ_SMU(0x00150200, 1) & 0x7F;

            try
            {
                // Each case uses one of two formulas. The first is ratio×2×blck for whole steps.
                // The second is (ratio×2×13333+5)×blck/10000, which scales ratio×2×blck by about
                // 1.3333.
                switch (Byte1)
                {
                    case 0x14: //2666
                        ratio = 5;
                        // With blck 100: (5×2×13333+5)×100/10000 = 133335/100 = 1333.35, cast to
                        // 1333.
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x18: //3200
                        ratio = 8;
                        // With blck 100: 8×2×10000×100/10000 = 1600.
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x1C: //3733
                        ratio = 7;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x20: //4266
                        ratio = 8;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x24: //4800
                        ratio = 12;
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x28: //5333
                        ratio = 10;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x2C: //5866
                        ratio = 11;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x2A:
                        ratio = 14;
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x2E:
                        // Half-step ratio. With blck 100: (11.5×2×13333+5)×100/10000 = 3066.64,
                        // giving 3066.
                        ratio = 11.5;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x30:
                        ratio = 16;
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x32:
                        ratio = 12.5;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x34:
                        ratio = 13;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x36:
                        ratio = 18;
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    case 0x38:
                        ratio = 14;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x3A:
                        ratio = 14.5;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                    case 0x3C:
                        ratio = 20;
                        MemFreq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                        break;
                    default:
                        // Unknown codes still report ratio 8 through ref; this includes 0 after
                        // every read gave nothing. With blck 100 the frequency is
                        // (8×2×13333+5)/100 = 2133.
                        ratio = 8;
                        MemFreq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                        break;
                }
            }
            catch
            { MemFreq = 0; }

            // The int result widens to float on return, so no fraction survives from the
            // calculation above.
            return MemFreq;
        }

        /// <summary>
        /// Fills csItem with the display strings of the table picked by Vol and returns the entry
        /// count. Values are shown as value/100000 with four decimals, so 125000 appears as
        /// "1.2500", and -1 entries become the localized m_Auto text. The list is cleared first, so
        /// a Vol with no case returns 0 and leaves csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem comes in through ref and may hold earlier entries, so it is emptied before
            // the table is copied. Insert at pos on the cleared list appends in table order.
            csItem.Clear();

            int count = 0;
            int pos;
            String strItem;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    // The ratio and FSB tables come from the CPU builders called in buildTable.
                    // They are shown with one or two decimals rather than as voltages.
                    count = vt.GPURatio.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0}", vt.GPURatio[pos]);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    count = vt.Multiplier.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.00}", vt.Multiplier[pos]);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case (int)SYSTEMINFOR.FSB:
                    count = vt.FSB.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0}", vt.FSB[pos]);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                // Numeric cases 6 through 25 index vt tables directly. Only the Vol1, Vol2, Vol4
                // and DDRRef5 branches test for the -1 Auto marker; every other branch formats
                // each entry as a number.
                case 6:
                    count = vt.Vol1.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        if (vt.Vol1[pos] == -1)
                            strItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = String.Format("{0:0.0000}", vt.Vol1[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 7:
                    count = vt.Vol2.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        if (vt.Vol2[pos] == -1)
                            strItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = String.Format("{0:0.0000}", vt.Vol2[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 8:
                    count = vt.Vol3.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.Vol3[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 9:
                    count = vt.Vol4.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        if (vt.Vol4[pos] == -1)
                            strItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = String.Format("{0:0.0000}", vt.Vol4[pos] / 100000.0);

                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 10:
                    count = vt.Vol5.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.Vol5[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 11:
                    count = vt.Vol6.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.Vol6[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 17:
                    count = vt.DDRRef.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 18:
                case 19:
                    // Cases 18 and 19 list the same vt.DDRRef2 entries, as cases 22 and 23 do with
                    // vt.DDRRef6.
                    count = vt.DDRRef2.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef2[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 20:
                    count = vt.DDRRef4.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef4[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 21:
                    count = vt.DDRRef5.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        if (vt.DDRRef5[pos] == -1)
                            strItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = String.Format("{0:0.0000}", vt.DDRRef5[pos] / 100000.0);

                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 22:
                case 23:
                    count = vt.DDRRef6.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef6[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 24:
                    count = vt.DDRRef8.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef8[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 25:
                    count = vt.DDRRef9.Count();
                    for (pos = 0; pos < count; pos++)
                    {
                        strItem = String.Format("{0:0.0000}", vt.DDRRef9[pos] / 100000.0);
                        csItem.Insert(pos, strItem);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // The fan cases copy csFanCtl but leave count at 0. For these cases the return
                    // value is 0, while csItem holds the fan percentages.
                    for (pos = 0; pos < csFanCtl.Count(); pos++)
                        csItem.Insert(pos, csFanCtl[pos]);
                    break;
            }
            return count;
        }

        /// <summary>
        /// Returns the item's current value divided by 100000 and reports its table position
        /// through pos1. When bHWAction is false, or SystemInfor has no name for the item, no
        /// hardware is touched and the cached m_* field is returned. When bHWAction is true, the
        /// value is read, mapped to the item's table and cached. pos1 becomes -1 whenever an
        /// IndexOf lookup finds no exact entry.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float flVol = 0;
            byte iVal = 0;
            string strCClock;
            int nCPUMultiplier = 0;
            uint[] CPUIDEX = { 0, 0, 0, 0 };
            int CPUType = 0;
            uint uiCPUFamily = 0;

            // Reset first, so calls without bHWAction, and items handled without a lookup, report
            // position 0.
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_VOL:
                    // The frequency comes from the first usable source: SMU data when the CMOS
                    // multiplier is usable, then a fixed MHz string, then the integrated graphics
                    // frequency query. Any exception stores 0.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_VOL) != "")
                    {
                        try
                        {
                            strCClock = "";
                            // getCMOSFunc may fill strCClock, but the next line replaces it with
                            // GPUEngine, so only the return value steers the branch. The values
                            // 0x7F, 0 and anything negative skip the SMU calculation.
                            nCPUMultiplier = getCMOSFunc(2, ref strCClock);
                            strCClock = GPUEngine;
                            if ((nCPUMultiplier != 0x7F) && (nCPUMultiplier > 0))
                            {
                                CPUIDEX = new uint[4] { 0, 0, 0, 0 };
                                // CPUID leaf 1 is read, and its first register is masked with
                                // 0xFF0FF0 before being compared to fixed values. CPUType takes a
                                // value from whichever comparison matches and stays 0 when none
                                // does.
                                Class_MSICPUService.CPUID(ref CPUIDEX, 1);
                                CPUType = 0;
                                uiCPUFamily = 0;
                                if (CPUIDEX != null)
                                {
                                    uiCPUFamily = CPUIDEX[0] & 0xFF0FF0;
                                }
                                if (uiCPUFamily == 0x610F00) CPUType = 1;
                                if (uiCPUFamily == 0x610F30) CPUType = 2;
                                if ((uiCPUFamily == 0x630F00) || (uiCPUFamily == 0x630F80)) CPUType = 3;
                                if (uiCPUFamily == 0x700F00) CPUType = 4;
                                UInt32 ecx;
                                UInt32 value;
                                ecx = 0xC001400C;
                                // Takes bits 13 to 18 of the SMU register, a field of 0 to 63, and
                                // adds 16. value therefore lies between 16 and 79 before it is
                                // multiplied by getCPUClock(true).
                                value = (Class_MSICPUService.READ_SMU(ecx, 0) >> 13 & 0x003F) + 16;

                                float DfsID = value * (float)getCPUClock(true);

                                uint value2 = 0;
                                value2 = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // DfsID is truncated to int before the ×10000, and the %100 test
                                // rounds to the nearest whole unit. For example, DfsID 3000 with
                                // multiplier 35 gives 30000000/875 = 34285; the remainder 85 adds
                                // 100, and 34385/100 = 343, which is round(3000×4/35). A DfsID
                                // above 214748 overflows the int product.
                                int div = (int)DfsID * 10000 / (nCPUMultiplier * 25);
                                if ((div % 100) >= 50) div += 100;
                                div = div / 100;
                                m_GPUFrequency = div * (float)VOLT_UNIT;
                            }
                            else
                                if (!strCClock.Equals((string)Application.Current.FindResource("m_Auto")) &&
                                !String.IsNullOrEmpty(strCClock))
                            {
                                // Strips the unit, so a string such as "1100MHz" parses to 1100.
                                // The ×100000 here is undone by the final division, so getVol
                                // returns 1100. float.Parse follows the current culture, and a
                                // string it cannot parse lands in the catch and stores 0.
                                strCClock = strCClock.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(strCClock) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        { m_GPUFrequency = 0; }
                    }
                    // Also runs when no read happened, so it returns the last cached frequency.
                    flVol = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        // bNewRead marks calls that fetched a fresh value and may therefore need
                        // the ×10 retry below. It stays true when the INI flag is on. Otherwise it
                        // copies bFirstGetVol before that flag is cleared.
                        bool bNewRead = true;
                        // Until setVol writes CPU core voltage (INI VOL/CPU = "on"), the value
                        // comes from BIOS settings. Those are read only on the first call and only
                        // when bSupportRaven is set. Once the flag is on, every call reads the
                        // regulator.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bNewRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> csListTemp = new List<string>();
                                    bool isAvailable = false, isAvailable1 = false, isAvailable2 = false;
                                    bool bOverrideCPU = false, bOverrideCPU1 = false, bOverrideCPU2 = false, bOverrideCPU3 = false;
                                    string sVID = "0", sVID1 = "0", sVID2 = "0";
                                    string sOVCPU = "0";
                                    string sOVCPU1 = "0";
                                    string sOVCPU2 = "0";
                                    string sAccOVCPU = "0";
                                    // Whether "Override CPU Core Voltage" is available decides
                                    // which group is read. If it is, entries 2 to 4 of the
                                    // override item are read; otherwise entries 1 to 3 of "CPU
                                    // Core Voltage". The strings of the group not read stay "0"
                                    // and are skipped by the selection below.
                                    sOVCPU = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "Override CPU Core Voltage", "Overclocking", ref bOverrideCPU, "", "", 1);
                                    // Join on the current thread with a timeout just blocks it:
                                    // about 50 ms here, and 100 ms in the other group, between
                                    // successive BIOS queries.
                                    Thread.CurrentThread.Join(50);

                                    if (bOverrideCPU)
                                    {
                                        sOVCPU1 = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "Override CPU Core Voltage", "Overclocking", ref bOverrideCPU1, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);

                                        sOVCPU2 = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "Override CPU Core Voltage", "Overclocking", ref bOverrideCPU2, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);

                                        sAccOVCPU = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "Override CPU Core Voltage", "Overclocking", ref bOverrideCPU3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        sVID = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "CPU Core Voltage", "Overclocking", ref isAvailable, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        sVID1 = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "CPU Core Voltage", "Overclocking", ref isAvailable1, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        sVID2 = Class_MSIBIOSDataService.GetBIOSC(ref csListTemp, "CPU Core Voltage", "Overclocking", ref isAvailable2, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }


                                    // Takes the first string that is neither "0" nor "Auto",
                                    // checking in the order sVID, sVID1, sVID2, sOVCPU, sOVCPU1,
                                    // sOVCPU2, sAccOVCPU, and multiplies its integer by 10. If no
                                    // string is usable, or no item was available, 0 is stored.
                                    if (isAvailable || isAvailable1 || isAvailable2 || bOverrideCPU || bOverrideCPU1 || bOverrideCPU2 || bOverrideCPU3)
                                    {
                                        if (!sVID.Equals("0") && !sVID.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sVID) * 10;
                                        else if (!sVID1.Equals("0") && !sVID1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sVID1) * 10;
                                        else if (!sVID2.Equals("0") && !sVID2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sVID2) * 10;
                                        else if (!sOVCPU.Equals("0") && !sOVCPU.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOVCPU) * 10;
                                        else if (!sOVCPU1.Equals("0") && !sOVCPU1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOVCPU1) * 10;
                                        else if (!sOVCPU2.Equals("0") && !sOVCPU2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sOVCPU2) * 10;
                                        else if (!sAccOVCPU.Equals("0") && !sAccOVCPU.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(sAccOVCPU) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                    {
                                        m_Vol1 = 0;
                                    }
                                    // Cleared only here. Later calls with the INI flag off keep
                                    // the BIOS-derived m_Vol1 without querying the BIOS again.
                                    bFirstGetVol = false;
                                }
                            }
                        }
                        else
                        {
                            // Reads VOL1_SLV through ir35201, passing LAYER_VOLTAGE.IR35201. This
                            // branch relies on the constructor having created ir35201.
                            m_Vol1 = ir35201.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, LAYER_VOLTAGE.IR35201);
                        }

                        // If a fresh value is not in vt.Vol1, it is scaled by 10 and looked up
                        // again. For example, a StringToInt result of 1250 becomes 12500 above and
                        // misses. It then becomes 125000 and is found at position 29 (Auto at 0,
                        // then 90000 + 28×1250). Without the bNewRead check, a cached value
                        // missing from the table would be multiplied again on every call.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                        if (bNewRead && (m_Vol1 > 0) && (pos1 < 0))
                        {
                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }
                    flVol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_1P8_VOL) != "")
                    {
                        // There is no scaling retry here. A regulator reading that is not exactly
                        // in vt.Vol2 is cached as is and reported with pos1 = -1.
                        m_Vol2 = ir35201.getVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, LAYER_VOLTAGE.IR35201);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    flVol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.SMB2_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SMB2_VOL) != "")
                    {
                        // A raw 0x00 is treated as 0x80, the byte getVolDefault uses for this
                        // table, so a zero register maps to 105000. m_Vol3 changes only when the
                        // byte is found in vt.Vol3ToSMBVal; otherwise the previous value is kept
                        // and pos1 is -1.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (iVal == 0x00)
                            iVal = 0x80;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    flVol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_2_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_1P8_2_VOL) != "")
                    {
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // The fold runs the other way from SMB2_VOL: 0x80 is read as 0x00, the
                        // 180000 entry and this table's default.
                        if (iVal == 0x80)
                            iVal = 0x00;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    flVol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VOL) != "")
                    {
                        // pv3203 values are table values divided by 100; setVol writes 1210 for
                        // 121000. So the reading is multiplied by 100 and then replaced by the
                        // vt.Vol5 entry that GetVoltageDiscount ranks lowest against it. That
                        // makes pos1 a valid index. First throws if vt.Vol5 is empty.
                        m_Vol5 = pv3203.getVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL5_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    flVol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DDRVDDQCDCD_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRVDDQCDCD_VOL) != "")
                    {
                        // Same snapping as DDR_VOL, but against vt.Vol6. Because the result is an
                        // element of vt.Vol6, the IndexOf on the next lines finds it and pos1 is
                        // not -1.
                        m_Vol6 = pv3203.getVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL6_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    flVol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.REF_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL) != "")
                    {
                        // A raw 0x80 is read as 0x00. Byte 0 selects the 250000 entry of
                        // vt.DDRRef, the same entry getVolDefault finds for case 17.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (iVal == 0x80)
                            iVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    flVol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL2) != "")
                    {
                        // A zero register is read as 0x80, the byte of the lowerLimit entry built
                        // by buildRefVolTable2. setVol writes 0 for that entry, so reading and
                        // writing fold the same way.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (iVal == 0x00)
                            iVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    flVol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL3) != "")
                    {
                        // Looks its byte up in the same vt.DDRRef2ToSMBVal and vt.DDRRef2 lists as
                        // REF_VOL2, so both items share one value list. setVol's REF_VOL3 case
                        // uses the same pair.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (iVal == 0x00)
                            iVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    flVol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL4) != "")
                    {
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // For this item the raw value 0x40 is folded to 0x00, which selects the
                        // 250000 entry of vt.DDRRef4.
                        if (iVal == 0x40)
                            iVal = 0x00;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    flVol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL5) != "")
                    {
                    }
                    flVol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL6) != "")
                    {
                        // Uses the vt.DDRRef6 lists built by buildRefVolTable6, with the same 0x00
                        // to 0x80 fold as REF_VOL2. REF_VOL7 below shares these lists.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (iVal == 0x00)
                            iVal = 0x80;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    flVol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL7) != "")
                    {
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (iVal == 0x00)
                            iVal = 0x80;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                            m_RefVol7 = vt.DDRRef6[pos1];
                    }
                    flVol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL8) != "")
                    {
                        // Bytes 0x94 down to 0x81, then 0 to 0x4B, cover 85000 to 180000. A raw
                        // 0x80 is folded to 0, the 105000 entry.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (iVal == 0x80)
                            iVal = 0x00;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    flVol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF_VOL9) != "")
                    {
                        // vt.DDRRef9 has ten entries. A raw 0x80 is folded to 0, which selects
                        // 250000.
                        iVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (iVal == 0x80)
                            iVal = 0x00;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(iVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    flVol = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.HW_12V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_12V_VOL) != "")
                    {
                        // One read with no retry. The result is multiplied by 100 here and divided
                        // by 100000 at the end, so the caller gets the reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                    }
                    flVol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_5V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_5V_VOL) != "")
                    {
                        // Retries while the reading is 0 or negative. t counts 0 to 6, so there
                        // are at most seven reads, and the last reading is kept even if it is
                        // still not positive. The ×2 applies to each read, and the returned value
                        // is reading×2/1000.
                        int t = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (t > 5) break; t++;
                        } while (m_HWVol2 <= 0);
                    }
                    flVol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_3V_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_3V_VOL) != "")
                    {
                        int t = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) * 2;
                            if (t > 5) break; t++;
                        } while (m_HWVol3 <= 0);
                    }
                    flVol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_VOL) != "")
                    {
                        int t = 0;
                        do
                        {
                            // Same retry loop without the ×2. HW_3V_VOL above reads the same 0x8A
                            // register and doubles it.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (t > 5) break; t++;
                        } while (m_HWVol4 <= 0);
                    }
                    flVol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_VDDSOC_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VDDSOC_VOL) != "")
                    {
                        int t = 0;
                        do
                        {
                            // Register 0x8C is doubled here, while HW_12V_VOL reads 0x8C once
                            // without doubling.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (t > 5) break; t++;
                        } while (m_HWVol5 <= 0);
                    }
                    flVol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_DDR_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_DDR_VOL) != "")
                    {
                        int t = 0;
                        do
                        {
                            // HW_DDR_VOL and HW_DDRVDDQCDCD_VOL read the same 0x86 register with
                            // the same retry loop.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (t > 5) break; t++;
                        } while (m_HWVol6 <= 0);
                    }
                    flVol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_DDRVDDQCDCD_VOL:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_DDRVDDQCDCD_VOL) != "")
                    {
                        int t = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (t > 5) break; t++;
                        } while (m_HWVol7 <= 0);
                    }
                    flVol = m_HWVol7 * 100;
                    break;
            }

            // Converts from table units, so 125000 becomes 1.25.
            float valueTemp = flVol / 100000.0f;
            return valueTemp;
        }

        /// <summary>
        /// Returns the table position of each item's default as a double. It returns -1 when Vol
        /// has no case or the default marker is missing from the table. Defaults are found by
        /// marker: -1 (Auto) for Vol1 and Vol2, a register byte for the byte-mapped tables, and
        /// 121000 for Vol5 and Vol6.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double position = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // IndexOf finds the default only if GetCPUDefaultRatio returns a value equal
                    // to a vt.Multiplier element; otherwise the position is -1.
                    position = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    position = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    position = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    position = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    position = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 10:
                    // vt.Vol5[0] must exist. With buildVolTable5's 108000 start the check is
                    // false, and 121000 is found at position 13, since (121000-108000)/1000 = 13.
                    long compareVol5 = 1210 * 100;
                    if (vt.Vol5[0] < 0) compareVol5 = -1;
                    position = vt.Vol5.IndexOf(compareVol5);
                    break;
                case 11:
                    long compareVol6 = 1210 * 100;
                    if (vt.Vol6[0] < 0) compareVol6 = -1;
                    position = vt.Vol6.IndexOf(compareVol6);
                    break;
                case 17:
                    position = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // 0x80 marks the lowerLimit entry, which is half the vt.Vol6 value read at
                    // build time. This default therefore follows the DRAM voltage that was set
                    // when the table was built.
                    position = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    position = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    position = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case 22:
                case 23:
                    position = vt.DDRRef6ToSMBVal.IndexOf(0x80);
                    break;
                case 24:
                    position = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 25:
                    position = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
            }
            return position;
        }

        /// <summary>
        /// Returns true when the entry at pos reaches the item's upper limit. Some items use &gt;=
        /// and others &gt;: for example, Vol6 warns only above 141000, while Vol5 warns at 141000.
        /// An Auto entry (-1) is below every limit. pos must be a valid index, or the List indexer
        /// throws.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bWarning = false;

            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // 145000 is 1.45 V in table units. With vt.Vol1 from buildVolTable1, the first
                    // warning position is 45: Auto, then 90000 + 44×1250.
                    if (vt.Vol1[pos] >= 1450 * 100) bWarning = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= 1400 * 100) bWarning = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 1200 * 100) bWarning = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 1980 * 100) bWarning = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= 1410 * 100) bWarning = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > 1410 * 100) bWarning = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= 2800 * 100) bWarning = true;
                    break;
                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= 610 * 100) bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] > 2800 * 100) bWarning = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > 1360 * 100) bWarning = true;
                    break;
                case 22:
                case 23:
                    if (vt.DDRRef6[pos] >= 610 * 100) bWarning = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] > 1300 * 100) bWarning = true;
                    break;
                case 25:
                    if (vt.DDRRef9[pos] > 2800 * 100) bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the table position that GetVoltageDiscount ranks
        /// nearest the warning limit. Vtype values without a case leave both indexes unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // FSB 100 and 110 are the bounds. If either is missing, the range widens to
                    // the first or the last entry.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count() - 1;
                    break;
                case 6:
                    {
                        bool isInit = true;
                        // OrderBy followed by First picks an element of vt.Vol1 itself, so IndexOf
                        // finds it. First throws if the table is empty.
                        var sortQuantity = vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                        if (vt.Vol1.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol1.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 7:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.Vol2.OrderBy(p => GetVoltageDiscount(140000, p)).First();
                        if (vt.Vol2.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol2.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 8:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                        if (vt.Vol3.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol3.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 9:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.Vol4.OrderBy(p => GetVoltageDiscount(198000, p)).First();
                        if (vt.Vol4.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol4.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 10:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.Vol5.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                        if (vt.Vol5.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol5.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 11:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                        if (vt.Vol6.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.Vol6.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 17:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                        if (vt.DDRRef.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 18:
                case 19:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(61000, p)).First();
                        if (vt.DDRRef2.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 20:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef4.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                        if (vt.DDRRef4.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 21:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                        if (vt.DDRRef5.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 22:
                case 23:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(61000, p)).First();
                        if (vt.DDRRef6.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 24:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef8.OrderBy(p => GetVoltageDiscount(130000, p)).First();
                        if (vt.DDRRef8.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
                case 25:
                    {
                        bool isInit = true;
                        var sortQuantity = vt.DDRRef9.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                        if (vt.DDRRef9.IndexOf(sortQuantity) > -1)
                            maxIndex = vt.DDRRef9.IndexOf(sortQuantity);
                        else
                            maxIndex = 0;
                        isInit = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with Auto (-1) followed by 90000 to 170000 in steps of 1250, 66 entries in
        /// all. The loop stops only when val equals Unit1Max exactly, so new bounds must differ by
        /// a multiple of 1250.
        /// </summary>
        private void buildVolTable1()
        {
            long Unit1Min = 900 * 100;
            long Unit1Max = 1700 * 100;
            long val = 0;
            int i = 0;

            vt.Vol1.Add(-1);
            do
            {
                // Because i advances by 2, each step adds 1250: i = 2 gives 91250, and i = 128
                // gives 170000 and ends the loop.
                val = Unit1Min + (625 * i);
                vt.Vol1.Add(val);
                i += 2;
            }
            while (val != Unit1Max);
        }

        /// <summary>
        /// Same pattern as buildVolTable1, for vt.Vol2: Auto, then 80000 to 140000 in 1250 steps,
        /// 50 entries. Unit2Max must again be reached exactly.
        /// </summary>
        private void buildVolTable2()
        {
            long Unit2Min = 800 * 100;
            long Unit2Max = 1400 * 100;
            long val = 0;
            int i = 0;

            vt.Vol2.Add(-1);
            do
            {
                val = Unit2Min + (625 * i);
                vt.Vol2.Add(val);
                i += 2;
            }
            while (val != Unit2Max);
        }

        /// <summary>
        /// Builds vt.Vol3 and its byte list in step. The values rise by 1000 across the whole list,
        /// while the bytes run down from 0x14 to 1 and then jump to 0x80 and count up.
        /// </summary>
        void buildVolTable3()
        {
            for (int i = 0x14; i >= 1; i--)
            {
                vt.Vol3ToSMBVal.Add((byte)(i));
                // i = 0x14 gives 85000, and i = 1 gives 85000 + 19×1000 = 104000.
                vt.Vol3.Add(850 * 100 + Math.Abs((i - 20L) * 19000 / -19));
            }

            for (int i = 0x80; i <= 0xCB; i++)
            {
                vt.Vol3ToSMBVal.Add((byte)(i));
                // i = 0x80 gives 105000, and i = 0xCB (203) gives 105000 + 75×1000 = 180000.
                vt.Vol3.Add(1050 * 100 + Math.Abs((i - 0x80L) * 75000 / 75));
            }
        }

        /// <summary>
        /// Nine fixed pairs from 160000 to 240000 in 10000 steps. The 0x00 byte at position 2 is
        /// the 180000 default; the two bytes listed before it go with the lower values.
        /// </summary>
        void buildVolTable4()
        {
            vt.Vol4ToSMBVal.Add((byte)0x94);
            vt.Vol4.Add(1600 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x8a);
            vt.Vol4.Add(1700 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x00);
            vt.Vol4.Add(1800 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x0A);
            vt.Vol4.Add(1900 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x14);
            vt.Vol4.Add(2000 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x1e);
            vt.Vol4.Add(2100 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x28);
            vt.Vol4.Add(2200 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x32);
            vt.Vol4.Add(2300 * 100);
            vt.Vol4ToSMBVal.Add((byte)0x3c);
            vt.Vol4.Add(2400 * 100);
        }

        /// <summary>
        /// 108000 to 200000 in steps of 1000, 93 entries. As with the other do-while builders, Max
        /// must be hit exactly or the loop does not end.
        /// </summary>
        void buildVolTable5()
        {
            long Min = 1080 * 100;
            long Max = 2000 * 100;
            long val = 0;
            int i = 0;

            do
            {
                val = Min + (1000 * i);
                vt.Vol5.Add(val);
                i++;
            }
            while (val != Max);
        }

        /// <summary>
        /// Same range as buildVolTable5, but locked and run at most once. It is reached both from
        /// buildTable and from the reference-table builders that need vt.Vol6 before reading it.
        /// </summary>
        void buildVolTable6()
        {
            lock (thisLock)
            {
                if (!bBuildVol6)
                {
                    bBuildVol6 = true;

                    long Min = 1080 * 100;
                    long Max = 2000 * 100;
                    long val = 0;
                    int i = 0;

                    do
                    {
                        val = Min + (1000 * i);
                        vt.Vol6.Add(val);
                        i++;
                    }
                    while (val != Max);
                }
            }
        }

        /// <summary>
        /// Builds the table for one item index. The constructor calls it for 0 to 31 in parallel,
        /// so each case fills its own lists; vt.Vol6 is the shared one and is guarded inside
        /// buildVolTable6. Voltage and reference tables are built only when SystemInfor names the
        /// item.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // The CPU ratio builder receives a flag from comparing the board string (sMB,
                    // through SystemInfor) with a fixed string; ToUpper makes the comparison
                    // ignore case.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MAINBOARD).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_1P8_VOL) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.SMB2_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.SMB2_VOL) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_2_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_1P8_2_VOL) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOL) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDRVDDQCDCD_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVDDQCDCD_VOL) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REF_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL9) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string strData = "";
                    // Threshold choices run from 100 rpm to 5000 rpm in 100 rpm steps, 50 strings.
                    for (int i = 1; i <= 50; i++)
                    {
                        strData = i * 100 + " rpm";
                        csFanThreshold.Add(strData);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                case (int)SYSTEMINFOR.FAN_CTL2:
                    // Fan duty choices are the strings 100, 75, 50 and 25; getVolCount copies them
                    // for the fan items.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Fills vt.DDRRef as one list rising by 1000 per entry, 197 entries in all. Bytes 0xFE
        /// down to 0x81 give 124000 to 249000, then bytes 0 to 70 give 250000 to 320000. Byte 0, at
        /// 250000, is the default.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)(i));
                // i = 254 gives 124000, and i = 129 gives 124000 + 125×1000 = 249000.
                vt.DDRRef.Add(1240 * 100 + Math.Abs((i - 254L) * 125000 / -125));
            }

            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)(i));
                // Adds i×1000 to 250000, so i = 70 gives 320000.
                vt.DDRRef.Add(2500 * 100 + Math.Abs(i * 70000L / 70));
            }
        }

        /// <summary>
        /// Builds the VREF table around half of the current vt.Vol6 value. It first makes sure
        /// vt.Vol6 exists, then reads the live value through getVol, which during construction
        /// means SMBus traffic. Bytes tMax down to 1 give 12000 up to lowerLimit-500, then bytes
        /// from 128 upward give lowerLimit up to 123500, about 500 apart.
        /// </summary>
        void buildRefVolTable2()
        {
            int iPrev = 0;
            buildVolTable6();
            getVol(11, ref iPrev, true);
            // A vt.Vol6 reading of 120000 gives a lowerLimit of 60000. A negative position falls
            // back to the same 60000.
            long lowerLimit = (iPrev >= 0) ? vt.Vol6[iPrev] / 2 : 600 * 100;
            long uStep = 1;
            long upHighMax = lowerLimit - 500;
            long upLowerMax = 128;
            const long lowHighMax = 1235 * 100;
            long lowLowerMax = lowerLimit;

            // Both lists are cleared, so they hold only this build's entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // For lowerLimit 60000: upHighMax is 59500, and tMax is (59500-12000)/500+1 = 96.
            // Bytes 96 down to 1 therefore map to 12000 through 59500. Any byte above 127 would be
            // clamped to 127.
            int tMax = ((int)((upHighMax - 120 * 100) / 500) + 1);
            for (int i = tMax; i >= uStep; i--)
            {
                vt.DDRRef2ToSMBVal.Add((byte)((i > 127) ? 127 : i));
                // Linear interpolation: i = tMax gives 12000 and i = uStep gives upHighMax. For
                // example, i = 95 gives 12000 + 1×47500/95 = 12500.
                vt.DDRRef2.Add(120 * 100 + Math.Abs((i - tMax) * (upHighMax - 120 * 100) / (uStep - tMax)));
            }

            // For lowerLimit 60000, tMax is 63500/500 + 128 = 255, so bytes 128 to 255 map to
            // 60000 through 123500 in steps of 500.
            tMax = ((int)((lowHighMax - lowerLimit) / 500)) + (int)upLowerMax;
            for (int i = (int)upLowerMax; i <= tMax; i++)
            {
                // Byte 255 is clamped to 254, so for lowerLimit 60000 the last two entries both
                // carry 254, and an IndexOf for 254 finds the first of them.
                vt.DDRRef2ToSMBVal.Add((byte)((i > 254) ? 254 : i));
                vt.DDRRef2.Add(lowerLimit + Math.Abs((i - upLowerMax) * (lowHighMax - lowerLimit) / (tMax - upLowerMax)));
            }
        }

        /// <summary>
        /// Produces the layout buildRefVolTable2 gives for lowerLimit 60000, without reading
        /// vt.Vol6. Bytes 0x60 down to 1 give 12000 to 59500, and bytes 0x80 to 0xFF give 60000 to
        /// 123500, both in 500 steps.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x1; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)(i));
                vt.DDRRef3.Add(120 * 100 + Math.Abs((i - 96L) * 47500 / -95));
            }

            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)(i));
                vt.DDRRef3.Add(600 * 100 + Math.Abs((i - 128L) * 63500 / 127));
            }

            // A final 0xFF/123500 pair repeats the last entry of the loop above.
            vt.DDRRef3ToSMBVal.Add((byte)(0xFF));
            vt.DDRRef3.Add(1235 * 100 + 0);
        }

        /// <summary>
        /// Same layout as buildRefVolTable, written into the vt.DDRRef4 lists: 124000 to 320000,
        /// with byte 0 at 250000.
        /// </summary>
        void buildRefVolTable4()
        {
            for (int i = 0xFE; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)(i));
                vt.DDRRef4.Add(1240 * 100 + Math.Abs((i - 254L) * 125000 / -125));
            }

            for (int i = 0; i <= 70; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)(i));
                vt.DDRRef4.Add(2500 * 100 + Math.Abs(i * 70000L / 70));
            }
        }

        void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Same as buildRefVolTable2, but fills vt.DDRRef6, which REF_VOL6 and REF_VOL7 share. It
        /// also reads vt.Vol6 through getVol, so its midpoint follows the same DRAM voltage.
        /// </summary>
        void buildRefVolTable6()
        {
            int iPrev = 0;
            buildVolTable6();
            getVol(11, ref iPrev, true);
            long lowerLimit = (iPrev >= 0) ? vt.Vol6[iPrev] / 2 : 600 * 100;
            long uStep = 1;
            long upHighMax = lowerLimit - 500;
            long upLowerMax = 128;
            const long lowHighMax = 1235 * 100;
            long lowLowerMax = lowerLimit;

            vt.DDRRef6ToSMBVal.Clear();
            vt.DDRRef6.Clear();

            int tMax = ((int)((upHighMax - 120 * 100) / 500) + 1);
            for (int i = tMax; i >= uStep; i--)
            {
                vt.DDRRef6ToSMBVal.Add((byte)((i > 127) ? 127 : i));
                vt.DDRRef6.Add(120 * 100 + Math.Abs((i - tMax) * (upHighMax - 120 * 100) / (uStep - tMax)));
            }

            tMax = ((int)((lowHighMax - lowerLimit) / 500)) + (int)upLowerMax;
            for (int i = (int)upLowerMax; i <= tMax; i++)
            {
                vt.DDRRef6ToSMBVal.Add((byte)((i > 254) ? 254 : i));
                vt.DDRRef6.Add(lowerLimit + Math.Abs((i - upLowerMax) * (lowHighMax - lowerLimit) / (tMax - upLowerMax)));
            }
        }

        /// <summary>
        /// Like buildRefVolTable3, but only even bytes, so entries are 1000 apart. 0x60, 0x5E down
        /// to 2 give 12000 to 59000, and 0x80 to 0xFE give 60000 to 123000. A final 0xFF adds
        /// 123500.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 0x60; i >= 0x1; i -= 2)
            {
                vt.DDRRef7ToSMBVal.Add((byte)(i));
                vt.DDRRef7.Add(120 * 100 + Math.Abs((i - 96L) * 47500 / -95));
            }

            for (int i = 0x80; i <= 0xFE; i += 2)
            {
                vt.DDRRef7ToSMBVal.Add((byte)(i));
                vt.DDRRef7.Add(600 * 100 + Math.Abs((i - 128L) * 63000 / 126));
            }

            vt.DDRRef7ToSMBVal.Add((byte)(0xFF));
            vt.DDRRef7.Add(1235 * 100 + 0);
        }

        /// <summary>
        /// Bytes 0x94 down to 0x81 give 85000 to 104000, then bytes 0 to 0x4B give 105000 to
        /// 180000, rising by 1000 per entry.
        /// </summary>
        void buildRefVolTable8()
        {
            for (int i = 0x94; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add((byte)(i));
                vt.DDRRef8.Add(850 * 100 + Math.Abs((i - 148L) * 19000 / -19));
            }

            for (int i = 0; i <= 0x4B; i++)
            {
                vt.DDRRef8ToSMBVal.Add((byte)(i));
                vt.DDRRef8.Add(1050 * 100 + Math.Abs(i * 75000L / 75));
            }
        }

        /// <summary>
        /// Ten entries: bytes 0x82 and 0x81 give 230000 and 240000, then bytes 0 to 7 give 250000
        /// to 320000 in 10000 steps.
        /// </summary>
        void buildRefVolTable9()
        {
            for (int i = 0x82; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add((byte)(i));
                vt.DDRRef9.Add(2300 * 100 + Math.Abs((i - 130L) * 10000 / -1));
            }

            for (int i = 0; i <= 7; i++)
            {
                vt.DDRRef9ToSMBVal.Add((byte)(i));
                vt.DDRRef9.Add(2500 * 100 + Math.Abs(i * 70000L / 7));
            }
        }

        /// <summary>
        /// Writes the table entry at pos to the item's hardware. pos indexes the same tables that
        /// getVol and getVolCount use, and an out-of-range pos throws from the List indexer. Most
        /// branches skip the write when SystemInfor has no name for the item.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOL) != "")
                    {
                        // Setting the INI flag right after the write makes later getVol calls read
                        // CPU core voltage back from the regulator instead of from the BIOS
                        // values.
                        ir35201.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], LAYER_VOLTAGE.IR35201);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_1P8_VOL) != "")
                        ir35201.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos], LAYER_VOLTAGE.IR35201);
                    break;
                case (int)SYSTEMINFOR.SMB2_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.SMB2_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_2_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_1P8_2_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VOL) != "")
                        pv3203.setVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL5_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos] / 100);
                    break;
                case (int)SYSTEMINFOR.DDRVDDQCDCD_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVDDQCDCD_VOL) != "")
                        pv3203.setVolReg(newDRAM ? (byte)DEVICE_SLAVE_ADDRESS.VOL6_2_SLV : (byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[pos] / 100);
                    break;
                case (int)SYSTEMINFOR.REF_VOL:
                    // The GPIO output is set before the SMBus write and outside the SystemInfor
                    // check, so it happens even for an unnamed item.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    // A table byte of 0x80 is written as 0, matching getVol, which reads 0 back as
                    // 0x80 for the same items.
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    // No 0x80 fold here: the vt.DDRRef4 bytes are written as they are.
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                // REF_VOL8 and REF_VOL9 do not take the GPIO step the other reference items take.
                case (int)SYSTEMINFOR.REF_VOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REF_VOL9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Maps an item index to a fixed display or capability string. An empty result means the
        /// item is not supported, and buildTable, getVol and setVol use that as their gate. Items
        /// with no case also return an empty string.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String NameInfo = "";
            byte iVal;

            switch (info)
            {
                case (int)SYSTEMINFOR.CHIPSET_VENDOR:
                    NameInfo = "AMD";
                    break;
                case (int)SYSTEMINFOR.MAINBOARD:
                    NameInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VENDOR:
                    NameInfo = "AMD";
                    break;
                case (int)SYSTEMINFOR.MAINBOARD2:
                    NameInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.SIO_VENDOR:
                    NameInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO:
                    NameInfo = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    NameInfo = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_VOL:
                    NameInfo = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_VOL:
                    NameInfo = "VDD__SOC Voltage";
                    break;
                case (int)SYSTEMINFOR.SMB2_VOL:
                    NameInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_2_VOL:
                    NameInfo = "CPU 1P8 voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    NameInfo = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDRVDDQCDCD_VOL:
                    NameInfo = "DRAM CH_C/D (V)";
                    break;
                case 16:
                    NameInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REF_VOL:
                    NameInfo = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    NameInfo = "DRAM VREF CH_A (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    NameInfo = "DRAM VREF CH_B (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    NameInfo = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    NameInfo = "DRAM VREF CH_C (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    NameInfo = "DRAM VREF CH_D (V)";
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    NameInfo = "PROM Core voltage";
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    NameInfo = "PROM PHY voltage";
                    break;
                case (int)SYSTEMINFOR.HW_12V_VOL:
                    NameInfo = "VDD__SOC voltage";
                    break;
                case (int)SYSTEMINFOR.HW_5V_VOL:
                    NameInfo = "DRAM CH_A/B voltage";
                    break;
                case (int)SYSTEMINFOR.HW_3V_VOL:
                    NameInfo = "DRAM CH_C/D voltage";
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_VDDSOC_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_DDR_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_DDRVDDQCDCD_VOL:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                    NameInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL2:
                    NameInfo = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    NameInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    NameInfo = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    NameInfo = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    NameInfo = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_RPMMODE:
                    break;
                case (int)SYSTEMINFOR.SUPPORT_COMMAND_CENTER:
                    NameInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_3_CANCEL:
                    NameInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_NEW_BIOS:
                    NameInfo = "1";
                    break;
                case (int)SYSTEMINFOR.GOOD_CHIPSET_TEMP:
                    break;
                case (int)SYSTEMINFOR.GOOD_CPU_TEMP:
                    NameInfo = "CPU";
                    break;
                case (int)SYSTEMINFOR.GOOD_CPU_TEMP4:
                    break;
                case (int)SYSTEMINFOR.GOOD_NB_TEMP:
                    NameInfo = "System";
                    break;
                case (int)SYSTEMINFOR.GOOD_SYSTEM_TEMP:
                    NameInfo = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_TEMP:
                    NameInfo = "PCH";
                    break;
                case (int)SYSTEMINFOR.PCH_VENDOR:
                    NameInfo = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_TYPE:
                    break;
                case (int)SYSTEMINFOR.PCH_NAME:
                    NameInfo = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SUPPORT_MBTEMP:
                    NameInfo = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS:
                    // Only bit 7 of the returned byte decides the result: values of 0x80 or above
                    // give "1".
                    iVal = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    if ((iVal >> 7) == 1)
                        NameInfo = "1";
                    else
                        NameInfo = "";
                    break;
                case (int)SYSTEMINFOR.NEW_FLAG:
                    iVal = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 before shifting, so only 0x40 decides the result.
                    iVal &= 0x40;
                    if ((iVal >> 6) == 1)
                        NameInfo = "1";
                    else
                        NameInfo = "";
                    break;
            }
            return NameInfo;
        }

        /// <summary>
        /// Returns localized names from the application's resources for the overclocking and
        /// hardware items. FindResource throws if a key is absent; the fan entries and some sensor
        /// entries use literal strings instead.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String NameInfo = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_VDDSOC_V");
                    break;
                case (int)SYSTEMINFOR.SMB2_VOL:
                    NameInfo = "";
                    break;
                case (int)SYSTEMINFOR.CPU_1P8_2_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.DDRVDDQCDCD_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case 16:
                    NameInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REF_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL2:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL3:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL4:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL5:
                    break;
                case (int)SYSTEMINFOR.REF_VOL6:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVREF_C_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL7:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMVREF_D_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL8:
                    NameInfo = (string)Application.Current.FindResource("m_PROMCore_V");
                    break;
                case (int)SYSTEMINFOR.REF_VOL9:
                    NameInfo = (string)Application.Current.FindResource("m_PROMPHY_V");
                    break;
                case (int)SYSTEMINFOR.HW_12V_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_VDDSOC_V");
                    break;
                case (int)SYSTEMINFOR.HW_5V_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.HW_3V_VOL:
                    NameInfo = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.HW_CPU_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_VDDSOC_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_DDR_VOL:
                    break;
                case (int)SYSTEMINFOR.HW_DDRVDDQCDCD_VOL:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                    NameInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL2:
                    NameInfo = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    NameInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    NameInfo = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    NameInfo = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    NameInfo = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_RPMMODE:
                    break;
                case (int)SYSTEMINFOR.GOOD_CPU_TEMP:
                    NameInfo = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.GOOD_CPU_TEMP4:
                    break;
                case (int)SYSTEMINFOR.GOOD_NB_TEMP:
                    NameInfo = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.GOOD_SYSTEM_TEMP:
                    NameInfo = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_TEMP:
                    NameInfo = "PCH";
                    break;
            }
            return NameInfo;

        }

        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x10,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x12,
            VOL2_PORT = 0x00,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x20,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x42,
            VOL5_2_SLV = 0x2C,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_2_SLV = 0x2E,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x26,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x26,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x26,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x28,
            REFVOL4_PORT = 0x03,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x28,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x28,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x01,
            REFVOL9_SLV = 0x20,
            REFVOL9_PORT = 0x02,
            REFVOL10_SLV = 0xFF,
            REFVOL10_PORT = 0xFF,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// The upper limits match the constants hard-coded in IsWarningLevel, in the same 1/100000
        /// V units, and the FSB pair matches getWarningLevel's case 5. Every lower limit is 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 1450 * 100,
            Vol1_Lower = 0 * 100,

            Vol2_Upper = 1400 * 100,
            Vol2_Lower = 0 * 100,

            Vol3_Upper = 1200 * 100,
            Vol3_Lower = 0 * 100,

            Vol4_Upper = 1980 * 100,
            Vol4_Lower = 0 * 100,

            Vol5_Upper = 1410 * 100,
            Vol5_Lower = 0 * 100,

            Vol6_Upper = 1410 * 100,
            Vol6_Lower = 0 * 100,

            RefVol_Upper = 2800 * 100,
            RefVol_Lower = 0 * 100,
            RefVol2_Upper = 610 * 100,
            RefVol2_Lower = 0 * 100,
            RefVol3_Upper = 610 * 100,
            RefVol3_Lower = 0 * 100,
            RefVol4_Upper = 2800 * 100,
            RefVol4_Lower = 0 * 100,
            RefVol5_Upper = 1360 * 100,
            RefVol5_Lower = 0 * 100,
            RefVol6_Upper = 610 * 100,
            RefVol6_Lower = 0 * 100,
            RefVol7_Upper = 610 * 100,
            RefVol7_Lower = 0 * 100,
            RefVol8_Upper = 1300 * 100,
            RefVol8_Lower = 0 * 100,
            RefVol9_Upper = 2800 * 100,
            RefVol9_Lower = 0 * 100,
            RefVol10_Upper = 3500 * 100,
            RefVol10_Lower = 0 * 100,

        }
        /// <summary>
        /// The IR35201 constant is passed with every ir35201 get and set call for VOL1 and VOL2.
        /// </summary>
        public static class LAYER_VOLTAGE
        {
            public const int IR35201 = 17100000;
        }
    }
}
