/*
 * Drives the system-fan part of the fan window. A timer handler polls each present system fan; for
 * fans in smart mode, it appends a point built from a board temperature reading and a PWM reading
 * to that fan's graph series, then slides the series left so old points scroll out. Per-fan state
 * lives in shared fields: the smartNpage flags pick manual or smart handling, the _data and
 * _CurrentPoint collections hold the plotted series and the live marker, and the move flags with
 * their counters trim points for a few ticks. ResetSharedMemoryFan forces a shown fan back to
 * manual mode and sends sMB a control code. The Save methods write settings as text files into a
 * fixed folder, and a one-shot timer brings an open save dialog to the front.
 */
namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : System.Windows.Window
    {
        /// <summary>
        /// Runs the same pattern once per tick for five system fans in turn. A fan not on its smart
        /// page only shows its speed, and only when it is the default fan, and then has its series
        /// emptied; a fan on its smart page gets one new sample. The locals iRPM, iPWM and iRetry
        /// are shared by all five blocks, so each smart block resets them before reading.
        /// </summary>
        void Timer_ShowFanSpeed(object sender, System.EventArgs e)
        {
            System.Windows.Controls.Label l_tb_manual = null;
            System.Windows.Controls.Label l_tb_smart = null;
            // Both labels are looked up by name on every tick. One manual label and one smart
            // label serve all five fans, so only the block of the default fan writes to them.
            l_tb_smart = canvas_fan.FindName("label_SmartFanSpeed") as System.Windows.Controls.Label;
            l_tb_manual = canvas_fan.FindName("label_manualFanSpeed") as System.Windows.Controls.Label;

            int iRPM = 0;
            int iPWM = 0;
            int iRetry = 0;
            int MB_Temp;

            #region " Update System Fan Status "
            // The element index gates the whole block: when it is -1, this fan's collections are
            // left untouched on this tick.
            if (sysfan1_element > -1)
            {
                if (!bsmart1page)
                {
                    // In manual mode the RPM is read only for the default fan; the other fans are
                    // not polled at all on this tick.
                    if (defaultSystemFan == SystemFanID.SystemFan1)
                    {
                        iRPM = sMB.getSYSFan1(false);
                        l_tb_manual.Content = iRPM.ToString();
                    }
                    // Emptying both collections means the graph starts from a fresh series the
                    // next time the smart branch runs, instead of resuming from old points.
                    sysfan1_data.Clear();
                    sysfan1_CurrentPoint.Clear();
                }
                else
                {
                    // At most one expired point is dropped per tick: the front point, which is the
                    // oldest, is removed once earlier shifts have pushed its X below 0. The Count
                    // check avoids indexing an empty series.
                    if (sysfan1_data.Count > 0)
                    {
                        if (sysfan1_data[0].X < 0)
                            sysfan1_data.RemoveAt(0);
                    }
                    // Reset before the read so a value left from another fan cannot carry into
                    // this fan's point if the read leaves iPWM unchanged.
                    iPWM = 0;
                    iRPM = sMB.getSYSFan1(false);
                    iRetry = 0;
                    // The smart label shows the RPM read just above, before any PWM retry, and
                    // only when this fan is the default one.
                    if (defaultSystemFan == SystemFanID.SystemFan1)
                        l_tb_smart.Content = iRPM.ToString();
                    // getFanControl fills iPWM through the ref parameter; the same code that
                    // identifies this fan's page is passed as the fan selector.
                    sMB.getFanControl(55, ref iPWM);
                    // When the fan is spinning but the PWM value is under 49, the read is repeated
                    // up to five more times and stops early once the value reaches 49 or more.
                    // This loop has no pause between reads. If every read stays under 49, the
                    // point below is plotted at Y = 0.1.
                    if ((iRPM > 0) && (iPWM < 49))
                    {
                        while (iRetry < 5)
                        {
                            if (iPWM < 49)
                            {
                                sMB.getFanControl(55, ref iPWM);
                            }
                            else
                            {
                                break;
                            }
                            iRetry++;
                        }
                    }
                    // One board temperature reading is taken per fan per tick; it sets the X
                    // coordinate in the formulas below.
                    MB_Temp = sMB.getTemp(121, true);
                    // X = T * 0.016 - 0.44, plus (40 - T) * 0.0075 when T is under 40. For T = 50
                    // that gives 0.36; for T = 30 it gives 0.48 - 0.44 + 0.075 = 0.115. Y = (PWM *
                    // 2) / 125.0 - 0.6, used only when RPM is above 0 and PWM is at least 49: PWM
                    // 100 gives 1.0 and PWM 49 gives 0.184. In every other case Y is 0.1. The
                    // 125.0 divisor makes the division floating point.
                    sysfan1_data.Add(new System.Windows.Point(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    // While the move flag is set, the front point is removed on the ticks where
                    // the counter is 0, 1 and 2. On the tick where the counter is 3, the flag is
                    // cleared and the counter reset to 0 and then incremented, so it ends at 1.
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
                    // The current-point collection holds a single point, the latest sample. It is
                    // added on the first smart tick and overwritten in place afterwards, because
                    // UpdateCPUFanCurrentRecordKnot writes index 0 and needs an existing element.
                    // Its coordinates repeat the series formulas.
                    if (sysfan1_CurrentPoint.Count == 0)
                        sysfan1_CurrentPoint.Add(new System.Windows.Point(System.Convert.ToDouble(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0)), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan1_CurrentPoint, ((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1);
                    // The shift runs after the new point is added, so the newest point ends this
                    // tick at its X minus 0.01, and every point ages by 0.01 per tick. The
                    // current-point collection is not shifted, so the marker stays at the latest
                    // reading.
                    MoveCPUFanRecordKnot(sysfan1_data);
                }
            }

            // Fan 2 repeats the fan 1 steps with its own fields and control code 56.
            if (sysfan2_element > -1)
            {
                if (!bsmart2page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan2)
                    {
                        iRPM = sMB.getSYSFan2(false);
                        l_tb_manual.Content = iRPM.ToString();
                    }
                    sysfan2_data.Clear();
                    sysfan2_CurrentPoint.Clear();
                }
                else
                {

                    if (sysfan2_data.Count > 0)
                    {
                        if (sysfan2_data[0].X < 0)
                            sysfan2_data.RemoveAt(0);
                    }
                    iPWM = 0;
                    iRPM = sMB.getSYSFan2(false);
                    iRetry = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan2)
                        l_tb_smart.Content = iRPM.ToString();
                    sMB.getFanControl(56, ref iPWM);
                    if ((iRPM > 0) && (iPWM < 49))
                    {
                        while (iRetry < 5)
                        {
                            if (iPWM < 49)
                            {
                                sMB.getFanControl(56, ref iPWM);
                            }
                            else
                            {
                                break;
                            }
                            iRetry++;
                            // Only fan 2 pauses between retries. Joining the current thread with a
                            // timeout blocks it for about 50 ms, so five retries can hold this
                            // tick for up to 250 ms.
                            System.Threading.Thread.CurrentThread.Join(50);
                        }
                    }
                    MB_Temp = sMB.getTemp(121, true);
                    sysfan2_data.Add(new System.Windows.Point(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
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
                    if (sysfan2_CurrentPoint.Count == 0)
                        sysfan2_CurrentPoint.Add(new System.Windows.Point(System.Convert.ToDouble(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0)), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan2_CurrentPoint, ((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1);
                    MoveCPUFanRecordKnot(sysfan2_data);
                }
            }
            // Fan 3 follows the fan 1 pattern, including the retry loop without a pause, using
            // control code 57.
            if (sysfan3_element > -1)
            {
                if (!bsmart3page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan3)
                    {
                        iRPM = sMB.getSYSFan3(false);
                        l_tb_manual.Content = iRPM.ToString();
                    }
                    sysfan3_data.Clear();
                    sysfan3_CurrentPoint.Clear();
                }
                else
                {
                    if (sysfan3_data.Count > 0)
                    {
                        if (sysfan3_data[0].X < 0)
                            sysfan3_data.RemoveAt(0);
                    }
                    iPWM = 0;
                    iRPM = sMB.getSYSFan3(false);
                    iRetry = 0;
                    if (defaultSystemFan == SystemFanID.SystemFan3)
                        l_tb_smart.Content = iRPM.ToString();
                    sMB.getFanControl(57, ref iPWM);
                    if ((iRPM > 0) && (iPWM < 49))
                    {
                        while (iRetry < 5)
                        {
                            if (iPWM < 49)
                            {
                                sMB.getFanControl(57, ref iPWM);
                            }
                            else
                            {
                                break;
                            }
                            iRetry++;
                        }
                    }
                    MB_Temp = sMB.getTemp(121, true);
                    sysfan3_data.Add(new System.Windows.Point(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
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
                    if (sysfan3_CurrentPoint.Count == 0)
                        sysfan3_CurrentPoint.Add(new System.Windows.Point(System.Convert.ToDouble(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0)), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan3_CurrentPoint, ((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), ((iRPM > 0) && (iPWM >= 49)) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1);
                    MoveCPUFanRecordKnot(sysfan3_data);
                }
            }

            // Fans 4 and 5 differ from the first three in smart mode. They never update the smart
            // label, read PWM once without retries, and use the PWM-based Y whenever RPM is above
            // 0 with no 49 threshold, so PWM 20 gives 40 / 125.0 - 0.6 = -0.28.
            if (sysfan4_element > -1)
            {
                if (!bsmart4page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan4)
                    {
                        iRPM = sMB.getSYSFan4(false);
                        l_tb_manual.Content = iRPM.ToString();
                    }
                    sysfan4_data.Clear();
                    sysfan4_CurrentPoint.Clear();
                }
                else
                {
                    if (sysfan4_data.Count > 0)
                    {
                        if (sysfan4_data[0].X < 0)
                            sysfan4_data.RemoveAt(0);
                    }
                    iPWM = 0;
                    iRPM = sMB.getSYSFan4(false);
                    iRetry = 0;
                    // A single read: whatever iPWM holds after this call is plotted, provided RPM
                    // is above 0.
                    sMB.getFanControl(58, ref iPWM);

                    MB_Temp = sMB.getTemp(121, true);
                    sysfan4_data.Add(new System.Windows.Point(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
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
                    if (sysfan4_CurrentPoint.Count == 0)
                        sysfan4_CurrentPoint.Add(new System.Windows.Point(System.Convert.ToDouble(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0)), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan4_CurrentPoint, ((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1);
                    MoveCPUFanRecordKnot(sysfan4_data);
                }
            }

            // Fan 5 repeats the fan 4 steps with its own fields and control code 59.
            if (sysfan5_element > -1)
            {
                if (!bsmart5page)
                {
                    if (defaultSystemFan == SystemFanID.SystemFan5)
                    {
                        iRPM = sMB.getSYSFan5(false);
                        l_tb_manual.Content = iRPM.ToString();
                    }
                    sysfan5_data.Clear();
                    sysfan5_CurrentPoint.Clear();
                }
                else
                {
                    if (sysfan5_data.Count > 0)
                    {
                        if (sysfan5_data[0].X < 0)
                            sysfan5_data.RemoveAt(0);
                    }
                    iPWM = 0;
                    iRPM = sMB.getSYSFan5(false);
                    iRetry = 0;
                    sMB.getFanControl(59, ref iPWM);
                    MB_Temp = sMB.getTemp(121, true);
                    sysfan5_data.Add(new System.Windows.Point(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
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
                    if (sysfan5_CurrentPoint.Count == 0)
                        sysfan5_CurrentPoint.Add(new System.Windows.Point(System.Convert.ToDouble(((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0)), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1));
                    else
                        UpdateCPUFanCurrentRecordKnot(sysfan5_CurrentPoint, ((double)MB_Temp * 0.016) - 0.44 + ((MB_Temp < 40) ? (40 - MB_Temp) * 0.0075 : 0.0), (iRPM > 0) ? System.Convert.ToDouble((iPWM * 2) / 125.0 - 0.6) : 0.1);
                    MoveCPUFanRecordKnot(sysfan5_data);
                }
            }
            #endregion
        }

        #region " Save "
        /// <summary>
        /// Acts as a one-shot helper. It looks for a top-level window titled "Save as" through the
        /// Win32 calls and, when one exists, makes it foreground, active and top of the Z-order.
        /// DT_Save is stopped whether or not the window was found, so if the dialog is not open yet
        /// the tick is simply lost.
        /// </summary>
        void Timer_Save(object sender, System.EventArgs e)
        {
            System.IntPtr hWND = new System.IntPtr(0);
            hWND = FindWindow(null, "Save as");
            if (hWND != System.IntPtr.Zero)
            {
                SetForegroundWindow(hWND);
                SetActiveWindow(hWND);
                BringWindowToTop(hWND);
            }
            DT_Save.Stop();
        }

        /// <summary>
        /// Switches one fan to manual mode, but only while that fan's page is the one shown; a call
        /// for another fan, or with a code outside 55 to 59, changes nothing. The speed is stored
        /// and drawn on the manual dial as given, while sMB receives a control code: 100 maps to 0,
        /// 75 to 1, and anything else to 2. For speed 60 the dial shows 60 and the board gets 2,
        /// the same code as for 50. Clearing the smart flag sends the next Timer_ShowFanSpeed tick
        /// down the manual branch, which empties the graph series.
        /// </summary>
        public void ResetSharedMemoryFan(int fan, int speed)
        {
            if (fan == 55)
            {
                if (CurrentPage == 55)
                {
                    ChangeFanModeVisible(true);

                    Fan1SpeedValue = speed;
                    manualcircle_Fan1.SetValue(Fan1SpeedValue, true);
                    switch (Fan1SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(55, 0);
                            break;
                        case 75:
                            sMB.setFanControl(55, 1);
                            break;
                        case 50:
                            sMB.setFanControl(55, 2);
                            break;
                        default:    // 50
                            sMB.setFanControl(55, 2);
                            break;
                    }
                    // Cleared after the control code is sent, so if setFanControl throws, the fan
                    // keeps its smart flag.
                    bsmart1page = false;
                }
            }

            // Fans 2 to 5 repeat the same steps with their own speed field, dial, control code and
            // smart flag.
            if (fan == 56)
            {
                if (CurrentPage == 56)
                {
                    ChangeFanModeVisible(true);

                    Fan2SpeedValue = speed;
                    manualcircle_Fan2.SetValue(Fan2SpeedValue, true);
                    switch (Fan2SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(56, 0);
                            break;
                        case 75:
                            sMB.setFanControl(56, 1);
                            break;
                        case 50:
                            sMB.setFanControl(56, 2);
                            break;
                        default:    //50
                            sMB.setFanControl(56, 2);
                            break;
                    }
                    bsmart2page = false;
                }
            }
            if (fan == 57)
            {
                if (CurrentPage == 57)
                {
                    ChangeFanModeVisible(true);

                    Fan3SpeedValue = speed;
                    manualcircle_Fan3.SetValue(Fan3SpeedValue, true);
                    switch (Fan3SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(57, 0);
                            break;
                        case 75:
                            sMB.setFanControl(57, 1);
                            break;
                        case 50:
                            sMB.setFanControl(57, 2);
                            break;
                        default:    // 50
                            sMB.setFanControl(57, 2);
                            break;
                    }
                    bsmart3page = false;
                }
            }
            if (fan == 58)
            {
                if (CurrentPage == 58)
                {
                    ChangeFanModeVisible(true);

                    Fan4SpeedValue = speed;
                    manualcircle_Fan4.SetValue(Fan4SpeedValue, true);
                    switch (Fan4SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(58, 0);
                            break;
                        case 75:
                            sMB.setFanControl(58, 1);
                            break;
                        case 50:
                            sMB.setFanControl(58, 2);
                            break;
                        default:    //50
                            sMB.setFanControl(58, 2);
                            break;
                    }
                    bsmart4page = false;
                }
            }
            if (fan == 59)
            {
                if (CurrentPage == 59)
                {
                    ChangeFanModeVisible(true);

                    Fan5SpeedValue = speed;
                    manualcircle_Fan5.SetValue(Fan5SpeedValue, true);
                    switch (Fan5SpeedValue)
                    {
                        case 100:
                            sMB.setFanControl(59, 0);
                            break;
                        case 75:
                            sMB.setFanControl(59, 1);
                            break;
                        case 50:
                            sMB.setFanControl(59, 2);
                            break;
                        default:    // 50
                            sMB.setFanControl(59, 2);
                            break;
                    }
                    bsmart5page = false;
                }
            }
        }

        /// <summary>
        /// Replaces index 0 with a new Point instead of editing it, because Point is a value type.
        /// Assigning through the indexer is also what raises the collection's replace notification.
        /// An empty collection makes the indexer throw, which is why callers add the first point
        /// themselves.
        /// </summary>
        void UpdateCPUFanCurrentRecordKnot(System.Collections.ObjectModel.ObservableCollection<System.Windows.Point> data, double iCurrentX, double iCurrentY)
        {
            data[0] = new System.Windows.Point(iCurrentX, iCurrentY);
        }
        /// <summary>
        /// Moves every point 0.01 to the left by replacing each element, which raises one replace
        /// notification per point. Together with the front removal in Timer_ShowFanSpeed, a point
        /// added at X = 0.36 falls below 0 after about 37 ticks and is removed on the following
        /// tick.
        /// </summary>
        void MoveCPUFanRecordKnot(System.Collections.ObjectModel.ObservableCollection<System.Windows.Point> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                data[i] = new System.Windows.Point(data[i].X - 0.01, data[i].Y);
            }
        }
        /// <summary>
        /// Writes the smart-curve settings of the fan on the current page to a fixed file,
        /// replacing any earlier copy. The values come from sMB, not from the Fan fields. Pages 55
        /// to 57 use the eight-value read when the four-point flag is set; pages 58 and 59 always
        /// use the four-value read; any other page leaves every value at 0. With the flag set, the
        /// four extra lines are always written, so for pages 58 and 59 they hold 0.
        /// </summary>
        private void SaveSmartValue()
        {
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysSM.fan"))
                System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysSM.fan");
            System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysSM.fan");
            System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
            int iLSS = 0, iLSsS = 0, iLSsE = 0, iLSE = 0;
            int iLLT = 0, iLsLT = 0, iLsHT = 0, iLHT = 0;

            switch (CurrentPage)
            {
                case 55:
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getFanTempControl2(55, ref iLSS, ref iLSsS, ref iLSsE, ref iLSE, ref iLLT, ref iLsLT, ref iLsHT, ref iLHT, false);
                    else
                        sMB.getFanTempControl(55, ref iLSS, ref iLSE, ref iLLT, ref iLHT, false);
                    break;
                case 56:
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getFanTempControl2(56, ref iLSS, ref iLSsS, ref iLSsE, ref iLSE, ref iLLT, ref iLsLT, ref iLsHT, ref iLHT, false);
                    else
                        sMB.getFanTempControl(56, ref iLSS, ref iLSE, ref iLLT, ref iLHT, false);
                    break;
                case 57:
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getFanTempControl2(57, ref iLSS, ref iLSsS, ref iLSsE, ref iLSE, ref iLLT, ref iLsLT, ref iLsHT, ref iLHT, false);
                    else
                        sMB.getFanTempControl(57, ref iLSS, ref iLSE, ref iLLT, ref iLHT, false);
                    break;
                case 58:
                    sMB.getFanTempControl(58, ref iLSS, ref iLSE, ref iLLT, ref iLHT, false);
                    break;
                case 59:
                    sMB.getFanTempControl(59, ref iLSS, ref iLSE, ref iLLT, ref iLHT, false);
                    break;
            }

            // Each entry is written as "Name = value", speeds first and temperatures after, with
            // the optional middle values placed between each minimum and maximum.
            sw0.WriteLine("System SmatrMode :");
            sw0.WriteLine(string.Format("MinSpeed = {0}", iLSS));
            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                sw0.WriteLine(string.Format("sMinSpeed = {0}", iLSsS));
                sw0.WriteLine(string.Format("sMaxSpeed = {0}", iLSsE));
            }
            sw0.WriteLine(string.Format("MaxSpeed = {0}", iLSE));
            sw0.WriteLine(string.Format("LowTemp = {0}", iLLT));
            if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
            {
                sw0.WriteLine(string.Format("sLowTemp = {0}", iLsLT));
                sw0.WriteLine(string.Format("sHighTemp = {0}", iLsHT));
            }
            sw0.WriteLine(string.Format("HighTemp = {0}", iLHT));

            // Closing the writer flushes its buffered text and closes the stream under it, so the
            // later stream Close has nothing left to do.
            sw0.Close();
            fs0.Close();
        }
        /// <summary>
        /// Records the manual setting of the current page's fan by reading the control mode back
        /// from sMB and turning it into a speed, the reverse of the mapping in
        /// ResetSharedMemoryFan. Mode 0 is saved as speed 100 and mode 1 as 75; any other mode is
        /// saved as speed 50 with control 2, so a returned mode of 3 is stored as control 2. The
        /// value filled into iLLS is not written.
        /// </summary>
        private void SaveManualValue()
        {
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysMM.fan"))
                System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysMM.fan");
            System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysMM.fan");
            System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);

            int iLLS = 0;
            int iLMode = 0;
            iLMode = sMB.getFanControl(CurrentPage, ref iLLS);

            sw0.WriteLine("System ManualMode :");
            switch (iLMode)
            {
                case 0:
                    sw0.WriteLine(string.Format("Speed = {0}", 100));
                    sw0.WriteLine(string.Format("Control = {0}", iLMode));
                    break;
                case 1:
                    sw0.WriteLine(string.Format("Speed = {0}", 75));
                    sw0.WriteLine(string.Format("Control = {0}", iLMode));
                    break;
                default:    // 50
                    sw0.WriteLine(string.Format("Speed = {0}", 50));
                    sw0.WriteLine(string.Format("Control = {0}", 2));
                    break;
            }

            sw0.Close();
            fs0.Close();
        }

        /// <summary>
        /// Writes the full state of fan 1 from fields rather than from the board. The file holds
        /// the mode (1 when its smart page is active, else 0), the manual speed and the four smart
        /// values, plus four middle values when the four-point flag is set. Each format string ends
        /// in a line feed and WriteLine adds its own line break, so every entry is followed by an
        /// empty line.
        /// </summary>
        private void SaveFan1Value()
        {
            try
            {
                // The old file is deleted first because opening an existing hidden file in create
                // mode fails with an access error, and this method hides the file at its end.
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan"))
                    System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan");
                System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart1page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan1SpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan1MinSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan1MaxSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan1LowTempValue));
                sw0.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan1HighTempValue));
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    sw0.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan1sMinSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan1sMaxSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan1sLowTempValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan1sHighTempValue));
                }
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                // Any failure from the delete through the writes shows this message. It also
                // clears the application-wide cursor override so a busy cursor does not stay on
                // screen.
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            // Runs after the try block, so the file is hidden whenever it exists, even if writing
            // stopped partway. Setting Hidden this way replaces the file's other attributes
            // instead of adding to them.
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan", System.IO.FileAttributes.Hidden);
        }
        /// <summary>
        /// Same layout and error handling as SaveFan1Value, using the fan 2 fields and file.
        /// </summary>
        private void SaveFan2Value()
        {
            try
            {
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan"))
                    System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan");
                System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart2page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan2SpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan2MinSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan2MaxSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan2LowTempValue));
                sw0.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan2HighTempValue));
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    sw0.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan2sMinSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan2sMaxSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan2sLowTempValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan2sHighTempValue));
                }
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan", System.IO.FileAttributes.Hidden);
        }
        /// <summary>
        /// Same layout and error handling as SaveFan1Value, using the fan 3 fields and file.
        /// </summary>
        private void SaveFan3Value()
        {
            try
            {
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan"))
                    System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan");
                System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart3page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan3SpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan3MinSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan3MaxSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan3LowTempValue));
                sw0.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan3HighTempValue));
                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                {
                    sw0.WriteLine(string.Format("SYS Smart Mode sMinSpeed = {0}\n", Fan3sMinSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sMaxSpeed = {0}\n", Fan3sMaxSpeedValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sLowTemp = {0}\n", Fan3sLowTempValue));
                    sw0.WriteLine(string.Format("SYS Smart Mode sHighTemp = {0}\n", Fan3sHighTempValue));
                }
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan3Value.fan", System.IO.FileAttributes.Hidden);
        }
        /// <summary>
        /// Fans 4 and 5 never write the four middle values, whatever the four-point flag says, so
        /// their files always hold six entries.
        /// </summary>
        private void SaveFan4Value()
        {
            try
            {
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan"))
                    System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan");
                System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart4page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan4SpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan4MinSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan4MaxSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan4LowTempValue));
                sw0.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan4HighTempValue));
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan4Value.fan", System.IO.FileAttributes.Hidden);
        }
        /// <summary>
        /// Same six-entry layout as SaveFan4Value, using the fan 5 fields and file.
        /// </summary>
        private void SaveFan5Value()
        {
            try
            {
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan"))
                    System.IO.File.Delete("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan");
                System.IO.FileStream fs0 = System.IO.File.Create("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart5page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan5SpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MinSpeed = {0}\n", Fan5MinSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode MaxSpeed = {0}\n", Fan5MaxSpeedValue));
                sw0.WriteLine(string.Format("SYS Smart Mode LowTemp = {0}\n", Fan5LowTempValue));
                sw0.WriteLine(string.Format("SYS Smart Mode HighTemp = {0}\n", Fan5HighTempValue));
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan5Value.fan", System.IO.FileAttributes.Hidden);
        }

        /// <summary>
        /// Rewrites only the mode and manual speed for fan 1. The smart-mode lines from an earlier
        /// full save are written back after these bytes, and the file ends where the writing ends.
        /// </summary>
        private void SaveFan1ManuleValue()
        {
            try
            {
                // The smart lines are read before the file is opened for writing, because writing
                // starts at offset 0 and would overwrite them.
                string sRest = ReadFanSmartLines("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan");
                // OpenWrite opens the file without truncating it and creates it if missing, so
                // stale bytes beyond the new text stay until the length is cut below.
                System.IO.FileStream fs0 = System.IO.File.OpenWrite("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart1page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan1SpeedValue));
                sw0.Write(sRest);
                // Flush must come before SetLength. The writer buffers text, and the stream
                // Position advances only when that buffer is written. If the old file held 400
                // bytes and the new text is 380, SetLength(380) removes the 20 stale bytes at the
                // end.
                sw0.Flush();
                fs0.SetLength(fs0.Position);
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            // As in the full save, the file is hidden after the try block whenever it exists.
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan1Value.fan", System.IO.FileAttributes.Hidden);
        }
        /// <summary>
        /// Same steps as SaveFan1ManuleValue, using fan 2's file, smart flag and manual speed.
        /// </summary>
        private void SaveFan2ManuleValue()
        {
            try
            {
                string sRest = ReadFanSmartLines("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan");
                System.IO.FileStream fs0 = System.IO.File.OpenWrite("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan");
                System.IO.StreamWriter sw0 = new System.IO.StreamWriter(fs0, System.Text.Encoding.Default);
                sw0.WriteLine(string.Format("SYS Mode = {0}\n", bsmart2page ? 1 : 0));
                sw0.WriteLine(string.Format("SYS Manual Mode = {0}\n", Fan2SpeedValue));
                sw0.Write(sRest);
                sw0.Flush();
                fs0.SetLength(fs0.Position);
                sw0.Close();
                fs0.Close();
            }
            catch
            {
                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan"))
                System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysFan2Value.fan", System.IO.FileAttributes.Hidden);
        }
        #endregion
    }
}
