/*
 * Pushes the values set on the CPU, DRAM, GPU and overclock-profile pages down to the board
 * through the mb object. Most sections follow the same path. A page flag in bPressStatus or a
 * moved control marks a value as touched. A search of SystemInfor slots 6 to 26 then finds the
 * rail with the wanted name, and the control's list position is compared with the cached entry in
 * CurrentSetting. Only a changed value is written, and the cache is updated only with that write.
 * Sections wrapped in a check on bPressStatus[2] are skipped while it is set, and CMOS writes that
 * need a restart raise the shared brebootPC field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CommandCenter.Class;
using CommandCenter.MB;
using Microsoft.Win32;
using VersionApp;
using System.Windows.Interop;
using System.Windows.Threading;
using CommandCenter.Advanced;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region APPLY

        /// <summary>
        /// Applies the CPU page: the manual fan percentage for the fan chosen by SelectCPUFan (1 or
        /// 2; any other value touches no fan) and, while bPressStatus[2] is clear, the CPU core
        /// voltage.
        /// </summary>
        private void Apply_ForCPU2()
        {
            #region Fan
            if (SelectCPUFan == 1)
            {

                if (bPressStatus[8])
                {
                    // The label text is cut at the first '%' and parsed, so '75%' gives 75; the
                    // text must contain '%', since otherwise IndexOf returns -1 and Substring
                    // throws. Only 100, 75, 50 and 25 map to control steps 0 to 3 in that order;
                    // any other percentage sends nothing and leaves FanSpeedValue as it was.
                    switch ((int)Convert.ToDouble(label_ManualPercentage.Content.ToString().Substring(0, label_ManualPercentage.Content.ToString().IndexOf("%"))))
                    {
                        case 100:
                            mb.setFanControl(59, 0, 0);
                            FanSpeedValue = 100;

                            break;
                        case 75:
                            mb.setFanControl(59, 1, 0);
                            FanSpeedValue = 75;

                            break;
                        case 50:
                            mb.setFanControl(59, 2, 0);
                            FanSpeedValue = 50;

                            break;
                        case 25:
                            mb.setFanControl(59, 3, 0);
                            FanSpeedValue = 25;

                            break;
                    }
                    // Runs whatever the percentage was, so when no case matched it saves the older
                    // FanSpeedValue.
                    SaveFanValue();
                }
            }

            if (SelectCPUFan == 2)
            {
                if (bPressStatus[9])
                {
                    // The second fan is written only when slot 60 reports a non-empty name, yet
                    // SaveFanValue2 below runs either way.
                    if (mb.SystemInfor(60, 0) != "")
                    {
                        switch ((int)Convert.ToDouble(label_ManualPercentage2.Content.ToString().Substring(0, label_ManualPercentage2.Content.ToString().IndexOf("%"))))
                        {
                            case 100:
                                mb.setFanControl(60, 0, 0);
                                FanSpeedValue2 = 100;

                                break;
                            case 75:
                                mb.setFanControl(60, 1, 0);
                                FanSpeedValue2 = 75;

                                break;
                            case 50:
                                mb.setFanControl(60, 2, 0);
                                FanSpeedValue2 = 50;

                                break;
                            case 25:
                                mb.setFanControl(60, 3, 0);
                                FanSpeedValue2 = 25;

                                break;
                        }
                    }
                    SaveFanValue2();
                }
            }

            #endregion
            #region CPU Voltage
            if (!bPressStatus[2])
            {
                // The voltage is applied when its page flag is set or the manual dial was moved.
                if (bPressStatus[12] || manualcircle_CPUVoltage.getbMove())
                {
                    String sCPUVol = label_ManualCPUVoltage.Content.ToString();
                    List<String> voltageinfo = new List<String>();
                    int VoltageServiceID = -1;
                    string vol = "CPU Core voltage";
                    // Finds the first slot from 6 to 26 whose name is exactly 'CPU Core voltage'
                    // and uses that slot number as the service ID; -1 means no such rail, and the
                    // section does nothing.
                    for (int i = 6; i <= 26; i++)
                    {
                        if (vol == mb.SystemInfor(i, 0))
                        {
                            VoltageServiceID = i;
                            break;
                        }
                    }

                    if (VoltageServiceID != -1)
                    {
                        // Fills voltageinfo with the selectable voltage texts for this rail; a
                        // text's position in the list is the index setVol takes.
                        mb.getVolCount(VoltageServiceID, ref voltageinfo);

                        String selectedVol;

                        if (!sCPUVol.Equals((string)this.FindResource("m_Auto")))
                        {
                            // Picks the entry nearest the label by comparing the leading number of
                            // each text. For a label such as '1.23 V' against '1.200 V' and '1.250
                            // V', the distances are 0.03 and 0.02, so '1.250 V' wins; on a tie
                            // OrderBy keeps list order, so the earlier entry is chosen.
                            selectedVol = voltageinfo.OrderBy(n => Math.Abs(Convert.ToDouble(n.Split(' ')[0]) - Convert.ToDouble(sCPUVol.Split(' ')[0]))).First();
                        }
                        else
                        {
                            // For Auto the label text is used as is, so its index is found only if
                            // the list holds that exact localized text.
                            selectedVol = sCPUVol;
                        }

                        int index = voltageinfo.IndexOf(selectedVol);
                        // CurrentSetting[19] caches the last index sent for the CPU rail, so an
                        // unchanged choice causes no write.
                        if ((int)CurrentSetting[19] != index)
                        {
                            mb.setVol(VoltageServiceID, index);
                            CurrentSetting[19] = index;
                        }

                        // Refreshes the advanced voltage panel, if it exists, whenever the rail
                        // was found, even when nothing was written.
                        if (Ad_Voltage != null) Ad_Voltage.ResetVoltage();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Applies the CPU core voltage regardless of bPressStatus[2], then the DRAM rails only
        /// while it is clear. bNeedReset records whether any rail was found, so the advanced panel
        /// is refreshed once at the end rather than once per rail.
        /// </summary>
        private void Apply_ForCPU3()
        {
            bool bNeedReset = false;

            #region CPU Voltage
            if (bPressStatus[12] || manualcircle_CPUVoltage.getbMove())
            {
                String sCPUVol = label_ManualCPUVoltage.Content.ToString();
                List<String> voltageinfo = new List<String>();
                int VoltageServiceID = -1;
                string vol = "CPU Core voltage";
                for (int i = 6; i <= 26; i++)
                {
                    if (vol == mb.SystemInfor(i, 0))
                    {
                        VoltageServiceID = i;
                        break;
                    }
                }

                if (VoltageServiceID != -1)
                {
                    mb.getVolCount(VoltageServiceID, ref voltageinfo);

                    String selectedVol;

                    if (!sCPUVol.Equals((string)this.FindResource("m_Auto")))
                    {
                        selectedVol = voltageinfo.OrderBy(n => Math.Abs(Convert.ToDouble(n.Split(' ')[0]) - Convert.ToDouble(sCPUVol.Split(' ')[0]))).First();
                    }
                    else
                    {
                        selectedVol = sCPUVol;
                    }

                    int index = voltageinfo.IndexOf(selectedVol);
                    if ((int)CurrentSetting[19] != index)
                    {
                        mb.setVol(VoltageServiceID, index);
                        CurrentSetting[19] = index;
                    }

                    bNeedReset = true;
                }
            }
            #endregion
            #region DRAM Voltage
            if (!bPressStatus[2])
            {
                if (bPressStatus[13] || scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove())
                {
                    // Boards with two DRAM voltage groups name the first 'DRAM CH_A/B (V)'; others
                    // expose a single 'DRAM voltage'. The ID starts at 0 and the test is > 0,
                    // which works because the search begins at slot 6.
                    String vol = MOTHERBOARD_VARIABLE.TwoDRAMVol ? "DRAM CH_A/B (V)" : "DRAM voltage";
                    int VoltageServiceID = 0;
                    for (int i = 6; i <= 26; i++)
                    {
                        if (vol == mb.SystemInfor(i, 0))
                        {
                            VoltageServiceID = i;
                            break;
                        }
                    }

                    if (VoltageServiceID > 0)
                    {
                        int iDRAMVol = 0;

                        // GetValue writes the control's position into iDRAMVol; that position is
                        // what CurrentSetting[20] caches and what setVol receives.
                        scrollnumber2_DRAM_Voltage.GetValue(ref iDRAMVol);

                        if ((int)CurrentSetting[20] != iDRAMVol)
                        {
                            mb.setVol(VoltageServiceID, iDRAMVol);
                            CurrentSetting[20] = iDRAMVol;
                        }

                        bNeedReset = true;
                    }

                    #region Twin DRAM
                    // The second group is looked up and written on its own, reading its own
                    // control and caching in CurrentSetting[21].
                    if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                    {
                        string Vol2 = "DRAM CH_C/D (V)";
                        int VoltageServiceID2 = 0;
                        for (int i = 6; i <= 26; i++)
                        {
                            if (Vol2 == mb.SystemInfor(i, 0))
                            {
                                VoltageServiceID2 = i;
                                break;
                            }
                        }

                        if (VoltageServiceID2 > 0)
                        {
                            int iDRAM2Vol = 0;

                            scrollnumber2_DRAM_2_Voltage.GetValue(ref iDRAM2Vol);

                            if ((int)CurrentSetting[21] != iDRAM2Vol)
                            {
                                mb.setVol(VoltageServiceID2, iDRAM2Vol);
                                CurrentSetting[21] = iDRAM2Vol;
                            }

                            bNeedReset = true;
                        }
                    }
                    #endregion
                }
            }
            #endregion

            if (bNeedReset) if (Ad_Voltage != null) Ad_Voltage.ResetVoltage();
        }

        /// <summary>
        /// Applies the DRAM rails, then, only while bPressStatus[2] is clear, the GPU ratio and GT
        /// voltage. It can raise brebootPC but shows no restart prompt itself.
        /// </summary>
        private void Apply_ForDRAM()
        {
            bool bNeedReset = false;
            #region DRAM Voltage
            if (bPressStatus[13] || scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove())
            {
                string vol = MOTHERBOARD_VARIABLE.TwoDRAMVol ? "DRAM CH_A/B (V)" : "DRAM voltage";
                int VoltageServiceID = 0;
                for (int i = 6; i <= 26; i++)
                {
                    if (vol == mb.SystemInfor(i, 0))
                    {
                        VoltageServiceID = i;
                        break;
                    }
                }

                if (VoltageServiceID > 0)
                {
                    int iDRAMVol = 0;

                    scrollnumber2_DRAM_Voltage.GetValue(ref iDRAMVol);

                    if ((int)CurrentSetting[20] != iDRAMVol)
                    {
                        mb.setVol(VoltageServiceID, iDRAMVol);
                        CurrentSetting[20] = iDRAMVol;
                    }

                    bNeedReset = true;
                }

                #region Twin DRAM
                if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                {
                    string Vol2 = "DRAM CH_C/D (V)";
                    int VoltageServiceID2 = 0;
                    for (int i = 6; i <= 26; i++)
                    {
                        if (Vol2 == mb.SystemInfor(i, 0))
                        {
                            VoltageServiceID2 = i;
                            break;
                        }
                    }

                    if (VoltageServiceID2 > 0)
                    {
                        int iDRAM2Vol = 0;

                        scrollnumber2_DRAM_2_Voltage.GetValue(ref iDRAM2Vol);

                        if ((int)CurrentSetting[21] != iDRAM2Vol)
                        {
                            mb.setVol(VoltageServiceID2, iDRAM2Vol);
                            CurrentSetting[21] = iDRAM2Vol;
                        }

                        bNeedReset = true;
                    }
                }
                #endregion
            }
            #endregion
            #region GPU Frequency
            if (!bPressStatus[2])
            {
                // The GPU ratio flag is read from bPressStatus at the index given by the WM_CLOSE
                // constant.
                if (bPressStatus[WM_CLOSE] || scrollnumber2_GPU_Frequency.getbMove())
                {
                    // The ratio is written only when slot 1's text contains a '1' anywhere.
                    if (mb.SystemInfor(1, 0).IndexOf("1") != -1)
                    {
                        int iBclk = 0;

                        string xx = scrollnumber2_GPU_Frequency.GetValue(ref iBclk);
                        // GetValue returns the shown text and puts the control's position in
                        // iBclk. The text is parsed and cast to byte for the CMOS write, dropping
                        // any fraction ('23.5' becomes 23), while the position is what
                        // CurrentSetting[23] caches.
                        double Frequency = Convert.ToDouble(xx);

                        if ((int)CurrentSetting[23] != iBclk)
                        {
                            mb.setCMOSFunc(2, (byte)Frequency, false);
                            CurrentSetting[23] = iBclk;
                            // A changed ratio takes effect only after a restart, so the shared
                            // flag stays raised until Apply_ForGPU prompts.
                            brebootPC = true;
                        }
                    }
                }
            }
            #endregion

            #region GT Voltage
            if (!bPressStatus[2])
            {
                if (bPressStatus[15] || scrollnumber2_GPU_Voltage.getbMove())
                {
                    string vol = "GT voltage";
                    int VoltageServiceID = -1;
                    for (int i = 6; i <= 26; i++)
                    {
                        if (vol == mb.SystemInfor(i, 0))
                        {
                            VoltageServiceID = i;
                            break;
                        }
                    }

                    if (VoltageServiceID != -1)
                    {
                        int iVol = 0;

                        scrollnumber2_GPU_Voltage.GetValue(ref iVol);

                        // CurrentSetting[22] caches the GT rail's last written position.
                        if ((int)CurrentSetting[22] != iVol)
                        {
                            mb.setVol(VoltageServiceID, iVol);
                            CurrentSetting[22] = iVol;
                        }

                        bNeedReset = true;
                    }
                }
            }
            #endregion

            if (bNeedReset) if (Ad_Voltage != null) Ad_Voltage.ResetVoltage();
        }

        /// <summary>
        /// Applies the GPU ratio and GT voltage without the bPressStatus[2] guard, then offers a
        /// restart if brebootPC is set. The flag is a field and is not cleared on entry, so a ratio
        /// change left pending by Apply_ForDRAM also brings up the prompt here.
        /// </summary>
        private void Apply_ForGPU()
        {
            #region GPU Frequency

            if (bPressStatus[WM_CLOSE] || scrollnumber2_GPU_Frequency.getbMove())
            {
                if (mb.SystemInfor(1, 0).IndexOf("1") != -1)
                {
                    int iBclk = 0;

                    string xx = scrollnumber2_GPU_Frequency.GetValue(ref iBclk);
                    double Frequency = Convert.ToDouble(xx);

                    if ((int)CurrentSetting[23] != iBclk)
                    {
                        mb.setCMOSFunc(2, (byte)Frequency, false);
                        CurrentSetting[23] = iBclk;
                        brebootPC = true;
                    }
                }
            }
            #endregion

            #region GT Voltage
            if (bPressStatus[15] || scrollnumber2_GPU_Voltage.getbMove())
            {
                string vol = "GT voltage";
                int VoltageServiceID = -1;
                for (int i = 6; i <= 26; i++)
                {
                    if (vol == mb.SystemInfor(i, 0))
                    {
                        VoltageServiceID = i;
                        break;
                    }
                }

                if (VoltageServiceID != -1)
                {
                    int iVol = 0;

                    scrollnumber2_GPU_Voltage.GetValue(ref iVol);

                    if ((int)CurrentSetting[22] != iVol)
                    {
                        mb.setVol(VoltageServiceID, iVol);
                        CurrentSetting[22] = iVol;
                    }

                    // Here the panel refresh happens straight after the GT rail instead of once at
                    // the end.
                    if (Ad_Voltage != null) Ad_Voltage.ResetVoltage();
                }
            }
            #endregion

            if (brebootPC)
            {
                // The answer is read from messageboxdlg after ShowWindow returns; 1 counts as
                // consent and reboots through DoExitWin.
                ShowWindow("MessageBoxDlg", "You need to restart your system before the GPU Ratio setting gets complete. Restart now?", 0);

                // Declining clears the flag, so the prompt comes back only after another ratio
                // change raises it.
                if (messageboxdlg.ReturnValue() == 1)
                {
                    DoExitWin(ExitWinFlags.Reboot);
                }
                else
                    brebootPC = false;
            }
        }

        /// <summary>
        /// Applies the overclock-profile switch, which needs a reboot to take effect. Stage_1
        /// boards have one on/off switch; other boards have a hardware switch plus a software
        /// position. In both cases nothing happens unless the control differs from the state
        /// recorded in bPressStatus, and the INI Status entry is written only when the user
        /// declines the reboot.
        /// </summary>
        public void Apply_ForOCGenie()
        {
            Class_INI iniFileName = null;
            // The path is built by plain concatenation onto strWindir, so that value must end with
            // a path separator.
            iniFileName = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELComm.cfg");

            // The wait cursor covers the CMOS write. It is cleared before each dialog so the
            // prompt does not show it, and again at the end for the path where nothing changed.
            Mouse.OverrideCursor = Cursors.Wait;

            if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_1)
            {
                if (bPressStatus[5] != gameboost_1st.OC_Status)
                {
                    // The recorded state is updated before the write, so a later call with the
                    // same switch state does nothing even if the reboot was declined.
                    bPressStatus[5] = gameboost_1st.OC_Status;
                    bool bValue = bPressStatus[5];

                    mb.setCMOSFunc(5, bValue ? (byte)1 : (byte)0, false);
                    Mouse.OverrideCursor = null;

                    // The localized restart text names 'OC Genie'; that phrase is swapped for the
                    // board's own feature name.
                    String sRestartMessge = ((string)this.FindResource("m_msg20")).Replace("OC Genie", MOTHERBOARD_VARIABLE.GameBoost_Name);
                    ShowWindow("MessageBoxDlg", sRestartMessge, 0);

                    if (messageboxdlg.ReturnValue() == 1)
                    {
                        DoExitWin(ExitWinFlags.Reboot);
                    }
                    else
                    {
                        // 'on' or 'off' is stored only on the decline path; choosing reboot leaves
                        // the INI unwritten here.
                        iniFileName.IniWriteValue("OCGenie", "Status", bValue ? "on" : "off");
                    }
                }
            }
            else
            {
                // A change in either the hardware switch or the software position counts as a
                // change.
                if (bPressStatus[6] != gameboost_8st.Get_HWStatus ||
                    (int)OCGenieProfile != gameboost_8st.Get_SWPosition)
                {
                    bPressStatus[6] = gameboost_8st.Get_HWStatus;
                    OCGenieProfile = (OCGenieStause)gameboost_8st.Get_SWPosition;
                    // Any profile position above 0 counts as enabled, which sets bPressStatus[5]
                    // and later stores 'on'.
                    bPressStatus[5] = (int)OCGenieProfile > 0;

                    bool bValue = bPressStatus[5];

                    // Function 6 takes the profile position as a byte and the hardware switch
                    // state as its flag argument.
                    mb.setCMOSFunc(6, (byte)OCGenieProfile, gameboost_8st.Get_HWStatus);
                    Mouse.OverrideCursor = null;

                    String sRestartMessge = ((string)this.FindResource("m_msg20")).Replace("OC Genie", MOTHERBOARD_VARIABLE.GameBoost_Name);
                    ShowWindow("MessageBoxDlg", sRestartMessge, 0);

                    if (messageboxdlg.ReturnValue() == 1)
                    {
                        DoExitWin(ExitWinFlags.Reboot);
                    }
                    else
                    {
                        iniFileName.IniWriteValue("OCGenie", "Status", bValue ? "on" : "off");
                    }
                }
            }

            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
