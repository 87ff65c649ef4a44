/*
 * Restores the saved DRAM timing choices for one memory channel into this window, from a
 * plain-text file of "KEY = value" lines. The CPU and board strings pick a channel letter or group
 * name, which becomes part of the file name; if that file is missing, nothing changes. Each line
 * is tested against fixed key texts, and the set of keys honoured depends on whether the CPU
 * strings mention SkyLake-X or Cascade Lake-X, SkyLake, or AMD. For each matched key, the named
 * combo box selects the value's position in the matching timingrange list, shifted by a
 * CPU-dependent offset, and the number is stored in a fixed CurrentSetting slot. The method relies
 * on those named combo boxes, the timingrange lists and CurrentSetting already being in place when
 * it runs.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Text;
using System.Windows;
using VersionApp;
using System.Linq;
using System.Windows.Controls;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_DRAM.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_DRAM : Window
    {
        /// <summary>
        /// Fills the timing controls and CurrentSetting from the file chosen by iChannel. The
        /// meaning of iChannel differs by platform: the SkyLake-X/Cascade Lake-X branch counts from
        /// 1, and the other branches count from 0. A value outside a branch's listed numbers falls
        /// back to that branch's group name. Keys missing from the file leave their controls and
        /// CurrentSetting slots as they were.
        /// </summary>
        private void LoadSetValue(int iChannel)
        {
            // Holds the suffix for the file name. Each branch below assigns it, so the empty start
            // value never reaches the path.
            string value = "";

            // SkyLake-X and Cascade Lake-X are matched on CPU_Real_Name. The SkyLake-only branch
            // further down tests CPU_Name instead, so the two fields are checked separately.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
            {
                // One-based mapping across four channels. For example, iChannel 3 gives "C" and
                // reads TimingC.adram, while iChannel 0 or 5 gives "All" and reads
                // TimingAll.adram.
                value = iChannel == 1 ? "A" : iChannel == 2 ? "B" : iChannel == 3 ? "C" : iChannel == 4 ? "D" : "All";
            }
            else if (sMB.SystemInfor(101, 0) == "X299")
            {
                // On an X299 board, TwoDRAMVol moves the two channel slots from A/B to C/D. For
                // example, iChannel 1 with TwoDRAMVol set gives "D" and reads TimingD.adram. Any
                // other number gives "All" in both cases.
                if (MOTHERBOARD_VARIABLE.TwoDRAMVol) value = iChannel == 0 ? "C" : iChannel == 1 ? "D" : "All";
                else value = iChannel == 0 ? "A" : iChannel == 1 ? "B" : "All";
            }
            else
            {
                // Zero-based mapping on other boards. Any value other than 0 or 1 selects the
                // combined "AB" file, so iChannel 2 reads TimingAB.adram.
                value = iChannel == 0 ? "A" : iChannel == 1 ? "B" : "AB";
            }

            // The path joins strWindir with the relative folder, then places the suffix in {0}.
            // strWindir must therefore end with a separator for the folder to sit under it. If the
            // file is missing, the method returns before any control or CurrentSetting slot is
            // touched.
            if (!File.Exists(string.Format(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Timing{0}.adram", value))) return;

            string tmpRead = "";
            // Reassigned for each matched key through FindName. The "as ComboBox" cast yields null
            // when the name is not registered or is not a ComboBox, and setting SelectedIndex on
            // null then throws NullReferenceException.
            ComboBox comboBox;
            // Shared by almost every key block. It is reassigned before each use, so no value
            // carries over from one key to the next. The TCL block uses its own index2 instead.
            int index = 0;
            string temp = "";
            // Opens the same path that was just checked, using the platform's default text
            // encoding. The file is read forward once, one line at a time.
            StreamReader sr = new StreamReader(string.Format(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Timing{0}.adram", value), Encoding.Default);
            // Receives the integer from int.TryParse in every key block. It is meaningful only
            // when that call returns true.
            int test;
            // Each line is tested against up to three separate groups of keys: the common timings,
            // the SkyLake-X/Cascade Lake-X tCWL/tCKE/tCCD group, and the turnaround group. A line
            // can therefore be handled by more than one group if its text matches keys in both.
            while ((tmpRead = sr.ReadLine()) != null)
            {
                // CommandRate is read only when SystemInfor(100, 0) does not report "AMD". On AMD
                // systems a CommandRate line falls through to the common chain and matches nothing
                // there. The query is repeated for every line read.
                if (!sMB.SystemInfor(100, 0).Equals("AMD"))
                {
                    // Matching is a substring search for the key followed by " =". A key therefore
                    // matches anywhere in the line, not only at its start.
                    if (tmpRead.IndexOf("CommandRate =") > -1)
                    {
                        // Removes the key text and trims spaces, leaving only the value text. For
                        // example, "CommandRate = 2" leaves "2".
                        temp = tmpRead.Replace("CommandRate =", "").Trim();
                        // Looks the control up by its registered name in this window's name scope.
                        // Each key block uses a different control name.
                        comboBox = FindName("CommandRate_combobox") as ComboBox;
                        // The text "0" selects the first item directly, without looking it up in
                        // the list. The numeric value 0 is still stored in CurrentSetting below.
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            // The item position is the value's position in csCommandRate, plus 1
                            // when CPU_Name contains "SkyLake". For example, "2" at list position
                            // 1 selects item 2 on SkyLake and item 1 elsewhere.
                            index = timingrange.csCommandRate.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                            // A value not found in the list gives -1. With no offset, the
                            // selection is left unchanged. With the +1 offset, the result becomes
                            // 0 and selects the first item, the same as "0".
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        CurrentSetting[1] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        // Skips the remaining key tests for this line, so a CommandRate line is
                        // never offered to the later groups.
                        continue;
                    }
                }
                // Start of the common timing chain, which is tested on every platform. Its else-if
                // links mean a line is handled by at most one key in this chain.
                if (tmpRead.IndexOf("TCL =") > -1)
                {
                    temp = tmpRead.Replace("TCL =", "").Trim();
                    // The control name uses a lower-case "t" while the file key is upper case.
                    // Both the key match and FindName compare text case-sensitively.
                    comboBox = FindName("tCL_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // Here the +1 offset applies on SkyLake and on AMD; only other CPUs use 0.
                        // For example, on AMD a "16" at position 4 of cstCL selects item 5, and on
                        // other CPUs it selects item 4.
                        int index2 = timingrange.cstCL.IndexOf(temp) + (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") && !sMB.SystemInfor(100, 0).Equals("AMD") ? 0 : 1);
                        if (index2 > -1)
                            comboBox.SelectedIndex = index2;
                    }
                    // Slot 2 holds tCL. The slot receives the parsed number even when the list
                    // lookup found no position for the text.
                    CurrentSetting[2] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRCD =") > -1)
                {
                    // Keeps the value text after "TRCD =". "TRCDRD =" and "TRCDWR =" lines do not
                    // match this key, because in those keys "TRCD" is followed by another letter
                    // instead of " =".
                    temp = tmpRead.Replace("TRCD =", "").Trim();
                    comboBox = FindName("tRCD_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // tRCD uses the SkyLake-only offset rule, unlike the AMD-aware rule used
                        // for tCL. On AMD the offset is 0.
                        index = timingrange.csTRCD.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 3 holds tRCD.
                    CurrentSetting[3] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRCDRD =") > -1)
                {
                    // Keeps the value text after "TRCDRD =", which is checked only after TRCD has
                    // failed to match.
                    temp = tmpRead.Replace("TRCDRD =", "").Trim();
                    comboBox = FindName("tRCDRD_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // Same AMD-aware offset as tCL. The offset is +1 when CPU_Name contains
                        // "SkyLake" or SystemInfor(100, 0) equals "AMD", and 0 otherwise.
                        index = timingrange.csTRCDRD.IndexOf(temp) + (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") && !sMB.SystemInfor(100, 0).Equals("AMD") ? 0 : 1);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 4 holds tRCDRD.
                    CurrentSetting[4] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRCDWR =") > -1)
                {
                    // Keeps the value text after "TRCDWR =".
                    temp = tmpRead.Replace("TRCDWR =", "").Trim();
                    comboBox = FindName("tRCDWR_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // Same AMD-aware offset as tRCDRD. For example, on AMD a value at position
                        // 3 of csTRCDWR selects item 4.
                        index = timingrange.csTRCDWR.IndexOf(temp) + (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") && !sMB.SystemInfor(100, 0).Equals("AMD") ? 0 : 1);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 5 holds tRCDWR.
                    CurrentSetting[5] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRP =") > -1)
                {
                    // Keeps the value text after "TRP =". A "TRTP =" line does not contain "TRP
                    // =", because a T sits between its R and P, so it reaches its own test below.
                    temp = tmpRead.Replace("TRP =", "").Trim();
                    comboBox = FindName("tRP_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // AMD-aware offset as for tCL: +1 on SkyLake or AMD, 0 otherwise.
                        index = timingrange.csTRP.IndexOf(temp) + (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") && !sMB.SystemInfor(100, 0).Equals("AMD") ? 0 : 1);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 6 holds tRP.
                    CurrentSetting[6] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRAS =") > -1)
                {
                    // Keeps the value text after "TRAS =".
                    temp = tmpRead.Replace("TRAS =", "").Trim();
                    comboBox = FindName("tRAS_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // AMD-aware offset. A value missing from csTRAS gives -1 + 1 = 0 on
                        // SkyLake or AMD, which selects the first item.
                        index = timingrange.csTRAS.IndexOf(temp) + (!MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") && !sMB.SystemInfor(100, 0).Equals("AMD") ? 0 : 1);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 7 holds tRAS.
                    CurrentSetting[7] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRFC =") > -1)
                {
                    // Keeps the value text after "TRFC =".
                    temp = tmpRead.Replace("TRFC =", "").Trim();
                    comboBox = FindName("tRFC_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset. For example, "350" at position 10 of csTRFC selects
                        // item 11 on SkyLake and item 10 on AMD or other CPUs.
                        index = timingrange.csTRFC.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 8 holds tRFC. The list lookup compares text exactly, so "350.0" is
                    // stored as 350 here but may find no position in csTRFC.
                    CurrentSetting[8] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TWR =") > -1)
                {
                    // Keeps the value text after "TWR =". The longer keys beginning with TWR, such
                    // as "TWRWRDR =", do not contain "TWR =", so they are not caught here.
                    temp = tmpRead.Replace("TWR =", "").Trim();
                    comboBox = FindName("tWR_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset: +1 when CPU_Name contains "SkyLake", otherwise 0.
                        index = timingrange.csTWR.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 9 holds tWR.
                    CurrentSetting[9] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TWTR =") > -1)
                {
                    // Keeps the value text after "TWTR =". A "TWTR_L =" line does not contain
                    // "TWTR =", because an underscore follows TWTR, so that line falls through to
                    // the next test.
                    temp = tmpRead.Replace("TWTR =", "").Trim();
                    comboBox = FindName("tWTR_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset.
                        index = timingrange.csTWTR.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 10 holds tWTR.
                    CurrentSetting[10] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TWTR_L =") > -1)
                {
                    // The long-variant key is handled on every platform in this chain, although
                    // its combo box is looked up by name regardless of CPU.
                    temp = tmpRead.Replace("TWTR_L =", "").Trim();
                    comboBox = FindName("tWTR_L_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // The +1 offset here does not depend on the CPU. A value at position 0 of
                        // csTWTR_L selects item 1, and a missing value selects item 0.
                        index = timingrange.csTWTR_L.IndexOf(temp) + 1;
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 11 holds tWTR_L.
                    CurrentSetting[11] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRRD =") > -1)
                {
                    // Keeps the value text after "TRRD =". A "TRRD_L =" line is excluded by the
                    // underscore in the same way as TWTR_L.
                    temp = tmpRead.Replace("TRRD =", "").Trim();
                    comboBox = FindName("tRRD_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset.
                        index = timingrange.csTRRD.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 12 holds tRRD.
                    CurrentSetting[12] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRRD_L =") > -1)
                {
                    // Keeps the value text after "TRRD_L =".
                    temp = tmpRead.Replace("TRRD_L =", "").Trim();
                    comboBox = FindName("tRRD_L_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // Fixed +1 offset, as for tWTR_L. Because -1 + 1 is 0, the check below
                        // never skips the assignment in this block.
                        index = timingrange.csTRRD_L.IndexOf(temp) + 1;
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 13 holds tRRD_L.
                    CurrentSetting[13] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TRTP =") > -1)
                {
                    // Keeps the value text after "TRTP =".
                    temp = tmpRead.Replace("TRTP =", "").Trim();
                    comboBox = FindName("tRTP_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset.
                        index = timingrange.csTRTP.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 14 holds tRTP.
                    CurrentSetting[14] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (tmpRead.IndexOf("TFAW =") > -1)
                {
                    // Last key of the common chain. A line that matched nothing here still goes on
                    // to the CPU-specific groups below.
                    temp = tmpRead.Replace("TFAW =", "").Trim();
                    comboBox = FindName("tFAW_combobox") as ComboBox;
                    if (temp.Equals("0"))
                        comboBox.SelectedIndex = 0;
                    else
                    {
                        // SkyLake-only offset, as for tFAW's neighbours tRTP and tRRD.
                        index = timingrange.csTFAW.IndexOf(temp) + (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake") ? 1 : 0);
                        if (index > -1)
                            comboBox.SelectedIndex = index;
                    }
                    // Slot 15 holds tFAW. Slot 16 is not written anywhere in this method.
                    CurrentSetting[15] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                        test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                }

                // Second group, used only for SkyLake-X and Cascade Lake-X. Every key in it uses a
                // fixed +1 offset into its cst list.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    // The keys in this group start with a lower-case "t", matching
                    // case-sensitively, unlike the upper-case keys in the other groups.
                    if (tmpRead.IndexOf("tCWL =") > -1)
                    {
                        temp = tmpRead.Replace("tCWL =", "").Trim();
                        comboBox = FindName("tCWL_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            // Fixed +1 offset. For example, a value at position 2 of cstCWL
                            // selects item 3.
                            index = timingrange.cstCWL.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 17 holds tCWL.
                        CurrentSetting[17] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("tCKE =") > -1)
                    {
                        // Keeps the value text after "tCKE =".
                        temp = tmpRead.Replace("tCKE =", "").Trim();
                        comboBox = FindName("tCKE_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.cstCKE.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 18 holds tCKE. Slots 19 and 20 are not written by this method.
                        CurrentSetting[18] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("tCCD =") > -1)
                    {
                        // "tCCD =" does not match the "tCCD_L", "tCCD_WR" or "tCCD_WR_L" lines,
                        // because an underscore follows tCCD in each of them.
                        temp = tmpRead.Replace("tCCD =", "").Trim();
                        comboBox = FindName("tCCD_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.cstCCD.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 21 holds tCCD.
                        CurrentSetting[21] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("tCCD_L =") > -1)
                    {
                        // Keeps the value text after "tCCD_L =".
                        temp = tmpRead.Replace("tCCD_L =", "").Trim();
                        comboBox = FindName("tCCD_L_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.cstCCD_L.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 22 holds tCCD_L.
                        CurrentSetting[22] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("tCCD_WR =") > -1)
                    {
                        // "tCCD_WR =" does not match a "tCCD_WR_L =" line, because of the
                        // underscore before L.
                        temp = tmpRead.Replace("tCCD_WR =", "").Trim();
                        comboBox = FindName("tCCD_WR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.cstCCD_WR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 23 holds tCCD_WR.
                        CurrentSetting[23] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("tCCD_WR_L =") > -1)
                    {
                        // Keeps the value text after "tCCD_WR_L =", the last key in this group.
                        temp = tmpRead.Replace("tCCD_WR_L =", "").Trim();
                        comboBox = FindName("tCCD_WR_L_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.cstCCD_WR_L.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 24 holds tCCD_WR_L.
                        CurrentSetting[24] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                // Third group: the same SkyLake-X/Cascade Lake-X test opens the turnaround keys.
                // Otherwise, the else branch handles plain SkyLake through CPU_Name. On any other
                // CPU, including AMD, no key from this group is read.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                {
                    // "TRDRDDR =" does not match a "TRDRDDR2 =" line, because "2" comes before the
                    // space. The "2" keys are read only in the SkyLake branch.
                    if (tmpRead.IndexOf("TRDRDDR =") > -1)
                    {
                        temp = tmpRead.Replace("TRDRDDR =", "").Trim();
                        comboBox = FindName("tRDRDDR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            // Fixed +1 offset. For example, a value at position 0 of csTRDRDDR
                            // selects item 1.
                            index = timingrange.csTRDRDDR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 49 holds the read-to-read value for TRDRDDR.
                        CurrentSetting[49] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDRDDD =") > -1)
                    {
                        // Keeps the value text after "TRDRDDD =".
                        temp = tmpRead.Replace("TRDRDDD =", "").Trim();
                        comboBox = FindName("tRDRDDD_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDD.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 50.
                        CurrentSetting[50] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDRDDS =") > -1)
                    {
                        // "TRDRDDS =" does not match a "TRDRDDS_L =" line, because of the
                        // underscore, so the long variant reaches its own test.
                        temp = tmpRead.Replace("TRDRDDS =", "").Trim();
                        comboBox = FindName("tRDRDDS_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDS.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 51.
                        CurrentSetting[51] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDRDDS_L =") > -1)
                    {
                        // Keeps the value text after "TRDRDDS_L =".
                        temp = tmpRead.Replace("TRDRDDS_L =", "").Trim();
                        comboBox = FindName("tRDRDDS_L_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDS_L.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 52. The next key writes slot 54, and slot 53 is not written by this
                        // method.
                        CurrentSetting[52] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRWRDR =") > -1)
                    {
                        // First of the write-to-write keys in this group.
                        temp = tmpRead.Replace("TWRWRDR =", "").Trim();
                        comboBox = FindName("tWRWRDR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 54.
                        CurrentSetting[54] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRWRDD =") > -1)
                    {
                        // Keeps the value text after "TWRWRDD =".
                        temp = tmpRead.Replace("TWRWRDD =", "").Trim();
                        comboBox = FindName("tWRWRDD_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDD.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 55.
                        CurrentSetting[55] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRWRDS =") > -1)
                    {
                        // "TWRWRDS =" does not match a "TWRWRDS_L =" line, because of the
                        // underscore.
                        temp = tmpRead.Replace("TWRWRDS =", "").Trim();
                        comboBox = FindName("tWRWRDS_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDS.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 56.
                        CurrentSetting[56] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRWRDS_L =") > -1)
                    {
                        // Keeps the value text after "TWRWRDS_L =".
                        temp = tmpRead.Replace("TWRWRDS_L =", "").Trim();
                        comboBox = FindName("tWRWRDS_L_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDS_L.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 57.
                        CurrentSetting[57] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDWRSR =") > -1)
                    {
                        // The read-to-write keys come next in the file-matching order, but they
                        // fill the higher slots 63 to 66.
                        temp = tmpRead.Replace("TRDWRSR =", "").Trim();
                        comboBox = FindName("tRDWRSR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRSR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 63.
                        CurrentSetting[63] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDWRDR =") > -1)
                    {
                        // Keeps the value text after "TRDWRDR =".
                        temp = tmpRead.Replace("TRDWRDR =", "").Trim();
                        comboBox = FindName("tRDWRDR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 64.
                        CurrentSetting[64] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDWRDD =") > -1)
                    {
                        // Keeps the value text after "TRDWRDD =".
                        temp = tmpRead.Replace("TRDWRDD =", "").Trim();
                        comboBox = FindName("tRDWRDD_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDD.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 65.
                        CurrentSetting[65] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TRDWRDS =") > -1)
                    {
                        // Keeps the value text after "TRDWRDS =".
                        temp = tmpRead.Replace("TRDWRDS =", "").Trim();
                        comboBox = FindName("tRDWRDS_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDS.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 66.
                        CurrentSetting[66] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRRDDR =") > -1)
                    {
                        // The write-to-read keys are tested last, yet they fill slots 59 to 61,
                        // below the read-to-write slots. The test order does not follow slot
                        // order.
                        temp = tmpRead.Replace("TWRRDDR =", "").Trim();
                        comboBox = FindName("tWRRDDR_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDR.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 59.
                        CurrentSetting[59] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRRDDD =") > -1)
                    {
                        // Keeps the value text after "TWRRDDD =".
                        temp = tmpRead.Replace("TWRRDDD =", "").Trim();
                        comboBox = FindName("tWRRDDD_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDD.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 60.
                        CurrentSetting[60] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (tmpRead.IndexOf("TWRRDDS =") > -1)
                    {
                        // Last SkyLake-X/Cascade Lake-X key. Slots 58 and 62 are not written by
                        // this method.
                        temp = tmpRead.Replace("TWRRDDS =", "").Trim();
                        comboBox = FindName("tWRRDDS_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDS.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                        // Slot 61.
                        CurrentSetting[61] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
                {
                    // Plain SkyLake branch, reached only when CPU_Real_Name has neither X name and
                    // CPU_Name contains "SkyLake". All of its keys use a fixed +1 offset.
                    if (tmpRead.IndexOf("TRDRDSG =") > -1)
                    {
                        // Keeps the value text after "TRDRDSG =".
                        temp = tmpRead.Replace("TRDRDSG =", "").Trim();
                        // In this branch the slot is filled before the combo box is looked up. The
                        // number is therefore stored even if the control lookup fails afterwards.
                        CurrentSetting[76] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        // Control for the read-to-read same-group value.
                        comboBox = FindName("tRDRDSG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            // Fixed +1 offset. For example, a value at position 1 of csTRDRDSG
                            // selects item 2.
                            index = timingrange.csTRDRDSG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDRDDG =") > -1)
                    {
                        // Keeps the value text after "TRDRDDG =".
                        temp = tmpRead.Replace("TRDRDDG =", "").Trim();
                        // Slot 77.
                        CurrentSetting[77] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDRDDG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDRDDR2 =") > -1)
                    {
                        // Keeps the value text after "TRDRDDR2 =". The "2" keeps this key separate
                        // from the SkyLake-X "TRDRDDR =" key.
                        temp = tmpRead.Replace("TRDRDDR2 =", "").Trim();
                        // Slot 78.
                        CurrentSetting[78] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDRDDR2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDR2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDRDDD2 =") > -1)
                    {
                        // Keeps the value text after "TRDRDDD2 =".
                        temp = tmpRead.Replace("TRDRDDD2 =", "").Trim();
                        // Slot 79.
                        CurrentSetting[79] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDRDDD2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDRDDD2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRWRSG =") > -1)
                    {
                        // Keeps the value text after "TWRWRSG =".
                        temp = tmpRead.Replace("TWRWRSG =", "").Trim();
                        // Slot 80.
                        CurrentSetting[80] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRWRSG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRSG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRWRDG =") > -1)
                    {
                        // Keeps the value text after "TWRWRDG =".
                        temp = tmpRead.Replace("TWRWRDG =", "").Trim();
                        // Slot 81.
                        CurrentSetting[81] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRWRDG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRWRDR2 =") > -1)
                    {
                        // Keeps the value text after "TWRWRDR2 =".
                        temp = tmpRead.Replace("TWRWRDR2 =", "").Trim();
                        // Slot 82.
                        CurrentSetting[82] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRWRDR2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDR2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRWRDD2 =") > -1)
                    {
                        // Keeps the value text after "TWRWRDD2 =".
                        temp = tmpRead.Replace("TWRWRDD2 =", "").Trim();
                        // Slot 83.
                        CurrentSetting[83] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRWRDD2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRWRDD2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRRDSG =") > -1)
                    {
                        // The write-to-read keys are tested before read-to-write here, but they
                        // fill slots 88 to 91, above the read-to-write slots 84 to 87.
                        temp = tmpRead.Replace("TWRRDSG =", "").Trim();
                        // Slot 88.
                        CurrentSetting[88] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRRDSG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDSG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRRDDG =") > -1)
                    {
                        // Keeps the value text after "TWRRDDG =".
                        temp = tmpRead.Replace("TWRRDDG =", "").Trim();
                        // Slot 89.
                        CurrentSetting[89] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRRDDG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRRDDR2 =") > -1)
                    {
                        // Keeps the value text after "TWRRDDR2 =".
                        temp = tmpRead.Replace("TWRRDDR2 =", "").Trim();
                        // Slot 90.
                        CurrentSetting[90] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRRDDR2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDR2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TWRRDDD2 =") > -1)
                    {
                        // Keeps the value text after "TWRRDDD2 =".
                        temp = tmpRead.Replace("TWRRDDD2 =", "").Trim();
                        // Slot 91, the highest slot this method writes.
                        CurrentSetting[91] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tWRRDDD2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTWRRDDD2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDWRSG =") > -1)
                    {
                        // Keeps the value text after "TRDWRSG =".
                        temp = tmpRead.Replace("TRDWRSG =", "").Trim();
                        // Slot 84.
                        CurrentSetting[84] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDWRSG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRSG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDWRDG =") > -1)
                    {
                        // Keeps the value text after "TRDWRDG =".
                        temp = tmpRead.Replace("TRDWRDG =", "").Trim();
                        // Slot 85.
                        CurrentSetting[85] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDWRDG_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDG.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDWRDR2 =") > -1)
                    {
                        // Keeps the value text after "TRDWRDR2 =".
                        temp = tmpRead.Replace("TRDWRDR2 =", "").Trim();
                        // Slot 86.
                        CurrentSetting[86] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDWRDR2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDR2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                    else if (tmpRead.IndexOf("TRDWRDD2 =") > -1)
                    {
                        // Last key of the SkyLake branch.
                        temp = tmpRead.Replace("TRDWRDD2 =", "").Trim();
                        // Slot 87.
                        CurrentSetting[87] = int.TryParse(temp, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out test) ?
                            test : (int)Convert.ToDouble(temp, System.Globalization.CultureInfo.InvariantCulture);
                        comboBox = FindName("tRDWRDD2_combobox") as ComboBox;
                        if (temp.Equals("0"))
                            comboBox.SelectedIndex = 0;
                        else
                        {
                            index = timingrange.csTRDWRDD2.IndexOf(temp) + 1;
                            if (index > -1)
                                comboBox.SelectedIndex = index;
                        }
                    }
                }
            }

            // Reached after ReadLine returns null at the end of the file, and releases the file
            // handle.
            sr.Close();
        }
    }
}
