/*
 * Handles mouse-up on the warning settings window's ApplyBtn controls and picks an action from the
 * button's Tag string: Apply, Save, Load or Default. Apply runs two passes. First it blanks any
 * entered threshold that will not parse or is outside a fixed range. Then it copies every field
 * into the shared WarningValue array, with -1.0 for an empty field, and calls ApplyValue. Save and
 * Load go through a file dialog plus SaveValue or LoadValue, and Load applies at once. Default
 * writes fixed thresholds and clears the rest, but leaves applying to a later Apply click.
 * bPressStatus holds the flags that gate the checks, the per-sensor flags from Get_Temp, and the
 * flag behind WarningValue[45].
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Management;
using CommandCenter.Toolkit;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {
        /// <summary>
        /// Only senders that cast to ApplyBtn are handled; any other sender, including a plain
        /// Label, leaves the method with no effect. Each branch compares Tag as a string with an
        /// exact, case-sensitive match. A button whose Tag is none of the four strings, or is not a
        /// string, also does nothing.
        /// </summary>
        private void UIBtnLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Label label = sender as Label;
            ApplyBtn applyBtn = sender as ApplyBtn;
            if (applyBtn != null)
            {
                // Apply works in two passes over the same scroll controls. The range pass blanks
                // bad entries in the controls themselves. The collection pass then reads the
                // controls back into WarningValue. So a rejected entry is stored as -1.0 rather
                // than as its rejected number, and the control shows it as empty afterwards.
                if ((applyBtn.Tag as string) == "Apply")
                {
                    // Btn_Apply is disabled before any work is done. Within this method only the
                    // Default branch enables it again; Load disables it as well.
                    Btn_Apply.SetDisable(true);
                    // s and d are scratch values reused by every block below, so no value in them
                    // carries over from one field to the next.
                    string s = "";
                    double d = 0.0;

                    //防呆
                    if (bPressStatus[1])
                    {
                        // Each field is checked only when its bPressStatus flag is set; index 1
                        // guards the 3V pair. Every check has the same shape: empty text is left
                        // alone, text that makes StringToDouble throw is blanked in the catch, and
                        // a parsed value outside an inclusive band is blanked. The 3V low key must
                        // lie in 2.8 to 3.28. For example, 3.0 is kept, while 3.3 is cleared
                        // because it is above 3.28.
                        s = scroll_3V.Get_low_key();
                        if (s != "")
                        {
                            try
                            {
                                // Double.CompareTo returns a negative number when d is below the
                                // bound and a positive one when it is above. Equal values pass
                                // both tests, so both ends of the band (2.8 and 3.28 here) are
                                // accepted.
                                d = StringToDouble(s);
                                if (d.CompareTo(2.8) < 0 || d.CompareTo(3.28) > 0)
                                    scroll_3V.Set_low_key("");
                            }
                            catch
                            {
                                // Any exception thrown while parsing is caught here and blanks the
                                // field. No parse failure in this pass can leave the handler.
                                scroll_3V.Set_low_key("");
                            }
                        }
                        // The 3V high key has its own band, 3.32 to 3.8. This band starts above
                        // the low band's 3.28 ceiling, so a kept low value is always below a kept
                        // high value.
                        s = scroll_3V.Get_high_key();
                        if (s != "")
                        {
                            try
                            {
                                // A high entry of 3.3 fails because it is below 3.32, and 4.0
                                // fails because it is above 3.8. Both are blanked.
                                d = StringToDouble(s);
                                if (d.CompareTo(3.32) < 0 || d.CompareTo(3.8) > 0)
                                    scroll_3V.Set_high_key("");
                            }
                            catch
                            {
                                // Only the high key is blanked here; a low key kept above is
                                // unaffected by a bad high entry.
                                scroll_3V.Set_high_key("");
                            }
                        }
                    }
                    // bPressStatus[2] guards the 5V pair. The low key must be 4.5 to 4.9 and the
                    // high key 5.05 to 5.5. The two bands do not overlap, which keeps the low
                    // below the high whenever both survive.
                    if (bPressStatus[2])
                    {
                        s = scroll_5V.Get_low_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // A low entry of 4.95 compares above 4.9 and is cleared, while
                                // 4.75 is kept.
                                if (d.CompareTo(4.5) < 0 || d.CompareTo(4.9) > 0)
                                    scroll_5V.Set_low_key("");
                            }
                            catch
                            {
                                scroll_5V.Set_low_key("");
                            }
                        }
                        s = scroll_5V.Get_high_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // A high entry of 5.0 is cleared because it is below 5.05, while
                                // 5.25 is kept.
                                if (d.CompareTo(5.05) < 0 || d.CompareTo(5.5) > 0)
                                    scroll_5V.Set_high_key("");
                            }
                            catch
                            {
                                scroll_5V.Set_high_key("");
                            }
                        }
                    }
                    // bPressStatus[3] guards the 12V pair. The low key must be 11.0 to 11.9 and
                    // the high key 12.1 to 13.0. A gap of 0.2 separates the two bands.
                    if (bPressStatus[3])
                    {
                        s = scroll_12V.Get_low_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // 11.4 is kept; 12.0 is cleared as a low value because it is above
                                // 11.9.
                                if (d.CompareTo(11.0) < 0 || d.CompareTo(11.9) > 0)
                                    scroll_12V.Set_low_key("");
                            }
                            catch
                            {
                                scroll_12V.Set_low_key("");
                            }
                        }
                        s = scroll_12V.Get_high_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // 12.0 is also rejected as a high value because it is below 12.1,
                                // so that number fits neither band of this pair.
                                if (d.CompareTo(12.1) < 0 || d.CompareTo(13.0) > 0)
                                    scroll_12V.Set_high_key("");
                            }
                            catch
                            {
                                scroll_12V.Set_high_key("");
                            }
                        }
                    }
                    // bPressStatus[4] guards the Vcore pair. It is the only voltage whose low band
                    // changes with the detected CPU.
                    if (bPressStatus[4])
                    {
                        s = scroll_Vcore.Get_low_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // If CPU_Real_Name contains either substring (an ordinal,
                                // case-sensitive match), the Vcore low key must be 0.5 to 0.8.
                                // Otherwise any value from 0.0 to 0.8 is kept. So 0.3 survives on
                                // other CPUs but is cleared on those two, and 0.9 is cleared on
                                // all of them.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                                {
                                    if (d.CompareTo(0.5) < 0 || d.CompareTo(0.8) > 0)
                                        scroll_Vcore.Set_low_key("");
                                }
                                else
                                {
                                    // This branch accepts any non-negative value up to 0.8; a
                                    // negative entry is cleared.
                                    if (d.CompareTo(0.0) < 0 || d.CompareTo(0.8) > 0)
                                        scroll_Vcore.Set_low_key("");
                                }
                            }
                            catch
                            {
                                // A parse failure blanks the low key whichever CPU branch was
                                // taken, because the try wraps both branches.
                                scroll_Vcore.Set_low_key("");
                            }
                        }
                        s = scroll_Vcore.Get_high_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // The Vcore high key uses one band, 0.9 to 2.155, for every CPU.
                                // That band starts above the 0.8 low ceiling, so the two keys
                                // cannot cross.
                                if (d.CompareTo(0.9) < 0 || d.CompareTo(2.155) > 0)
                                    scroll_Vcore.Set_high_key("");
                            }
                            catch
                            {
                                scroll_Vcore.Set_high_key("");
                            }
                        }
                    }
                    // Fan fields, gated by flags 5 through 14, each have a single key read with
                    // Get_key, not a low/high pair. Values above 12000 or below zero are cleared.
                    // For example, 12500 and -5 are blanked, while 0, 800 and 12000 are kept.
                    if (bPressStatus[5])
                    {
                        s = scroll_cpufan1.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                // The upper test uses CompareTo and the lower test a plain
                                // less-than comparison. Zero itself passes, so 0 is a valid fan
                                // entry.
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_cpufan1.Set_key("");
                            }
                            catch
                            {
                                // As with the voltage keys, unparsable fan text is blanked through
                                // Set_key("").
                                scroll_cpufan1.Set_key("");
                            }
                        }
                    }
                    // bPressStatus[6] gates scroll_cpufan2 with the same 0 to 12000 rule.
                    if (bPressStatus[6])
                    {
                        s = scroll_cpufan2.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_cpufan2.Set_key("");
                            }
                            catch
                            {
                                scroll_cpufan2.Set_key("");
                            }
                        }
                    }
                    // bPressStatus[7] gates scroll_sysfan1; the fan flags continue one per control
                    // up to 14 for scroll_sysfan8.
                    if (bPressStatus[7])
                    {
                        s = scroll_sysfan1.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan1.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan1.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan2 under flag 8, with the same 0 to 12000 bounds.
                    if (bPressStatus[8])
                    {
                        s = scroll_sysfan2.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan2.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan2.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan3 under flag 9, with the same bounds.
                    if (bPressStatus[9])
                    {
                        s = scroll_sysfan3.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan3.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan3.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan4 under flag 10.
                    if (bPressStatus[10])
                    {
                        s = scroll_sysfan4.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan4.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan4.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan5 under flag 11.
                    if (bPressStatus[11])
                    {
                        s = scroll_sysfan5.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan5.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan5.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan6 under flag 12.
                    if (bPressStatus[12])
                    {
                        s = scroll_sysfan6.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan6.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan6.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan7 under flag 13.
                    if (bPressStatus[13])
                    {
                        s = scroll_sysfan7.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan7.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan7.Set_key("");
                            }
                        }
                    }
                    // scroll_sysfan8 under flag 14, the last fan field. The temperature flags
                    // start at 16.
                    if (bPressStatus[14])
                    {
                        s = scroll_sysfan8.Get_key();
                        if (s != "")
                        {
                            try
                            {
                                d = StringToDouble(s);
                                if (d.CompareTo(12000.0) > 0 || d < 0.0)
                                    scroll_sysfan8.Set_key("");
                            }
                            catch
                            {
                                scroll_sysfan8.Set_key("");
                            }
                        }
                    }
                    // Temperature fields are gated by flags 16 through 28. Each one first stores
                    // Get_Temp in a second flag 13 places higher: 16 into 29, and so on up to 28
                    // into 41. That second flag chooses the band: 0 to 120 when true, 32 to 248
                    // when false.
                    if (bPressStatus[16])
                    {
                        s = scroll_cputemp.Get_key();
                        // The mode flag is refreshed from the control only here, and only while
                        // flag 16 is set. The collection pass further down reads bPressStatus[29]
                        // in either case, so a disabled sensor keeps the mode last written here or
                        // by Default.
                        bPressStatus[29] = scroll_cputemp.Get_Temp();
                        if (bPressStatus[29])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    // In the true mode, 95 is kept, while 130 (above 120) and -1
                                    // (below zero) are cleared.
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_cputemp.Set_key("", true);
                                }
                                catch
                                {
                                    // Each branch passes back the same boolean it tested, true
                                    // here and false in the else branch, when it blanks the key.
                                    scroll_cputemp.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    // In the false mode the band is 32 to 248. For example, 20 is
                                    // cleared as below 32, while 200 is kept.
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_cputemp.Set_key("", false);
                                }
                                catch
                                {
                                    // Unparsable text in the false mode is blanked with false,
                                    // mirroring the true-mode catch.
                                    scroll_cputemp.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_cputemp2 uses flag 17 to gate the check and flag 30 for its mode,
                    // with the same two bands.
                    if (bPressStatus[17])
                    {
                        s = scroll_cputemp2.Get_key();
                        bPressStatus[30] = scroll_cputemp2.Get_Temp();
                        if (bPressStatus[30])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_cputemp2.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_cputemp2.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_cputemp2.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_cputemp2.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp uses flags 18 and 31.
                    if (bPressStatus[18])
                    {
                        s = scroll_systemp.Get_key();
                        bPressStatus[31] = scroll_systemp.Get_Temp();
                        if (bPressStatus[31])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_nbtemp uses flags 19 and 32.
                    if (bPressStatus[19])
                    {
                        s = scroll_nbtemp.Get_key();
                        bPressStatus[32] = scroll_nbtemp.Get_Temp();
                        if (bPressStatus[32])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_nbtemp.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_nbtemp.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_nbtemp.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_nbtemp.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp2 uses flags 20 and 33.
                    if (bPressStatus[20])
                    {
                        s = scroll_systemp2.Get_key();
                        bPressStatus[33] = scroll_systemp2.Get_Temp();
                        if (bPressStatus[33])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp2.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp2.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp2.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp2.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp3 uses flags 21 and 34.
                    if (bPressStatus[21])
                    {
                        s = scroll_systemp3.Get_key();
                        bPressStatus[34] = scroll_systemp3.Get_Temp();
                        if (bPressStatus[34])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp3.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp3.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp3.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp3.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp4 uses flags 22 and 35.
                    if (bPressStatus[22])
                    {
                        s = scroll_systemp4.Get_key();
                        bPressStatus[35] = scroll_systemp4.Get_Temp();
                        if (bPressStatus[35])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp4.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp4.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp4.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp4.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp5 uses flags 23 and 36.
                    if (bPressStatus[23])
                    {
                        s = scroll_systemp5.Get_key();
                        bPressStatus[36] = scroll_systemp5.Get_Temp();
                        if (bPressStatus[36])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp5.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp5.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp5.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp5.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp6 uses flags 24 and 37.
                    if (bPressStatus[24])
                    {
                        s = scroll_systemp6.Get_key();
                        bPressStatus[37] = scroll_systemp6.Get_Temp();
                        if (bPressStatus[37])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp6.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp6.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp6.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp6.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp7 uses flags 25 and 38.
                    if (bPressStatus[25])
                    {
                        s = scroll_systemp7.Get_key();
                        bPressStatus[38] = scroll_systemp7.Get_Temp();
                        if (bPressStatus[38])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp7.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp7.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp7.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp7.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp8 uses flags 26 and 39.
                    if (bPressStatus[26])
                    {
                        s = scroll_systemp8.Get_key();
                        bPressStatus[39] = scroll_systemp8.Get_Temp();
                        if (bPressStatus[39])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp8.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp8.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp8.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp8.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp9 uses flags 27 and 40.
                    if (bPressStatus[27])
                    {
                        s = scroll_systemp9.Get_key();
                        bPressStatus[40] = scroll_systemp9.Get_Temp();
                        if (bPressStatus[40])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp9.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp9.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp9.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp9.Set_key("", false);
                                }
                            }
                        }
                    }
                    // scroll_systemp10 uses flags 28 and 41, the last pair in the range pass.
                    if (bPressStatus[28])
                    {
                        s = scroll_systemp10.Get_key();
                        bPressStatus[41] = scroll_systemp10.Get_Temp();
                        if (bPressStatus[41])
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(120.0) > 0 || d < 0.0)
                                        scroll_systemp10.Set_key("", true);
                                }
                                catch
                                {
                                    scroll_systemp10.Set_key("", true);
                                }
                            }
                        }
                        else
                        {
                            if (s != "")
                            {
                                try
                                {
                                    d = StringToDouble(s);
                                    if (d.CompareTo(32.0) < 0 || d.CompareTo(248.0) > 0)
                                        scroll_systemp10.Set_key("", false);
                                }
                                catch
                                {
                                    scroll_systemp10.Set_key("", false);
                                }
                            }
                        }
                    }

                    // The collection pass reads each field again after possible blanking, and
                    // empty text becomes -1.0, the same value Default writes for a cleared slot.
                    // The voltages fill indexes 0 to 7 in low/high pairs: 3V in 0 and 1, 5V in 2
                    // and 3, 12V in 4 and 5, Vcore in 6 and 7. These are read whatever their
                    // bPressStatus flags are.
                    s = scroll_3V.Get_low_key();
                    // Parsing here is not inside a try block. An exception from StringToDouble
                    // would leave the handler before ApplyValue and bClickApply are reached.
                    WarningValue[0] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_3V.Get_high_key();
                    WarningValue[1] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_5V.Get_low_key();
                    WarningValue[2] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_5V.Get_high_key();
                    WarningValue[3] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_12V.Get_low_key();
                    WarningValue[4] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_12V.Get_high_key();
                    WarningValue[5] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_Vcore.Get_low_key();
                    WarningValue[6] = s == "" ? -1.0 : StringToDouble(s);
                    s = scroll_Vcore.Get_high_key();
                    WarningValue[7] = s == "" ? -1.0 : StringToDouble(s);
                    // scroll_cpufan1 is always collected into index 8, with no SystemInfor check.
                    s = scroll_cpufan1.Get_key();
                    WarningValue[8] = s == "" ? -1.0 : StringToDouble(s);
                    // The other fans are collected only when sMB.SystemInfor returns non-blank
                    // text for their code: 60 for scroll_cpufan2, and 61 through 68 for
                    // scroll_sysfan1 through scroll_sysfan8. When the text is blank, the slot is
                    // not written and keeps whatever value it already held.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(60, 0)))
                    {
                        s = scroll_cpufan2.Get_key();
                        WarningValue[9] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    // The fan slots continue one per control: scroll_sysfan1 into index 10,
                    // through scroll_sysfan8 into index 17.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(61, 0)))
                    {
                        s = scroll_sysfan1.Get_key();
                        WarningValue[10] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(62, 0)))
                    {
                        s = scroll_sysfan2.Get_key();
                        WarningValue[11] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(63, 0)))
                    {
                        s = scroll_sysfan3.Get_key();
                        WarningValue[12] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(64, 0)))
                    {
                        s = scroll_sysfan4.Get_key();
                        WarningValue[13] = s == "" ? -1.0 : StringToDouble(s);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(65, 0)))
                    {
                        s = scroll_sysfan5.Get_key();
                        WarningValue[14] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(66, 0)))
                    {
                        s = scroll_sysfan6.Get_key();
                        WarningValue[15] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(67, 0)))
                    {
                        s = scroll_sysfan7.Get_key();
                        WarningValue[16] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    // Code 68 and slot 17 end the fan run. The temperature slots begin at 19.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(68, 0)))
                    {
                        s = scroll_sysfan8.Get_key();
                        WarningValue[17] = s == "" ? -1.0 : StringToDouble(s);

                    }
                    // Each temperature sensor owns two consecutive slots. Its mode flag decides
                    // which slot gets the number, and the other slot is set to -1.0. With
                    // bPressStatus[29] true and text "70", WarningValue[19] becomes 70 and [20]
                    // becomes -1.0. With the flag false, the two swap. Empty text sets both to
                    // -1.0. scroll_cputemp is collected with no SystemInfor check.
                    s = scroll_cputemp.Get_key();
                    if (s!="")
                    {
                        if(bPressStatus[29])
                        {
                            // Writing -1.0 into the unused slot clears any number left there by an
                            // earlier Apply in the other mode.
                            WarningValue[19] = StringToDouble(s);
                            WarningValue[20] = -1.0;
                        }
                        else
                        {
                            WarningValue[19] = -1.0;
                            WarningValue[20] = StringToDouble(s);
                        }
                    }
                    else
                    {
                        // An empty key disables both slots of the pair, whichever mode is set.
                        WarningValue[19] = -1.0;
                        WarningValue[20] = -1.0;
                    }
                    // scroll_cputemp2 fills slots 21 and 22, but only when SystemInfor(93, 0) is
                    // non-blank; otherwise both slots keep their earlier values.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(93, 0)))
                    {
                        s = scroll_cputemp2.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[30])
                            {
                                WarningValue[21] = StringToDouble(s);
                                WarningValue[22] = -1.0;
                            }
                            else
                            {
                                WarningValue[21] = -1.0;
                                WarningValue[22] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[21] = -1.0;
                            WarningValue[22] = -1.0;
                        }
                    }
                    // scroll_systemp, like scroll_cputemp, is collected with no SystemInfor check,
                    // into slots 23 and 24 and using mode flag 31.
                    s = scroll_systemp.Get_key();
                    if (s != "")
                    {
                        if (bPressStatus[31])
                        {
                            WarningValue[23] = StringToDouble(s);
                            WarningValue[24] = -1.0;
                        }
                        else
                        {
                            WarningValue[23] = -1.0;
                            WarningValue[24] = StringToDouble(s);
                        }
                    }
                    else
                    {
                        WarningValue[23] = -1.0;
                        WarningValue[24] = -1.0;
                    }

                    // scroll_nbtemp depends on code 83 and fills slots 25 and 26 by flag 32.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(83, 0)))
                    {
                        s = scroll_nbtemp.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[32])
                            {
                                WarningValue[25] = StringToDouble(s);
                                WarningValue[26] = -1.0;
                            }
                            else
                            {
                                WarningValue[25] = -1.0;
                                WarningValue[26] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[25] = -1.0;
                            WarningValue[26] = -1.0;
                        }
                    }
                    // scroll_systemp2 depends on code 84, fills slots 27 and 28, and uses flag 33.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(84, 0)))
                    {
                        s = scroll_systemp2.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[33])
                            {
                                WarningValue[27] = StringToDouble(s);
                                WarningValue[28] = -1.0;
                            }
                            else
                            {
                                WarningValue[27] = -1.0;
                                WarningValue[28] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[27] = -1.0;
                            WarningValue[28] = -1.0;
                        }
                    }
                    // scroll_systemp3 depends on code 85, fills slots 29 and 30, and uses flag 34.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(85, 0)))
                    {
                        s = scroll_systemp3.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[34])
                            {
                                WarningValue[29] = StringToDouble(s);
                                WarningValue[30] = -1.0;
                            }
                            else
                            {
                                WarningValue[29] = -1.0;
                                WarningValue[30] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[29] = -1.0;
                            WarningValue[30] = -1.0;
                        }
                    }
                    // scroll_systemp4 depends on code 86, fills slots 31 and 32, and uses flag 35.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(86, 0)))
                    {
                        s = scroll_systemp4.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[35])
                            {
                                WarningValue[31] = StringToDouble(s);
                                WarningValue[32] = -1.0;
                            }
                            else
                            {
                                WarningValue[31] = -1.0;
                                WarningValue[32] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[31] = -1.0;
                            WarningValue[32] = -1.0;
                        }
                    }
                    // scroll_systemp5 depends on code 87, fills slots 33 and 34, and uses flag 36.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(87, 0)))
                    {
                        s = scroll_systemp5.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[36])
                            {
                                WarningValue[33] = StringToDouble(s);
                                WarningValue[34] = -1.0;
                            }
                            else
                            {
                                WarningValue[33] = -1.0;
                                WarningValue[34] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[33] = -1.0;
                            WarningValue[34] = -1.0;
                        }
                    }
                    // scroll_systemp6 depends on code 88, fills slots 35 and 36, and uses flag 37.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(88, 0)))
                    {
                        s = scroll_systemp6.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[37])
                            {
                                WarningValue[35] = StringToDouble(s);
                                WarningValue[36] = -1.0;
                            }
                            else
                            {
                                WarningValue[35] = -1.0;
                                WarningValue[36] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[35] = -1.0;
                            WarningValue[36] = -1.0;
                        }
                    }
                    // scroll_systemp7 depends on code 89, fills slots 37 and 38, and uses flag 38.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0)))
                    {
                        s = scroll_systemp7.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[38])
                            {
                                WarningValue[37] = StringToDouble(s);
                                WarningValue[38] = -1.0;
                            }
                            else
                            {
                                WarningValue[37] = -1.0;
                                WarningValue[38] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[37] = -1.0;
                            WarningValue[38] = -1.0;
                        }
                    }
                    // scroll_systemp8 depends on code 90, fills slots 39 and 40, and uses flag 39.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(90, 0)))
                    {
                        s = scroll_systemp8.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[39])
                            {
                                WarningValue[39] = StringToDouble(s);
                                WarningValue[40] = -1.0;
                            }
                            else
                            {
                                WarningValue[39] = -1.0;
                                WarningValue[40] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[39] = -1.0;
                            WarningValue[40] = -1.0;
                        }
                    }
                    // scroll_systemp9 depends on code 91, fills slots 41 and 42, and uses flag 40.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(91, 0)))
                    {
                        s = scroll_systemp9.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[40])
                            {
                                WarningValue[41] = StringToDouble(s);
                                WarningValue[42] = -1.0;
                            }
                            else
                            {
                                WarningValue[41] = -1.0;
                                WarningValue[42] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[41] = -1.0;
                            WarningValue[42] = -1.0;
                        }
                    }
                    // scroll_systemp10 depends on code 92, fills slots 43 and 44, and uses flag
                    // 41, the last sensor pair.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(92, 0)))
                    {
                        s = scroll_systemp10.Get_key();
                        if (s != "")
                        {
                            if (bPressStatus[41])
                            {
                                WarningValue[43] = StringToDouble(s);
                                WarningValue[44] = -1.0;
                            }
                            else
                            {
                                WarningValue[43] = -1.0;
                                WarningValue[44] = StringToDouble(s);
                            }
                        }
                        else
                        {
                            WarningValue[43] = -1.0;
                            WarningValue[44] = -1.0;
                        }
                    }

                    // Slot 45 stores the bPressStatus[46] flag as 1 or 0. Default writes 0 to the
                    // same slot.
                    WarningValue[45] = bPressStatus[46] ? 1 : 0;

                    // ApplyValue runs only after every slot above has been written. bClickApply is
                    // set after it returns, so an exception inside ApplyValue leaves bClickApply
                    // as it was.
                    ApplyValue();
                    // Both Apply and Load set bClickApply after calling ApplyValue; Default does
                    // not set it.
                    bClickApply = true;
                }
                else if ((applyBtn.Tag as string) == "Save")
                {
                    // The wait cursor is set before the save dialog opens. It is cleared on the
                    // normal path, including when the user cancels, and again in the catch.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    try
                    {
                        System.Windows.Forms.SaveFileDialog sf = new System.Windows.Forms.SaveFileDialog();
                        // OverwritePrompt makes the dialog ask before an existing file is chosen,
                        // and File.Copy below passes true so it can overwrite that file.
                        sf.OverwritePrompt = true;
                        sf.DefaultExt = "swr";
                        sf.FileName = "*.swr";
                        // The filter label names *.swr, but its pattern is *.*, so the dialog
                        // lists every file. DefaultExt adds swr when the typed name has no
                        // extension.
                        sf.Filter = "Set Warning Page Config File (*.swr)|*.*";
                        // Nothing is written unless the user confirms with OK.
                        if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // SaveValue runs first. Then, if Warning.wr exists under the strWindir
                            // path, it is copied to the chosen name. If Warning.wr is absent,
                            // nothing is copied, but the success message below still appears.
                            SaveValue();
                            if (System.IO.File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Warning.wr"))
                            {
                                // The same path string is built three times; a change to the
                                // folder or file name has to be made in each place.
                                System.IO.File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Warning.wr", sf.FileName, true);
                                // File.SetAttributes replaces the whole attribute set, so
                                // Warning.wr ends up with Hidden as its only attribute. This call
                                // changes the source file, not the copy.
                                System.IO.File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\Warning.wr", System.IO.FileAttributes.Hidden);

                            }
                            // The message text comes from the window's resource m_msg2, and the
                            // caption is fixed.
                            System.Windows.MessageBox.Show((string)this.FindResource("m_msg2"), "PELRAVEL Command Center");
                        }
                        // This reset also covers the cancel case, since it sits outside the OK
                        // check.
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                    catch
                    {
                        // Any exception from the dialog, SaveValue or the file calls ends here. It
                        // shows m_msg3 and restores the normal cursor.
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg3"), "PELRAVEL Command Center");
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                else if ((applyBtn.Tag as string) == "Load")
                {
                    // Load has no wait cursor while its dialog is open; the cursor changes only
                    // around LoadValue.
                    try
                    {
                        System.Windows.Forms.OpenFileDialog of = new System.Windows.Forms.OpenFileDialog();
                        of.DefaultExt = "swr";
                        of.FileName = "*.swr";
                        of.Filter = "Set Warning Page Config File (*.swr)|*.*";
                        // Nothing changes unless the user confirms a file, and the filter lists
                        // all files just as it does for Save.
                        if (of.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            // OpenFile opens the chosen file for reading. LoadValue reads directly
                            // from this stream, and the stream is closed only after LoadValue
                            // returns.
                            System.IO.Stream stream = of.OpenFile();
                            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                            // If LoadValue throws, the code skips straight to the catch. Close is
                            // never reached there, and the catch resets the cursor.
                            LoadValue(stream);
                            System.Windows.Input.Mouse.OverrideCursor = null;
                            // The stream is closed before ApplyValue, so ApplyValue cannot use it.
                            stream.Close();
                            // Unlike Apply, Load has no range pass or collection pass: ApplyValue
                            // follows straight after LoadValue. bClickApply is then set as it is
                            // for Apply.
                            ApplyValue();
                            bClickApply = true;
                            // After a load Btn_Apply is disabled, the same state Apply leaves it
                            // in.
                            Btn_Apply.SetDisable(true);
                            System.Windows.MessageBox.Show((string)this.FindResource("m_msg4"), "PELRAVEL Command Center");
                        }
                    }
                    catch
                    {
                        // A failure anywhere in the load path shows m_msg5 and restores the
                        // cursor.
                        System.Windows.MessageBox.Show((string)this.FindResource("m_msg5"), "PELRAVEL Command Center");
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }
                else if ((applyBtn.Tag as string) == "Default")
                {
                    // Default writes fixed values straight into WarningValue and resets the
                    // controls, but does not call ApplyValue; Btn_Apply is enabled at the end
                    // instead. The four voltage pairs are switched on. The 3V values 3.135 and
                    // 3.465 lie inside the range pass's 2.8–3.28 and 3.32–3.8 bands, so a later
                    // Apply keeps them.
                    bPressStatus[1] = true;
                    WarningValue[0] = 3.135;
                    WarningValue[1] = 3.465;
                    scroll_3V.SetDefault();

                    bPressStatus[2] = true;
                    // The 5V defaults 4.75 and 5.25 lie inside the 4.5–4.9 and 5.05–5.5 bands.
                    WarningValue[2] = 4.75;
                    WarningValue[3] = 5.25;
                    scroll_5V.SetDefault();

                    bPressStatus[3] = true;
                    // The 12V defaults 11.4 and 12.6 lie inside the 11.0–11.9 and 12.1–13.0 bands.
                    WarningValue[4] = 11.4;
                    WarningValue[5] = 12.6;
                    scroll_12V.SetDefault();

                    bPressStatus[4] = true;
                    // The Vcore defaults are 0.657 and 1.26. The low value is above 0.5, so it
                    // passes either CPU-dependent floor. The high value is within 0.9–2.155.
                    WarningValue[6] = 0.657;
                    WarningValue[7] = 1.26;
                    scroll_Vcore.SetDefault();

                    // Fans are switched off: each gets a false flag, a -1.0 slot and
                    // Set_tick_click(false). scroll_cpufan1 is reset unconditionally.
                    bPressStatus[5] = false;
                    WarningValue[8] = -1.0;
                    scroll_cpufan1.Set_tick_click(false);
                    // The other fans are reset only when the SystemInfor code used in the
                    // collection pass (60 to 68) is non-blank, so the two passes treat the same
                    // controls.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(60, 0)))
                    {
                        bPressStatus[6] = false;
                        WarningValue[9] = -1.0;
                        scroll_cpufan2.Set_tick_click(false);
                    }

                    // scroll_sysfan1 through scroll_sysfan8 follow with codes 61 to 68, flags 7 to
                    // 14 and slots 10 to 17.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(61, 0)))
                    {
                        bPressStatus[7] = false;
                        WarningValue[10] = -1.0;
                        scroll_sysfan1.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(62, 0)))
                    {
                        bPressStatus[8] = false;
                        WarningValue[11] = -1.0;
                        scroll_sysfan2.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(63, 0)))
                    {
                        bPressStatus[9] = false;
                        WarningValue[12] = -1.0;
                        scroll_sysfan3.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(64, 0)))
                    {
                        bPressStatus[10] = false;
                        WarningValue[13] = -1.0;
                        scroll_sysfan4.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(65, 0)))
                    {
                        bPressStatus[11] = false;
                        WarningValue[14] = -1.0;
                        scroll_sysfan5.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(66, 0)))
                    {
                        bPressStatus[12] = false;
                        WarningValue[15] = -1.0;
                        scroll_sysfan6.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(67, 0)))
                    {
                        bPressStatus[13] = false;
                        WarningValue[16] = -1.0;
                        scroll_sysfan7.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(68, 0)))
                    {
                        bPressStatus[14] = false;
                        WarningValue[17] = -1.0;
                        scroll_sysfan8.Set_tick_click(false);
                    }

                    // Temperatures are switched off as well, and each mode flag is set back to
                    // true. After Default, the collection pass fills the first slot of each pair
                    // unless the range pass reads a new mode from Get_Temp. The -1 literals become
                    // the double -1.0.
                    bPressStatus[16] = false;
                    // Flag 29 is set to true here even though flag 16 is cleared, so this mode
                    // flag is not refreshed from the control until the sensor is enabled again.
                    bPressStatus[29] = true;
                    WarningValue[19] = -1;
                    WarningValue[20] = -1;
                    // scroll_cputemp2 and its flags 17 and 30 are reset only when SystemInfor(93,
                    // 0) is non-blank, matching the collection pass.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(93, 0)))
                    {
                        bPressStatus[17] = false;
                        bPressStatus[30] = true;
                        WarningValue[21] = -1;
                        WarningValue[22] = -1;
                        scroll_cputemp2.Set_tick_click(false);
                    }
                    // scroll_cputemp's control is reset with no SystemInfor check, like its slots
                    // 19 and 20 above.
                    scroll_cputemp.Set_tick_click(false);

                    // scroll_systemp is likewise reset with no check: flags 18 and 31, slots 23
                    // and 24.
                    bPressStatus[18] = false;
                    bPressStatus[31] = true;
                    WarningValue[23] = -1;
                    WarningValue[24] = -1;
                    scroll_systemp.Set_tick_click(false);

                    // The remaining sensors use the same gating as the collection pass: codes 83
                    // to 92 for scroll_nbtemp and scroll_systemp2 through scroll_systemp10.
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(83, 0)))
                    {
                        bPressStatus[19] = false;
                        bPressStatus[32] = true;
                        WarningValue[25] = -1;
                        WarningValue[26] = -1;
                        scroll_nbtemp.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(84, 0)))
                    {
                        bPressStatus[20] = false;
                        bPressStatus[33] = true;
                        WarningValue[27] = -1;
                        WarningValue[28] = -1;
                        scroll_systemp2.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(85, 0)))
                    {
                        bPressStatus[21] = false;
                        bPressStatus[34] = true;
                        WarningValue[29] = -1;
                        WarningValue[30] = -1;
                        scroll_systemp3.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(86, 0)))
                    {
                        bPressStatus[22] = false;
                        bPressStatus[35] = true;
                        WarningValue[31] = -1;
                        WarningValue[32] = -1;
                        scroll_systemp4.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(87, 0)))
                    {
                        bPressStatus[23] = false;
                        bPressStatus[36] = true;
                        WarningValue[33] = -1;
                        WarningValue[34] = -1;
                        scroll_systemp5.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(88, 0)))
                    {
                        bPressStatus[24] = false;
                        bPressStatus[37] = true;
                        WarningValue[35] = -1;
                        WarningValue[36] = -1;
                        scroll_systemp6.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0)))
                    {
                        bPressStatus[25] = false;
                        bPressStatus[38] = true;
                        WarningValue[37] = -1;
                        WarningValue[38] = -1;
                        scroll_systemp7.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(90, 0)))
                    {
                        bPressStatus[26] = false;
                        bPressStatus[39] = true;
                        WarningValue[39] = -1;
                        WarningValue[40] = -1;
                        scroll_systemp8.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(91, 0)))
                    {
                        bPressStatus[27] = false;
                        bPressStatus[40] = true;
                        WarningValue[41] = -1;
                        WarningValue[42] = -1;
                        scroll_systemp9.Set_tick_click(false);
                    }
                    if (!string.IsNullOrWhiteSpace(sMB.SystemInfor(92, 0)))
                    {
                        bPressStatus[28] = false;
                        bPressStatus[41] = true;
                        WarningValue[43] = -1;
                        WarningValue[44] = -1;
                        scroll_systemp10.Set_tick_click(false);
                    }
                    // The flag behind WarningValue[45] is cleared, and slot 45 is set to 0 two
                    // lines below.
                    bPressStatus[46] = false;
                    // The tick_playsound control is updated through SetUIBtnStatus with its
                    // arguments as they stand, right after its flag is cleared.
                    SetUIBtnStatus(tick_playsound, 2, 0);
                    WarningValue[45] = 0;
                    // Btn_Apply is enabled last. Default never calls ApplyValue, so these values
                    // take effect only after a later Apply click.
                    Btn_Apply.SetDisable(false);
                }
            }
            
        }
    }
}
