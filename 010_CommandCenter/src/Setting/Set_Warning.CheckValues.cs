/*
 * Checks the warning limits typed into the rows of this settings window and wires up the window's
 * dragging, its message hook and its per-row tick handlers. CheckSetValue visits each row whose
 * tick flag in bPressStatus is set. It parses each entered key with StringToDouble and blanks any
 * key that fails to parse or falls outside that row's fixed range. The TickClick handlers below
 * write those same flags, which is why a row is validated only after a true tick state has been
 * stored for it. The mouse-drag handler relies on hwndSource, which MainWindow_SourceInitialized
 * must fill first, and GetEnumDescription reads a WarningyAttribute text back off an enum member.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Win32;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using Blue.Windows;
using System.Security.Principal;
using System.Reflection;
using System;
using System.ComponentModel;


namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {
        private static object STOILock = new object();

        /// <summary>
        /// Runs the rows in a fixed order: voltages (slots 1 to 4), fans (slots 5 to 14), then
        /// temperatures (slots 16 to 28). Bad input is never reported to the user; the row's setter
        /// just replaces the key with an empty string, and an empty key is skipped. Bounds are
        /// inclusive, because CompareTo returns 0 on equality and only results below or above 0
        /// trigger clearing, so a value lying exactly on a limit is kept.
        /// </summary>
        void CheckSetValue()
        {
            // sKey and fvalue are shared by every block, but each block assigns both before
            // reading them, so no value carries over from one row to the next.
            string sKey = "";
            double fvalue = 0f;

            // 3V row. The low key must lie in 2.8 to 3.28 and the high key in 3.32 to 3.8. A value
            // such as 3.30 sits in the gap between the two ranges, so it is cleared whether it was
            // typed as the low or the high key.
            if (bPressStatus[1] == true)
            {
                sKey = scroll_3V.Get_low_key();
                if (sKey != "")
                {
                    // Any exception thrown while parsing lands in the catch below and is treated
                    // exactly like an out-of-range number: the low key is cleared.
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(2.8) < 0) || (fvalue.CompareTo(3.28) > 0))
                        {
                            scroll_3V.Set_low_key("");
                        }
                    }
                    catch
                    {
                        scroll_3V.Set_low_key("");
                    }
                }
                // The high key is read and checked on its own. Nothing here compares low against
                // high, and clearing one key leaves the other untouched.
                sKey = scroll_3V.Get_high_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(3.32) < 0) || (fvalue.CompareTo(3.8) > 0))
                        {
                            scroll_3V.Set_high_key("");
                        }
                    }
                    catch
                    {
                        scroll_3V.Set_high_key("");
                    }
                }
            }

            // 5V row: low 4.5 to 4.9, high 5.05 to 5.5. Example: a low of "4.95" gives
            // CompareTo(4.9) = 1, so the low key is blanked. A high of "5.05" compares equal to
            // its lower limit and is kept.
            if (bPressStatus[2] == true)
            {
                sKey = scroll_5V.Get_low_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(4.5) < 0) || (fvalue.CompareTo(4.9) > 0))
                        {
                            scroll_5V.Set_low_key("");
                        }
                    }
                    catch
                    {
                        scroll_5V.Set_low_key("");
                    }
                }
                sKey = scroll_5V.Get_high_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(5.05) < 0) || (fvalue.CompareTo(5.5) > 0))
                        {
                            scroll_5V.Set_high_key("");
                        }
                    }
                    catch
                    {
                        scroll_5V.Set_high_key("");
                    }
                }
            }

            // 12V row: low 11.0 to 11.9, high 12.1 to 13.0. It uses the same parse-then-clear
            // pattern, with a separate catch for each key so that one bad key does not affect the
            // other.
            if (bPressStatus[3] == true)
            {
                sKey = scroll_12V.Get_low_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(11.0) < 0) || (fvalue.CompareTo(11.9) > 0))
                        {
                            scroll_12V.Set_low_key("");
                        }
                    }
                    catch
                    {
                        scroll_12V.Set_low_key("");
                    }
                }
                sKey = scroll_12V.Get_high_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12.1) < 0) || (fvalue.CompareTo(13.0) > 0))
                        {
                            scroll_12V.Set_high_key("");
                        }
                    }
                    catch
                    {
                        scroll_12V.Set_high_key("");
                    }
                }
            }

            // Vcore row. Only the low bound depends on the CPU; the high key uses one range for
            // every CPU.
            if (bPressStatus[4] == true)
            {
                sKey = scroll_Vcore.Get_low_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        // CPU_Real_Name is searched for two name substrings. A match narrows the
                        // low range to 0.5 to 0.8; otherwise 0 to 0.8 applies. So a low of 0.3 is
                        // kept on other CPUs but cleared on matching ones. String.Contains
                        // compares ordinally and is case-sensitive, so a name that differs only in
                        // letter case falls back to the wider range.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
                        {
                            if ((fvalue.CompareTo(0.5) < 0) || (fvalue.CompareTo(0.8) > 0))
                            {
                                scroll_Vcore.Set_low_key("");
                            }
                        }
                        else
                        {
                            if ((fvalue.CompareTo(0) < 0) || (fvalue.CompareTo(0.8) > 0))
                            {
                                scroll_Vcore.Set_low_key("");
                            }
                        }
                    }
                    catch
                    {
                        scroll_Vcore.Set_low_key("");
                    }
                }
                // The high Vcore limit is 0.9 to 2.155 for every CPU. For example, 2.16 gives
                // CompareTo(2.155) = 1 and is cleared, while 0.9 is kept.
                sKey = scroll_Vcore.Get_high_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(0.9) < 0) || (fvalue.CompareTo(2.155) > 0))
                        {
                            scroll_Vcore.Set_high_key("");
                        }
                    }
                    catch
                    {
                        scroll_Vcore.Set_high_key("");
                    }
                }
            }
            // Fan rows (slots 5 to 14) have a single key instead of a low/high pair and accept 0
            // to 12000 inclusive. 12000 passes because CompareTo returns 0, 12000.5 is cleared,
            // and a negative value such as -1 fails the fvalue < 0 test and is cleared.
            if (bPressStatus[5] == true)
            {
                sKey = scroll_cpufan1.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_cpufan1.Set_key("");

                        }
                    }
                    catch
                    {
                        // Parse failures on a fan key also clear it, using the single-key Set_key
                        // overload that fan rows use.
                        scroll_cpufan1.Set_key("");
                    }
                }
            }


            // cpufan2 uses slot 6 and the same 0 to 12000 window as cpufan1.
            if (bPressStatus[6] == true)
            {
                sKey = scroll_cpufan2.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_cpufan2.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_cpufan2.Set_key("");
                    }
                }
            }

            // System fans 1 to 8 map in order to slots 7 to 14. Each repeats the fan check against
            // its own control.
            if (bPressStatus[7] == true)
            {
                sKey = scroll_sysfan1.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan1.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan1.Set_key("");
                    }
                }
            }

            // sysfan2, slot 8: same single-key range check.
            if (bPressStatus[8] == true)
            {
                sKey = scroll_sysfan2.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan2.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan2.Set_key("");
                    }
                }
            }

            // sysfan3, slot 9.
            if (bPressStatus[9] == true)
            {
                sKey = scroll_sysfan3.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan3.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan3.Set_key("");
                    }
                }
            }

            // sysfan4, slot 10.
            if (bPressStatus[10] == true)
            {
                sKey = scroll_sysfan4.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan4.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan4.Set_key("");
                    }
                }
            }

            // sysfan5, slot 11.
            if (bPressStatus[11] == true)
            {
                sKey = scroll_sysfan5.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan5.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan5.Set_key("");
                    }
                }
            }

            // sysfan6, slot 12.
            if (bPressStatus[12] == true)
            {
                sKey = scroll_sysfan6.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan6.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan6.Set_key("");
                    }
                }
            }

            // sysfan7, slot 13.
            if (bPressStatus[13] == true)
            {
                sKey = scroll_sysfan7.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan7.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan7.Set_key("");
                    }
                }
            }

            // sysfan8, slot 14, is the last fan row. Slot 15 is skipped and the temperature rows
            // start at slot 16.
            if (bPressStatus[14] == true)
            {
                sKey = scroll_sysfan8.Get_key();
                if (sKey != "")
                {
                    try
                    {
                        fvalue = StringToDouble(sKey);
                        if ((fvalue.CompareTo(12000) > 0) || (fvalue < 0))
                        {
                            scroll_sysfan8.Set_key("");

                        }
                    }
                    catch
                    {
                        scroll_sysfan8.Set_key("");
                    }
                }
            }

            // Temperature rows (slots 16 to 28) first store the control's Get_Temp flag in a slot
            // 13 higher (16 to 29, up to 28 to 41) and then pick the range from that flag: true
            // allows 0 to 120, false allows 32 to 248. The mode slot is written only when the row
            // is ticked, so an unticked row keeps whatever mode value was stored before.
            if (bPressStatus[16] == true)
            {
                sKey = scroll_cputemp.Get_key();
                bPressStatus[29] = scroll_cputemp.Get_Temp();
                if (bPressStatus[29] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                // The boolean passed to Set_key matches the branch's mode flag, so
                                // the row is cleared in the same mode in which it was checked.
                                scroll_cputemp.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_cputemp.Set_key("", true);
                        }
                    }
                }
                else
                {
                    // Example in false mode: 30 fails CompareTo(32) < 0 and is cleared, 100 is
                    // kept, and 250 exceeds 248 and is cleared. The same 100 would also pass in
                    // true mode, but 200 would not.
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_cputemp.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_cputemp.Set_key("", false);
                        }
                    }

                }


            }

            // Second CPU temperature row: tick slot 17, mode slot 30, with the same two ranges.
            if (bPressStatus[17] == true)
            {
                sKey = scroll_cputemp2.Get_key();
                bPressStatus[30] = scroll_cputemp2.Get_Temp();
                if (bPressStatus[30] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_cputemp2.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_cputemp2.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_cputemp2.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_cputemp2.Set_key("", false);
                        }
                    }
                }

            }

            // systemp: tick slot 18, mode slot 31.
            if (bPressStatus[18] == true)
            {
                sKey = scroll_systemp.Get_key();
                bPressStatus[31] = scroll_systemp.Get_Temp();
                if (bPressStatus[31] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp.Set_key("", false);
                        }
                    }
                }
            }

            // nbtemp: tick slot 19, mode slot 32.
            if (bPressStatus[19] == true)
            {
                sKey = scroll_nbtemp.Get_key();
                bPressStatus[32] = scroll_nbtemp.Get_Temp();
                if (bPressStatus[32] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_nbtemp.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_nbtemp.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_nbtemp.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_nbtemp.Set_key("", false);
                        }
                    }
                }
            }

            // systemp2: tick slot 20, mode slot 33.
            if (bPressStatus[20] == true)
            {
                sKey = scroll_systemp2.Get_key();
                bPressStatus[33] = scroll_systemp2.Get_Temp();
                if (bPressStatus[33] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp2.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp2.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp2.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp2.Set_key("", false);
                        }
                    }
                }
            }

            // systemp3: tick slot 21, mode slot 34.
            if (bPressStatus[21] == true)
            {
                sKey = scroll_systemp3.Get_key();
                bPressStatus[34] = scroll_systemp3.Get_Temp();
                if (bPressStatus[34] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp3.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp3.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp3.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp3.Set_key("", false);
                        }
                    }
                }
            }

            // systemp4: tick slot 22, mode slot 35.
            if (bPressStatus[22] == true)
            {
                sKey = scroll_systemp4.Get_key();
                bPressStatus[35] = scroll_systemp4.Get_Temp();
                if (bPressStatus[35] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp4.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp4.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp4.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp4.Set_key("", false);
                        }
                    }
                }
            }

            // systemp5: tick slot 23, mode slot 36.
            if (bPressStatus[23] == true)
            {
                sKey = scroll_systemp5.Get_key();
                bPressStatus[36] = scroll_systemp5.Get_Temp();
                if (bPressStatus[36] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp5.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp5.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp5.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp5.Set_key("", false);
                        }
                    }
                }
            }

            // systemp6: tick slot 24, mode slot 37.
            if (bPressStatus[24] == true)
            {
                sKey = scroll_systemp6.Get_key();
                bPressStatus[37] = scroll_systemp6.Get_Temp();
                if (bPressStatus[37] == true)
                {

                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp6.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp6.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp6.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp6.Set_key("", false);
                        }
                    }
                }
            }

            // systemp7: tick slot 25, mode slot 38.
            if (bPressStatus[25] == true)
            {
                sKey = scroll_systemp7.Get_key();
                bPressStatus[38] = scroll_systemp7.Get_Temp();
                if (bPressStatus[38] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp7.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp7.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp7.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp7.Set_key("", false);
                        }
                    }
                }
            }
            // systemp8: tick slot 26, mode slot 39.
            if (bPressStatus[26] == true)
            {
                sKey = scroll_systemp8.Get_key();
                bPressStatus[39] = scroll_systemp8.Get_Temp();
                if (bPressStatus[39] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp8.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp8.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp8.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp8.Set_key("", false);
                        }
                    }
                }
            }

            // systemp9: tick slot 27, mode slot 40.
            if (bPressStatus[27] == true)
            {
                sKey = scroll_systemp9.Get_key();
                bPressStatus[40] = scroll_systemp9.Get_Temp();
                if (bPressStatus[40] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp9.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp9.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp9.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp9.Set_key("", false);
                        }
                    }
                }
            }

            // systemp10 is the last row checked: tick slot 28, mode slot 41.
            if (bPressStatus[28] == true)
            {
                sKey = scroll_systemp10.Get_key();
                bPressStatus[41] = scroll_systemp10.Get_Temp();
                if (bPressStatus[41] == true)
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(120) > 0) || (fvalue < 0))
                            {
                                scroll_systemp10.Set_key("", true);

                            }
                        }
                        catch
                        {
                            scroll_systemp10.Set_key("", true);
                        }
                    }
                }
                else
                {
                    if (sKey != "")
                    {
                        try
                        {
                            fvalue = StringToDouble(sKey);
                            if ((fvalue.CompareTo(32) < 0) || (fvalue.CompareTo(248) > 0))
                            {
                                scroll_systemp10.Set_key("", false);

                            }
                        }
                        catch
                        {
                            scroll_systemp10.Set_key("", false);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Starts a window drag from a left click anywhere on the window. WPF positions are in
        /// device-independent units at 96 per inch, so each one is scaled by the AppliedDPI value
        /// read from the current user's registry before being added into a screen point. Example at
        /// DPI 144: Left 100 and a click at X 20 give 150 + 30 = 180.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The base class's OnMouseLeftButtonDown runs before capture is released and the
            // message is sent.
            base.OnMouseLeftButtonDown(e);
            ReleaseCapture();
            Point startPoint = e.GetPosition(this);
            // The DPI is read from the registry on every click, so a changed value takes effect on
            // the next drag. Each term is scaled separately, so each can lose up to a fraction of
            // a pixel to MulDiv's truncation.
            int DPI = CRegistry.GetRegDWORD(@"Control Panel\Desktop\WindowMetrics", @"AppliedDPI", 0, Microsoft.Win32.RegistryHive.CurrentUser, false);

            int WindowsLeft = MulDiv((int)Left, DPI, 96);
            int WindowsTop = MulDiv((int)Top, DPI, 96);
            int wParam_x = MulDiv((int)startPoint.X, DPI, 96);
            int wParam_y = MulDiv((int)startPoint.Y, DPI, 96);
            // hwndSource must already have been set by MainWindow_SourceInitialized. MakeLParam
            // puts the screen x in the low 16 bits and y in the high 16 bits.
            SendMessage(hwndSource.Handle, 0xA1, 0x02, MakeLParam(WindowsLeft + wParam_x, WindowsTop + wParam_y));
        }
        /// <summary>
        /// Reports the bClickApply flag without changing it. ClearApplyStyle is the separate call
        /// that resets the flag to false.
        /// </summary>
        public Boolean ReturnApplyStyle()
        {
            return bClickApply;
        }
        public void ClearApplyStyle()
        {
            bClickApply = false;
        }
        /// <summary>
        /// Runs once the native window exists, which is the earliest point at which an HwndSource
        /// can be obtained from the window. It keeps the source for the drag code and installs
        /// WndProc as a message hook.
        /// </summary>
        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
            hwndSource.AddHook(new HwndSourceHook(WndProc));
        }
        /// <summary>
        /// Returns IntPtr.Zero and leaves handled false, so every message continues on to WPF's
        /// normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
        /// <summary>
        /// Packs two 16-bit values the way Win32 lParam points expect: HiWord in bits 16 to 31,
        /// LoWord in bits 0 to 15. Example: LoWord 300 and HiWord 200 give (200 &lt;&lt; 16) | 300
        /// = 13107500, which is 0x00C8012C. Masking LoWord with 0xFFFF stops a negative x such as
        /// -10 from setting the high bits; it becomes 0xFFF6.
        /// </summary>
        private int MakeLParam(
   int LoWord,
   int HiWord)
        {
            return (((int)HiWord << 16) | (int)(LoWord & 0xFFFF));
        }
        /// <summary>
        /// Creates the StickyWindow for this window once it has loaded and keeps it in
        /// _stickyWindow.
        /// </summary>
        private void window1Loaded(object sender, RoutedEventArgs e)
        {
            _stickyWindow = new StickyWindow(this);
        }

        /// <summary>
        /// Multiplies in 64 bits so that a coordinate times a DPI cannot overflow int before the
        /// division. Division truncates toward zero: 5 * 120 / 96 is 600 / 96 = 6. A zero
        /// denominator throws DivideByZeroException.
        /// </summary>
        public static int MulDiv(int number, int numerator, int denominator)
        {
            return (int)((long)number * numerator / denominator);
        }

        /// <summary>
        /// Tick handler for the 3V row. Every TickClick handler has this shape: copy the control's
        /// current tick state into its bPressStatus slot, enable the Apply button, and, if the row
        /// was just unticked while slot 0 is on, turn slot 0 off and refresh tick_showall through
        /// SetUIBtnStatus. Ticking a row never turns slot 0 back on here, and the return value is
        /// always null.
        /// </summary>
        private object scroll_3V_TickClick()
        {
            bPressStatus[1] = scroll_3V.Get_tick_click();
            // Apply is enabled on every tick change, whether the row was ticked or unticked.
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[1] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// 5V row, slot 2. This flag decides whether CheckSetValue validates scroll_5V.
        /// </summary>
        private object scroll_5V_TickClick()
        {
            bPressStatus[2] = scroll_5V.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[2] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// 12V row, slot 3.
        /// </summary>
        private object scroll_12V_TickClick()
        {
            bPressStatus[3] = scroll_12V.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[3] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// Vcore row, slot 4. The CPU-dependent low range is chosen later in CheckSetValue, not
        /// here.
        /// </summary>
        private object scroll_Vcore_TickClick()
        {
            bPressStatus[4] = scroll_Vcore.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[4] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// cpufan1, slot 5.
        /// </summary>
        private object scroll_cpufan1_TickClick()
        {
            bPressStatus[5] = scroll_cpufan1.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[5] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// cpufan2, slot 6.
        /// </summary>
        private object scroll_cpufan2_TickClick()
        {
            bPressStatus[6] = scroll_cpufan2.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[6] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan1, slot 7.
        /// </summary>
        private object scroll_sysfan1_TickClick()
        {
            bPressStatus[7] = scroll_sysfan1.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[7] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan2, slot 8.
        /// </summary>
        private object scroll_sysfan2_TickClick()
        {
            bPressStatus[8] = scroll_sysfan2.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[8] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan3, slot 9.
        /// </summary>
        private object scroll_sysfan3_TickClick()
        {
            bPressStatus[9] = scroll_sysfan3.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[9] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan4, slot 10.
        /// </summary>
        private object scroll_sysfan4_TickClick()
        {
            bPressStatus[10] = scroll_sysfan4.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[10] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan5, slot 11.
        /// </summary>
        private object scroll_sysfan5_TickClick()
        {
            bPressStatus[11] = scroll_sysfan5.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[11] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan6, slot 12.
        /// </summary>
        private object scroll_sysfan6_TickClick()
        {
            bPressStatus[12] = scroll_sysfan6.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[12] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan7, slot 13.
        /// </summary>
        private object scroll_sysfan7_TickClick()
        {
            bPressStatus[13] = scroll_sysfan7.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[13] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// sysfan8, slot 14.
        /// </summary>
        private object scroll_sysfan8_TickClick()
        {
            bPressStatus[14] = scroll_sysfan8.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[14] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// cputemp, slot 16. Its mode slot 29 is written by CheckSetValue, not by this handler.
        /// </summary>
        private object scroll_cputemp_TickClick()
        {
            bPressStatus[16] = scroll_cputemp.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[16] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// cputemp2, slot 17.
        /// </summary>
        private object scroll_cputemp2_TickClick()
        {
            bPressStatus[17] = scroll_cputemp2.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[17] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp, slot 18.
        /// </summary>
        private object scroll_systemp_TickClick()
        {
            bPressStatus[18] = scroll_systemp.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[18] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// nbtemp, slot 19.
        /// </summary>
        private object scroll_nbtemp_TickClick()
        {
            bPressStatus[19] = scroll_nbtemp.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[19] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp2, slot 20.
        /// </summary>
        private object scroll_systemp2_TickClick()
        {
            bPressStatus[20] = scroll_systemp2.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[20] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp3, slot 21.
        /// </summary>
        private object scroll_systemp3_TickClick()
        {
            bPressStatus[21] = scroll_systemp3.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[21] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp4, slot 22.
        /// </summary>
        private object scroll_systemp4_TickClick()
        {
            bPressStatus[22] = scroll_systemp4.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[22] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp5, slot 23.
        /// </summary>
        private object scroll_systemp5_TickClick()
        {
            bPressStatus[23] = scroll_systemp5.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[23] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp6, slot 24.
        /// </summary>
        private object scroll_systemp6_TickClick()
        {
            bPressStatus[24] = scroll_systemp6.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[24] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp7, slot 25.
        /// </summary>
        private object scroll_systemp7_TickClick()
        {
            bPressStatus[25] = scroll_systemp7.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[25] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp8, slot 26.
        /// </summary>
        private object scroll_systemp8_TickClick()
        {
            bPressStatus[26] = scroll_systemp8.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[26] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp9, slot 27.
        /// </summary>
        private object scroll_systemp9_TickClick()
        {
            bPressStatus[27] = scroll_systemp9.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[27] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// systemp10, slot 28, the highest tick slot that CheckSetValue reads.
        /// </summary>
        private object scroll_systemp10_TickClick()
        {
            bPressStatus[28] = scroll_systemp10.Get_tick_click();
            Btn_Apply.SetDisable(false);
            if (!bPressStatus[28] && bPressStatus[0])
            {
                bPressStatus[0] = false;
                SetUIBtnStatus(tick_showall, 2, 0);
            }
            return null;
        }

        /// <summary>
        /// Attribute that holds a description string for enum members; GetEnumDescription reads it
        /// back by reflection.
        /// </summary>
        public class WarningyAttribute : Attribute
        {
            private string desc;
            public WarningyAttribute(string desc)
            {
                this.desc = desc;
            }
            public string Description
            {
                get { return desc; }
            }
            /// <summary>
            /// Looks up the field whose name equals enumObj.ToString(), so enumObj must be a single
            /// named enum member. An undefined value or a combination of flags yields a string that
            /// names no field, GetField returns null, and the next call throws. A field with no
            /// custom attributes gives an empty string. Otherwise only the first attribute is used,
            /// and it has to be a WarningyAttribute for Description to be read.
            /// </summary>
            public static string GetEnumDescription(object enumObj)
            {
                FieldInfo fieldInfo = enumObj.GetType().GetField(enumObj.ToString());

                // Passing false means attributes are not searched for through inheritance.
                object[] attribArray = fieldInfo.GetCustomAttributes(false);

                if (attribArray.Length == 0)
                    return string.Empty;
                else
                {
                    WarningyAttribute attrib = attribArray[0] as WarningyAttribute;
                    return attrib.Description;
                }
            }

        }
    }
}
