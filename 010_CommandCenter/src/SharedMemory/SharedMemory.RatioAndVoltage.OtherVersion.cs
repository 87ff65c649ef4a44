/*
 * Fills the shared block's tuning entries from the motherboard object `sMB`: Game Boost, base
 * clock, CPU ratio, ring ratio, GPU ratio and six voltages. Each entry gets a display name, units,
 * a printf-style format and a 2080-slot table of selectable values in `SrcAlldata`. It also gets
 * `dwMinLimit`/`dwMaxLimit`, the `dwData`/`dwCurrentData`/`dwDefault` settings (mostly table
 * indices), and a group and ID tag. `TD_INIT_RATIO` handles the frequency and ratio entries and
 * then sets `binit2end`; `TD_INIT_VOL` handles the voltages and then sets `binit3end`. An entry is
 * filled only when its source reports something, either a non-empty `SystemInfor` string or a
 * non-empty value list; otherwise it is left untouched.
 */
using System;

using CommandCenter.MB;
using CommandCenter.Class;
using System.Collections.Generic;
using System.Windows;

namespace CommandCenter.SharedMemory
{ 
    internal partial class SharedMemory
    {
        #region 因應One Key Genie 效能卻顯示全P0，導致Guru變慢 
        /// <summary>
        /// Fills the frequency and ratio entries in a fixed order. The Game Boost, base clock and
        /// CPU ratio blocks each catch and log their own exceptions, so a failure there leaves that
        /// entry partly filled and the method carries on. The ring ratio and GPU blocks have no
        /// such guard, so an exception from them leaves the method before `binit2end` is set.
        /// </summary>
        private void TD_INIT_RATIO()
        {
            // Both strings are scratch buffers, reused across the blocks below for CMOS and BIOS
            // reads and for formatted clock values.
            string sCommand,cCommand;
            //OCGS (1)
            if (sMB.SystemInfor(77, 0) != "")
            {//如果有OCGenie 要進行初始
                try
                {
                    // Each entry's selectable values live in a 2080-slot table, and `dwData`,
                    // `dwCurrentData` and `dwDefault` normally index into it rather than holding
                    // the value itself.
                    gpSharedBlock.OCGenie.SrcAlldata = new float[2080];
                    gpSharedBlock.OCGenie.dwGroup = 1;  //Frequency Specify
                    gpSharedBlock.OCGenie.dwID = 0;     //Main Freq
                    // On Stage 1 boards Game Boost is a two-slot on/off table, 0 and 1, and it
                    // uses the board-specific name.
                    if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_1)
                    {//判斷主機版如果是Stage 1                              
                        gpSharedBlock.OCGenie.szSrcName = MOTHERBOARD_VARIABLE.GameBoost_Name;
                        gpSharedBlock.OCGenie.dwMinLimit = 0;
                        gpSharedBlock.OCGenie.dwMaxLimit = 1;
                        gpSharedBlock.OCGenie.SrcAlldata[0] = 0;
                        gpSharedBlock.OCGenie.SrcAlldata[1] = 1; 
                        sCommand = "";
                        // CMOS function 5 fills `sCommand`. Only when its return value is positive
                        // is the text parsed, and any value above zero becomes slot 1 (on). If the
                        // return is zero or less, `dwData` and `dwCurrentData` keep whatever they
                        // held before.
                        if (sMB.getCMOSFunc(5, ref sCommand, true) > 0)
                        {
                            bool b2 = (Class_LogMessage.StringToInt(sCommand) > 0) ? true : false;
                            gpSharedBlock.OCGenie.dwData = (uint)(b2 ? 1 : 0);
                            gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;
                        }
                        
                        gpSharedBlock.OCGenie.dwDefault = 0;
                    }
                    else
                    {
                        // Other boards get an eight-slot table whose values run 0, 1, 2, 4, 6, 8,
                        // 10, 11, so the limits 0..7 are slot indices, not the values shown.
                        gpSharedBlock.OCGenie.szSrcName = "Game Boost";
                        gpSharedBlock.OCGenie.szSrcUnits = "G";
                        gpSharedBlock.OCGenie.szRecommendedFormat = "%.0f";
                        gpSharedBlock.OCGenie.dwMinLimit = 0;
                        gpSharedBlock.OCGenie.dwMaxLimit = 7;
                        gpSharedBlock.OCGenie.SrcAlldata[0] = 0f;
                        gpSharedBlock.OCGenie.SrcAlldata[1] = 1f;
                        gpSharedBlock.OCGenie.SrcAlldata[2] = 2f;
                        gpSharedBlock.OCGenie.SrcAlldata[3] = 4f;
                        gpSharedBlock.OCGenie.SrcAlldata[4] = 6f;
                        gpSharedBlock.OCGenie.SrcAlldata[5] = 8f;
                        gpSharedBlock.OCGenie.SrcAlldata[6] = 10f;
                        gpSharedBlock.OCGenie.SrcAlldata[7] = 11f;
                        sCommand = "";
                        // The return of CMOS function 6 is stored directly as the slot index. For
                        // example, a return of 3 selects `SrcAlldata[3]`, which displays as 4.
                        int i = sMB.getCMOSFunc(6, ref sCommand, true);
                        gpSharedBlock.OCGenie.dwData = (uint)i;
                        gpSharedBlock.OCGenie.dwCurrentData = gpSharedBlock.OCGenie.dwData;                        
                        gpSharedBlock.OCGenie.dwDefault = 0;
                    }
                    // A success line is logged only when every assignment above completed; the
                    // catch logs the exception text under the same prefix instead.
                    Class_LogMessage.WriteLog("SaredMemory-OC Genie-ok");
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(string.Format("SaredMemory-OC Genie-{0}", ex.ToString()));
                }
            }
            //BCLK (2)
            if (sMB.SystemInfor(5, 0) != "")
            {//如果有BCLK 要進行初始
                try
                {
                    // The unit suffix is stripped from the reported name because the units go
                    // separately into `szSrcUnits`.
                    gpSharedBlock.BaseClock.szSrcName = sMB.SystemInfor(5, 0).Replace(" (MHz)", "");
                    gpSharedBlock.BaseClock.szSrcUnits = "MHz";
                    gpSharedBlock.BaseClock.szRecommendedFormat = "%.1f";
                    gpSharedBlock.BaseClock.dwMinLimit = 0;
                    // The limits are indices into the FSB list, so the range is 0..Count-1.
                    gpSharedBlock.BaseClock.dwMaxLimit = (uint)(sMB.vt.FSB.Count - 1);
                    List<string> strBIOSSetting = new List<string>();
                    string strBclk = "";
                    bool bVar = false;
                    // The BIOS item is looked up under one name first; `bVar` reports whether it
                    // was found, and only if not is the alternative item name tried.
                    strBclk = sMB.GetBIOSC(ref strBIOSSetting, "CPU Base Clock (MHz)", "Overclocking", ref bVar, "1", "1", 1);
                    if (bVar == true) sCommand = strBclk;
                    else
                        sCommand = sMB.GetBIOSC(ref strBIOSSetting, "CPU Base Frequency [10kHz]", "Overclocking", ref bVar, "1", "1", 1);
                   
                    gpSharedBlock.BaseClock.SrcAlldata = new float[2080];
                    // A list too long for the 2080-slot table is not copied: only slot 0 is
                    // zeroed, and `dwData`, `dwCurrentData` and `dwDefault` are not set.
                    if (sMB.vt.FSB.Count > 2080)
                    {
                        gpSharedBlock.BaseClock.SrcAlldata[0] = 0;
                    }
                    else
                    {
                        for (int rcount = 0; rcount < sMB.vt.FSB.Count; rcount++)
                        {
                            // On X79 boards each FSB value is truncated to an integer before
                            // storing (for example 100.5 becomes 100); elsewhere the float is
                            // kept. On both paths a negative value is stored as 0.
                            if (sMB.SystemInfor(101, 0) == "Intel X79 Express" || sMB.SystemInfor(101, 0) == "X79")
                                gpSharedBlock.BaseClock.SrcAlldata[rcount] = ((int)sMB.vt.FSB[rcount] < 0) ? 0 : (int)sMB.vt.FSB[rcount];
                            else
                                gpSharedBlock.BaseClock.SrcAlldata[rcount] = (sMB.vt.FSB[rcount] < 0) ? 0f : sMB.vt.FSB[rcount];
                            // The default is the index of an entry exactly equal to 100. If
                            // several match, the last one wins; if none match, `dwDefault` is left
                            // as it was.
                            if (sMB.vt.FSB[rcount] == 100)
                                gpSharedBlock.BaseClock.dwDefault = (uint)rcount;

                            //判斷目前的FSB值與BCLK作比較
                            sCommand = sMB.getCPUClock(true).ToString("0.0");
                            cCommand = (sMB.vt.FSB[rcount]).ToString("0.0");
                            // Both sides are formatted to one decimal before comparing, so a
                            // measured clock of 99.97 ("100.0") matches a list entry of 100. The
                            // measured clock is read again on every iteration, and the last
                            // matching index wins.
                            if (StringToDouble(sCommand).CompareTo(StringToDouble(cCommand)) == 0)
                            {
                                gpSharedBlock.BaseClock.dwData = (uint)rcount;
                                gpSharedBlock.BaseClock.dwCurrentData = gpSharedBlock.BaseClock.dwData;
                            }
                        }
                    }
                    // Group 1 and a distinct `dwID` per entry are set after the table, so an
                    // exception earlier in the block leaves them unset.
                    gpSharedBlock.BaseClock.dwGroup = 1;    //Frequency Specify
                    gpSharedBlock.BaseClock.dwID = 1;       //BaseClock
                    Class_LogMessage.WriteLog("SaredMemory-BCLK-ok");
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(string.Format("SaredMemory-BCLK-{0}", ex.ToString()));
                }
            }
            //CPU Ratio (3)
            if (sMB.SystemInfor(4, 0) != "")
            {//如果有CPU Ratio 要進行初始
                try
                {
                    // The name is taken as reported, with no suffix stripping, unlike the base
                    // clock and voltage names.
                    gpSharedBlock.CPURatio.szSrcName = sMB.SystemInfor(4, 0);
                    gpSharedBlock.CPURatio.szSrcUnits = "";
                    // AMD north-bridge vendors get two-decimal ratios and all others get one
                    // decimal, matching the fractional multipliers the AMD path stores.
                    gpSharedBlock.CPURatio.szRecommendedFormat = ((MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD")) ? "%.2f" : "%.1f");
                    // On Intel the limits are ratio values minus one, not list indices, because
                    // the table below stores ratio r at slot r-1. For example, multipliers 8..40
                    // give limits 7..39.
                    if (sMB.SystemInfor(100, 0) == "Intel")
                    {
                        gpSharedBlock.CPURatio.dwMinLimit = (uint)sMB.vt.Multiplier[0] - 1;
                        gpSharedBlock.CPURatio.dwMaxLimit = (uint)(sMB.vt.Multiplier[sMB.vt.Multiplier.Count - 1] - 1);
                    }
                    else
                    {
                        // AMD limits are plain indices into the multiplier list.
                        gpSharedBlock.CPURatio.dwMinLimit = 0;
                        gpSharedBlock.CPURatio.dwMaxLimit = (uint)(sMB.vt.Multiplier.Count - 1);
                    }
                    // The turbo ratio list is filled only on Intel. It must be non-empty there,
                    // because its first element becomes the current setting.
                    List<int> ovRKStatusValue = new List<int>();
                    if (sMB.SystemInfor(100, 0) == "Intel")
                        sMB.getCPUMaxTurboRatio_CoreRatioLimit(ref ovRKStatusValue, false, true);
                    // `dbRato` is the ratio currently read from the CPU and feeds `dwData`;
                    // `dbRato2` is the configured ratio and feeds `dwCurrentData`.
                    double dbRato = sMB.getCPUMutilper(true);
                    double dbRato2 = 0;
                    if (sMB.SystemInfor(100, 0) == "AMD")
                    {
                        // AMD reads the set multiplier directly.
                        dbRato2 = sMB.getCPUsetMutilper(true);
                    }
                    else
                    {
                        // On a vendor that is neither AMD nor Intel the list is empty, so indexing
                        // throws and the catch below logs it.
                        dbRato2 = ovRKStatusValue[0];
                    }
                    /////////////// 判斷是否Release CPU Ratio
                    bool bReleaseCPURatio = false;
                    // Receives the text of CMOS function 1; only that function's return value is
                    // used to decide the release state.
                    string strCPURatio = "";
                    #region 為了因應 Release CPU Ratio當DefaultOC Profile 或Open Load Guru會變成P0的問題
                    //此PA只有Intel
                    if (sMB.SystemInfor(100, 0) == "Intel")
                    {
                        #region 判斷是否為SNB平台
                        string cpuType="", cpuFrequency="", cpuFamily="";
                        // The CPU family string decides how the release state is read. On Sandy
                        // Bridge the BIOS item "Adjust CPU Ratio in OS" is used when present
                        // (release means "Enabled"); otherwise, and on other families, a positive
                        // return from CMOS function 1 means released.
                        Class_MSICPUService.getCPUInfo_Name(ref cpuType, ref cpuFrequency, ref cpuFamily);
                        if (cpuFamily.IndexOf("Sandy Bridge") != -1)
                        {
                            sCommand="";
                            bool b1=false;
                            // `b1` reports whether the BIOS item exists, so its text is trusted
                            // only when `b1` is true.
                            sCommand = sMB.GetBIOS("Adjust CPU Ratio in OS", ref b1);
                            if (b1 == true) bReleaseCPURatio = (sCommand == "Enabled") ? true : false;
                            else bReleaseCPURatio = (((sMB.getCMOSFunc(1, ref strCPURatio, false)) > 0) ? true : false);
                        }
                        else
                            bReleaseCPURatio = (((sMB.getCMOSFunc(1, ref strCPURatio, false)) > 0) ? true : false);
                        ///////////////////////////////////
                        /// IVY & HASWELL 來改CPU Ratio時會改到Default的值 
                        /// 所以在判斷如果是IVY與HASWELL並且 如果CPU OC BIOS 是default的 就會導致GURU改變頻率 所以直接會抓CPU VID值過來
                        ///////////////////////////////////
                        if (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("HasWell") && !MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                        {
                            // For Intel CPUs whose name contains neither "HasWell" nor "SkyLake"
                            // (case-sensitive), an unreleased ratio replaces the configured value
                            // with the board default from `getVolDefault(4)`.
                            if (!bReleaseCPURatio)
                                dbRato2 = sMB.getVolDefault(4); //如果沒有Release 那預設就會在default CPU Ration
                        }
                        #endregion
                    }
                    #endregion
                    // The table is reallocated here, so values from a previous run are discarded.
                    gpSharedBlock.CPURatio.SrcAlldata = new float[2080];
                    if (sMB.SystemInfor(100, 0) == "AMD")
                    {
                        // The AMD path matches by exact float equality against each multiplier. A
                        // setting that matches no entry leaves its index unchanged, and the last
                        // match wins.
                        for (int rcount = 0; rcount < sMB.vt.Multiplier.Count; rcount++)
                        {
                            gpSharedBlock.CPURatio.SrcAlldata[rcount] = (sMB.vt.Multiplier[rcount] < 0f) ? 0f : sMB.vt.Multiplier[rcount];
                            // `getVolDefault(4)` is compared as a value here, while the Intel path
                            // below subtracts one from ratio values to get indices.
                            if (sMB.getVolDefault(4) == sMB.vt.Multiplier[rcount])
                                gpSharedBlock.CPURatio.dwDefault = (uint)rcount;
                            //判斷目前的CPU Ration 值用來比較
                            if (dbRato2 == sMB.vt.Multiplier[rcount])
                                gpSharedBlock.CPURatio.dwCurrentData = (uint)rcount;
                            // This stores the list index of the live multiplier, in contrast to
                            // the Intel path, which derives the index as ratio minus one.
                            if (dbRato == sMB.vt.Multiplier[rcount])
                                gpSharedBlock.CPURatio.dwData = (uint)rcount;
                        }
                    }
                    // The Intel table is built only when the list fits in 2080 slots. The else
                    // branch then zeroes slot 0, including on AMD after its loop has already run.
                    if (sMB.vt.Multiplier.Count <= 2080)
                    {
                        if (sMB.SystemInfor(100, 0) == "Intel")
                        {
                            // Slots 0..max-1 receive ratios 1..max, taken from the last
                            // multiplier. For example, a last multiplier of 45 fills slots 0..44
                            // with 1..45.
                            for (int rcount = 1; rcount <= sMB.vt.Multiplier[sMB.vt.Multiplier.Count - 1]; rcount++)
                            {
                                gpSharedBlock.CPURatio.SrcAlldata[rcount - 1] = rcount;
                            }
                            // `dwDefault`, `dwCurrentData` and `dwData` are each ratio minus one.
                            // For example, a live ratio of 42 gives index 41, which holds 42.
                            List<int> ovDefault = new List<int>();
                            // Only the first element of the default turbo list is used, so the
                            // list must not be empty.
                            sMB.getDefaultCPUTurboRatio(ref ovDefault);
                            //2014.01.17 add default
                            gpSharedBlock.CPURatio.dwDefault = (uint)ovDefault[0] - 1;
                            //判斷目前的CPU Ration 值用來比較
                            gpSharedBlock.CPURatio.dwCurrentData = (uint)(dbRato2 - 1);
                            //2014.02.14 修改當DefaultOC Profile 它會抓到Core (+1.2.3.4) 所以直接才抓OS Current Value 還有讀Ration值
                            gpSharedBlock.CPURatio.dwData = (uint)(dbRato - 1);
                        }
                    }
                    else gpSharedBlock.CPURatio.SrcAlldata[0] = 0f;
                    // Group and ID are set even when the oversize branch left the table nearly
                    // empty.
                    gpSharedBlock.CPURatio.dwGroup = 1; //Frequency Specify
                    gpSharedBlock.CPURatio.dwID = 2;    //CPU Ratio
                    Class_LogMessage.WriteLog("SaredMemory-Ratio-ok");
                }
                catch (Exception ex)
                {
                    Class_LogMessage.WriteLog(string.Format("SaredMemory-Ratio-{0}", ex.ToString()));
                }
            }
            //Ring Ratio (4)
            int getCClock = 0;
            // The ring ratio block is not wrapped in try/catch; `getCClock` is shared with the GPU
            // block below and reset to 0 between them.
            if (sMB.SystemInfor(3, 0) != "")
            {//如果有RingRatio 要進行初始
                gpSharedBlock.RingRatio.szSrcName = sMB.SystemInfor(3, 0);
                gpSharedBlock.RingRatio.szSrcUnits = "";
                gpSharedBlock.RingRatio.szRecommendedFormat = "%.1f";
                gpSharedBlock.RingRatio.dwMinLimit = 0;
                // The limits are indices into the ring ratio list.
                gpSharedBlock.RingRatio.dwMaxLimit = (uint)(sMB.vt.RingRatio.Count - 1);
                gpSharedBlock.RingRatio.SrcAlldata = new float[2080];
                // An oversize list only zeroes slot 0, but `dwData` and `dwDefault` are still set
                // below.
                if (sMB.vt.RingRatio.Count > 2080)
                {
                    gpSharedBlock.RingRatio.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.RingRatio.Count; rcount++)
                        gpSharedBlock.RingRatio.SrcAlldata[rcount] = (sMB.vt.RingRatio[rcount] < 0f) ? 0f : sMB.vt.RingRatio[rcount];
                }
                // `getVol` writes a list index into `getCClock`, which is stored unchanged as both
                // the read and the current setting.
                sMB.getVol(3, ref getCClock, false);
                gpSharedBlock.RingRatio.dwData = (uint)getCClock;
                gpSharedBlock.RingRatio.dwCurrentData = (uint)getCClock;
                gpSharedBlock.RingRatio.dwGroup = 1;    //Frequency Specify
                gpSharedBlock.RingRatio.dwID = 3;       //Ring Ratio
                // The default also comes back as an index, via `getVolDefault(3)`.
                gpSharedBlock.RingRatio.dwDefault = (uint)sMB.getVolDefault(3);
                Class_LogMessage.WriteLog("SaredMemory-RingRatio-ok");
            }

            //GPU Frequency / GPU Ratio (9.10)
            getCClock = 0;
            // Only Intel is handled inside; on other vendors the block only logs success.
            if (sMB.SystemInfor(1, 0) != "")
            {//如果有GPU freq 要進行初始
                if (sMB.SystemInfor(100, 0) == "Intel")
                {
                    // The live GPU frequency is stored as a float value.
                    gpSharedBlock.GPUFrequency.fData = sMB.CPU.getGPUFrequency();
                    // Without an integrated GPU device, the GPU ratio entry is skipped and the
                    // frequency entry's group is cleared to 0 instead.
                    if (MOTHERBOARD_VARIABLE.bIGPUDevice)
                    {
                        gpSharedBlock.GPURatio.szSrcName = "GT Ratio";
                        gpSharedBlock.GPURatio.szRecommendedFormat = "%.0f";
                        gpSharedBlock.GPURatio.dwMinLimit = 0;
                        gpSharedBlock.GPURatio.dwMaxLimit = (uint)(sMB.vt.GPURatio.Count - 1);
                        // The table holds GPU ratio values, with negatives stored as 0, in list
                        // order.
                        gpSharedBlock.GPURatio.SrcAlldata = new float[2080];
                        for (int rcount = 0; rcount < sMB.vt.GPURatio.Count; rcount++)
                            gpSharedBlock.GPURatio.SrcAlldata[rcount] = (sMB.vt.GPURatio[rcount] < 0) ? 0 : sMB.vt.GPURatio[rcount];
                        // When `SystemInfor(110, 0)` is empty, the source of the ratio depends on
                        // the CPU name; otherwise the else branch further down applies.
                        if (sMB.SystemInfor(110, 0) == "")//未來如果不是ToolDefine在做動作
                            {
                                // "HasWell" must match exactly, whereas "SkyLake" only has to
                                // appear in the name.
                                if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") ||MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                            {
                                List<string> csText = new List<string>();
                                // The first text entry from `getVolCount(0)` serves as the lowest
                                // acceptable ratio.
                                sMB.getVolCount(0, ref csText);
                                string cmosVal = "";
                                // CMOS function 2 returns a ratio value, not an index. A return of
                                // 0 falls back to the default ratio, found by treating
                                // `getVolDefault(0)` as an index into the GPU ratio list.
                                getCClock = sMB.getCMOSFunc(2, ref cmosVal, true);
                                if (getCClock == 0) getCClock = (int)sMB.vt.GPURatio[(int)sMB.getVolDefault(0)];
                                // A value below the parsed lower bound is also replaced by the
                                // default. For example, a bound of "12" and a CMOS value of 8 give
                                // the default ratio.
                                getCClock = (getCClock < StringToDouble(csText[0])) ? (int)sMB.vt.GPURatio[(int)sMB.getVolDefault(0)] : getCClock;
                            }
                            else
                            {
                                // Other CPUs prefer the BIOS "GT Ratio" item. The CMOS value is
                                // used only if that item is missing, and a parsed value of 0 from
                                // either source becomes the default ratio.
                                bool b7=false;
                                string s7=sMB.GetBIOS("GT Ratio", ref b7);
                                getCClock = (int)StringToDouble(s7);
                                string cmosVal = "";
                                if (!b7) getCClock = sMB.getCMOSFunc(2, ref cmosVal, true);
                                if (getCClock == 0) getCClock = (int)sMB.vt.GPURatio[(int)sMB.getVolDefault(0)];
                            }
                        }
                        else
                        {
                            // This path repeats the bounded CMOS read used for HasWell and
                            // SkyLake: zero or below-bound values become the default ratio.
                            List<string> csText = new List<string>();
                            sMB.getVolCount(0, ref csText);
                            string cmosVal = "";
                            getCClock = sMB.getCMOSFunc(2, ref cmosVal, true);
                            if (getCClock == 0) getCClock = (int)sMB.vt.GPURatio[(int)sMB.getVolDefault(0)];
                            getCClock = (getCClock < StringToDouble(csText[0])) ? (int)sMB.vt.GPURatio[(int)sMB.getVolDefault(0)] : getCClock;

                        }

                        // The chosen ratio value is converted back to an index by exact match, and
                        // the last match wins. If nothing matches, `dwData` and `dwCurrentData`
                        // keep their previous values.
                        for (int rcount = 0; rcount < sMB.vt.GPURatio.Count; rcount++)
                        {
                            if (getCClock == sMB.vt.GPURatio[rcount])
                            {
                                gpSharedBlock.GPURatio.dwData = (uint)rcount;
                                gpSharedBlock.GPURatio.dwCurrentData = gpSharedBlock.GPURatio.dwData;
                            }
                        }

                        // `getVolDefault(0)` is stored as the default index, consistent with its
                        // use as a list index above.
                        int iGetDefault = (int)sMB.getVolDefault(0);
                        gpSharedBlock.GPURatio.dwGroup = 1;     //Frequency Specify
                        gpSharedBlock.GPURatio.dwID = 4;        //GPU Ratio     
                        gpSharedBlock.GPURatio.dwDefault =(uint)iGetDefault;
                    }
                    else gpSharedBlock.GPUFrequency.dwGroup = 0;
                }
                // The log is written on every path through this block, including non-Intel vendors
                // and boards without an integrated GPU.
                Class_LogMessage.WriteLog("SaredMemory-GPUFreq-ok");
            }
            // Set only when every block above completed; an exception in the ring or GPU block
            // skips it.
            binit2end = true;
        }

        /// <summary>
        /// Fills six voltage entries with one shared pattern, each gated on its voltage list being
        /// non-empty. The table is the list value divided by 100000, so 125000 shows as 1.25 V, and
        /// the current and default settings are indices from `getVol`/`getVolDefault`. None of
        /// these blocks catches exceptions, so `binit3end` is set only if all of them complete.
        /// </summary>
        private void TD_INIT_VOL()
        {
            //Vol 1
            int getCClock = 0;
            if (sMB.vt.Vol1.Count > 0)
            {//如果有CPU OP LL 要進行初始
                // The first voltage also needs the board flag `bDisabledCPUVol` to be false;
                // otherwise the entry is left untouched, although later voltages are still
                // processed.
                if (!MOTHERBOARD_VARIABLE.bDisabledCPUVol)
                {
                    // Names come from consecutive `SystemInfor` codes 6 through 11, one per
                    // voltage, with the " (V)" suffix stripped.
                    gpSharedBlock.Vol1.szSrcName = sMB.SystemInfor(6, 0).Replace(" (V)", "");
                    gpSharedBlock.Vol1.szSrcUnits = "V";
                    gpSharedBlock.Vol1.szRecommendedFormat = "%2.4f";
                    gpSharedBlock.Vol1.dwMinLimit = 0;
                    gpSharedBlock.Vol1.dwMaxLimit = (uint)(sMB.vt.Vol1.Count - 1);
                    gpSharedBlock.Vol1.SrcAlldata = new float[2080];
                    if (sMB.vt.Vol1.Count > 2080)
                    {
                        gpSharedBlock.Vol1.SrcAlldata[0] = 0;
                    }
                    else
                    {
                        // Values are scaled by 1/100000 and negatives stored as 0. An oversize
                        // list only zeroes slot 0, but the indices below are still written.
                        for (int rcount = 0; rcount < sMB.vt.Vol1.Count; rcount++)
                            gpSharedBlock.Vol1.SrcAlldata[rcount] = ((sMB.vt.Vol1[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol1[rcount] / 100000f);
                    }
                    // The same code, 6, selects both the current index here and the default below;
                    // the other voltages pair their `SystemInfor` code with `getVol` and
                    // `getVolDefault` the same way.
                    sMB.getVol(6, ref getCClock, true);
                    gpSharedBlock.Vol1.dwData = (uint)getCClock;
                    gpSharedBlock.Vol1.dwCurrentData = (uint)getCClock;
                    gpSharedBlock.Vol1.dwGroup = 1;     //Frequency Specify
                    gpSharedBlock.Vol1.dwID = 5;        //Vol 1
                    gpSharedBlock.Vol1.dwDefault = (uint)sMB.getVolDefault(6);
                }
            }

            //VOl 2
            getCClock = 0;
            // The second voltage follows the first's pattern without the disable flag, using code
            // 7 throughout.
            if (sMB.vt.Vol2.Count > 0)
            {//如果有CPU Vddio 要進行初始
                gpSharedBlock.Vol2.szSrcName = sMB.SystemInfor(7, 0).Replace(" (V)", "");
                gpSharedBlock.Vol2.szSrcUnits = "V";
                gpSharedBlock.Vol2.szRecommendedFormat = "%2.4f";
                gpSharedBlock.Vol2.dwMinLimit = 0;
                gpSharedBlock.Vol2.dwMaxLimit = (uint)(sMB.vt.Vol2.Count - 1);
                gpSharedBlock.Vol2.SrcAlldata = new float[2080];
                if (sMB.vt.Vol2.Count > 2080)
                {
                    gpSharedBlock.Vol2.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.Vol2.Count; rcount++)
                        gpSharedBlock.Vol2.SrcAlldata[rcount] = ((sMB.vt.Vol2[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol2[rcount] / 100000f);
                }
                // The index from `getVol` is written to both the read and the current setting, so
                // the two always start equal.
                sMB.getVol(7, ref getCClock, true);
                gpSharedBlock.Vol2.dwData = (uint)getCClock;
                gpSharedBlock.Vol2.dwCurrentData = (uint)getCClock;
                gpSharedBlock.Vol2.dwGroup = 1;     //Frequency Specify
                gpSharedBlock.Vol2.dwID = 6;        //Vol 2
                gpSharedBlock.Vol2.dwDefault = (uint)sMB.getVolDefault(7);
            }

            //VOL 3
            getCClock = 0;
            if (sMB.vt.Vol3.Count > 0)
            {//如果有CPU System Agent 要進行初始
                // The third voltage uses code 8 for its name, current index and default.
                gpSharedBlock.Vol3.szSrcName = sMB.SystemInfor(8, 0).Replace(" (V)", "");
                gpSharedBlock.Vol3.szSrcUnits = "V";
                gpSharedBlock.Vol3.szRecommendedFormat = "%2.4f";
                gpSharedBlock.Vol3.dwMinLimit = 0;
                gpSharedBlock.Vol3.dwMaxLimit = (uint)(sMB.vt.Vol3.Count - 1);
                gpSharedBlock.Vol3.SrcAlldata = new float[2080];
                if (sMB.vt.Vol3.Count > 2080)
                {
                    gpSharedBlock.Vol3.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.Vol3.Count; rcount++)
                        gpSharedBlock.Vol3.SrcAlldata[rcount] = ((sMB.vt.Vol3[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol3[rcount] / 100000f);
                }
                // `getCClock` was reset to 0 before this block, so a `getVol` call that leaves it
                // unchanged stores index 0.
                sMB.getVol(8, ref getCClock, true);
                gpSharedBlock.Vol3.dwData = (uint)getCClock;
                gpSharedBlock.Vol3.dwCurrentData = (uint)getCClock;
                gpSharedBlock.Vol3.dwGroup = 1;     //Frequency Specify
                gpSharedBlock.Vol3.dwID = 7;        //Vol 3
                gpSharedBlock.Vol3.dwDefault = (uint)sMB.getVolDefault(8);
            }

            //VOL 4
            getCClock = 0;
            if (sMB.vt.Vol4.Count > 0)
            {//如果有CPU VccIO 要進行初始
                // The fourth voltage uses code 9 throughout.
                gpSharedBlock.Vol4.szSrcName = sMB.SystemInfor(9, 0).Replace(" (V)", "");
                gpSharedBlock.Vol4.szSrcUnits = "V";
                gpSharedBlock.Vol4.szRecommendedFormat = "%2.4f";
                gpSharedBlock.Vol4.dwMinLimit = 0;
                gpSharedBlock.Vol4.dwMaxLimit = (uint)(sMB.vt.Vol4.Count - 1);
                gpSharedBlock.Vol4.SrcAlldata = new float[2080];
                if (sMB.vt.Vol4.Count > 2080)
                {
                    gpSharedBlock.Vol4.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.Vol4.Count; rcount++)
                        gpSharedBlock.Vol4.SrcAlldata[rcount] = ((sMB.vt.Vol4[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol4[rcount] / 100000f);
                }
                sMB.getVol(9, ref getCClock, true);
                gpSharedBlock.Vol4.dwData = (uint)getCClock;
                gpSharedBlock.Vol4.dwCurrentData = (uint)getCClock;
                gpSharedBlock.Vol4.dwGroup = 1;     //Frequency Specify
                gpSharedBlock.Vol4.dwID = 8;        //Vol 4
                gpSharedBlock.Vol4.dwDefault = (uint)sMB.getVolDefault(9);
            }

            //VOL 5
            getCClock = 0;
            // The fifth voltage uses code 10 throughout.
            if (sMB.vt.Vol5.Count > 0)
            {//如果有CPU CPU Ref 要進行初始
                gpSharedBlock.Vol5.szSrcName = sMB.SystemInfor(10, 0).Replace(" (V)", "");
                gpSharedBlock.Vol5.szSrcUnits = "V";
                gpSharedBlock.Vol5.szRecommendedFormat = "%2.4f";
                gpSharedBlock.Vol5.dwMinLimit = 0;
                gpSharedBlock.Vol5.dwMaxLimit = (uint)(sMB.vt.Vol5.Count - 1);
                gpSharedBlock.Vol5.SrcAlldata = new float[2080];
                if (sMB.vt.Vol5.Count > 2080)
                {
                    gpSharedBlock.Vol5.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.Vol5.Count; rcount++)
                        gpSharedBlock.Vol5.SrcAlldata[rcount] = ((sMB.vt.Vol5[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol5[rcount] / 100000f);
                }
                sMB.getVol(10, ref getCClock, true);
                gpSharedBlock.Vol5.dwData = (uint)getCClock;
                gpSharedBlock.Vol5.dwCurrentData = (uint)getCClock;
                gpSharedBlock.Vol5.dwGroup = 1;     //Frequency Specify
                gpSharedBlock.Vol5.dwID = 9;        //Vol 5
                gpSharedBlock.Vol5.dwDefault = (uint)sMB.getVolDefault(10);
            }

            //VOL 6
            getCClock = 0;
            // The sixth voltage uses code 11 and takes the last ID, 10, of this sequence.
            if (sMB.vt.Vol6.Count > 0)
            {//如果有CPU PLL OC Vol 要進行初始
                gpSharedBlock.Vol6.szSrcName = sMB.SystemInfor(11, 0).Replace(" (V)", "");
                gpSharedBlock.Vol6.szSrcUnits = "V";
                gpSharedBlock.Vol6.szRecommendedFormat = "%2.4f";
                gpSharedBlock.Vol6.dwMinLimit = 0;
                gpSharedBlock.Vol6.dwMaxLimit = (uint)(sMB.vt.Vol6.Count - 1);
                gpSharedBlock.Vol6.SrcAlldata = new float[2080];
                if (sMB.vt.Vol6.Count > 2080)
                {
                    gpSharedBlock.Vol6.SrcAlldata[0] = 0;
                }
                else
                {
                    for (int rcount = 0; rcount < sMB.vt.Vol6.Count; rcount++)
                        gpSharedBlock.Vol6.SrcAlldata[rcount] = ((sMB.vt.Vol6[rcount] / 100000f) < 0f) ? 0f : (sMB.vt.Vol6[rcount] / 100000f);
                }
                sMB.getVol(11, ref getCClock, true);
                gpSharedBlock.Vol6.dwData = (uint)getCClock;
                gpSharedBlock.Vol6.dwCurrentData = (uint)getCClock;
                gpSharedBlock.Vol6.dwGroup = 1;     //Frequency Specify
                gpSharedBlock.Vol6.dwID = 10;        //Vol 6
                gpSharedBlock.Vol6.dwDefault = (uint)sMB.getVolDefault(11);
            }
            
            // Logged after all six blocks, whether or not any voltage list was non-empty.
            Class_LogMessage.WriteLog("SaredMemory-Vol-ok");
            binit3end = true;
        }
        #endregion
    }
}
