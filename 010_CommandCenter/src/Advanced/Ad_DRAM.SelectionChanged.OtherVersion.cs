/*
 * Responds to selection changes in the DRAM window's combo boxes by branching on the sender's
 * Name. Picking a channel reloads each timing for that channel through sMB.GetTimingValue, shows
 * it in its *_value label, selects the matching *_combobox entry from a timingrange list, and
 * stores it in the shared CurrentSetting array. It then copies CurrentSetting into ApplySetting
 * and calls SetStaticValue. Which timings are read depends on the sMB.SystemInfor(129, 0) text
 * ("X79", "X99") and on MOTHERBOARD_VARIABLE.CPU_Name. Picking one timing only parses its text
 * into CurrentSetting. The bPressStatus flag, cleared by a reload and set by a pick, decides how
 * Btn_Apply is set.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Interop;

namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window
    {
        /// <summary>
        /// One handler serves the channel box and every timing box, so the sender is cast to
        /// ComboBox each time; attaching it to another control type throws InvalidCastException.
        /// The name checks are separate ifs rather than else-ifs, but because element names are
        /// unique at most one block runs per event. The Apply button refresh at the end runs on
        /// every non-null selection, including names that match no block.
        /// </summary>
        private void combobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reused for every label lookup in the channel reload. FindName returns null for an
            // unknown name and the as cast yields null for a non-Label element, so each named
            // label must exist in this window or the next Content assignment throws
            // NullReferenceException.
            Label label_data;
            // Reused for every timing combo box whose SelectedIndex is synced to a freshly read
            // value; it has the same null risk as the label lookups when a name is missing.
            ComboBox combobox_data;
            // The items must be ComboBoxItem instances; a combo box filled with plain strings or
            // bound objects would make this cast throw InvalidCastException before anything else
            // runs.
            ComboBoxItem selectedItem = (ComboBoxItem)((ComboBox)sender).SelectedItem;
            // SelectedItem becomes null when the selection is cleared, for example when
            // SelectedIndex is set to -1 or the items are removed. Such events return here before
            // bPressStatus or the Apply button is touched.
            if (selectedItem == null) return;
            // The displayed item text, such as "Auto", "2T", "A" or "All", drives every branch
            // below. A null Content would throw NullReferenceException on ToString.
            string setting = selectedItem.Content.ToString();
            // Position of a read value inside a timingrange list; -1 means not found, and such a
            // value leaves its combo box unchanged.
            int myIndex = 0;
            // Shared out target for every int.TryParse call. It is only read when TryParse has
            // just succeeded, so a stale value never leaks into CurrentSetting.
            int iObject = 0;
            // Holds the X79 channel text after "All" has been replaced by "5"; the other branches
            // leave it unused.
            string sTemp = "";
            // A channel change reloads every timing for the new channel instead of recording a
            // single user edit, and it is the only block that touches ApplySetting.
            if (((ComboBox)sender).Name == "Channel_combobox")
            {
                // Default channel code stored in slot 0: "B" gives 1 and every other text 0. The
                // X79 and X99 checks below may overwrite it.
                if (setting == "B")
                    CurrentSetting[0] = 1;
                else
                    CurrentSetting[0] = 0;
                // On X79 the channel code is numeric: "All" becomes "5", and a numeric item text
                // such as "2" parses to 2. SystemInfor(129, 0) is queried again in every marker
                // check in this handler rather than being cached, so each check sees the current
                // return value.
                if (sMB.SystemInfor(129, 0).IndexOf("X79") != -1)
                {
                    sTemp = setting == "All" ? "5" : setting;
                    CurrentSetting[0] = int.TryParse(sTemp, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                }
                // On X99 the letters map to codes 1 to 4. This check runs after the X79 one, so if
                // the text contained both markers the X99 code would be the one kept.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                {
                    // Trace: X99 with "A" stores 1, "B" stores 2 and "C" stores 3 in slot 0.
                    if (setting == "A")
                    {
                        CurrentSetting[0] = 1;
                    }
                    else if (setting == "B")
                    {
                        CurrentSetting[0] = 2;
                    }
                    else if (setting == "C")
                    {
                        CurrentSetting[0] = 3;
                    }
                    else
                    {
                        // Every text other than A, B and C, for example "All" or "D", becomes code
                        // 4.
                        CurrentSetting[0] = 4;
                    }
                }
				// Cleared so that the Apply button update at the end takes the not-pressed path,
				// unless a re-entrant timing event raised by the SelectedIndex changes below sets
				// the flag again first.
				bPressStatus = false;
                // 更新 channel value
                sChannel = setting;
                // Wait cursor shown while the timings are read. It is reset to null only after
                // SetStaticValue at the end of this branch, so an exception thrown in between
                // leaves the wait cursor showing.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // String.Equals is ordinal and case-sensitive here, so every CPU_Name other than
                // exactly "HasWell", including "HasWell_EP", takes this layout. In it, each read
                // value has its capital T letters removed and "Auto" is stored as 0.
                if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                {
                    // Channel index passed to every GetTimingValue call in this reload: "B" gives
                    // 1 and every other text 0.
                    iChannel = (sChannel == "B") ? 1 : 0;
                    // On X79 or X99 the index is the numeric code computed above. For example, X99
                    // with "C" reads channel 3, and X79 with "All" reads channel 5.
                    if (sMB.SystemInfor(129, 0).IndexOf("X79") != -1 || sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    {
                        // Slot 0 already holds the board-specific code, so it is reused instead of
                        // being recomputed.
                        iChannel = CurrentSetting[0];
                    }
                    // The channel label shows the chosen text, not the numeric code used for the
                    // reads.
                    label_data = this.FindName("Channel_value") as Label;
                    // sChannel keeps the same text for later calls; sValue, by contrast, is
                    // overwritten by each read below.
                    label_data.Content = sChannel;

                    // 更新 CommandRate value
                    sValue = sMB.GetTimingValue(1, iChannel);
                    // Command rate is read with index 1. Replace removes every capital T and Trim
                    // drops the gap it leaves, so "2T" or "2 T" becomes "2".
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The label is written before the "Auto" mapping, so it shows "Auto" while 0
                    // is what gets stored.
                    label_data = this.FindName("CommandRate_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("CommandRate_combobox") as ComboBox;
                    // The lookup needs an exact string match, including case, against the
                    // timingrange.csCommandRate entries; a value not in the list returns -1.
                    myIndex = timingrange.csCommandRate.IndexOf(sValue);
                    // When the index actually changes, setting SelectedIndex raises
                    // SelectionChanged. If this handler is attached to that combo box, it
                    // re-enters here, sets bPressStatus to true and rewrites slot 1 from the item
                    // text before this reload continues.
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[1] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tCL value
                    sValue = sMB.GetTimingValue(2, iChannel);
                    // tCL is read with index 2 and goes through the same clean, show, select and
                    // store steps. In this reload each CurrentSetting slot equals the index passed
                    // to GetTimingValue.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tCL_value receives the cleaned text, so stripping T here also changes what
                    // the user sees.
                    label_data = this.FindName("tCL_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tCL_combobox") as ComboBox;
                    // cstCL holds the selectable tCL texts. A value outside that list still
                    // updates the label and slot 2, but the combo box keeps its old selection.
                    myIndex = timingrange.cstCL.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 2. A later pick on tCL_combobox writes the same slot.
                    CurrentSetting[2] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRCD value
                    sValue = sMB.GetTimingValue(3, iChannel);
                    // tRCD is read with index 3.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The label keeps the text as returned after T stripping, even when it is
                    // "Auto".
                    label_data = this.FindName("tRCD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRCD_combobox") as ComboBox;
                    // csTRCD supplies the tRCD positions; a miss leaves tRCD_combobox unchanged.
                    myIndex = timingrange.csTRCD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 3. On HasWell the same slot is filled without the "Auto" mapping or T
                    // stripping.
                    CurrentSetting[3] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                    
                    // 更新 tRP value
                    sValue = sMB.GetTimingValue(6, iChannel);
                    // tRP uses index 6, so the read order here is 1, 2, 3 and then 6.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The tRP label is shown before the parse, so a value that fails to parse is
                    // still visible when the exception is thrown.
                    label_data = this.FindName("tRP_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRP_combobox") as ComboBox;
                    // csTRP positions match tRP_combobox items only if both hold the same entries
                    // in the same order.
                    myIndex = timingrange.csTRP.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[6] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRAS value
                    sValue = sMB.GetTimingValue(7, iChannel);
                    // tRAS is read with index 7.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The label text comes straight from the read after cleanup.
                    label_data = this.FindName("tRAS_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRAS_combobox") as ComboBox;
                    // The index is looked up in csTRAS.
                    myIndex = timingrange.csTRAS.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 7 is later copied into ApplySetting together with every other slot from
                    // 0 to 81.
                    CurrentSetting[7] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRFC value
                    sValue = sMB.GetTimingValue(8, iChannel);
                    // tRFC is read with index 8.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The tRFC label shows the read value as text.
                    label_data = this.FindName("tRFC_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRFC_combobox") as ComboBox;
                    // csTRFC lookup; a miss keeps the previous selection.
                    myIndex = timingrange.csTRFC.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 8 is stored as an int, so any fraction in the read text has already
                    // been rejected or truncated.
                    CurrentSetting[8] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWR value
                    sValue = sMB.GetTimingValue(9, iChannel);
                    // tWR is read with index 9.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tWR label.
                    label_data = this.FindName("tWR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWR_combobox") as ComboBox;
                    // csTWR lookup for the tWR combo box.
                    myIndex = timingrange.csTWR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 9.
                    CurrentSetting[9] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWTR value
                    sValue = sMB.GetTimingValue(10, iChannel);
                    // tWTR is read with index 10. On HasWell this label is instead overwritten
                    // with a value derived from tWRRD and tWCL.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // On this layout the tWTR label shows the value read from index 10.
                    label_data = this.FindName("tWTR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWTR_combobox") as ComboBox;
                    // csTWTR lookup. The same list is used for the HasWell derived value.
                    myIndex = timingrange.csTWTR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 10 holds the value read from index 10.
                    CurrentSetting[10] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRRD value
                    sValue = sMB.GetTimingValue(12, iChannel);
                    // tRRD is read with index 12; index 11 is not read in this reload.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRRD label.
                    label_data = this.FindName("tRRD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRRD_combobox") as ComboBox;
                    // csTRRD lookup for the tRRD combo box.
                    myIndex = timingrange.csTRRD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 12.
                    CurrentSetting[12] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRTP value
                    sValue = sMB.GetTimingValue(14, iChannel);
                    // tRTP is read with index 14.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRTP label.
                    label_data = this.FindName("tRTP_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRTP_combobox") as ComboBox;
                    // csTRTP lookup.
                    myIndex = timingrange.csTRTP.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 14.
                    CurrentSetting[14] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tFAW value
                    sValue = sMB.GetTimingValue(15, iChannel);
                    // tFAW is read with index 15, the last timing read on every non-HasWell board
                    // before the board-specific groups.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tFAW label.
                    label_data = this.FindName("tFAW_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tFAW_combobox") as ComboBox;
                    // csTFAW lookup.
                    myIndex = timingrange.csTFAW.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 15.
                    CurrentSetting[15] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // tWCL is reloaded only when the system text contains X79. On other
                    // non-HasWell boards its label, combo box and slot keep their earlier values.
                    if (sMB.SystemInfor(129, 0).IndexOf("X79") != -1)
                    {
                        // 更新 tWCL value
                        sValue = sMB.GetTimingValue(EWX_FORCEIFHUNG, iChannel);
                        // EWX_FORCEIFHUNG serves as the read index here and, cast to int, as the
                        // CurrentSetting slot, so both stay paired.
                        if (sValue.IndexOf("T") != -1)
                        {
                            sValue = sValue.Replace("T", "");
                            sValue = sValue.Trim();
                        }
                        // tWCL label.
                        label_data = this.FindName("tWCL_value") as Label;
                        label_data.Content = sValue;

                        // 設定 combobox SelectedIndex
                        combobox_data = this.FindName("tWCL_combobox") as ComboBox;
                        // cstWCL lookup for the tWCL combo box.
                        myIndex = timingrange.cstWCL.IndexOf(sValue);
                        if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                        // 更新 CurrentSetting
                        if (sValue == "Auto")
                            sValue = "0";
                        // The int cast is required for the array index; tWCL_combobox writes the
                        // same slot.
                        CurrentSetting[(int)EWX_FORCEIFHUNG] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                    }

                    // tCKE, tRTL and tXP are reloaded on every non-HasWell board whose text lacks
                    // X99. X79 therefore gets tWCL plus these three, while X99 gets none of the
                    // four.
                    if (sMB.SystemInfor(129, 0).IndexOf("X99") == -1)
                    {
                        // 更新 tCKE value
                        sValue = sMB.GetTimingValue(18, iChannel);
                        // tCKE is read with index 18.
                        if (sValue.IndexOf("T") != -1)
                        {
                            sValue = sValue.Replace("T", "");
                            sValue = sValue.Trim();
                        }
                        // tCKE label.
                        label_data = this.FindName("tCKE_value") as Label;
                        label_data.Content = sValue;

                        // 設定 combobox SelectedIndex
                        combobox_data = this.FindName("tCKE_combobox") as ComboBox;
                        // cstCKE lookup.
                        myIndex = timingrange.cstCKE.IndexOf(sValue);
                        if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                        // 更新 CurrentSetting
                        if (sValue == "Auto")
                            sValue = "0";
                        // Slot 18.
                        CurrentSetting[18] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                        // 更新 tRTL value
                        sValue = sMB.GetTimingValue(19, iChannel);
                        // tRTL is read with index 19.
                        if (sValue.IndexOf("T") != -1)
                        {
                            sValue = sValue.Replace("T", "");
                            sValue = sValue.Trim();
                        }
                        // tRTL label.
                        label_data = this.FindName("tRTL_value") as Label;
                        label_data.Content = sValue;

                        // 設定 combobox SelectedIndex
                        combobox_data = this.FindName("tRTL_combobox") as ComboBox;
                        // The position comes from the cstWCL list.
                        myIndex = timingrange.cstWCL.IndexOf(sValue);
                        if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                        // 更新 CurrentSetting
                        if (sValue == "Auto")
                            sValue = "0";
                        // Slot 19, also written by tRTL_combobox below.
                        CurrentSetting[19] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                        // 更新 tXP value
                        sValue = sMB.GetTimingValue(20, iChannel);
                        // tXP is read with index 20.
                        if (sValue.IndexOf("T") != -1)
                        {
                            sValue = sValue.Replace("T", "");
                            sValue = sValue.Trim();
                        }
                        // tXP label.
                        label_data = this.FindName("tXP_value") as Label;
                        label_data.Content = sValue;

                        // 設定 combobox SelectedIndex
                        combobox_data = this.FindName("tXP_combobox") as ComboBox;
                        // The position comes from the cstCKE list.
                        myIndex = timingrange.cstCKE.IndexOf(sValue);
                        if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                        // 更新 CurrentSetting
                        if (sValue == "Auto")
                            sValue = "0";
                        // Slot 20, the last slot filled in the non-HasWell common part.
                        CurrentSetting[20] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                    }
                }
                else
                {
                    iChannel = (sChannel == "B") ? 1 : 0;
                    // Channel label, as in the other layout.
                    label_data = this.FindName("Channel_value") as Label;
                    // Slot 0 keeps whatever the code computed at the top set, but the reads in
                    // this layout use iChannel.
                    label_data.Content = sChannel;

                    // 更新 CommandRate value
                    sValue = sMB.GetTimingValue(1, iChannel);
                    // The command rate label shows the raw read text.
                    label_data = this.FindName("CommandRate_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("CommandRate_combobox") as ComboBox;
                    // The raw text must match a csCommandRate entry exactly, so a suffixed value
                    // such as "1T" matches only if the list holds that same form.
                    myIndex = timingrange.csCommandRate.IndexOf(sValue);
                    // This may re-enter the handler in the same way as in the other layout.
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[1] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tCL value
                    sValue = sMB.GetTimingValue(2, iChannel);
                    // tCL label, raw text.
                    label_data = this.FindName("tCL_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tCL_combobox") as ComboBox;
                    // cstCL lookup.
                    myIndex = timingrange.cstCL.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[2] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRCD value
                    sValue = sMB.GetTimingValue(3, iChannel);
                    // tRCD label.
                    label_data = this.FindName("tRCD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRCD_combobox") as ComboBox;
                    // csTRCD lookup.
                    myIndex = timingrange.csTRCD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[3] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRP value
                    sValue = sMB.GetTimingValue(6, iChannel);
                    // tRP label.
                    label_data = this.FindName("tRP_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRP_combobox") as ComboBox;
                    // csTRP lookup.
                    myIndex = timingrange.csTRP.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[6] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRAS value
                    sValue = sMB.GetTimingValue(7, iChannel);
                    // tRAS label.
                    label_data = this.FindName("tRAS_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRAS_combobox") as ComboBox;
                    // csTRAS lookup.
                    myIndex = timingrange.csTRAS.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[7] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRFC value
                    sValue = sMB.GetTimingValue(8, iChannel);
                    // tRFC label.
                    label_data = this.FindName("tRFC_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRFC_combobox") as ComboBox;
                    // csTRFC lookup.
                    myIndex = timingrange.csTRFC.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[8] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWR value
                    sValue = sMB.GetTimingValue(9, iChannel);
                    // tWR label.
                    label_data = this.FindName("tWR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWR_combobox") as ComboBox;
                    // csTWR lookup.
                    myIndex = timingrange.csTWR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[9] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWTR value
                    sValue = sMB.GetTimingValue(10, iChannel);
                    // This label is overwritten later in the HasWell group with the derived value.
                    label_data = this.FindName("tWTR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWTR_combobox") as ComboBox;
                    // The selection set here is also replaced later by the derived value when that
                    // value is in csTWTR.
                    myIndex = timingrange.csTWTR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[10] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRRD value
                    sValue = sMB.GetTimingValue(12, iChannel);
                    // tRRD label.
                    label_data = this.FindName("tRRD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRRD_combobox") as ComboBox;
                    // csTRRD lookup.
                    myIndex = timingrange.csTRRD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[12] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRTP value
                    sValue = sMB.GetTimingValue(14, iChannel);
                    // tRTP label.
                    label_data = this.FindName("tRTP_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRTP_combobox") as ComboBox;
                    // csTRTP lookup.
                    myIndex = timingrange.csTRTP.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[14] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tFAW value
                    sValue = sMB.GetTimingValue(15, iChannel);
                    // tFAW label.
                    label_data = this.FindName("tFAW_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tFAW_combobox") as ComboBox;
                    // csTFAW lookup.
                    myIndex = timingrange.csTFAW.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[15] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWCL value
                    sValue = sMB.GetTimingValue(EWX_FORCEIFHUNG, iChannel);
                    // On HasWell, tWCL is always read and parsed into the iTWCL field before the
                    // label is set. The later tWTR derivation depends on this order.
                    iTWCL = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                    label_data = this.FindName("tWCL_value") as Label;
                    // The label shows the parsed integer, so "8.0" would display as 8.
                    label_data.Content = iTWCL;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWCL_combobox") as ComboBox;
                    // The lookup uses the raw string rather than iTWCL.
                    myIndex = timingrange.cstWCL.IndexOf(sValue);
                    // cstWCL selection for tWCL.
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[(int)EWX_FORCEIFHUNG] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tCKE value
                    sValue = sMB.GetTimingValue(18, iChannel);
                    // On HasWell, tCKE is read with index 18; tRTL and tXP are not read in this
                    // layout.
                    label_data = this.FindName("tCKE_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tCKE_combobox") as ComboBox;
                    // cstCKE lookup.
                    myIndex = timingrange.cstCKE.IndexOf(sValue);
                    // Last common HasWell timing; its slot-18 store follows.
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[18] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                }

                // A second switch on CPU_Name picks the extra group. "HasWell_EP" has already
                // passed through the non-HasWell layout above and now reads indices 56 to 59 and
                // 62.
                if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell_EP"))
                {
                    // 更新 tRDRDDR value
                    sValue = sMB.GetTimingValue(56, iChannel);
                    // tRDRDDR is read with index 56 and cleaned like the other non-HasWell values.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // The tRDRDDR_value label is shared with the HasWell group, which fills it
                    // from index 45.
                    label_data = this.FindName("tRDRDDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDRDDR_combobox") as ComboBox;
                    // The HasWell_EP range lists carry the _X99 suffix.
                    myIndex = timingrange.csTRRDR_X99.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 56.
                    CurrentSetting[56] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDRDDD value
                    sValue = sMB.GetTimingValue(57, iChannel);
                    // tRDRDDD is read with index 57.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // This label is shared with the HasWell index 46 value.
                    label_data = this.FindName("tRDRDDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDRDDD_combobox") as ComboBox;
                    // csTRRDD_X99 lookup.
                    myIndex = timingrange.csTRRDD_X99.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 57.
                    CurrentSetting[57] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRWRDR value
                    sValue = sMB.GetTimingValue(58, iChannel);
                    // tWRWRDR is read with index 58.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // This label is shared with the HasWell index 48 value.
                    label_data = this.FindName("tWRWRDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRWRDR_combobox") as ComboBox;
                    // csTWWDR_X99 lookup.
                    myIndex = timingrange.csTWWDR_X99.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 58.
                    CurrentSetting[58] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRWRDD value
                    sValue = sMB.GetTimingValue(59, iChannel);
                    // tWRWRDD is read with index 59.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // This label is shared with the HasWell index 49 value.
                    label_data = this.FindName("tWRWRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRWRDD_combobox") as ComboBox;
                    // csTWWDD_X99 lookup.
                    myIndex = timingrange.csTWWDD_X99.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 59.
                    CurrentSetting[59] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRRDDR value
                    sValue = sMB.GetTimingValue(62, iChannel);
                    // tWRRDDR is read with index 62; indices 60 and 61 are skipped.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }

                    // This label is shared with the HasWell index 51 value.
                    label_data = this.FindName("tWRRDDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRRDDR_combobox") as ComboBox;
                    // csTWRDR lookup; this list has no _X99 suffix.
                    myIndex = timingrange.csTWRDR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 62, the highest slot this handler writes; the ApplySetting copy still
                    // covers slots up to 81.
                    CurrentSetting[62] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                }
                else if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
                {
                    // 更新 tRRDR value
                    sValue = sMB.GetTimingValue(37, iChannel);
                    // The remaining non-HasWell boards read the consecutive indices 37 to 43 into
                    // their own labels.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRRDR label.
                    label_data = this.FindName("tRRDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRRDR_combobox") as ComboBox;
                    // The lists in this group carry a 2 suffix.
                    myIndex = timingrange.csTRRDR2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 37.
                    CurrentSetting[37] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRRDD value
                    sValue = sMB.GetTimingValue(38, iChannel);
                    // Index 38.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRRDD label.
                    label_data = this.FindName("tRRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRRDD_combobox") as ComboBox;
                    // csTRRDD2 lookup.
                    myIndex = timingrange.csTRRDD2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 38.
                    CurrentSetting[38] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWWDR value
                    sValue = sMB.GetTimingValue(39, iChannel);
                    // Index 39.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tWWDR label.
                    label_data = this.FindName("tWWDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWWDR_combobox") as ComboBox;
                    // csTWWDR2 lookup.
                    myIndex = timingrange.csTWWDR2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 39.
                    CurrentSetting[39] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWWDD value
                    sValue = sMB.GetTimingValue(40, iChannel);
                    // Index 40.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tWWDD label.
                    label_data = this.FindName("tWWDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWWDD_combobox") as ComboBox;
                    // csTWWDD2 lookup.
                    myIndex = timingrange.csTWWDD2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 40.
                    CurrentSetting[40] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRWDRDD value
                    sValue = sMB.GetTimingValue(41, iChannel);
                    // Index 41.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRWDRDD label.
                    label_data = this.FindName("tRWDRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRWDRDD_combobox") as ComboBox;
                    // csTRWDRDD2 lookup.
                    myIndex = timingrange.csTRWDRDD2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 41.
                    CurrentSetting[41] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRDRDD value
                    sValue = sMB.GetTimingValue(42, iChannel);
                    // Index 42.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tWRDRDD label.
                    label_data = this.FindName("tWRDRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRDRDD_combobox") as ComboBox;
                    // csTWRDRDD2 lookup.
                    myIndex = timingrange.csTWRDRDD2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 42.
                    CurrentSetting[42] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRWSR value
                    sValue = sMB.GetTimingValue(43, iChannel);
                    // Index 43, the last in this group.
                    if (sValue.IndexOf("T") != -1)
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    // tRWSR label.
                    label_data = this.FindName("tRWSR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRWSR_combobox") as ComboBox;
                    // csTRWSR2 lookup.
                    myIndex = timingrange.csTRWSR2.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    if (sValue == "Auto")
                        sValue = "0";
                    // Slot 43.
                    CurrentSetting[43] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                }
                else
                {
                    // 更新 tRDRD value
                    sValue = sMB.GetTimingValue(44, iChannel);
                    // Only CPU_Name "HasWell" reaches here; it reads the consecutive indices 44 to
                    // 55 as raw text, with no T or "Auto" handling.
                    label_data = this.FindName("tRDRD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDRD_combobox") as ComboBox;
                    // csTRDRD lookup.
                    myIndex = timingrange.csTRDRD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[44] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDRDR value
                    sValue = sMB.GetTimingValue(45, iChannel);
                    // Index 45 fills the same tRDRDDR controls that HasWell_EP fills from index
                    // 56.
                    label_data = this.FindName("tRDRDDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDRDDR_combobox") as ComboBox;
                    // csTRDRDDR lookup.
                    myIndex = timingrange.csTRDRDDR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[45] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDRDD value
                    sValue = sMB.GetTimingValue(46, iChannel);
                    // Index 46 fills the tRDRDDD controls.
                    label_data = this.FindName("tRDRDDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDRDDD_combobox") as ComboBox;
                    // csTRDRDDD lookup.
                    myIndex = timingrange.csTRDRDDD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[46] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRWR value
                    sValue = sMB.GetTimingValue(47, iChannel);
                    // Index 47, tWRWR.
                    label_data = this.FindName("tWRWR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRWR_combobox") as ComboBox;
                    // csTWRWR lookup.
                    myIndex = timingrange.csTWRWR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[47] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRWRDR value
                    sValue = sMB.GetTimingValue(48, iChannel);
                    // Index 48 fills the tWRWRDR controls.
                    label_data = this.FindName("tWRWRDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRWRDR_combobox") as ComboBox;
                    // csTWRWRDR lookup.
                    myIndex = timingrange.csTWRWRDR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[48] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRWRDD value
                    sValue = sMB.GetTimingValue(49, iChannel);
                    // Index 49 fills the tWRWRDD controls.
                    label_data = this.FindName("tWRWRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRWRDD_combobox") as ComboBox;
                    // csTWRWRDD lookup.
                    myIndex = timingrange.csTWRWRDD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[49] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRRD value
                    sValue = sMB.GetTimingValue(50, iChannel);
                    // tWRRD (index 50) is parsed into the iTWRRD field because the tWTR derivation
                    // below needs it as a number.
                    iTWRRD = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);
                    label_data = this.FindName("tWRRD_value") as Label;
                    // The label shows the parsed integer.
                    label_data.Content = iTWRRD;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRRD_combobox") as ComboBox;
                    // The lookup uses the raw string.
                    myIndex = timingrange.csTWRRD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[50] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRRDDR value
                    sValue = sMB.GetTimingValue(51, iChannel);
                    // Index 51 fills the tWRRDDR controls.
                    label_data = this.FindName("tWRRDDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRRDDR_combobox") as ComboBox;
                    // csTWRRDDR lookup.
                    myIndex = timingrange.csTWRRDDR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[51] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tWRRDDD value
                    sValue = sMB.GetTimingValue(52, iChannel);
                    // Index 52, tWRRDDD.
                    label_data = this.FindName("tWRRDDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWRRDDD_combobox") as ComboBox;
                    // csTWRRDDD lookup.
                    myIndex = timingrange.csTWRRDDD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[52] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDWR value
                    sValue = sMB.GetTimingValue(53, iChannel);
                    // Index 53, tRDWR.
                    label_data = this.FindName("tRDWR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDWR_combobox") as ComboBox;
                    // csTRDWR lookup.
                    myIndex = timingrange.csTRDWR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[53] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDWRDR value
                    sValue = sMB.GetTimingValue(54, iChannel);
                    // Index 54, tRDWRDR.
                    label_data = this.FindName("tRDWRDR_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDWRDR_combobox") as ComboBox;
                    // csTRDWRDR lookup.
                    myIndex = timingrange.csTRDWRDR.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[54] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // 更新 tRDWRDD value
                    sValue = sMB.GetTimingValue(55, iChannel);
                    // Index 55, the last in the HasWell group.
                    label_data = this.FindName("tRDWRDD_value") as Label;
                    label_data.Content = sValue;

                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tRDWRDD_combobox") as ComboBox;
                    // csTRDWRDD lookup.
                    myIndex = timingrange.csTRDWRDD.IndexOf(sValue);
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;

                    // 更新 CurrentSetting
                    CurrentSetting[55] = int.TryParse(sValue, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(sValue);

                    // tWTR is derived from the two fields set earlier in this call. For example,
                    // iTWRRD 20 and iTWCL 8 give 20 - 4 - 2 - 8 = 6. Both reads must come before
                    // this line, or it would use values from a previous call.
                    int iValue = iTWRRD - 4 - 2 - iTWCL;
                    label_data = this.FindName("tWTR_value") as Label;
                    // Only the label and combo box get the derived value; slot 10 keeps the value
                    // read from index 10.
                    label_data.Content = iValue;
                    // 設定 combobox SelectedIndex
                    combobox_data = this.FindName("tWTR_combobox") as ComboBox;
                    // The integer is formatted back to text, such as "6", to match the string
                    // entries of csTWTR.
                    myIndex = timingrange.csTWTR.IndexOf(string.Format("{0}", iValue));
                    // A derived value missing from csTWTR, such as a negative result, leaves the
                    // tWTR selection unchanged.
                    if (myIndex > -1) combobox_data.SelectedIndex = myIndex;
                }

                // 更新Static UI顯示值
                for (int tmpi = 0; tmpi <= 81; tmpi++)
                    ApplySetting[tmpi] = CurrentSetting[tmpi];
                // Slots 0 to 81 (82 entries, so both arrays must hold at least that many) were
                // just copied from CurrentSetting into ApplySetting. This makes the reloaded
                // values the applied baseline before SetStaticValue refreshes the static display.
                SetStaticValue();
                // Ends the wait cursor that was set at the start of the channel branch.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }

            // A timing pick only records the chosen value in CurrentSetting; nothing is read or
            // written to the hardware here, and the Apply button is updated at the end.
            if (((ComboBox)sender).Name == "CommandRate_combobox")
            {
				// Marks a pending user edit so that the Apply button takes the pressed path.
				bPressStatus = true;
                // "Auto" is stored as 0, the same encoding the channel reload uses.
                if (setting == "Auto")
                    setting = "0";
                // Removing T lets a command-rate text such as "1T" parse as 1.
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                // Slot 1 is shared with the reload, so a later channel change overwrites this pick
                // with the value read back.
                CurrentSetting[1] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tCL pick, stored in slot 2.
            if (((ComboBox)sender).Name == "tCL_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                // For example, "Auto" is stored as 0 and "16" as 16.
                CurrentSetting[2] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRCD pick, stored in slot 3.
            if (((ComboBox)sender).Name == "tRCD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[3] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRP pick, stored in slot 6.
            if (((ComboBox)sender).Name == "tRP_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[6] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRAS pick, stored in slot 7.
            if (((ComboBox)sender).Name == "tRAS_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[7] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            // tRFC pick, stored in slot 8.
            if (((ComboBox)sender).Name == "tRFC_combobox")
            {
                bPressStatus = true;
                if (setting == "Auto")
                    setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[8] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tWR pick, stored in slot 9.
            if (((ComboBox)sender).Name == "tWR_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[9] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tWTR pick, stored in slot 10. On HasWell the reload shows a derived tWTR without
            // storing it, while a pick here does store it.
            if (((ComboBox)sender).Name == "tWTR_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[10] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRRD pick, stored in slot 12.
            if (((ComboBox)sender).Name == "tRRD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[12] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            // tRTP pick, stored in slot 14.
            if (((ComboBox)sender).Name == "tRTP_combobox")
            {
                bPressStatus = true;
                if (setting == "Auto")
                    setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[14] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tFAW pick, stored in slot 15.
            if (((ComboBox)sender).Name == "tFAW_combobox")
            {
                bPressStatus = true;
                if (setting == "Auto")
                    setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[15] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            // tWCL pick; the slot is EWX_FORCEIFHUNG cast to int, the same slot the reload fills.
            if (((ComboBox)sender).Name == "tWCL_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[(int)EWX_FORCEIFHUNG] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tCKE pick, stored in slot 18.
            if (((ComboBox)sender).Name == "tCKE_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto")
                    setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[18] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRTL pick, stored in slot 19.
            if (((ComboBox)sender).Name == "tRTL_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[19] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            // tXP pick, stored in slot 20.
            if (((ComboBox)sender).Name == "tXP_combobox")
            {
                bPressStatus = true;
                if (setting == "Auto")
                    setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[20] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            // tRRDR pick, stored in slot 37, with the same "Auto" and T handling.
            if (((ComboBox)sender).Name == "tRRDR_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[37] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRRDD pick, stored in slot 38.
            if (((ComboBox)sender).Name == "tRRDD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[38] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tWWDR pick, stored in slot 39.
            if (((ComboBox)sender).Name == "tWWDR_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[39] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tWWDD pick, stored in slot 40.
            if (((ComboBox)sender).Name == "tWWDD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[40] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRWDRDD pick, stored in slot 41.
            if (((ComboBox)sender).Name == "tRWDRDD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[41] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tWRDRDD pick, stored in slot 42.
            if (((ComboBox)sender).Name == "tWRDRDD_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[42] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }
            // tRWSR pick, stored in slot 43; it is the last box with "Auto" and T handling.
            if (((ComboBox)sender).Name == "tRWSR_combobox")
            {
				bPressStatus = true;
                if (setting == "Auto") setting = "0";
                if (setting.IndexOf("T") != -1)
                {
                    setting = setting.Replace("T", "");
                    setting = setting.Trim();
                }
                CurrentSetting[43] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
            }

            if (((ComboBox)sender).Name == "tRDRD_combobox")
            {
                CurrentSetting[44] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                // The flag is set after the store, so a parse exception leaves bPressStatus as it
                // was.
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tRDRDDR_combobox")
            {
                // The reload fills this shared control from index 56 under HasWell_EP and from
                // index 45 under HasWell. Here the slot is chosen by the X99 marker in the system
                // text instead: 56 when it is present, 45 otherwise.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    CurrentSetting[56] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                else
                    CurrentSetting[45] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                // The flag is set after the store.
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tRDRDDD_combobox")
            {
                // Slot 57 with the X99 marker, 46 without.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    CurrentSetting[57] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                else
                    CurrentSetting[46] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRWR_combobox")
            {
                // tWRWR pick, stored in slot 47.
                CurrentSetting[47] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRWRDR_combobox")
            {
                // Slot 58 with the X99 marker, 48 without.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    CurrentSetting[58] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                else
                    CurrentSetting[48] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRWRDD_combobox")
            {
                // Slot 59 with the X99 marker, 49 without.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    CurrentSetting[59] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                else
                    CurrentSetting[49] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRRD_combobox")
            {
                // Slot 50. The derived tWTR is not recomputed here; that happens only on a channel
                // reload.
                CurrentSetting[50] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRRDDR_combobox")
            {
                // Slot 62 with the X99 marker, 51 without.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") != -1)
                    CurrentSetting[62] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                else
                    CurrentSetting[51] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tWRRDDD_combobox")
            {
                // tWRRDDD pick, stored in slot 52.
                CurrentSetting[52] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tRDWR_combobox")
            {
                // tRDWR pick, stored in slot 53.
                CurrentSetting[53] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tRDWRDR_combobox")
            {
                // tRDWRDR pick, stored in slot 54.
                CurrentSetting[54] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }
            if (((ComboBox)sender).Name == "tRDWRDD_combobox")
            {
                // tRDWRDD pick, stored in slot 55.
                CurrentSetting[55] = int.TryParse(setting, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out iObject) ? iObject : (int)Convert.ToDouble(setting);
                bPressStatus = true;
            }

            // bPressStatus is a field, so when no block above matched, its state from an earlier
            // event decides. True gives SetUIBtnStatus(Btn_Apply, 3, 0) and false gives
            // (Btn_Apply, 3, 3).
            if (bPressStatus)
                SetUIBtnStatus(Btn_Apply, 3, 0);
            else
                SetUIBtnStatus(Btn_Apply, 3, 3);
        }
    }
}
