/*
 * Reads a saved DRAM timing profile from a stream, one "Key = value" text line at a time, and
 * shows each recognised value in this window in two places: the selection of the matching ComboBox
 * and a fixed slot of the CurrentSetting array. The Channel line becomes a numeric code that
 * depends on the CPU name in MOTHERBOARD_VARIABLE and on the board string from
 * sMB.SystemInfor(101, 0). Each timing value selects the entry at its position in the matching
 * timingrange list; on some platforms that position is shifted by one, because entry 0 is selected
 * directly for the value "0". Which keys are read depends on the platform: CommandRate is skipped
 * when sMB.SystemInfor(100, 0) is "AMD", and two extra groups of keys are read either for
 * SkyLake-X and Cascade Lake-X names or for other SkyLake names. At the end the reader is closed,
 * which also closes the stream that was passed in.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_DRAM.xaml
    /// </summary>
    public partial class Ad_DRAM : Window
    {
         private void LoadValue(System.IO.Stream st)
        {
            // Holds the current raw line. It becomes null at end of stream, and that ends the
            // loop.
            string tempLine = "";
            // Reused for every ComboBox looked up by name; the "as" cast gives null if the named
            // element is not a ComboBox.
            ComboBox ccbbox;
            // Reused by every branch for the ComboBox index. It is assigned fresh before each use,
            // so no value carries over from one line to the next.
            int i = 0;
            string s = "";
            // Text without a byte order mark is decoded with Encoding.Default; this StreamReader
            // constructor still honours a byte order mark if the stream starts with one.
            StreamReader sr = new StreamReader(st, Encoding.Default);
            // Receives the Int32.TryParse result and is read only when TryParse succeeds.
            int x = 0;
            // ReadLine returns null only at end of stream. A blank line comes back as an empty
            // string and matches no key.
            while ((tempLine = sr.ReadLine()) != null)
            {
                // Channel starts an else-if chain that runs through tCKE, so each line is handled
                // by at most one key of that chain. The two platform groups further down are
                // tested separately on every line.
                if (tempLine.IndexOf("Channel =") > -1)
                {
                    // Replace removes every occurrence of the key and Trim removes the surrounding
                    // spaces, so "Channel = AB" leaves "AB".
                    s = tempLine.Replace("Channel =", "").Trim();
                    // The first branch covers any CPU name without "SkyLake-X", plus any name with
                    // "Cascade Lake-X". Only a SkyLake-X name without Cascade Lake-X takes the
                    // letter-per-channel mapping in the else branch: A=1, B=2, C=3, D=4, and
                    // anything else 5, so "All" gives 5 there.
                    if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                    {
                        // On an X299 board, B or D gives 1 and All gives 4. On other boards, B
                        // gives 1 and AB gives 4. Every other string, including A, gives 0; for
                        // example "D" on a board other than X299 gives 0.
                        if (sMB.SystemInfor(101, 0) == "X299")
                            this.CurrentSetting[0] = (s.Equals("B") || s.Equals("D")) ? 1 : (s.Equals("All") == true ? 4 : 0);
                        else
                            this.CurrentSetting[0] = s.Equals("B") ? 1 : (s.Equals("AB") == true ? 4 : 0);
                    }
                    else
                        this.CurrentSetting[0] = s.Equals("A") ? 1 : (s.Equals("B") == true ? 2 : (s.Equals("C") == true ? 3 : (s.Equals("D") == true ? 4 : 5)));

                     
                    // The ComboBox is updated only when the text in the Channel_value label
                    // differs from the file's value. When they match, only CurrentSetting[0]
                    // changes.
                    Label Channel_value_Lbl = this.FindName("Channel_value") as Label;
                    // Both sides are typed string, so != compares the text itself, not references.
                    if ((string)Channel_value_Lbl.Content != s)
                    {
                        // The Channel selection uses no +1 shift, unlike the timing keys below, so
                        // a list position maps straight to the ComboBox entry.
                        ccbbox = this.FindName("Channel_combobox") as ComboBox;
                        // The search key differs by branch. The first branch searches csChannel
                        // for the letters themselves, for example "AB". The SkyLake-X branch
                        // searches for the numeric code as text, so "C" is looked up as "3".
                        if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X")) i = timingrange.csChannel.IndexOf(s);
                        else i = timingrange.csChannel.IndexOf(CurrentSetting[0].ToString());

                        // A value not found in the list gives -1, and the current selection is
                        // then left unchanged.
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                }
                else if (!sMB.SystemInfor(100, 0).Equals("AMD") && tempLine.IndexOf("CommandRate =") > -1)
                {
                    // This branch runs only when sMB.SystemInfor(100, 0) is not "AMD". On AMD a
                    // CommandRate line matches no later key and is ignored entirely, including its
                    // CurrentSetting[1] slot.
                    s = tempLine.Replace("CommandRate =", "").Trim();
                    // FindName searches this window's name scope, so the ComboBox names must match
                    // the XAML exactly, including case.
                    ccbbox = this.FindName("CommandRate_combobox") as ComboBox;
                    // The value "0" selects entry 0 directly, without looking in the list. This is
                    // the same in every timing branch below.
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // On SkyLake CPU names the list position is shifted by one to step past
                        // entry 0. For example, "2" at list position 1 selects entry 2 on SkyLake
                        // and entry 1 elsewhere. A value missing from the list gives -1, which the
                        // shift turns into 0, so entry 0 is selected on SkyLake while other CPUs
                        // keep their previous selection.
                        i = timingrange.csCommandRate.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }

                    this.CurrentSetting[1] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TCL =") > -1)
                {
                    // The key is matched case-sensitively, so "TCL =" here and the lower-case
                    // "tCWL =", "tCKE =" and "tCCD" keys below must keep the file's exact casing.
                    s = tempLine.Replace("TCL =", "").Trim();
                    // Unlike CommandRate, TCL is read on AMD platforms as well.
                    ccbbox = this.FindName("tCL_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // The shift of one applies on SkyLake names or when sMB.SystemInfor(100,
                        // 0) is "AMD". So on AMD, a value at cstCL position 3 selects entry 4, and
                        // a missing value selects entry 0.
                        i = timingrange.cstCL.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || sMB.SystemInfor(100, 0).Equals("AMD") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // The parsed number is stored even when the list lookup failed, so a value
                    // outside the list still reaches CurrentSetting[2].
                    this.CurrentSetting[2] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRCD =") > -1)
                {
                    // Matches "TRCD =" only. A "TRCDRD =" or "TRCDWR =" line does not contain this
                    // text, because the character after TRCD there is not a space.
                    s = tempLine.Replace("TRCD =", "").Trim();
                    ccbbox = this.FindName("tRCD_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // Unlike TRCDRD and TRCDWR, TRCD is shifted only for SkyLake names, so on
                        // AMD its list positions map straight to ComboBox entries.
                        i = timingrange.csTRCD.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // The slots from 0 to 15 follow the order of this chain: Channel 0,
                    // CommandRate 1, TCL 2, TRCD 3, and so on up to TFAW at 15.
                    this.CurrentSetting[3] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRCDRD =") > -1)
                {
                    // Same steps as TRCD, but for the TRCDRD list and ComboBox, writing slot 4.
                    s = tempLine.Replace("TRCDRD =", "").Trim();
                    ccbbox = this.FindName("tRCDRD_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // Shifted by one on SkyLake names or on AMD, like TCL; for example, list
                        // position 0 selects entry 1 on either platform.
                        i = timingrange.csTRCDRD.IndexOf(s)+ (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || sMB.SystemInfor(100, 0).Equals("AMD") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // Slot 4 holds TRCDRD; the slot is written after the selection, so a
                    // FormatException here leaves the ComboBox already changed.
                    this.CurrentSetting[4] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRCDWR =") > -1)
                {
                    // Same steps for TRCDWR, writing slot 5.
                    s = tempLine.Replace("TRCDWR =", "").Trim();
                    ccbbox = this.FindName("tRCDWR_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TRCDWR uses the SkyLake-or-AMD shift, the same as TRCDRD.
                        i = timingrange.csTRCDWR.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || sMB.SystemInfor(100, 0).Equals("AMD") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[5] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRP =") > -1)
                {
                    // TRP, slot 6; "TRP =" is not contained in any other key handled here.
                    s = tempLine.Replace("TRP =", "").Trim();
                    ccbbox = this.FindName("tRP_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TRP uses the SkyLake-or-AMD shift.
                        i = timingrange.csTRP.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || sMB.SystemInfor(100, 0).Equals("AMD") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[6] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRAS =") > -1)
                {
                    // TRAS, slot 7.
                    s = tempLine.Replace("TRAS =", "").Trim();
                    ccbbox = this.FindName("tRAS_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TRAS uses the SkyLake-or-AMD shift; it is the last key in this chain to
                        // apply the AMD shift.
                        i = timingrange.csTRAS.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") || sMB.SystemInfor(100, 0).Equals("AMD") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[7] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRFC =") > -1)
                {
                    // TRFC, slot 8.
                    s = tempLine.Replace("TRFC =", "").Trim();
                    ccbbox = this.FindName("tRFC_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TRFC is shifted only for SkyLake names; on AMD, position 0 of csTRFC
                        // selects entry 0, the same entry that "0" selects.
                        i = timingrange.csTRFC.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[8] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TWR =") > -1)
                {
                    // Matches "TWR =" only; "TRCDWR =" contains "DWR =", not "TWR =", so the two
                    // keys stay apart.
                    s = tempLine.Replace("TWR =", "").Trim();
                    ccbbox = this.FindName("tWR_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TWR is shifted only for SkyLake names.
                        i = timingrange.csTWR.IndexOf(s)+ (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[9] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TWTR =") > -1)
                {
                    // TWTR, slot 10. A "TWTR_L =" line does not match here, because the underscore
                    // follows TWTR instead of " =".
                    s = tempLine.Replace("TWTR =", "").Trim();
                    ccbbox = this.FindName("tWTR_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TWTR is shifted only for SkyLake names.
                        i = timingrange.csTWTR.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[10] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TWTR_L =") > -1)
                {
                    // TWTR_L, slot 11.
                    s = tempLine.Replace("TWTR_L =", "").Trim();
                    ccbbox = this.FindName("tWTR_L_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // The shift of one applies on every platform here. Position 0 of csTWTR_L
                        // selects entry 1, and a missing value (-1) selects entry 0 instead of
                        // leaving the selection unchanged.
                        i = timingrange.csTWTR_L.IndexOf(s) + 1;
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // Slot 11 holds TWTR_L regardless of which entry was selected.
                    this.CurrentSetting[11] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRRD =") > -1)
                {
                    // TRRD, slot 12; "TRRD_L =" lines are kept out by the space in the key.
                    s = tempLine.Replace("TRRD =", "").Trim();
                    ccbbox = this.FindName("tRRD_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // The operands are written in the opposite order to the other branches,
                        // but the sum is the same: +1 only for SkyLake names.
                        i =(MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0) + timingrange.csTRRD.IndexOf(s) ;
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[12] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRRD_L =") > -1)
                {
                    // TRRD_L, slot 13.
                    s = tempLine.Replace("TRRD_L =", "").Trim();
                    ccbbox = this.FindName("tRRD_L_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // Shifted by one on every platform, like TWTR_L.
                        i = timingrange.csTRRD_L.IndexOf(s) + 1;
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[13] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TRTP =") > -1)
                {
                    // TRTP, slot 14.
                    s = tempLine.Replace("TRTP =", "").Trim();
                    ccbbox = this.FindName("tRTP_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TRTP is shifted only for SkyLake names.
                        i = timingrange.csTRTP.IndexOf(s) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[14] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("TFAW =") > -1)
                {
                    // TFAW, slot 15, the last of the consecutive slots.
                    s = tempLine.Replace("TFAW =", "").Trim();
                    ccbbox = this.FindName("tFAW_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        // TFAW is shifted only for SkyLake names.
                        i = timingrange.csTFAW.IndexOf(s)+ (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    this.CurrentSetting[15] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("tCWL =") > -1)
                {
                    // tCWL writes slot 17 and tCKE writes slot 18. Slot 16 is not written by this
                    // method.
                    s = tempLine.Replace("tCWL =", "").Trim();
                    ccbbox = this.FindName("tCWL_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        i = timingrange.cstCWL.IndexOf(s) + 1;
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // A value found in the list but parsed from text like "9.5" stores 9 here,
                    // while the ComboBox shows the list entry that matched "9.5" exactly.
                    this.CurrentSetting[17] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                else if (tempLine.IndexOf("tCKE =") > -1)
                {
                    // tCKE, slot 18, the last key of the else-if chain.
                    s = tempLine.Replace("tCKE =", "").Trim();
                    ccbbox = this.FindName("tCKE_combobox") as ComboBox;
                    if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                    else
                    {
                        i = timingrange.cstCKE.IndexOf(s) + 1;
                        if (i > -1) ccbbox.SelectedIndex = i;
                    }
                    // Each of the keys below is parsed with the same integer-then-double rule as
                    // CommandRate.
                    this.CurrentSetting[18] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                }
                 // This if stands apart from the chain above, so it is tested on every line,
                 // including lines the chain already handled; because the keys differ, a line
                 // normally matches in one place only. Unlike the Channel test, both a SkyLake-X
                 // name and a Cascade Lake-X name enter here.
                 if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    if (tempLine.IndexOf("tCCD =") > -1)
                    {
                        // tCCD, slot 21. "tCCD_L =", "tCCD_WR =" and "tCCD_WR_L =" lines do not
                        // contain "tCCD =", so the else-if order here does not matter.
                        s = tempLine.Replace("tCCD =", "").Trim();
                        ccbbox = this.FindName("tCCD_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            // All four tCCD keys are shifted by one on every platform, with entry
                            // 0 selected only by "0" or by a value missing from the list.
                            i = timingrange.cstCCD.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        // tCCD, tCCD_L, tCCD_WR and tCCD_WR_L fill slots 21 to 24 in that order.
                        this.CurrentSetting[21] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("tCCD_L =") > -1)
                    {
                        // tCCD_L, slot 22.
                        s = tempLine.Replace("tCCD_L =", "").Trim();
                        ccbbox = this.FindName("tCCD_L_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.cstCCD_L.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[22] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("tCCD_WR =") > -1)
                    {
                        // tCCD_WR, slot 23; a "tCCD_WR_L =" line has "_L" after tCCD_WR and does
                        // not match.
                        s = tempLine.Replace("tCCD_WR =", "").Trim();
                        ccbbox = this.FindName("tCCD_WR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.cstCCD_WR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[23] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("tCCD_WR_L =") > -1)
                    {
                        // tCCD_WR_L, slot 24.
                        s = tempLine.Replace("tCCD_WR_L =", "").Trim();
                        ccbbox = this.FindName("tCCD_WR_L_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.cstCCD_WR_L.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[24] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                }
                // Same test as the tCCD group, repeated for a second set of keys. When the real
                // CPU name has neither SkyLake-X nor Cascade Lake-X, the else-if below checks
                // CPU_Name for "SkyLake" and reads a different key set into slots 76 to 91.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    // "TRDRDDR =" here and "TRDRDDR2 =" in the SkyLake group are in exclusive
                    // branches, and neither text contains the other because of the space before
                    // "=".
                    if (tempLine.IndexOf("TRDRDDR =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDR =", "").Trim();
                        ccbbox = this.FindName("tRDRDDR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        // TRDRDDR, TRDRDDD, TRDRDDS and TRDRDDS_L fill slots 49 to 52. In this
                        // group every key is shifted by one on every platform.
                        this.CurrentSetting[49] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDRDDD =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDD =", "").Trim();
                        ccbbox = this.FindName("tRDRDDD_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDD.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[50] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDRDDS =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDS =", "").Trim();
                        ccbbox = this.FindName("tRDRDDS_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDS.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[51] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDRDDS_L =") > -1)
                    {
                        // "TRDRDDS =" is tested first but does not match a "TRDRDDS_L =" line, so
                        // this branch is reached.
                        s = tempLine.Replace("TRDRDDS_L =", "").Trim();
                        ccbbox = this.FindName("tRDRDDS_L_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDS_L.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[52] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }

                    else if (tempLine.IndexOf("TWRWRDR =") > -1)
                    {
                        // TWRWRDR, TWRWRDD, TWRWRDS and TWRWRDS_L fill slots 54 to 57. Slot 53 is
                        // not written here.
                        s = tempLine.Replace("TWRWRDR =", "").Trim();
                        ccbbox = this.FindName("tWRWRDR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        // As in the other groups, the ComboBox is set before the value is parsed,
                        // so an unreadable value changes the selection and then throws.
                        this.CurrentSetting[54] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TWRWRDD =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDD =", "").Trim();
                        ccbbox = this.FindName("tWRWRDD_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDD.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[55] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TWRWRDS =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDS =", "").Trim();
                        ccbbox = this.FindName("tWRWRDS_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDS.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[56] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TWRWRDS_L =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDS_L =", "").Trim();
                        ccbbox = this.FindName("tWRWRDS_L_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDS_L.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[57] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDWRSR =") > -1)
                    {
                        // TRDWRSR, TRDWRDR, TRDWRDD and TRDWRDS fill slots 63 to 66, higher than
                        // the TWRRD keys that come after them in this chain.
                        s = tempLine.Replace("TRDWRSR =", "").Trim();
                        ccbbox = this.FindName("tRDWRSR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRSR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        // Slot 63 holds TRDWRSR.
                        this.CurrentSetting[63] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDWRDR =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDR =", "").Trim();
                        ccbbox = this.FindName("tRDWRDR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[64] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDWRDD =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDD =", "").Trim();
                        ccbbox = this.FindName("tRDWRDD_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDD.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[65] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TRDWRDS =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDS =", "").Trim();
                        ccbbox = this.FindName("tRDWRDS_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDS.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[66] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }

                    else if (tempLine.IndexOf("TWRRDDR =") > -1)
                    {
                        // TWRRDDR, TWRRDDD and TWRRDDS fill slots 59 to 61. Their place in the
                        // chain only affects which test runs first, not the slots.
                        s = tempLine.Replace("TWRRDDR =", "").Trim();
                        ccbbox = this.FindName("tWRRDDR_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDR.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        // Slot 59 holds TWRRDDR.
                        this.CurrentSetting[59] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TWRRDDD =") > -1)
                    {
                        s = tempLine.Replace("TWRRDDD =", "").Trim();
                        ccbbox = this.FindName("tWRRDDD_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDD.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[60] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                    else if (tempLine.IndexOf("TWRRDDS =") > -1)
                    {
                        s = tempLine.Replace("TWRRDDS =", "").Trim();
                        ccbbox = this.FindName("tWRRDDS_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDS.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                        this.CurrentSetting[61] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                    }
                }
                else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                {
                    if (tempLine.IndexOf("TRDRDSG =") > -1)
                    {
                        s = tempLine.Replace("TRDRDSG =", "").Trim();
                        // TRDRDSG, TRDRDDG, TRDRDDR2 and TRDRDDD2 fill slots 76 to 79.
                        this.CurrentSetting[76] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDRDSG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            // Every key in this group is shifted by one with no platform test;
                            // this branch is reached only for SkyLake names anyway.
                            i = timingrange.csTRDRDSG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }

                    }
                    else if (tempLine.IndexOf("TRDRDDG =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDG =", "").Trim();
                        // Slot 77 holds TRDRDDG.
                        this.CurrentSetting[77] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDRDDG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDRDDR2 =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDR2 =", "").Trim();
                        // Slot 78 holds TRDRDDR2.
                        this.CurrentSetting[78] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDRDDR2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDR2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDRDDD2 =") > -1)
                    {
                        s = tempLine.Replace("TRDRDDD2 =", "").Trim();
                        // Slot 79 holds TRDRDDD2.
                        this.CurrentSetting[79] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDRDDD2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDRDDD2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRWRSG =") > -1)
                    {
                        // TWRWRSG, TWRWRDG, TWRWRDR2 and TWRWRDD2 fill slots 80 to 83.
                        s = tempLine.Replace("TWRWRSG =", "").Trim();
                        // Slot 80 holds TWRWRSG.
                        this.CurrentSetting[80] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRWRSG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRSG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRWRDG =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDG =", "").Trim();
                        this.CurrentSetting[81] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRWRDG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRWRDR2 =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDR2 =", "").Trim();
                        this.CurrentSetting[82] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRWRDR2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDR2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRWRDD2 =") > -1)
                    {
                        s = tempLine.Replace("TWRWRDD2 =", "").Trim();
                        this.CurrentSetting[83] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRWRDD2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRWRDD2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRRDSG =") > -1)
                    {
                        // TWRRDSG, TWRRDDG, TWRRDDR2 and TWRRDDD2 fill slots 88 to 91, even though
                        // their branches come before the TRDWR ones that fill slots 84 to 87.
                        s = tempLine.Replace("TWRRDSG =", "").Trim();
                        // Slot 88 holds TWRRDSG.
                        this.CurrentSetting[88] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRRDSG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDSG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRRDDG =") > -1)
                    {
                        s = tempLine.Replace("TWRRDDG =", "").Trim();
                        this.CurrentSetting[89] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRRDDG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRRDDR2 =") > -1)
                    {
                        s = tempLine.Replace("TWRRDDR2 =", "").Trim();
                        this.CurrentSetting[90] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRRDDR2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDR2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TWRRDDD2 =") > -1)
                    {
                        s = tempLine.Replace("TWRRDDD2 =", "").Trim();
                        this.CurrentSetting[91] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tWRRDDD2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTWRRDDD2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDWRSG =") > -1)
                    {
                        // TRDWRSG, TRDWRDG, TRDWRDR2 and TRDWRDD2 fill slots 84 to 87.
                        s = tempLine.Replace("TRDWRSG =", "").Trim();
                        // Slot 84 holds TRDWRSG.
                        this.CurrentSetting[84] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDWRSG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRSG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDWRDG =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDG =", "").Trim();
                        this.CurrentSetting[85] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDWRDG_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDG.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDWRDR2 =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDR2 =", "").Trim();
                        this.CurrentSetting[86] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDWRDR2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDR2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                    else if (tempLine.IndexOf("TRDWRDD2 =") > -1)
                    {
                        s = tempLine.Replace("TRDWRDD2 =", "").Trim();
                        this.CurrentSetting[87] = Int32.TryParse(s, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out x) ? x : (int)Convert.ToDouble(s);
                        ccbbox = this.FindName("tRDWRDD2_combobox") as ComboBox;
                        if (s.Equals("0")) ccbbox.SelectedIndex = 0;
                        else
                        {
                            i = timingrange.csTRDWRDD2.IndexOf(s) + 1;
                            if (i > -1) ccbbox.SelectedIndex = i;
                        }
                    }
                }
            }
            // Closing the reader also closes the stream passed in, so the caller cannot read st
            // again after this method returns. This line is reached only when every line was
            // processed without an exception.
            sr.Close();
        }
    }
}
