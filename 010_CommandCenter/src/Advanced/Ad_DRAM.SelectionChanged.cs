/*
 * Handles every timing combobox in the DRAM window through one SelectionChanged handler that
 * branches on the sending combobox's Name. Picking a channel reloads the whole panel: the channel
 * text becomes a code in CurrentSetting[0], each timing's board reading goes to a label and its
 * stored value positions a combobox, the parsed values land in CurrentSetting, and then the
 * setting file is loaded or saved and CurrentSetting is copied into ApplySetting. Picking a single
 * timing only normalises its text and writes one CurrentSetting slot. Every path ends by enabling
 * or disabling Apply from the shared bPressStatus field.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO.Ports;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_DRAM.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_DRAM : Window
    {
        #region --- SetBox_SelectionChange() ---
        /// <summary>
        /// Shared handler for the channel combobox and every timing combobox. The first branch, for
        /// Channel_combobox, is a full reload; each later else-if matches exactly one combobox name
        /// and fills one CurrentSetting slot. A combobox whose name matches no branch still reaches
        /// the Apply-button update at the end, using whatever bPressStatus already held from an
        /// earlier call.
        /// </summary>
        private void combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The sender must be a ComboBox; the direct cast throws InvalidCastException for any
            // other control wired to this handler.
            System.Windows.Controls.ComboBox CurrentBox = (System.Windows.Controls.ComboBox)sender;

            // SelectedItem is cast to ComboBoxItem, so the items must be declared as ComboBoxItem
            // elements rather than bound data objects, or the cast throws.
            ComboBoxItem ComboBoxSelect = (ComboBoxItem)CurrentBox.SelectedItem;
            // SelectedItem is null when the selection is cleared, for example when SelectedIndex
            // becomes -1. Returning here leaves CurrentSetting, the labels and the Apply button as
            // they were.
            if (ComboBoxSelect == null) return;

            // The item text drives every branch below: channel letters such as "B" or "All", the
            // m_Auto resource string, or timing text such as "2T". Content must be non-null,
            // because calling ToString on a null Content throws.
            string ComboBoxContent = ComboBoxSelect.Content.ToString();

            //Combobox內容轉int32
            Int32 iSelect;//清單內容 
            // iValue is only the out target of the many int.TryParse calls and is overwritten by
            // each one. iSelect holds a combobox index computed from a list position. Both start
            // at 0, and neither keeps meaning from one branch to the next.
            Int32 iValue;//目前BIOS設定
            iSelect = 0;
            iValue = 0;

            // Channel change. Only this branch queries the board and the setting file. All later
            // branches touch nothing but one CurrentSetting slot and the Apply button.
            if (((System.Windows.Controls.ComboBox)sender).Name.Equals("Channel_combobox"))//改變Channel,更新主記憶體時序Value/Select /Max Value
            {
                // On SkyLake-X and Cascade Lake-X CPUs the letters A to D become codes 1 to 4. Any
                // other text, such as "All", becomes 5. The code in CurrentSetting[0] later
                // selects the setting file through CheckSetValueFile and LoadSetValue.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    if (ComboBoxContent.Equals("A"))
                        CurrentSetting[0] = 1;
                    else if (ComboBoxContent.Equals("B"))
                        CurrentSetting[0] = 2;
                    else if (ComboBoxContent.Equals("C"))
                        CurrentSetting[0] = 3;
                    else if (ComboBoxContent.Equals("D"))
                        CurrentSetting[0] = 4;
                    else
                        CurrentSetting[0] = 5;
                }
                else
                {
                    // Other CPUs: the board-name query picks the mapping. This block runs only
                    // when that query returns exactly "X299".
                    if (sMB.SystemInfor(101, 0) == "X299")
                    {
                        // On X299, "B" and "D" both map to code 1 and "All" maps to 4. Every other
                        // text, for example "A" or "C", maps to 0, so two letters can share one
                        // channel code.
                        if (ComboBoxContent.Equals("B") || ComboBoxContent.Equals("D"))
                            CurrentSetting[0] = 1;
                        else if (ComboBoxContent.Equals("All"))
                            CurrentSetting[0] = 4;
                        else CurrentSetting[0] = 0;
                    }
                    else //X99 
                    {
                        // On any board other than X299, "B" gives 1, "AB" gives 4, and everything
                        // else, including "A", gives 0. The codes available for non-X CPUs are
                        // therefore 0, 1 and 4.
                        if (ComboBoxContent.Equals("B"))
                            CurrentSetting[0] = 1;
                        else if (ComboBoxContent.Equals("AB"))
                            CurrentSetting[0] = 4;
                        else CurrentSetting[0] = 0;
                    }
                }

                #region -- CHANGE CHANNEL A/B/All -> CurrentSetting[0] --
                // A channel switch alone is not a pending edit. bPressStatus starts false so that
                // the Apply button ends disabled unless something sets the flag again during the
                // reload.
                bPressStatus = false;
                // sChannel keeps the raw selected text. Each read below passes
                // sChannel.Equals("All") or sChannel.Equals("AB") to GetSetTimingValue, so the
                // flag is true only for an exact, case-sensitive match.
                sChannel = ComboBoxContent;
                // setValue is reset to "0" before any read. When CheckSetValueFile asks for board
                // values, every GetSetTimingValue call is skipped, so each block sees this "0".
                // Each combobox then goes to index 0 and each CurrentSetting slot parses to 0.
                setValue = "0";                
                bool needGetTimingValueFromBoard = false;
                Label controlLabel;
                System.Windows.Controls.ComboBox controlComboBox;
                
                // The wait cursor covers the long run of board reads below. It is cleared again
                // only at the end of this branch, after SetStaticValue.
                Mouse.OverrideCursor = Cursors.Wait;//Process Busy.


                // Chooses the first-tier timing set. The first block runs for every CPU whose
                // CPU_Name lacks "SkyLake", and for SkyLake-X and Cascade Lake-X. The else block
                // runs only for other SkyLake parts. Only the first block reads the tCCD family
                // (ids 21 to 24), and it passes "All" as its all-channels text.
                if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") == false
                    || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X")
                    || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    // iChannel is the channel argument for every GetTimingValue and
                    // GetSetTimingValue call that follows, including the second-tier timings
                    // further down.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || 
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    {
                        // For codes 1 to 4 the channel argument equals the code itself. For code
                        // 5, the "All" case, it is parsed from timingrange.csChannel[0]. If that
                        // text is not an integer, the fallback converts whatever the sValue field
                        // last held instead.
                        if (CurrentSetting[0] > 4)
                            iChannel = (int)(int.TryParse(timingrange.csChannel[0], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                        else
                            iChannel = CurrentSetting[0];
                    }
                    else
                        iChannel = CurrentSetting[0];

                    #region === 上半部,UI顯示由下而上,先處理後執行 ===
                    //-- Channel --
                    controlLabel = this.FindName("Channel_value") as System.Windows.Controls.Label;
                    // The label shows the raw selection text, such as "All", not the numeric code
                    // stored in CurrentSetting[0].
                    controlLabel.Content = sChannel;

                    // CheckSetValueFile is keyed by the channel code and steers the whole reload.
                    // True leaves setValue at "0" for every timing and later calls LoadSetValue.
                    // False reads each stored value and later calls SaveSetValue. Here it gets
                    // CurrentSetting[0], which for code 5 differs from iChannel.
                    needGetTimingValueFromBoard = CheckSetValueFile(CurrentSetting[0]);

                    // Every timing block follows one pattern. The first argument is a timing id
                    // that equals the CurrentSetting slot written at the end of the block (here
                    // 1). GetTimingValue fills the read-only label, and GetSetTimingValue,
                    // consulted only when board values are not requested, positions the combobox.
                    sValue = sMB.GetTimingValue(1, iChannel); //取得相對應的CommandRate (定值)
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(1, iChannel, sChannel.Equals("All"));//取得相對應的CommandRate (磁碟)

                    //-- Command Rate --
                    controlLabel = this.FindName("CommandRate_value") as System.Windows.Controls.Label;
                    // The label shows the reading returned for this channel. The combobox below
                    // shows the chosen setting, so the two can differ.
                    controlLabel.Content = sValue;//定值

                    // The FindName lookups are repeated per block instead of cached. The locals
                    // controlLabel and controlComboBox are simply reused for each timing.
                    controlComboBox = this.FindName("CommandRate_combobox") as System.Windows.Controls.ComboBox;
                    // Combobox index 0 pairs with the value "0", the same value the per-timing
                    // branches store when the user picks the m_Auto entry. If this handler is also
                    // attached to these comboboxes, setting SelectedIndex re-enters it for that
                    // combobox. The CurrentSetting assignment follows the selection, so the value
                    // parsed here is the one kept.
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        // List position plus one gives the combobox index, because index 0 is
                        // taken by the "0" entry. A value at list position 0 selects index 1, and
                        // one at position 2 selects index 3.
                        iSelect = timingrange.csCommandRate.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }

                    CurrentSetting[1] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- tCL --       
                    sValue = sMB.GetTimingValue(2, iChannel); //取得相對應的CL (定值)
                    // tCL uses id 2 and slot 2. The board reading replaces sValue, so sValue
                    // always holds the value of the block currently running.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(2, iChannel, sChannel.Equals("All"));//取得相對應的CL (磁碟)

                    // FindName searches the window's XAML name scope. If no element carries that
                    // name, or it is not a Label, the as-cast yields null and the next assignment
                    // throws NullReferenceException.
                    controlLabel = this.FindName("tCL_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值           

                    controlComboBox = this.FindName("tCL_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        // cstCL lists the tCL choices. For example, a stored "16" at list position
                        // 8 selects combobox index 9.
                        iSelect = timingrange.cstCL.IndexOf(setValue) + 1;//磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // From tCL onward in this block, a setValue that fails TryParse falls back to
                    // converting the board reading in sValue. Command Rate above instead falls
                    // back to setValue itself.
                    CurrentSetting[2] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRCD --
                    sValue = sMB.GetTimingValue(3, iChannel); //取得相對應的RCD (定值)
                    // tRCD uses id 3. Ids 4 and 5 (tRCDRD and tRCDWR) are never read in this
                    // reload; their slots are written only by their own combobox branches further
                    // down.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(3, iChannel, sChannel.Equals("All"));//取得相對應的RCD (磁碟)

                    controlLabel = this.FindName("tRCD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRCD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRCD.IndexOf(setValue) + 1;//磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 3 now holds the parsed tRCD. With board values requested this is 0,
                    // because setValue stayed "0".
                    CurrentSetting[3] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRP --
                    sValue = sMB.GetTimingValue(6, iChannel); //取得相對應的RP (定值)
                    // tRP, id 6, follows id 3 directly because slots 4 and 5 are not reloaded.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(6, iChannel, sChannel.Equals("All"));//取得相對應的RP (磁碟)

                    controlLabel = this.FindName("tRP_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRP_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRP.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // A tRP stored as "15" at position 5 of csTRP selects index 6 and stores 15 in
                    // slot 6.
                    CurrentSetting[6] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRAS --
                    sValue = sMB.GetTimingValue(7, iChannel); //取得相對應的RAS (定值)
                    // tRAS uses id 7 and slot 7. Its list is csTRAS, separate from the other
                    // timings, so each combobox index comes from its own list.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(7, iChannel, sChannel.Equals("All"));//取得相對應的RAS (磁碟) 

                    controlLabel = this.FindName("tRAS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRAS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRAS.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 7 keeps the parsed tRAS, or the truncated board value when setValue
                    // does not parse.
                    CurrentSetting[7] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRFC --
                    sValue = sMB.GetTimingValue(8, iChannel); //取得相對應的RFC (定值)
                    // tRFC uses id 8. Values here can run to three digits, for example "350", and
                    // parse the same way into slot 8.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(8, iChannel, sChannel.Equals("All"));//取得相對應的RFC (磁碟) 

                    controlLabel = this.FindName("tRFC_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRFC_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        // The csTRFC position plus one locates "350" among the tRFC items, with
                        // index 0 again reserved for 0.
                        iSelect = timingrange.csTRFC.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[8] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tWR --
                    sValue = sMB.GetTimingValue(9, iChannel); //取得相對應的tWR (定值)
                    // tWR uses id 9 and slot 9.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(9, iChannel, sChannel.Equals("All"));//取得相對應的tWR (磁碟) 

                    controlLabel = this.FindName("tWR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tWR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        // csTWR provides the positions for the tWR combobox. A value at position 0
                        // therefore selects index 1.
                        iSelect = timingrange.csTWR.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[9] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tWTR --
                    sValue = sMB.GetTimingValue(10, iChannel); //取得相對應的tWTR (定值)
                    // tWTR uses id 10 and slot 10.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(10, iChannel, sChannel.Equals("All"));//取得相對應的tWTR (磁碟) 

                    controlLabel = this.FindName("tWTR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tWTR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWTR.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 10 is written even when the combobox stayed at index 0, because the
                    // assignment does not depend on the selection.
                    CurrentSetting[10] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tWTR_L --
                    sValue = sMB.GetTimingValue(11, iChannel); //取得相對應的tWTR_L (定值)
                    // tWTR_L uses id 11. This block reads it unconditionally, while the SkyLake
                    // block below reads it only when MOTHERBOARD_VARIABLE.bDDR4 is set.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(11, iChannel, sChannel.Equals("All"));//取得相對應的tWTR_L (磁碟) 

                    controlLabel = this.FindName("tWTR_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tWTR_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWTR_L.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 11 is always refreshed in this block, so it never carries a value over
                    // from the previous channel.
                    CurrentSetting[11] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRRD --
                    sValue = sMB.GetTimingValue(12, iChannel); //取得相對應的tRRD (定值)
                    // tRRD uses id 12 and slot 12.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(12, iChannel, sChannel.Equals("All"));//取得相對應的tRRD (磁碟) 

                    controlLabel = this.FindName("tRRD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRRD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRRD.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // With setValue "0" the combobox sits at index 0 and slot 12 becomes 0.
                    CurrentSetting[12] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tRRD_L --
                    sValue = sMB.GetTimingValue(13, iChannel); //取得相對應的tRRD_L(定值)
                    // tRRD_L uses id 13 and slot 13. Like tWTR_L, it is read unconditionally here.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(13, iChannel, sChannel.Equals("All"));//取得相對應的tRRD_L (磁碟) 

                    controlLabel = this.FindName("tRRD_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRRD_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRRD_L.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[13] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- RTP --
                    sValue = sMB.GetTimingValue(14, iChannel); //取得相對應的RTP (定值)
                    // tRTP uses id 14. Its label and combobox are named tRTP_* even though the
                    // read is labelled RTP.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(14, iChannel, sChannel.Equals("All"));//取得相對應的RTP (磁碟) 

                    controlLabel = this.FindName("tRTP_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRTP_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRTP.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[14] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tFAW --
                    sValue = sMB.GetTimingValue(15, iChannel); //取得相對應的tFAW (定值)
                    // tFAW uses id 15. Id 16 is never read, and no branch in this handler writes
                    // slot 16.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(15, iChannel, sChannel.Equals("All"));//取得相對應的tFAW (磁碟) 

                    controlLabel = this.FindName("tFAW_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tFAW_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTFAW.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    // Slot 15 keeps the parsed tFAW.
                    CurrentSetting[15] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCWL --
                    sValue = sMB.GetTimingValue(17, iChannel); //取得相對應的tCWL (定值)
                    // tCWL uses id 17 and its choices come from cstCWL.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(17, iChannel, sChannel.Equals("All"));//取得相對應的tCWL (磁碟) 

                    controlLabel = this.FindName("tCWL_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCWL_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCWL.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    CurrentSetting[17] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCKE --
                    sValue = sMB.GetTimingValue(18, iChannel); //取得相對應的tCKE (定值)
                    // tCKE uses id 18. Ids 19 and 20 (tRTL and tXP) are skipped in this reload;
                    // only their combobox branches write slots 19 and 20.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(18, iChannel, sChannel.Equals("All"));//取得相對應的tCKE (磁碟) 

                    controlLabel = this.FindName("tCKE_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCKE_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCKE.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    // Slot 18 ends the run of timings shared with SkyLake; the tCCD family that
                    // follows appears only here.
                    CurrentSetting[18] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCCD --
                    sValue = sMB.GetTimingValue(21, iChannel); //取得相對應的tCCD (定值)
                    // The tCCD family, ids 21 to 24, appears only in this block. SkyLake parts
                    // never refresh these labels, comboboxes or slots in a reload.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(21, iChannel, sChannel.Equals("All"));//取得相對應的tCCD (磁碟) 

                    controlLabel = this.FindName("tCCD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCCD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCCD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    CurrentSetting[21] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCCD_L --
                    sValue = sMB.GetTimingValue(22, iChannel); //取得相對應的tCCD_L (定值)
                    // tCCD_L uses id 22 and slot 22.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(22, iChannel, sChannel.Equals("All"));//取得相對應的tCCD_L (磁碟) 

                    controlLabel = this.FindName("tCCD_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCCD_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCCD_L.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    CurrentSetting[22] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCCD_WR --
                    sValue = sMB.GetTimingValue(23, iChannel); //取得相對應的tCCD_WR (定值)
                    // tCCD_WR uses id 23 and slot 23.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(23, iChannel, sChannel.Equals("All"));//取得相對應的tCCD_WR (磁碟) 

                    controlLabel = this.FindName("tCCD_WR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCCD_WR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCCD_WR.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[23] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    //-- tCCD_WR_L --
                    sValue = sMB.GetTimingValue(24, iChannel); //取得相對應的tCCD_WR_L (定值)
                    // tCCD_WR_L uses id 24, the last first-tier timing in this block.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(24, iChannel, sChannel.Equals("All"));//取得相對應的tCCD_WR_L (磁碟) 

                    controlLabel = this.FindName("tCCD_WR_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCCD_WR_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCCD_WR_L.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 24 is the highest first-tier slot. The second-tier timings below use
                    // slots from 49 upward.
                    CurrentSetting[24] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                    #endregion === 上半部,UI顯示由下而上,先處理後執行 ===
                }
                else
                {
                    // Plain SkyLake parts reach this block only after the non-X mapping above, so
                    // iChannel is 0, 1 or 4, and it equals CurrentSetting[0].
                    iChannel = CurrentSetting[0];
                    //SkyLake 無CCD
                    #region === 上半部,UI顯示由下而上,先處理後執行 ===

                    //-- Channel --
                    controlLabel = this.FindName("Channel_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sChannel;

                    // CheckSetValueFile gets iChannel here. Because iChannel equals
                    // CurrentSetting[0] in this block, the file choice and the board reads use the
                    // same code.
                    needGetTimingValueFromBoard = CheckSetValueFile(iChannel);


                    //-- Command Rate --
                    sValue = sMB.GetTimingValue(1, iChannel);
                    // In this block the all-channels flag compares with "AB", the text the
                    // non-X299 mapping turns into code 4.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(1, iChannel, sChannel.Equals("AB"));
                    controlLabel = this.FindName("CommandRate_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;

                    controlComboBox = this.FindName("CommandRate_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csCommandRate.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Unlike most of the first block, every slot here falls back to converting
                    // setValue itself when TryParse fails, not the board reading.
                    CurrentSetting[1] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- CL(CAS Latency) --     
                    sValue = sMB.GetTimingValue(2, iChannel);
                    // tCL uses id 2, exactly as in the first block, so the id-to-slot numbering is
                    // shared by both CPU families.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(2, iChannel, sChannel.Equals("AB"));
                    controlLabel = this.FindName("tCL_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值           

                    controlComboBox = this.FindName("tCL_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCL.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // For example, setValue "18" parses directly to 18. "18.0" also gives 18,
                    // because a zero fraction is accepted.
                    CurrentSetting[2] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- RCD(RAS-to-CAS)(Delay) --
                    sValue = sMB.GetTimingValue(3, iChannel);
                    // tRCD uses id 3. Ids 4 and 5 are skipped here as well.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(3, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRCD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRCD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRCD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 3 is refreshed before tRP; the order of the blocks does not affect any
                    // slot, since each block writes only its own.
                    CurrentSetting[3] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- RP(RAS(Row Address Strobe) Precharge Time) --
                    sValue = sMB.GetTimingValue(6, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(6, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRP_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRP_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRP.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[6] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- RAS (Row Address Strobe Signal) --
                    sValue = sMB.GetTimingValue(7, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(7, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRAS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRAS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRAS.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[7] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- RFC (Row Refresh Cycle Time) --
                    sValue = sMB.GetTimingValue(8, iChannel);
                    // tRFC uses id 8. The board reading still goes to the label even when the
                    // stored value is skipped.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(8, iChannel, sChannel.Equals("AB"));


                    controlLabel = this.FindName("tRFC_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRFC_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRFC.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 8 gets 0 whenever board values were requested, because setValue stayed
                    // "0".
                    CurrentSetting[8] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- WR= tWL(Write Latency)+BL(Burst Length)/2+ tWR(Write Recovery) --
                    sValue = sMB.GetTimingValue(9, iChannel);
                    // tWR uses id 9 and slot 9.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(9, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tWR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[9] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- WTR= tCWL+CSL+ tWTR --
                    sValue = sMB.GetTimingValue(10, iChannel);
                    // tWTR uses id 10 and slot 10.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(10, iChannel, sChannel.Equals("AB"));
                    controlLabel = this.FindName("tWTR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tWTR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWTR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[10] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- tWTR_L --
                    if (MOTHERBOARD_VARIABLE.bDDR4)
                    {
                        // tWTR_L is read only when bDDR4 is set. Otherwise its label, combobox and
                        // CurrentSetting[11] keep what they held before this reload, and the copy
                        // into ApplySetting carries that older value along.
                        sValue = sMB.GetTimingValue(11, iChannel);
                        if(needGetTimingValueFromBoard == false)
                            setValue = sMB.GetSetTimingValue(11, iChannel, sChannel.Equals("AB"));

                        controlLabel = this.FindName("tWTR_L_value") as System.Windows.Controls.Label;
                        controlLabel.Content = sValue;//定值

                        controlComboBox = this.FindName("tWTR_L_combobox") as System.Windows.Controls.ComboBox;
                        if (setValue.Equals("0"))
                            controlComboBox.SelectedIndex = 0;
                        else
                        {
                            iSelect = timingrange.csTWTR_L.IndexOf(setValue) + 1; //磁碟讀回來的值
                            if (iSelect > -1)
                                controlComboBox.SelectedIndex = iSelect;
                        }
                        // Slot 11 changes only inside this bDDR4 block.
                        CurrentSetting[11] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));
                    }
                    //-- tRRD --
                    sValue = sMB.GetTimingValue(12, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(12, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRRD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRRD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRRD.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[12] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    // tRRD_L likewise depends on bDDR4. Without it, slot 13 is left untouched by
                    // the reload.
                    if (MOTHERBOARD_VARIABLE.bDDR4)
                    {
                        //-- tRRD_L --                        
                        sValue = sMB.GetTimingValue(13, iChannel);
                        if(needGetTimingValueFromBoard == false)
                            setValue = sMB.GetSetTimingValue(13, iChannel, sChannel.Equals("AB"));

                        controlLabel = this.FindName("tRRD_L_value") as System.Windows.Controls.Label;
                        controlLabel.Content = sValue;//定值

                        controlComboBox = this.FindName("tRRD_L_combobox") as System.Windows.Controls.ComboBox;
                        if (setValue.Equals("0"))
                            controlComboBox.SelectedIndex = 0;
                        else
                        {
                            iSelect = timingrange.csTRRD_L.IndexOf(setValue) + 1; //磁碟讀回來的值
                            if (iSelect > -1)
                                controlComboBox.SelectedIndex = iSelect;
                        }
                        // Slot 13 is written only here, and only when bDDR4 is set.
                        CurrentSetting[13] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));
                    }
                    //-- RTP --
                    sValue = sMB.GetTimingValue(14, iChannel);
                    // tRTP uses id 14 and slot 14.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(14, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRTP_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tRTP_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRTP.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // With setValue "9", slot 14 becomes 9 and the combobox moves to one past 9's
                    // position in csTRTP.
                    CurrentSetting[14] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- tFAW --
                    sValue = sMB.GetTimingValue(15, iChannel);
                    // tFAW uses id 15. As in the first block, id 16 is not read.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(15, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tFAW_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tFAW_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTFAW.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    CurrentSetting[15] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- tCWL =  Write Latency tWL+BL/2+tWR --
                    sValue = sMB.GetTimingValue(17, iChannel);
                    // tCWL uses id 17 and slot 17.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(17, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tCWL_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;//定值

                    controlComboBox = this.FindName("tCWL_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCWL.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;//磁碟讀回來的值
                    }
                    // Slot 17 is parsed from setValue only, never from the board reading.
                    CurrentSetting[17] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //-- tCKE(CKE Minimum Pulse Width) --
                    sValue = sMB.GetTimingValue(18, iChannel);
                    // tCKE uses id 18, the last first-tier timing for SkyLake. No tCCD ids follow
                    // in this block.
                    if(needGetTimingValueFromBoard == false) //需磁碟值
                        setValue = sMB.GetSetTimingValue(18, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tCKE_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tCKE_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.cstCKE.IndexOf(setValue) + 1; //磁碟讀回來的值
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 18 closes the SkyLake first-tier set. Slots 21 to 24 keep whatever they
                    // held before.
                    CurrentSetting[18] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));
                    #endregion === 上半部,UI顯示由下而上,先處理後執行 ===
                }

                #region === Skylake/x/Cascade Lake 的UI 顯示 ===
                // Second-tier timings. SkyLake-X and Cascade Lake-X read ids 49 to 52, 54 to 57,
                // 63 to 66 and 59 to 61 with "All" as the all-channels text. Every other CPU reads
                // ids 76 to 91 with "AB". needGetTimingValueFromBoard still comes from whichever
                // CheckSetValueFile call ran above.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    // tRDRDDR uses id 49 and slot 49. The same id-equals-slot rule holds for every
                    // block in this section.
                    sValue = sMB.GetTimingValue(49, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(49, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDRDDR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // As in the first block, an unparseable setValue falls back to the board
                    // reading in sValue for every slot on this CPU path.
                    CurrentSetting[49] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDRDDD uses id 50 and slot 50.
                    sValue = sMB.GetTimingValue(50, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(50, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDRDDD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[50] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDRDDS uses id 51 and slot 51.
                    sValue = sMB.GetTimingValue(51, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(51, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDRDDS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDS.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[51] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDRDDS_L uses id 52. Id 53 is not read, and no branch writes slot 53.
                    sValue = sMB.GetTimingValue(52, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(52, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDRDDS_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDS_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDS_L.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[52] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                    //--------
                    sValue = sMB.GetTimingValue(54, iChannel);
                    // tWRWRDR uses id 54 and slot 54. It starts the write-to-write group, ids 54
                    // to 57.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(54, iChannel, sChannel.Equals("All"));

                    controlLabel = this.FindName("tWRWRDR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[54] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tWRWRDD uses id 55 and slot 55.
                    sValue = sMB.GetTimingValue(55, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(55, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRWRDD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[55] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tWRWRDS uses id 56 and slot 56.
                    sValue = sMB.GetTimingValue(56, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(56, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRWRDS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDS.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[56] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tWRWRDS_L uses id 57. Id 58 is not read and slot 58 is never written here.
                    sValue = sMB.GetTimingValue(57, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(57, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRWRDS_L_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDS_L_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDS_L.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[57] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                    //-----------------------------

                    sValue = sMB.GetTimingValue(63, iChannel);
                    // The read-to-write group, ids 63 to 66, is read before the write-to-read
                    // group, ids 59 to 61. The order is not numeric, but each block still writes
                    // only its own slot.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(63, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDWRSR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRSR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRSR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[63] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDWRDR uses id 64 and slot 64.
                    sValue = sMB.GetTimingValue(64, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(64, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDWRDR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[64] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDWRDD uses id 65 and slot 65.
                    sValue = sMB.GetTimingValue(65, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(65, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDWRDD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[65] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tRDWRDS uses id 66, the highest id on this CPU path.
                    sValue = sMB.GetTimingValue(66, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(66, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tRDWRDS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDS.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[66] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                    //-------------------------
                    sValue = sMB.GetTimingValue(59, iChannel);
                    // tWRRDDR uses id 59, the first of the write-to-read group. Id 62 is never
                    // read.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(59, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRRDDR_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDR_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                    {
                        controlComboBox.SelectedIndex = 0;
                    }
                    else
                    {
                        iSelect = timingrange.csTWRRDDR.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[59] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                        
                    // tWRRDDD uses id 60 and slot 60.
                    sValue = sMB.GetTimingValue(60, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(60, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRRDDD_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDD_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRDDD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[60] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));

                    // tWRRDDS uses id 61, the last second-tier read for SkyLake-X and Cascade
                    // Lake-X.
                    sValue = sMB.GetTimingValue(61, iChannel);
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(61, iChannel, sChannel.Equals("All"));
                    controlLabel = this.FindName("tWRRDDS_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDS_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRDDS.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 61 closes this CPU path's second tier. Slots 76 to 91 keep their
                    // earlier contents.
                    CurrentSetting[61] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(sValue));
                }
                else
                {
                    //19  tRDRDSG  t WSR  2~63  - ( 0xA4-137414 )  R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(76, iChannel);
                    // Non-X CPUs read slots 76 to 91 in this order: 76 to 83, then 88 to 91, then
                    // 84 to 87. Each id again names its own slot, and every fallback converts
                    // setValue, not sValue.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(76, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDRDSG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDSG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDSG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // With setValue "4", slot 76 becomes 4 and the combobox moves to one past 4's
                    // position in csTRDRDSG.
                    CurrentSetting[76] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //20  tRDRDDG  t WSR  2~63  - ( 0xA8-137418 )  R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(77, iChannel);
                    // tRDRDDG uses id 77 and slot 77.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(77, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDRDDG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 77 is parsed from setValue. An unparseable value throws rather than
                    // falling back to the board reading.
                    CurrentSetting[77] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));


                    //21  tRDRDDR2   tWSR  2~63  - ( 0xAC-137422 )  R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(78, iChannel);
                    // tRDRDDR2 uses id 78. Its slot is also written by tRDRDDR_combobox on non-X
                    // CPUs.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(78, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDRDDR2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDR2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDR2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[78] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //22  tRDRDDD2   tWSR  2~63  - ( 0xB0-137426 )  R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(79, iChannel);
                    // tRDRDDD2 uses id 79. Its slot is also written by tRDRDDD_combobox on non-X
                    // CPUs.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(79, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDRDDD2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDRDDD2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDRDDD2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[79] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //23  tWRWRSG   tWSR  2~63  - ( 0xF8-139448 )  R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(80, iChannel);
                    // tWRWRSG uses id 80 and slot 80.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(80, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRWRSG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRSG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRSG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[80] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));


                    //24  tWRWRDG   tWSR  2~63  - ( 0xFC-139452 )  R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(81, iChannel);
                    // tWRWRDG uses id 81 and slot 81.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(81, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRWRDG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[81] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //25  tWRWRDR2   tWSR  2~63  - ( 0x100-139456 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(82, iChannel);
                    // tWRWRDR2 uses id 82. Its slot is shared with tWRWRDR_combobox on non-X CPUs.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(82, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRWRDR2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDR2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDR2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[82] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //26  tWRWRDD2   tWSR  2~63  - ( 0x104-139460 ) R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(83, iChannel);
                    // tWRWRDD2 uses id 83. After it, the reads jump to id 88.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(83, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRWRDD2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRWRDD2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRWRDD2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[83] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //27  tWRRDSG   tWSR  2~63  - ( 0x110-139468 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(88, iChannel);
                    // tWRRDSG uses id 88, the start of the write-to-read group on this path.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(88, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRRDSG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDSG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRDSG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[88] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));


                    //28  tWRRDDG   tWSR  2~63  - ( 0x114-139472 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(89, iChannel);
                    // tWRRDDG uses id 89 and slot 89.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(89, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRRDDG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRD.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[89] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //29  tWRRDDR2   tWSR  2~63  - ( 0x118-139476 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(90, iChannel);
                    // tWRRDDR2 uses id 90. Its slot is shared with tWRRDDR_combobox on non-X CPUs.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(90, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRRDDR2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDR2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRDDR2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[90] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //30  tWRRDDD2   tWSR  2~63  - ( 0x11C-139480 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(91, iChannel);
                    // tWRRDDD2 uses id 91, the highest id read in the reload.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(91, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tWRRDDD2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tWRRDDD2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTWRRDDD2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[91] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //31  tRDWRSG   tWSR  2~63 - ( 0x14C-139532 ) R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(84, iChannel);
                    // The read-to-write group, ids 84 to 87, is read last even though its ids lie
                    // below 88.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(84, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDWRSG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRSG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRSG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[84] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //32  tRDWRDG   tWSR  2~63  - ( 0x150-139536 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(85, iChannel);
                    // tRDWRDG uses id 85 and slot 85.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(85, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDWRDG_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDG_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDG.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[85] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));


                    //33  tRDWRDR2   tWSR  2~63  - ( 0x154-139540 ) R/W/F   Secondary Timing
                    sValue = sMB.GetTimingValue(86, iChannel);
                    // tRDWRDR2 uses id 86 and slot 86.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(86, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDWRDR2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDR2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDR2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    CurrentSetting[86] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));

                    //34  tRDWRDD2   tWSR  2~63  - ( 0x158-139544 ) R/W/F  Secondary Timing
                    sValue = sMB.GetTimingValue(87, iChannel);
                    // tRDWRDD2 uses id 87, the final board read of the reload.
                    if(needGetTimingValueFromBoard == false)
                        setValue = sMB.GetSetTimingValue(87, iChannel, sChannel.Equals("AB"));

                    controlLabel = this.FindName("tRDWRDD2_value") as System.Windows.Controls.Label;
                    controlLabel.Content = sValue;
                    controlComboBox = this.FindName("tRDWRDD2_combobox") as System.Windows.Controls.ComboBox;
                    if (setValue.Equals("0"))
                        controlComboBox.SelectedIndex = 0;
                    else
                    {
                        iSelect = timingrange.csTRDWRDD2.IndexOf(setValue) + 1;
                        if (iSelect > -1)
                            controlComboBox.SelectedIndex = iSelect;
                    }
                    // Slot 87 is the last slot refreshed before the setting file is loaded or
                    // saved.
                    CurrentSetting[87] = (int)(int.TryParse(setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(setValue));
                }
                #endregion

                #region === 判斷是否原檔, 1.從板子讀值初值到setting 2.setting載入目前bios值 ===
                // When board values were requested, every combobox above went to index 0 and every
                // reached slot holds 0. LoadSetValue therefore runs first, with the same channel
                // code that CheckSetValueFile received in the first block. The copy follows it, so
                // ApplySetting reflects any change that call makes to CurrentSetting.
                if (needGetTimingValueFromBoard == true) //MB讀值且已存為setting
                {
                    // LoadSetValue is keyed by CurrentSetting[0]. That slot still holds the
                    // channel code set at the top of this branch, because no timing block writes
                    // slot 0.
                    LoadSetValue(CurrentSetting[0]);
                    // The copy covers indices 0 to 92 inclusive, 93 entries, so both arrays need
                    // at least 93 elements. Slot 0 carries the channel code, and slots never
                    // reloaded here, such as 4, 5 and 41 to 47, are copied with whatever they
                    // held.
                    for (int dx = 0; dx <= 92; dx++)
                        ApplySetting[dx] = CurrentSetting[dx]; //0(channel).1.2.3.6.7.8.9.10.11.12.13.14.17.18.21.22.23.24.41.42.43.44.45.46.47.49.50.51.52.54.55.56.57.59.60.61
                }
                else
                { //MB讀值只能存在CurrentSetting,尚未設定入ApplySetting
                    // Here the stored values are already in CurrentSetting. They are copied to
                    // ApplySetting first and then written by SaveSetValue, so both arrays and the
                    // setting file match when this branch ends.
                    for (int dx = 0; dx <= 92; dx++)
                        ApplySetting[dx] = CurrentSetting[dx];
                    // SaveSetValue runs after the copy. A maintainer reordering these steps should
                    // keep ApplySetting filled before the save.
                    SaveSetValue(); //把CurrentSetting存為setting
                }

                #endregion === 判斷是否原檔===

                #region === 計數器停止,顯示按鈕狀態 ===
                // SetStaticValue is called only after both arrays are settled for the new channel.
                SetStaticValue();

                // Setting OverrideCursor to null removes the wait cursor, so the normal
                // per-element cursors apply again.
                Mouse.OverrideCursor = null;//Process End.
                #endregion
                #endregion CHANGE CHANNEL A/B/All
            }
            //Command Rate
            else if (((System.Windows.Controls.ComboBox)sender).Name == "CommandRate_combobox")
            {
                // Any single timing pick counts as an unapplied edit. The flag set here enables
                // Apply at the end of the handler.
                bPressStatus = true;
                // The m_Auto resource text maps to 0. The comparison is an exact string match
                // against the resource's current value. FindResource throws if no resource named
                // m_Auto exists, and the string cast throws if it is not a string.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                // Text such as "2T" or "2 T" carries a cycle suffix that must be removed before
                // parsing.
                if (ComboBoxContent.Contains("T"))
                {
                    // Replace drops every capital T, not only a trailing one. Trim then clears the
                    // space left behind, so "2 T" becomes "2".
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[1] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));//CommandRate=[1]
            }

            //CL(CAS Latency)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCL_combobox")
            {
                // tCL pick: same normalisation, stored in slot 2, the slot the reload fills from
                // id 2.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                // For example, picking "16" stores 16 in slot 2 without touching any label.
                CurrentSetting[2] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RCD(RAS-to-CAS)(Delay)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRCD_combobox")
            {
                // tRCD pick stored in slot 3.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[3] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //tRCDRD 
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRCDRD_combobox")
            {
                // tRCDRD pick. Slot 4 is written only here, because the reload never reads id 4.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                // Because the reload never refreshes slot 4, a value chosen here stays in
                // CurrentSetting across channel switches until another pick replaces it.
                CurrentSetting[4] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //tRCDWR
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRCDWR_combobox")
            {
                // tRCDWR pick. Slot 5, like slot 4, is written only by its own combobox.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[5] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RAS(Row Address Strobe) Precharge Time
            //Min. time required to close a page open in a Bank(tRP)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRP_combobox")
            {
                // tRP pick stored in slot 6.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[6] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RAS (Row Address Strobe Signal)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRAS_combobox")
            {
                // tRAS pick stored in slot 7. For example, "36" gives 36.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[7] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RFC (Row Refresh Cycle Time)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRFC_combobox")
            {
                // tRFC pick stored in slot 8. Multi-digit text such as "350" parses directly to
                // 350.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[8] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //WR= tWL(Write Latency)+BL(Burst Length)/2+ tWR(Write Recovery)

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWR_combobox")
            {
                // tWR pick stored in slot 9.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[9] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //WTR= tCWL+CSL+ tWTR

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWTR_combobox")
            {
                // tWTR pick stored in slot 10.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[10] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //WTR0 tWTR_L 
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWTR_L_combobox")
            {
                // tWTR_L pick stored in slot 11. This happens even on SkyLake without bDDR4, where
                // the reload leaves slot 11 alone.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[11] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RRD(Row to Row activation Delay)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRRD_combobox")
            {
                // tRRD pick stored in slot 12.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[12] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //select RRD_L
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRRD_L_combobox")
            {
                // tRRD_L pick stored in slot 13. Like slot 11, the reload refreshes it on SkyLake
                // only when bDDR4 is set.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[13] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //RTP(Read to Precharge Delay)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRTP_combobox")
            {
                // tRTP pick stored in slot 14.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[14] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //tFAW(Four Activation Window)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tFAW_combobox")
            {
                // tFAW pick stored in slot 15. No branch uses slot 16.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[15] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //CWL
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCWL_combobox")
            {
                // tCWL pick stored in slot 17.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[17] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            //tCKE(CKE Minimum Pulse Width)
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCKE_combobox")
            {
                // tCKE pick stored in slot 18.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[18] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCCD_combobox")
            {
                // tCCD pick stored in slot 21. The reload refreshes this slot only outside plain
                // SkyLake.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[21] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCCD_L_combobox")
            {
                // tCCD_L pick stored in slot 22.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[22] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCCD_WR_combobox")
            {
                // tCCD_WR pick stored in slot 23.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[23] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tCCD_WR_L_combobox")
            {
                // tCCD_WR_L pick stored in slot 24.
                bPressStatus = true;

                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[24] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRTL_combobox")
            {
                // tRTL pick stored in slot 19. The branch order here is not numeric, and slot 19
                // is never refreshed by the reload.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[19] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tXP_combobox")
            {
                // tXP pick stored in slot 20, another slot written only by its own combobox.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[20] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRRDR_combobox")
            {
                // tRRDR pick stored in slot 41. Slots 41 to 47 are set only by user picks; the
                // reload never reads ids 41 to 47, yet the ApplySetting copy still carries
                // whatever they hold.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[41] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRRDD_combobox")
            {
                // tRRDD pick stored in slot 42.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[42] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWWDR_combobox")
            {
                // tWWDR pick stored in slot 43.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[43] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWWDD_combobox")
            {
                // tWWDD pick stored in slot 44.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[44] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRWDRDD_combobox")
            {
                // tRWDRDD pick stored in slot 45.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[45] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRDRDD_combobox")
            {
                // tWRDRDD pick stored in slot 46.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[46] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRWSR_combobox")
            {
                // tRWSR pick stored in slot 47, the last of the slots written only by picks.
                bPressStatus = true;
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[47] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
            }

            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDSG_combobox")
            {

                // From here on bPressStatus is set after the slot is written. Nothing in between
                // reads the flag, so the order has no effect.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                // tRDRDSG pick stored in slot 76, the first non-X second-tier slot.
                CurrentSetting[76] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDG_combobox")
            {
                // tRDRDDG pick stored in slot 77.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                CurrentSetting[77] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDR_combobox")
            {
                // tRDRDDR_combobox serves both CPU families, so its slot is chosen after
                // normalisation.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // On SkyLake-X and Cascade Lake-X the value goes to slot 49. On every other CPU it
                // goes to slot 78, the same slot tRDRDDR2_combobox writes.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    CurrentSetting[49] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                else
                    CurrentSetting[78] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDR2_combobox")
            {
                // tRDRDDR2 pick. It always writes slot 78, whatever the CPU.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // For example, "5" stores 5 in slot 78, the slot the non-X reload fills from id
                // 78.
                CurrentSetting[78] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDD_combobox")
            {
                // tRDRDDD_combobox is shared across CPU families like tRDRDDR.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }

                // On SkyLake-X and Cascade Lake-X it writes slot 50; on other CPUs it writes slot
                // 79, which tRDRDDD2_combobox also writes.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    CurrentSetting[50] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                else
                    CurrentSetting[79] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDD2_combobox")
            {
                // tRDRDDD2 pick. It always writes slot 79.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[79] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDS_combobox")
            {
                // tRDRDDS pick. It writes slot 51 on any CPU; the reload fills this slot only on
                // SkyLake-X and Cascade Lake-X.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[51] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDRDDS_L_combobox")
            {
                // tRDRDDS_L pick stored in slot 52.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[52] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRSG_combobox")
            {
                // tWRWRSG pick stored in slot 80.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[80] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDG_combobox")
            {
                // tWRWRDG pick stored in slot 81.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[81] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDR_combobox")
            {
                // tWRWRDR_combobox is shared, with its slot chosen by CPU.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // On SkyLake-X and Cascade Lake-X the value goes to slot 54; otherwise to slot 82,
                // shared with tWRWRDR2_combobox.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    CurrentSetting[54] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                else
                    CurrentSetting[82] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDR2_combobox")
            {
                // tWRWRDR2 pick. It always writes slot 82.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[82] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDD_combobox")
            {
                // tWRWRDD_combobox is shared, with its slot chosen by CPU.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // On SkyLake-X and Cascade Lake-X the value goes to slot 55; otherwise to slot 83,
                // shared with tWRWRDD2_combobox.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    CurrentSetting[55] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                else
                    CurrentSetting[83] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDD2_combobox")
            {
                // tWRWRDD2 pick. It always writes slot 83.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[83] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDS_combobox")
            {
                // tWRWRDS pick stored in slot 56, with no CPU check.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[56] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRWRDS_L_combobox")
            {
                // tWRWRDS_L pick stored in slot 57.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[57] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDSG_combobox")
            {
                // tWRRDSG pick stored in slot 88.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[88] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDG_combobox")
            {
                // tWRRDDG pick stored in slot 89.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[89] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRSR_combobox")
            {
                // tRDWRSR pick stored in slot 63, which the reload fills on SkyLake-X and Cascade
                // Lake-X.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[63] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDR_combobox")
            {
                // tRDWRDR pick stored in slot 64.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[64] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDD_combobox")
            {
                // tRDWRDD pick stored in slot 65.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[65] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDS_combobox")
            {
                // tRDWRDS pick stored in slot 66.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[66] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDR_combobox")
            {
                // tWRRDDR_combobox is shared, with its slot chosen by CPU.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // On SkyLake-X and Cascade Lake-X the value goes to slot 59; otherwise to slot 90,
                // shared with tWRRDDR2_combobox.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    CurrentSetting[59] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                else
                    CurrentSetting[90] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDR2_combobox")
            {
                // tWRRDDR2 pick. It always writes slot 90.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[90] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDD_combobox")
            {
                // tWRRDDD pick. Unlike the DR variants, it writes slot 60 on every CPU, with no
                // family check.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                // For example, "7" stores 7 in slot 60 even on a non-X CPU, whose reload reads id
                // 91 for its tWRRDDD2 combobox instead.
                CurrentSetting[60] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDD2_combobox")
            {
                // tWRRDDD2 pick stored in slot 91, the highest slot any branch writes.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[91] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tWRRDDS_combobox")
            {
                // tWRRDDS pick stored in slot 61.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[61] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRSG_combobox")
            {
                // tRDWRSG pick stored in slot 84.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[84] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDG_combobox")
            {
                // tRDWRDG pick stored in slot 85.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[85] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDR2_combobox")
            {
                // tRDWRDR2 pick stored in slot 86.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[86] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }
            else if (((System.Windows.Controls.ComboBox)sender).Name == "tRDWRDD2_combobox")
            {
                // tRDWRDD2 pick stored in slot 87, the last branch of the chain.
                if (ComboBoxContent == (string)this.FindResource("m_Auto"))
                    ComboBoxContent = "0";

                if (ComboBoxContent.Contains("T"))
                {
                    ComboBoxContent = ComboBoxContent.Replace("T", "");
                    ComboBoxContent = ComboBoxContent.Trim();
                }
                CurrentSetting[87] = (int)(int.TryParse(ComboBoxContent, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out iValue) == true ? iValue : (int)Convert.ToDouble(ComboBoxContent));
                bPressStatus = true;
            }

            #region --- UI Apply狀態更新 ---
            // Runs for every combobox. After a timing pick bPressStatus is true and Apply is
            // enabled. After a channel reload it was reset to false, so Apply is disabled unless
            // the flag was set again meanwhile.
            if (bPressStatus == true)
            {
                // The label's IsEnabled is kept in step with the button state passed to
                // SetUIBtnStatus.
                Btn_Apply_Label.IsEnabled = true;
                // SetUIBtnStatus gets 3 and 0 when an edit is pending, and 3 and 3 otherwise.
                SetUIBtnStatus(Btn_Apply, 3, 0);
            }
            else
            {
                // With no pending edit, the label is disabled along with the button.
                Btn_Apply_Label.IsEnabled = false;
                SetUIBtnStatus(Btn_Apply, 3, 3);
            }

            #endregion --- UI Apply狀態更新 ---

        }
        #endregion
    }
}
