/*
 * Drives the live fan display and fan-setting files for the system-fan pages of this window.
 * Timer_ShowFanSpeed runs on a timer and uses CurrentPage (61 to 68, also the fan id given to sMB)
 * to either show a manual-mode reading or add a temperature/speed point to that fan's history and
 * slide the whole history left. ResetSharedMemoryFan forces a fan into manual mode and clears its
 * smart flag, so the next tick takes the manual path. The Save methods rewrite text files under
 * MOTHERBOARD_VARIABLE.strWindir, and Timer_Save brings a "Save as" window to the front once.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// Tick handler for the live fan graph. Only the branch whose page number equals
        /// CurrentPage runs, so each tick touches one fan at most. Pages 61 to 64 form an else-if
        /// chain and 65 to 68 are separate ifs, but CurrentPage holds one value, so the result is
        /// the same. A branch also needs sysfanN_element above -1, otherwise nothing happens for
        /// that fan on this tick.
        /// </summary>
        private void Timer_ShowFanSpeed(object sender, EventArgs e)
        {
            // Both labels are looked up by name in canvas_fan on every tick. Note the different
            // casing of the two names, which must match the names registered in the canvas.
            Label label_SmartFanSpeed = null;
            Label label_ManualFanSpeed = null;
            label_SmartFanSpeed = canvas_fan.FindName("label_SmartFanSpeed") as Label;
            label_ManualFanSpeed = canvas_fan.FindName("label_manualFanSpeed") as Label;
            // Page 61 is system fan 1, and the same number is passed to sMB.getFanControl below.
            if (CurrentPage == 61 && sysfan1_element > -1)
            {
                // Manual mode: only the RPM reading is shown, and the smart history is emptied so
                // the graph starts fresh when smart mode is turned back on.
                if (!bsmart1page)
                {
                    // The label is updated only when this fan is the default system fan, so a page
                    // for a non-default fan leaves the label unchanged.
                    if (defaultSystemFan == SystemFanID.SystemFan1)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
                    }
                    // Clearing both collections here means switching back to smart mode later
                    // starts with no stale points and with an empty current-point list, which the
                    // Count == 0 test below relies on.
                    sysfan1_data.Clear();
                    sysfan1_CurrentPoint.Clear();
                }
                else
                {
                    // Points drift left by 0.01 per tick in MoveCPUFanRecordKnot, so the oldest
                    // point eventually goes negative on X and is dropped. At most one point is
                    // dropped per tick, which is enough because one point is added per tick.
                    if (sysfan1_data.Count > 0)
                    { if (sysfan1_data[0].X < 0.00) sysfan1_data.RemoveAt(0); }

                    // Receives the fan control value from sMB.getFanControl through the ref
                    // argument. It stays 0 if the call leaves it unset.
                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan1) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
                    // The return value is ignored here; only the ref value is used as the Y input
                    // for the graph point.
                    sMB.getFanControl(61, ref iFSpeed);
                    // X comes from the fan's sensor temperature and Y from the control value, but
                    // Y is forced to 0 when the measured speed SYSFan1 is 0 or below, so a stopped
                    // fan plots at zero regardless of its setting.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys1_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan1 > 0) ? iFSpeed : 0);
                    
                    // One new point is appended per tick, always at the right-hand end before the
                    // shift below.
                    sysfan1_data.Add(point);
                    // While the move flag is set, each new point is paired with removing the
                    // oldest one, so the history length stays fixed. With fan1count starting at 0,
                    // the oldest point is removed on three ticks (counts 0, 1, 2). On the fourth
                    // tick the flag clears and the counter is set to 0 and then incremented,
                    // leaving it at 1.
                    if (bSmart1FanMove)
                    {
                        if (fan1count < 3)
                            sysfan1_data.RemoveAt(0);
                        else
                        {
                            bSmart1FanMove = false;
                            fan1count = 0;
                        }
                        fan1count++;
                    }
                    // sysfan1_CurrentPoint holds a single marker point. The first tick after a
                    // clear adds it, and later ticks overwrite index 0 in place. This marker is
                    // not shifted by MoveCPUFanRecordKnot.
                    if (sysfan1_CurrentPoint.Count == 0)
                        sysfan1_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan1_CurrentPoint, point.X, point.Y);
                    // Shifts every history point, including the one just added, 0.01 to the left.
                    // For example, a point added at X = 0.05 reaches about -0.01 after six ticks
                    // and is removed at the start of the next tick.
                    MoveCPUFanRecordKnot(sysfan1_data);
                }
            }
            else if (CurrentPage == 62 && sysfan2_element > -1)
            {
                // Same manual-mode handling as fan 1, for system fan 2 (page 62).
                if (!bsmart2page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan2)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan2.ToString();
                    }
                    sysfan2_data.Clear();
                    sysfan2_CurrentPoint.Clear();
                }
                else
                {
                    // Drops the oldest point once its X has drifted below zero, as for fan 1.
                    if (sysfan2_data.Count > 0)
                    { if (sysfan2_data[0].X < 0.00) sysfan2_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan2) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan2.ToString();
                    // Page number 62 doubles as the fan id for sMB.
                    sMB.getFanControl(62, ref iFSpeed);
                    // The Y value is forced to 0 when SYSFan2 reports no speed.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys2_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan2 > 0) ? iFSpeed : 0);
                    sysfan2_data.Add(point);
                    // Same three-tick removal sequence as fan 1, using fan2count.
                    if (bSmart2FanMove)
                    {
                        if (fan2count < 3)
                            sysfan2_data.RemoveAt(0);
                        else
                        {
                            bSmart2FanMove = false;
                            fan2count = 0;
                        }
                        fan2count++;
                    }
                    // Creates or overwrites the single current-position marker for fan 2.
                    if (sysfan2_CurrentPoint.Count == 0)
                        sysfan2_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan2_CurrentPoint, point.X, point.Y);
                    // Slides the fan 2 history left by 0.01 per tick.
                    MoveCPUFanRecordKnot(sysfan2_data);
                }
            }
            else if (CurrentPage == 63 && sysfan3_element > -1)
            {
                // Manual path for system fan 3: shows the reading if fan 3 is the default fan,
                // then resets the history.
                if (!bsmart3page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan3)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan3.ToString();
                    }
                    sysfan3_data.Clear();
                    sysfan3_CurrentPoint.Clear();
                }
                else
                {
                    // Removes the oldest fan 3 point once it has crossed X = 0.
                    if (sysfan3_data.Count > 0)
                    { if (sysfan3_data[0].X < 0.00) sysfan3_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan3) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan3.ToString();
                    // Fetches the control value for id 63 into iFSpeed.
                    sMB.getFanControl(63, ref iFSpeed);
                    // Temperature from sys3_fan_temp becomes X. Y is the control value, or 0 when
                    // SYSFan3 is not above zero.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys3_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan3 > 0) ? iFSpeed : 0);
                    sysfan3_data.Add(point);
                    // Keeps the fan 3 history length constant for the three ticks counted by
                    // fan3count.
                    if (bSmart3FanMove)
                    {
                        if (fan3count < 3)
                            sysfan3_data.RemoveAt(0);
                        else
                        {
                            bSmart3FanMove = false;
                            fan3count = 0;
                        }
                        fan3count++;
                    }
                    // Keeps exactly one current-position point for fan 3.
                    if (sysfan3_CurrentPoint.Count == 0)
                        sysfan3_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan3_CurrentPoint, point.X, point.Y);
                    // Shifts all fan 3 points left.
                    MoveCPUFanRecordKnot(sysfan3_data);
                }
            }
            else if (CurrentPage == 64 && sysfan4_element > -1)
            {
                // Manual path for system fan 4 (page 64).
                if (!bsmart4page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan4)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan4.ToString();
                    }
                    sysfan4_data.Clear();
                    sysfan4_CurrentPoint.Clear();
                }
                else
                {
                    // Trims the expired leading point of the fan 4 history.
                    if (sysfan4_data.Count > 0)
                    { if (sysfan4_data[0].X < 0.00) sysfan4_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan4) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan4.ToString();
                    // Id 64 is both the page number and the sMB fan id.
                    sMB.getFanControl(64, ref iFSpeed);
                    // Y is 0 when SYSFan4 reports a stopped fan.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys4_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan4 > 0) ? iFSpeed : 0);
                    sysfan4_data.Add(point);
                    // Three-tick fixed-length phase for fan 4, using fan4count.
                    if (bSmart4FanMove)
                    {
                        if (fan4count < 3)
                            sysfan4_data.RemoveAt(0);
                        else
                        {
                            bSmart4FanMove = false;
                            fan4count = 0;
                        }
                        fan4count++;
                    }
                    // Adds the fan 4 marker once, then overwrites it on later ticks.
                    if (sysfan4_CurrentPoint.Count == 0)
                        sysfan4_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan4_CurrentPoint, point.X, point.Y);
                    // Moves the fan 4 history one step left.
                    MoveCPUFanRecordKnot(sysfan4_data);
                }
            }

            // Fans 5 to 8 are checked with plain ifs rather than else-if. Only one can match
            // because each compares CurrentPage with a different value.
            if (CurrentPage == 65 && sysfan5_element > -1)
            {
                // Manual path for system fan 5, identical in effect to the other fans.
                if (!bsmart5page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan5)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan5.ToString();
                    }
                    sysfan5_data.Clear();
                    sysfan5_CurrentPoint.Clear();
                }
                else
                {
                    // Trims an expired leading point from the fan 5 history.
                    if (sysfan5_data.Count > 0)
                    { if (sysfan5_data[0].X < 0.00) sysfan5_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan5) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan5.ToString();
                    // Control value for id 65 goes into iFSpeed.
                    sMB.getFanControl(65, ref iFSpeed);
                    // Plots fan 5's sensor temperature against its control value, or against 0
                    // when the fan is not spinning.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys5_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan5 > 0) ? iFSpeed : 0);
                    sysfan5_data.Add(point);
                    // Fixed-length phase for fan 5 over three ticks.
                    if (bSmart5FanMove)
                    {
                        if (fan5count < 3)
                            sysfan5_data.RemoveAt(0);
                        else
                        {
                            bSmart5FanMove = false;
                            fan5count = 0;
                        }
                        fan5count++;
                    }
                    // Single marker point for fan 5.
                    if (sysfan5_CurrentPoint.Count == 0)
                        sysfan5_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan5_CurrentPoint, point.X, point.Y);
                    // Shifts the fan 5 history left.
                    MoveCPUFanRecordKnot(sysfan5_data);
                }
            }

            if (CurrentPage == 66 && sysfan6_element > -1)
            {
                // Manual path for system fan 6.
                if (!bsmart6page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan6)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan6.ToString();
                    }
                    sysfan6_data.Clear();
                    sysfan6_CurrentPoint.Clear();
                }
                else
                {
                    // Removes the fan 6 point that has drifted past zero.
                    if (sysfan6_data.Count > 0)
                    { if (sysfan6_data[0].X < 0.00) sysfan6_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan6) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan6.ToString();
                    // Reads the control value for id 66.
                    sMB.getFanControl(66, ref iFSpeed);
                    // Y is zeroed when SYSFan6 is not above 0.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys6_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan6 > 0) ? iFSpeed : 0);
                    sysfan6_data.Add(point);
                    // Fixed-length phase for fan 6, using fan6count.
                    if (bSmart6FanMove)
                    {
                        if (fan6count < 3)
                            sysfan6_data.RemoveAt(0);
                        else
                        {
                            bSmart6FanMove = false;
                            fan6count = 0;
                        }
                        fan6count++;
                    }
                    // Adds or overwrites the fan 6 marker.
                    if (sysfan6_CurrentPoint.Count == 0)
                        sysfan6_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan6_CurrentPoint, point.X, point.Y);
                    // Moves the fan 6 history left.
                    MoveCPUFanRecordKnot(sysfan6_data);
                }
            }

            if (CurrentPage == 67 && sysfan7_element > -1)
            {
                // Manual path for system fan 7.
                if (!bsmart7page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan7)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan7.ToString();
                    }
                    sysfan7_data.Clear();
                    sysfan7_CurrentPoint.Clear();
                }
                else
                {
                    // Removes the expired leading fan 7 point.
                    if (sysfan7_data.Count > 0)
                    { if (sysfan7_data[0].X < 0.00) sysfan7_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan7) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan7.ToString();
                    // Reads the control value for id 67.
                    sMB.getFanControl(67, ref iFSpeed);
                    // Temperature on X, control value or 0 on Y, as for the other fans.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys7_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan7 > 0) ? iFSpeed : 0);
                    sysfan7_data.Add(point);
                    // Fixed-length phase for fan 7, using fan7count.
                    if (bSmart7FanMove)
                    {
                        if (fan7count < 3)
                            sysfan7_data.RemoveAt(0);
                        else
                        {
                            bSmart7FanMove = false;
                            fan7count = 0;
                        }
                        fan7count++;
                    }
                    // Adds or overwrites the fan 7 marker.
                    if (sysfan7_CurrentPoint.Count == 0)
                        sysfan7_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan7_CurrentPoint, point.X, point.Y);
                    // Slides the fan 7 history left.
                    MoveCPUFanRecordKnot(sysfan7_data);
                }
            }

            if (CurrentPage == 68 && sysfan8_element > -1)
            {
                // Manual path for system fan 8, the last page handled here.
                if (!bsmart8page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan8)
                    {
                        label_ManualFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan8.ToString();
                    }
                    sysfan8_data.Clear();
                    sysfan8_CurrentPoint.Clear();
                }
                else
                {
                    // Removes the fan 8 point whose X has gone negative.
                    if (sysfan8_data.Count > 0)
                    { if (sysfan8_data[0].X < 0.00) sysfan8_data.RemoveAt(0); }

                    int iFSpeed = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan8) label_SmartFanSpeed.Content = MOTHERBOARD_Monitor.SYSFan8.ToString();
                    // Reads the control value for id 68.
                    sMB.getFanControl(68, ref iFSpeed);
                    // Y is 0 when SYSFan8 reports no speed.
                    Point point = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys8_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan8 > 0) ? iFSpeed : 0);
                    sysfan8_data.Add(point);
                    // Fixed-length phase for fan 8, using fan8count.
                    if (bSmart8FanMove)
                    {
                        if (fan8count < 3)
                            sysfan8_data.RemoveAt(0);
                        else
                        {
                            bSmart8FanMove = false;
                            fan8count = 0;
                        }
                        fan8count++;
                    }
                    // Adds or overwrites the fan 8 marker.
                    if (sysfan8_CurrentPoint.Count == 0)
                        sysfan8_CurrentPoint.Add(point);
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan8_CurrentPoint, point.X, point.Y);
                    // Moves the fan 8 history left.
                    MoveCPUFanRecordKnot(sysfan8_data);
                }
            }
        }

        /// <summary>
        /// One-shot timer handler: it stops DT_Save after a single run, so it fires once per start
        /// of the timer.
        /// </summary>
        private void Timer_Save(object sender, System.EventArgs e)
        {
            IntPtr subtitleWindow = new IntPtr(0);
            // Looks up a top-level window titled exactly "Save as" through the Win32 FindWindow
            // call, matching any window class. A zero handle means no such window exists yet.
            subtitleWindow = FindWindow(null, "Save as");
            if (subtitleWindow != IntPtr.Zero)
            {
                // These three Win32 calls together raise the dialog, make it active and put it on
                // top of the z-order, so it is not left behind this window.
                SetForegroundWindow(subtitleWindow);
                SetActiveWindow(subtitleWindow);
                BringWindowToTop(subtitleWindow);
            }
            // Stopped whether or not the window was found, so a missing dialog is not retried on
            // later ticks.
            DT_Save.Stop();
        }

        /// <summary>
        /// Puts the fan whose id equals both fan and CurrentPage into manual mode at the given
        /// speed. A call for a fan that is not the current page does nothing. Speed maps to the
        /// control code sent to sMB: 100 gives 0, 75 gives 1, and any other value gives 2. For
        /// example, speed 60 sends code 2 like speed 50, while Fan1SpeedValue and the dial still
        /// show 60.
        /// </summary>
        public void ResetSharedMemoryFan(int fan, int speed)
        {
            if (fan == 61)
            {
                if (CurrentPage == 61)
                {
                    // Switches the page to its manual-mode controls before the values are applied.
                    ChangeFanModeVisible(true);
                    Fan1SpeedValue = speed;
                    // The dial is set from the stored field, so the field and the dial show the
                    // same value.
                    this.manualcircle_Fan1.SetValue(Fan1SpeedValue, true);

                    // Translates the percentage into the control code for sMB.setFanControl.
                    // SaveManualValue uses the reverse of this mapping.
                    switch (Fan1SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(61, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(61, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(61, 2, 0);
                            break;
                        // Any value not listed, including 50, falls back to code 2.
                        default: sMB.setFanControl(61, 2, 0);
                            break;
                    }
                    // Clearing the smart flag sends the next Timer_ShowFanSpeed tick down the
                    // manual path, which also empties the fan 1 history.
                    bsmart1page = false;
                }
            }
            if (fan == 62)
            {
                // Fan 2 is changed only while its page is showing.
                if (CurrentPage == 62)
                {
                    ChangeFanModeVisible(true);
                    Fan2SpeedValue = speed;
                    this.manualcircle_Fan2.SetValue(Fan2SpeedValue, true);
                    // Same percentage-to-code mapping for fan id 62.
                    switch (Fan2SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(62, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(62, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(62, 2, 0);
                            break;
                        default: sMB.setFanControl(62, 2, 0);
                            break;
                    }
                    // Puts fan 2's timer handling into manual mode.
                    bsmart2page = false;
                }
            }
            if (fan == 63)
            {
                // Fan 3 is changed only while its page is showing.
                if (CurrentPage == 63)
                {
                    ChangeFanModeVisible(true);
                    Fan3SpeedValue = speed;
                    this.manualcircle_Fan3.SetValue(Fan3SpeedValue, true);
                    // Maps the fan 3 speed to code 0, 1 or 2 for sMB.
                    switch (Fan3SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(63, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(63, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(63, 2, 0);
                            break;
                        default: sMB.setFanControl(63, 2, 0);
                            break;
                    }
                    // Puts fan 3's timer handling into manual mode.
                    bsmart3page = false;
                }
            }
            if (fan == 64)
            {
                // Fan 4 is changed only while page 64 is showing.
                if (CurrentPage == 64)
                {
                    ChangeFanModeVisible(true);
                    Fan4SpeedValue = speed;
                    this.manualcircle_Fan4.SetValue(Fan4SpeedValue, true);
                    // Maps the fan 4 speed to a control code.
                    switch (Fan4SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(64, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(64, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(64, 2, 0);
                            break;
                        default: sMB.setFanControl(64, 2, 0);
                            break;
                    }
                    // Puts fan 4's timer handling into manual mode.
                    bsmart4page = false;
                }
            }

            if (fan == 65)
            {
                // Fan 5 is changed only while page 65 is showing.
                if (CurrentPage == 65)
                {
                    ChangeFanModeVisible(true);
                    Fan5SpeedValue = speed;
                    this.manualcircle_Fan5.SetValue(Fan5SpeedValue, true);
                    // Maps the fan 5 speed to a control code.
                    switch (Fan5SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(65, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(65, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(65, 2, 0);
                            break;
                        default: sMB.setFanControl(65, 2, 0);
                            break;
                    }
                    // Puts fan 5's timer handling into manual mode.
                    bsmart5page = false;
                }
            }

            if (fan == 66)
            {
                // Fan 6 is changed only while page 66 is showing.
                if (CurrentPage == 66)
                {
                    ChangeFanModeVisible(true);
                    Fan6SpeedValue = speed;
                    this.manualcircle_Fan6.SetValue(Fan6SpeedValue, true);
                    // Maps the fan 6 speed to a control code.
                    switch (Fan6SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(66, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(66, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(66, 2, 0);
                            break;
                        default: sMB.setFanControl(66, 2, 0);
                            break;
                    }
                    // Puts fan 6's timer handling into manual mode.
                    bsmart6page = false;
                }
            }

            if (fan == 67)
            {
                // Fan 7 is changed only while page 67 is showing.
                if (CurrentPage == 67)
                {
                    ChangeFanModeVisible(true);
                    Fan7SpeedValue = speed;
                    this.manualcircle_Fan7.SetValue(Fan7SpeedValue, true);
                    // Maps the fan 7 speed to a control code.
                    switch (Fan7SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(67, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(67, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(67, 2, 0);
                            break;
                        default: sMB.setFanControl(67, 2, 0);
                            break;
                    }
                    // Puts fan 7's timer handling into manual mode.
                    bsmart7page = false;
                }
            }

            if (fan == 68)
            {
                // Fan 8 is changed only while page 68 is showing.
                if (CurrentPage == 68)
                {
                    ChangeFanModeVisible(true);
                    Fan8SpeedValue = speed;
                    this.manualcircle_Fan8.SetValue(Fan8SpeedValue, true);
                    // Maps the fan 8 speed to a control code.
                    switch (Fan8SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(68, 0, 0);
                            break;
                        case 75:
                            sMB.setFanControl(68, 1, 0);
                            break;
                        case 50:
                            sMB.setFanControl(68, 2, 0);
                            break;
                        default: sMB.setFanControl(68, 2, 0);
                            break;
                    }
                    // Puts fan 8's timer handling into manual mode.
                    bsmart8page = false;
                }
            }
        }

		/// <summary>
		/// Replaces the first point of the collection with a new one. It expects at least one
		/// element, which Timer_ShowFanSpeed ensures by adding the first point when the collection
		/// is empty.
		/// </summary>
		private void UpdateCPUFanCurrentRecordKnot(ObservableCollection<Point> data, double iCurrentX, double iCurrentY)
		{
			// Point is a struct, so its X and Y cannot be changed in place through the indexer.
			// Assigning a new Point by index also raises the collection's replace notification, so
			// anything bound to it redraws.
			data[0] = new Point(iCurrentX, iCurrentY);
		}

		/// <summary>
		/// Shifts every point 0.01 to the left while keeping its Y, which makes the graph scroll
		/// one step per timer tick. Timer_ShowFanSpeed drops the leading point once its X falls
		/// below zero.
		/// </summary>
		private void MoveCPUFanRecordKnot(ObservableCollection<Point> data)
		{
			for (int i = 0; i < data.Count; i++)
			{
				// A new Point is assigned by index for the same struct and notification reasons as
				// in UpdateCPUFanCurrentRecordKnot. Each assignment raises one change notification
				// per element.
				data[i] = new Point(data[i].X - 0.01, data[i].Y);
			}
		}

        /// <summary>
        /// Writes the current page's smart-mode curve settings, as reported by sMB, to SysSM.fan.
        /// Any existing file is deleted and a new one is created. There is no exception handling
        /// here, so an I/O failure propagates to the caller.
        /// </summary>
        private void SaveSmartValue()
        {
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan"))
                File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan");
      
            // File.Create opens the new file with read/write access. It is closed only at the end
            // of the method, after the writer.
            FileStream SysSM_FS = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan");

            // Encoding.Default is the system's default encoding, so the file bytes depend on that
            // setting.
            StreamWriter SysSM_SW = new StreamWriter(SysSM_FS, Encoding.Default);

            // All eight values start at 0. If CurrentPage is not 61 to 68, no case in the switch
            // matches and the file is written with zeros.
            int minSmart = 0,
                 minSpeed = 0,
                 maxSpeed = 0,
                 maxSmart = 0,
                 offTemp = 0,
                 minTemp = 0,
                 maxTemp = 0,
                 highTemp = 0;
            
            // Each case passes its own page number as the fan id, so only the fan on screen is
            // saved.
            switch (CurrentPage)
            { 
                case 61:
                    // All eight settings come back through ref parameters.
                    sMB.getFanTempControl2(61, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 62:
                    sMB.getFanTempControl2(62, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 63:
                    sMB.getFanTempControl2(63, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 64:
                    sMB.getFanTempControl2(64, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 65:
                    sMB.getFanTempControl2(65, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 66:
                    sMB.getFanTempControl2(66, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 67:
                    sMB.getFanTempControl2(67, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
                case 68:
                    sMB.getFanTempControl2(68, ref minSmart, ref minSpeed, ref maxSpeed, ref maxSmart, ref offTemp, ref minTemp, ref maxTemp, ref highTemp, false);
                    break;
            }
            //minimum mode
            SysSM_SW.WriteLine("System SmatrMode :");
            // The written keys do not follow the variable names: minSmart is written as MinSpeed
            // and minSpeed as sMinSpeed. Readers of this file must use the keys, not the order of
            // the locals.
            SysSM_SW.WriteLine(string.Format("MinSpeed = {0}", minSmart));
            SysSM_SW.WriteLine(string.Format("sMinSpeed = {0}", minSpeed));
            //actual mode
            SysSM_SW.WriteLine(string.Format("sMaxSpeed = {0}", maxSpeed));
            // maxSpeed is written as sMaxSpeed and maxSmart as MaxSpeed.
            SysSM_SW.WriteLine(string.Format("MaxSpeed = {0}", maxSmart));
            //lower heat mode
            SysSM_SW.WriteLine(string.Format("LowTemp = {0}", offTemp));
            // offTemp is written as LowTemp and minTemp as sLowTemp.
            SysSM_SW.WriteLine(string.Format("sLowTemp = {0}", minTemp));
            //over heat mode
            SysSM_SW.WriteLine(string.Format("sHighTemp = {0}", maxTemp));
            // maxTemp is written as sHighTemp and highTemp as HighTemp.
            SysSM_SW.WriteLine(string.Format("HighTemp = {0}", highTemp));

            // Closing the writer flushes its buffer to the stream before the stream itself is
            // closed.
            SysSM_SW.Close();
            SysSM_FS.Close();
        }

        /// <summary>
        /// Writes the current page's manual-mode setting to SysMM.fan as a speed percentage plus a
        /// control code. As with SaveSmartValue, the old file is deleted first and exceptions are
        /// not caught.
        /// </summary>
        private void SaveManualValue()
        {
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan"))
                File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan");
            
            FileStream SysMM_FS = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan");

            StreamWriter SysMM_SW = new StreamWriter(SysMM_FS, Encoding.Default);
            
            int iFanControl = 0,
                iFanSpeed = 0;

            // CurrentPage is passed as the fan id. The method's return value, not the ref output
            // iFanControl, decides what is written.
            iFanSpeed = sMB.getFanControl(CurrentPage, ref iFanControl);

            //status
            SysMM_SW.WriteLine("System ManualMode :");
            // Reverses the mapping used in ResetSharedMemoryFan. A return of 0 writes speed 100
            // with control 0, 1 writes 75 with control 1, and any other value, such as 5 or -1,
            // writes 50 with control 2.
            switch (iFanSpeed)
            { 
                case 0:
                    SysMM_SW.WriteLine(string.Format("Speed = {0}", 100));
                    SysMM_SW.WriteLine(string.Format("Control = {0}", iFanSpeed));
                    break;
                case 1:
                    SysMM_SW.WriteLine(string.Format("Speed = {0}", 75));
                    SysMM_SW.WriteLine(string.Format("Control = {0}", iFanSpeed));
                    break;
                default:
                    SysMM_SW.WriteLine(string.Format("Speed = {0}", 50));
                    // The control code is written as a fixed 2 rather than the returned value, so
                    // the file always holds 0, 1 or 2.
                    SysMM_SW.WriteLine(string.Format("Control = {0}", 2));
                    break;
            }

            SysMM_SW.Close();
            SysMM_FS.Close();
        }

        /// <summary>
        /// Saves all of fan 1's mode, manual and smart values from the window's fields to a hidden
        /// SysFan1Value.fan, replacing any earlier file. A failure inside the try shows the m_msg3
        /// message and resets the wait cursor instead of throwing.
        /// </summary>
        private void SaveFan1Value()
        {
            try
            {
                // The old file is deleted rather than overwritten because this method marks the
                // file hidden, and File.Create refuses to open an existing hidden file.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan"))
                    File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan");
                FileStream SysFan1_FS = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan");
                StreamWriter SysFan1_SW = new StreamWriter(SysFan1_FS, Encoding.Default);
                // Each value string ends in "\n" and WriteLine adds the writer's own line ending,
                // so every entry is followed by an empty line. The mode is stored as 1 for smart
                // and 0 for manual.
                SysFan1_SW.WriteLine(string.Format("SYS Mode = {0}\n", bsmart1page ? 1 : 0));
                SysFan1_SW.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan1SpeedValue));
                // The smart values are written in a different order from SysSM.fan: the four
                // unprefixed values first, then the four s-prefixed ones.
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan1MinSpeedValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan1MaxSpeedValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan1LowTempValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan1HighTempValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan1sMinSpeedValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan1sMaxSpeedValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan1sLowTempValue));
                SysFan1_SW.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan1sHighTempValue));
                SysFan1_SW.Close();
                SysFan1_FS.Close();
            }
            catch
            {
                // The message text comes from the window's resources under the key m_msg3.
                // Clearing Mouse.OverrideCursor restores the normal cursor if a caller set a busy
                // cursor.
                MessageBox.Show((string)this.FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Runs whether or not the write succeeded, as long as the file exists. SetAttributes
            // replaces all of the file's attributes, leaving Hidden as the only one set.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan"))
                File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan1Value.fan", System.IO.FileAttributes.Hidden);

        }

        /// <summary>
        /// Same save as SaveFan1Value, using fan 2's fields and SysFan2Value.fan.
        /// </summary>
        private void SaveFan2Value()
        {
            try
            {
                // Deletes the hidden copy first so File.Create can succeed.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan"))
                    File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan");
                FileStream SysFan2_FS = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan");
                StreamWriter SysFan2_SW = new StreamWriter(SysFan2_FS, Encoding.Default);
                // Fan 2's mode is written as 1 for smart and 0 for manual, with each entry
                // followed by an empty line.
                SysFan2_SW.WriteLine(string.Format("SYS Mode = {0}\n", bsmart2page ? 1 : 0));
                SysFan2_SW.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan2SpeedValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan2MinSpeedValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan2MaxSpeedValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan2LowTempValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan2HighTempValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan2sMinSpeedValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan2sMaxSpeedValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan2sLowTempValue));
                SysFan2_SW.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan2sHighTempValue));
                SysFan2_SW.Close();
                SysFan2_FS.Close();
            }
            catch
            {
                // On failure, reports the error through the m_msg3 resource and restores the
                // cursor.
                MessageBox.Show((string)this.FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Re-hides the fan 2 file, replacing any other attributes.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan"))
                File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan2Value.fan", System.IO.FileAttributes.Hidden);
                     
        }

        /// <summary>
        /// Same save as SaveFan1Value, using fan 3's fields and SysFan3Value.fan.
        /// </summary>
        private void SaveFan3Value()
        {
            try
            {
                // Deletes the hidden copy first so File.Create can succeed.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan"))
                    File.Delete(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan");
                FileStream SysFan3_FS = File.Create(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan");
                StreamWriter SysFan3_SW = new StreamWriter(SysFan3_FS, Encoding.Default);
                // Writes fan 3's mode flag followed by its manual speed and eight smart-mode
                // values.
                SysFan3_SW.WriteLine(string.Format("SYS Mode = {0}\n", bsmart3page ? 1 : 0));
                SysFan3_SW.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan3SpeedValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan3MinSpeedValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan3MaxSpeedValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan3LowTempValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan3HighTempValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan3sMinSpeedValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan3sMaxSpeedValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan3sLowTempValue));
                SysFan3_SW.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan3sHighTempValue));
                SysFan3_SW.Close();
                SysFan3_FS.Close();
            }
            catch
            {
                // On failure, reports the error through the m_msg3 resource and restores the
                // cursor.
                MessageBox.Show((string)this.FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            // Re-hides the fan 3 file, replacing any other attributes.
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan"))
                File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysFan3Value.fan", System.IO.FileAttributes.Hidden);

        }


    }
}
