/*
 * Refreshes the fan window for whichever of eight system fan pages CurrentPage names, through
 * eight near-identical branches. Each branch highlights that fan's tab label and shows its live
 * speed from MOTHERBOARD_Monitor. It leaves only that fan's curve and markers visible on
 * smart_chart, reloads the fan's saved mode and values, and shows or hides the storage-lock
 * overlay from the matching CheckStorage.SysfanDiskN. bClickLock is read first in each branch,
 * because setting SysfanDiskN to -1 is what steers the later overlay test to its hiding path. The
 * smart and manual tooltips are rebuilt last from the defaults sMB reports for that fan.
 */
using System;
using System.Windows;
using System.ServiceProcess;
using System.Windows.Threading;
using Microsoft.Win32;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Linq;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using CommandCenter.Toolkit;

namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {
        #region -- Storage Lock Event method --

        /// <summary>
        /// Sets properties on window elements, so it has to run on the WPF UI thread. It reads
        /// CurrentPage, bClickLock, the sysfanN_element slots and CheckStorage. It writes
        /// bsmartNpage and bPressStatus, and writes one SysfanDiskN when bClickLock is true. If
        /// CurrentPage matches none of the eight fan pages, only the two label lookups run and
        /// nothing on screen changes.
        /// </summary>
        public void UpdateStorageLock()
        {
            // FindName returns null for an unknown name, and the as cast gives null for anything
            // that is not a Label. Both names must therefore resolve to Labels in canvas_fan's
            // name scope, or the Content assignment in whichever branch runs throws
            // NullReferenceException.
            Label label_sysfanspeed = canvas_fan.FindName("label_SmartFanSpeed") as Label;
            // Gets the same speed text as the smart-mode label, so both mode views show one
            // reading for the selected fan.
            Label label_manual_sysfanspeed = canvas_fan.FindName("label_manualFanSpeed") as Label;

            // Assigned only inside the lock-shown paths. Each branch builds a fresh brush there
            // instead of reusing an earlier one.
            Brush myBrush;
            #region System Fan1
            // CurrentPage is compared with Page_Fan values cast to int. A page value outside
            // SystemFan1 to SystemFan8 falls through the whole else-if chain untouched.
            if (CurrentPage == (int)Page_Fan.SystemFan1)
            {
                // A true bClickLock clears fan 1's lock value to -1 before the overlay test
                // further down. Unless a call in between assigns SysfanDisk1 again, that test then
                // takes its hiding path. With bClickLock false, the stored SysfanDisk1 alone
                // decides the overlay.
                if (bClickLock == true) CheckStorage.SysfanDisk1 = -1;

                // The selected fan's label is set without a null check, so L_sysfan1 must exist
                // whenever SystemFan1 is current; the other seven are skipped when null.
                // FindResource throws ResourceNotFoundException for a missing key, and the cast
                // needs each resource to be a SolidColorBrush.
                L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                // The null checks let this run when fewer than eight fan labels exist. Every
                // existing non-selected label goes back to Color_BtnDefault, so only one tab shows
                // the Color_BtnUp look.
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                // SYSFan1 becomes text through plain ToString, with no unit or formatting added.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString(); //current fan speed text
                // Only the selected fan's manual control gets setbMove(false). The other seven
                // controls keep whatever state they had.
                manualcircle_Fan1.setbMove(false);
                // Fan 1 has no OPT test after this, so the smart-mode image pair always ends
                // visible on its page.
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                // A slot of -1 means no graph is recorded for that fan, so its block is skipped.
                // Otherwise the slot is doubled to pick among the LineGraph children only, in
                // child order: sysfan1_element = 3 selects the seventh LineGraph, index 6.
                // ElementAt throws ArgumentOutOfRangeException if the doubled index reaches the
                // LineGraph count.
                if (sysfan1_element > -1)
                {
                    // Visible here and Hidden in the seven blocks that follow, so after this
                    // branch fan 1's curve is the only even-index LineGraph shown. LineGraphs at
                    // odd indexes are never touched by this method.
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Visible;
                    // chart1's markers follow fan 1's curve. Because the marker line sits inside
                    // the slot guard, chart1 is not touched when sysfan1_element is -1.
                    chart1.MarkerGraph.Visibility = Visibility.Visible;
                }
                // The remaining blocks hide each other fan's curve and markers, so no curve from a
                // previously selected fan stays on the chart.
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }

                // The stored mode comes back as an int. FanMode.Smart_Mode and -1 share the first
                // path below, and every other value takes the second.
                int savetype = Load1FanMode();


                // Trace: Smart_Mode calls Load1FanManuleValue(false) and sets bsmart1page false.
                // -1 skips any load but still sets bsmart1page false. Any other value calls
                // Load1FanValue(true) and sets bsmart1page true. The flag is assigned on every
                // path, so it never keeps a value from an earlier visit.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load1FanManuleValue(false);
                    bsmart1page = false;
                }
                else
                {
                    Load1FanValue(true);
                    bsmart1page = true;
                }
                // Cleared after the mode load, so any code that reads bPressStatus from here on
                // sees false.
                bPressStatus = false;

                // Called with identical arguments before and after ChangeSysFanItemContent. The
                // second call makes ChangeSystemFanTagButton, not the content change, the last to
                // act on the tag buttons. Dropping either call changes which of the two sets their
                // final state.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                // The SystemFanID must match the branch; fan 1's branch passes SystemFan1.
                ChangeSysFanItemContent(SystemFanID.SystemFan1);
                ChangeSystemFanTagButton(defaultSystemFan, false);


                // Zero counts as locked. A SysfanDisk1 of 0 or more shows the rectangle, button
                // and text, and only a negative value, such as the -1 set on a lock click, hides
                // them.
                if (CheckStorage.SysfanDisk1 >= 0)
                {
                    // Alpha 217 of 255 makes the black fill about 85% opaque instead of solid.
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    // Fill is set only on this path. The hiding path leaves the last brush in
                    // place while the rectangle is hidden.
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    // All three lock elements switch together on both paths, so none is left shown
                    // on its own.
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }

                // Each output starts at 0 because C# requires ref arguments to be definitely
                // assigned before the call.
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Fan 1's defaults are requested by its page index, with false as the last
                // argument. The tooltips that follow are fixed strings.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan1, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                // Smart mode tips state fixed 0 to 100 ranges for speed and temperature, the same
                // for every fan.
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                // r_value2 receives getDefaultFanControl's second output; only the return value
                // decides the Default line.
                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // The return is compared with FanControlSpeed members cast to int.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan1, ref r_value2);
                // Full maps to 100 and Mid to 75. Every other return, including any unexpected
                // code, falls to 50, the bottom of the manual range.
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // With m_default equal to Mid, the tip shows two lines: "Speed Range : 50% ~ 100%"
                // and "Default : 75%". The manual range starts at 50, while the smart tips start
                // at 0.
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";
            }
            #endregion
            #region System Fan2
            else if (CurrentPage == (int)Page_Fan.SystemFan2)
            {
                // Follows the same lock-click rule as fan 1 but clears only SysfanDisk2. The other
                // fans' lock values stay as they are, so each fan keeps its own lock state across
                // page switches.
                if (bClickLock == true) CheckStorage.SysfanDisk2 = -1;

                // L_sysfan2 must exist on this page. L_sysfan1 is now one of the optional labels
                // reset to the default colour.
                L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // Both labels now show fan 2's reading in place of the last fan's text.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan2.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan2.ToString(); //current fan speed text
                // Selecting fan 2 leaves manualcircle_Fan1 and the other controls as they were.
                manualcircle_Fan2.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                // Fan 1's curve is hidden here. With sysfan1_element = 0, that is the first
                // LineGraph, index 0.
                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // The only curve made visible. With sysfan2_element = 1, it is LineGraph index 2,
                // the third LineGraph child.
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Visible;
                    chart2.MarkerGraph.Visibility = Visibility.Visible;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }


                // Mode, values and flag all use the 2-numbered loaders and bsmart2page. A loader
                // for another number would bring that fan's settings onto this page.
                int savetype = Load2FanMode();


                // Smart_Mode calls Load2FanManuleValue(false), -1 loads nothing, and any other
                // mode calls Load2FanValue(true). bsmart2page is false on the first path and true
                // on the second.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load2FanManuleValue(false);
                    bsmart2page = false;
                }
                else
                {
                    Load2FanValue(true);
                    bsmart2page = true;
                }
                bPressStatus = false;

                // ChangeSysFanItemContent receives SystemFan2 between the two tag button calls.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan2);
                ChangeSystemFanTagButton(defaultSystemFan, false);


                // Example: SysfanDisk2 = 1 with bClickLock false shows the overlay. A lock click
                // on this visit would already have set it to -1, so the overlay hides.
                if (CheckStorage.SysfanDisk2 >= 0)
                {

                    // The same roughly 85% opaque black as every other branch, built fresh.
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }

                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Defaults are requested for Page_Fan.SystemFan2, matching the page shown.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan2, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 2's default speed choice sets the Default line of its manual tip.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan2, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // Example: a Full default gives "Default : 100%", the top of the stated range.
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";
            }
            #endregion
            #region System Fan3
            else if (CurrentPage == (int)Page_Fan.SystemFan3)
            {
                // SysfanDisk3 is the only lock value this branch can clear.
                if (bClickLock == true) CheckStorage.SysfanDisk3 = -1;

                // L_sysfan3 is required here, while labels 1, 2 and 4 to 8 are optional.
                L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // Shows fan 3's reading from SYSFan3 in both labels.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan3.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan3.ToString(); //current fan speed text
                // Only manualcircle_Fan3 is affected on this page.
                manualcircle_Fan3.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // Guarded like the others: a fan 3 slot of -1 leaves no fan 3 curve to show, and
                // chart3 is not touched.
                if (sysfan3_element > -1)
                {
                    // With sysfan3_element = 2, this shows LineGraph index 4, the fifth LineGraph
                    // child.
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Visible;
                    chart3.MarkerGraph.Visibility = Visibility.Visible;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }



                // Chart visibility is already set when the mode is read, so the chosen loader runs
                // with fan 3's curve showing.
                int savetype = Load3FanMode();


                // The same three-way split as fans 1 and 2, using Load3FanManuleValue,
                // Load3FanValue and bsmart3page.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load3FanManuleValue(false);
                    bsmart3page = false;
                }
                else
                {
                    Load3FanValue(true);
                    bsmart3page = true;
                }
                // Reset on every branch, whatever mode was loaded.
                bPressStatus = false;

                // Same bracketing of the content change as the other branches, here for
                // SystemFan3.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan3);
                ChangeSystemFanTagButton(defaultSystemFan, false);



                // Example: SysfanDisk3 = 0 is treated as locked, not as unset, because the test is
                // >= 0.
                if (CheckStorage.SysfanDisk3 >= 0)
                {
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {

                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                // Fresh zeroed outputs for fan 3's default query.
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Queries fan 3's defaults by Page_Fan.SystemFan3.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan3, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 3's own default decides its tip; a Mid default reads "Default : 75%".
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan3, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // The manual range text is the same for every fan; only the Default percentage
                // varies.
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion
            #region System Fan4
            else if (CurrentPage == (int)Page_Fan.SystemFan4)
            {

                // Fans 4 to 8 also set the smart-mode image pair visible on selection. The OPT
                // case below may then hide it again for this fan.
                if (bClickLock == true) CheckStorage.SysfanDisk4 = -1;

                // Fan 4's label is required; the seven others are reset to the default colour only
                // when they exist.
                L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // Both labels take SYSFan4's reading.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan4.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan4.ToString(); //current fan speed text
                // Only fan 4's manual control gets setbMove(false).
                manualcircle_Fan4.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // The OPT query runs only when fan 4 has a graph slot. With sysfan4_element = -1
                // it is never made, and the smart-mode images stay visible.
                if (sysfan4_element > -1)
                {
                    // SystemInfor is asked about CurrentPage with FanCheck.Is_OPT. Only an exact,
                    // case-sensitive match with "OPT fan 1" takes the hiding path, and any other
                    // string, including null, shows the curve.
                    if (sMB.SystemInfor(CurrentPage, (int)FanCheck.Is_OPT) == "OPT fan 1")
                    {
                        // On this path fan 4's own curve is hidden as well, so no even-index curve
                        // is left visible after this branch.
                        smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                        chart4.MarkerGraph.Visibility = Visibility.Hidden;


                        // Overrides the Visible set near the top of the branch, so on this path
                        // the image pair ends hidden.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                        Image_Fan_SmartMode.Visibility = Visibility.Hidden;

                    }
                    else
                    {
                        // A non-OPT fan 4 behaves like fans 1 to 3: its curve and markers are the
                        // ones shown.
                        smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Visible;
                        chart4.MarkerGraph.Visibility = Visibility.Visible;

                    }
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }


                // The mode is loaded whether or not the OPT path was taken.
                int savetype = Load4FanMode();


                // Smart_Mode calls Load4FanManuleValue(false), -1 loads nothing, and any other
                // mode calls Load4FanValue(true); bsmart4page records which path ran.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load4FanManuleValue(false);
                    bsmart4page = false;
                }
                else
                {
                    Load4FanValue(true);
                    bsmart4page = true;
                }
                bPressStatus = false;

                // The content change for SystemFan4 sits between two identical tag button calls,
                // as in every branch.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan4);
                ChangeSystemFanTagButton(defaultSystemFan, false);


                // The lock overlay is decided by SysfanDisk4 alone, independent of the OPT result
                // above.
                if (CheckStorage.SysfanDisk4 >= 0)
                {

                    // Same roughly 85% opaque black fill.
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {

                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Fan 4's defaults are requested by Page_Fan.SystemFan4.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan4, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 4's default choice sets its Default percentage.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan4, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // An unrecognised default code shows as "Default : 50%".
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion

            #region System Fan5
            else if (CurrentPage == (int)Page_Fan.SystemFan5)
            {

                // Only SysfanDisk5 is cleared by a lock click on this page.
                if (bClickLock == true) CheckStorage.SysfanDisk5 = -1;

                // L_sysfan5 is required; L_sysfan4 is now among the optional labels reset.
                L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // SYSFan5's reading goes to both labels.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan5.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan5.ToString(); //current fan speed text
                // Leaves manualcircle_Fan4 and the others untouched.
                manualcircle_Fan5.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    // Fan 5 compares against "OPT fan 2", a different string from fan 4's test.
                    // CurrentPage is fan 5's page here, so the query concerns fan 5.
                    if (sMB.SystemInfor(CurrentPage, (int)FanCheck.Is_OPT) == "OPT fan 2")
                    {
                        // On a match fan 5's curve and markers hide, leaving no even-index curve
                        // visible.
                        smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                        chart5.MarkerGraph.Visibility = Visibility.Hidden;

                        // As with fan 4, this hide is undone when any other fan is selected
                        // afterwards.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                        Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Otherwise fan 5's curve is the one visible, as for a non-OPT fan 4.
                        smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Visible;
                        chart5.MarkerGraph.Visibility = Visibility.Visible;
                    }


                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }


                // Fan 5's stored mode picks its loader.
                int savetype = Load5FanMode();


                // Smart_Mode calls Load5FanManuleValue(false), -1 loads nothing, and other modes
                // call Load5FanValue(true); bsmart5page is set on every path.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load5FanManuleValue(false);
                    bsmart5page = false;
                }
                else
                {
                    Load5FanValue(true);
                    bsmart5page = true;
                }
                bPressStatus = false;

                // Brackets the SystemFan5 content change with the same tag button call.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan5);
                ChangeSystemFanTagButton(defaultSystemFan, false);



                // A non-negative SysfanDisk5 shows the overlay even on an OPT fan whose smart
                // images were just hidden.
                if (CheckStorage.SysfanDisk5 >= 0)
                {

                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                // Zeroed outputs for fan 5's default query.
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan5, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 5's own default decides the tip text.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan5, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // Example: a Full default for fan 5 gives "Default : 100%".
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion
            #region System Fan6
            else if (CurrentPage == (int)Page_Fan.SystemFan6)
            {

                // A lock click clears only SysfanDisk6.
                if (bClickLock == true) CheckStorage.SysfanDisk6 = -1;

                // L_sysfan6 must exist; the other seven are reset if present.
                L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // Both labels take SYSFan6's reading.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan6.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan6.ToString(); //current fan speed text
                // Only fan 6's manual control is changed.
                manualcircle_Fan6.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;

                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // Fan 6 has no OPT test, so its curve is shown whenever its slot is set. With
                // sysfan6_element = 5, that is LineGraph index 10.
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Visible;
                    chart6.MarkerGraph.Visibility = Visibility.Visible;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }

                // Fan 6's stored mode picks between the 6-numbered loaders.
                int savetype = Load6FanMode();


                // Smart_Mode calls Load6FanManuleValue(false), -1 loads nothing, and other modes
                // call Load6FanValue(true), setting bsmart6page true only on that last path.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load6FanManuleValue(false);
                    bsmart6page = false;
                }
                else
                {
                    Load6FanValue(true);
                    bsmart6page = true;
                }
                bPressStatus = false;

                // The SystemFan6 content change sits between identical tag button calls.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan6);
                ChangeSystemFanTagButton(defaultSystemFan, false);



                // SysfanDisk6 of 0 or more shows the lock elements; a negative value hides them.
                if (CheckStorage.SysfanDisk6 >= 0)
                {
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Defaults are requested for Page_Fan.SystemFan6.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan6, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 6's default choice sets its Default line.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan6, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion

            #region System Fan7
            else if (CurrentPage == (int)Page_Fan.SystemFan7)
            {

                // A lock click clears only SysfanDisk7 on this page.
                if (bClickLock == true) CheckStorage.SysfanDisk7 = -1;

                // L_sysfan7 is required here.
                L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan8 != null) L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // SYSFan7's reading goes to both labels.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan7.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan7.ToString(); //current fan speed text
                // Only manualcircle_Fan7 gets setbMove(false).
                manualcircle_Fan7.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;



                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // With sysfan7_element = 6, this shows LineGraph index 12; a slot of -1 leaves no
                // curve visible.
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Visible;
                    chart7.MarkerGraph.Visibility = Visibility.Visible;
                }
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }


                // Fan 7's stored mode picks its loader.
                int savetype = Load7FanMode();


                // The same three-way split, using Load7FanManuleValue, Load7FanValue and
                // bsmart7page.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load7FanManuleValue(false);
                    bsmart7page = false;
                }
                else
                {
                    Load7FanValue(true);
                    bsmart7page = true;
                }
                bPressStatus = false;


                // Brackets the SystemFan7 content change.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan7);
                ChangeSystemFanTagButton(defaultSystemFan, false);



                // The lock overlay follows SysfanDisk7.
                if (CheckStorage.SysfanDisk7 >= 0)
                {
                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Fan 7's defaults are queried by its page index.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan7, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 7's default choice sets its tip.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan7, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion
            #region System Fan8
            else if (CurrentPage == (int)Page_Fan.SystemFan8)
            {

                // A lock click clears only SysfanDisk8.
                if (bClickLock == true) CheckStorage.SysfanDisk8 = -1;

                // L_sysfan8 is required; labels 1 to 7 are reset when present.
                L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");
                if (L_sysfan1 != null) L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan2 != null) L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan3 != null) L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan4 != null) L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan5 != null) L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan6 != null) L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                if (L_sysfan7 != null) L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");


                // SYSFan8's reading goes to both labels.
                label_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan8.ToString(); //current fan speed text
                label_manual_sysfanspeed.Content = MOTHERBOARD_Monitor.SYSFan8.ToString(); //current fan speed text
                // Only fan 8's manual control changes.
                manualcircle_Fan8.setbMove(false);
                Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                Image_Fan_SmartMode.Visibility = Visibility.Visible;



                if (sysfan1_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                    chart1.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan2_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan3_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan4_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan5_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan6_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }
                if (sysfan7_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }
                // The last block, so fan 8's curve is shown after every other slot has been
                // hidden. With sysfan8_element = 7, that is LineGraph index 14, so the chart needs
                // at least 15 LineGraph children.
                if (sysfan8_element > -1)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Visible;
                    chart8.MarkerGraph.Visibility = Visibility.Visible;
                }


                // Fan 8's stored mode picks its loader.
                int savetype = Load8FanMode();


                // Smart_Mode calls Load8FanManuleValue(false), -1 loads nothing, and other modes
                // call Load8FanValue(true); bsmart8page records the path.
                if (savetype == (int)FanMode.Smart_Mode || savetype == -1)
                {
                    if (savetype != -1)
                        Load8FanManuleValue(false);
                    bsmart8page = false;
                }
                else
                {
                    Load8FanValue(true);
                    bsmart8page = true;
                }
                bPressStatus = false;


                // Brackets the SystemFan8 content change with the same tag button call.
                ChangeSystemFanTagButton(defaultSystemFan, false);
                ChangeSysFanItemContent(SystemFanID.SystemFan8);
                ChangeSystemFanTagButton(defaultSystemFan, false);



                // The lock overlay follows SysfanDisk8, with zero counting as locked.
                if (CheckStorage.SysfanDisk8 >= 0)
                {

                    myBrush = new SolidColorBrush(System.Windows.Media.Color.FromArgb(((byte)(217)), ((byte)(0)), ((byte)(0)), ((byte)(0))));
                    Rect_Center_Gray.Fill = myBrush;
                    Rect_Center_Gray.Visibility = Visibility.Visible;
                    Btn_Storage_Lock.Visibility = Visibility.Visible;
                    Text_Storage.Visibility = Visibility.Visible;
                }
                else
                {
                    Rect_Center_Gray.Visibility = Visibility.Hidden;
                    Btn_Storage_Lock.Visibility = Visibility.Hidden;
                    Text_Storage.Visibility = Visibility.Hidden;
                }
                int t_temp1 = 0, t_temp2 = 0, t_temp3 = 0, t_temp4 = 0, p_value1 = 0, p_value2 = 0, p_value3 = 0, p_value4 = 0;

                // Fan 8's defaults are requested by Page_Fan.SystemFan8.
                sMB.getDefaultFanTempControl2((int)Page_Fan.SystemFan8, ref t_temp1, ref t_temp2, ref t_temp3, ref t_temp4, ref p_value1, ref p_value2, ref p_value3, ref p_value4, false);
                Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0°C~ 100°C";

                int r_value2 = 0;
                string str_default = "";


                int m_default = 0;
                // Fan 8's default choice sets its Default line.
                m_default = sMB.getDefaultFanControl((int)Page_Fan.SystemFan8, ref r_value2);
                if (m_default == (int)FanControlSpeed.Full)
                    str_default = "100";
                else if (m_default == (int)FanControlSpeed.Mid)
                    str_default = "75";
                else
                    str_default = "50";


                // Example: a Mid default for fan 8 gives "Default : 75%" under the fixed 50% to
                // 100% range.
                Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + str_default + "%";

            }
            #endregion

        }
        #endregion 

    }
}
