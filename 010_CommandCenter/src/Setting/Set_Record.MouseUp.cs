/*
 * Handles mouse-up events for the record settings window and deletes one recording session from
 * the SQLite database. DeleteRecordData takes the text of the selected combo_Recorder entry as a
 * StartTime key. It runs one batched command that removes matching rows from combobox_record and
 * from every per-sensor table, then compacts the file. UIBtn_MouseUp reads the sender's Tag to
 * decide what to do: labels redisplay the current record page, and images pick a (group,
 * sub-index) state for SetUIBtnStatus. That choice depends on the shared bPressStatus flags, the
 * combo selection and the iCurrentPage/iTotalPage pair. The Close branch saves chart data if
 * bPressStatus[67] is set, then closes the shared Connection and the window, so nothing may use
 * Connection afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Data.SQLite;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window, IComponentConnector
    {
        /// <summary>
        /// Removes every stored row belonging to the recording whose StartTime equals the selected
        /// combo entry's text. The combo entry's own row in combobox_record is deleted too, but the
        /// combo_Recorder item itself is not touched here. Errors of the four caught types are
        /// logged and swallowed, so the caller gets no signal that the delete failed.
        /// </summary>
        private void DeleteRecordData()
        {
            // With an empty combo there is no recording to delete, so nothing is run or logged.
            // The guard checks the item count only, not whether an item is selected.
            if (combo_Recorder.Items.Count > 0)
            {
                // The command runs on the window's shared Connection, which must already be open.
                // The Close branch in UIBtn_MouseUp is what closes it.
                SQLiteCommand command = new SQLiteCommand(Connection);
                command.Connection = Connection;
                // 取得目前選取的 reocrder
                string str = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
                // One parameter serves every statement in the batch below, because each repeats
                // the same @StartTime name. The value is the displayed text of the selected
                // ComboBoxItem, so it must match the StartTime strings stored in the tables
                // exactly.
                command.Parameters.AddWithValue("@StartTime", str);
                // The batch is built by appending to CommandText, one delete per table, each
                // ending in a semicolon so SQLite sees separate statements. A new sensor table
                // that stores StartTime-keyed rows would need its own line here, or its rows would
                // outlive the deleted recording.
                command.CommandText = "delete from combobox_record where StartTime = @StartTime;";
                command.CommandText += "delete from voltage_3v where StartTime = @StartTime;";
                command.CommandText += "delete from voltage_5v where StartTime = @StartTime;";
                command.CommandText += "delete from voltage_12v where StartTime = @StartTime;";
                command.CommandText += "delete from voltage_vcore where StartTime = @StartTime;";
                command.CommandText += "delete from cpufan where StartTime = @StartTime;";
                command.CommandText += "delete from cpufan2 where StartTime = @StartTime;";
                command.CommandText += "delete from sys1 where StartTime = @StartTime;";
                command.CommandText += "delete from sys2 where StartTime = @StartTime;";
                command.CommandText += "delete from sys3 where StartTime = @StartTime;";
                command.CommandText += "delete from sys4 where StartTime = @StartTime;";
                command.CommandText += "delete from sys5 where StartTime = @StartTime;";
                command.CommandText += "delete from sys6 where StartTime = @StartTime;";
                command.CommandText += "delete from sys7 where StartTime = @StartTime;";
                command.CommandText += "delete from sys8 where StartTime = @StartTime;";
                command.CommandText += "delete from wflow where StartTime = @StartTime;";
                command.CommandText += "delete from cpu_temperature where StartTime = @StartTime;";
                command.CommandText += "delete from cpu_temperature2 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature where StartTime = @StartTime;";
                command.CommandText += "delete from nb_temperature where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature2 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature3 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature4 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature5 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature6 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature7 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature8 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature9 where StartTime = @StartTime;";
                command.CommandText += "delete from sys_temperature10 where StartTime = @StartTime;";
                // VACUUM is placed last so it rebuilds the database file after all the deletes,
                // giving back the space they freed. It can take noticeably longer than the deletes
                // on a large file.
                command.CommandText += "Vacuum;";
                try
                {
                    // Executes the whole semicolon-separated batch in a single call. Exceptions
                    // other than the four types caught below propagate to the caller.
                    command.ExecuteNonQuery();
                }
                catch (System.InvalidCastException ex)
                {
                    // The false argument is passed the same way for all four catch blocks.
                    Class_LogMessage.WriteLog("InvalidCastException: " + ex.Message, false);
                }
                catch (SQLiteException ex)
                {
                    Class_LogMessage.WriteLog("SQLiteException: " + ex.Message, false);
                }
                catch (System.IO.IOException ex)
                {
                    Class_LogMessage.WriteLog("IOException: " + ex.Message, false);
                }
                catch (System.InvalidOperationException ex)
                {
                    Class_LogMessage.WriteLog("InvalidOperationException: " + ex.Message, false);
                }
            }
        }          
        //判別 Button 目前的狀態
        private void UIBtn_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Stays 0 unless a sensor branch below sets it. It is only used as the sub-index for
            // the sensor buttons.
            int p_SubIndex = 0;
            // The handler is shared by Labels and Images. Anything that is not a Label goes to the
            // Image branch, which reads img.Tag.
            Image img = sender as Image;
            Label lab = sender as Label;


            if (lab != null)
            {
                // Any of these four label tags reshows the page already stored in
                // directRecordPage. No page switch happens here; the call uses the current value.
                if ((lab.Tag as string) == "L_Voltage" || (lab.Tag as string) == "L_FanSpeed" || (lab.Tag as string) == "L_Temperature" || (lab.Tag as string) == "L_Recorder")
                    this.ShowDirectRecordPage(directRecordPage);
            }
            else
            {
                // Record only reacts while the first combo entry (index 0) is selected. For any
                // other recording it returns without changing the image.
                if ((img.Tag as string) == "Record")
                {
                    if (combo_Recorder.SelectedIndex != 0)
                        return;
                    // Group 6, with sub-index 2 when bPressStatus[67] is set and 0 otherwise.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 6, 0);
                    else
                        SetUIBtnStatus(sender, 6, 2);
                }
                else if ((img.Tag as string) == "Delete")
                {
                    // Delete ignores mouse-up while bPressStatus[67] is set and keeps its current
                    // image.
                    if (!bPressStatus[67])
                    {
                        // Index 0 gives sub-index 3 and any other selection gives 0. For example,
                        // with the third entry selected, SelectedIndex is 2, so the call is (7,
                        // 0).
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 7, 3);
                        else
                            SetUIBtnStatus(sender, 7, 0);
                    }
                }
                else if ((img.Tag as string) == "CloseRecord")
                {
                    // CloseRecord is refreshed to group 8, sub-index 0, but only while
                    // bPressStatus[67] is clear.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 8, 0);
                }
                else if ((img.Tag as string) == "Play")
                {
                    // Play updates Btn_Apply rather than the sender. Each page checks its own
                    // flag: 29 for voltage, 31 for fan speed, 33 for temperature. A set flag gives
                    // (4, 2) and a clear one (3, 0). For any other directRecordPage value nothing
                    // changes.
                    if (this.directRecordPage == Set_Record.RecordItem.Page_Voltage)
                    {
                        if (bPressStatus[29])
                        {
                            SetUIBtnStatus(Btn_Apply, 4, 2);
                        }
                        else
                            SetUIBtnStatus(Btn_Apply, 3, 0);
                    }
                    else if (this.directRecordPage == Set_Record.RecordItem.Page_FanSpeed)
                    {
                        if (bPressStatus[31])
                        {
                            SetUIBtnStatus(Btn_Apply, 4, 2);
                        }
                        else
                            SetUIBtnStatus(Btn_Apply, 3, 0);
                    }
                    else if (this.directRecordPage == Set_Record.RecordItem.Page_Temperature)
                    {
                        if (bPressStatus[33])
                        {
                            SetUIBtnStatus(Btn_Apply, 4, 2);
                        }
                        else
                            SetUIBtnStatus(Btn_Apply, 3, 0);
                    }
                }
                else if ((img.Tag as string) == "Left")
                {
                    // Left is only updated while bPressStatus[67] is clear. It reads iCurrentPage
                    // and iTotalPage to decide whether a previous page exists.
                    if (!bPressStatus[67])
                    {
                        // On combo index 0 the button gets sub-index 3, whatever the page counters
                        // say.
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 9, 3);
                        else
                        {
                            // 只有一頁
                            if (iTotalPage == 1)
                            {
                                // With a single page there is nowhere to go back to, so this
                                // matches the index-0 state.
                                SetUIBtnStatus(sender, 9, 3);
                            }
                            else if (iTotalPage > 1)
                            {
                                // Example: iTotalPage 4 with iCurrentPage 1 gives (9, 3), and
                                // iCurrentPage 3 gives (9, 0). If iTotalPage is 0 or negative, or
                                // iCurrentPage is below 1, none of these branches runs and the
                                // image is left as it was.
                                if (iCurrentPage == 1)
                                {
                                    SetUIBtnStatus(sender, 9, 3);
                                }
                                else if (iCurrentPage > 1)
                                {
                                    SetUIBtnStatus(sender, 9, 0);
                                }
                            }
                        }
                    }
                }
                else if ((img.Tag as string) == "Right")
                {
                    // Right is only updated while bPressStatus[67] is clear. Several of its
                    // branches also set Btn_Left, so both page buttons stay consistent after a
                    // Right click.
                    if (!bPressStatus[67])
                    {
                        // On combo index 0 only Right itself is changed, to sub-index 3. Btn_Left
                        // is not touched in this case.
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 10, 3);
                        else
                        {
                            // 100%
                            if (iCurrentPage == 1 && iTotalPage == 1)
                            {
                                // With one page both directions are closed off, so Right and
                                // Btn_Left both get sub-index 3.
                                SetUIBtnStatus(sender, 10, 3);
                                SetUIBtnStatus(Btn_Left, 9, 3);
                            }
                            // 剛看完某頁，但不是第一頁
                            else if (iCurrentPage == iTotalPage)
                            {
                                // Example: iCurrentPage 5 and iTotalPage 5 give Right (10, 3) and
                                // Btn_Left (9, 0). There is a page to go back to but none ahead.
                                SetUIBtnStatus(sender, 10, 3);
                                SetUIBtnStatus(Btn_Left, 9, 0);
                            }
                            // 在右邊的按鈕按下後就直接此狀態， 因為一開始就會跳到最後一頁
                            else if (iCurrentPage > iTotalPage)
                            {
                                // Only Btn_Left is set here. The sender keeps whatever image it
                                // had, and Left is set to sub-index 3 even though iTotalPage pages
                                // lie behind.
                                SetUIBtnStatus(Btn_Left, 9, 3);
                            }
                            // 正常來說這就是鈕可以按的狀態
                            else if (iCurrentPage < iTotalPage)
                            {
                                // Example: iCurrentPage 2 and iTotalPage 5 set both buttons to
                                // sub-index 0. If iTotalPage is above 1 but iCurrentPage is 0 or
                                // less, this branch also runs.
                                SetUIBtnStatus(sender, 10, 0);
                                SetUIBtnStatus(Btn_Left, 9, 0);
                            }
                        }
                    }
                }
                else if ((img.Tag as string) == "Stop")
                    SetUIBtnStatus(Btn_Stop, 5, 0);
                else if ((img.Tag as string) == "Close")
                {
                    // Chart data is saved only when bPressStatus[67] is set. This happens before
                    // Connection is closed two steps later.
                    if (bPressStatus[67])
                    {
                        SaveChartDataToDataBase();
                    }
                    // Resets the Close button to group 0, sub-index 0 before the window goes away.
                    SetUIBtnStatus(sender, 0, 0);
                    // Closing the connection here ends all database access for this window.
                    // DeleteRecordData or any other command run after this point would find it
                    // closed.
                    Connection.Close();
                    this.Close();
                }
                else if ((img.Tag as string) == "3V")
                {   //point 1 
                    // Every sensor button below uses group 2. Its sub-index is 2 when the button's
                    // bPressStatus slot is set and 0 when it is clear; the slot number is given in
                    // each "point" comment. Example: if bPressStatus[1] is true, the 3V image gets
                    // (2, 2).
                    p_SubIndex = bPressStatus[1] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "5V")
                {   //point 2
                    p_SubIndex = bPressStatus[2] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "12V")
                {   //point 3
                    p_SubIndex = bPressStatus[3] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "VCore")
                {   //point 4
                    p_SubIndex = bPressStatus[4] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "CPUFan")
                {   //point 5 
                    // 3V, 5V, 12V, VCore and CPUFan update unconditionally. Every sensor button
                    // from CPUFan2 on first checks sMB.SystemInfor.
                    p_SubIndex = bPressStatus[5] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "CPUFan2")
                {   //point 6
                    // If SystemInfor returns an empty string for this code, the mouse-up leaves
                    // the image unchanged. Each sensor below has its own code, and its history_
                    // counterpart checks the same one.
                    if (sMB.SystemInfor(0x3c) != "")
                    {
                        p_SubIndex = bPressStatus[6] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys1")
                {   //point 7
                    // Sys1 through Sys8 use consecutive codes 0x3d to 0x44 and slots 7 to 14.
                    if (sMB.SystemInfor(0x3d) != "")
                    {
                        p_SubIndex = bPressStatus[7] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys2")
                {   //point 8
                    if (sMB.SystemInfor(0x3e) != "")
                    {
                        p_SubIndex = bPressStatus[8] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys3")
                {   //point 9
                    if (sMB.SystemInfor(0x3f) != "")
                    {
                        p_SubIndex = bPressStatus[9] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys4")
                {   //point 10
                    if (sMB.SystemInfor(0x40) != "")
                    {
                        p_SubIndex = bPressStatus[10] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys5")
                {   //point 11
                    if (sMB.SystemInfor(0x41) != "")
                    {
                        p_SubIndex = bPressStatus[11] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys6")
                {   //point 12
                    if (sMB.SystemInfor(0x42) != "")
                    {
                        p_SubIndex = bPressStatus[12] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys7")
                {   //point 13
                    if (sMB.SystemInfor(0x43) != "")
                    {
                        p_SubIndex = bPressStatus[13] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "Sys8")
                {   //point 14
                    if (sMB.SystemInfor(0x44) != "")
                    {
                        p_SubIndex = bPressStatus[14] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "CPUTemp")
                {   //point 16
                    // The temperature buttons continue at slot 16, so this handler never reads
                    // slot 15.
                    if (sMB.SystemInfor(0x51) != "")
                    {
                        p_SubIndex = bPressStatus[16] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "CPUTemp2")
                {   //point 17
                    // CPUTemp2 uses code 0x5d, which is outside the 0x51 to 0x5C run shared by the
                    // other temperature buttons.
                    if (sMB.SystemInfor(0x5d) != "")
                    {
                        p_SubIndex = bPressStatus[17] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp")
                {   //point 18
                    // SYSTemp and NBTemp use codes 0x52 and 0x53 and slots 18 and 19.
                    if (sMB.SystemInfor(0x52) != "")
                    {
                        p_SubIndex = bPressStatus[18] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "NBTemp")
                {   //point 19
                    if (sMB.SystemInfor(0x53) != "")
                    {
                        p_SubIndex = bPressStatus[19] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp2")
                {   //point 20
                    // SYSTemp2 to SYSTemp10 follow on with codes 0x54 to 0x5C and slots 20 to 28.
                    if (sMB.SystemInfor(0x54) != "")
                    {
                        p_SubIndex = bPressStatus[20] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp3")
                {   //point 21
                    if (sMB.SystemInfor(0x55) != "")
                    {
                        p_SubIndex = bPressStatus[21] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp4")
                {   //point 22
                    if (sMB.SystemInfor(0x56) != "")
                    {
                        p_SubIndex = bPressStatus[22] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp5")
                {   //point 23
                    if (sMB.SystemInfor(0x57) != "")
                    {
                        p_SubIndex = bPressStatus[23] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp6")
                {   //point 24
                    if (sMB.SystemInfor(0x58) != "")
                    {
                        p_SubIndex = bPressStatus[24] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp7")
                {   //point 25 
                    if (sMB.SystemInfor(0x59) != "")
                    {
                        p_SubIndex = bPressStatus[25] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp8")
                {   //point 26
                    if (sMB.SystemInfor(0x5A) != "")
                    {
                        p_SubIndex = bPressStatus[26] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp9")
                {   //point 27
                    if (sMB.SystemInfor(0x5B) != "")
                    {
                        p_SubIndex = bPressStatus[27] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "SYSTemp10")
                {   //point 28
                    // SYSTemp10 is the last live button, at slot 28. The history_ buttons below
                    // use slots 39 and up.
                    if (sMB.SystemInfor(0x5C) != "")
                    {
                        p_SubIndex = bPressStatus[28] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_3V")
                {   //point 39
                    // Each history_ button uses the slot of its live counterpart plus 38. For
                    // example, 3V slot 1 maps to history_3V slot 39, and SYSTemp10 slot 28 maps to
                    // 66. This way the live and history images keep separate pressed states.
                    p_SubIndex = bPressStatus[39] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "history_5V")
                {   //point 40
                    // Like the live voltage buttons, history_5V through history_CPUFan (slots 40
                    // to 43) have no SystemInfor check.
                    p_SubIndex = bPressStatus[40] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "history_12V")
                {   //point 41
                    p_SubIndex = bPressStatus[41] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "history_VCore")
                {   //point 42
                    p_SubIndex = bPressStatus[42] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "history_CPUFan")
                {   //point 43 
                    p_SubIndex = bPressStatus[43] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, p_SubIndex);
                }
                else if ((img.Tag as string) == "history_CPUFan2")
                {   //point 44
                    // Uses code 0x3c, the same as CPUFan2. If that sensor is absent, both its live
                    // and history buttons ignore mouse-up.
                    if (sMB.SystemInfor(0x3c) != "")
                    {
                        p_SubIndex = bPressStatus[44] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys1")
                {   //point 45
                    // history_Sys1 to history_Sys8 reuse codes 0x3d to 0x44 with slots 45 to 52.
                    if (sMB.SystemInfor(0x3d) != "")
                    {
                        p_SubIndex = bPressStatus[45] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys2")
                {   //point 46
                    if (sMB.SystemInfor(0x3e) != "")
                    {
                        p_SubIndex = bPressStatus[46] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys3")
                {   //point 47
                    if (sMB.SystemInfor(0x3f) != "")
                    {
                        p_SubIndex = bPressStatus[47] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys4")
                {   //point 48
                    if (sMB.SystemInfor(0x40) != "")
                    {
                        p_SubIndex = bPressStatus[48] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys5")
                {   //point 49
                    if (sMB.SystemInfor(0x41) != "")
                    {
                        p_SubIndex = bPressStatus[49] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys6")
                {   //point 50
                    if (sMB.SystemInfor(0x42) != "")
                    {
                        p_SubIndex = bPressStatus[50] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys7")
                {   //point 51
                    if (sMB.SystemInfor(0x43) != "")
                    {
                        p_SubIndex = bPressStatus[51] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_Sys8")
                {   //point 52
                    if (sMB.SystemInfor(0x44) != "")
                    {
                        p_SubIndex = bPressStatus[52] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_CPUTemp")
                {   //point 54
                    // As with the live set, the history slots skip one index here, 53, between
                    // history_Sys8 and history_CPUTemp.
                    if (sMB.SystemInfor(0x51) != "")
                    {
                        p_SubIndex = bPressStatus[54] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_CPUTemp2")
                {   //point 55
                    // Checks the same code 0x5d as CPUTemp2, using slot 55.
                    if (sMB.SystemInfor(0x5d) != "")
                    {
                        p_SubIndex = bPressStatus[55] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp")
                {   //point 56
                    // history_SYSTemp and history_NBTemp check 0x52 and 0x53, with slots 56 and
                    // 57.
                    if (sMB.SystemInfor(0x52) != "")
                    {
                        p_SubIndex = bPressStatus[56] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_NBTemp")
                {   //point 57
                    if (sMB.SystemInfor(0x53) != "")
                    {
                        p_SubIndex = bPressStatus[57] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp2")
                {   //point 58
                    // history_SYSTemp2 to history_SYSTemp10 check 0x54 to 0x5C, with slots 58 to
                    // 66.
                    if (sMB.SystemInfor(0x54) != "")
                    {
                        p_SubIndex = bPressStatus[58] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp3")
                {   //point 59
                    if (sMB.SystemInfor(0x55) != "")
                    {
                        p_SubIndex = bPressStatus[59] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp4")
                {   //point 60
                    if (sMB.SystemInfor(0x56) != "")
                    {
                        p_SubIndex = bPressStatus[60] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp5")
                {   //point 61
                    if (sMB.SystemInfor(0x57) != "")
                    {
                        p_SubIndex = bPressStatus[61] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp6")
                {   //point 62 
                    if (sMB.SystemInfor(0x58) != "")
                    {
                        p_SubIndex = bPressStatus[62] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp7")
                {   //point 63
                    if (sMB.SystemInfor(0x59) != "")
                    {
                        p_SubIndex = bPressStatus[63] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp8")
                {   //point 64
                    if (sMB.SystemInfor(0x5A) != "")
                    {
                        p_SubIndex = bPressStatus[64] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp9")
                {   //point 65
                    if (sMB.SystemInfor(0x5B) != "")
                    {
                        p_SubIndex = bPressStatus[65] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
                else if ((img.Tag as string) == "history_SYSTemp10")
                {   //point 66
                    // Slot 66 is the highest slot this handler reads for a sensor button. Only the
                    // separate flag at 67 lies above it.
                    if (sMB.SystemInfor(0x5C) != "")
                    {
                        p_SubIndex = bPressStatus[66] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, p_SubIndex);
                    }
                }
            }
        }
    }
}
