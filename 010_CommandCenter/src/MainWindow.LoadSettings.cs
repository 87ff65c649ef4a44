/*
 * Reads plain-text "key = value" settings, from streams passed in or from one fixed file, and
 * applies them to the fan and voltage controls on the window and to the motherboard object mb.
 * Each loader first reads every line into locals, fields or the CurrentSetting array, then closes
 * the reader, then clamps the values, looks up hardware items and pushes the results to mb and to
 * the dials, so all parsing finishes before anything is applied. The loaders share the
 * bPressStatus flags, CurrentSetting, sSmartFanControl and Ad_Voltage. Voltage items are found by
 * scanning mb.SystemInfor(i, 0) for i from 6 to 26 for an exact label.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using CommandCenter.MB;
using System.Management;
using System.Management.Instrumentation;
using CommandCenter.Advanced;
using Microsoft.Win32;


namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        private void LoadCPU2(System.IO.Stream st)
        {
            // Set only when the stream held a CPU voltage line that was read while bPressStatus[2]
            // was false; with that flag the CPU voltage is applied after the loop.
            bool bCPUVol = false;

            string sline = "";
                    // Fan curve values for the first CPU fan: the outer points (MinSpeed/MaxSpeed
                    // with LowTemp/HighTemp) and the inner "s" points. Any key missing from the
                    // stream leaves its value at 0, and 0 is then clamped like any read value.
                    int iCPUSmartFanControlMode = 0;
                    int nFanCPUMinSpeed = 0;
                    int nFanCPUMinSpeedValue = 0;
                    int nFanCPUMaxSpeedValue = 0;
                    int nFanCPUMaxSpeed = 0;
                    int nFanCPUMinTemperature = 0;
                    int nFanCPUSmartMinTemperature = 0;
                    int nFanCPUMaxTemperature = 0;
                    int nFanCPUSmartMaxTemperature = 0;

                    // The same set of values for the second CPU fan, read from the "CPU2 Fan"
                    // keys; they are used only if mb reports a second CPU fan.
                    int iCPUSmartFanControlMode2 = 0;
                    int nFanCPUMinSpeed2 = 0;
                    int nFanCPUMinSpeedValue2 = 0;
                    int nFanCPUMaxSpeedValue2 = 0;
                    int nFanCPUMaxSpeed2 = 0;
                    int nFanCPUMinTemperature2 = 0;
                    int nFanCPUSmartMinTemperature2 = 0;
                    int nFanCPUMaxTemperature2 = 0;
                    int nFanCPUSmartMaxTemperature2 = 0;

            string sWord1 = "";
            string sSeting = "";
            // The stream is decoded with Encoding.Default, the system ANSI code page on .NET
            // Framework, so the settings text must have been written in that encoding.
            System.IO.StreamReader sr = new System.IO.StreamReader(st, System.Text.Encoding.Default);
            while ((sline = sr.ReadLine()) != null)
            {
                    // The else-if chain takes at most one fan key per line, and the keys do not
                    // contain one another: "CPU2 Fan ..." does not contain "CPU Fan ...", and "Fan
                    // sMinSpeed" does not contain "Fan MinSpeed". The key may appear anywhere in
                    // the line.
                    if (sline.IndexOf("CPU Fan IsSmartMode = ") > -1)
                    {

                        sSeting = sline.Replace("CPU Fan IsSmartMode = ", "");
                        // A positive IsSmartMode clears bPressStatus[8], and zero or a negative
                        // value sets it. When the flag is set, the stored control mode is sent to
                        // mb after the loop.
                        if ((int)Convert.ToDouble(sSeting) > 0)
                            bPressStatus[8] = false;
                        else
                            bPressStatus[8] = true;
                    }
                    else if (sline.IndexOf("CPU Fan MinSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan MinSpeed = ", "");
                        // The parse goes through double and then casts to int, which truncates, so
                        // "37.9" gives 37. Range checks are done only after the loop.
                        nFanCPUMinSpeed = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan sMinSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan sMinSpeed = ", "");
                        nFanCPUMinSpeedValue = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan sMaxSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan sMaxSpeed = ", "");
                        nFanCPUMaxSpeedValue = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan MaxSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan MaxSpeed = ", "");
                        nFanCPUMaxSpeed = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan LowTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan LowTemp = ", "");
                        nFanCPUMinTemperature = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan sLowTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan sLowTemp = ", "");
                        nFanCPUSmartMinTemperature = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan sHighTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan sHighTemp = ", "");
                        nFanCPUSmartMaxTemperature = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan HighTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan HighTemp = ", "");
                        nFanCPUMaxTemperature = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU Fan Control = ") > -1)
                    {
                        sSeting = sline.Replace("CPU Fan Control = ", "");
                        iCPUSmartFanControlMode = (int)Convert.ToDouble(sSeting);
                        // Maps the stored control mode to the manual dial: 0 shows 100, 1 shows
                        // 75, 2 shows 50, and any other value, including negative ones, shows 25.
                        switch (iCPUSmartFanControlMode)
                        {
                            case 0:
                                manualcircle_CPUFan.SetValue(100, true);
                                break;
                            case 1:
                                manualcircle_CPUFan.SetValue(75, true);
                                break;
                            case 2:
                                manualcircle_CPUFan.SetValue(50, true);
                                break;
                            default:
                                manualcircle_CPUFan.SetValue(25, true);
                                break;
                        }
                    }
                    else if (sline.IndexOf("Select CPU Fan = ") > -1)
                    {
                        sSeting = sline.Replace("Select CPU Fan = ", "");
                        // SelectCPUFan is a field, so the value read here outlives this call.
                        // After the loop it picks which fan's buttons and title are shown.
                        SelectCPUFan = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan IsSmartMode = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan IsSmartMode = ", "");
                        // Same rule as for the first fan: a positive value clears bPressStatus[9].
                        // The flag is set during parsing even if mb later reports no second fan.
                        if ((int)Convert.ToDouble(sSeting) > 0)
                            bPressStatus[9] = false;
                        else
                            bPressStatus[9] = true;
                    }
                    else if (sline.IndexOf("CPU2 Fan MinSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan MinSpeed = ", "");
                        nFanCPUMinSpeed2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan sMinSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan sMinSpeed = ", "");
                        nFanCPUMinSpeedValue2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan sMaxSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan sMaxSpeed = ", "");
                        nFanCPUMaxSpeedValue2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan MaxSpeed = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan MaxSpeed = ", "");
                        nFanCPUMaxSpeed2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan LowTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan LowTemp = ", "");
                        nFanCPUMinTemperature2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan sLowTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan sLowTemp = ", "");
                        nFanCPUSmartMinTemperature2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan sHighTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan sHighTemp = ", "");
                        nFanCPUSmartMaxTemperature2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan HighTemp = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan HighTemp = ", "");
                        nFanCPUMaxTemperature2 = (int)Convert.ToDouble(sSeting);
                    }
                    else if (sline.IndexOf("CPU2 Fan Control = ") > -1)
                    {
                        sSeting = sline.Replace("CPU2 Fan Control = ", "");
                        iCPUSmartFanControlMode2 = (int)Convert.ToDouble(sSeting);
                        // Mapping for the second fan: 0 gives 100, 1 gives 75, 2 gives 50, and 3
                        // or any other value gives 25.
                        switch (iCPUSmartFanControlMode2)
                        {
                            case 0:
                                manualcircle_CPUFan2.SetValue(100, true);
                                break;
                            case 1:
                                manualcircle_CPUFan2.SetValue(75, true);
                                break;
                            case 2:
                                manualcircle_CPUFan2.SetValue(50, true);
                                break;
                            case 3:
                                manualcircle_CPUFan2.SetValue(25, true);
                                break;

                            default:
                                manualcircle_CPUFan2.SetValue(25, true);
                                break;
                        }
                    }
                    // This check is not part of the else-if chain, so it runs on every line,
                    // including lines that already matched a fan key.
                    if (!bPressStatus[2])
                    {
                        // The key is the description of MainItem.CPUVol followed by " = ". The
                        // value stored in CurrentSetting is used later as an index into mb's
                        // voltage list, not as a voltage.
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.CPUVol));
                        if (sline.IndexOf(sWord1) > -1)
                        {
                            bCPUVol = true;
                            sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.CPUVol));
                            sSeting = sline.Replace(sWord1, "");
                            CurrentSetting[(int)MainItem.CPUVol] = (int)Convert.ToDouble(sSeting);
                        }
                    }
                }
                // Closing the reader also closes the stream passed in as st.
                sr.Close();

            // The first fan's manual flag is copied into slot 0. The second fan copies slot 9 into
            // slot 1 only when that fan exists.
            bPressStatus[0] = bPressStatus[8];
            
            // Outer speeds are clamped to 0..100. An out-of-range low temperature becomes 80 if
            // above 100 or 0 if below 0, and a high temperature becomes 100 or 20, so -5 becomes
            // 20.
            nFanCPUMinSpeed = nFanCPUMinSpeed > 100 ? 100 : nFanCPUMinSpeed < 0 ? 0 : nFanCPUMinSpeed;
            nFanCPUMaxSpeed = nFanCPUMaxSpeed > 100 ? 100 : nFanCPUMaxSpeed < 0 ? 0 : nFanCPUMaxSpeed;
            nFanCPUMinTemperature = nFanCPUMinTemperature > 100? 80: nFanCPUMinTemperature < 0 ? 0 : nFanCPUMinTemperature;
            nFanCPUMaxTemperature = nFanCPUMaxTemperature > 100? 100: nFanCPUMaxTemperature < 0 ? 20 : nFanCPUMaxTemperature;
            // The outer points are placed before the inner "_2" points. The inner values are
            // clamped against the outer speeds and temperatures found here.
            sSmartFanControl.SetPositionForMinValue(nFanCPUMinTemperature, nFanCPUMinSpeed, "CPU", false, false);
            sSmartFanControl.SetPositionForMaxValue(nFanCPUMaxTemperature, nFanCPUMaxSpeed, "CPU", false, false);

            // Inner temperatures outside 0..100 are replaced with fixed values: a low of 120
            // becomes 87 and a low of -3 becomes 7; a high above 100 becomes 93 and a negative
            // high becomes 13.
            nFanCPUSmartMinTemperature = nFanCPUSmartMinTemperature > 100 ? 87 :
                nFanCPUSmartMinTemperature < 0 ? 7 : nFanCPUSmartMinTemperature;
            nFanCPUSmartMaxTemperature = nFanCPUSmartMaxTemperature > 100 ? 93 :
                nFanCPUSmartMaxTemperature < 0 ? 13 : nFanCPUSmartMaxTemperature;


            // The inner minimum speed is compared with the inner maximum as read, before that
            // maximum is limited. Example: MinSpeed 20, MaxSpeed 90, sMin 10, sMax 95 gives sMin
            // 20 (raised to MinSpeed), then sMax 90 (cut to MaxSpeed).
            nFanCPUMinSpeedValue = nFanCPUMinSpeedValue > nFanCPUMaxSpeedValue ? nFanCPUMaxSpeedValue :
                nFanCPUMinSpeedValue < nFanCPUMinSpeed ? nFanCPUMinSpeed : nFanCPUMinSpeedValue;
            nFanCPUMaxSpeedValue = nFanCPUMaxSpeedValue > nFanCPUMaxSpeed ? nFanCPUMaxSpeed :
                nFanCPUMaxSpeedValue < nFanCPUMinSpeedValue ? nFanCPUMinSpeedValue : nFanCPUMaxSpeedValue;

            // Inner temperatures are kept 5 degrees inside the outer range. Example: LowTemp 30,
            // HighTemp 70, sLow 25, sHigh 80 gives sLow 35 (below 30, so 30+5), then sHigh 65
            // (above 70, so 70-5).
            nFanCPUSmartMinTemperature = nFanCPUSmartMinTemperature > nFanCPUSmartMaxTemperature ? nFanCPUSmartMaxTemperature-5 :
                nFanCPUSmartMinTemperature < nFanCPUMinTemperature ? nFanCPUMinTemperature+5 : nFanCPUSmartMinTemperature;
            nFanCPUSmartMaxTemperature = nFanCPUSmartMaxTemperature > nFanCPUMaxTemperature ? nFanCPUMaxTemperature-5 :
                nFanCPUSmartMaxTemperature < nFanCPUSmartMinTemperature ? nFanCPUSmartMinTemperature+5 : nFanCPUSmartMaxTemperature;
            sSmartFanControl.SetPositionForMin_2Value(nFanCPUSmartMinTemperature, nFanCPUMinSpeedValue, "CPU", false, false);
            sSmartFanControl.SetPositionForMax_2Value(nFanCPUSmartMaxTemperature, nFanCPUMaxSpeedValue, "CPU", false, false);

            // In manual mode the raw control mode read from the stream is sent to mb for the first
            // CPU fan. In smart mode nothing is sent to mb here.
            if (bPressStatus[8]) mb.setFanControl((int)FanType.CPUFAN, iCPUSmartFanControlMode, 0);

            // With the first fan selected, button 39 gets status 2 and button 40 gets 0, the title
            // shows mb.OC_HW_Item for that fan plus " (rpm)", and buttons 24 and 25 get 0 and 2.
            if (SelectCPUFan == 1)
            {
                SetUIBtnStatus(39, 2);
                SetUIBtnStatus(40, 0);
                Label_Blue_Item_Title.Content = mb.OC_HW_Item((int)FanType.CPUFAN) + string.Format(" ({0})", "rpm");

                SetUIBtnStatus(24, 0);
                SetUIBtnStatus(25, 2);

            }

            // An empty result from mb.SystemInfor for the second CPU fan skips this whole block.
            // The parsed CPU2 values are then dropped and bPressStatus[1] is left unchanged.
            if (mb.SystemInfor((int)FanType.CPU2FAN, 0) != "")
            {
                bPressStatus[1] = bPressStatus[9];
                // Same clamps as for the first fan, except that the inner temperatures below are
                // kept 6 degrees apart, not 5. Example: HighTemp 70 and sHigh 80 give sHigh 64.
                nFanCPUMinSpeed2 = nFanCPUMinSpeed2 > 100 ? 100 : nFanCPUMinSpeed2 < 0 ? 0 : nFanCPUMinSpeed2;
                nFanCPUMaxSpeed2 = nFanCPUMaxSpeed2 > 100 ? 100 : nFanCPUMaxSpeed2 < 0 ? 0 : nFanCPUMaxSpeed2;
                nFanCPUMinTemperature2 = nFanCPUMinTemperature2 > 100 ? 80 : nFanCPUMinTemperature2 < 0 ? 0 : nFanCPUMinTemperature2;
                nFanCPUMaxTemperature2 = nFanCPUMaxTemperature2 > 100 ? 100 : nFanCPUMaxTemperature2 < 0 ? 20 : nFanCPUMaxTemperature2;
                sSmartFanControl2.SetPositionForMinValue(nFanCPUMinTemperature2, nFanCPUMinSpeed2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMaxValue(nFanCPUMaxTemperature2, nFanCPUMaxSpeed2, "CPU", false, false);

                nFanCPUSmartMinTemperature2 = nFanCPUSmartMinTemperature2 > 100 ? 87 :
                    nFanCPUSmartMinTemperature2 < 0 ? 7 : nFanCPUSmartMinTemperature2;
                nFanCPUSmartMaxTemperature2 = nFanCPUSmartMaxTemperature2 > 100 ? 93 :
                    nFanCPUSmartMaxTemperature2 < 0 ? 13 : nFanCPUSmartMaxTemperature2;


                nFanCPUMinSpeedValue2 = nFanCPUMinSpeedValue2 > nFanCPUMaxSpeedValue2 ? nFanCPUMaxSpeedValue2 :
                    nFanCPUMinSpeedValue2 < nFanCPUMinSpeed2 ? nFanCPUMinSpeed2 : nFanCPUMinSpeedValue2;
                nFanCPUMaxSpeedValue2 = nFanCPUMaxSpeedValue2 > nFanCPUMaxSpeed2 ? nFanCPUMaxSpeed2 :
                    nFanCPUMaxSpeedValue2 < nFanCPUMinSpeedValue2 ? nFanCPUMinSpeedValue2 : nFanCPUMaxSpeedValue2;

                nFanCPUSmartMinTemperature2 = nFanCPUSmartMinTemperature2 > nFanCPUSmartMaxTemperature2 ? nFanCPUSmartMaxTemperature2-6 :
                    nFanCPUSmartMinTemperature2 < nFanCPUMinTemperature2 ? nFanCPUMinTemperature2+6 : nFanCPUSmartMinTemperature2;
                nFanCPUSmartMaxTemperature2 = nFanCPUSmartMaxTemperature2 > nFanCPUMaxTemperature2 ? nFanCPUMaxTemperature2-6 :
                    nFanCPUSmartMaxTemperature2 < nFanCPUSmartMinTemperature2 ? nFanCPUSmartMinTemperature2+6 : nFanCPUSmartMaxTemperature2;
                sSmartFanControl2.SetPositionForMin_2Value(nFanCPUSmartMinTemperature2, nFanCPUMinSpeedValue2, "CPU", false, false);
                sSmartFanControl2.SetPositionForMax_2Value(nFanCPUSmartMaxTemperature2, nFanCPUMaxSpeedValue2, "CPU", false, false);

                // The second fan's control mode is sent only when its manual flag,
                // bPressStatus[9], is set.
                if (bPressStatus[9]) mb.setFanControl((int)FanType.CPU2FAN, iCPUSmartFanControlMode2, 0);

                // The mirror of the first fan's branch: button 39 gets 0 and 40 gets 2, and the
                // title uses the name from mb.SystemInfor. Buttons 24 and 25 change only in manual
                // mode.
                if (SelectCPUFan == 2)
                {
                    SetUIBtnStatus(39, 0);
                    SetUIBtnStatus(40, 2);
                    Label_Blue_Item_Title.Content = mb.SystemInfor((int)FanType.CPU2FAN, 0) + string.Format(" ({0})", "rpm");
                    if (bPressStatus[9])
                    {
                        SetUIBtnStatus(24, 0);
                        SetUIBtnStatus(25, 2);

                    }
                }

            }

            // Called after both fan blocks, so it sees the final SelectCPUFan and the bPressStatus
            // values set above.
            SelectCPUFanMode(SelectCPUFan);


            // bCPUVol can only have been set while bPressStatus[2] was false, and the flag is
            // checked again here in case it has changed.
            if (!bPressStatus[2] && bCPUVol)
            {

                string sTMP = "CPU Core voltage";
                int nTMP = -1;
                // Looks for the item whose SystemInfor label is exactly "CPU Core voltage" among
                // items 6..26. The first match wins, and nTMP stays -1 if there is none.
                for (int i = 6; i <= 26; i++)
                {
                    if (sTMP == mb.SystemInfor(i, 0))
                    {
                        nTMP = i;
                        break;
                    }
                }
                if (nTMP != -1)
                {
                    // The stored CPU voltage setting is passed to mb.setVol and then used to pick
                    // an entry from the list that getVolCount fills for the same item.
                    mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.CPUVol]);
                    List<string> sRtn = new List<string>();
                    mb.getVolCount(nTMP, ref sRtn);
                    // The entry equal to the "m_Auto" resource string sets the dial to 0, and any
                    // other entry is parsed as a double. Example: index 3 with entry "1.25" shows
                    // 1.25. An index outside the list throws ArgumentOutOfRangeException.
                    manualcircle_CPUVoltage.SetValue(sRtn[(int)CurrentSetting[(int)MainItem.CPUVol]].Equals((string)this.FindResource("m_Auto")) ? 0 : Convert.ToDouble(sRtn[(int)CurrentSetting[(int)MainItem.CPUVol]]), true);
                    if (Ad_Voltage != null) Ad_Voltage.ResetVoltage();
                }
            }
        }

        /// <summary>
        /// Reads the CPU voltage setting, plus the DRAM voltages while bPressStatus[2] is false,
        /// then applies them. The CPU voltage is applied even when the stream has no CPU voltage
        /// line, using whatever CurrentSetting already holds.
        /// </summary>
        private void LoadCPU3(System.IO.Stream st)
        {
            // bCPUVol is not set while reading. Below, it is set whenever any voltage is applied,
            // and it then decides whether Ad_Voltage is reset.
            bool bCPUVol = false;
            bool bDRAMVol = false;

            string sline = "";
            string sWord1 = "";
            string sSeting = "";
            System.IO.StreamReader sr = new System.IO.StreamReader(st, System.Text.Encoding.Default);
            while ((sline = sr.ReadLine()) != null)
            {
                // The CPU voltage key is matched whatever bPressStatus[2] holds, which differs
                // from LoadCPU2.
                sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.CPUVol));

                if (sline.IndexOf(sWord1) > -1)
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.CPUVol));
                    sSeting = sline.Replace(sWord1, "");
                    CurrentSetting[(int)MainItem.CPUVol] = (int)Convert.ToDouble(sSeting);
                }

                if (!bPressStatus[2])
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));

                    if (sline.IndexOf(sWord1) > -1)
                    {
                        bDRAMVol = true;
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));
                        sSeting = sline.Replace(sWord1, "");
                        CurrentSetting[(int)MainItem.DRAMVol] = (int)Convert.ToDouble(sSeting);

                    }

                    // Unlike LoadDRAM, the second DRAM channel key is read whether or not the
                    // board has two DRAM voltages.
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));

                    if (sline.IndexOf(sWord1) > -1)
                    {
                        bDRAMVol = true;
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));
                        sSeting = sline.Replace(sWord1, "");
                        CurrentSetting[(int)MainItem.DRAMVol2] = (int)Convert.ToDouble(sSeting);
                    }

                }
            }
            sr.Close();

            {

                string sTMP = "CPU Core voltage";
                int nTMP = -1;
                for (int i = 6; i <= 26; i++)
                {
                    if (sTMP == mb.SystemInfor(i, 0))
                    {
                        nTMP = i;
                        break;
                    }
                }
                if (nTMP != -1)
                {
                    mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.CPUVol]);

                    List<string> sRtn = new List<string>();
                    mb.getVolCount(nTMP, ref sRtn);
                    // The "m_Auto" entry sets the dial to 0, and other entries are parsed as
                    // numbers. The stored index must be within the list returned by getVolCount.
                    manualcircle_CPUVoltage.SetValue(sRtn[(int)CurrentSetting[(int)MainItem.CPUVol]].Equals((string)this.FindResource("m_Auto")) ? 0 : Convert.ToDouble(sRtn[(int)CurrentSetting[(int)MainItem.CPUVol]]), true);
                    bCPUVol = true;
                }
            }
            // DRAM voltages are applied only if a DRAM key was read while bPressStatus[2] was
            // false.
            if (!bPressStatus[2] && bDRAMVol)
            {
                // Boards with two DRAM voltages name the first channel "DRAM CH_A/B (V)", and
                // others use "DRAM voltage".
                string sTMP = MOTHERBOARD_VARIABLE.TwoDRAMVol ? "DRAM CH_A/B (V)" : "DRAM voltage";
                // Here "not found" is 0, not -1; the scan starts at 6, so 0 can never be a match.
                int nTMP = 0;
                for (int i = 6; i <= 26; i++)
                {
                    if (sTMP == mb.SystemInfor(i, 0))
                    {

                        nTMP = i;
                        break;
                    }
                }
                if (nTMP > 0)
                {
                    mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.DRAMVol]);
                    // Unlike the CPU dial, the DRAM control gets the stored index itself, not the
                    // voltage text.
                    scrollnumber2_DRAM_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol]);
                    bCPUVol = true;
                }

                // The second channel is looked up under "DRAM CH_C/D (V)" and set from the
                // DRAMVol2 setting.
                if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                {
                    sTMP = "DRAM CH_C/D (V)";
                    nTMP = 0;
                    for (int i = 6; i <= 26; i++)
                    {
                        if (sTMP == mb.SystemInfor(i, 0))
                        {

                            nTMP = i;
                            break;
                        }
                    }
                    if (nTMP > 0)
                    {
                        mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.DRAMVol2]);
                        scrollnumber2_DRAM_2_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol2]);
                          bCPUVol = true;
                        
                    }

                }
            }
            // Ad_Voltage is reset once if any of the CPU or DRAM voltages above was applied.
            if (bCPUVol)
                if (Ad_Voltage != null)
                    Ad_Voltage.ResetVoltage();
        }

        /// <summary>
        /// Reads DRAM voltages and, while bPressStatus[2] is false, the GPU voltage and GPU ratio.
        /// DRAM voltages are applied unconditionally, and the GPU settings only on boards with an
        /// integrated GPU.
        /// </summary>
        private void LoadDRAM(System.IO.Stream st)
        {
            // bDRAMVol marks that some voltage was applied, including the GPU voltage, and it
            // triggers the Ad_Voltage reset at the end.
            bool bDRAMVol = false;
            bool bGPUVol = false;

            string sline = "";
            string sWord1 = "";
            string sSeting = "";
            System.IO.StreamReader sr = new System.IO.StreamReader(st, System.Text.Encoding.Default);
            // -1 marks "no GPU ratio read". If the key is absent, it stays -1 and the ratio step
            // below is skipped.
            CurrentSetting[(int)MainItem.GPURatio] = -1;
            while ((sline = sr.ReadLine()) != null)
            {

                sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));

                if (sline.IndexOf(sWord1) > -1)
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol));
                    sSeting = sline.Replace(sWord1, "");
                    CurrentSetting[(int)MainItem.DRAMVol] = (int)Convert.ToDouble(sSeting);
                }

                // The second DRAM channel key is read only on boards with two DRAM voltages.
                if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));

                    if (sline.IndexOf(sWord1) > -1)
                    {
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.DRAMVol2));
                        sSeting = sline.Replace(sWord1, "");
                        CurrentSetting[(int)MainItem.DRAMVol2] = (int)Convert.ToDouble(sSeting);
                    }
                }
                // The GPU keys are read only while bPressStatus[2] is false, and either key sets
                // bGPUVol.
                if (!bPressStatus[2])
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPUVol));

                    if (sline.IndexOf(sWord1) > -1)
                    {
                        bGPUVol = true;
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPUVol));
                        sSeting = sline.Replace(sWord1, "");
                        CurrentSetting[(int)MainItem.GPUVol] = (int)Convert.ToDouble(sSeting);
                    }

                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPURatio));

                    if (sline.IndexOf(sWord1) > -1)
                    {
                        bGPUVol = true;
                        sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPURatio));
                        sSeting = sline.Replace(sWord1, "");
                        CurrentSetting[(int)MainItem.GPURatio] = (int)Convert.ToDouble(sSeting);
                    }
                }
            }
            sr.Close();

            // The DRAM voltage is applied even if the stream had no DRAM line, using the current
            // CurrentSetting value.
            string sTMP = MOTHERBOARD_VARIABLE.TwoDRAMVol ? "DRAM CH_A/B (V)" : "DRAM voltage";
            int nTMP = 0;
            for (int i = 6; i <= 26; i++)
            {
                if (sTMP == mb.SystemInfor(i, 0))
                {

                    nTMP = i;
                    break;
                }
            }
            if (nTMP > 0)
            {
                mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.DRAMVol]);

                scrollnumber2_DRAM_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol]);

                bDRAMVol = true;
            }

            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
            {
                sTMP = "DRAM CH_C/D (V)";
                nTMP = 0;
                for (int i = 6; i <= 26; i++)
                {
                    if (sTMP == mb.SystemInfor(i, 0))
                    {

                        nTMP = i;
                        break;
                    }
                }

                if (nTMP > 0)
                {
                    mb.setVol(nTMP, (int)CurrentSetting[(int)MainItem.DRAMVol2]);

                    scrollnumber2_DRAM_2_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.DRAMVol2]);
                      bDRAMVol = true;

                }

            }
            if (!bPressStatus[2] && bGPUVol)
            {
                // The GPU voltage and ratio are applied only when MOTHERBOARD_VARIABLE.bIGPUDevice
                // is set.
                if (MOTHERBOARD_VARIABLE.bIGPUDevice)
                {

                    // The integrated GPU voltage item is found by the exact label "GT voltage",
                    // and -1 means not found.
                    string sTMP1 = "GT voltage";
                    int nTMP1 = -1;
                    for (int i = 6; i <= 26; i++)
                    {
                        if (sTMP1 == mb.SystemInfor(i, 0))
                        {
                            nTMP1 = i;
                            break;
                        }
                    }
                    if (nTMP1 != -1)
                    {
                        mb.setVol(nTMP1, (int)CurrentSetting[(int)MainItem.GPUVol]);

                        scrollnumber2_GPU_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.GPUVol]);

                        bDRAMVol = true;
                    }


                    // The ratio is written only if the stream supplied one, since -1 is the "not
                    // read" mark set before the loop.
                    if (CurrentSetting[(int)MainItem.GPURatio] != -1)
                    {
                        List<string> sRtn = new List<string>();
                        sRtn.Clear();
                        // The list for item 0 is the set of ratio values, and the stored GPURatio
                        // is an index into it.
                        mb.getVolCount(0, ref sRtn);
                        nTMP = 0;
                        sSeting = "";
                        // sSeting is reused here as the ref argument for getCMOSFunc after being
                        // cleared.
                        byte bRtn = mb.getCMOSFunc((int)CMosType.CMOS_PreGT3D, ref sSeting, true);

                        // A CMOS value of 0 maps to mb's default index for item 0. Any other value
                        // is formatted with one decimal, for example 12 as "12.0" using the
                        // current culture, and looked up in the list. If it is not found, the
                        // result is -1.
                        if (bRtn == 0)
                            nTMP = (int)mb.getVolDefault(0);
                        else
                            nTMP = sRtn.IndexOf(bRtn.ToString("F1"));

                        // A write happens only when the stored index differs from the current one.
                        // Example: index 4 with entry "15.0" writes the byte 15 and sets
                        // brebootPC.
                        if (CurrentSetting[(int)MainItem.GPURatio] != nTMP)
                        {
                            // The list entry is parsed and cast to byte, so it must be a number
                            // from 0 to 255, and the index must be within the list.
                            mb.setCMOSFunc((int)CMosType.CMOS_PreGT3D, (byte)Convert.ToDouble(sRtn[(int)CurrentSetting[(int)MainItem.GPURatio]]), false);
                            brebootPC = true;
                        }

                    }
                }
            }

            // The reset runs if a DRAM or GPU voltage was applied above.
            if (bDRAMVol)
                if (Ad_Voltage != null)
                    Ad_Voltage.ResetVoltage();
        }

        /// <summary>
        /// Reads the GPU voltage and ratio with no bPressStatus check, applies the voltage wherever
        /// a "GT voltage" item exists, and applies the ratio only on boards with an integrated GPU.
        /// </summary>
        private void LoadGPU(System.IO.Stream st)
        {
            string sline = "";
            string sWord1 = "";
            string sSeting = "";
            System.IO.StreamReader sr = new System.IO.StreamReader(st, System.Text.Encoding.Default);
            // As in LoadDRAM, -1 marks a GPU ratio that was not read, so the ratio step is skipped
            // when the key is absent.
            CurrentSetting[(int)MainItem.GPURatio] = -1;
            while ((sline = sr.ReadLine()) != null)
            {

                sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPUVol));

                if (sline.IndexOf(sWord1) > -1)
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPUVol));
                    sSeting = sline.Replace(sWord1, "");
                    CurrentSetting[(int)MainItem.GPUVol] = (int)Convert.ToDouble(sSeting);
                }


                sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPURatio));

                if (sline.IndexOf(sWord1) > -1)
                {
                    sWord1 = string.Format("{0:s} = ", MainWindow.MainItemAttribute.GetEnumDescription(MainItem.GPURatio));
                    sSeting = sline.Replace(sWord1, "");
                    CurrentSetting[(int)MainItem.GPURatio] = (int)Convert.ToDouble(sSeting);
                }
            }
            sr.Close();

            string sTMP1 = "GT voltage";
            int nTMP1 = -1;
            for (int i = 6; i <= 26; i++)
            {
                if (sTMP1 == mb.SystemInfor(i, 0))
                {
                    nTMP1 = i;
                    break;

                }
            }
            // Unlike LoadDRAM, this does not check bIGPUDevice; finding the "GT voltage" label is
            // enough to apply the voltage and reset Ad_Voltage.
            if (nTMP1 != -1)
            {
                mb.setVol(nTMP1, (int)CurrentSetting[(int)MainItem.GPUVol]);

                scrollnumber2_GPU_Voltage.SetIndexValue((int)CurrentSetting[(int)MainItem.GPUVol]);

                if (Ad_Voltage != null)
                    Ad_Voltage.ResetVoltage();
            }
            
            if (CurrentSetting[(int)MainItem.GPURatio] != -1)
            {
                if (MOTHERBOARD_VARIABLE.bIGPUDevice)
                {
                    List<string> sRtn = new List<string>();
                    sRtn.Clear();
                    mb.getVolCount(0, ref sRtn);
                    int nTMP = 0;
                    sWord1 = "";
                    // sWord1 is reused as the ref argument once parsing is done.
                    byte bRtn = mb.getCMOSFunc((int)CMosType.CMOS_PreGT3D, ref sWord1, true);

                    // 0 from CMOS means mb's default index for item 0; otherwise the "F1" text of
                    // the byte is looked up, and -1 results if it is missing.
                    if (bRtn == 0)
                        nTMP = (int)mb.getVolDefault(0);
                    else
                        nTMP = sRtn.IndexOf(bRtn.ToString("F1"));

                    // A different index writes the parsed list entry as a byte to the CMOS item
                    // and sets brebootPC.
                    if (CurrentSetting[(int)MainItem.GPURatio] != nTMP)
                    {
                        mb.setCMOSFunc((int)CMosType.CMOS_PreGT3D, (byte)Convert.ToDouble(sRtn[(int)CurrentSetting[(int)MainItem.GPURatio]]), false);
                        brebootPC = true;
                    }

                }
            }
        }

        /// <summary>
        /// Reads the CPU fan values from a fixed file into fields, then applies either the smart
        /// curve (bsmart true) or the manual speed (bsmart false) to the first CPU fan. If the file
        /// is missing, the fields keep their current values and are still applied.
        /// </summary>
        private void LoadFanValue(bool bsmart)
        {
            String sline = "";
            String sTMP = "";
            // The path is joined by plain concatenation, so strWindir must end with a path
            // separator.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPUFanValue.mw"))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPUFanValue.mw", Encoding.Default);

                while ((sline = sr.ReadLine()) != null)
                {
                    // These keys end in "=" without a space, and Trim removes the spaces around
                    // the value before parsing.
                    if (sline.IndexOf("CPU Manual Mode =") > -1)
                    {

                        sTMP = sline.Replace("CPU Manual Mode =", "").Trim();
                        FanSpeedValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode MinSpeed =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode MinSpeed =", "").Trim();
                        FanMinSpeedValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode sMinSpeed =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode sMinSpeed =", "").Trim();
                        FansMinSpeedValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode MaxSpeed =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode MaxSpeed =", "").Trim();
                        FanMaxSpeedValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode sMaxSpeed =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode sMaxSpeed =", "").Trim();
                        FansMaxSpeedValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode LowTemp =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode LowTemp =", "").Trim();
                        FanLowTempValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode sLowTemp =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode sLowTemp =", "").Trim();
                        FansLowTempValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode sHighTemp =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode sHighTemp =", "").Trim();
                        FansHighTempValue = (int)Convert.ToDouble(sTMP);
                    }
                    else if (sline.IndexOf("CPU Smart Mode HighTemp =") > -1)
                    {

                        sTMP = sline.Replace("CPU Smart Mode HighTemp =", "").Trim();
                        FanHighTempValue = (int)Convert.ToDouble(sTMP);
                    }
                }

                sr.Close();
            }

            // The clamped values are written back to the fields, so they stay clamped after this
            // call.
            if (bsmart)
            {
                // Same ranges as LoadCPU2: speeds 0..100; low temperature above 100 becomes 80 and
                // below 0 becomes 0; high temperature becomes 100 or 20.
                FanMinSpeedValue = FanMinSpeedValue > 100 ? 100 : FanMinSpeedValue < 0 ? 0 : FanMinSpeedValue;
                FanMaxSpeedValue = FanMaxSpeedValue > 100 ? 100 : FanMaxSpeedValue < 0 ? 0 : FanMaxSpeedValue;
                FanLowTempValue = FanLowTempValue > 100 ? 80 : FanLowTempValue < 0 ? 0 : FanLowTempValue;
                FanHighTempValue = FanHighTempValue > 100 ? 100 : FanHighTempValue < 0 ? 20 : FanHighTempValue;
                sSmartFanControl.SetPositionForMinValue(FanLowTempValue, FanMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMaxValue(FanHighTempValue, FanMaxSpeedValue, "CPU", false, false);

                FansLowTempValue = FansLowTempValue > 100 ? 87 :
                    FansLowTempValue < 0 ? 7 : FansLowTempValue;
                FansHighTempValue = FansHighTempValue > 100 ? 93 :
                    FansHighTempValue < 0 ? 13 : FansHighTempValue;


                // The inner speeds are kept within the outer speeds. Example: outer 20..90 with
                // inner 10 and 95 gives inner 20..90.
                FansMinSpeedValue = FansMinSpeedValue > FansMaxSpeedValue ? FansMaxSpeedValue :
                    FansMinSpeedValue < FanMinSpeedValue ? FanMinSpeedValue : FansMinSpeedValue;
                FansMaxSpeedValue = FansMaxSpeedValue > FanMaxSpeedValue ? FanMaxSpeedValue :
                    FansMaxSpeedValue < FansMinSpeedValue ? FansMinSpeedValue : FansMaxSpeedValue;

                // The inner temperatures are kept 6 degrees inside the outer ones. Example: outer
                // 30..70 with inner 25 and 80 gives inner 36 and 64.
                FansLowTempValue = FansLowTempValue > FansHighTempValue ? FansHighTempValue-6 :
                    FansLowTempValue < FanLowTempValue ? FanLowTempValue+6 : FansLowTempValue;
                FansHighTempValue = FansHighTempValue > FanHighTempValue ? FanHighTempValue-6 :
                    FansHighTempValue < FansLowTempValue ? FansLowTempValue+6 : FansHighTempValue;
                sSmartFanControl.SetPositionForMin_2Value(FansLowTempValue, FansMinSpeedValue, "CPU", false, false);
                sSmartFanControl.SetPositionForMax_2Value(FansHighTempValue, FansMaxSpeedValue, "CPU", false, false);

                // All eight curve values go to mb in one call, in this order: outer min speed,
                // inner min speed, inner max speed, outer max speed, then low, inner low, inner
                // high and high temperature.
                mb.setFanTempControl2((int)FanType.CPUFAN, FanMinSpeedValue,
                    FansMinSpeedValue, FansMaxSpeedValue, FanMaxSpeedValue,
                    FanLowTempValue, FansLowTempValue,
                    FansHighTempValue, FanHighTempValue, false);
            }
            else
            {
                // The dial shows the raw FanSpeedValue, but only 100, 75, 50 and 25 map to their
                // own fan speeds.
                manualcircle_CPUFan.SetValue(FanSpeedValue, true);


                // Any other value, such as 60, still shows 60 on the dial while the fan is set to
                // full speed.
                switch (FanSpeedValue)
                {
                    case 100:
                        mb.setFanControl((int)FanType.CPUFAN, (int)CPU_FAN_Speed.FULL_SPEED, 0);

                        break;
                    case 75:
                        mb.setFanControl((int)FanType.CPUFAN, (int)CPU_FAN_Speed.THREE_QUARTERS_SPEED, 0);
                        break;
                    case 50:
                        mb.setFanControl((int)FanType.CPUFAN, (int)CPU_FAN_Speed.HALF_SPEED, 0);
                        break;
                    case 25:
                        mb.setFanControl((int)FanType.CPUFAN, (int)CPU_FAN_Speed.QUARTER_SPEED, 0);
                        break;
                    default:
                        mb.setFanControl((int)FanType.CPUFAN, (int)CPU_FAN_Speed.FULL_SPEED, 0);
                        break;
                }

            }
        }
    }
}
