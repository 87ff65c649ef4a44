// Left out of the build: its other members are built from src/Built/MainWindow.6.cs; the members left here stand in MainWindow.3.xaml.cs (Timer_SharedMemory, ChangePageIconForExpansion) and MainWindow.4.xaml.cs (the others).
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs on each tick of the shared-memory timer. Nothing happens until another process
        /// raises the set-value flag, so an idle tick costs only one read.
        /// </summary>
        private void Timer_SharedMemory(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before any slot is applied. If a later step throws, the
                // empty catch below drops the rest of this batch and the flag is not raised again
                // for it.
                if (sharedmemory.gSetValue())
                {
                    // Clearing here, not at the end, means a new push that arrives while this
                    // batch is applied starts a fresh round instead of being lost.
                    sharedmemory.sSetValue(false);

                    // When the default flag is set, the CPU ratio block resets to the board
                    // defaults even if slot 2 holds the no-change value.
                    bool bDefault = sharedmemory.gDefault();

                    // Each slot holds one setting, and -1 means "leave unchanged". Every block
                    // below tests its own slot against -1 first, so a sender can push any subset
                    // of slots.
                    float[] fSharedMemoryArray = sharedmemory.SharedMemoryArray();
                    List<float> turboFloatList;
                    List<int> turboIntList;
                    int i;
                    // The CPU ratio is handled first. Slot 0 (OC Genie) is handled later, so a
                    // batch that changes both ends with the OC Genie button state.
                    if (fSharedMemoryArray[2] != -1 || bDefault)
                    { //CPU Ratio
                        if (bDefault)
                        { //Set Default
                            cpuFreq.Set_DefaultSelect();

                            // AMD boards read the default turbo ratios as floats so that
                            // fractional multipliers survive. Other boards use the int overload of
                            // the same call.
                            if (mb.SystemInfor(128,0) == "AMD") // 為了應付AMD 4.5G 之後 multi是.75 causing系統oc timeout (change type float)
                            {
                                turboFloatList = new List<float>();
                                mb.getDefaultCPUTurboRatio(ref turboFloatList);
                                // The first entry of the default list drives the main ratio dial,
                                // so the list must not be empty. An empty list throws, and the
                                // catch drops the rest of the batch.
                                scrollnumber_Ratio.SettingValue(turboFloatList[0]);

                                SetTurboRatio_to_CurrentSetting(turboFloatList);
                                cpuFreq.SetAll_CoreRatioText_FromTurboRatio(turboFloatList);
                            }
                            else
                            {
                                turboIntList = new List<int>();
                                mb.getDefaultCPUTurboRatio(ref turboIntList);
                                scrollnumber_Ratio.SettingValue(turboIntList[0]);

                                SetTurboRatio_to_CurrentSetting(turboIntList);
                                cpuFreq.SetAll_CoreRatioText_FromTurboRatio(turboIntList);
                            }
                        }
                        else
                        { //隨系統狀態
                            // The pushed ratio is applied to every core. There is no per-core
                            // value in shared memory.
                            scrollnumber_Ratio.SettingValue(fSharedMemoryArray[2]);
                            // Convert.ToInt16 rounds half to even, so 35.5 becomes 36 and 34.5
                            // becomes 34. A value outside the short range throws and ends the
                            // batch.
                            CurrentSetting[0] = Convert.ToInt16(fSharedMemoryArray[2]);
                            // Slots 0 to 9 of CurrentSetting hold the per-core ratios, and they
                            // are all kept equal to core 0 here.
                            CurrentSetting[1] = CurrentSetting[0];
                            CurrentSetting[2] = CurrentSetting[0];
                            CurrentSetting[3] = CurrentSetting[0];
                            CurrentSetting[4] = CurrentSetting[0];
                            CurrentSetting[5] = CurrentSetting[0];
                            CurrentSetting[6] = CurrentSetting[0];
                            CurrentSetting[7] = CurrentSetting[0];
                            CurrentSetting[8] = CurrentSetting[0];
                            CurrentSetting[9] = CurrentSetting[0];

                            // The core labels come from the rounded ints, so a pushed 35.5 shows
                            // as "x36.0", not "x35.5". The loop reads CurrentSetting by core
                            // index, so the text covers only the slots filled above.
                            for (i = 0; i < CoreNo; ++i)
                            {
                                cpuFreq.Set_CoreRatioText(i, String.Format("x{0}", CurrentSetting[i].ToString("0.0")));
                            }
                        }

                        // This is the only reset in the method that is guarded by a null check on
                        // Ad_Voltage. The later ones rely on bPressStatus[23] alone.
                        if (Ad_Voltage != null) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_CORE);
                    }
                    if (fSharedMemoryArray[1] != -1)
                    { //BaseClk
                        // The dial always shows the pushed base clock, even when it is not in the
                        // FSB table.
                        scrollnumber_Baseclk.SettingValue(fSharedMemoryArray[1]);

                        // The search uses exact float equality, and the first match wins. If
                        // nothing matches, CurrentSetting[10] keeps its old index while the dial
                        // shows the new value.
                        for (i = 0; i < mb.vt.FSB.Count; ++i)
                            if (fSharedMemoryArray[1] == mb.vt.FSB[i])
                            {
                                CurrentSetting[10] = i;
                                break;
                            }

                        //fSharedMemoryArray[1] == -1 不動作
                    }
                    if (fSharedMemoryArray[3] != -1)
                    { //DDR_Ratio
                        // bPressStatus[23] gates every advanced-voltage reset in this method. When
                        // it is false, the slot is read and then ignored.
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDRIO_VCCSA);
                    }
                    if (fSharedMemoryArray[5] != -1)
                    { //CPU_Voltage

                        // The dial is updated only when the board reports a "Core" voltage for
                        // this item. The advanced reset below runs either way.
                        if (!(mb.SystemInfor((int)EnumSI.CPU_Voltage_Set, 0).IndexOf("Core") == (-1)))
                        {
                            manualcircle_CPUVoltage.SetValue(fSharedMemoryArray[5], true);
                            int iVRate = 0;
                            // getVol fills iVRate through the ref argument. Starting at 0 means 0
                            // is stored if the call leaves it untouched.
                            mb.getVol((int)EnumSI.CPU_Voltage_Set, ref iVRate, true);
                            CurrentSetting[11] = iVRate;
                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_IO);
                    }
                    if (fSharedMemoryArray[6] != -1)
                    { //CPU_Voltage
                        // Slot 6 drives the same CPU voltage dial and CurrentSetting[11] as slot
                        // 5. When both are pushed in one batch, slot 6 wins because it is applied
                        // later.
                        if (!(mb.SystemInfor((int)EnumSI.CPU_Voltage_Get, 0).IndexOf("Core") == (-1)))
                        {
                            manualcircle_CPUVoltage.SetValue(fSharedMemoryArray[6], true);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.CPU_Voltage_Get, ref iVRate, true);
                            CurrentSetting[11] = iVRate;

                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_CORE);
                    }
                    if (fSharedMemoryArray[7] != -1)
                    { //DRAM_Voltage
                        // Slots 7, 8 and 10 can all write the first DRAM dial and
                        // CurrentSetting[12]. The last of them applied in this batch wins.
                        if (!(mb.SystemInfor((int)EnumSI.DDR_Voltage_Get, 0).IndexOf("DDR") == (-1)))
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(fSharedMemoryArray[7]);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.DDR_Voltage_Get, ref iVRate, true);
                            CurrentSetting[12] = iVRate;
                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDR34);
                    }
                    if (fSharedMemoryArray[8] != -1)
                    { //DRAM_Voltage
                        // The "DRAM" match is tried before "DDR". Only a label without "DRAM" but
                        // with "DDR" goes to the second DRAM dial and CurrentSetting[13].
                        if (!(mb.SystemInfor((int)EnumSI.DDR_Voltage_Set, 0).IndexOf("DRAM") == (-1)))
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(fSharedMemoryArray[8]);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.DDR_Voltage_Set, ref iVRate, true);
                            CurrentSetting[12] = iVRate;
                        }
                        else if (!(mb.SystemInfor((int)EnumSI.DDR_Voltage_Set, 0).IndexOf("DDR") == (-1)))
                        {
                            scrollnumber2_DRAM_2_Voltage.SettingValue(fSharedMemoryArray[8]);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.DDR_Voltage_Set, ref iVRate, true);
                            CurrentSetting[13] = iVRate;
                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDR34);
                    }
                    if (fSharedMemoryArray[9] != -1)
                    { //PCH_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Chipset);
                    }
                    if (fSharedMemoryArray[10] != -1)
                    { //DMI_Voltage
                        // The DMI slot updates the DRAM dial only when the southbridge voltage
                        // label contains "DRAM".
                        if (!(mb.SystemInfor((int)EnumSI.SB_Voltage_Set, 0).IndexOf("DRAM") == (-1)))
                        {
                            scrollnumber2_DRAM_Voltage.SettingValue(fSharedMemoryArray[10]);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.SB_Voltage_Set, ref iVRate, true);
                            CurrentSetting[12] = iVRate;
                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Chipset);
                    }
                    if (fSharedMemoryArray[11] != -1)
                    {
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.VccAUX);
                    }
                    if (fSharedMemoryArray[12] != -1)
                    {
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_IO);
                    }
                    if (fSharedMemoryArray[13] != -1)
                    {
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Ring_IO);
                    }
                    if (fSharedMemoryArray[14] != -1)
                    {
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Ring_IO);
                    }
                    if (fSharedMemoryArray[15] != -1)
                    { //IGPU_Voltage
                        // The iGPU voltage dial is updated only when the board reports a "GT"
                        // item.
                        if (!(mb.SystemInfor((int)EnumSI.IGP_Voltage_Set, 0).IndexOf("GT") == (-1)))
                        {
                            scrollnumber2_GPU_Voltage.SettingValue(fSharedMemoryArray[15]);
                            int iVRate = 0;
                            mb.getVol((int)EnumSI.IGP_Voltage_Set, ref iVRate, true);
                            CurrentSetting[14] = iVRate;
                        }

                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.GT_Slice);
                    }
                    if (fSharedMemoryArray[16] != -1)
                    { //VPPDDR34_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDR34_VPP);
                    }
                    if (fSharedMemoryArray[17] != -1)
                    { //VTT_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_VTT);
                    }
                    if (fSharedMemoryArray[18] != -1)
                    { //VCCSA_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Ring_IO);
                    }
                    if (fSharedMemoryArray[19] != -1)
                    { //CLDO_VDDQ_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDR34);
                    }
                    if (fSharedMemoryArray[20] != -1)
                    { //VCCIN_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.CPU_IO);
                    }
                    if (fSharedMemoryArray[21] != -1)
                    { //1.8V_PLL_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Ring_IO);
                    }
                    if (fSharedMemoryArray[22] != -1)
                    { //SA_OC_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.VccSA);
                    }
                    if (fSharedMemoryArray[23] != -1)
                    { //DRAM_V_Termination_Voltage
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.DDR34);
                    }
                    if (fSharedMemoryArray[24] != -1)
                    { //GT_Slice Voltage Offset
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.GT_Slice);
                    }
                    if (fSharedMemoryArray[25] != -1)
                    { //Ring Voltage Offset
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.Ring_IO);
                    }
                    if (fSharedMemoryArray[26] != -1)
                    { //IGPU Render Ratio
                        if (bPressStatus[23]) Ad_Voltage.ResetSharedMemoryVoltage((int)EnumADV.VccGT);
                    }
                    if (fSharedMemoryArray[0] != -1)
                    { //OCGenie
                        // Only an exact 1 turns OC Genie on. Any other value except -1 turns it
                        // off.
                        bPressStatus[9] = fSharedMemoryArray[0] == 1;

                        if (bPressStatus[9]) SetUIBtnStatus((int)EnumBtn.btn_down_OCGenie, (int)EnumImgBtnStatus.All);
                        else SetUIBtnStatus((int)EnumBtn.btn_down_OCGenie, (int)EnumImgBtnStatus.UnAll);

                        // This toggles on every push of slot 0, whatever the value. Two pushes of
                        // the same value flip it twice.
                        bOCGenieDown = !bOCGenieDown;
                    }
                    if (fSharedMemoryArray[4] != -1)
                    { //GPU_Frequency
                        // Slot 4 is applied after slot 0, so its dial update comes after any OC
                        // Genie change in the same batch.
                        scrollnumber2_GPU_Frequency.SettingValue(fSharedMemoryArray[4]);

                        // There is no break here, so the last matching GPU ratio index wins,
                        // unlike the base clock search above. No match leaves CurrentSetting[15]
                        // unchanged.
                        for (i = 0; i < mb.vt.GPURatio.Count; ++i)
                            if (fSharedMemoryArray[4] == mb.vt.GPURatio[i])
                                CurrentSetting[15] = i;
                    }
                    if (fSharedMemoryArray[27] != -1)
                    { //CPU_FAN
                        // Rounding follows the same half-to-even rule as the ratio. For example,
                        // 40.5 percent is stored as 40.
                        manualcircle_CPUFan.SetValue(fSharedMemoryArray[27], true);
                        FanSpeedValue = Convert.ToInt16(fSharedMemoryArray[27]);

                        // A pushed fan speed always sets manual mode for fan 1. The mode buttons
                        // switch only if fan 1 is the selected fan.
                        bPressStatus[13] = true;

                        // SelectCPUFan decides which CPU fan the smart and manual buttons reflect.
                        // A push to the other fan changes only its own dial.
                        if(SelectCPUFan == 1)
                        {
                            SwitchSmatFanManualMode(bPressStatus[13]);
                            SetUIBtnStatus((int)EnumBtn.btn_down_SmartFan, (int)EnumImgBtnStatus.sDown);
                            SetUIBtnStatus((int)EnumBtn.btn_down_ManualFan, (int)EnumImgBtnStatus.mUp);
                        }
                    }
                    if (fSharedMemoryArray[28] != -1)
                    { //CPU_FAN 2
                        manualcircle_CPUFan2.SetValue(fSharedMemoryArray[28], true);
                        FanSpeedValue2 = Convert.ToInt16(fSharedMemoryArray[28]);

                        bPressStatus[14] = true;

                        if (SelectCPUFan == 2)
                        {
                            SwitchSmatFanManualMode(bPressStatus[14]);
                            SetUIBtnStatus((int)EnumBtn.btn_down_SmartFan, (int)EnumImgBtnStatus.sDown);
                            SetUIBtnStatus((int)EnumBtn.btn_down_ManualFan, (int)EnumImgBtnStatus.mUp);
                        }
                    }
                    if (fSharedMemoryArray[29] != -1)
                    { //System_FAN 1
                        // The (int) cast truncates toward zero, so 55.9 is sent as 55. This
                        // differs from the rounding used for the CPU fans.
                        if (bPressStatus[24]) Ad_Fan.ResetSharedMemoryFan((int)EnumADFAN.SystemFan1, (int)fSharedMemoryArray[29]);
                    }
                    if (fSharedMemoryArray[30] != -1)
                    { //System_FAN 2
                        if (bPressStatus[24]) Ad_Fan.ResetSharedMemoryFan((int)EnumADFAN.SystemFan2, (int)fSharedMemoryArray[30]);
                    }
                    if (fSharedMemoryArray[31] != -1)
                    { //System_FAN 3
                        if (bPressStatus[24]) Ad_Fan.ResetSharedMemoryFan((int)EnumADFAN.SystemFan3, (int)fSharedMemoryArray[31]);
                    }
                    if (fSharedMemoryArray[32] != -1)
                    { //System_FAN 4
                        if (bPressStatus[24]) Ad_Fan.ResetSharedMemoryFan((int)EnumADFAN.SystemFan4, (int)fSharedMemoryArray[32]);
                    }
                    if (fSharedMemoryArray[33] != -1)
                    { //System_FAN 5
                        if (bPressStatus[24]) Ad_Fan.ResetSharedMemoryFan((int)EnumADFAN.SystemFan5, (int)fSharedMemoryArray[33]);
                    }
                    if (fSharedMemoryArray[34] != -1)
                    { //System_FAN 6
                    }
                    // X79 (2) X99 (2)(3) X99 (2)(3,4) X99S (6,7) X99S (6,7) Z170 (8,9) C612 DMI

                    #region Command Center Add parameter
                    if (fSharedMemoryArray[35] != -1)
                    { //Read MSR 
                        // The pushed selector is mapped to the platform code that Ad_DRAM expects.
                        // Values without a case pass through unchanged.
                        int iPlatformTemp = 0;

                        switch ((int)fSharedMemoryArray[35])
                        {
                            case 6:
                                // Selector 6 resolves to one of two codes, depending on whether
                                // the chipset name contains "X99".
                                iPlatformTemp = mb.SystemInfor((int)EnumSI.DMIChipName_X79, 0).IndexOf("X99") == -1 ? 0 : 1;
                                break;
                            case 7:
                                // For selector 7, either a motherboard name containing "X99" or
                                // one containing "C620" gives the same code.
                                iPlatformTemp = (mb.SystemInfor((int)EnumSI.Motherboard, 0).IndexOf("X99") != -1 || mb.SystemInfor((int)EnumSI.Motherboard, 0).IndexOf("C620") != -1) ? 2 : 1;
                                break;
                            case 8:
                                iPlatformTemp = 3;
                                break;
                            case 9:
                                iPlatformTemp = 4;
                                break;
                            case 10:
                                iPlatformTemp = 2;
                                break;
                            case 11:
                                iPlatformTemp = 7;
                                break;
                            default:
                                iPlatformTemp = (int)fSharedMemoryArray[35];
                                break;
                        }

                        // The mapped code is sent only while bPressStatus[25] is set. Otherwise
                        // the slot is consumed and ignored.
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.ReadMSRData, iPlatformTemp);
                    }
                    if (fSharedMemoryArray[36] != -1)
                    { //Main Channel 1
                        // The channel addresses are truncated to int before they are passed on. A
                        // fractional float loses its fraction.
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.MainChannel1_Address, (int)fSharedMemoryArray[36]);
                    }
                    if (fSharedMemoryArray[37] != -1)
                    { //Main Channel 2
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.MainChannel2_Address, (int)fSharedMemoryArray[37]);
                    }
                    if (fSharedMemoryArray[38] != -1)
                    { //Main Channel 3
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.MainChannel3_Address, (int)fSharedMemoryArray[38]);
                    }
                    if (fSharedMemoryArray[39] != -1)
                    { //Main Channel 4
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.MainChannel4_Address, (int)fSharedMemoryArray[39]);
                    }
                    if (fSharedMemoryArray[40] != -1)
                    { //Sub Channel 1
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.SubChannel1_Address, (int)fSharedMemoryArray[40]);
                    }
                    if (fSharedMemoryArray[41] != -1)
                    { //Sub Channel 2
                        if (bPressStatus[25]) Ad_DRAM.ResetSharedMemoryValue((int)EnumADDram.SubChannel2_Address, (int)fSharedMemoryArray[41]);
                    }
                    #endregion




                }
            }
            catch
            {
            }
        }

        //================================================================================
        #region UI change

        private void ChangePageIconForExpansion(TagPage pPageNow)
        {
            // This selects the page dot and the icons for the expanded layout. It is called by
            // SizeChangeReSetPosition when the window grows.
            tagButton_combine.SetPress(pPageNow);
            // With bhase, the list must hold at least three pages because of the Count - 3 lookup.
            // The last page keeps its own index. Pages before the third-from-last page, other than
            // the last one, are shifted by one.
            if (bhase)
                pagebar.SelectPage(!(pPageNow != l_CurrentPage[l_CurrentPage.Count - 1] && (int)pPageNow < (int)l_CurrentPage[l_CurrentPage.Count - 3]) ? l_CurrentPage.IndexOf(pPageNow) : l_CurrentPage.IndexOf(pPageNow) + 1);
            else
                pagebar.SelectPage(pPageNow == l_CurrentPage[l_CurrentPage.Count - 1] ? l_CurrentPage.IndexOf(pPageNow) : l_CurrentPage.IndexOf(pPageNow) + 1);

            // The fan timers run only on the first page (enum value 0) and on CPU2, so the fan
            // animation costs nothing while other pages are shown.
            if ((int)pPageNow == 0 || pPageNow == TagPage.CPU2)
            {
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            else
            {
                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();
            }

            switch (pPageNow)
            {
                case TagPage.CPU1:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.All);
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    // Only the CPU1 page runs the core-frequency animation. Every other page stops
                    // it. cpuFreq may still be null early on, so it is checked each time.
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(true);
                    break;
                case TagPage.CPU2:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.CPU3:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.DRAM:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.GPU:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.OCGenie:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    // Without bhase there is no USB page, so the USB button shows the OC Genie
                    // state instead.
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, bhase ? ((int)EnumImgBtnStatus.UnAll) : ((int)EnumImgBtnStatus.mDown));
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);

                    // This overrides the dot chosen above with the raw enum value when the USB
                    // page is absent.
                    if (!bhase) pagebar.SelectPage((int)pPageNow);
                    break;
                case TagPage.USB:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.mDown);
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);

                    // The USB page always selects its dot by its raw enum value, replacing the
                    // earlier selection.
                    pagebar.SelectPage((int)pPageNow);
                    break;
            }
        }

        /// <summary>
        /// This is the compact-layout version of the page change. It also sets the previous and
        /// next arrows for the first and last pages.
        /// </summary>
        private void ChangePageIcon(TagPage pPageNow)
        {
            tagButton_combine.SetPress(pPageNow);
            // In compact layout the last page selects its dot by its enum value, and other pages
            // use their list index plus one.
            if (bhase)
                pagebar.SelectPage(pPageNow == l_CurrentPage[l_CurrentPage.Count - 1] ? (int)pPageNow : l_CurrentPage.IndexOf(pPageNow) + 1);
            else
                pagebar.SelectPage((int)pPageNow + 1);

            if ((int)pPageNow == 0 || pPageNow == TagPage.CPU2)
            {
                // The other-frequency animation is started on the first page and CPU2, but it is
                // never stopped here.
                DT_AnimationOtherFreq.Start();
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            else
            {
                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();
            }

            switch (pPageNow)
            {
                case TagPage.CPU1:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.All);
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);

                    // The first page hides the previous arrow. The final page (USB, or OC Genie
                    // without bhase) hides the next arrow.
                    arrow_prev.Visibility = Visibility.Hidden;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(true);
                    break;
                case TagPage.CPU2:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.CPU3:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.DRAM:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.GPU:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.RAMDisk:
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.OCGenie:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, bhase ? ((int)EnumImgBtnStatus.UnAll) : ((int)EnumImgBtnStatus.mDown));

                    arrow_prev.Visibility = Visibility.Visible;
                    // Without bhase, OC Genie is the last page, so it hides the next arrow.
                    arrow_next.Visibility = bhase ? (Visibility.Visible) : (Visibility.Hidden);

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
                case TagPage.USB:
                    SetUIBtnStatus((int)EnumBtn.btn_down_CPU, (int)EnumImgBtnStatus.UnAll);
                    SetUIBtnStatus((int)EnumBtn.btn_down_USB, (int)EnumImgBtnStatus.mDown);

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Hidden;

                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Pass true for the compact (half-width) layout and false for the expanded one. The arrows
        /// are shown only in compact mode.
        /// </summary>
        private void SizeChangeReSetPosition(bool bSizeChanged)
        {
            arrow_prev.Visibility = bSizeChanged ? Visibility.Visible : Visibility.Hidden;
            arrow_next.Visibility = bSizeChanged ? Visibility.Visible : Visibility.Hidden;

            if (bSizeChanged)
            {
                // Compact mode shows one dot per page. Expanded mode shows one fewer, because the
                // wide view joins two pages.
                pagebar.CreatePageEllipse(l_CurrentPage.Count);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);
                // The icon call runs after SelectPage, so its own page selection is the one that
                // remains.
                ChangePageIcon(CurrentPage);
            }
            else
            {
                pagebar.CreatePageEllipse(l_CurrentPage.Count - 1);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);
                ChangePageIconForExpansion(CurrentPage);
            }

            // The OC Genie help text, images, BIOS button and top labels appear only in the
            // expanded layout.
            textbox_HowToStart.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            text_OCGenieDescription.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Image_HowToStart.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Image_OCGenieFlowChart.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Btn_ClickBios.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Btn_NextPage.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Btn_PrevPage.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;

            Top_OS_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_BIOS_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_CPU_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_Model_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;

            // apply_combine repositions itself before its canvas position is set below. Both
            // depend on the same flag.
            apply_combine.SizeChange_Reposition(bSizeChanged);

            if (bSizeChanged)
            {
                switch (MOTHERBOARD_VARIABLE.mb_type)
                {
                    case SPECIAL_MB_TYPE.Common:
                    case SPECIAL_MB_TYPE.Gaming_MPower:
                        // The Common, Gaming MPower and Gaming Series cases currently share the
                        // same coordinates. The separate case for Gaming Series lets it diverge.
                        Canvas.SetLeft(apply_combine, 138);
                        Canvas.SetTop(apply_combine, 74);
                        Canvas.SetRight(Btn_SizeChange, 11);
                        // The size button is raised one z-level higher in the expanded layout (11
                        // instead of 10).
                        Panel.SetZIndex(Btn_SizeChange, 10);
                        Canvas.SetLeft(Btn_Info, 372);
                        Canvas.SetLeft(Btn_Mini, 402);
                        Canvas.SetLeft(Btn_Sidebar, 432);
                        Canvas.SetLeft(Btn_Close, 462);
                        Canvas.SetLeft(tTemperature, 364);
                        Canvas.SetTop(tTemperature, 53);
                        Canvas.SetTop(Image_OCGenieOnOff, 210);
                        break;
                    case SPECIAL_MB_TYPE.Gaming_Series:
                        Canvas.SetLeft(apply_combine, 138);
                        Canvas.SetTop(apply_combine, 74);
                        Canvas.SetRight(Btn_SizeChange, 11);
                        Panel.SetZIndex(Btn_SizeChange, 10);
                        Canvas.SetLeft(Btn_Info, 372);
                        Canvas.SetLeft(Btn_Mini, 402);
                        Canvas.SetLeft(Btn_Sidebar, 432);
                        Canvas.SetLeft(Btn_Close, 462);
                        Canvas.SetLeft(tTemperature, 364);
                        Canvas.SetTop(tTemperature, 53);
                        Canvas.SetTop(Image_OCGenieOnOff, 210);
                        break;
                }

                // The advanced panel width comes from a column count that SetWidth interprets: 3
                // for compact, 4 for expanded.
                advaned_combine.SetWidth(3);

                //頁面
                canvasPageRectangle.Rect = new Rect(0, 0, 468, 398);
                Canvas.SetLeft(canvas_MainPage, 18);

                //畫面
                canvas_OCGenie.Width = 468;
                if (bhase)
                {
                    // The USB canvas exists only with bhase, so its width and background change
                    // only then.
                    canvas_USB.Width = 468;
                    if (usb_speed_control != null) usb_speed_control.SetBackground_Expand_Half(false);
                }

                // The background images are loaded from pack URIs under the board's image path. A
                // missing resource throws here, because this method has no catch.
                Image_OCGenie_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\OC Genie_bg_half.png"));
                RenderOptions.SetBitmapScalingMode(Image_OCGenie_bg, BitmapScalingMode.LowQuality);
                Image_OCGenie_bg.Width = 465;
                Canvas.SetLeft(Image_OCGenieOnOff, 270);

                Image_Top.Width = 500;
                Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_top_half.png"));
                RenderOptions.SetBitmapScalingMode(Image_Top, BitmapScalingMode.LowQuality);

                Canvas.SetLeft(pagebar, 160);

                Image_BottomU.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_bottomU_half.png"));
                Image_BottomU.Width = 500;
            }
            else
            {
                switch (MOTHERBOARD_VARIABLE.mb_type)
                {
                    case SPECIAL_MB_TYPE.Common:
                    case SPECIAL_MB_TYPE.Gaming_MPower:
                        // The expanded offsets are added to the compact coordinates. For example,
                        // the Apply group moves from (138, 74) to (621, 116), and the title
                        // buttons move right by 492.
                        Canvas.SetLeft(apply_combine, 138 + 483);
                        Canvas.SetTop(apply_combine, 74 + 42);
                        Canvas.SetRight(Btn_SizeChange, 11);
                        Panel.SetZIndex(Btn_SizeChange, 11);
                        Canvas.SetLeft(Btn_Info, 372 + 492);
                        Canvas.SetLeft(Btn_Mini, 402 + 492);
                        Canvas.SetLeft(Btn_Sidebar, 432 + 492);
                        Canvas.SetLeft(Btn_Close, 462 + 492);
                        Canvas.SetLeft(tTemperature, 364 + 505);
                        Canvas.SetTop(tTemperature, 53 + 22);
                        // In the expanded layout the OC Genie switch sits 40 higher, at 170
                        // instead of 210.
                        Canvas.SetTop(Image_OCGenieOnOff, 210 - 40);
                        break;
                    case SPECIAL_MB_TYPE.Gaming_Series:
                        Canvas.SetLeft(apply_combine, 138 + 483);
                        Canvas.SetTop(apply_combine, 74 + 42);
                        Canvas.SetRight(Btn_SizeChange, 11);
                        Panel.SetZIndex(Btn_SizeChange, 11);
                        Canvas.SetLeft(Btn_Info, 372 + 492);
                        Canvas.SetLeft(Btn_Mini, 402 + 492);
                        Canvas.SetLeft(Btn_Sidebar, 432 + 492);
                        Canvas.SetLeft(Btn_Close, 462 + 492);
                        Canvas.SetLeft(tTemperature, 364 + 505);
                        Canvas.SetTop(tTemperature, 53 + 22);
                        Canvas.SetTop(Image_OCGenieOnOff, 210 - 40);
                        break;
                }
                advaned_combine.SetWidth(4);

                //頁面
                canvasPageRectangle.Rect = new Rect(0, 0, 936, 398);
                Canvas.SetLeft(canvas_MainPage, 32);

                //畫面
                canvas_OCGenie.Width = 936;
                if (bhase)
                {
                    canvas_USB.Width = 936;
                    if (usb_speed_control != null) usb_speed_control.SetBackground_Expand_Half(true);
                }

                Image_OCGenie_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\OCGenie_bg.png"));
                RenderOptions.SetBitmapScalingMode(Image_OCGenie_bg, BitmapScalingMode.LowQuality);
                Image_OCGenie_bg.Width = 936;
                Canvas.SetLeft(Image_OCGenieOnOff, 270);

                Image_Top.Width = 1000;
                Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_top.png"));
                RenderOptions.SetBitmapScalingMode(Image_Top, BitmapScalingMode.LowQuality);

                // The page bar moves to 410 so that it stays centered under the 1000-pixel top
                // image.
                Canvas.SetLeft(pagebar, 410);

                Image_BottomU.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "main page_bottomU.png"));
                Image_BottomU.Width = 1000;
            }
        }

        #region Common textbox events
        /// <summary>
        /// Makes the textbox focusable again when it loses focus
        /// </summary>
        /// <param name="sender">textbox sender</param>
        /// <param name="e">event args</param>
        private void textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).Focusable = true;
        }

        /// <summary>
        /// If a valid entry is done, apply its value
        /// </summary>
        /// <param name="sender">textbox sender</param>
        /// <param name="e">event args</param>
        private void textbox_Key_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Return is handled. Other keys are ignored, and the value is applied or rejected
            // when Return is pressed.
            TextBox textbox = sender as TextBox;

            if (e.Key == Key.Return)
            {
                // A valid entry is passed to the matching dial. An invalid one clears the press
                // flag for that box, and which flag is cleared depends on the Tag text.
                if (textbox_CheckValue(textbox) == true)
                    change_ScrollNumValue(textbox);
                else
                {
                    // The Tag strings must match the ones set on the text boxes. A box with any
                    // other Tag is left unchanged on bad input.
                    if ((textbox.Tag as string) == "Ratio_keyin") bPressStatus[15] = false;
                    else if ((textbox.Tag as string) == "BaseClk_keyin") bPressStatus[16] = false;
                    else if ((textbox.Tag as string) == "CPUVoltage_keyin") bPressStatus[17] = false;
                    else if ((textbox.Tag as string) == "DDR_CH_AB_Voltage_keyin") bPressStatus[18] = false;
                    else if ((textbox.Tag as string) == "GPU_Ratio_keyin") bPressStatus[21] = false;
                    else if ((textbox.Tag as string) == "GPU_Voltage_keyin") bPressStatus[20] = false;
                }
            }
        }


        /// <summary>
        /// Checks to see if the value in the textbox is a valid double or int
        /// </summary>
        private bool textbox_CheckValue(object sender)
        {
            // This returns true whenever the text can be read as a number by either parse below.
            // It does not check the value's range.
            TextBox textbox = sender as TextBox;

            double tempdb, db = -1;

            //判斷數值
            try
            {
                db = Double.TryParse(textbox.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out tempdb) ? tempdb : Convert.ToDouble(textbox.Text);
            }
            catch (Exception) //false
            {
                // Any text that neither parse accepts, such as "abc", ends up here as invalid.
                return false;
            }

            return true;
        }
        #endregion
    }
}
