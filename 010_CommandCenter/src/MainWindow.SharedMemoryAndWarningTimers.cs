/*
 * Polls a shared-memory block and pushes each changed value into the window's controls, the
 * CurrentSetting cache, a config file and the advanced voltage, fan and DRAM panels. Timer_Warning
 * compares live sensor readings with the WarningValue thresholds and shows or hides a
 * Warning_Notify window and a looping sound. ChangePageIconForExpansion brings the tag buttons,
 * page bar, navigation buttons, smart-fan timers and core-frequency animation into line with the
 * selected page. The handlers share the bPressStatus flags: slots 17, 18 and 19 gate the advanced
 * voltage, fan and DRAM panel updates, and slot 21 records whether a warning is showing.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using Microsoft.Win32;
using CommandCenter.Class;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Timer tick that consumes one batch from shared memory. The batch is a float array in
        /// which each slot is one setting. A slot holding -1 means "unchanged", except the fan
        /// slots 27 to 33, which use 99. Slots are handled in a fixed order, and several slots
        /// write the same control or cache entry, so a later slot overwrites an earlier one.
        /// Because the whole body sits in a try with an empty catch, an exception at any step
        /// silently skips every later slot for this tick.
        /// </summary>
        private void Timer_SharedMemory(object sender, EventArgs e)
        {
            try
            {
                // Work happens only when the pending flag is set. The flag is cleared before any
                // slot is read, so each batch is consumed once, and a batch that throws part way
                // through is not retried.
                if (sharedmemory.gSetValue()) // true
                {
                    sharedmemory.sSetValue(false); // false

                    // The default flag and the array are read once, so every slot below sees the
                    // same snapshot.
                    bool bDefault = sharedmemory.gDefault();
                    float[] setValue = sharedmemory.SharedMemoryArray();

                    // The ratio block runs for either an explicit ratio in slot 2 or a request to
                    // restore defaults; restoring defaults ignores slot 2 entirely.
                    if ((setValue[2] != -1) || bDefault) // OC  // BCLK  DRAMOC Turbo
                    {
                        if (bDefault)
                        {
                            cpuFreq.Set_DefaultSelect();

                            // The default-ratio list is typed by platform: float ratios when
                            // SystemInfor(100) reports AMD, int ratios otherwise. In both cases
                            // element 0 seeds the ratio control, so the call that fills the list
                            // must leave at least one entry or indexing throws and the catch ends
                            // the batch.
                            if (mb.SystemInfor(100) == "AMD")
                            {
                                List<float> lDefualt = new List<float>(); ;
                                mb.getDefaultCPUTurboRatio(ref lDefualt);
                                scrollnumber_Ratio.SettingValue(lDefualt[0]);
                                SetTurboRatio_to_CurrentSetting(lDefualt);
                                cpuFreq.SetAll_CoreRatioText_FromTurboRatio(lDefualt);
                            }
                            else
                            {
                                List<int> lDefualt = new List<int>(); ;
                                mb.getDefaultCPUTurboRatio(ref lDefualt);
                                scrollnumber_Ratio.SettingValue(lDefualt[0]);
                                SetTurboRatio_to_CurrentSetting(lDefualt);
                                cpuFreq.SetAll_CoreRatioText_FromTurboRatio(lDefualt);
                            }
                        }
                        else
                        {
                            // A single explicit ratio is applied to every core. For example, slot
                            // 2 = 45 puts 45 on the control and into each ratio cache entry.
                            scrollnumber_Ratio.SettingValue(setValue[2]);

                            // Cache entries 0 to 15, 17 and the entry indexed by the constant
                            // WM_CLOSE hold per-core ratios. Entry 18 holds the BCLK list index,
                            // and entries 19 to 23 hold voltage and GPU values.
                            CurrentSetting[0] = Convert.ToSingle(setValue[2]);
                            CurrentSetting[1] = CurrentSetting[0];
                            CurrentSetting[2] = CurrentSetting[0];
                            CurrentSetting[3] = CurrentSetting[0];
                            CurrentSetting[4] = CurrentSetting[0];
                            CurrentSetting[5] = CurrentSetting[0];
                            CurrentSetting[6] = CurrentSetting[0];
                            CurrentSetting[7] = CurrentSetting[0];
                            CurrentSetting[8] = CurrentSetting[0];
                            CurrentSetting[9] = CurrentSetting[0];
                            CurrentSetting[10] = CurrentSetting[0];
                            CurrentSetting[11] = CurrentSetting[0];
                            CurrentSetting[12] = CurrentSetting[0];
                            CurrentSetting[13] = CurrentSetting[0];
                            CurrentSetting[14] = CurrentSetting[0];
                            CurrentSetting[15] = CurrentSetting[0];
                            CurrentSetting[WM_CLOSE] = CurrentSetting[0];
                            CurrentSetting[17] = CurrentSetting[0];

                            // Each core's label is rebuilt from the cache with the platform's
                            // precision. The vendor test here uses MOTHERBOARD_VARIABLE.sNBVender,
                            // not SystemInfor(100). A ratio of 45 shows as "x45.00" on AMD and as
                            // "x45.0" otherwise. Entries from 18 onward hold other settings, so
                            // the labels show ratios only while CoreNo stays within the ratio
                            // entries.
                            for (int i = 0; i < CoreNo; i++)
                            {
                                if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                                    cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.00")));
                                else
                                    cpuFreq.Set_CoreRatioText(i, string.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                            }
                        }

                        // After any ratio change, advanced-panel voltage item 7 is reset. This is
                        // the only call into the voltage panel that checks Ad_Voltage for null.
                        if (Ad_Voltage != null)
                            Ad_Voltage.ResetSharedMemoryVoltage(7);
                    }

                    // Slot 1 carries the base clock. The control shows the raw value, while cache
                    // entry 18 stores its position in mb.vt.FSB.
                    if (setValue[1] != -1) // BCLK
                    {
                        scrollnumber_Baseclk.SettingValue(setValue[1]);

                        // The list is searched for the first entry exactly equal to the float. If
                        // no entry matches, cache entry 18 keeps its previous index.
                        for (int i = 0; i < mb.vt.FSB.Count; i++)
                        {
                            if (setValue[1] == mb.vt.FSB[i])
                            {
                                CurrentSetting[18] = i;
                                break;
                            }
                        }
                    }

                    // Slot 3 has no main-window control. It only resets voltage item 3 in the
                    // advanced panel, and only while bPressStatus[17] is set, as for every later
                    // voltage reset.
                    if (setValue[3] != -1)// dram oc
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(3);
                        }
                    }

                    // Slot 5 drives the CPU voltage dial only when SystemInfor(6) contains "Core";
                    // otherwise just the advanced-panel reset for item 6 can happen.
                    if (setValue[5] != -1) // cpu
                    {
                        if (mb.SystemInfor(6).IndexOf("Core") != -1)
                        {
                            manualcircle_CPUVoltage.SetValue(setValue[5], true);

                            int iVol = 0;
                            // The value is read back through getVol for source 6 rather than
                            // copying the float, so cache entry 19 holds whatever getVol returns.
                            mb.getVol(6, ref iVol,true);
                            CurrentSetting[19] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(6);
                        }
                    }

                    // Slot 6 drives the same dial and the same cache entry 19 as slot 5, using
                    // source 7. When both slots arrive in one batch, slot 6 wins because it is
                    // processed later.
                    if (setValue[6] != -1) // cpu sa
                    {
                        if (mb.SystemInfor(7).IndexOf("Core") != -1)
                        {
                            manualcircle_CPUVoltage.SetValue(setValue[6], true);

                            int iVol = 0;
                            mb.getVol(7, ref iVol,true);
                            CurrentSetting[19] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(7);
                        }
                    }

                    // Slot 7 goes to the first DRAM voltage control when SystemInfor(9) contains
                    // "DDR", is read back from source 8 into cache entry 20, and resets item 8.
                    if (setValue[7] != -1) // 1.05V VCCSA
                    {
                        if (mb.SystemInfor(9).IndexOf("DDR") != -1)
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(setValue[7]);

                            int iVol = 0;
                            mb.getVol(8, ref iVol,true);
                            CurrentSetting[20] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(8);
                        }
                    }

                    // Slot 8 is routed by the text of SystemInfor(9). "DRAM" is tested first and
                    // goes to the first DRAM control and cache entry 20. Otherwise, "DDR" goes to
                    // the second control and cache entry 21. Both read back from source 9. Slots
                    // 7, 8 and 10 can all write cache entry 20, and the last one processed wins.
                    if (setValue[8] != -1) // 1.2V
                    {
                        if (mb.SystemInfor(9).IndexOf("DRAM") != -1)
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(setValue[8]);

                            int iVol = 0;
                            mb.getVol(9, ref iVol, true);
                            CurrentSetting[20] = iVol;
                        }
                        else if (mb.SystemInfor(9).IndexOf("DDR") != -1)
                        {
                            scrollnumber2_DRAM_2_Voltage.SettingValue(setValue[8]);

                            int iVol = 0;
                            mb.getVol(9, ref iVol, true);
                            CurrentSetting[21] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(9);
                        }
                    }

                    // Slots 5 to 10 map to advanced-panel items one higher than the slot; for
                    // example, slot 9 resets item 10.
                    if (setValue[9] != -1) // 1.05V VCCIO
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(10);
                        }
                    }

                    // Slot 10 uses the "DRAM" text of SystemInfor(11), source 11 and cache entry
                    // 20, so in the same batch it overrides slots 7 and 8.
                    if (setValue[10] != -1) // 1.2V VDDQ
                    {
                        if (mb.SystemInfor(11).IndexOf("DRAM") != -1)
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(setValue[10]);

                            int iVol = 0;
                            mb.getVol(11, ref iVol, true);
                            CurrentSetting[20] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(11);
                        }
                    }

                    // From slot 11 onward, each voltage slot maps to the advanced item six higher
                    // than the slot. Slot 11 resets item 17, slot 13 resets item 19, and slot 26
                    // resets item 32.
                    if (setValue[11] != -1) // 12V
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(17);
                        }
                    }

                    if (setValue[12] != -1) // 5VSB
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(18);
                        }
                    }

                    if (setValue[13] != -1) // CPU VDD18
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(19);
                        }
                    }

                    if (setValue[14] != -1) // CPU_SA_VCC
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(20);
                        }
                    }

                    // Slot 15 sets the GPU voltage control only when SystemInfor(21) contains
                    // "GT", with the read-back from source 21 stored in cache entry 22.
                    if (setValue[15] != -1) // GT Core (iGPU)
                    {
                        if (mb.SystemInfor(21).IndexOf("GT") != -1)
                        {
                            scrollnumber2_GPU_Voltage.SettingValue(setValue[15]);

                            int iVol = 0;
                            mb.getVol(21, ref iVol,true);
                            CurrentSetting[22] = iVol;
                        }

                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(21);
                        }
                    }

                    // The slot indexed by the constant WM_CLOSE resets item 22.
                    if (setValue[WM_CLOSE] != -1) // GT SLICE (GPU)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(22);
                        }
                    }

                    if (setValue[17] != -1) // GT Unshieled (GPU)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(23);
                        }
                    }

                    if (setValue[18] != -1) // GT (GPU) 
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(24);
                        }
                    }

                    if (setValue[19] != -1) // CPU VCCSA (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(25);
                        }
                    }

                    if (setValue[20] != -1) // APU Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(26);
                        }
                    }

                    if (setValue[21] != -1) // DRAM Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(27);
                        }
                    }

                    if (setValue[22] != -1) // MCH Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(28);
                        }
                    }

                    if (setValue[23] != -1) // SB Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(29);
                        }
                    }

                    if (setValue[24] != -1) // CMOS Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(30);
                        }
                    }

                    if (setValue[25] != -1) // MC Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(31);
                        }
                    }

                    if (setValue[26] != -1) // Vcore Boost Voltage (AMD)
                    {
                        if (bPressStatus[17])
                        {
                            Ad_Voltage.ResetSharedMemoryVoltage(32);
                        }
                    }


                    // Slot 0 sets the overclock state. The encoding depends on the game boost
                    // stage mode: a single-step on/off flag, or a dot position on a multi-step
                    // control.
                    if (setValue[0] != -1) // OC Status
                    {
                        if (MOTHERBOARD_VARIABLE.Gameboost_Stage.Equals(GameBoost_Stage.Stage_1))
                        {
                            // In single-stage mode the state is on only when the value is exactly
                            // 1. Values such as 2 or 0.5 turn it off.
                            gameboost_1st.OC_Status = setValue[0] == 1F;
                            bPressStatus[5] = gameboost_1st.OC_Status;
                            gameboost_1st.Set_OCStatus(bPressStatus[5]);

                            // write in config for boot status
                            using (Class_INI inifile = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg"))
                            {
                                // The resulting on/off state is written to the OCGenie section of
                                // the command-center config, so the state can be read back at
                                // boot.
                                inifile.IniWriteValue("OCGenie", "Status", (bPressStatus[5]) ? "on" : "off");
                            }
                        }
                        else
                        {
                            // In multi-stage mode the float is truncated to a dot position (2.7
                            // becomes 2), the hardware indicator is cleared, and the state counts
                            // as on for any position above zero.
                            gameboost_8st.Set_SWDotPosition((int)setValue[0]);
                            gameboost_8st.Set_HWStatus(false);
                            bPressStatus[5] = gameboost_8st.Get_SWPosition > 0;

                            // write in config for boot status
                            using (Class_INI inifile = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg"))
                            {
                                inifile.IniWriteValue("OCGenie", "Status", (bPressStatus[5]) ? "on" : "off");
                            }

                        }
                    }

                    // Slot 4 is the GPU frequency. The control shows the raw value, while cache
                    // entry 23 stores its index in mb.vt.GPURatio.
                    if (setValue[4] != -1) // GPU Freq
                    {
                        scrollnumber2_GPU_Frequency.SettingValue(setValue[4]);

                        // Unlike the BCLK search, this loop has no break. If the ratio list holds
                        // duplicates, the last match wins, and no match leaves entry 23 unchanged.
                        for (int i = 0; i < mb.vt.GPURatio.Count; i++)
                        {
                            if (setValue[4] == mb.vt.GPURatio[i])
                            {
                                CurrentSetting[23] = i;
                            }
                        }
                    }

                    // The fan slots use 99 as the "unchanged" value, so -1 here counts as a real
                    // request.
                    if (setValue[27] != 99) // CPU Fan
                    {
                        manualcircle_CPUFan.SetValue(setValue[27], true);
                        // The speed is truncated to an int, so 55.8 is stored as 55.
                        FanSpeedValue = (int)Convert.ToDouble(setValue[27]);

                        // The CPU fan is marked manual even when it is not the selected fan.
                        // Smart-fan manual mode and the two UI buttons switch only when
                        // SelectCPUFan is 1; the second CPU fan below does the same for selection
                        // 2.
                        bPressStatus[8] = true;

                        if (SelectCPUFan == 1)
                        {
                            SwitchSmatFanManualMode(bPressStatus[8]);
                            SetUIBtnStatus(25, 1);
                            SetUIBtnStatus(24, 0);
                        }
                    }

                    if (setValue[28] != 99) // CPU 2 Fan
                    {
                        manualcircle_CPUFan2.SetValue(setValue[28], true);
                        FanSpeedValue2 = (int)Convert.ToDouble(setValue[28]);

                        bPressStatus[9] = true;

                        if (SelectCPUFan == 2)
                        {
                            SwitchSmatFanManualMode(bPressStatus[9]);
                            SetUIBtnStatus(25, 1);
                            SetUIBtnStatus(24, 0);
                        }
                    }

                    // System fan slots 29 to 33 go to advanced fan ids 61 to 65 (slot plus 32),
                    // and only while bPressStatus[18] is set. The speed is passed truncated to an
                    // int.
                    if (setValue[29] != 99) // SYS Fan1
                    {
                        if (bPressStatus[18])
                        {
                            Ad_Fan.ResetSharedMemoryFan(61, (int)setValue[29]);
                        }
                    }

                    if (setValue[30] != 99) // SYS Fan2
                    {
                        if (bPressStatus[18])
                        {
                            Ad_Fan.ResetSharedMemoryFan(62, (int)setValue[30]);
                        }
                    }

                    if (setValue[31] != 99) // SYS Fan3
                    {
                        if (bPressStatus[18])
                        {
                            Ad_Fan.ResetSharedMemoryFan(63, (int)setValue[31]);
                        }
                    }

                    if (setValue[32] != 99) // SYS Fan4
                    {
                        if (bPressStatus[18])
                        {
                            Ad_Fan.ResetSharedMemoryFan(64, (int)setValue[32]);
                        }
                    }

                    if (setValue[33] != 99) // SYS Fan5
                    {
                        if (bPressStatus[18])
                        {
                            Ad_Fan.ResetSharedMemoryFan(65, (int)setValue[33]);
                        }
                    }

                    if (setValue[34] != -1) // Apply
                    {
                    }
                    // Slot 35 is translated into a selection index for DRAM item 0 according to
                    // the CPU and board. It reaches the DRAM panel only while bPressStatus[19] is
                    // set.
                    if (setValue[35] != -1) // CPU Skt
                    {
                        int isel = 0;

                        // Worked cases: 6 gives 0, or 1 when the CPU name contains SkyLake-X or
                        // Cascade Lake-X. 7 gives 1, or 2 for those CPUs. 8 gives 0 on a board
                        // whose SystemInfor(101) contains "X299", and 3 otherwise. 9 gives 1 on
                        // such a board, and 4 otherwise. 10 always gives 4.
                        switch ((int)setValue[35])
                        {
                            case 6:
                                isel = (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X")) ? 0 : 1;
                                break;
                            case 7:
                                isel = (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X")) ? 1 : 2;
                                break;
                            case 8:
                                isel = mb.SystemInfor(101).Contains("X299")  ? 0 : 3;
                                break;
                            case 9:
                                isel = mb.SystemInfor(101).Contains("X299") ? 1 : 4;
                                break;
                            case 10:
                                isel = 4;
                                break;
                            default:
                                // Any other value passes through truncated, unless
                                // SystemInfor(101) contains "KabyLake-X", which forces 4.
                                isel = (mb.SystemInfor(101).Contains("KabyLake-X")) ? 4 : (int)setValue[35];
                                break;
                        }


                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(0, isel);
                        }
                    }

                    // Slots 36, 37, 39, 40 and 41 pass through truncated to DRAM items 1, 2, 6, 7
                    // and the item indexed by WM_CLOSE.
                    if (setValue[36] != -1) // bClk RC
                    {
                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(1, (int)setValue[36]);
                        }
                    }

                    if (setValue[37] != -1) // Num of DIMM
                    {
                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(2, (int)setValue[37]);
                        }
                    }

                    // The DRAM frequency fills two DRAM items, 4 and 5, on AMD and one item, 3,
                    // elsewhere. The vendor test again uses sNBVender.
                    if (setValue[38] != -1) // DRAM Frequency
                    {
                        if (bPressStatus[19])
                        {
                            if (MOTHERBOARD_VARIABLE.sNBVender.Equals("AMD"))
                            {
                                Ad_DRAM.ResetSharedMemoryValue(4, (int)setValue[38]);
                                Ad_DRAM.ResetSharedMemoryValue(5, (int)setValue[38]);
                            }
                            else
                                Ad_DRAM.ResetSharedMemoryValue(3, (int)setValue[38]);
                        }
                    }

                    if (setValue[39] != -1) // Timing mode
                    {
                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(6, (int)setValue[39]);
                        }
                    }

                    if (setValue[40] != -1) // Gear Mode
                    {
                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(7, (int)setValue[40]);
                        }
                    }

                    if (setValue[41] != -1) // Command Rate
                    {
                        if (bPressStatus[19])
                        {
                            Ad_DRAM.ResetSharedMemoryValue(WM_CLOSE, (int)setValue[41]);
                        }
                    }




                }
            }
            catch { }
        }
        /// <summary>
        /// Timer tick that checks every enabled threshold against a fresh sensor reading and drives
        /// the warning window and sound. bPressStatus[21] marks a warning as currently raised, and
        /// WarningValue[45] selects the sound behaviour: 1 loops it, 0 stops it on close.
        /// </summary>
        void Timer_Warning(object sender , EventArgs e)
        {
            // When the settings panel exists and reports newly applied settings, the thresholds
            // are reloaded before any comparison.
            if (Set_Warning != null)
            {
                if (Set_Warning.ReturnApplyStyle())
                    ReadWarningValue();
            }
           
            // A single breach anywhere sets this flag, and no check clears it, so the result is
            // the OR of all checks.
            bool bOutofRange = false;

            // A threshold is enabled when it is greater than -1, so 0 is a live limit and -1
            // disables it. For each voltage, the even index is a lower bound, and the odd index
            // that follows is an upper bound.
            if (WarningValue[0].CompareTo(-1) > 0) //3.3V
            {
                if (Convert.ToDouble(mb.get33SensorVolt(true)).CompareTo(WarningValue[0]) < 0)
                    bOutofRange = true;
            }

            // Each bound calls the sensor again rather than reusing the reading from the
            // lower-bound check.
            if (WarningValue[1].CompareTo(-1) > 0) //3.3V
            {
                if (Convert.ToDouble(mb.get33SensorVolt(true)).CompareTo(WarningValue[1]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[2].CompareTo(-1) > 0) //5V
            {
                if (Convert.ToDouble(mb.get5SensorVolt(true)).CompareTo(WarningValue[2]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[3].CompareTo(-1) > 0) //5V
            {
                if (Convert.ToDouble(mb.get5SensorVolt(true)).CompareTo(WarningValue[3]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[4].CompareTo(-1) > 0) //12V
            {
                if (Convert.ToDouble(mb.get12SensorVolt(true)).CompareTo(WarningValue[4]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[5].CompareTo(-1) > 0) //12V
            {
                if (Convert.ToDouble(mb.get12SensorVolt(true)).CompareTo(WarningValue[5]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[6].CompareTo(-1) > 0) //CPUVoltage
            {
                if (Convert.ToDouble(mb.getCPUSensorVolt(true)).CompareTo(WarningValue[6]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[7].CompareTo(-1) > 0) //CPUVoltage
            {
                if (Convert.ToDouble(mb.getCPUSensorVolt(true)).CompareTo(WarningValue[7]) > 0)
                    bOutofRange = true;
            }

            // Fans have lower bounds only: indexes 8 to 17, including the one indexed by WM_CLOSE.
            // A fan spinning slower than its limit raises the warning.
            if (WarningValue[8].CompareTo(-1) > 0) //CPUFan
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.CPUFan).CompareTo(WarningValue[8]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[9].CompareTo(-1) > 0) //CPUFan2
            {
                // Index 9 is compared against the PUMPFan reading.
                if (Convert.ToDouble(MOTHERBOARD_Monitor.PUMPFan).CompareTo(WarningValue[9]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[10].CompareTo(-1) > 0) //SYSFan1
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan1).CompareTo(WarningValue[10]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[11].CompareTo(-1) > 0) //SYSFan2
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan2).CompareTo(WarningValue[11]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[12].CompareTo(-1) > 0) //SYSFan3
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan3).CompareTo(WarningValue[12]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[13].CompareTo(-1) > 0) //SYSFan4
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan4).CompareTo(WarningValue[13]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[14].CompareTo(-1) > 0) //SYSFan5
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan5).CompareTo(WarningValue[14]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[15].CompareTo(-1) > 0) //SYSFan6
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan6).CompareTo(WarningValue[15]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[WM_CLOSE].CompareTo(-1) > 0) //SYSFan7
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan7).CompareTo(WarningValue[WM_CLOSE]) < 0)
                    bOutofRange = true;
            }

            if (WarningValue[17].CompareTo(-1) > 0) //SYSFan8
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSFan8).CompareTo(WarningValue[17]) < 0)
                    bOutofRange = true;
            }

            // Temperatures have upper bounds only. Odd indexes 19 to 43 are Celsius limits, and
            // even indexes 20 to 44 are Fahrenheit limits on the same sensor. Index 18 is never
            // checked.
            if (WarningValue[19].CompareTo(-1) > 0) //CPUTemp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.CPUTemp).CompareTo(WarningValue[19]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[20].CompareTo(-1) > 0) //CPUTempF
            {
                // The Fahrenheit value uses integer arithmetic, so it truncates. For example, 37
                // °C gives 37*9 = 333, 333/5 = 66, and 66+32 = 98, not 98.6. A limit of 98.5 °F is
                // therefore not exceeded.
                int iTemp = MOTHERBOARD_Monitor.CPUTemp * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[20]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[21].CompareTo(-1) > 0) //CPU2Temp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.CPUTemp2).CompareTo(WarningValue[21]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[22].CompareTo(-1) > 0) //CPU2TempF
            {
                int iTemp = MOTHERBOARD_Monitor.CPUTemp2 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[22]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[23].CompareTo(-1) > 0) //SYSTemp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp).CompareTo(WarningValue[23]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[24].CompareTo(-1) > 0) //SYSTempF
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[24]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[25].CompareTo(-1) > 0) //NBTemp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.NBTemp).CompareTo(WarningValue[25]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[26].CompareTo(-1) > 0) //NBTempF
            {
                int iTemp = MOTHERBOARD_Monitor.NBTemp * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[26]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[27].CompareTo(-1) > 0) //SYS2Temp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp2).CompareTo(WarningValue[27]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[28].CompareTo(-1) > 0) //SYS2TempF
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp2 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[28]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[29].CompareTo(-1) > 0) //SYS3Temp
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp3).CompareTo(WarningValue[29]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[30].CompareTo(-1) > 0) //SYS3TempF
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp3 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[30]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[31].CompareTo(-1) > 0) //SYSTemp4
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp4).CompareTo(WarningValue[31]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[32].CompareTo(-1) > 0) //SYSTemp4F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp4 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[32]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[33].CompareTo(-1) > 0) //SYSTemp5
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp5).CompareTo(WarningValue[33]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[34].CompareTo(-1) > 0) //SYSTemp5F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp5 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[34]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[35].CompareTo(-1) > 0) //SYSTemp6
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp6).CompareTo(WarningValue[35]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[36].CompareTo(-1) > 0) //SYSTemp6F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp6 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[36]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[37].CompareTo(-1) > 0) //SYSTemp7
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp7).CompareTo(WarningValue[37]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[38].CompareTo(-1) > 0) //SYSTemp7F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp7 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[38]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[39].CompareTo(-1) > 0) //SYSTemp8
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp8).CompareTo(WarningValue[39]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[40].CompareTo(-1) > 0) //SYSTemp8F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp8 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[40]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[41].CompareTo(-1) > 0) //SYSTemp9
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp9).CompareTo(WarningValue[41]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[42].CompareTo(-1) > 0) //SYSTemp9F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp9 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[42]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[43].CompareTo(-1) > 0) //SYSTemp10
            {
                if (Convert.ToDouble(MOTHERBOARD_Monitor.SYSTemp10).CompareTo(WarningValue[43]) > 0)
                    bOutofRange = true;
            }

            if (WarningValue[44].CompareTo(-1) > 0) //SYSTemp10F
            {
                int iTemp = MOTHERBOARD_Monitor.SYSTemp10 * 9 / 5 + 32;

                if (Convert.ToDouble(iTemp).CompareTo(WarningValue[44]) > 0)
                    bOutofRange = true;
            }

            // Out-of-range path. First, any window left over from before the settings change is
            // dismissed; then a warning is raised if one is not already active.
            if (bOutofRange)
            {
               
                // Set_Warning is dereferenced here without the null test used at the top. On the
                // first tick after an apply, the open window is closed, and the sound is stopped
                // only in mode 0. Clearing the flag makes this happen once per apply.
                if (Set_Warning.ReturnApplyStyle())
                {
                    if (warning_notify != null)
                    {
                        warning_notify.Close();
                        if (WarningValue[45].CompareTo(0) == 0)
                            media.Stop();
                    }

                    Set_Warning.ClearApplyStyle();
                }
               

                // when out of range show the warning notification
                if (!bPressStatus[21])
                {
                    // bPressStatus[21] is false on this path, so the window and sound start once
                    // per warning episode rather than on every tick.
                    try
                    {
                        // A window is created only while warning_notify is null, so an existing
                        // instance is never replaced here. The flag is set before Show, so a
                        // failure in Show still leaves the warning marked active.
                        if (warning_notify == null)
                        {
                            warning_notify = new Warning_Notify(mb);
                            warning_notify.Closed += new EventHandler(warning_notify_Closed);
                            bPressStatus[21] = true;
                            warning_notify.Show();
                        }
                    }
                    catch(Exception ex)
                    {
                        // A constructor or Show failure is logged and does not stop the sound step
                        // below. If the constructor threw, the flag stays false, so creation is
                        // tried again on the next tick.
                        Class_LogMessage.WriteLog("Warning notify fail : " + ex.ToString());
                    }

                    // The looping sound starts only in mode 1 and only on the tick that raises the
                    // warning.
                    if (WarningValue[45].CompareTo(1) == 0)
                    {
                        media.PlayLooping();
                    }
                }
            }
            else
            {
                // Back in range with a warning raised: the window is closed and the flag is
                // lowered. In mode 1 the sound keeps looping on this tick and stops on the next
                // in-range tick, through the branch below.
                if (bPressStatus[21])
                {
                    if (warning_notify != null) warning_notify.Close();

                    if (WarningValue[45].CompareTo(0) == 0)
                        media.Stop();

                    // Toggling a true flag lowers it to false.
                    bPressStatus[21] = !bPressStatus[21];
                }
                else
                {
                    // With no warning raised, the sound is stopped on every in-range tick whatever
                    // the mode.
                    media.Stop();
                }
               
            }
        }

        // Expansion
        private void ChangePageIconForExpansion(TagPage pPageNow)
        {
            // Syncs the page chrome with the chosen page. The page bar position comes from the
            // page's place in l_CurrentPage, shifted one forward when the page is not last and its
            // enum value is below 4. For example, a page at list position 2 that qualifies selects
            // bar position 3. A page missing from the list gives IndexOf = -1, which selects
            // position 0 or -1.
            tagButton_combine.SetPress(pPageNow);

            // pagebar change for expasion
            if ((pPageNow != l_CurrentPage[l_CurrentPage.Count - 1]) && ((int)pPageNow < 4))
                pagebar.SelectPage(l_CurrentPage.IndexOf(pPageNow) + 1);
            else
                pagebar.SelectPage(l_CurrentPage.IndexOf(pPageNow));
            

            // to start timer for smart fan mode switching 
            if ((int)pPageNow == 0 || pPageNow == TagPage.CPU2)
            {
                // The two smart-fan timers run only on the page with enum value 0 and on CPU2, and
                // are stopped for every other page.
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            else
            {
                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();
            }

            // Pages not listed in this switch keep their previous button states and animation.
            switch (pPageNow)
            {
                case TagPage.CPU1:
                    // The first CPU page has no previous page. It is the only page that turns the
                    // core-frequency animation on; every listed page after it turns the animation
                    // off.
                    Btn_PrevPage.IsEnabled = false;
                    Btn_NextPage.IsEnabled = true;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(true);
                    break;
                case TagPage.CPU2:
                    Btn_NextPage.IsEnabled = true;
                    Btn_PrevPage.IsEnabled = true;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.CPU3:
                    Btn_NextPage.IsEnabled = true;
                    Btn_PrevPage.IsEnabled = true;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.DRAM:
                    Btn_NextPage.IsEnabled = true;
                    Btn_PrevPage.IsEnabled = true;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.GPU:
                    // Next is enabled on the GPU page only when SystemInfor(77) returns non-blank
                    // text.
                    Btn_NextPage.IsEnabled = !(string.IsNullOrWhiteSpace(mb.SystemInfor(77))) ;
                    Btn_PrevPage.IsEnabled = true;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.OCGenie:
                    Btn_PrevPage.IsEnabled = true;
                    Btn_NextPage.IsEnabled = false;

                    if (cpuFreq != null)
                        cpuFreq.DT_AnimationCoreFreq_Action(false);

                    // The OC Genie page selects the bar position equal to its enum value,
                    // overriding the position chosen from l_CurrentPage above.
                    pagebar.SelectPage((int)pPageNow);
                    break;
            }

        }
    }
}
