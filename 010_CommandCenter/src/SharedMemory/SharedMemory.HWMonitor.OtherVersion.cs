/*
 * Runs an endless polling loop that reads CPU, ring and graphics ratios, base clock, voltage
 * settings and offsets, fan control modes, LED state, temperatures, fan speeds, sensor voltages,
 * phase count, monitor voltages and per-core clocks from the sMB helper, and stores each reading
 * in the matching field of gpSharedBlock. Most readings run only when sMB.SystemInfor returns a
 * non-empty string for that item's number, so unsupported items are skipped and keep whatever
 * value the block already held. Each reading has its own try/catch that writes a distinct code
 * under HWMT_ERROR in the MSICCRS section of the INI file, and then the pass continues. After
 * every pass the whole block is copied in one call to the unmanaged memory at m_pMapAddr, and the
 * thread waits three seconds. It then checks MOTHERBOARD_VARIABLE.bsidewindow and, when that is
 * set, closes the shared memory and leaves the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

using System.Runtime.InteropServices;

namespace CommandCenter.SharedMemory
{
    partial class SharedMemory
    {
        #region 
        /// <summary>
        /// DoWork handler for a BackgroundWorker, so the loop runs off the UI thread. Neither
        /// sender nor e is read. The method returns only through the bsidewindow check at the
        /// bottom of the loop, or through an exception thrown outside the per-reading try blocks,
        /// for example from a gating call or from the copy to shared memory.
        /// </summary>
        private void bw_HWMonitor_DoWork(object sender, DoWorkEventArgs e)
        {
            // Scratch locals shared by every block in a pass. i serves as a loop counter, as the
            // ref output of getVol and as the return of getFanControl, so blocks that pass it by
            // ref set it to 0 first.
            double cpuPLL;
            float curCPUClock;
            // True when GetFanMode reports false for the fan being read; it selects which shift is
            // applied to the raw control value before it is mapped.
            bool bFanModeRevert;
            // bCheckBios is the ref flag filled by the BIOS lookups; CheckBios holds the base
            // clock setting text that only X79 boards read.
            bool bCheckBios;
            string CheckBios;
            int i, j;
            float value;

            // ips and connectedModes are used only by the X79 BIOS base clock lookup.
            string ips;
            List<string> connectedModes;

            // Each pass reads everything, publishes the snapshot and then waits; the wait at the
            // bottom is the only pacing.
            while (true)
            {
                #region CPU
                // Skipped when item 5 reports empty, so CPURatio.dwData keeps its value from the
                // previous pass.
                if (sMB.SystemInfor(5, 0) != "")
                {
                    try
                    {
                        // The multiplier is looked up in SrcAlldata with exact double equality, so
                        // a reading that matches none of the 80 entries leaves dwData unchanged.
                        cpuPLL = sMB.getCPUMutilper(false);

                        // The loop does not stop at the first hit. When several entries equal the
                        // reading, the highest index wins: matches at 10 and 12 give dwData 12.
                        // Indexes 0 to 79 are read, so SrcAlldata needs at least 80 entries;
                        // otherwise the indexer throws into the catch.
                        for (i = 0; i < 80; i++)
                        {
                            // Exact comparison: 36.0 against 35.999 is no match, and no rounding
                            // is applied.
                            if (cpuPLL == gpSharedBlock.CPURatio.SrcAlldata[i])
                                gpSharedBlock.CPURatio.dwData = (uint)i;
                        }
                    }
                    catch
                    {
                        // Every block writes its own code to the same HWMT_ERROR key, so the key
                        // shows whichever failing block wrote last. This block uses 0.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "0");
                    }
                }
                #endregion
                #region Graphics
                // Graphics ratio selection, read only when item 1 reports non-empty.
                if (sMB.SystemInfor(1, 0) != "")
                {
                    try
                    {
                        // i is passed by ref but not used afterwards here; only the float return
                        // of getVol feeds the index search.
                        i = 0;
                        value = sMB.getVol(1, ref i);

                        int index;
                        // The cast binds before the division, so the float is truncated and then
                        // divided as integers. For example, 1149.7 becomes 1149, and 1149 / 50
                        // gives 22.
                        index = (int)value / 50;

                        // Searches GPURatio for the computed number and stores the list position,
                        // not the number itself. The last match wins, and no match leaves dwData
                        // as before.
                        for (j = 0; j < sMB.vt.GPURatio.Count; j++)
                        {
                            if (index == sMB.vt.GPURatio[j])
                            {
                                gpSharedBlock.GPURatio.dwData = (uint)j;
                            }
                        }
                    }
                    catch
                    {
                        // Code 0.5 marks a failure in the graphics block.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "0.5");
                    }
                }
                #endregion
                #region Ring
                // Ring ratio selection, gated on item 4.
                if (sMB.SystemInfor(4, 0) != "")
                {
                    try
                    {
                        i = 0;
                        // The float returned by getVol is discarded; only the value it writes into
                        // i is used.
                        sMB.getVol(4, ref i);
                        // i is stored directly as the selection, without a search, unlike the CPU
                        // and graphics blocks.
                        gpSharedBlock.RingRatio.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "1");
                    }
                }
                #endregion
                #region BCLK
                // Base clock selection, gated on item 6; the same gate is used by the BCLK float
                // reading further down.
                if (sMB.SystemInfor(6, 0) != "")
                {
                    try
                    {
                        // Reset each pass so that a BIOS value from an earlier pass is never
                        // reused.
                        CheckBios = "";
                        // Read once before the loop; it is used only by the non-X79 branch.
                        curCPUClock = (float)sMB.getCPUClock();

                        // The board name is compared against two exact strings, and only these
                        // boards read the base clock from the BIOS setting.
                        if (sMB.SystemInfor(129, 0) == "Intel X79 Express" || sMB.SystemInfor(129, 0) == "X79")
                        {
                            // A fresh list and an empty result are prepared for each lookup.
                            connectedModes = new List<string>();
                            ips = "";

                            bCheckBios = false;
                            // Asks first for the MHz setting. When bCheckBios comes back true,
                            // that text is used; otherwise a second lookup under the 10 kHz name
                            // fills CheckBios, whatever flag it returns.
                            ips = sMB.GetBIOSC(ref connectedModes, "CPU Base Clock (MHz)", "Overclocking", ref bCheckBios, "", "");

                            if (bCheckBios) CheckBios = ips; 
                            else CheckBios = sMB.GetBIOSC(ref connectedModes, "CPU Base Frequency [10kHz]", "Overclocking", ref bCheckBios, "", "");
                        }

                        // j restarts at 0 each pass because the loop below has no initializer.
                        j = 0;

                        // Every FSB entry is visited, and the last match sets dwData. The board
                        // name is rechecked on each iteration.
                        for (; j < sMB.vt.FSB.Count; j++)
                        {
                            if (sMB.SystemInfor(129, 0) == "Intel X79 Express" || sMB.SystemInfor(129, 0) == "X79")
                            {
                                // An Auto setting forces selection 0 on every iteration, whatever
                                // the FSB values are.
                                if (CheckBios == "Auto")
                                {
                                    gpSharedBlock.BaseClock.dwData = 0;
                                }
                                else if ((Convert.ToDouble(CheckBios).CompareTo((double)sMB.vt.FSB[j]) == 0))
                                {
                                    gpSharedBlock.BaseClock.dwData = (uint)j;
                                }
                                else
                                {
                                    // Used when the BIOS number does not equal this entry; it
                                    // compares a live clock read, taken with false, against
                                    // FSB[j]. Because this runs for each non-matching j, a later
                                    // live match overrides an earlier BIOS match: a BIOS match at
                                    // 3 and a live match at 5 end with dwData 5.
                                    if ((sMB.getCPUClock(false).CompareTo((double)sMB.vt.FSB[j]) == 0))
                                    {
                                        gpSharedBlock.BaseClock.dwData = (uint)j;
                                    }
                                }
                            }
                            else
                            {
                                // Non-X79 boards compare the clock read before the loop; float
                                // CompareTo returns 0 only on exact equality.
                                if (curCPUClock.CompareTo(sMB.vt.FSB[j]) == 0)
                                {
                                    gpSharedBlock.BaseClock.dwData = (uint)j;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Code 2 covers both the BIOS lookups and the FSB search.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "2");
                    }
                }
                #endregion
                #region Vol1
                // The six voltage selections are gated on their value lists being non-empty rather
                // than on SystemInfor, and they pass item numbers 7 through 12 to getVol.
                if (sMB.vt.Vol1.Count > 0)
                {
                    try
                    {
                        i = 0;
                        // The ref output becomes the stored selection, and the float return is
                        // ignored.
                        sMB.getVol(7, ref i);
                        // If getVol throws, this assignment is skipped and the previous dwData
                        // stays.
                        gpSharedBlock.Vol1.dwData = (uint)i;
                    }
                    catch
                    {
                        // Codes 3 to 8 identify Vol1 to Vol6 in order.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "3");
                    }
                }
                #endregion
                #region Vol2
                // Gated on the Vol2 list; reads item 8, the same item the HMVol1 fallback later
                // reads as a float.
                if (sMB.vt.Vol2.Count > 0)
                {
                    try
                    {
                        i = 0;
                        // Item 8 is passed here with no third argument, so the ref index is what
                        // this block keeps.
                        sMB.getVol(8, ref i);
                        gpSharedBlock.Vol2.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "4");
                    }
                }
                #endregion
                #region Vol3
                // Gated on the Vol3 list; reads item 9, which the HMVol2 fallback also uses.
                if (sMB.vt.Vol3.Count > 0)
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(9, ref i);
                        gpSharedBlock.Vol3.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "5");
                    }
                }
                #endregion
                #region Vol4
                // Gated on the Vol4 list; reads item 10, which the HMVol3 fallback also uses.
                if (sMB.vt.Vol4.Count > 0)
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(10, ref i);
                        gpSharedBlock.Vol4.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "6");
                    }
                }
                #endregion
                #region Vol5
                // Gated on the Vol5 list; reads item 11, which the HMVol4 fallback also uses.
                if (sMB.vt.Vol5.Count > 0)
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(11, ref i);
                        gpSharedBlock.Vol5.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "7");
                    }
                }
                #endregion
                #region Vol6
                // Gated on the Vol6 list; item 12 has no other reader in this loop.
                if (sMB.vt.Vol6.Count > 0)
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(12, ref i);
                        gpSharedBlock.Vol6.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "8");
                    }
                }
                #endregion
                #region RefVol1
                // Each of the ten reference-voltage blocks gates and reads on the same item
                // number, 14 through 23, and stores the ref output of getVol in RefVol1 to
                // RefVol10.
                if (sMB.SystemInfor(14, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(14, ref i);
                        // The stored value is the index written into i, not a voltage.
                        gpSharedBlock.RefVol1.dwData = (uint)i;
                    }
                    catch
                    {
                        // Codes 9 to 18 identify RefVol1 to RefVol10.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "9");
                    }
                }
                #endregion
                #region RefVol2
                // Item 15 feeds RefVol2.
                if (sMB.SystemInfor(15, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(15, ref i);
                        gpSharedBlock.RefVol2.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "10");
                    }
                }
                #endregion
                #region RefVol3
                // Item 16 feeds RefVol3.
                if (sMB.SystemInfor(16, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(16, ref i);
                        gpSharedBlock.RefVol3.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "11");
                    }
                }
                #endregion
                #region RefVol4
                // Item 17 feeds RefVol4.
                if (sMB.SystemInfor(17, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(17, ref i);
                        gpSharedBlock.RefVol4.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "12");
                    }
                }
                #endregion
                #region RefVol5
                // Item 18 feeds RefVol5.
                if (sMB.SystemInfor(18, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(18, ref i);
                        gpSharedBlock.RefVol5.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "13");
                    }
                }
                #endregion
                #region RefVol6
                // Item 19 feeds RefVol6.
                if (sMB.SystemInfor(19, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(19, ref i);
                        gpSharedBlock.RefVol6.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "14");
                    }
                }
                #endregion
                #region RefVol7
                // Item 20 feeds RefVol7.
                if (sMB.SystemInfor(20, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(20, ref i);
                        gpSharedBlock.RefVol7.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "15");
                    }
                }
                #endregion
                #region RefVol8
                // Item 21 feeds RefVol8.
                if (sMB.SystemInfor(21, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(21, ref i);
                        gpSharedBlock.RefVol8.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "16");
                    }
                }
                #endregion
                #region RefVol9
                // Item 22 feeds RefVol9.
                if (sMB.SystemInfor(22, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(22, ref i);
                        gpSharedBlock.RefVol9.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "17");
                    }
                }
                #endregion
                #region RefVol10
                // Item 23 feeds RefVol10.
                if (sMB.SystemInfor(23, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(23, ref i);
                        gpSharedBlock.RefVol10.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "18");
                    }
                }
                #endregion
                #region VolOffset1
                // The six offset blocks use items 24 through 29 for both the gate and the read;
                // they store the ref output in VolOffset1 to VolOffset6.
                if( sMB.SystemInfor(24, 0) != "" )
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(24, ref i);
                        gpSharedBlock.VolOffset1.dwData = (uint)i;
                    }
                    catch
                    {
                        // Codes 19 to 24 identify VolOffset1 to VolOffset6.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "19");
                    }
                }
                #endregion
                #region VolOffset2
                // Item 25 feeds VolOffset2.
                if (sMB.SystemInfor(25, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(25, ref i);
                        gpSharedBlock.VolOffset2.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "20");
                    }
                }
                #endregion
                #region VolOffset3
                // Item 26 feeds VolOffset3, with an extra condition inside the try.
                if (sMB.SystemInfor(26, 0) != "")
                {
                    try
                    {
                        // Read only when the shared fGPUFreq field is above zero. Otherwise the
                        // block neither reads nor records an error, and VolOffset3 stays as it
                        // was. The same field gates the Intel GPU frequency read further down.
                        if (fGPUFreq > 0)
                        {
                            i = 0;
                            sMB.getVol(26, ref i);
                            gpSharedBlock.VolOffset3.dwData = (uint)i;
                        }                        
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "21");
                    }
                }
                #endregion
                #region VolOffset4
                // Item 27 feeds VolOffset4.
                if (sMB.SystemInfor(27, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(27, ref i);
                        gpSharedBlock.VolOffset4.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "22");
                    }
                }
                #endregion
                #region VolOffset5
                // Item 28 feeds VolOffset5.
                if (sMB.SystemInfor(28, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(28, ref i);
                        gpSharedBlock.VolOffset5.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "23");
                    }
                }
                #endregion
                #region VolOffset6
                // Item 29 feeds VolOffset6.
                if (sMB.SystemInfor(29, 0) != "")
                {
                    try
                    {
                        i = 0;
                        sMB.getVol(29, ref i);
                        gpSharedBlock.VolOffset6.dwData = (uint)i;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "24");
                    }
                }
                #endregion
                #region CPUFanControl
                // CPU fan control is read only when item 53 exists and item 47 reports empty; the
                // CPU fan speed block below gates on item 53 alone.
                if (sMB.SystemInfor(53, 0) != "" && sMB.SystemInfor(47, 0) == "")
                {
                    try
                    {
                        // CPUFanSpeed is a field shared by all seven fan-control blocks and is
                        // passed by ref. Its value after the call is not used here.
                        i = 0; CPUFanSpeed = 0;
                        // The inverse of GetFanMode for this fan selects the shift applied below.
                        bFanModeRevert = !sMB.GetFanMode(53);
                        // The return is the raw control state that feeds the remapping.
                        i = sMB.getFanControl(53, ref CPUFanSpeed);

                        // Both branches add 1 to raw values other than 4 and differ only at 4,
                        // which stays 4 normally but becomes 3 in revert mode. Traced through the
                        // switch: raw 0 gives 2, raw 1 gives 1, raw 2 gives 0, raw 3 gives 3, and
                        // raw 4 gives 3 normally or 0 in revert mode.
                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        // Only 1, 2 and 4 map to non-zero codes. Any other shifted value falls to
                        // 0, for example a raw -1, which shifts to 0, or a raw 5, which shifts to
                        // 6.
                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.CPUFanControl.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.CPUFanControl.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.CPUFanControl.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.CPUFanControl.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        // Codes 25 to 31 identify the CPU fan, CPU fan 2 and system fans 1 to 5
                        // control blocks in that order.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "25");
                    }
                }
                #endregion
                #region CPUFan2Control
                // Same remapping as the CPU fan, but gated on item 54 alone, with no second item
                // checked.
                if (sMB.SystemInfor(54, 0) != "")
                {
                    try
                    {
                        // i needs no reset here because the return of getFanControl replaces it.
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(54);
                        i = sMB.getFanControl(54, ref CPUFanSpeed);

                        // The same shift as the CPU fan: revert mode turns a raw 4 into 3, and
                        // normal mode keeps it at 4.
                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.CPUFan2Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.CPUFan2Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.CPUFan2Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.CPUFan2Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "26");
                    }
                }
                #endregion
                #region SYSFan1Control
                // System fans 1 to 4 are skipped when items 48 to 51 respectively report
                // non-empty, which pairs with the item 47 check on the CPU fan.
                if (sMB.SystemInfor(55, 0) != "" && sMB.SystemInfor(48, 0) == "")
                {
                    try
                    {
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(55);
                        i = sMB.getFanControl(55, ref CPUFanSpeed);

                        // The shift and the switch below give the same table as the CPU fan: 0→2,
                        // 1→1, 2→0, 3→3, 4→3 or 0.
                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.SYSFan1Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan1Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan1Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan1Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "27");
                    }
                }
                #endregion
                #region SYSFan2Control
                // System fan 2 pairs gate item 56 with item 49.
                if (sMB.SystemInfor(56, 0) != "" && sMB.SystemInfor(49, 0) == "")
                {
                    try
                    {
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(56);
                        i = sMB.getFanControl(56, ref CPUFanSpeed);

                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.SYSFan2Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan2Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan2Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan2Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "28");
                    }
                }
                #endregion
                #region SYSFan3Control
                // System fan 3 pairs gate item 57 with item 50.
                if (sMB.SystemInfor(57, 0) != "" && sMB.SystemInfor(50, 0) == "")
                {
                    try
                    {
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(57);
                        i = sMB.getFanControl(57, ref CPUFanSpeed);

                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.SYSFan3Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan3Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan3Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan3Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "29");
                    }
                }
                #endregion
                #region SYSFan4Control
                // System fan 4 pairs gate item 58 with item 51.
                if (sMB.SystemInfor(58, 0) != "" && sMB.SystemInfor(51, 0) == "")
                {
                    try
                    {
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(58);
                        i = sMB.getFanControl(58, ref CPUFanSpeed);

                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.SYSFan4Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan4Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan4Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan4Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "30");
                    }
                }
                #endregion
                #region SYSFan5Control
                // System fan 5 has no second item to check, like CPU fan 2.
                if (sMB.SystemInfor(59, 0) != "")
                {
                    try
                    {
                        CPUFanSpeed = 0;
                        bFanModeRevert = !sMB.GetFanMode(59);
                        i = sMB.getFanControl(59, ref CPUFanSpeed);

                        if (bFanModeRevert) i = ((i == 4) ? 3 : i + 1);
                        else i += ((i == 4) ? 0 : 1);

                        switch (i)
                        {
                            case 4:
                                gpSharedBlock.SYSFan5Control.dwData = 3;
                                break;
                            case 1:
                                gpSharedBlock.SYSFan5Control.dwData = 2;
                                break;
                            case 2:
                                gpSharedBlock.SYSFan5Control.dwData = 1;
                                break;
                            default:
                                gpSharedBlock.SYSFan5Control.dwData = 0;
                                break;
                        }
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "31");
                    }
                }
                #endregion
                #region LEDALL
                // Gated on item 60, the same item that gates the phase reading further down.
                if (sMB.SystemInfor(60, 0) != "")
                {
                    try
                    {
                        // tmp receives the BIOS LED setting on non-Intel boards.
                        string tmp;
                        // The vendor string decides which GPIO pins are enabled and read.
                        if (sMB.SystemInfor(128, 0) == "Intel")
                        {
                            // The pins are enabled before the read on every pass.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x05, 1);
                            // Any output above zero maps to 1; zero or below maps to 0.
                            gpSharedBlock.LEDAll.dwData = (uint)((Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x05, 1) > 0) ? 1 : 0);
                            // dwCurrentData mirrors dwData, so both fields carry the same LED
                            // state after each successful read.
                            gpSharedBlock.LEDAll.dwCurrentData = gpSharedBlock.LEDAll.dwData;
                        }
                        else
                        {
                            tmp = "";
                            bCheckBios = false;
                            // On other boards the BIOS LED setting is read first; a Disabled
                            // setting forces 0 without using the pin value.
                            tmp = sMB.GetBIOS("Motherboard LED Control", ref bCheckBios);
                            // The pins are enabled even when the setting turns out to be Disabled.
                            Class_PELRAVELSuperIOService.hw_enableGPIO(0x07, 0x07);
                            if (tmp == "Disabled") gpSharedBlock.LEDAll.dwData = 0;
                            else gpSharedBlock.LEDAll.dwData = (uint)((Class_PELRAVELSuperIOService.hw_getOutputGPIO(0x07, 0x07) > 0) ? 1 : 0);
                            // The mirror is copied in both outcomes, including the forced 0.
                            gpSharedBlock.LEDAll.dwCurrentData = gpSharedBlock.LEDAll.dwData;
                        }
                    }
                    catch
                    {
                        // Code 32 covers both vendor branches of the LED read.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "32");
                    }
                }
                #endregion
                #region CPUTemp
                // Temperatures, fan speeds and sensor voltages go into fData as floats, not as
                // list positions.
                if (sMB.SystemInfor(121, 0) != "")
                {
                    try
                    {
                        // CPU temperature comes straight from getTemp for item 121.
                        gpSharedBlock.CPUTemp.fData = sMB.getTemp(121);                        
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "33");
                    }
                }
                #endregion
                #region SYSTemp
                if (sMB.SystemInfor(122, 0) != "")
                {
                    try
                    {
                        // System temperature comes from item 122.
                        gpSharedBlock.SYSTemp.fData = sMB.getTemp(122);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "34");
                    }
                }
                #endregion
                #region NBTemp
                if (sMB.SystemInfor(123, 0) != "")
                {
                    try
                    {
                        // The temperature for item 123 goes into NBTemp.
                        gpSharedBlock.NBTemp.fData = sMB.getTemp(123);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "35");
                    }
                }
                #endregion
                #region CPUFan
                // The fan-speed reads gate on the same items, 53 to 59, as the control blocks but
                // without the extra 47 to 51 checks, so speeds are recorded even where control is
                // skipped.
                if (sMB.SystemInfor(53, 0) != "") 
                {
                    try
                    {
                        // Each fan has its own getter, and each is called with false.
                        gpSharedBlock.CPUFan.fData = sMB.getCPUFan(false);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "36");
                    }
                }
                #endregion
                #region CPUFan2
                if (sMB.SystemInfor(54, 0) != "")
                {
                    try
                    {
                        // CPU fan 2 speed, item 54.
                        gpSharedBlock.CPUFan2.fData = sMB.getCPUFan2(false);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "37");
                    }
                }
                #endregion
                #region SysFan1
                if (sMB.SystemInfor(55, 0) != "")
                {
                    try
                    {
                        // System fan 1 speed, item 55.
                        gpSharedBlock.SysFan1.fData = sMB.getSYSFan1(false);                        
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "38");
                    }
                }
                #endregion
                #region SysFan2
                if (sMB.SystemInfor(56, 0) != "")
                {
                    try
                    {
                        // System fan 2 speed, item 56.
                        gpSharedBlock.SysFan2.fData = sMB.getSYSFan2(false);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "39");
                    }
                }
                #endregion
                #region SysFan3
                if (sMB.SystemInfor(57, 0) != "")
                {
                    try
                    {
                        // System fan 3 speed, item 57.
                        gpSharedBlock.SysFan3.fData = sMB.getSYSFan3(false);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "40");
                    }
                }
                #endregion
                #region SysFan4
                if (sMB.SystemInfor(58, 0) != "")
                {
                    try
                    {
                        // System fan 4 speed, item 58.
                        gpSharedBlock.SysFan4.fData = sMB.getSYSFan4(false);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "41");
                    }
                }
                #endregion
                #region SysFan5
                if (sMB.SystemInfor(59, 0) != "")
                {
                    try
                    {
                        // System fan 5 speed, item 59.
                        gpSharedBlock.SysFan5.fData = sMB.getSYSFan5(false); 
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "42");
                    }
                }
                #endregion
                #region CPUSensorVolt
                // The gate is itself a reading. The voltage is fetched once to test for a value
                // above zero and again to store it, so the stored value comes from the second
                // call. A reading of zero or below leaves the old value.
                if (sMB.getCPUSensorVolt(true) > 0) 
                {
                    try
                    {                        
                        gpSharedBlock.CPUSensorVolt.fData = sMB.getCPUSensorVolt(true);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "43");
                    }
                }
                #endregion
                #region V33SensorVolt
                // Same two-call pattern for the rail named 33 in the getter.
                if (sMB.get33SensorVolt(true) > 0) 
                {
                    try
                    {                        
                        gpSharedBlock.V33SensorVolt.fData = sMB.get33SensorVolt(true);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "44");
                    }
                }
                #endregion
                #region V5SensorVolt
                // Same two-call pattern for the rail named 5 in the getter.
                if (sMB.get5SensorVolt(true) > 0)
                {
                    try
                    {                        
                        gpSharedBlock.V5SensorVolt.fData = sMB.get5SensorVolt(true);
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "45");
                    }
                }
                #endregion
                #region V12SensorVolt
                // Same two-call pattern for the rail named 12 in the getter.
                if (sMB.get12SensorVolt(true) > 0)
                {
                    try
                    {                        
                        gpSharedBlock.V12SensorVolt.fData = sMB.get12SensorVolt(true); 
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "46");
                    }
                }
                #endregion
                #region CPUPhase
                // Shares the item 60 gate with the LED block.
                if (sMB.SystemInfor(60, 0) != "")
                {
                    try
                    {
                        string tmp = "";
                        // The string that getPhase returns through tmp is discarded; only the
                        // float result is stored.
                        gpSharedBlock.CPUPhase.fData = sMB.getPhase(60, ref tmp);                        
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "47");
                    }
                }
                #endregion
                #region HMVol1
                // Two possible sources. Item 39 is preferred; when it is empty, item 8 is read
                // through the getVol overload that takes false. HMVol2 to HMVol4 use the same
                // pairing with items 40 to 42 and 9 to 11.
                if (sMB.SystemInfor(39, 0) != "" || sMB.SystemInfor(8, 0) != "")
                {
                    try
                    {
                        // i is set to 0 for whichever source is read; its value afterwards is not
                        // used.
                        i = 0;

                        if (sMB.SystemInfor(39, 0) != "")
                        {
                            // The float return is stored as the voltage; the ref index is ignored.
                            value = sMB.getVol(39, ref i);
                            gpSharedBlock.HMVol1.fData = value;
                        }
                        else if (sMB.SystemInfor(8, 0) != "")
                        {
                            float value1;                            
                            // The fallback items 8 to 11 are the same ones the Vol2 to Vol5 blocks
                            // read without false; there they give an index, here a float value.
                            value1 = sMB.getVol(8, ref i, false);
                            gpSharedBlock.HMVol1.fData = value1;
                        }

                    }
                    catch
                    {
                        // Codes 48 to 54 identify HMVol1 to HMVol7.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "48");
                    }
                }
                #endregion
                #region HMVol2
                // Item 40 is preferred, with item 9 as the fallback.
                if (sMB.SystemInfor(40, 0) != "" || sMB.SystemInfor(9, 0) != "")
                {
                    try
                    {
                        i = 0;

                        if (sMB.SystemInfor(40, 0) != "")
                        {
                            value = sMB.getVol(40, ref i);
                            gpSharedBlock.HMVol2.fData = value;
                        }
                        else if (sMB.SystemInfor(9, 0) != "")
                        {
                            float value1;
                            value1 = sMB.getVol(9, ref i, false);
                            gpSharedBlock.HMVol2.fData = value1;
                        }

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "49");
                    }
                }
                #endregion
                #region HMVol3
                // Item 41 is preferred, with item 10 as the fallback.
                if (sMB.SystemInfor(41, 0) != "" || sMB.SystemInfor(10, 0) != "")
                {
                    try
                    {
                        i = 0;

                        if (sMB.SystemInfor(41, 0) != "")
                        {
                            value = sMB.getVol(41, ref i);
                            gpSharedBlock.HMVol3.fData = value;
                        }
                        else if (sMB.SystemInfor(10, 0) != "")
                        {
                            float value1;
                            value1 = sMB.getVol(10, ref i, false);
                            gpSharedBlock.HMVol3.fData = value1;
                        }

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "50");
                    }
                }
                #endregion
                #region HMVol4
                // Item 42 is preferred, with item 11 as the fallback.
                if (sMB.SystemInfor(42, 0) != "" || sMB.SystemInfor(11, 0) != "")
                {
                    try
                    {
                        i = 0;

                        if (sMB.SystemInfor(42, 0) != "")
                        {
                            value = sMB.getVol(42, ref i);
                            gpSharedBlock.HMVol4.fData = value;
                        }
                        else if (sMB.SystemInfor(11, 0) != "")
                        {
                            float value1;
                            value1 = sMB.getVol(11, ref i, false);
                            gpSharedBlock.HMVol4.fData = value1;
                        }

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "51");
                    }
                }
                #endregion
                #region HMVol5
                // HMVol5 to HMVol7 have a single source each, items 43 to 45.
                if (sMB.SystemInfor(43, 0) != "")
                {
                    try
                    {
                        i = 0;
                        value = sMB.getVol(43, ref i);
                        gpSharedBlock.HMVol5.fData = value;

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "52");
                    }
                }
                #endregion
                #region HMVol6
                // Item 44 feeds HMVol6 and is read again by the PLL block below.
                if (sMB.SystemInfor(44, 0) != "")
                {
                    try
                    {
                        i = 0;
                        value = sMB.getVol(44, ref i);
                        gpSharedBlock.HMVol6.fData = value;

                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "53");
                    }
                }
                #endregion
                #region HMVol7
                // Item 45 feeds HMVol7.
                if (sMB.SystemInfor(45, 0) != "")
                {
                    try
                    {
                        i = 0;
                        value = sMB.getVol(45, ref i);
                        gpSharedBlock.HMVol7.fData = value;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "54");
                    }
                }
                #endregion
                #region CPUPLL
                // Reads item 44 again when its text contains PLL, so HMVol6 and CPUPLL both hold
                // separate reads of that item. An empty string gives -1 and skips the block.
                if ((sMB.SystemInfor(44, 0).IndexOf("PLL")) != -1)
                {
                    try
                    {
                        i = 0;
                        value = sMB.getVol(44, ref i);
                        gpSharedBlock.CPUPLL.fData = value;
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "55");
                    }
                }
                #endregion
                #region BCLKF
                // Same gate as the BCLK selection block; here the live clock is stored as a float
                // instead of as an FSB list position.
                if (sMB.SystemInfor(6, 0) != "")
                {
                    try
                    {
                        // getCPUClock is called with no argument here, as it is for curCPUClock,
                        // not with the false used in the X79 branch.
                        gpSharedBlock.BCLK.fData = (float)sMB.getCPUClock();
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "56");
                    }
                }
                #endregion
                #region CPURatioF
                // getCPUMutilper is called here without the false argument used in the CPU ratio
                // block, and the value goes straight into MCPURatio.
                if (sMB.SystemInfor(5 , 0) != "")
                {
                    try
                    {
                        gpSharedBlock.MCPURatio.fData = sMB.getCPUMutilper();
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "57");
                    }
                }
                #endregion
                #region RingRatioF
                if (sMB.SystemInfor(4 , 0) != "")
                {
                    try
                    {
                        // The ring multiplier is stored as a float beside the RingRatio selection
                        // read earlier.
                        gpSharedBlock.MRingRatio.fData = sMB.getRingMutilper();
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "58");
                    }
                }
                #endregion
                #region GPUFrequency
                if (sMB.SystemInfor(1, 0) != "")
                {
                    try
                    {
                        // Intel boards read the frequency only when fGPUFreq is above zero, while
                        // other vendors read it on every pass. The float is stored as is, whereas
                        // the graphics block turns the same call into a GPURatio position.
                        if (sMB.SystemInfor(128, 0) == "Intel")
                        {
                            if (fGPUFreq > 0)
                            {                                
                                i = 0;                             
                                gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref i);
                            }
                        }
                        else
                        {                            
                            i = 0;
                            gpSharedBlock.GPUFrequency.fData = sMB.getVol(1, ref i);
                        }                        
                    }
                    catch
                    {
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "59");
                    }
                }
                #endregion
                #region GetCurrentCoreFrequency
                // Skipped only when the vendor string is exactly AMD; any other text, including
                // empty, runs it.
                if (sMB.SystemInfor(128, 0) != "AMD")
                {
                    #region Common Definition
                    try
                    {
                        // Empties the previous list before the field is replaced with the list
                        // returned for CPUCore cores.
                        if (GetCurrentCoreFrequency != null && GetCurrentCoreFrequency.Count > 0) GetCurrentCoreFrequency.Clear();                        
                        // The returned list becomes the shared GetCurrentCoreFrequency field that
                        // the slots below read.
                        GetCurrentCoreFrequency = sMB.GetCurrentCoreFrequency(CPUCore);

                        // Each slot is filled only when CPUCore reaches that count: CPUCore 6
                        // fills slots 0 to 5 and leaves 6 to 31 untouched. The list must hold at
                        // least CPUCore entries. A shorter list throws at the first missing index
                        // after the earlier slots were written, and the catch writes code 60.
                        if (CPUCore >= 1)
                        {
                            gpSharedBlock.CPUCoreFrequency_0.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[0]);
                        }
                        if (CPUCore >= 2)
                        {
                            gpSharedBlock.CPUCoreFrequency_1.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[1]);
                        }
                        if (CPUCore >= 3)
                        {
                            gpSharedBlock.CPUCoreFrequency_2.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[2]);
                        }
                        if (CPUCore >= 4)
                        {
                            gpSharedBlock.CPUCoreFrequency_3.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[3]);
                        }
                        if (CPUCore >= 5)
                        {
                            gpSharedBlock.CPUCoreFrequency_4.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[4]);
                        }
                        if (CPUCore >= 6)
                        {
                            gpSharedBlock.CPUCoreFrequency_5.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[5]);
                        }
                        if (CPUCore >= 7)
                        {
                            gpSharedBlock.CPUCoreFrequency_6.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[6]);
                        }
                        if (CPUCore >= 8)
                        {
                            gpSharedBlock.CPUCoreFrequency_7.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[7]);
                        }
                        if (CPUCore >= 9)
                        {
                            gpSharedBlock.CPUCoreFrequency_8.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[8]);
                        }
                        if (CPUCore >= 10)
                        {
                            gpSharedBlock.CPUCoreFrequency_9.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[9]);
                        }
                        if (CPUCore >= 11)
                        {
                            gpSharedBlock.CPUCoreFrequency_10.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[10]);
                        }
                        if (CPUCore >= 12)
                        {
                            gpSharedBlock.CPUCoreFrequency_11.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[11]);
                        }
                        if (CPUCore >= 13)
                        {
                            gpSharedBlock.CPUCoreFrequency_12.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[12]);
                        }
                        if (CPUCore >= 14)
                        {
                            gpSharedBlock.CPUCoreFrequency_13.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[13]);
                        }
                        if (CPUCore >= 15)
                        {
                            gpSharedBlock.CPUCoreFrequency_14.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[14]);
                        }
                        if (CPUCore >= 16)
                        {
                            gpSharedBlock.CPUCoreFrequency_15.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[15]);
                        }
                        if (CPUCore >= 17)
                        {
                            gpSharedBlock.CPUCoreFrequency_16.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[16]);
                        }
                        if (CPUCore >= 18)
                        {
                            gpSharedBlock.CPUCoreFrequency_17.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[17]);
                        }
                        if (CPUCore >= 19)
                        {
                            gpSharedBlock.CPUCoreFrequency_18.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[18]);
                        }
                        if (CPUCore >= 20)
                        {
                            gpSharedBlock.CPUCoreFrequency_19.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[19]);
                        }
                        if (CPUCore >= 21)
                        {
                            gpSharedBlock.CPUCoreFrequency_20.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[20]);
                        }
                        if (CPUCore >= 22)
                        {
                            gpSharedBlock.CPUCoreFrequency_21.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[21]);
                        }
                        if (CPUCore >= 23)
                        {
                            gpSharedBlock.CPUCoreFrequency_22.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[22]);
                        }
                        if (CPUCore >= 24)
                        {
                            gpSharedBlock.CPUCoreFrequency_23.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[23]);
                        }
                        if (CPUCore >= 25)
                        {
                            gpSharedBlock.CPUCoreFrequency_24.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[24]);
                        }
                        if (CPUCore >= 26)
                        {
                            gpSharedBlock.CPUCoreFrequency_25.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[25]);
                        }
                        if (CPUCore >= 27)
                        {
                            gpSharedBlock.CPUCoreFrequency_26.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[26]);
                        }
                        if (CPUCore >= 28)
                        {
                            gpSharedBlock.CPUCoreFrequency_27.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[27]);
                        }
                        if (CPUCore >= 29)
                        {
                            gpSharedBlock.CPUCoreFrequency_28.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[28]);
                        }
                        if (CPUCore >= 30)
                        {
                            gpSharedBlock.CPUCoreFrequency_29.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[29]);
                        }
                        if (CPUCore >= 31)
                        {
                            gpSharedBlock.CPUCoreFrequency_30.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[30]);
                        }
                        if (CPUCore >= 32)
                        {
                            // This is the last slot, so cores beyond 32 are not copied.
                            gpSharedBlock.CPUCoreFrequency_31.fData = (float)Convert.ToDouble(GetCurrentCoreFrequency[31]);
                        }
                    }
                    catch
                    {
                        // Code 60 covers the list fetch and every slot copy.
                        read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "60");
                    }
                    #endregion
                }
                #endregion
                
                // Publishes the whole block in one copy after all readings, so the mapped memory
                // changes once per pass.
                try
                {
                    // Copies the managed block into the unmanaged memory at m_pMapAddr; true makes
                    // the marshaler free any unmanaged sub-structures held by the destination
                    // before it overwrites them.
                    Marshal.StructureToPtr(gpSharedBlock, m_pMapAddr, true);
                }
                catch (ArgumentException)
                {
                    // Only ArgumentException is handled here; any other exception from the copy
                    // leaves DoWork.
                    read_INI.IniWriteValue("MSICCRS", "HWMT_ERROR", "61");
                }
                // A thread joining itself cannot complete, so this blocks for 3000 ms while still
                // pumping COM and SendMessage. The pass interval is therefore three seconds plus
                // the time the readings take.
                Thread.CurrentThread.Join(3000);

                // Checked only after the wait, so a stop takes effect after at most one more full
                // pass and wait; the last snapshot is written before the close.
                if (MOTHERBOARD_VARIABLE.bsidewindow)
                {
                    // The break follows the close directly, so nothing writes to m_pMapAddr
                    // afterwards.
                    CloseSharedMemeory();
                    break;
                }
            }  
        }
        #endregion
    }
}
