/*
 * Switches the advanced fan window's shared controls over to one selected system fan, as part of
 * the Ad_Fan window class. ShowCurrentSmartFanControl reads the window's bSmart_ManualMode flag to
 * choose which of the selected fan's two control surfaces to show: its sSmartFanControl_sysN panel
 * or its manualcircle_FanN element. It also hides both surfaces of the other fans.
 * ChangeSysFanItemContent fills labels that all fans share with the chosen fan's data. These
 * labels are looked up by name in canvas_fan, and the data comes from sMB.SystemInfor,
 * MOTHERBOARD_Monitor and label_manual. Both methods only read window fields and write control
 * properties, so neither relies on the other having run first.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using CommandCenter.MB;
using CommandCenter.Setting;
using System.Windows.Media.Animation;

using System.Timers;
using System.Windows.Threading;

using System.Windows.Media.Effects;

namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// Makes the chosen fan's control surface visible and hides the other fans' surfaces,
        /// driven by whether sMB.SystemInfor returns non-empty text for a fan's index. For fan N
        /// the code checks index 60+N. A fan whose text is empty is skipped entirely, so its
        /// controls keep whatever visibility they already had. An unlisted SystemFanID value
        /// matches no case and changes nothing. Example: SystemFan2 is selected, bSmart_ManualMode
        /// is false, indexes 61 to 68 are non-empty and 55 to 58 are empty. Then
        /// sSmartFanControl_sys2 becomes visible, manualcircle_Fan2 is hidden, and both controls of
        /// fans 1 and 3 to 8 are hidden.
        /// </summary>
        private void ShowCurrentSmartFanControl(SystemFanID fanID)
        {
            // Each case has the same shape: show the chosen fan's surface for the current mode,
            // then hide the sibling fans one by one. Adding a fan means adding a case for it and a
            // hide line for it in every other case.
            switch (fanID)
            {
                // Fan 1 is selected; its own check uses index 61 and it is left out of the hide
                // list below.
                case SystemFanID.SystemFan1:
                    {
                        // The auto-fan button, its label and this fan's surfaces are only touched
                        // when this fan's text is non-empty. Otherwise the button keeps the state
                        // left by the previous call.
                        if (sMB.SystemInfor(61, 0) != "")
                        {
                            // Fans 1 to 3 and 6 to 8 make the auto-fan button and its label
                            // visible. This undoes a hide done earlier by the fan 4 or fan 5 case.
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            // The two surfaces are never shown together for the selected fan. True
                            // shows the manualcircle element and hides the curve panel; false does
                            // the reverse.
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan1.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        // The hides that follow keep only the selected fan's surface on screen.
                        // Each one is guarded by that sibling's own text, so siblings with empty
                        // text are not touched.
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        // Fans 5 to 8 are hidden only when their 60+N text is non-empty and their
                        // 50+N text is empty. If index 55 returns text, sSmartFanControl_sys5 and
                        // manualcircle_Fan5 stay in whatever state they had, even though fan 1 is
                        // selected.
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Same steps as fan 1, with index 62 as the selected fan's check and fan 2 left
                // out of the hide list.
                case SystemFanID.SystemFan2:
                    {
                        // Selection for fan 2 checks index 62 alone.
                        if (sMB.SystemInfor(62, 0) != "")
                        {
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan2.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        // Fan 1 is now a sibling and is hidden under its own index 61 check.
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Same pattern for fan 3, using index 63, with fans 1, 2 and 4 to 8 as siblings.
                case SystemFanID.SystemFan3:
                    {
                        if (sMB.SystemInfor(63, 0) != "")
                        {
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan3.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Fan 4 differs from fans 1 to 3 only in how it treats the auto-fan button.
                case SystemFanID.SystemFan4:
                    {
                        if (sMB.SystemInfor(64, 0) != "")
                        {
                            // When the fan 4 text contains "OPT fan", the auto-fan button and
                            // label are hidden. This case never sets them visible, so without that
                            // substring they keep the visibility set by the previous call.
                            if (sMB.SystemInfor(64, 0).Contains("OPT fan")) { Btn_AutoFan.Visibility = System.Windows.Visibility.Hidden; Label_AutoFan.Visibility = System.Windows.Visibility.Hidden; }

                            // The mode choice works as in the other cases; the "OPT fan" check
                            // above does not affect which surface is shown.
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan4.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        // Fan 4 is absent from this list, and fans 5 to 8 keep their extra
                        // condition that indexes 55 to 58 be empty.
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Fan 5 follows the fan 4 rules: the auto-fan button is only ever hidden here,
                // never shown.
                case SystemFanID.SystemFan5:
                    {
                        // Unlike the hide lines for fan 5 in the other cases, this selection test
                        // checks only index 65, not index 55.
                        if (sMB.SystemInfor(65, 0) != "")
                        {
                            // String.Contains is an ordinal, case-sensitive match, so only the
                            // exact substring "OPT fan" hides the button; "opt fan" would not.
                            if (sMB.SystemInfor(65, 0).Contains("OPT fan")) { Btn_AutoFan.Visibility = System.Windows.Visibility.Hidden; Label_AutoFan.Visibility = System.Windows.Visibility.Hidden; }
                            // Shows the curve panel or the manual circle for fan 5, following the
                            // same flag as every other case.
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan5.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        // Fans 1 to 4 need only their own index 61 to 64 text to be hidden.
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        // With fan 5 selected, only fans 6 to 8 still carry the extra 50+N
                        // emptiness condition.
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Fan 6 goes back to showing the auto-fan button, like fans 1 to 3.
                case SystemFanID.SystemFan6:
                    {
                        // Selection checks index 66 alone; the index 56 condition only applies
                        // when fan 6 is a sibling.
                        if (sMB.SystemInfor(66, 0) != "")
                        {
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan6.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        // Fan 5 as a sibling again needs index 65 non-empty and index 55 empty.
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Fan 7 uses index 67 for its own check and otherwise matches fan 6.
                case SystemFanID.SystemFan7:
                    {
                        // Non-empty index 67 text is the only condition for showing fan 7's
                        // surface.
                        if (sMB.SystemInfor(67, 0) != "")
                        {
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan7.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") { sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
                // Fan 8 uses index 68 and is the last case, with fans 1 to 7 as siblings.
                case SystemFanID.SystemFan8:
                    {
                        // Non-empty index 68 text is the only condition for showing fan 8's
                        // surface.
                        if (sMB.SystemInfor(68, 0) != "")
                        {
                            Btn_AutoFan.Visibility = System.Windows.Visibility.Visible; Label_AutoFan.Visibility = System.Windows.Visibility.Visible;
                            if (bSmart_ManualMode)
                            {
                                sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Hidden;
                                manualcircle_Fan8.Visibility = System.Windows.Visibility.Visible;
                            }
                            else
                            {
                                sSmartFanControl_sys8.Visibility = System.Windows.Visibility.Visible;
                                manualcircle_Fan8.Visibility = System.Windows.Visibility.Hidden;
                            }
                        }
                        // Hides fans 1 to 7 under the same guards used in the other cases.
                        if (sMB.SystemInfor(61, 0) != "") { sSmartFanControl_sys1.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan1.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(62, 0) != "") { sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan2.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(63, 0) != "") { sSmartFanControl_sys3.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan3.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(64, 0) != "") { sSmartFanControl_sys4.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan4.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") { sSmartFanControl_sys5.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan5.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") { sSmartFanControl_sys6.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan6.Visibility = System.Windows.Visibility.Hidden; }
                        if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") { sSmartFanControl_sys7.Visibility = System.Windows.Visibility.Hidden; manualcircle_Fan7.Visibility = System.Windows.Visibility.Hidden; }
                    } break;
            }
        }
        #region ChangeSysFanItemContent

        /// <summary>
        /// Puts the selected fan's text and readings into controls shared by all fans, so the same
        /// labels show whichever fan was chosen last. Titles come from sMB.SystemInfor, with the
        /// enum's integer value as the index and 0 as the second argument. The speed comes from the
        /// matching MOTHERBOARD_Monitor.SYSFanN member, converted with ToString when the call runs.
        /// That makes it a snapshot that only changes when this method is called again. An unlisted
        /// fanID matches no case and leaves all labels unchanged.
        /// </summary>
        private void ChangeSysFanItemContent(SystemFanID fanID)
        {
            // Reused for each named lookup in a case; it holds only the last label found.
            Label label_item = null;

            // Each case fills three labels found by name plus label_Advanced_ManualPercentage,
            // differing only in the SYSFanN member and label_manual index.
            switch (fanID)
            {
                case SystemFanID.SystemFan1:
                    {
                        // FindName searches canvas_fan's name scope and returns null when the name
                        // is not registered. The as-cast also yields null if the element is not a
                        // Label. Either way, setting Content then throws a NullReferenceException,
                        // so these names must exist as Labels.
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        // The manual-mode title gets the same text as the curve-mode title, so
                        // both views name the same fan.
                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        // The fan's current reading is written as text; it is not bound, so it
                        // goes stale until this method runs again.
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
                        // label_manual is read zero-based: fan 1 reads element 0 and fan 8 reads
                        // element 7, so the array needs at least eight entries. This label is a
                        // field, so it is set directly without FindName.
                        label_Advanced_ManualPercentage.Content = label_manual[0];
                    }
                    break;
                // Fan 2 follows the fan 1 steps with SYSFan2 and element 1 of label_manual.
                case SystemFanID.SystemFan2:
                    {
                        // Same title lookup as fan 1, indexed by fan 2's enum value.
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        if (bSmart_ManualMode)
                            sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Visible;
                        else
                            sSmartFanControl_sys2.Visibility = System.Windows.Visibility.Visible;

                        // Manual-mode title and speed for fan 2, taken the same way as for fan 1.
                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan2.ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[1];
                    }
                    break;
                // Fans 3 to 8 repeat the fan 1 steps with their own SYSFanN member and
                // label_manual index N-1.
                case SystemFanID.SystemFan3:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan3.ToString();
                        // Fan 3 reads element 2 of label_manual.
                        label_Advanced_ManualPercentage.Content = label_manual[2];
                    }
                    break;
                case SystemFanID.SystemFan4:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan4.ToString();
                        // Fan 4 reads element 3 of label_manual.
                        label_Advanced_ManualPercentage.Content = label_manual[3];
                    }
                    break;
                case SystemFanID.SystemFan5:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan5.ToString();
                        // Fan 5 reads element 4 of label_manual.
                        label_Advanced_ManualPercentage.Content = label_manual[4];
                    }
                    break;
                case SystemFanID.SystemFan6:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan6.ToString();
                        // Fan 6 reads element 5 of label_manual.
                        label_Advanced_ManualPercentage.Content = label_manual[5];
                    }
                    break;
                case SystemFanID.SystemFan7:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan7.ToString();
                        // Fan 7 reads element 6 of label_manual.
                        label_Advanced_ManualPercentage.Content = label_manual[6];
                    }
                    break;
                // Last case: fan 8 reads SYSFan8 and element 7 of label_manual, the highest index
                // this method uses.
                case SystemFanID.SystemFan8:
                    {
                        label_item = canvas_fan.FindName("Label_Blue_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);

                        label_item = canvas_fan.FindName("Label_manual_Item_Title") as Label; label_item.Content = sMB.SystemInfor((int)fanID, 0);
                        label_item = canvas_fan.FindName("label_manualFanSpeed") as Label; label_item.Content = MOTHERBOARD_Monitor.SYSFan8.ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[7];
                    }
                    break;
            }
        }


        #endregion

    }
}
