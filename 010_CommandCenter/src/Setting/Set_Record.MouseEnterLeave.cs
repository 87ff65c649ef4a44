/*
 * Drives the hover look of the record settings window and lets the window be dragged from any
 * point. UIBtn_MouseEnter and UIBtn_MouseLeave dispatch on the Tag string of the Label or Image
 * that raised the event. They pick a button index and a state from shared fields: the bPressStatus
 * flags, the combo_Recorder selection, iCurrentPage and iTotalPage, directRecordPage and whether
 * sMB.SystemInfor returns a non-empty string. SetUIBtnStatus is the one place that turns that pair
 * into a packed image path under sPath and sets the image's IsEnabled. Enter only ever draws over,
 * down or disabled images; leave returns items to default, disabled or, where an item's own flag
 * is set, down. main_MouseLeftButtonDown relies on MainWindow_SourceInitialized having stored
 * hwndSource first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommandCenter.MB;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Record : Window
    {

        /// <summary>
        /// Hover-in handler shared by the tab labels and the image buttons. It never draws a
        /// default image, because restoring is left to UIBtn_MouseLeave. The sender must be an
        /// Image or a Label. For any other element both casts give null, and reading img.Tag in the
        /// else branch throws a NullReferenceException.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            // Both casts are tried on the same sender. The label test runs first, so any element
            // that is a Label takes the label path even though img is null for it.
            Image img = sender as Image;
            // lab is null for every Image sender, which routes all image buttons into the else
            // branch below.
            Label lab = sender as Label;

            if (lab != null)
            {
                // Tags are read with "as string", so a missing or non-string Tag becomes null and
                // matches no branch, leaving the element as it was. Each tab label gets the
                // Color_BtnOver brush, and its paired image (I_Voltage here) is redrawn through
                // button index 1, which resolves to button_over.png in the Advanced folder.
                if (lab.Tag as string == "L_Voltage")
                {
                    lab.Foreground = (SolidColorBrush)FindResource("Color_BtnOver");
                    SetUIBtnStatus(I_Voltage, 1, 1);
                }
                else if (lab.Tag as string == "L_FanSpeed")
                {
                    lab.Foreground = (SolidColorBrush)FindResource("Color_BtnOver");
                    // The FanSpeed tab is handled the same way, with I_FanSpeed as the paired
                    // image; the paired image, not the sender, is passed to SetUIBtnStatus, so
                    // that field must hold an Image.
                    SetUIBtnStatus(I_FanSpeed, 1, 1);
                }
                else if (lab.Tag as string == "L_Temperature")
                {
                    lab.Foreground = (SolidColorBrush)FindResource("Color_BtnOver");
                    SetUIBtnStatus(I_Temperature, 1, 1);
                }
                else if (lab.Tag as string == "L_Recorder")
                {
                    // FindResource throws if Color_BtnOver cannot be found from this window, so
                    // the brush has to be defined in the window or application resources before
                    // any tab is hovered.
                    lab.Foreground = (SolidColorBrush)FindResource("Color_BtnOver");
                    SetUIBtnStatus(I_Recorder, 1, 1);
                }
            }
            else
            {
                // Record reacts only while the recorder combo is at index 0; any other selection
                // returns before touching an image. The image redrawn is the Btn_Record field
                // rather than sender, so the over image always lands on Btn_Record.
                if (img.Tag as string == "Record")
                {
                    // The early return ends the whole handler, which is safe here because nothing
                    // follows the if/else chain.
                    if (combo_Recorder.SelectedIndex != 0)
                        return;
                    // Flag 67 of bPressStatus gates the history side of the window: Record,
                    // CloseRecord, Delete, Left, Right and every history_ tag. While it is set,
                    // none of them shows an over image on hover.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(Btn_Record, 6, 1);
                }
                else if (img.Tag as string == "CloseRecord")
                {
                    // CloseRecord becomes home_over.png when flag 67 is clear, and
                    // home_disable.png with IsEnabled false when it is set.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 8, 1);
                    else
                        SetUIBtnStatus(sender, 8, 3);
                }
                else if (img.Tag as string == "Delete")
                {
                    // Delete (clear_*.png) is disabled while flag 67 is set or while the combo
                    // sits on index 0. Only a clear flag together with a non-zero selection gives
                    // the over image.
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 7, 3);
                        else
                            SetUIBtnStatus(sender, 7, 1);
                    }
                    else
                        SetUIBtnStatus(sender, 7, 3);
                }
                else if (img.Tag as string == "Left")
                {
                    // Left is enabled only when there is an earlier page to go back to. Example:
                    // iTotalPage 3 and iCurrentPage 2 give left_over.png, while iCurrentPage 1
                    // gives left_disable.png. If flag 67 is set or iTotalPage is below 1, no
                    // branch matches and the image keeps whatever it had.
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 9, 3);
                        else
                        {
                            
                            // A single page leaves nowhere to move, so the arrow is disabled
                            // whatever iCurrentPage holds.
                            if (iTotalPage == 1)
                            {
                                SetUIBtnStatus(sender, 9, 3);
                            }
                            else if (iTotalPage > 1)
                            {
                                // With several pages, only the first page disables Left. An
                                // iCurrentPage below 1 matches neither inner branch and leaves the
                                // image unchanged.
                                if (iCurrentPage == 1)
                                {
                                    SetUIBtnStatus(sender, 9, 3);
                                }
                                else if (iCurrentPage > 1)
                                {
                                    SetUIBtnStatus(sender, 9, 1);
                                }
                            }
                        }
                    }
                }
                else if (img.Tag as string == "Right")
                {
                    // Right mirrors Left against the last page. With iTotalPage 3, an iCurrentPage
                    // of 3 disables it, and any other current page (including one above
                    // iTotalPage) enables it with right_over.png.
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 10, 3);
                        else
                        {                           
                            // As for Left, a total of one page disables the arrow, and a total
                            // below 1 falls through without a change.
                            if (iTotalPage == 1)
                            {
                                SetUIBtnStatus(sender, 10, 3);
                            }
                            else if (iTotalPage > 1)
                            {
                                // Equality with iTotalPage is the only disabling test on a
                                // multi-page list, so iCurrentPage must stay within 1..iTotalPage
                                // for the arrow to be correct.
                                if (iCurrentPage == iTotalPage)
                                {
                                    SetUIBtnStatus(sender, 10, 3);
                                }
                                else
                                {
                                    SetUIBtnStatus(sender, 10, 1);
                                }
                            }
                        }
                    }
                }
                else if (img.Tag as string == "Play")
                {
                    // Play shows play_over.bmp (button 3, state 1) while the flag for the active
                    // page is clear. When that flag is set, it is drawn as pauls_down.bmp (button
                    // 4, state 2) instead of a hover image. The voltage page reads flag 29 and the
                    // temperature page flag 33.
                    if (directRecordPage == RecordItem.Page_Voltage)
                    {
                        if (!bPressStatus[29])
                            SetUIBtnStatus(sender, 3, 1);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }
                    else if (bPressStatus[36])
                    {
                        if (!bPressStatus[31])
                            SetUIBtnStatus(sender, 3, 1);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }
                    else if (directRecordPage == RecordItem.Page_Temperature)
                    {
                        if (!bPressStatus[33])
                            SetUIBtnStatus(sender, 3, 1);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }
                }
                else if (img.Tag as string == "Stop")
                {
                    // Stop and Close have no gating. Stop always shows stop_over.bmp, and Close
                    // shows close_over.png from the default Information folder.
                    SetUIBtnStatus(sender, 5, 1);
                }
                else if (img.Tag as string == "Close")
                {
                    SetUIBtnStatus(sender, 0, 1);
                }
                else if (img.Tag as string == "3V" || img.Tag as string == "5V" || img.Tag as string == "12V" || img.Tag as string == "VCore")
                {
                    // The four voltage images share one gate, flag 29. While it is set, hover
                    // leaves their image alone, so whatever they currently show stays in place.
                    if (!bPressStatus[29])
                    {
                        SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "CPUFan")
                {
                    // CPUFan is gated only by flag 31, the fan group flag. The other fan and
                    // system entries below also need their SystemInfor query to return a non-empty
                    // string.
                    if (!bPressStatus[31])
                        SetUIBtnStatus(sender, 2, 1);
                }
                else if (img.Tag as string == "CPUFan2")
                {
                    if (!bPressStatus[31])
                    {
                        // sMB.SystemInfor is queried with one code per entry: 60 for CPUFan2 and
                        // 61 to 68 for Sys1 to Sys8. An empty result leaves the image untouched,
                        // so an entry whose query returns nothing never lights up on hover.
                        if (sMB.SystemInfor(60, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys1")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(61, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys2")
                {
                    if (!bPressStatus[31])
                    {
                        // Each Sys entry differs only in its code: Sys2 uses 62, one above Sys1,
                        // and the pattern holds through Sys8 at 68.
                        if (sMB.SystemInfor(62, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys3")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(63, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys4")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(64, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys5")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(65, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys6")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(66, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys7")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(67, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "Sys8")
                {
                    if (!bPressStatus[31])
                    {
                        if (sMB.SystemInfor(68, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "CPUTemp")
                {
                    // Temperature entries use flag 33 and codes 81 to 93, which do not follow tag
                    // order: CPUTemp 81, SYSTemp 82, NBTemp 83, SYSTemp2 to SYSTemp10 84 to 92,
                    // and CPUTemp2 93.
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(81, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "CPUTemp2")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(93, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(82, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "NBTemp")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(83, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp2")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(84, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp3")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(85, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp4")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(86, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp5")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(87, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp6")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(88, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp7")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(89, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp8")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(90, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp9")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(91, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "SYSTemp10")
                {
                    if (!bPressStatus[33])
                    {
                        if (sMB.SystemInfor(92, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_3V" || img.Tag as string == "history_5V" || img.Tag as string == "history_12V" || img.Tag as string == "history_VCore")
                {
                    // History tags reuse the SystemInfor codes of their live counterparts but are
                    // gated by flag 67 instead of 29, 31 or 33. This lets the live and history
                    // columns respond independently of each other.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 2, 1);
                }
                else if (img.Tag as string == "history_CPUFan")
                {
                    // history_CPUFan, like history_3V to history_VCore, needs only the flag; there
                    // is no SystemInfor check for it.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 2, 1);
                }
                else if (img.Tag as string == "history_CPUFan2")
                {
                    if (!bPressStatus[67])
                    {
                        // history_CPUFan2 checks code 60, the same query as the live CPUFan2, so
                        // both columns hide or show the same entries.
                        if (sMB.SystemInfor(60, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys1")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(61, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys2")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(62, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys3")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(63, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys4")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(64, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys5")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(65, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys6")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(66, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys7")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(67, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_Sys8")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(68, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_CPUTemp")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(81, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_CPUTemp2")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(93, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(82, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_NBTemp")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(83, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp2")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(84, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp3")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(85, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp4")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(86, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp5")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(87, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp6")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(88, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp7")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(89, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp8")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(90, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp9")
                {
                    if (!bPressStatus[67])
                    {
                        if (sMB.SystemInfor(91, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp10")
                {
                    if (!bPressStatus[67])
                    {
                        // This is the last branch. An Image whose tag matches none of the strings,
                        // such as an L_ tag placed on an Image, passes through without any change.
                        if (sMB.SystemInfor(92, 0) != "")
                            SetUIBtnStatus(sender, 2, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Hover-out handler. Unlike enter, it looks at each item's own press flag and chooses down
        /// (2) or default (0), so an item whose flag is set keeps its down image after the pointer
        /// leaves. It does not consult the group flags 29, 31 and 33 for the items. It has the same
        /// Image-or-Label precondition as UIBtn_MouseEnter.
        /// </summary>
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            // iStatus is reused by the per-item branches: 2 when that item's flag is set, 0
            // otherwise.
            int iStatus = 0;
            
            // A non-Image, non-Label sender makes img null and fails on img.Tag, exactly as on
            // enter.
            Image img = sender as Image;
            Label lab = sender as Label;

            if (lab != null)
            {
                // The label path does not reset the foreground or the paired image here. It calls
                // Set_TagItem for any of the four tab tags and ignores labels with other tags.
                if (lab.Tag as string == "L_Voltage" || lab.Tag as string == "L_FanSpeed" || lab.Tag as string == "L_Temperature" || lab.Tag as string == "L_Recorder")
                    Set_TagItem();
            }
            else
            {
                // Record returns to record_default.png only at combo index 0 with flag 67 clear.
                // Here the sender is redrawn, not Btn_Record.
                if (img.Tag as string == "Record")
                {
                    if (combo_Recorder.SelectedIndex != 0)
                        return;
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 6, 0);
                }
                else if (img.Tag as string == "Delete")
                {
                    // Delete stays disabled on leave under the same conditions that disabled it on
                    // enter, so moving the pointer out cannot re-enable it; otherwise it goes back
                    // to clear_default.png.
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 7, 3);
                        else
                            SetUIBtnStatus(sender, 7, 0);
                    }
                    else
                        SetUIBtnStatus(sender, 7, 3);
                }
                else if (img.Tag as string == "CloseRecord")
                {
                    // CloseRecord goes to home_default.png with flag 67 clear and stays
                    // home_disable.png with it set, keeping enter and leave in agreement.
                    if (!bPressStatus[67])
                        SetUIBtnStatus(sender, 8, 0);
                    else
                        SetUIBtnStatus(sender, 8, 3);
                }
                else if (img.Tag as string == "Left")
                {
                    // Left and Right repeat the page rules from enter with state 0 in place of 1,
                    // so leaving an arrow never changes whether it is enabled. Example: iTotalPage
                    // 4 and iCurrentPage 4 leave Left at left_default.png and Right at
                    // right_disable.png.
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 9, 3);
                        else
                        {                          
                            // One page disables Left, and a total below 1 falls through, as on
                            // enter.
                            if (iTotalPage == 1)
                            {
                                SetUIBtnStatus(sender, 9, 3);
                            }
                            else if (iTotalPage > 1)
                            {
                                // On the first page Left stays disabled; from page 2 on it returns
                                // to left_default.png.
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
                else if (img.Tag as string == "Right")
                {
                    if (!bPressStatus[67])
                    {
                        if (combo_Recorder.SelectedIndex == 0)
                            SetUIBtnStatus(sender, 10, 3);
                        else
                        {                      
                            // A single page keeps Right disabled after the pointer leaves.
                            if (iTotalPage == 1)
                            {
                                SetUIBtnStatus(sender, 10, 3);
                            }
                            else if (iTotalPage > 1)
                            {
                                // Right is disabled only on the last page; on every other page it
                                // returns to right_default.png.
                                if (iCurrentPage == iTotalPage)
                                {
                                    SetUIBtnStatus(sender, 10, 3);
                                }
                                else
                                {
                                    SetUIBtnStatus(sender, 10, 0);
                                }
                            }
                        }
                    }
                }
                else if (img.Tag as string == "Play")
                {
                    // Play takes its flag from directRecordPage: 29 for Page_Voltage, 31 for
                    // Page_FanSpeed and 33 for Page_Temperature. A set flag keeps pauls_down.bmp,
                    // a clear one gives play_default.bmp, and any other page value changes
                    // nothing.
                    if (directRecordPage == RecordItem.Page_Voltage)
                    {
                        if (!bPressStatus[29])
                            SetUIBtnStatus(sender, 3, 0);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                    {
                        // For the fan page, flag 31 decides between play_default.bmp and
                        // pauls_down.bmp.
                        if (!bPressStatus[31])
                            SetUIBtnStatus(sender, 3, 0);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }
                    else if (directRecordPage == RecordItem.Page_Temperature)
                    {
                        if (!bPressStatus[33])
                            SetUIBtnStatus(sender, 3, 0);
                        else
                            SetUIBtnStatus(sender, 4, 2);
                    }  
                }
                else if (img.Tag as string == "Stop")
                    SetUIBtnStatus(Btn_Stop, 5, 0);
                else if (img.Tag as string == "Close")
                {
                    // Stop resets Btn_Stop to stop_default.bmp and Close resets sender to
                    // close_default.png; neither has a disabled or down state on leave.
                    SetUIBtnStatus(sender, 0, 0);
                }
                else if (img.Tag as string == "3V")
                {
                    // Each live item has its own flag: 3V 1, 5V 2, 12V 3, VCore 4, CPUFan 5. For
                    // 3V with flag 1 set, the image becomes tick_down.png in the Setting folder;
                    // with it clear, tick_default.png.
                    iStatus = bPressStatus[1] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "5V")
                {
                    // 5V reads flag 2. These voltage and CPUFan branches have no SystemInfor
                    // check, so they are always redrawn.
                    iStatus = bPressStatus[2] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "12V")
                {
                    iStatus = bPressStatus[3] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "VCore")
                {
                    iStatus = bPressStatus[4] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "CPUFan")
                {
                    iStatus = bPressStatus[5] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "CPUFan2")
                {
                    // CPUFan2 and Sys1 to Sys8 take flags 6 to 14 and the same SystemInfor codes
                    // 60 to 68 used on enter. An empty query result skips the reset, so entries
                    // that never lit up are not redrawn.
                    if (sMB.SystemInfor(60, 0) != "")
                    {
                        iStatus = bPressStatus[6] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys1")
                {
                    if (sMB.SystemInfor(61, 0) != "")
                    {
                        iStatus = bPressStatus[7] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys2")
                {
                    if (sMB.SystemInfor(62, 0) != "")
                    {
                        iStatus = bPressStatus[8] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys3")
                {
                    if (sMB.SystemInfor(63, 0) != "")
                    {
                        iStatus = bPressStatus[9] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys4")
                {
                    if (sMB.SystemInfor(64, 0) != "")
                    {
                        // Sys4 pairs flag 10 with code 64: the flag is the code minus 54 across
                        // the fan and system entries (60 to 6, 68 to 14).
                        iStatus = bPressStatus[10] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys5")
                {
                    if (sMB.SystemInfor(65, 0) != "")
                    {
                        iStatus = bPressStatus[11] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys6")
                {
                    if (sMB.SystemInfor(66, 0) != "")
                    {
                        iStatus = bPressStatus[12] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys7")
                {
                    if (sMB.SystemInfor(67, 0) != "")
                    {
                        iStatus = bPressStatus[13] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "Sys8")
                {
                    if (sMB.SystemInfor(68, 0) != "")
                    {
                        iStatus = bPressStatus[14] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "CPUTemp")
                {
                    // Temperature flags start at 16, leaving index 15 unused here: CPUTemp 16,
                    // CPUTemp2 17, SYSTemp 18, NBTemp 19, SYSTemp2 to SYSTemp10 20 to 28. The
                    // flags follow tag order while the codes do not, so CPUTemp2 has flag 17 but
                    // code 93.
                    if (sMB.SystemInfor(81, 0) != "")
                    {
                        iStatus = bPressStatus[16] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "CPUTemp2")
                {
                    if (sMB.SystemInfor(93, 0) != "")
                    {
                        iStatus = bPressStatus[17] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp")
                {
                    if (sMB.SystemInfor(82, 0) != "")
                    {
                        iStatus = bPressStatus[18] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "NBTemp")
                {
                    if (sMB.SystemInfor(83, 0) != "")
                    {
                        // NBTemp is the only temperature entry with that prefix; it takes flag 19
                        // and code 83.
                        iStatus = bPressStatus[19] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp2")
                {
                    if (sMB.SystemInfor(84, 0) != "")
                    {
                        iStatus = bPressStatus[20] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp3")
                {
                    if (sMB.SystemInfor(85, 0) != "")
                    {
                        iStatus = bPressStatus[21] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp4")
                {
                    if (sMB.SystemInfor(86, 0) != "")
                    {
                        iStatus = bPressStatus[22] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp5")
                {
                    if (sMB.SystemInfor(87, 0) != "")
                    {
                        iStatus = bPressStatus[23] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp6")
                {
                    if (sMB.SystemInfor(88, 0) != "")
                    {
                        iStatus = bPressStatus[24] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp7")
                {
                    if (sMB.SystemInfor(89, 0) != "")
                    {
                        iStatus = bPressStatus[25] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp8")
                {
                    if (sMB.SystemInfor(90, 0) != "")
                    {
                        iStatus = bPressStatus[26] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp9")
                {
                    if (sMB.SystemInfor(91, 0) != "")
                    {
                        iStatus = bPressStatus[27] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "SYSTemp10")
                {
                    if (sMB.SystemInfor(92, 0) != "")
                    {
                        iStatus = bPressStatus[28] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_3V")
                {
                    // History flags are the live flags plus 38. For example, history_3V 39 is 1 +
                    // 38 and history_SYSTemp10 66 is 28 + 38, and index 53 is skipped just as 15
                    // is. Any new entry has to keep both ranges aligned for this offset to hold.
                    iStatus = bPressStatus[39] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "history_5V")
                {
                    iStatus = bPressStatus[40] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "history_12V")
                {
                    iStatus = bPressStatus[41] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "history_VCore")
                {
                    iStatus = bPressStatus[42] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "history_CPUFan")
                {
                    // history_CPUFan uses flag 43 (5 + 38) and, like the live CPUFan, no
                    // SystemInfor check.
                    iStatus = bPressStatus[43] ? 2 : 0;
                    SetUIBtnStatus(sender, 2, iStatus);
                }
                else if (img.Tag as string == "history_CPUFan2")
                {
                    if (sMB.SystemInfor(60, 0) != "")
                    {
                        // history_CPUFan2 pairs flag 44 with code 60, so it is redrawn only when
                        // that query is non-empty.
                        iStatus = bPressStatus[44] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys1")
                {
                    if (sMB.SystemInfor(61, 0) != "")
                    {
                        iStatus = bPressStatus[45] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys2")
                {
                    if (sMB.SystemInfor(62, 0) != "")
                    {
                        iStatus = bPressStatus[46] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys3")
                {
                    if (sMB.SystemInfor(63, 0) != "")
                    {
                        iStatus = bPressStatus[47] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys4")
                {
                    if (sMB.SystemInfor(64, 0) != "")
                    {
                        iStatus = bPressStatus[48] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys5")
                {
                    if (sMB.SystemInfor(65, 0) != "")
                    {
                        iStatus = bPressStatus[49] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys6")
                {
                    if (sMB.SystemInfor(66, 0) != "")
                    {
                        iStatus = bPressStatus[50] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys7")
                {
                    if (sMB.SystemInfor(67, 0) != "")
                    {
                        iStatus = bPressStatus[51] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_Sys8")
                {
                    if (sMB.SystemInfor(68, 0) != "")
                    {
                        iStatus = bPressStatus[52] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_CPUTemp")
                {
                    if (sMB.SystemInfor(81, 0) != "")
                    {
                        // history_CPUTemp uses flag 54, which is 16 + 38, with code 81.
                        iStatus = bPressStatus[54] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_CPUTemp2")
                {
                    if (sMB.SystemInfor(93, 0) != "")
                    {
                        iStatus = bPressStatus[55] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp")
                {
                    if (sMB.SystemInfor(82, 0) != "")
                    {
                        iStatus = bPressStatus[56] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_NBTemp")
                {
                    if (sMB.SystemInfor(83, 0) != "")
                    {
                        iStatus = bPressStatus[57] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp2")
                {
                    if (sMB.SystemInfor(84, 0) != "")
                    {
                        iStatus = bPressStatus[58] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp3")
                {
                    if (sMB.SystemInfor(85, 0) != "")
                    {
                        // history_SYSTemp3 reads flag 59 (21 + 38) and code 85, the same code as
                        // the live SYSTemp3.
                        iStatus = bPressStatus[59] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp4")
                {
                    if (sMB.SystemInfor(86, 0) != "")
                    {
                        iStatus = bPressStatus[60] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp5")
                {
                    if (sMB.SystemInfor(87, 0) != "")
                    {
                        iStatus = bPressStatus[61] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp6")
                {
                    if (sMB.SystemInfor(88, 0) != "")
                    {
                        iStatus = bPressStatus[62] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp7")
                {
                    if (sMB.SystemInfor(89, 0) != "")
                    {
                        iStatus = bPressStatus[63] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp8")
                {
                    if (sMB.SystemInfor(90, 0) != "")
                    {
                        iStatus = bPressStatus[64] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp9")
                {
                    if (sMB.SystemInfor(91, 0) != "")
                    {
                        iStatus = bPressStatus[65] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
                else if (img.Tag as string == "history_SYSTemp10")
                {
                    if (sMB.SystemInfor(92, 0) != "")
                    {
                        // The final history flag, 66, is the highest index read in this handler;
                        // flag 67 is read only as the gate on enter.
                        iStatus = bPressStatus[66] ? 2 : 0;
                        SetUIBtnStatus(sender, 2, iStatus);
                    }
                }
            }
        }
        
        /// <summary>
        /// Maps a button index and a state index to an image file, then updates the image's Source
        /// and IsEnabled. The sender must be an Image; for anything else img is null and the
        /// IsEnabled or Source assignment throws. The path is built from the sPath field, a folder,
        /// a backslash, the name, an underscore, the state suffix and the extension.
        /// </summary>
        private void SetUIBtnStatus(object sender,int iButton, int iStatus)
        {
            // sButton and sStatus start empty and are filled only by the switch cases below.
            string sButton = "";
            string sStatus = "";
            // These defaults serve button 0: the Information folder and .png. Every other listed
            // button overrides the folder, and buttons 3, 4 and 5 also switch the extension to
            // .bmp.
            string sPagePath = "Information";
            string sStyle = ".png";
            // The cast is made once, and img is used after both switches.
            Image img = sender as Image;

            // Button indices: 0 close, 1 button in Advanced, and in Setting 2 tick, 3 play, 4
            // pauls, 5 stop, 6 record, 7 clear, 8 home, 9 left, 10 right.
            switch (iButton)
            {
                case 0:
                    sButton = "close";
                    break;
                // Index 1 is the only one using the Advanced folder; the tab labels' paired images
                // go through it.
                case 1:
                    sButton = "button";
                    sPagePath = "Advanced";
                    break;
                // Index 2 draws every sensor tick image, live and history alike, so one file set
                // serves them all.
                case 2:
                    sButton = "tick";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                // Play, pauls and stop are the .bmp images; the other indices use .png.
                case 3:
                    sButton = "play";
                    sPagePath = "Setting";
                    sStyle = ".bmp";
                    break;
                case 4:
                    sButton = "pauls";
                    sPagePath = "Setting";
                    sStyle = ".bmp";
                    break;
                case 5:
                    sButton = "stop";
                    sPagePath = "Setting";
                    sStyle = ".bmp";
                    break;
                case 6:
                    sButton = "record";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                case 7:
                    sButton = "clear";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                case 8:
                    sButton = "home";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                case 9:
                    sButton = "left";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                case 10:
                    sButton = "right";
                    sPagePath = "Setting";
                    sStyle = ".png";
                    break;
                default:
                    break;
            }
            // State indices become file suffixes: 0 default, 1 over, 2 down, 3 disable. Only state
            // 3 sets IsEnabled to false; states 0, 1 and 2 set it back to true, so a disabled
            // button is re-enabled only by a call with one of those states.
            switch (iStatus)
            {
                case 0:
                    sStatus = "default";
                    img.IsEnabled = true;
                    break;
                case 1:
                    sStatus = "over";
                    img.IsEnabled = true;
                    break;
                case 2:
                    sStatus = "down";
                    img.IsEnabled = true;
                    break;
                case 3:
                    sStatus = "disable";
                    // A disabled Image stops taking mouse input in WPF, so the handlers here no
                    // longer run for it until another call re-enables it.
                    img.IsEnabled = false;
                    break;
                default:
                    break;
            }

            ImageSource newImageSource = new BitmapImage(new Uri("Pack://application:,,," + sPath + sPagePath + @"\" + sButton + "_" + sStatus + sStyle));

            // The new source replaces the old one at once; nothing keeps the previous image for
            // later restoring.
            img.Source = newImageSource;           
        }
        
        /// <summary>
        /// Lets a left press anywhere on the window move it. The handler computes the screen point
        /// of the press in physical pixels and sends the window a title-bar click at that point.
        /// </summary>
        void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mouse capture is released before the message is sent, so the non-client press can
            // start the system move loop.
            base.OnMouseLeftButtonDown(e);
            ReleaseCapture();
            // The position is relative to this window in device-independent units, so Left and Top
            // are added after scaling to get a screen point.
            Point p = e.GetPosition(this);
            // The scale comes from the user's AppliedDPI registry value. Example: Left 200, click
            // X 50 and DPI 144 give MulDiv(200, 144, 96) = 300 and MulDiv(50, 144, 96) = 75, so
            // the x coordinate sent is 375.
            int iDipi = CRegistry.GetRegDWORD(@"Control Panel\Desktop\WindowMetrics", "AppliedDPI", 0, Microsoft.Win32.RegistryHive.CurrentUser, false);

            // Left and Top are truncated to int before scaling, so fractional window positions
            // lose up to one unit before MulDiv multiplies and divides.
            int iSetX = MulDiv((int)Left, iDipi, 96);
            int iSetY = MulDiv((int)Top, iDipi, 96);
            int iPx = MulDiv((int)p.X, iDipi, 96);
            int iPy = MulDiv((int)p.Y, iDipi, 96);

            // hwndSource must already be set by MainWindow_SourceInitialized. Message 0x00A1 is
            // WM_NCLBUTTONDOWN and wParam 2 is HTCAPTION, so Windows treats the press as a press
            // on the title bar and moves the window with the pointer.
            SendMessage(hwndSource.Handle, 0x00A1, 2, MakeLParam(iSetX + iPx, iSetY + iPy));
        }

        /// <summary>
        /// Runs when the window's Win32 handle exists, the first point at which PresentationSource
        /// can return an HwndSource. It stores that source for the drag handler and installs
        /// WndProc as a message hook.
        /// </summary>
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            // The sender is expected to be this window; any other source gives a null HwndSource,
            // and AddHook then throws.
            hwndSource = PresentationSource.FromVisual(sender as System.Windows.Media.Visual) as HwndSource;
            hwndSource.AddHook(WndProc);
        }

        /// <summary>
        /// Returns IntPtr.Zero without setting handled, so every message continues on to WPF's
        /// normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
    }
}
