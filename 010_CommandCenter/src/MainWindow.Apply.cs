/*
 * Applies the settings the user has changed on the current tab to the hardware through the mb
 * object, but only when at least one change flag or moved control is pending. The branch for
 * CurrentPage reads values from that page's sliders and labels, compares them with the cached
 * CurrentSetting slots and calls into mb only for values that differ or were touched. Each page
 * then saves its own .mw file and hides it, and every change flag and control's move flag is
 * cleared. The last block runs on every call: if a reset or reboot flag is set, it may write BIOS
 * settings, wait for them to take effect and ask the user to restart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Resources;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.ServiceProcess;

using VersionApp;
using CommandCenter.Class;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
       
        //設定
        public void Apply()
        {
            // Any press flag or moved control in this list lets the apply work run; otherwise
            // control goes straight to the reboot check at the end. The fan blocks below test
            // bPressStatus[13] and [14], which are not in this list, so a fan percentage is
            // applied only when one of these flags, such as a fan dial move, is also set.
            if (  //五個Combo
                bPressStatus[16] || bPressStatus[17] || bPressStatus[18] || bPressStatus[21] || bPressStatus[20] || bPressStatus[15] ||
                bCPURatioDefault || //Protection Default
                manualcircle_CPUFan.getbMove() || manualcircle_CPUFan2.getbMove() ||
                manualcircle_CPUVoltage.getbMove() ||  scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove() || //Manual
                scrollnumber_Ratio.getbMove() || scrollnumber_Baseclk.getbMove() || scrollnumber2_GPU_Frequency.getbMove() || scrollnumber2_GPU_Voltage.getbMove() || bChangeRatioBlck)//Manual Adjustment
            {
                // The wait cursor stays on for the whole page update and is cleared with the other
                // flags after all page branches finish.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;



                //CPU1 Page-----------------Base Clk
                if (CurrentPage == TagPage.CPU1)
                {
                    // Base clock is applied only when SystemInfor slot 6 reports a non-empty
                    // string; an empty string means the control has nothing to drive.
                    if (mb.SystemInfor(6, 0) != "")
                    {
                        int value = 0;
                        // GetValue returns the display text that is sent to the hardware and fills
                        // value with the integer kept in the CurrentSetting cache.
                        string RuturnValue = scrollnumber_Baseclk.GetValue(ref value);


                        // The clock is sent when the cached integer in slot 10 differs or the
                        // slider was moved. Because of the move check, dragging away and back to
                        // the same value still re-sends it.
                        if ((int)CurrentSetting[10] != value || scrollnumber_Baseclk.getbMove())
                        {

                            // The boolean result from setCPUClock replaces bresetPC, so a
                            // successful earlier reset request can be cleared here. The final
                            // block reads this flag to decide whether to write the BIOS and offer
                            // a restart.
                            bresetPC = mb.setCPUClock(Convert.ToDouble(RuturnValue), "");
                            // Slot 10 of CurrentSetting caches the base clock as the slider's
                            // integer value, not as the parsed text.
                            CurrentSetting[10] = value;

                        }

                    }
                }


                //CPU1 Page-----------------Ratio
                if (CurrentPage == TagPage.CPU1)
                {
                    // Ratio handling runs only when SystemInfor slot 5 is non-empty.
                    if (mb.SystemInfor(5, 0) != "")
                    {
                        // A pending default request takes priority. Because the slider branch is
                        // an else-if, a moved ratio slider is ignored on the same call when the
                        // default flag is set.
                        if (bCPURatioDefault)
                        {

                            // The default is not sent to the hardware directly. It is written as a
                            // request into the CPU config file under the Command Center folder.
                            CommandCenter.Class.Class_INI cpc = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\MSICPU.cfg");
                            // DefaultCPURatio is "1" unless SystemInfor(128, 0) returns the vendor
                            // string tested here. In that case core 0's cached ratio is written
                            // with one decimal, so a cached 36 becomes "36.0".
                            cpc.IniWriteValue("SETVALUE", "DefaultCPURatio", mb.SystemInfor(128, 0) != "AMD" ? "1" : CurrentSetting[0].ToString("0.0"));
                            // REQ_RATIO set to "on" marks the written default as a pending request
                            // in the same SETVALUE section.
                            cpc.IniWriteValue("SETVALUE", "REQ_RATIO", "on");


                            // For the same vendor string, CMOS function 4 is also called with 1,
                            // on this path and again after a select-all ratio change below.
                            if (mb.SystemInfor(128, 0) == "AMD")
                                mb.setCMOSFunc(4, 1);

                            // The flag is also cleared in the reset list at the end. Clearing it
                            // here keeps it off even for the rest of this call.
                            bCPURatioDefault = false;



                        }
                        else if (scrollnumber_Ratio.getbMove())
                        {

                            int value = 0;
                            string RuturnValue = scrollnumber_Ratio.GetValue(ref value);

                            //SB IB
                            if (mb.sCPU.IndexOf("Sandy") > -1 || mb.sCPU.IndexOf("IvyBridge") > -1 || mb.SystemInfor(129, 0).IndexOf("X79") != -1)
                            {
                                // For the CPU and chipset names tested just above, the default
                                // turbo ratios are read into a list, and only its first element is
                                // used as the limit.
                                List<int> list_ratio = new List<int>();
                                mb.getDefaultCPUTurboRatio(ref list_ratio);
                                // The requested ratio is truncated before comparing, so 39.5
                                // against a first default of 38 compares 39 > 38 and takes the
                                // BIOS check. This relies on getDefaultCPUTurboRatio leaving at
                                // least one entry.
                                if ((int)Convert.ToDouble(RuturnValue) > list_ratio[0])
                                {
                                    bool bCanUse = false;
                                    // Reads the current text of the BIOS option that allows ratio
                                    // changes from the OS. Only the returned string is used below.
                                    string sRatioLimit = mb.GetBIOS("Adjust CPU Ratio in OS", ref bCanUse);
                                    // When the option text does not contain "Enabled", the ratio
                                    // is not applied now. Instead, the final block sets that BIOS
                                    // option to Enabled and asks for a restart.
                                    brebootPCforRatio = (sRatioLimit.IndexOf("Enabled") == -1);
                                }
                            }

                            // This also skips the apply when brebootPCforRatio is still true from
                            // an earlier call whose restart was not yet answered, since the flag
                            // is cleared only when the user declines.
                            if (!brebootPCforRatio)
                            {
                                // With every core selected, all cores get the same ratio.
                                // Otherwise only the cores the user pressed are changed.
                                if (cpuFreq.bSelectAllChk)
                                {
                                    CommandCenter.Class.Class_INI comcfg = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");

                                    // For the two CPU names tested here, the per-core list API is
                                    // used even when all cores share one ratio.
                                    if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                                    {
                                        //新的API
                                        List<float> CPU_List = new List<float>();


                                        // Marks every core as selected in the frequency panel so
                                        // the UI matches the all-cores apply.
                                        cpuFreq.SetCheckAll_Select(true);
                                        // Each core's cache slot holds the full parsed value, so
                                        // "35.5" is stored as 35.5 and shown as "x35.5".
                                        for (int i = 0; i < CoreNo; i++)
                                        {
                                            CurrentSetting[i] = (float)Convert.ToDouble(RuturnValue);
                                            CPU_List.Add((float)CurrentSetting[i]);
                                            cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                                        }

                                        // All core ratios go to the hardware in one call, in core
                                        // index order.
                                        mb.setCoreCPUMutilper(CPU_List);
                                    }
                                    else
                                    {
                                        // Other CPUs take a single multiplier for all cores, with
                                        // the flag set to true. The loop that follows only updates
                                        // the cache and the core labels.
                                        mb.setCPUMutilper((float)Convert.ToDouble(RuturnValue), true);
                                        for (int i = 0; i < CoreNo; i++)
                                        {
                                            CurrentSetting[i] = (float)Convert.ToDouble(RuturnValue);
                                            cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                                        }
                                    }

                                    // Same vendor-specific CMOS call as on the default path, made
                                    // after the new ratio is sent.
                                    if (mb.SystemInfor(128, 0) == "AMD")
                                        mb.setCMOSFunc(4, 1);
                                }
                                else
                                {
                                    CommandCenter.Class.Class_INI comcfg = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");

                                    // Walks every core but changes only those the user pressed.
                                    // Several pressed cores are handled in index order, so later
                                    // cores' clamping runs after earlier ones.
                                    for (int i = 0; i < CoreNo; i++)
                                    {
                                        if (cpuFreq.list_core[i].bCPUCore_Pressed)
                                        {
                                            // This path truncates to a whole number: "35.5" is
                                            // cached as 35, unlike the select-all path, which
                                            // keeps 35.5.
                                            CurrentSetting[i] = (int)Convert.ToDouble(RuturnValue);
                                            // For these two CPU names, the ten slots 0 to 9 are
                                            // kept non-increasing by core index. Lower-indexed
                                            // cores are raised to at least the changed core, and
                                            // higher-indexed cores are lowered to at most it.
                                            // Cores above index 9 are not clamped.
                                            if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell") || MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                                            {
                                                ///MAX Protect Max Min
                                                switch (i)
                                                {
                                                    // Core 0 changed: every other core above it is
                                                    // lowered. For example, setting core 0 to 36 when
                                                    // core 5 holds 40 makes core 5 36. Each left side is
                                                    // truncated first, so 36.5 against 36 compares 36 >
                                                    // 36 and is left as is.
                                                    case 0:
                                                        if ((int)CurrentSetting[1] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[2] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[3] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[0];
                                                        }

                                                        if ((int)CurrentSetting[4] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[5] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[0];
                                                        }

                                                        if ((int)CurrentSetting[7] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[8] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[0];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[0])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[0];
                                                        }
                                                        break;
                                                    // Core 1 changed: core 0 is raised if it is lower,
                                                    // and cores 2 to 9 are lowered if they are higher.
                                                    // For example, cores [38, 38, 38, ...] with core 1
                                                    // set to 40 become [40, 40, 38, ...].
                                                    case 1:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[1])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[2] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[3] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[1];
                                                        }

                                                        if ((int)CurrentSetting[4] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[5] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[1];
                                                        }

                                                        if ((int)CurrentSetting[7] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[8] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[1];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[1])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[1];
                                                        }
                                                        break;
                                                    // Core 2 changed: cores 0 and 1 are raised to it,
                                                    // and cores 3 to 9 are capped at it. With cores 0
                                                    // and 3 both pressed at 40, core 0 first caps the
                                                    // others at 40, then core 3 raises cores 1 and 2 to
                                                    // 40 if they are lower.
                                                    case 2:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[2])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[2])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[3] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[2];
                                                        }

                                                        if ((int)CurrentSetting[4] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[5] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[2];
                                                        }

                                                        if ((int)CurrentSetting[7] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[8] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[2];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[2])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[2];
                                                        }
                                                        break;
                                                    // Core 3 changed: cores 0 to 2 are raised to at
                                                    // least its ratio, and cores 4 to 9 are lowered to
                                                    // at most it.
                                                    case 3:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[3])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[3])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[3])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[3];
                                                        }

                                                        if ((int)CurrentSetting[4] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[5] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[3];
                                                        }

                                                        if ((int)CurrentSetting[7] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[8] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[3];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[3])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[3];
                                                        }
                                                        break;
                                                    // Core 4 changed: cores 0 to 3 are raised to at
                                                    // least its ratio, and cores 5 to 9 are capped at
                                                    // it.
                                                    case 4:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[4])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[4])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[4])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[4])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[4];
                                                        }

                                                        if ((int)CurrentSetting[5] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[7] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[4];
                                                        }

                                                        if ((int)CurrentSetting[8] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[4];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[4])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[4];
                                                        }
                                                        break;
                                                    // Core 5 changed: cores 0 to 4 are raised to at
                                                    // least its ratio, and cores 6 to 9 are capped at
                                                    // it.
                                                    case 5:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[5];
                                                        }

                                                        if ((int)CurrentSetting[4] < CurrentSetting[5])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[6] > CurrentSetting[5])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[7] > CurrentSetting[5])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[5];
                                                        }

                                                        if ((int)CurrentSetting[8] > CurrentSetting[5])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[5];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[5])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[5];
                                                        }
                                                        break;
                                                    // Core 6 changed: cores 0 to 5 are raised to at
                                                    // least its ratio, and cores 7 to 9 are capped at
                                                    // it.
                                                    case 6:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[6];
                                                        }

                                                        if ((int)CurrentSetting[4] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[5] < CurrentSetting[6])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[7] > CurrentSetting[6])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[6];
                                                        }

                                                        if ((int)CurrentSetting[8] > CurrentSetting[6])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[6];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[6])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[6];
                                                        }
                                                        break;
                                                    // Core 7 changed: cores 0 to 6 are raised to at
                                                    // least its ratio, and cores 8 and 9 are capped at
                                                    // it.
                                                    case 7:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[7];
                                                        }

                                                        if ((int)CurrentSetting[4] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[5] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[6] < CurrentSetting[7])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[7];
                                                        }

                                                        if ((int)CurrentSetting[8] > CurrentSetting[7])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[7];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[7])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[7];
                                                        }
                                                        break;
                                                    // Core 8 changed: cores 0 to 7 are raised to at
                                                    // least its ratio, and only core 9 can be lowered.
                                                    case 8:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[8];
                                                        }

                                                        if ((int)CurrentSetting[4] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[5] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[6] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[8];
                                                        }

                                                        if ((int)CurrentSetting[7] < CurrentSetting[8])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[8];
                                                        }
                                                        if ((int)CurrentSetting[9] > CurrentSetting[8])
                                                        {
                                                            CurrentSetting[9] = CurrentSetting[8];
                                                        }
                                                        break;
                                                    // Core 9 changed: it is the last clamped slot, so
                                                    // cores 0 to 8 can only be raised, never lowered.
                                                    case 9:
                                                        if ((int)CurrentSetting[0] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[0] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[1] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[1] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[2] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[2] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[3] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[3] = CurrentSetting[9];
                                                        }

                                                        if ((int)CurrentSetting[4] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[4] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[5] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[5] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[6] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[6] = CurrentSetting[9];
                                                        }

                                                        if ((int)CurrentSetting[7] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[7] = CurrentSetting[9];
                                                        }
                                                        if ((int)CurrentSetting[8] < CurrentSetting[9])
                                                        {
                                                            CurrentSetting[8] = CurrentSetting[9];
                                                        }
                                                        break;

                                                }
                                            }
                                        }
                                    }


                                    // The list covers every core, including unchanged ones and any
                                    // raised or lowered by clamping, so the hardware gets the full
                                    // set in one call and the labels show the clamped values.
                                    List<float> CPU_List = new List<float>();
                                    for (int i = 0; i < CoreNo; i++)
                                    {
                                        CPU_List.Add((float)CurrentSetting[i]);
                                        cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                                    }
                                    mb.setCoreCPUMutilper(CPU_List);

                                    // The advanced voltage view, when it exists, is reset after a
                                    // ratio change so it reflects values that may have changed.
                                    if (Ad_Voltage != null)
                                        Ad_Voltage.ResetVoltage();
                                }
                            }
                        }
                    }


                    //Fan Control
                    if (!bPressStatus[2])
                    {
                        // The CPU1 fan apply runs only when bPressStatus[2] is false, and it uses
                        // the fan selected by SelectCPUFan, 1 or 2.
                        if (SelectCPUFan == 1)
                        {
                            if (bPressStatus[13])
                            {
                                // The label text must contain a percent sign. The number before it
                                // picks a fan level: 100, 75, 50 and 25 map to modes 0, 1, 2 and
                                // 3. Any other percentage sends nothing, though the save call
                                // below still runs.
                                switch ((int)Convert.ToDouble(label_ManualPercentage.Content.ToString().Substring(0, label_ManualPercentage.Content.ToString().IndexOf("%"))))
                                {
                                    // FanSpeedValue records the percentage that SaveFanValue then
                                    // persists.
                                    case 100: mb.setFanControl((int)MB_Value.CPUFan_FX5, 0); FanSpeedValue = 100; break;
                                    case 75: mb.setFanControl((int)MB_Value.CPUFan_FX5, 1); FanSpeedValue = 75; break;
                                    case 50: mb.setFanControl((int)MB_Value.CPUFan_FX5, 2); FanSpeedValue = 50; break;
                                    case 25: mb.setFanControl((int)MB_Value.CPUFan_FX5, 3); FanSpeedValue = 25; break;
                                }
                                // Runs whether or not a case matched, so an unmatched percentage
                                // saves the previous FanSpeedValue.
                                SaveFanValue();
                            }

                        }
                        if (SelectCPUFan == 2)
                        {

                            if (bPressStatus[14])
                            {
                                // The second fan is driven only when SystemInfor slot 54 lists a
                                // second CPU fan. The save below runs either way.
                                if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
                                {
                                    // Same percentage-to-mode mapping as the first fan, applied to
                                    // the second fan's register and FanSpeedValue2.
                                    switch ((int)Convert.ToDouble(label_ManualPercentage2.Content.ToString().Substring(0, label_ManualPercentage2.Content.ToString().IndexOf("%"))))
                                    {
                                        case 100: mb.setFanControl((int)MB_Value.Fan2_FX, 0); FanSpeedValue2 = 100; break;
                                        case 75: mb.setFanControl((int)MB_Value.Fan2_FX, 1); FanSpeedValue2 = 75; break;
                                        case 50: mb.setFanControl((int)MB_Value.Fan2_FX, 2); FanSpeedValue2 = 50; break;
                                        case 25: mb.setFanControl((int)MB_Value.Fan2_FX, 3); FanSpeedValue2 = 25; break;
                                    }

                                }
                                SaveFanValue2();
                            }
                        }

                    }


                    // Persists the CPU1 page values and then hides the file. File.SetAttributes
                    // replaces the file's attribute set with Hidden alone.
                    SaveCPU1();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU1.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\CPU1.mw", FileAttributes.Hidden);
                }




                //CPU2 Page------------------------Voltage
                if (CurrentPage == TagPage.CPU2)
                {

                    //Fan Control
                    if (SelectCPUFan == 1)
                    {
                        // On this page the fan apply is not gated by bPressStatus[2], unlike on
                        // CPU1. The percentage-to-mode mapping is the same: 100, 75, 50 and 25 map
                        // to modes 0 to 3.
                        if (bPressStatus[13])
                        {
                            switch ((int)Convert.ToDouble(label_ManualPercentage.Content.ToString().Substring(0, label_ManualPercentage.Content.ToString().IndexOf("%"))))
                            {
                                case 100: mb.setFanControl((int)MB_Value.CPUFan_FX5, 0); FanSpeedValue = 100; break;
                                case 75: mb.setFanControl((int)MB_Value.CPUFan_FX5, 1); FanSpeedValue = 75; break;
                                case 50: mb.setFanControl((int)MB_Value.CPUFan_FX5, 2); FanSpeedValue = 50; break;
                                case 25: mb.setFanControl((int)MB_Value.CPUFan_FX5, 3); FanSpeedValue = 25; break;
                            }
                            // Saves the first fan's percentage even when no case matched.
                            SaveFanValue();
                        }

                    }
                    if (SelectCPUFan == 2)
                    {

                        if (bPressStatus[14])
                        {
                            // The second fan is sent only when slot 54 lists it; FanSpeedValue2 is
                            // saved in either case.
                            if (mb.SystemInfor(54, 0).IndexOf("CPU Fan 2") != -1)
                            {
                                switch ((int)Convert.ToDouble(label_ManualPercentage2.Content.ToString().Substring(0, label_ManualPercentage2.Content.ToString().IndexOf("%"))))
                                {
                                    case 100: mb.setFanControl((int)MB_Value.Fan2_FX, 0); FanSpeedValue2 = 100; break;
                                    case 75: mb.setFanControl((int)MB_Value.Fan2_FX, 1); FanSpeedValue2 = 75; break;
                                    case 50: mb.setFanControl((int)MB_Value.Fan2_FX, 2); FanSpeedValue2 = 50; break;
                                    case 25: mb.setFanControl((int)MB_Value.Fan2_FX, 3); FanSpeedValue2 = 25; break;
                                }

                            }
                            SaveFanValue2();
                        }
                    }



                    // CPU core voltage on this page is applied only when bPressStatus[2] is false
                    // and the voltage was changed or its dial moved.
                    if (!bPressStatus[2])
                    {
                        if (bPressStatus[17] || manualcircle_CPUVoltage.getbMove())
                        {
                            // The label holds either "Auto" or a numeric voltage; the snapping
                            // below depends on which.
                            string sCPUVol = label_ManualCPUVoltage.Content.ToString();

                            List<string> list_vol = new List<string>();
                            // The voltage channel is found by name, and the name depends on
                            // whether SystemInfor(128, 0) equals the vendor string tested here.
                            string Name = "CPU Core Voltage";
                            if (mb.SystemInfor(128, 0) == "AMD") Name = "CPU Voltage";
                            int countnumber = -1;
                            // Slots 7 to 23 of SystemInfor hold channel names. The first slot
                            // whose name matches becomes the channel number passed to getVolCount
                            // and setVol. If none matches, countnumber stays -1 and nothing is
                            // applied.
                            for (int Count = 7; Count <= 23; Count++)
                            {
                                if (Name == mb.SystemInfor(Count, 0))
                                {
                                    countnumber = Count;
                                    break;
                                }
                            }
                            if (countnumber != -1)
                            {
                                // Fills list_vol with the channel's selectable voltages as
                                // strings. The index of an entry in this list is what setVol
                                // takes.
                                mb.getVolCount(countnumber, ref list_vol);
                                // A numeric label snaps to the closest list entry. For "1.205"
                                // with entries "1.200" and "1.210", both differ by 0.005; OrderBy
                                // keeps list order on ties, so "1.200" wins. "Auto" passes through
                                // unchanged.
                                string s = sCPUVol != "Auto" ? list_vol.OrderBy(x => Math.Abs(Convert.ToDouble(x) - Convert.ToDouble(sCPUVol))).First() : sCPUVol;


                                string RuturnValue = s;
                                // IndexVol is the position of the snapped string in list_vol. Here
                                // it is used as found; the CPU3 page substitutes the channel
                                // default when it is -1.
                                int IndexVol = list_vol.IndexOf(RuturnValue);
                                // Slot 11 caches the last CPU voltage index sent, so an unchanged
                                // index is not re-sent.
                                if ((int)CurrentSetting[11] != IndexVol)
                                {
                                    mb.setVol(countnumber, IndexVol);
                                    CurrentSetting[11] = IndexVol;
                                }

                                // The voltage view is refreshed whenever a channel was found, even
                                // if the index was unchanged.
                                if (Ad_Voltage != null)
                                    Ad_Voltage.ResetVoltage();
                            }
                        }

                    }

                    // This page saves both the CPU1 and CPU3 files and hides each one that exists.
                    SaveCPU1();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU1.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\CPU1.mw", FileAttributes.Hidden);

                    SaveCPU3();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU3.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\CPU3.mw", FileAttributes.Hidden);
                }


                //CPU3 Page
                if (CurrentPage == TagPage.CPU3)
                {
                    // Set when any voltage channel was found and handled. It decides whether the
                    // voltage view is refreshed once at the end of this page.
                    bool bSaveSomething = false;
                    #region CPU Voltage
                    // CPU voltage on this page is not gated by bPressStatus[2]; only the DRAM part
                    // below is.
                    if (bPressStatus[17] || manualcircle_CPUVoltage.getbMove())
                    {
                        string sCPUVol = label_ManualCPUVoltage.Content.ToString();

                        List<string> list_vol = new List<string>();
                        string Name = "CPU Core Voltage";
                        if (mb.SystemInfor(128, 0) == "AMD") Name = "CPU Voltage";
                        int countnumber = -1;
                        for (int Count = 7; Count <= 23; Count++)
                        {
                            if (Name == mb.SystemInfor(Count, 0))
                            {
                                countnumber = Count;
                                break;
                            }
                        }
                        if (countnumber != -1)
                        {
                            mb.getVolCount(countnumber, ref list_vol);
                            // Same nearest-entry snapping as on CPU2: a numeric label picks the
                            // closest list entry, with ties going to the earlier entry, and "Auto"
                            // is kept as text.
                            string s = sCPUVol != "Auto" ? list_vol.OrderBy(x => Math.Abs(Convert.ToDouble(x) - Convert.ToDouble(sCPUVol))).First() : sCPUVol;

                            
                            string RuturnValue = s;
                            int IndexVol = list_vol.IndexOf(RuturnValue);
                            // "Auto", or any text not in the list, gives -1. That is replaced with
                            // the channel's default index, so an "Auto" choice sends the default.
                            if (IndexVol == -1)
                                IndexVol = (int)mb.getVolDefault(countnumber);
                            // Only a change of the cached index in slot 11 reaches the hardware,
                            // but a found channel still marks the page as changed.
                            if ((int)CurrentSetting[11] != IndexVol)
                            {
                                mb.setVol(countnumber, IndexVol);
                                CurrentSetting[11] = IndexVol;
                            }
                            bSaveSomething = true;
                        }
                    }
                    #endregion

                    #region DRAM Voltage
                    // DRAM voltage here is skipped while bPressStatus[2] is set, while the DRAM
                    // page applies it without that check.
                    if (!bPressStatus[2])
                    {
                        if (bPressStatus[18] || scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove())
                        {
                            // The first DRAM channel's name depends on whether SystemInfor(129, 0)
                            // contains either of the two chipset strings tested, otherwise it is
                            // the plain DRAM name.
                            string Name = mb.SystemInfor(129, 0).IndexOf("X79") != -1 ? "DDR CH_A/B Voltage" : mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_A/B (V)" : "DRAM Voltage";
                            // Zero marks not found here, which works because the searched slots
                            // start at 7.
                            int countnumber = 0;
                            for (int Count = 7; Count <= 23; Count++)
                            {
                                if (Name == mb.SystemInfor(Count, 0))
                                {
                                    countnumber = Count;
                                    break;
                                }
                            }
                            if (countnumber > 0)
                            {
                                int value = 0;
                                // For DRAM, the returned text is ignored and the slider's integer
                                // fills value. That integer is passed to setVol as the voltage
                                // index.
                                scrollnumber2_DRAM_Voltage.GetValue(ref value);

                                // Slot 12 caches the first DRAM channel's index, and only a change
                                // is sent.
                                if ((int)CurrentSetting[12] != value)
                                {
                                    mb.setVol(countnumber, value);
                                    CurrentSetting[12] = value;
                                }
                                bSaveSomething = true;
                            }
                            // With either chipset string present, a second channel pair is looked
                            // up and driven from the second DRAM slider.
                            if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                            {
                                // The second pair's name is chosen by the same chipset strings,
                                // with their order of checks reversed compared to the first name.
                                Name = mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                                countnumber = 0;
                                for (int Count = 7; Count <= 23; Count++)
                                {
                                    if (Name == mb.SystemInfor(Count, 0))
                                    {
                                        countnumber = Count;
                                        break;
                                    }
                                }
                                if (countnumber > 0)
                                {
                                    int value = 0;
                                    // The second DRAM slider's integer is compared with slot 13
                                    // and sent to the second channel.
                                    scrollnumber2_DRAM_2_Voltage.GetValue(ref value);

                                    if ((int)CurrentSetting[13] != value)
                                    {
                                        mb.setVol(countnumber, value);
                                        CurrentSetting[13] = value;
                                    }
                                    bSaveSomething = true;
                                }
                            }
                        }
                    }
                    #endregion
                    // The voltage view is reset once, after all channels on the page, only if at
                    // least one channel was found.
                    if (bSaveSomething)
                        if (Ad_Voltage != null)
                            Ad_Voltage.ResetVoltage();
                    // CPU3 values are saved and the file hidden on every apply from this page,
                    // whether or not a voltage was sent.
                    SaveCPU3();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\CPU3.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\CPU3.mw", FileAttributes.Hidden);
                }




                //DRAM Tag-----------------
                if (CurrentPage == TagPage.DRAM)
                {
                    // The DRAM page repeats the DRAM voltage logic from CPU3 without the
                    // bPressStatus[2] gate, and adds graphics frequency and voltage, which are
                    // gated.
                    bool bSaveSomething = false;
                    #region DRAM Voltage
                    // Runs on the DRAM press flag or either DRAM slider move, using the same
                    // channel names, slots 12 and 13 and sentinel 0 as on CPU3.
                    if (bPressStatus[18] || scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove())
                    {
                        string Name = mb.SystemInfor(129, 0).IndexOf("X79") != -1 ? "DDR CH_A/B Voltage" : mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_A/B (V)" : "DRAM Voltage";
                        int countnumber = 0;
                        for (int Count = 7; Count <= 23; Count++)
                        {
                            if (Name == mb.SystemInfor(Count, 0))
                            {
                                countnumber = Count;
                                break;
                            }
                        }
                        if (countnumber > 0)
                        {
                            int value = 0;
                            scrollnumber2_DRAM_Voltage.GetValue(ref value);

                            if ((int)CurrentSetting[12] != value)
                            {
                                mb.setVol(countnumber, value);
                                CurrentSetting[12] = value;
                            }
                            bSaveSomething = true;
                        }
                        // The second channel pair is handled only when one of the two chipset
                        // strings is present.
                        if (mb.SystemInfor(129, 0).IndexOf("X79") != -1 || mb.SystemInfor(129, 0).IndexOf("X99") != -1)
                        {
                            Name = mb.SystemInfor(129, 0).IndexOf("X99") != -1 ? "DRAM CH_C/D (V)" : "DDR CH_C/D Voltage";
                            countnumber = 0;
                            for (int Count = 7; Count <= 23; Count++)
                            {
                                if (Name == mb.SystemInfor(Count, 0))
                                {
                                    countnumber = Count;
                                    break;
                                }
                            }
                            if (countnumber > 0)
                            {
                                int value = 0;
                                scrollnumber2_DRAM_2_Voltage.GetValue(ref value);

                                if ((int)CurrentSetting[13] != value)
                                {
                                    mb.setVol(countnumber, value);
                                    CurrentSetting[13] = value;
                                }
                                bSaveSomething = true;
                            }
                        }
                    }
                    #endregion
                    #region GPGPU
                    // Graphics frequency and voltage are skipped while bPressStatus[2] is set; on
                    // the GPU page they are not.
                    if (!bPressStatus[2])
                    {
                        if (bPressStatus[21] || scrollnumber2_GPU_Frequency.getbMove())
                        {
                            // Graphics frequency is applied only when SystemInfor slot 1 contains
                            // the character "1".
                            if (mb.SystemInfor(1, 0).IndexOf("1") != -1)
                            {
                                int value = 0;
                                string RuturnValue = scrollnumber2_GPU_Frequency.GetValue(ref value);
                                // The slider text is parsed as a double; the integer filled into
                                // value is what slot 15 caches.
                                double dvalue = Convert.ToDouble(RuturnValue);
                                if ((int)CurrentSetting[15] != value)
                                {
                                    // The frequency goes to CMOS function 2 as a byte, so a
                                    // fractional part is dropped: 12.5 is sent as 12.
                                    mb.setCMOSFunc(2, (byte)dvalue);
                                    CurrentSetting[15] = value;
                                    // A changed graphics frequency needs a restart. On this page
                                    // the final block handles the prompt and skips the BIOS write
                                    // because brebootPC is true.
                                    brebootPC = true;
                                }
                            }
                        }
                        if (bPressStatus[20] || scrollnumber2_GPU_Voltage.getbMove())
                        {
                            // Graphics voltage uses the same slot-name search over 7 to 23, with
                            // -1 meaning no such channel.
                            string Name = "GT Voltage";

                            int countnumber = -1;
                            for (int Count = 7; Count <= 23; Count++)
                            {
                                if (Name == mb.SystemInfor(Count, 0))
                                {
                                    countnumber = Count;
                                    break;
                                }
                            }
                            if (countnumber != -1)
                            {
                                int value = 0;
                                scrollnumber2_GPU_Voltage.GetValue(ref value);
                                // Slot 14 caches the graphics voltage index; an unchanged index is
                                // not re-sent but still counts as a change for the refresh.
                                if ((int)CurrentSetting[14] != value)
                                {
                                    mb.setVol(countnumber, value);
                                    CurrentSetting[14] = value;
                                }
                                bSaveSomething = true;
                            }
                        }
                    }
                    #endregion

                    // The voltage view is refreshed once if any DRAM or graphics voltage channel
                    // was found.
                    if (bSaveSomething)
                        if (Ad_Voltage != null)
                            Ad_Voltage.ResetVoltage();
                    // Saves the DRAM page values and hides the file.
                    SaveDRAM();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\DRAM.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\DRAM.mw", FileAttributes.Hidden);
                }


                //GPU Tag
                if (CurrentPage == TagPage.GPU)
                {
                    #region GPGPU
                    // Same graphics frequency logic as the DRAM page, without the bPressStatus[2]
                    // gate: slot 1 must contain "1", slot 15 is cached, and the value is sent as a
                    // byte to CMOS function 2.
                    if (bPressStatus[21] || scrollnumber2_GPU_Frequency.getbMove())
                    {
                        if (mb.SystemInfor(1, 0).IndexOf("1") != -1)
                        {
                            int value = 0;
                            string RuturnValue = scrollnumber2_GPU_Frequency.GetValue(ref value);
                            double dvalue = Convert.ToDouble(RuturnValue);
                            if ((int)CurrentSetting[15] != value)
                            {
                                mb.setCMOSFunc(2, (byte)dvalue);
                                CurrentSetting[15] = value;
                                // Setting this flag triggers the restart question below, right
                                // after the save.
                                brebootPC = true;
                            }
                        }
                    }
                    // Graphics voltage on this page refreshes the voltage view directly instead of
                    // collecting a bSaveSomething flag.
                    if (bPressStatus[20] || scrollnumber2_GPU_Voltage.getbMove())
                    {
                        string Name = "GT Voltage";

                        int countnumber = -1;
                        for (int Count = 7; Count <= 23; Count++)
                        {
                            if (Name == mb.SystemInfor(Count, 0))
                            {
                                countnumber = Count;
                                break;
                            }
                        }
                        if (countnumber != -1)
                        {
                            int value = 0;
                            scrollnumber2_GPU_Voltage.GetValue(ref value);
                            if ((int)CurrentSetting[14] != value)
                            {
                                mb.setVol(countnumber, value);
                                CurrentSetting[14] = value;
                            }
                            if (Ad_Voltage != null)
                                Ad_Voltage.ResetVoltage();
                        }
                    }
                    #endregion
                    // The GPU page values are saved and the file hidden before any restart
                    // question, so the values are stored even if the system restarts right away.
                    SaveGPU();
                    if (File.Exists("C:\\PELRAVEL\\Command Center\\GPU.mw"))
                        File.SetAttributes("C:\\PELRAVEL\\Command Center\\GPU.mw", FileAttributes.Hidden);

                    // On this page the frequency restart is asked here. If the user declines,
                    // brebootPC is cleared, so the final block prompts again only when bresetPC or
                    // brebootPCforRatio is set.
                    if (brebootPC)
                    {
                        ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?", 0);
                        // A return value of 1 from the dialog in messageboxdlg is treated as the
                        // restart answer.
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            // Mode 2 is passed to DoExitWin, the same mode the final block uses
                            // for its restart.
                            DoExitWin(2);
                        }
                        else
                            brebootPC = false;
                    }
                }

                // Clears the wait cursor and every flag and move state tested in the opening
                // condition, so the next Apply call does nothing until the user changes something
                // again.
                System.Windows.Input.Mouse.OverrideCursor = null;
                bPressStatus[16] = false;
                bPressStatus[17] = false;
                bPressStatus[18] = false;
                bPressStatus[21] = false;
                bPressStatus[20] = false;
                bPressStatus[15] = false;
                bCPURatioDefault = false;
                bChangeRatioBlck = false;
                manualcircle_CPUFan.setbMove(false);
                manualcircle_CPUFan2.setbMove(false);
                manualcircle_CPUVoltage.setbMove(false);
                scrollnumber2_DRAM_Voltage.setbMove(false);
                scrollnumber2_DRAM_2_Voltage.setbMove(false);
                scrollnumber2_GPU_Frequency.setbMove(false);
                // Besides clearing move states, this turns off the apply enable on the first fan
                // dial.
                manualcircle_CPUFan.IsEnableApply(false);

                scrollnumber2_GPU_Voltage.setbMove(false);
                scrollnumber_Ratio.setbMove(false);
                scrollnumber_Baseclk.setbMove(false);
            }

            // This check runs on every call, even when nothing was pending. It acts on reset and
            // reboot flags left by earlier calls or set above.
            if (bresetPC || brebootPC || brebootPCforRatio)
            {
                // When a ratio above the default limit was refused because the BIOS option was
                // off, the option is set to Enabled so the ratio can be applied after the restart.
                if (brebootPCforRatio == true) mb.SetBIOS("Adjust CPU Ratio in OS", "Enabled", "");
                // The BIOS write is skipped when brebootPC is set, the graphics frequency case.
                // Only the restart question is shown then.
                if (brebootPC == false)
                {
                    // A modal-free wait dialog stays open while the BIOS is written; it is the
                    // same messageboxdlg field the restart prompt later uses.
                    messageboxdlg = new MessageBoxDlg("Please wait...", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 3);
                    messageboxdlg.Show();
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    // Pending BIOS values are written first. The loop then waits until
                    // SCEWinSetValue reports true before continuing.
                    mb.WriteBIOS();
                    while (true)
                    {
                        if (mb.SCEWinSetValue()) { break; }
                        // Join on the current thread with a timeout just waits 100 ms between
                        // checks. The loop has no other exit than SCEWinSetValue returning true.
                        Thread.CurrentThread.Join(100);
                    }
                    // The wait dialog is closed only after the BIOS setting is confirmed, before
                    // the restart question appears.
                    messageboxdlg.Close();
                }

                System.Windows.Input.Mouse.OverrideCursor = null;
                // One generic restart prompt covers the base clock reset, the ratio BIOS change
                // and a graphics frequency change made from the DRAM page.
                ShowWindow("MessageBoxDlg", "You need to restart your system before the setting gets complete. Restart now?", 0);
                // Answer 1 restarts through DoExitWin(2); any other answer falls to the else
                // branch.
                if (messageboxdlg.ReturnValue() == 1)
                {
                    DoExitWin(2);
                }
                else
                {
                    // Declining clears all three flags, so the next Apply does not prompt again
                    // until a new change sets one of them.
                    bresetPC = false;
                    brebootPCforRatio = false;
                    brebootPC = false;
                }
            }
            // Apply returns nothing; the results are left in CurrentSetting, the saved page files
            // and the hardware calls made through mb.
            return;
        }
    }
}
