/*
 * Handles every mouse-down on the record window's labels and image buttons in a single handler
 * that dispatches on the sender's Tag string. Label tags switch the visible sub-page through
 * directRecordPage and ShowDirectRecordPage. Image tags do the rest: start or stop a history
 * recording, delete or close a saved record, play, pause or reset the live voltage, fan-speed and
 * temperature charts, page through a loaded record, and toggle single chart lines. Shared state
 * lives in the bPressStatus array. Its slot 67 is the recording flag that blocks Delete, Close,
 * paging and the history line toggles while set, and its per-page play slots block the live line
 * toggles during playback. Button images change only through SetUIBtnStatus and line visibility
 * only through SetChartLineVisibility, with smart_chart for the live lines and chart_record for
 * the saved-record lines.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;//混色器
using System.Windows.Media.Animation;
using System.Data.SQLite;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using System.Windows.Markup;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Record : Window
    {
        #region Record Page
        /// <summary>
        /// Record Page UI
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Holds the image status that the line toggles below pass to SetUIBtnStatus: 2 when a
            // line has just been switched on and 0 when it has been switched off. Every other
            // branch passes a literal status instead, so this variable stays 0 outside the toggle
            // arms.
            int iStatus = 0;

            #region 事件判斷
            // Both casts use as, so for an Image sender only img_obj is set and for a Label sender
            // only l_obj is set. Every image branch below reads img_obj.Tag directly, so this
            // handler must only be attached to Image and Label elements.
            Image img_obj = sender as System.Windows.Controls.Image;
            System.Windows.Controls.Label l_obj = sender as System.Windows.Controls.Label;
            #endregion

            #region Item page
            // Label senders are handled entirely inside this block. A Label whose Tag matches none
            // of the four names does nothing, because all the image branches below are else-if
            // arms of this same if and are never reached for a Label.
            if (l_obj != null)
            {
                // Tag is read with as String, so a Tag that is not a string compares as null and
                // matches no case. Each arm stores the page in directRecordPage before showing it,
                // because the Play and Stop branches later read that field to decide which chart
                // and timer to drive.
                if ((l_obj.Tag as String) == "L_Voltage")
                {
                    // Example: clicking the label tagged L_Voltage makes Page_Voltage current, so
                    // a later Play click toggles DT_AnimationRecord_Voltage and a Stop click
                    // resets the four voltage series.
                    directRecordPage = RecordItem.Page_Voltage;
                    ShowDirectRecordPage(directRecordPage);
                }
                else if ((l_obj.Tag as String) == "L_FanSpeed")
                {
                    // Selecting the fan page makes later Play and Stop clicks act on the eleven
                    // fan series and DT_AnimationRecord_FanSpeed.
                    directRecordPage = RecordItem.Page_FanSpeed;
                    ShowDirectRecordPage(directRecordPage);
                }
                else if ((l_obj.Tag as String) == "L_Temperature")
                {
                    // Selecting the temperature page makes later Play and Stop clicks act on the
                    // thirteen temperature series and DT_AnimationRecord_Temperature.
                    directRecordPage = RecordItem.Page_Temperature;
                    ShowDirectRecordPage(directRecordPage);
                }
                else if ((l_obj.Tag as String) == "L_Recorder")
                {
                    // The recorder page goes through the same ShowDirectRecordPage call. Play and
                    // Stop have no arm for Page_Recorder, so those two buttons do nothing while it
                    // is current.
                    directRecordPage = RecordItem.Page_Recorder;
                    ShowDirectRecordPage(directRecordPage);
                }
            }
            #endregion


            #region Show chart & Add point
            else if ((img_obj.Tag as String) == "Record")
            {
                #region Record 必須選取至少一個參數
                // Recording may only start or stop while the recorder combo shows its first entry,
                // which the Delete branch treats as the '---' placeholder. With a saved record
                // selected, the click is ignored, including the stop path. While recording, the
                // combo is disabled, so its index stays 0 and the stop click still gets through.
                if (combo_Recorder.SelectedIndex != 0)
                    return;

                // bPressStatus[67] is the recording flag. When it is false, this click validates
                // the selection and starts a recording. When it is true, a recording is running
                // and the else arm stops it and saves it.
                if (bPressStatus[67] == false)
                {
                    // combo_classification selects which button group must have at least one entry
                    // on: index 0 checks the voltage buttons, 1 the fan buttons and 2 the
                    // temperature buttons. Any other index skips every check and starts recording
                    // straight away.
                    if (combo_classification.SelectedIndex == 0)
                    {
                        // At least one of the four voltage selection buttons must be on. If all
                        // four are off, the m_msg40 message is shown and the method returns before
                        // the flag, the timer or any button image changes.
                        if (bPressStatus[(int)VBtn.VBtn_1V] == false && bPressStatus[(int)VBtn.VBtn_3v3V] == false && bPressStatus[(int)VBtn.VBtn_5V] == false && bPressStatus[(int)VBtn.VBtn_12V] == false)
                        {
                            // FindResource throws when the key cannot be found, so m_msg40 must be
                            // defined in the window's or the application's resources for this
                            // message to show.
                            System.Windows.MessageBox.Show(FindResource("m_msg40").ToString(), "Record");
                            return;
                        }
                    }
                    else if (combo_classification.SelectedIndex == 1)
                    {
                        // The fan group needs one of eleven buttons on: the CPU fan, CPU fan 2,
                        // the eight system fans and water flow.
                        if (bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_CPUFanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_CPUFanSpeed2] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System1FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System2FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System3FanSpeed] == false &&
                            bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System4FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System5FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System6FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System7FanSpeed] == false && bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_System8FanSpeed] == false &&
                            bPressStatus[(int)FanSpeedBtn.FanSpeedBtn_WaterFlow] == false)
                        {
                            // The same m_msg40 message and early return are used as for the
                            // voltage group, so nothing is started.
                            System.Windows.MessageBox.Show(FindResource("m_msg40").ToString(), "Record");
                            return;
                        }
                    }
                    else if (combo_classification.SelectedIndex == 2)
                    {
                        // The temperature group checks thirteen buttons: two CPU sensors, the NB
                        // sensor and ten system sensors.
                        if (bPressStatus[(int)TempBtn.TempBtn_CPUTemp] == false && bPressStatus[(int)TempBtn.TempBtn_CPUTemp2] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp] == false && bPressStatus[(int)TempBtn.TempBtn_NBTemp] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp2] == false &&
                            bPressStatus[(int)TempBtn.TempBtn_SYSTemp3] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp4] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp5] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp6] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp7] == false &&
                            bPressStatus[(int)TempBtn.TempBtn_SYSTemp8] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp9] == false && bPressStatus[(int)TempBtn.TempBtn_SYSTemp10] == false)
                        {
                            // The same message and return are used for an empty temperature
                            // selection.
                            System.Windows.MessageBox.Show(FindResource("m_msg40").ToString(), "Record");
                            return;
                        }
                    }
                    #endregion

                    // The flag is set before anything else changes, so every guarded branch in
                    // this method treats the window as recording from this point on.
                    bPressStatus[67] = true;
                    // This timer is started here and is stopped only by the stop arm below, so it
                    // runs for the whole recording.
                    DT_AnimationRecord_history.Start();

                    // The start time is captured once, as text. In a custom .NET format, '/' and
                    // ':' are replaced by the current culture's date and time separators, so the
                    // stored text depends on the machine's culture settings.
                    sHistoryStartTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                    // Disabling the combo keeps its index at 0 for the whole recording, which the
                    // SelectedIndex check above relies on to accept the stop click.
                    combo_Recorder.IsEnabled = false;

                    /* change button status */
                    SetUIBtnStatus(Btn_Record, (int)RecordButton.Record, 2);
                    // While recording, Record shows status 2 and Delete and Close show status 3.
                    // The stop arm returns all three to status 0.
                    SetUIBtnStatus(Btn_Delete, (int)RecordButton.Delete, 3);
                    SetUIBtnStatus(Btn_Close, (int)RecordButton.Close, 3);
                }
                else
                {
                    // The stop order matters. The flag and timer are cleared first. The data is
                    // then saved. Only after that is the combo reloaded from the database and
                    // re-enabled, so the reload can include the record that was just written.
                    bPressStatus[67] = false;
                    DT_AnimationRecord_history.Stop();

                    /* change button status */
                    SetUIBtnStatus(Btn_Record, (int)RecordButton.Record, 0);
                    // Delete and Close go back to status 0, matching the idle state in which their
                    // branches act again.
                    SetUIBtnStatus(Btn_Delete, (int)RecordButton.Delete, 0);
                    SetUIBtnStatus(Btn_Close, (int)RecordButton.Close, 0);

                    // This must run before LoadDataBaseToComboBox so that the reload reads the
                    // record just saved.
                    SaveChartDataToDataBase();      //將資料存進資料庫
                    // This path passes false and the Delete path passes true. The Delete path's
                    // comment ties that flag to whether the combo ends on its first row or on its
                    // last record.
                    LoadDataBaseToComboBox(false);  //讀取資料庫更新Combobox
                    combo_Recorder.IsEnabled = true;
                    // Selects the last entry of the reloaded list. If the list holds only the
                    // placeholder, Count - 1 is 0 and the placeholder stays selected, which would
                    // leave Record usable again at once.
                    combo_Recorder.SelectedIndex = combo_Recorder.Items.Count - 1;
                }
            }
            #endregion

            #region Delete chart data
            else if ((img_obj.Tag as String) == "Delete")
            {
                #region Delete不可直接選擇combox的第一個「---」
                // Index 0 is the placeholder row, so there is no record to delete and the click is
                // ignored before any image changes.
                if (combo_Recorder.SelectedIndex == 0)
                    return;
                #endregion

                #region 正在記錄時Delete按鈕無反應
                // Delete acts only while no recording is running. During a recording the click is
                // dropped without a message.
                if (bPressStatus[67] == false)		//按下Delete時非記錄狀態
                {
                    // Delete shows status 1 before the selected record is removed.
                    SetUIBtnStatus(sender, (int)RecordButton.Delete, 1);
                    // DeleteRecordData removes the selected record first, and
                    // LoadDataBaseToComboBox(true) then rebuilds the combo so the deleted entry no
                    // longer appears.
                    DeleteRecordData();
                    LoadDataBaseToComboBox(true);//選擇的資料全刪掉後是要停在Combobox第一行或是Combobox最後一筆紀錄
                }
                #endregion
            }
            #endregion

            #region Close res record page
            else if ((img_obj.Tag as String) == "CloseRecord")
            {
                #region 記錄時Close按鈕無反應
                // Close is ignored while a recording runs, just like Delete.
                if (bPressStatus[67] == false)
                {
                    // Close shows status 2, Record returns to 0, and Delete takes the same status
                    // 3 it has during a recording.
                    SetUIBtnStatus(sender, (int)RecordButton.Close, 2);
                    SetUIBtnStatus(Btn_Record, (int)RecordButton.Record, 0);
                    SetUIBtnStatus(Btn_Delete, (int)RecordButton.Delete, 3);

                    // ClearHistoryData runs before the readout labels are blanked and the combo is
                    // reset.
                    ClearHistoryData();

                    #region Clear Onmichart Current Value
                    // Each current-value label for the saved-record chart is blanked: four voltage
                    // labels, eleven fan labels and thirteen temperature labels, matching the
                    // three button groups checked when a recording starts.
                    history_current_3v.Content = "";
                    history_current_5v.Content = "";
                    history_current_12v.Content = "";
                    history_current_vcore.Content = "";

                    // These are the fan readouts, water flow included, in the same order as the
                    // fan buttons.
                    history_current_cpufan.Content = "";
                    history_current_cpufan2.Content = "";
                    history_current_sys1.Content = "";
                    history_current_sys2.Content = "";
                    history_current_sys3.Content = "";
                    history_current_sys4.Content = "";
                    history_current_sys5.Content = "";
                    history_current_sys6.Content = "";
                    history_current_sys7.Content = "";
                    history_current_sys8.Content = "";
                    history_current_wflow.Content = "";

                    // These are the temperature readouts, CPU and NB first, then system sensors 2
                    // to 10.
                    history_current_cputem.Content = "";
                    history_current_cputem2.Content = "";
                    history_current_systemp.Content = "";
                    history_current_nbtemp.Content = "";
                    history_current_systemp2.Content = "";
                    history_current_systemp3.Content = "";
                    history_current_systemp4.Content = "";
                    history_current_systemp5.Content = "";
                    history_current_systemp6.Content = "";
                    history_current_systemp7.Content = "";
                    history_current_systemp8.Content = "";
                    history_current_systemp9.Content = "";
                    history_current_systemp10.Content = "";
                    #endregion

                    #region ResetComboBox & All Line Hide
                    // The two-argument overload resets line visibility for chart_record as a
                    // whole. It runs before the combo returns to its placeholder row.
                    SetChartLineVisibility(chart_record, true);
                    // Index 0 is the placeholder row, the only index at which the Record branch
                    // accepts a click, so recording can start again after Close.
                    combo_Recorder.SelectedIndex = 0;
                    #endregion

                }
                #endregion

            }
            #endregion

            #region Chart Play Button
            else if ((img_obj.Tag as String) == "Play")
            {
                // Play acts only on the voltage, fan-speed and temperature pages. The
                // directRecordPage value set by the Label branch decides which timer is toggled.
                if (directRecordPage == RecordItem.Page_Voltage)
                {
                    // Each page has its own play slot in bPressStatus, so the three charts play
                    // independently. A false slot means this click starts playback, and a true
                    // slot means it pauses it.
                    if (bPressStatus[(int)VPlayBtn.VoltagePlay] == false)
                    {
                        //使用者至少要選擇一個參數才顯示記錄曲線
                        if (bPressStatus[(int)Voltage.Voltage_3v] == false && bPressStatus[(int)Voltage.Voltage_5v] == false && bPressStatus[(int)Voltage.Voltage_12v] == false && bPressStatus[(int)Voltage.Voltage_Vcore] == false)
                        {
                            // Unlike the recording check, this message is a literal English string
                            // rather than a resource. The play slot, the timer and the Apply image
                            // are all left unchanged.
                            System.Windows.MessageBox.Show("At least choose one item to show the record", "Record");
                        }
                        else
                        {
                            // Setting the play slot also locks this page's live line toggles,
                            // because each of them checks this slot before changing anything.
                            bPressStatus[(int)VPlayBtn.VoltagePlay] = true;

                            // Starting this timer is what begins voltage playback. The pause arm
                            // below and the Stop button both stop it.
                            DT_AnimationRecord_Voltage.Start();
                            // Btn_Apply shows status 2 while a page is playing and status 0 once
                            // it is paused or stopped.
                            SetUIBtnStatus(Btn_Apply, (int)VBtn.Apply, 2);    //Chock & Apply
                        }
                    }
                    else
                    {
                        // A second Play click pauses playback. The timer stops, but unlike Stop,
                        // the chart data, iCurrentX and m_cnt are kept, so a later Play starts
                        // with the existing points and position.
                        bPressStatus[(int)VPlayBtn.VoltagePlay] = false;

                        DT_AnimationRecord_Voltage.Stop();
                        SetUIBtnStatus(Btn_Apply, (int)VBtn.Apply, 0);    //Chock & Apply
                    }

                }
                else if (directRecordPage == RecordItem.Page_FanSpeed)
                {
                    // Fan playback needs one of the ten fan line slots on. The water-flow line is
                    // not part of this check.
                    if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)
                    {
                        //使用者至少要選擇一個參數才顯示記錄曲線
                        if (bPressStatus[(int)FanSpeed.FanSpeed_CpuFan] == false && bPressStatus[(int)FanSpeed.FanSpeed_CpuFan2] == false && bPressStatus[(int)FanSpeed.FanSpeed_System1Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System2Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System3Fan] == false &&
                             bPressStatus[(int)FanSpeed.FanSpeed_System4Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System5Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System6Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System7Fan] == false && bPressStatus[(int)FanSpeed.FanSpeed_System8Fan] == false)
                        {
                            System.Windows.MessageBox.Show("At least choose one item to show the record", "Record");
                        }
                        else
                        {
                            // The fan play slot now locks the fan line toggles until a pause or a
                            // Stop clears it.
                            bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] = true;
                            DT_AnimationRecord_FanSpeed.Start();
                            SetUIBtnStatus(Btn_Apply, (int)VBtn.Apply, 2);    //Chock & Apply
                        }
                    }
                    else
                    {
                        // Pausing fan playback keeps the fan series and counters, just as the
                        // voltage pause does.
                        bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] = false;
                        DT_AnimationRecord_FanSpeed.Stop();
                        SetUIBtnStatus(Btn_Apply, (int)VBtn.Apply, 0);    //Chock & Apply
                    }
                }
                else if (directRecordPage == RecordItem.Page_Temperature)
                {
                    // Temperature playback checks all thirteen temperature line slots.
                    if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)
                    {
                        //使用者至少要選擇一個參數才顯示記錄曲線
                        if (bPressStatus[(int)Temperature.TEMP_CPU1] == false && bPressStatus[(int)Temperature.TEMP_CPU2] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM1] == false && bPressStatus[(int)Temperature.TEMP_NB] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM2] == false &&
                             bPressStatus[(int)Temperature.TEMP_SYSTEM3] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM4] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM5] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM6] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM7] == false &&
                             bPressStatus[(int)Temperature.TEMP_SYSTEM8] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM9] == false && bPressStatus[(int)Temperature.TEMP_SYSTEM10] == false)
                        {
                            System.Windows.MessageBox.Show("At least choose one item to show the record", "Record");
                        }
                        else
                        {
                            // The temperature play slot locks the temperature line toggles until
                            // it is cleared again.
                            bPressStatus[(int)TempPlayBtn.TempPlay] = true;
                            DT_AnimationRecord_Temperature.Start();
                            // Btn_Apply is the same image on all three pages, so whichever page
                            // plays last sets its status.
                            SetUIBtnStatus(Btn_Apply, (int)TempBtn.Apply, 2);    //Chock & Apply
                        }
                    }
                    else
                    {
                        // Pausing temperature playback keeps its series and counters.
                        bPressStatus[(int)TempPlayBtn.TempPlay] = false;
                        DT_AnimationRecord_Temperature.Stop();
                        SetUIBtnStatus(Btn_Apply, (int)TempBtn.Apply, 0);    //Chock & Apply
                    }
                }
            }
            #endregion

            #region Chart Stop Button
            else if ((img_obj.Tag as String) == "Stop")
            {
                // Stop returns the current page's live chart to its starting state. It clears the
                // play slot, resets the Stop and Apply images, empties and reseeds each series,
                // and zeroes the position counters, then stops the timer.
                if (directRecordPage == RecordItem.Page_Voltage)
                {
                    // The play slot is cleared first, so this page's line toggles are unlocked
                    // even if playback was only paused.
                    bPressStatus[(int)VPlayBtn.VoltagePlay] = false;

                    // Stop gets the MOUSE_UP status straight away, because this handler runs only
                    // on mouse down.
                    SetUIBtnStatus(Btn_Stop, (int)VPlayBtn.VoltageStop, (int)Mouse_Action.MOUSE_UP);
                    SetUIBtnStatus(Btn_Apply, (int)VBtn.Apply, 0);    //Chock & Apply

                    // Clear removes every sample behind each voltage line.
                    data_3v.Clear();
                    data_5v.Clear();
                    data_12v.Clear();
                    data_vcore.Clear();

                    // Each series restarts with one seed point at x = -0.01, just left of the zero
                    // position that iCurrentX is reset to below. Each seed has its own y: 0.5,
                    // 0.2, 0.3 and 0.4.
                    data_3v.Add(new Point(-0.01, 0.5));
                    data_5v.Add(new Point(-0.01, 0.2));
                    data_12v.Add(new Point(-0.01, 0.3));
                    data_vcore.Add(new Point(-0.01, 0.4));

                    // The identity mapping is applied again so each Point's X and Y are plotted
                    // unchanged. SetXYMapping belongs to DynamicDataDisplay's enumerable data
                    // source.
                    enum_data_3v.SetXYMapping(p => p);
                    enum_data_5v.SetXYMapping(p => p);
                    enum_data_12v.SetXYMapping(p => p);
                    enum_data_vcore.SetXYMapping(p => p);

                    //把图标格式恢复为初始化状态
                    iCurrentX[(int)RecordItem.Page_Voltage] = 0;
                    // Zeroing iCurrentX and m_cnt in this page's slot makes the next playback
                    // start from the beginning. Both arrays are indexed by RecordItem.
                    m_cnt[(int)RecordItem.Page_Voltage] = 0;

                    // The timer is stopped after the reset, so the chart is left showing only the
                    // seed points.
                    DT_AnimationRecord_Voltage.Stop();
                }
                else if (directRecordPage == RecordItem.Page_FanSpeed)
                {
                    bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] = false;

                    // The fan and temperature arms pass the same VPlayBtn.VoltageStop index for
                    // Btn_Stop, because one Stop image serves all three pages.
                    SetUIBtnStatus(Btn_Stop, (int)VPlayBtn.VoltageStop, (int)Mouse_Action.MOUSE_UP);
                    SetUIBtnStatus(Btn_Apply, (int)FanSpeedBtn.FanSpeedBtn_Apply, 0);    //Chock & Apply

                    // All eleven fan series are cleared, water flow included, even though fan
                    // playback does not require the water-flow line to be on.
                    data_cpufan.Clear();
                    data_cpufan2.Clear();
                    data_sys1.Clear();
                    data_sys2.Clear();
                    data_sys3.Clear();
                    data_sys4.Clear();
                    data_sys5.Clear();
                    data_sys6.Clear();
                    data_sys7.Clear();
                    data_sys8.Clear();
                    data_wflow.Clear();

                    // The fan seeds rise in steps of 0.05, from 0.4 for the CPU fan to 0.9 for
                    // water flow, one distinct y per series.
                    data_cpufan.Add(new Point(-0.01, 0.4));
                    data_cpufan2.Add(new Point(-0.01, 0.45));
                    data_sys1.Add(new Point(-0.01, 0.5));
                    data_sys2.Add(new Point(-0.01, 0.55));
                    data_sys3.Add(new Point(-0.01, 0.6));
                    data_sys4.Add(new Point(-0.01, 0.65));
                    data_sys5.Add(new Point(-0.01, 0.7));
                    data_sys6.Add(new Point(-0.01, 0.75));
                    data_sys7.Add(new Point(-0.01, 0.8));
                    data_sys8.Add(new Point(-0.01, 0.85));
                    data_wflow.Add(new Point(-0.01, 0.9));

                    // The identity mapping is reapplied to each of the eleven fan sources.
                    enum_data_cpufan.SetXYMapping(p => p);
                    enum_data_cpufan2.SetXYMapping(p => p);
                    enum_data_sys1.SetXYMapping(p => p);
                    enum_data_sys2.SetXYMapping(p => p);
                    enum_data_sys3.SetXYMapping(p => p);
                    enum_data_sys4.SetXYMapping(p => p);
                    enum_data_sys5.SetXYMapping(p => p);
                    enum_data_sys6.SetXYMapping(p => p);
                    enum_data_sys7.SetXYMapping(p => p);
                    enum_data_sys8.SetXYMapping(p => p);
                    enum_data_wflow.SetXYMapping(p => p);

                    //把图标格式恢复为初始化状态
                    iCurrentX[(int)RecordItem.Page_FanSpeed] = 0;
                    // The fan page's position counters go back to 0, the same as for voltage.
                    m_cnt[(int)RecordItem.Page_FanSpeed] = 0;

                    // The fan timer stops last, leaving only the seed points on the chart.
                    DT_AnimationRecord_FanSpeed.Stop();
                }
                else if (directRecordPage == RecordItem.Page_Temperature)
                {
                    bPressStatus[(int)TempPlayBtn.TempPlay] = false;

                    SetUIBtnStatus(Btn_Stop, (int)VPlayBtn.VoltageStop, (int)Mouse_Action.MOUSE_UP);
                    SetUIBtnStatus(Btn_Apply, (int)FanSpeedBtn.FanSpeedBtn_Apply, 0);    //Chock & Apply

                    // The thirteen temperature series are cleared in the same order as their
                    // buttons.
                    data_cputemp.Clear();
                    data_cputemp2.Clear();
                    data_systemp.Clear();
                    data_nbtemp.Clear();
                    data_systemp2.Clear();
                    data_systemp3.Clear();
                    data_systemp4.Clear();
                    data_systemp5.Clear();
                    data_systemp6.Clear();
                    data_systemp7.Clear();
                    data_systemp8.Clear();
                    data_systemp9.Clear();
                    data_systemp10.Clear();

                    // The temperature seeds run from 0.1 up to 0.7 in steps of 0.05.
                    data_cputemp.Add(new Point(-0.01, 0.1));
                    data_cputemp2.Add(new Point(-0.01, 0.15));
                    data_systemp.Add(new Point(-0.01, 0.2));
                    data_nbtemp.Add(new Point(-0.01, 0.25));
                    data_systemp2.Add(new Point(-0.01, 0.3));
                    data_systemp3.Add(new Point(-0.01, 0.35));
                    data_systemp4.Add(new Point(-0.01, 0.4));
                    data_systemp5.Add(new Point(-0.01, 0.45));
                    data_systemp6.Add(new Point(-0.01, 0.5));
                    data_systemp7.Add(new Point(-0.01, 0.55));
                    data_systemp8.Add(new Point(-0.01, 0.6));
                    data_systemp9.Add(new Point(-0.01, 0.65));
                    data_systemp10.Add(new Point(-0.01, 0.7));

                    // The identity mapping is reapplied to each of the thirteen temperature
                    // sources.
                    enum_data_cputemp.SetXYMapping(p => p);
                    enum_data_cputemp2.SetXYMapping(p => p);
                    enum_data_systemp.SetXYMapping(p => p);
                    enum_data_nbtemp.SetXYMapping(p => p);
                    enum_data_systemp2.SetXYMapping(p => p);
                    enum_data_systemp3.SetXYMapping(p => p);
                    enum_data_systemp4.SetXYMapping(p => p);
                    enum_data_systemp5.SetXYMapping(p => p);
                    enum_data_systemp6.SetXYMapping(p => p);
                    enum_data_systemp7.SetXYMapping(p => p);
                    enum_data_systemp8.SetXYMapping(p => p);
                    enum_data_systemp9.SetXYMapping(p => p);
                    enum_data_systemp10.SetXYMapping(p => p);

                    //把图标格式恢复为初始化状态
                    iCurrentX[(int)RecordItem.Page_Temperature] = 0;
                    // The temperature page's position counters are reset to 0.
                    m_cnt[(int)RecordItem.Page_Temperature] = 0;

                    // The temperature timer stops after its chart has been reset.
                    DT_AnimationRecord_Temperature.Stop();
                }

            }
            #endregion

            #region Record Page Functions
            else if ((img_obj.Tag as String) == "Close")
            {
                // For the plain Close tag, this handler only sets the button image to
                // VBtnStatus.VClosed with MOUSE_UP. Unlike CloseRecord, it is not guarded by the
                // recording flag.
                SetUIBtnStatus(sender, (int)VBtnStatus.VClosed, (int)Mouse_Action.MOUSE_UP);		//Close button
            }
            #endregion

            #region Chart Left Button
            else if ((img_obj.Tag as String) == "Left")
            {
                // Paging through a saved record is blocked while a recording runs.
                if (bPressStatus[67] == false)
                {
                    // With the placeholder row selected there is nothing to page, so the left
                    // image is set to status 3 and iCurrentPage is left unchanged.
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)RecordButton.Page, 3);
                    else
                    {
                        // The page is decremented first and then classified. The arms are tested
                        // in order and the first match wins. Example: with 3 pages and page 2
                        // showing, Left gives 1. That is not 3, not below 1 and not above 1, so
                        // the last arm sets Left to status 3 and Right to status 0.
                        iCurrentPage--;

                        #region judge
                        // This arm is reached when the decrement lands on the total, for example
                        // from page 4 of 3 down to 3. Left gets status 3 and Right gets status 0.
                        if (iCurrentPage == iTotalPage)
                        {
                            SetUIBtnStatus(sender, (int)RecordButton.Page, 3);
                            SetUIBtnStatus(Btn_Right, (int)RecordButton.Right, 0);	//Right btn
                        }
                        else if (iCurrentPage < 1)
                        {
                            // Going below 1 clamps back to page 1 without changing any image here.
                            // SetLeftAndRightButttonStatus still runs afterwards with page 1.
                            iCurrentPage = 1;
                        }
                        else if (iCurrentPage > 1)
                        {
                            // Any page above 1 and below the total sets Left to status 2 and Right
                            // to status 0. Example: 5 pages, moving from page 4 to 3.
                            SetUIBtnStatus(sender, (int)RecordButton.Page, 2);
                            SetUIBtnStatus(Btn_Right, (int)RecordButton.Right, 0);	//Right btn
                        }
                        else if (iCurrentPage == 1 & iTotalPage > iCurrentPage)
                        {
                            // Page 1 with more pages after it sets Left to status 3 and Right to
                            // status 0. The single & evaluates both sides, but for these bools it
                            // gives the same result as &&.
                            SetUIBtnStatus(sender, (int)RecordButton.Page, 3);
                            SetUIBtnStatus(Btn_Right, (int)RecordButton.Right, 0);	//Right btn
                        }
                        #endregion

                        // Runs on every accepted Left click, after the arm above, with the final
                        // page number and the total.
                        SetLeftAndRightButttonStatus(iTotalPage, iCurrentPage);
                    }
                }
            }
            #endregion

            #region Chart Right Button
            else if ((img_obj.Tag as String) == "Right")
            {
                // Paging right is blocked during a recording, as paging left is.
                if (bPressStatus[67] == false)
                {
                    // With the placeholder selected, only the right image changes, to status 3.
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)RecordButton.Right, 3);
                    else
                    {
                        // The page is incremented first and then classified. Example: with 3 pages
                        // and page 2 showing, Right gives 3, which equals the total, so Right gets
                        // status 3 and Left gets status 0.
                        iCurrentPage++;

                        #region judge
                        if (iCurrentPage == iTotalPage)
                        {
                            SetUIBtnStatus(sender, (int)RecordButton.Right, 3);
                            SetUIBtnStatus(Btn_Left, (int)RecordButton.Page, 0);	//Left btn
                        }
                        else if (iCurrentPage > iTotalPage)
                        {
                            // From the last page, Right gives total + 1, for example 4 of 3, which
                            // is clamped back to 3 without changing any image here.
                            iCurrentPage = iTotalPage;
                        }
                        else if (iCurrentPage < iTotalPage)
                        {
                            // Pages still below the total set Right to status 2 and Left to status
                            // 0. Example: 5 pages, moving from page 2 to 3.
                            SetUIBtnStatus(sender, (int)RecordButton.Right, 2);
                            SetUIBtnStatus(Btn_Left, (int)RecordButton.Page, 0);	//Left btn
                        }
                        #endregion

                        // Runs on every accepted Right click, with the page already clamped.
                        SetLeftAndRightButttonStatus(iTotalPage, iCurrentPage);
                    }
                }
            }
            #endregion

            #region Voltage Show Line

            else if ((img_obj.Tag as String) == "3V")
            {
                // The live voltage toggles are refused while voltage playback runs, so the shown
                // lines cannot change during playback.
                if (bPressStatus[(int)VPlayBtn.VoltagePlay] == false)		//播放記錄時 不可呼叫
                {
                    // Flips this line's slot: true means the line is shown and false means it is
                    // hidden. Two clicks return the slot to where it started.
                    bPressStatus[(int)Voltage.Voltage_3v] = bPressStatus[(int)Voltage.Voltage_3v] == true ? false : true;	//true:顯示, false:不顯示
                    // Maps shown to image status 2 and hidden to status 0.
                    iStatus = bPressStatus[(int)Voltage.Voltage_3v] == true ? 2 : 0;

                    // Every toggle in this method passes SetUIBtn.UIBtn_ShowVoltageLine as the
                    // index, whatever its sensor group.
                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    // The four-argument overload takes the chart, the line's OnmiLine index and
                    // the bPressStatus slot that was just flipped. The live toggles all target
                    // smart_chart.
                    SetChartLineVisibility(smart_chart, (int)OnmiLine.Voltage_3v, (int)Voltage.Voltage_3v, true);
                }
            }
            else if ((img_obj.Tag as String) == "5V")
            {
                // The 5V toggle follows the same guard, flip and status mapping as 3V, using its
                // own slot.
                if (bPressStatus[(int)VPlayBtn.VoltagePlay] == false)		//播放記錄時 不可呼叫
                {
                    bPressStatus[(int)Voltage.Voltage_5v] = bPressStatus[(int)Voltage.Voltage_5v] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage.Voltage_5v] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(smart_chart, (int)OnmiLine.Voltage_5v, (int)Voltage.Voltage_5v, true);
                }
            }
            else if ((img_obj.Tag as String) == "12V")
            {
                // The 12V toggle uses the same pattern with the Voltage_12v slot.
                if (bPressStatus[(int)VPlayBtn.VoltagePlay] == false)		//播放記錄時 不可呼叫
                {
                    bPressStatus[(int)Voltage.Voltage_12v] = bPressStatus[(int)Voltage.Voltage_12v] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage.Voltage_12v] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(smart_chart, (int)OnmiLine.Voltage_12v, (int)Voltage.Voltage_12v, true);
                }
            }
            else if ((img_obj.Tag as String) == "VCore")
            {
                // The VCore toggle uses the same pattern with the Voltage_Vcore slot.
                if (bPressStatus[(int)VPlayBtn.VoltagePlay] == false)		//播放記錄時 不可呼叫
                {
                    bPressStatus[(int)Voltage.Voltage_Vcore] = bPressStatus[(int)Voltage.Voltage_Vcore] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage.Voltage_Vcore] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(smart_chart, (int)OnmiLine.Voltage_Vcore, (int)Voltage.Voltage_Vcore, true);
                }
            }


            #endregion

            #region FanSpeed Show Line

            else if ((img_obj.Tag as String) == "CPUFan")
            {
                // The CPU fan toggle has no availability check. Every other fan toggle first
                // requires a non-empty SystemInfor result.
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    bPressStatus[(int)FanSpeed.FanSpeed_CpuFan] = bPressStatus[(int)FanSpeed.FanSpeed_CpuFan] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)FanSpeed.FanSpeed_CpuFan] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_CpuFan, (int)FanSpeed.FanSpeed_CpuFan, true);
                }
            }
            else if ((img_obj.Tag as String) == "CPUFan2")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)
                {
                    // sMB.SystemInfor must return a non-empty string for the given first argument,
                    // or the click is ignored and neither the slot nor the image changes. From CPU
                    // fan 2 through system fan 8, each fan uses its own argument, 60 to 68 in
                    // order.
                    if (sMB.SystemInfor(60, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_CpuFan2] = bPressStatus[(int)FanSpeed.FanSpeed_CpuFan2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_CpuFan2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_CpuFan2, (int)FanSpeed.FanSpeed_CpuFan2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys1")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 1 toggle is gated by argument 61 and by the fan play slot.
                    if (sMB.SystemInfor(61, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System1Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System1Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System1Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System1Fan, (int)FanSpeed.FanSpeed_System1Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys2")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 2 toggle is gated by argument 62 before its slot flips.
                    if (sMB.SystemInfor(62, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System2Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System2Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System2Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System2Fan, (int)FanSpeed.FanSpeed_System2Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys3")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 3 toggle is gated by argument 63.
                    if (sMB.SystemInfor(63, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System3Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System3Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System3Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System3Fan, (int)FanSpeed.FanSpeed_System3Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys4")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 4 toggle is gated by argument 64.
                    if (sMB.SystemInfor(64, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System4Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System4Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System4Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System4Fan, (int)FanSpeed.FanSpeed_System4Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys5")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 5 toggle is gated by argument 65.
                    if (sMB.SystemInfor(65, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System5Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System5Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System5Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System5Fan, (int)FanSpeed.FanSpeed_System5Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys6")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 6 toggle is gated by argument 66.
                    if (sMB.SystemInfor(66, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System6Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System6Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System6Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System6Fan, (int)FanSpeed.FanSpeed_System6Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys7")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 7 toggle is gated by argument 67. This is the SystemInfor
                    // argument, not bPressStatus slot 67.
                    if (sMB.SystemInfor(67, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System7Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System7Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System7Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System7Fan, (int)FanSpeed.FanSpeed_System7Fan, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "Sys8")
            {
                if (bPressStatus[(int)FanSpeedPlayBtn.FanSpeedPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The system fan 8 toggle is gated by argument 68. No live toggle for water
                    // flow is handled in this method.
                    if (sMB.SystemInfor(68, 0) != "")
                    {
                        bPressStatus[(int)FanSpeed.FanSpeed_System8Fan] = bPressStatus[(int)FanSpeed.FanSpeed_System8Fan] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)FanSpeed.FanSpeed_System8Fan] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.FanSpeed_System8Fan, (int)FanSpeed.FanSpeed_System8Fan, true);
                    }
                }
            }

            #endregion

            #region Temperature Show Line

            else if ((img_obj.Tag as String) == "CPUTemp")
            {
                // Every live temperature toggle is gated both by the temperature play slot and by
                // a non-empty SystemInfor result.
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The arguments are 81 for CPU, 93 for CPU 2, 82 for system, 83 for NB, and 84
                    // to 92 for system sensors 2 to 10.
                    if (sMB.SystemInfor(81, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_CPU1] = bPressStatus[(int)Temperature.TEMP_CPU1] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_CPU1] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_CPU1, (int)Temperature.TEMP_CPU1, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "CPUTemp2")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    // CPU 2 uses argument 93, out of sequence with its neighbours, so the order of
                    // arguments does not follow the order of the buttons.
                    if (sMB.SystemInfor(93, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_CPU2] = bPressStatus[(int)Temperature.TEMP_CPU2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_CPU2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_CPU2, (int)Temperature.TEMP_CPU2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(82, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM1] = bPressStatus[(int)Temperature.TEMP_SYSTEM1] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM1] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System1, (int)Temperature.TEMP_SYSTEM1, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "NBTemp")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    // The NB sensor is gated by argument 83, between system 1 and system 2.
                    if (sMB.SystemInfor(83, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_NB] = bPressStatus[(int)Temperature.TEMP_NB] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_NB] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_NB, (int)Temperature.TEMP_NB, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp2")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    // System sensors 2 to 10 use arguments 84 to 92, rising with the sensor
                    // number.
                    if (sMB.SystemInfor(84, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM2] = bPressStatus[(int)Temperature.TEMP_SYSTEM2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System2, (int)Temperature.TEMP_SYSTEM2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp3")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(85, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM3] = bPressStatus[(int)Temperature.TEMP_SYSTEM3] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM3] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System3, (int)Temperature.TEMP_SYSTEM3, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp4")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(86, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM4] = bPressStatus[(int)Temperature.TEMP_SYSTEM4] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM4] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System4, (int)Temperature.TEMP_SYSTEM4, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp5")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(87, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM5] = bPressStatus[(int)Temperature.TEMP_SYSTEM5] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM5] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System5, (int)Temperature.TEMP_SYSTEM5, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp6")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(88, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM6] = bPressStatus[(int)Temperature.TEMP_SYSTEM6] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM6] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System6, (int)Temperature.TEMP_SYSTEM6, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp7")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(89, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM7] = bPressStatus[(int)Temperature.TEMP_SYSTEM7] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM7] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System7, (int)Temperature.TEMP_SYSTEM7, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp8")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(90, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM8] = bPressStatus[(int)Temperature.TEMP_SYSTEM8] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM8] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System8, (int)Temperature.TEMP_SYSTEM8, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp9")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    if (sMB.SystemInfor(91, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM9] = bPressStatus[(int)Temperature.TEMP_SYSTEM9] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM9] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System9, (int)Temperature.TEMP_SYSTEM9, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "SYSTemp10")
            {
                if (bPressStatus[(int)TempPlayBtn.TempPlay] == false)		//播放記錄時 不可呼叫
                {
                    // System sensor 10 uses the last argument in that run, 92.
                    if (sMB.SystemInfor(92, 0) != "")
                    {
                        bPressStatus[(int)Temperature.TEMP_SYSTEM10] = bPressStatus[(int)Temperature.TEMP_SYSTEM10] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temperature.TEMP_SYSTEM10] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(smart_chart, (int)OnmiLine.Temperature_System10, (int)Temperature.TEMP_SYSTEM10, true);
                    }
                }
            }

            #endregion

            #region History Page

            #region 電壓
            else if ((img_obj.Tag as String) == "history_3V")
            {
                // The history toggles are guarded by the recording flag rather than a play slot,
                // and they act on chart_record.
                if (bPressStatus[67] == false)
                {
                    // The Voltage_Page slots are separate from the live Voltage slots, so one
                    // sensor can be shown on one chart and hidden on the other.
                    bPressStatus[(int)Voltage_Page.Voltage_3v] = bPressStatus[(int)Voltage_Page.Voltage_3v] == true ? false : true;  //true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage_Page.Voltage_3v] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    // The OnmiLine index is the same one the live 3V toggle uses. Only the chart
                    // and the bPressStatus slot differ.
                    SetChartLineVisibility(chart_record, (int)OnmiLine.Voltage_3v, (int)Voltage_Page.Voltage_3v, true);
                }
            }
            else if ((img_obj.Tag as String) == "history_5V")
            {
                if (bPressStatus[67] == false)
                {
                    bPressStatus[(int)Voltage_Page.Voltage_5v] = bPressStatus[(int)Voltage_Page.Voltage_5v] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage_Page.Voltage_5v] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(chart_record, (int)OnmiLine.Voltage_5v, (int)Voltage_Page.Voltage_5v, true);
                }
            }
            else if ((img_obj.Tag as String) == "history_12V")
            {
                if (bPressStatus[67] == false)
                {
                    bPressStatus[(int)Voltage_Page.Voltage_12v] = bPressStatus[(int)Voltage_Page.Voltage_12v] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage_Page.Voltage_12v] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(chart_record, (int)OnmiLine.Voltage_12v, (int)Voltage_Page.Voltage_12v, true);
                }
            }
            else if ((img_obj.Tag as String) == "history_VCore")
            {
                if (bPressStatus[67] == false)
                {
                    bPressStatus[(int)Voltage_Page.Voltage_Vcore] = bPressStatus[(int)Voltage_Page.Voltage_Vcore] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Voltage_Page.Voltage_Vcore] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(chart_record, (int)OnmiLine.Voltage_Vcore, (int)Voltage_Page.Voltage_Vcore, true);
                }
            }
            #endregion

            #region 風扇
            else if ((img_obj.Tag as String) == "history_CPUFan")
            {
                // The history CPU fan toggle also has no SystemInfor gate, mirroring the live CPU
                // fan toggle.
                if (bPressStatus[67] == false)
                {
                    bPressStatus[(int)Fan_Page.Fan_Cpu] = bPressStatus[(int)Fan_Page.Fan_Cpu] == true ? false : true;	//true:顯示, false:不顯示
                    iStatus = bPressStatus[(int)Fan_Page.Fan_Cpu] == true ? 2 : 0;

                    SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                    SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_CpuFan, (int)Fan_Page.Fan_Cpu, true);
                }
            }
            else if ((img_obj.Tag as String) == "history_CPUFan2")
            {
                if (bPressStatus[67] == false)
                {
                    // The history fan toggles reuse the live toggles' SystemInfor arguments, 60 to
                    // 68. No history toggle for water flow is handled here.
                    if (sMB.SystemInfor(60, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_Cpu2] = bPressStatus[(int)Fan_Page.Fan_Cpu2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_Cpu2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_CpuFan2, (int)Fan_Page.Fan_Cpu2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys1")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(61, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System1] = bPressStatus[(int)Fan_Page.Fan_System1] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System1] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System1Fan, (int)Fan_Page.Fan_System1, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys2")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(62, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System2] = bPressStatus[(int)Fan_Page.Fan_System2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System2Fan, (int)Fan_Page.Fan_System2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys3")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(63, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System3] = bPressStatus[(int)Fan_Page.Fan_System3] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System3] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System3Fan, (int)Fan_Page.Fan_System3, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys4")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(64, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System4] = bPressStatus[(int)Fan_Page.Fan_System4] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System4] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System4Fan, (int)Fan_Page.Fan_System4, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys5")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(65, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System5] = bPressStatus[(int)Fan_Page.Fan_System5] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System5] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System5Fan, (int)Fan_Page.Fan_System5, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys6")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(66, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System6] = bPressStatus[(int)Fan_Page.Fan_System6] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System6] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System6Fan, (int)Fan_Page.Fan_System6, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys7")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(67, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System7] = bPressStatus[(int)Fan_Page.Fan_System7] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System7] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System7Fan, (int)Fan_Page.Fan_System7, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_Sys8")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(68, 0) != "")
                    {
                        bPressStatus[(int)Fan_Page.Fan_System8] = bPressStatus[(int)Fan_Page.Fan_System8] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Fan_Page.Fan_System8] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.FanSpeed_System8Fan, (int)Fan_Page.Fan_System8, true);
                    }
                }
            }
            #endregion

            #region 溫度
            else if ((img_obj.Tag as String) == "history_CPUTemp")
            {
                // The history temperature toggles likewise reuse 81, 93 and 82 to 92, and each
                // flips a Temp_Page slot rather than a live Temperature slot.
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(81, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_Cpu1] = bPressStatus[(int)Temp_Page.Temp_Cpu1] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_Cpu1] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_CPU1, (int)Temp_Page.Temp_Cpu1, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_CPUTemp2")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(93, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_Cpu2] = bPressStatus[(int)Temp_Page.Temp_Cpu2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_Cpu2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_CPU2, (int)Temp_Page.Temp_Cpu2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(82, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System1] = bPressStatus[(int)Temp_Page.Temp_System1] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System1] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System1, (int)Temp_Page.Temp_System1, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_NBTemp")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(83, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_NB] = bPressStatus[(int)Temp_Page.Temp_NB] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_NB] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_NB, (int)Temp_Page.Temp_NB, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp2")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(84, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System2] = bPressStatus[(int)Temp_Page.Temp_System2] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System2] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System2, (int)Temp_Page.Temp_System2, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp3")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(85, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System3] = bPressStatus[(int)Temp_Page.Temp_System3] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System3] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System3, (int)Temp_Page.Temp_System3, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp4")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(86, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System4] = bPressStatus[(int)Temp_Page.Temp_System4] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System4] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System4, (int)Temp_Page.Temp_System4, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp5")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(87, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System5] = bPressStatus[(int)Temp_Page.Temp_System5] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System5] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System5, (int)Temp_Page.Temp_System5, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp6")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(88, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System6] = bPressStatus[(int)Temp_Page.Temp_System6] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System6] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System6, (int)Temp_Page.Temp_System6, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp7")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(89, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System7] = bPressStatus[(int)Temp_Page.Temp_System7] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System7] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System7, (int)Temp_Page.Temp_System7, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp8")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(90, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System8] = bPressStatus[(int)Temp_Page.Temp_System8] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System8] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System8, (int)Temp_Page.Temp_System8, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp9")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(91, 0) != "")
                    {
                        bPressStatus[(int)Temp_Page.Temp_System9] = bPressStatus[(int)Temp_Page.Temp_System9] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System9] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System9, (int)Temp_Page.Temp_System9, true);
                    }
                }
            }
            else if ((img_obj.Tag as String) == "history_SYSTemp10")
            {
                if (bPressStatus[67] == false)
                {
                    if (sMB.SystemInfor(92, 0) != "")
                    {
                        // This is the last history toggle. Like every other toggle, a click with
                        // an empty SystemInfor result or during a recording leaves the slot and
                        // the image unchanged.
                        bPressStatus[(int)Temp_Page.Temp_System10] = bPressStatus[(int)Temp_Page.Temp_System10] == true ? false : true;	//true:顯示, false:不顯示
                        iStatus = bPressStatus[(int)Temp_Page.Temp_System10] == true ? 2 : 0;

                        SetUIBtnStatus(sender, (int)SetUIBtn.UIBtn_ShowVoltageLine, iStatus);
                        SetChartLineVisibility(chart_record, (int)OnmiLine.Temperature_System10, (int)Temp_Page.Temp_System10, true);
                    }
                }
            }
            #endregion

            #endregion


        }
        #endregion
    }//public partial class Set_Record : Window
}
