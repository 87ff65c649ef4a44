/*
 * Handles mouse-up on the fan window's label and image buttons and picks the action from each
 * sender's Tag string. The eight sysfanN labels switch between system fans through the shared
 * aftdown and befdown flag arrays. Repeated presses on a tab alternate between loading that fan's
 * page and restoring CurrentPage and defaultSystemFan from the last load. Loading a fan sets its
 * speed text, its smart-mode curve and markers, its manual dial level read back through sMB, and a
 * lock overlay driven by CheckStorage. The SmartMode, ManualMode, Default and Apply labels act on
 * the fan that CurrentPage names (61 to 68), and Default arms bPressStatus so that the next Apply
 * writes the dial level through sMB.setFanControl. Save and Load move smart or manual settings to
 * or from a user-chosen file, chosen by bSmart_ManualMode, and the Close and AutoFan images close
 * the window or call MainWindow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Data;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using CommandCenter.Toolkit;
using CommandCenter;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_Fan.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// Every label and image wired to this handler comes here, and the Tag string selects the
        /// action. A Label sender takes the first branch. Any other sender is treated as an Image
        /// in the final else branch. A Label whose Tag matches none of the cases leaves the window
        /// unchanged, and so does an Image with an unknown Tag.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This is null for a Label sender. Only the final else branch reads it, so an Image
            // sender must reach that branch with its Tag set.
            Image i = sender as Image;
            // This is non-null exactly when the sender is a Label, and that decides between the
            // tab, mode and file branches and the image branch.
            System.Windows.Controls.Label L_Btn = sender as System.Windows.Controls.Label;
            // Both speed labels are looked up by name on canvas_fan on every call. A tab load
            // writes the same fan reading into each, so the smart and manual views show one value.
            System.Windows.Controls.Label L_SmartFan = canvas_fan.FindName("label_SmartFanSpeed") as System.Windows.Controls.Label;
            System.Windows.Controls.Label L_ManualFan = canvas_fan.FindName("label_manualFanSpeed") as System.Windows.Controls.Label;
            // This receives the by-ref output of sMB.getFanControl in the tab branches. The dial
            // level is chosen from the method's return value alone.
            int isRPM = 0;
            // Labels carry the tab, mode, file, default and apply actions. Images carry only Close
            // and AutoFan.
            if (L_Btn != null)
            {
                // Fan tab 1. With aftdown[0] true, a press loads fan 1 and then clears aftdown[0].
                // The next press finds it false and copies befdown back into aftdown, and the load
                // had set befdown[0], so CurrentPage becomes 61. Presses on the same tab therefore
                // alternate between a full load and a restore.
                if (L_Btn.Tag as string == "sysfan1")
                {
                    // The load half runs only while aftdown[0] is set. Loads of other tabs clear
                    // only their own aftdown index, but a restore on any tab overwrites all eight
                    // flags.
                    if (aftdown[0]) //如果按下, 反灰, 沒按下, 反亮
                    {
                        // befdown records the most recent load. All eight flags are cleared and
                        // then only index 0 is set, so a later restore from any tab resolves to
                        // fan 1 and page 61.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[0] = true;
                        // Color_BtnUp marks the loaded tab. FindResource throws if the key cannot
                        // be resolved from this window's resources or the application's resources.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        // The other seven tab labels go back to Color_BtnDefault. Each one is
                        // touched only if its field is non-null, so an absent label is skipped
                        // instead of throwing.
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // SYSFan1 is turned into text once per load, and both the smart-mode and
                        // manual-mode speed labels receive that same value.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
                        // This clears fan 1's dial move flag before the dial value may be set
                        // further down from the hardware level code.
                        manualcircle_Fan1.setbMove(false);

                        //根據SDK更改顯示內容
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        // Every fan forces the smart-mode caption and image visible here; fans 4
                        // and 5 hide them again for an OPT header.
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        // Each fan's curve is found by position among the LineGraph children of
                        // smart_chart, at index sysfanN_element * 2. For example, sysfan1_element
                        // 0 selects the first LineGraph and 3 selects the seventh. A negative
                        // element skips that fan, and an index past the LineGraph count makes
                        // ElementAt throw ArgumentOutOfRangeException.
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Visible;
                        }
                        // Fans 2 to 8 have both the curve and the chartN marker graph hidden, so
                        // fan 1's curve is the only one this load leaves visible on the shared
                        // chart.
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The same hide step repeats for fans 3 to 8. Each block is guarded by its
                        // own element index, so a fan with a negative index keeps whatever
                        // visibility it had before.
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // getFanMode(61) sets bSmart_ManualMode, and that value stays in effect
                        // for the Save and Load branches. True selects the .sfmm manual format and
                        // false selects the .sfsm smart format.
                        bSmart_ManualMode = getFanMode(61);
                        // True means the page opens in manual mode. The dial is set from the
                        // stored level code and bsmart1page is cleared.
                        if (bSmart_ManualMode == true)
                        {
                            // The stored level code is mapped onto the dial as 0 to 100, 1 to 75,
                            // and any other code to 50. Apply writes codes 0, 1 and 2 for those
                            // same three levels, so an applied level reads back unchanged here.
                            switch (sMB.getFanControl(61, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan1.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan1.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan1.SetValue(50, true); ;
                                    break;
                            }
                            // bsmart1page false records that fan 1 opened in manual mode. A
                            // ManualMode press then skips reloading, and Default resets the dial
                            // instead of the curve.
                            bsmart1page = false;
                        }
                        else
                        {
                            // bsmart1page true records smart mode. A later ManualMode press on
                            // page 61 loads the manual values first, and Default resets the four
                            // curve points.
                            bsmart1page = true;
                        }
                        // Every tab load disarms Apply. Only the Default branch sets bPressStatus
                        // back to true.
                        bPressStatus = false;

                        // A SysfanDisk1 value of zero or more covers the center with black at
                        // alpha 217 of 255, about 85 percent opaque, and shows the lock button and
                        // text. A negative value hides all three and refreshes fan 1's item
                        // content instead.
                        if (!(CheckStorage.SysfanDisk1 < 0))
                        {
                            // A new brush is built on every locked load and replaces the
                            // rectangle's previous Fill. All eight tabs use the same color.
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            // defaultSystemFan still holds whatever the last restore branch
                            // assigned, which may be another fan. Only ChangeSysFanItemContent is
                            // given SystemFan1 explicitly, and the tag-button call runs on both
                            // sides of it with identical arguments.
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            ChangeSysFanItemContent(SystemFanID.SystemFan1);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(61, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        // A char concatenated to a string is appended as text, so this builds
                        // Temperature Range : 0°C~ 100°C.
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // The factory default level uses the dial's code mapping, but here it only
                        // feeds the tooltip text: 0 gives "100", 1 gives "75", and anything else
                        // gives "50".
                        speed = sMB.getDefaultFanControl(61, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        // With a default code of 1, the tooltip reads Speed Range : 50% ~ 100% on
                        // the first line and Default : 75% on the second.
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // This flag is cleared last. If any step above throws, aftdown[0] stays
                        // true and the next press on tab 1 repeats the load instead of restoring.
                        aftdown[0] = false;
                    }
                    else
                    {
                        // Restore: all eight aftdown flags are overwritten from befdown. After a
                        // load, only the most recently loaded index is true there, so presses on
                        // other tabs also take their restore path for as long as aftdown is left
                        // unchanged.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // The first true flag at index k sets defaultSystemFan to SystemFan(k+1)
                        // and CurrentPage to 61 + k. For example, after fan 3 was loaded
                        // befdown[2] is the true flag, which gives SystemFan3 and page 63. With no
                        // flag set, neither value changes.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                            // On tab 1 the label color is reset only inside a matched case, so
                            // with no flag set the label keeps its current color. Tabs 2 to 8
                            // reset it once after their chains.
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[1])
                        {
                            // Index 1 gives fan 2 and page 62, and the pattern continues up to
                            // index 7, which gives fan 8 and page 68.
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                            L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        }
                    }
                }

                else if (L_Btn.Tag as string == "sysfan2")
                {
                    // Fan tab 2 mirrors tab 1 with index 1 and page 62. aftdown[1] chooses between
                    // loading fan 2 and restoring the previous selection from befdown.
                    if (aftdown[1])
                    {
                        // After this reset, befdown is false everywhere except index 1, so any
                        // later restore resolves to SystemFan2 and page 62.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[1] = true;
                        // Only the pressed tab gets Color_BtnUp. Tab 1's label is now one of the
                        // seven reset below.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        // L_sysfan1 is included in this reset and L_sysfan2 is left out, because
                        // the pressed label was colored just above.
                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // The speed text comes from SYSFan2 at the moment of the press. This
                        // assignment does not follow later changes to the monitor value.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan2.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan2.ToString();
                        // Only fan 2's dial has its move flag cleared on this path. The other
                        // dials keep theirs until a ManualMode or Apply press clears all eight.
                        manualcircle_Fan2.setbMove(false);

                        //根據SDK更改顯示內容
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        // Fan 1's curve and markers are hidden here, and fan 2's are shown at
                        // index sysfan2_element * 2. For example, sysfan2_element 1 targets the
                        // third LineGraph child.
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 2 is the only one of the eight set to Visible. If its element index
                        // is negative, this load makes no curve visible.
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Visible;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // The mode is read per fan, so bSmart_ManualMode follows whichever tab was
                        // loaded last. For example, loading a manual fan 2 after a smart fan 1
                        // makes Save write the manual format.
                        bSmart_ManualMode = getFanMode(62);
                        if (bSmart_ManualMode == true)
                        {
                            // This is fan 2's stored level code. For example, code 1 sets the dial
                            // to 75, and codes other than 0 and 1 fall through to 50.
                            switch (sMB.getFanControl(62, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan2.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan2.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan2.SetValue(50, true); ;
                                    break;
                            }
                            // The page opened in manual mode, so ManualMode presses on page 62
                            // skip the reload step.
                            bsmart2page = false;
                        }
                        else
                        {
                            // The page opened in smart mode, so the first ManualMode press on page
                            // 62 calls Load2FanManuleValue(false) before saving.
                            bsmart2page = true;
                        }

                        // Apply ignores presses from here until Default arms it again.
                        bPressStatus = false;

                        // The lock overlay check uses SysfanDisk2. Zero or more dims the page and
                        // shows the lock controls, and a negative value leaves fan 2's content
                        // editable.
                        if (!(CheckStorage.SysfanDisk2 < 0))
                        {
                            // Alpha 217 with zero red, green and blue gives a dark, translucent
                            // black that replaces any earlier fill on the rectangle.
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            // As on tab 1, the tag button is refreshed with the current
                            // defaultSystemFan both before and after fan 2's item content is
                            // loaded.
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            ChangeSysFanItemContent(SystemFanID.SystemFan2);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(62, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        // The tooltip ranges are fixed strings that are identical on every tab.
                        // Only the manual default line differs per fan.
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // Only the return code of getDefaultFanControl(62) is mapped. For example,
                        // code 0 yields a Default : 100% line.
                        speed = sMB.getDefaultFanControl(62, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        // The tooltip shows the 50 percent floor, which is also the lowest of the
                        // three dial levels that a load or Apply can produce.
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // This ends the load, so the next press on tab 2 restores instead.
                        aftdown[1] = false;
                    }
                    else
                    {
                        // Restore for tab 2: aftdown takes befdown's values, which leaves only the
                        // last-loaded index true.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // The mapping is the same as on tab 1, index k to SystemFan(k+1) and page
                        // 61 + k. For example, if befdown[0] is true, the page returns to 61 even
                        // though tab 2 was pressed.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // Tab 2 resets its label after the chain, so the color returns to
                        // Color_BtnDefault even when no flag matched.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan3")
                {
                    // Fan tab 3 uses index 2 and page 63 throughout. Loads alternate with restores
                    // in the same way as on tabs 1 and 2.
                    if (aftdown[2])
                    {
                        // befdown becomes false except at index 2, so a restore afterwards gives
                        // SystemFan3 and page 63.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[2] = true;
                        // This highlights tab 3. Labels 1, 2 and 4 to 8 are reset below when their
                        // fields are non-null.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan3 as text, taken once at this press.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan3.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan3.ToString();
                        // This clears fan 3's dial move flag before the dial may be set from the
                        // stored level code.
                        manualcircle_Fan3.setbMove(false);

                        //根據SDK更改顯示內容
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        // Fan 3 is shown at LineGraph index sysfan3_element * 2 and all the others
                        // are hidden. For example, sysfan3_element 2 shows the fifth LineGraph.
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // This is the only Visible assignment on tab 3. The marker graph chart3
                        // follows its curve.
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Visible;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // bSmart_ManualMode is overwritten with fan 3's mode, and Save and Load
                        // act on that value until another tab loads.
                        bSmart_ManualMode = getFanMode(63);
                        if (bSmart_ManualMode == true)
                        {
                            // The codes map onto fan 3's dial as 0 to 100, 1 to 75, and anything
                            // else to 50.
                            switch (sMB.getFanControl(63, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan3.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan3.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan3.SetValue(50, true); ;
                                    break;
                            }
                            // bsmart3page false means page 63 opened in manual mode. The else
                            // branch sets it true for smart mode, which makes ManualMode load
                            // values first and Default reset the curve points.
                            bsmart3page = false;
                        }
                        else
                        {
                            bsmart3page = true;
                        }

                        // bPressStatus is cleared, as on every tab load, so Apply waits for
                        // Default.
                        bPressStatus = false;

                        // SysfanDisk3 decides the lock overlay. A negative value refreshes fan 3's
                        // item content and tag button instead.
                        if (!(CheckStorage.SysfanDisk3 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // The item content is refreshed for SystemFan3, while the tag button
                            // uses defaultSystemFan, which only the restore branches change.
                            ChangeSysFanItemContent(SystemFanID.SystemFan3);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(63, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // Fan 3's default code feeds only the tooltip. The dial keeps the level
                        // set from the stored code above.
                        speed = sMB.getDefaultFanControl(63, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        // For example, a default code of 2 gives Default : 50% under the fixed
                        // range line.
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 3 takes the restore branch.
                        aftdown[2] = false;
                    }
                    else
                    {
                        // Restore for tab 3: all eight flags follow befdown, so pressing tab 3
                        // right after its own load sets CurrentPage to 63.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // For example, if fan 5 was loaded last, befdown[4] is the true flag and
                        // the page becomes 65 even though tab 3 was pressed.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The color reset runs after the chain, whichever flag was found.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan4")
                {
                    // Fan tab 4 uses index 3 and page 64, with an extra header check that can hide
                    // its smart-mode view.
                    if (aftdown[3])
                    {
                        // Only befdown[3] stays true, so later restores resolve to SystemFan4 and
                        // page 64.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[3] = true;
                        // Tab 4 gets Color_BtnUp, and the other seven labels are reset below.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan4 as text.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan4.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan4.ToString();
                        // This clears fan 4's dial move flag before any level is set below.
                        manualcircle_Fan4.setbMove(false);

                        //根據SDK更改顯示內容
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The smart-mode caption and image are forced visible for this tab unless
                        // the header check below hides them.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 4's curve is shown unless sMB.SystemInfor(64, 0) equals "OPT fan 1"
                        // exactly. The == comparison is ordinal and case-sensitive, so any other
                        // text shows the curve and its markers.
                        if (sysfan4_element > -1)
                        {
                            // A match hides fan 4's curve and markers as well as the caption and
                            // image that were set visible above, so this load then leaves no curve
                            // visible.
                            if (sMB.SystemInfor(64, 0) == "OPT fan 1")
                            {
                                ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                                ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                                // These two lines override the Visible assignments made earlier in
                                // this tab, which makes the order of the steps matter.
                                Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                                Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Visible;
                                ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Visible;
                            }
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // Fan 4's mode sets bSmart_ManualMode even when the header check hid the
                        // smart view.
                        bSmart_ManualMode = getFanMode(64);
                        if (bSmart_ManualMode == true)
                        {
                            // The same code mapping applies to fan 4's dial. For example, code 0
                            // sets 100.
                            switch (sMB.getFanControl(64, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan4.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan4.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan4.SetValue(50, true); ;
                                    break;
                            }
                            // Manual on open clears bsmart4page, and smart on open sets it in the
                            // else branch.
                            bsmart4page = false;
                        }
                        else
                        {
                            bsmart4page = true;
                        }
                        // Apply is disarmed until Default runs on this page.
                        bPressStatus = false;

                        // A SysfanDisk4 value of zero or more shows the lock overlay over fan 4's
                        // page.
                        if (!(CheckStorage.SysfanDisk4 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // Fan 4's item content is refreshed only when no lock overlay is
                            // shown.
                            ChangeSysFanItemContent(SystemFanID.SystemFan4);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(64, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // The tooltip default for fan 4 comes from getDefaultFanControl(64). For
                        // example, code 2 yields Default : 50%.
                        speed = sMB.getDefaultFanControl(64, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 4 restores.
                        aftdown[3] = false;
                    }
                    else
                    {
                        // Restore for tab 4, with the same index-to-page mapping as the other
                        // tabs.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // For example, with befdown[3] true the chain stops at the fourth test and
                        // sets SystemFan4 and page 64.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The label returns to Color_BtnDefault after the chain.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan5")
                {
                    // Fan tab 5 uses index 4 and page 65, with a header check on "OPT fan 2" for
                    // the smart view.
                    if (aftdown[4])
                    {
                        // befdown keeps only index 4 true, so a restore gives SystemFan5 and page
                        // 65.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[4] = true;
                        // Tab 5 gets Color_BtnUp, and labels 1 to 4 and 6 to 8 are reset.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan5 as text.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan5.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan5.ToString();
                        // This clears fan 5's dial move flag.
                        manualcircle_Fan5.setbMove(false);

                        //根據SDK更改顯示內容
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The smart-mode caption and image are forced visible for this tab unless
                        // the header check below hides them.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 5's curve sits at index sysfan5_element * 2. For example, element 4
                        // gives the ninth LineGraph.
                        if (sysfan5_element > -1)
                        {
                            // Unlike fan 4, a match on "OPT fan 2" keeps fan 5's curve visible and
                            // hides only its markers and the smart-mode caption and image.
                            if (sMB.SystemInfor(65, 0) == "OPT fan 2")
                            {
                                ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Visible;
                                ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                                // These override the Visible assignments made for the caption and
                                // image earlier in this tab.
                                Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                                Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                            }
                            else
                            {
                                ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Visible;
                                ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Visible;
                            }
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // bSmart_ManualMode follows fan 5's mode.
                        bSmart_ManualMode = getFanMode(65);
                        if (bSmart_ManualMode == true)
                        {
                            // Fan 5's dial is set from its stored code: 0 to 100, 1 to 75, and
                            // anything else to 50.
                            switch (sMB.getFanControl(65, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan5.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan5.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan5.SetValue(50, true); ;
                                    break;
                            }
                            // bsmart5page is false here for manual mode on page 65. The else
                            // branch sets it true for smart mode.
                            bsmart5page = false;
                        }
                        else
                        {
                            bsmart5page = true;
                        }
                        bPressStatus = false;

                        // SysfanDisk5 controls the lock overlay for fan 5.
                        if (!(CheckStorage.SysfanDisk5 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // Fan 5's item content is refreshed only when the page is unlocked.
                            ChangeSysFanItemContent(SystemFanID.SystemFan5);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(65, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // Fan 5's default code only sets the tooltip text.
                        speed = sMB.getDefaultFanControl(65, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 5 restores.
                        aftdown[4] = false;
                    }

                    else
                    {
                        // Restore for tab 5: aftdown is copied from befdown before the chain runs.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // For example, pressing tab 5 twice in a row leaves befdown[4] true, so
                        // the page ends at 65.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The color reset runs whether or not a flag matched.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan6")
                {
                    // Fan tab 6 uses index 5 and page 66. It has no header check, so its curve is
                    // shown whenever sysfan6_element is non-negative.
                    if (aftdown[5])
                    {
                        // Afterwards only befdown[5] is true, which gives SystemFan6 and page 66
                        // on restore.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[5] = true;
                        // Tab 6 gets Color_BtnUp, and the other present labels are reset.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan6 as text.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan6.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan6.ToString();
                        // This clears fan 6's dial move flag.
                        manualcircle_Fan6.setbMove(false); 
                        
                        //根據SDK更改顯示內容
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The smart-mode caption and image are forced visible for this tab.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;

                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 6's curve is at index sysfan6_element * 2. For example, element 5
                        // gives the eleventh LineGraph.
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Visible;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // bSmart_ManualMode follows fan 6's mode.
                        bSmart_ManualMode = getFanMode(66);
                        if (bSmart_ManualMode == true)
                        {
                            // Codes 0, 1 and any other value set fan 6's dial to 100, 75 and 50.
                            switch (sMB.getFanControl(66, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan6.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan6.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan6.SetValue(50, true); ;
                                    break;
                            }
                            // bsmart6page is false for manual on page 66, and the else branch sets
                            // it true for smart.
                            bsmart6page = false;
                        }
                        else
                        {
                            bsmart6page = true;
                        }
                        bPressStatus = false;

                        // SysfanDisk6 controls the lock overlay for fan 6.
                        if (!(CheckStorage.SysfanDisk6 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // Fan 6's item content is refreshed when the page is unlocked.
                            ChangeSysFanItemContent(SystemFanID.SystemFan6);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(66, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // This supplies the tooltip default for fan 6 and does not affect the
                        // dial.
                        speed = sMB.getDefaultFanControl(66, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 6 restores.
                        aftdown[5] = false;
                    }
                    else
                    {
                        // Restore for tab 6: pressing tab 6 twice in a row ends with page 66.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // Any earlier true index wins. For example, befdown[1] true gives page 62
                        // even from tab 6.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The label returns to Color_BtnDefault after the chain.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan7")
                {
                    // Fan tab 7 uses index 6 and page 67, with no header check.
                    if (aftdown[6])
                    {
                        // Afterwards only befdown[6] is true.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[6] = true;
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan8 != null)
                            L_sysfan8.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan7 as text.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan7.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan7.ToString();
                        // This clears fan 7's dial move flag.
                        manualcircle_Fan7.setbMove(false); 
                        
                        //根據SDK更改顯示內容
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The smart-mode caption and image are forced visible for this tab.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 7's curve is shown at index sysfan7_element * 2, for example the
                        // thirteenth LineGraph for element 6.
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Visible;
                        }
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Hidden;
                        }

                        // bSmart_ManualMode follows fan 7's mode.
                        bSmart_ManualMode = getFanMode(67);

                        if (bSmart_ManualMode == true)
                        {
                            // Fan 7's dial is set from its stored code, with the same three
                            // levels.
                            switch (sMB.getFanControl(67, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan7.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan7.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan7.SetValue(50, true);
                                    break;
                            }
                            // bsmart7page is false for manual on page 67, and the else branch sets
                            // it true for smart.
                            bsmart7page = false;
                        }
                        else
                        {
                            bsmart7page = true;
                        }
                        bPressStatus = false;

                        // SysfanDisk7 controls the lock overlay for fan 7.
                        if (!(CheckStorage.SysfanDisk7 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // Fan 7's item content is refreshed when the page is unlocked.
                            ChangeSysFanItemContent(SystemFanID.SystemFan7);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(67, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // This supplies the tooltip default for fan 7.
                        speed = sMB.getDefaultFanControl(67, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 7 restores.
                        aftdown[6] = false;
                    }
                    else
                    {
                        // Restore for tab 7, which copies befdown before the chain runs.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        // Index 6 is only reached when indices 0 to 5 are all false.
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The label color resets after the chain.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "sysfan8")
                {
                    // Fan tab 8 uses index 7 and page 68, the last entry in aftdown and befdown.
                    if (aftdown[7])
                    {
                        // Afterwards only befdown[7] is true, so a restore gives SystemFan8 and
                        // page 68.
                        for (int j = 0; j < 8; j++)
                            befdown[j] = false;
                        befdown[7] = true;
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnUp");

                        if (L_sysfan1 != null)
                            L_sysfan1.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan2 != null)
                            L_sysfan2.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan3 != null)
                            L_sysfan3.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan4 != null)
                            L_sysfan4.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan5 != null)
                            L_sysfan5.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan6 != null)
                            L_sysfan6.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");
                        if (L_sysfan7 != null)
                            L_sysfan7.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                        // Both speed labels show SYSFan8 as text.
                        L_SmartFan.Content = MOTHERBOARD_Monitor.SYSFan8.ToString();
                        L_ManualFan.Content = MOTHERBOARD_Monitor.SYSFan8.ToString();
                        // This clears fan 8's dial move flag.
                        manualcircle_Fan8.setbMove(false);

                        //根據SDK更改顯示內容
                        if (sysfan1_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart1.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // The smart-mode caption and image are forced visible for this tab.
                        Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        if (sysfan2_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart2.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan3_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart3.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan4_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart4.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan5_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart5.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan6_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart6.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        if (sysfan7_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                            ((MarkerPointsGraph)chart7.MarkerGraph).Visibility = Visibility.Hidden;
                        }
                        // Fan 8's curve is shown at index sysfan8_element * 2, for example the
                        // fifteenth LineGraph for element 7.
                        if (sysfan8_element > -1)
                        {
                            ((Microsoft.Research.DynamicDataDisplay.Plotter)smart_chart).Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Visible;
                            ((MarkerPointsGraph)chart8.MarkerGraph).Visibility = Visibility.Visible;
                        }

                        // bSmart_ManualMode follows fan 8's mode.
                        bSmart_ManualMode = getFanMode(68);
                        if (bSmart_ManualMode == true)
                        {
                            // Fan 8's dial is set from its stored code: 0 to 100, 1 to 75, and
                            // anything else to 50.
                            switch (sMB.getFanControl(68, ref isRPM))
                            {
                                case 0:
                                    manualcircle_Fan8.SetValue(100, true);
                                    break;
                                case 1:
                                    manualcircle_Fan8.SetValue(75, true); ;
                                    break;
                                default:
                                    manualcircle_Fan8.SetValue(50, true); ;
                                    break;
                            }
                            // bsmart8page is false for manual on page 68, and the else branch sets
                            // it true for smart.
                            bsmart8page = false;
                        }
                        else
                        {
                            bsmart8page = true;
                        }
                        bPressStatus = false;

                        // SysfanDisk8 controls the lock overlay for fan 8.
                        if (!(CheckStorage.SysfanDisk8 < 0))
                        {
                            SolidColorBrush sc = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));
                            Rect_Center_Gray.Fill = sc;
                            Rect_Center_Gray.Visibility = Visibility.Visible;
                            Btn_Storage_Lock.Visibility = Visibility.Visible;
                            Text_Storage.Visibility = Visibility.Visible;

                        }
                        else
                        {
                            Rect_Center_Gray.Visibility = Visibility.Hidden;
                            Btn_Storage_Lock.Visibility = Visibility.Hidden;
                            Text_Storage.Visibility = Visibility.Hidden;

                            ChangeSystemFanTagButton(defaultSystemFan, false);
                            // Fan 8's item content is refreshed when the page is unlocked.
                            ChangeSysFanItemContent(SystemFanID.SystemFan8);
                            ChangeSystemFanTagButton(defaultSystemFan, false);
                        }

                        //SmartMode
                        int x2 = 0, x1 = 0, x0 = 0, y2 = 0, y1 = 0, y0 = 0, lt = 0, ht = 0;
                        sMB.getDefaultFanTempControl2(68, ref x2, ref x1, ref x0, ref y2, ref y1, ref y0, ref lt, ref ht, false);
                        //SmartMode
                        Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";
                        Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + '°' + "C~ 100" + '°' + "C";
                        //ManualMode
                        int isDefaultRPM = 0;
                        string DefaultValue = "";
                        int speed = 0;
                        // This supplies the tooltip default for fan 8.
                        speed = sMB.getDefaultFanControl(68, ref isDefaultRPM);
                        switch (speed)
                        {
                            case 0:
                                DefaultValue = "100";
                                break;
                            case 1:
                                DefaultValue = "75";
                                break;
                            default:
                                DefaultValue = "50";
                                break;
                        }
                        Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default : " + DefaultValue + "%";

                        // The next press on tab 8 restores.
                        aftdown[7] = false;
                    }
                    else
                    {
                        // Restore for tab 8: aftdown is copied from befdown.
                        for (int j = 0; j < 8; j++)
                            aftdown[j] = befdown[j];
                        if (aftdown[0])
                        {
                            defaultSystemFan = SystemFanID.SystemFan1;
                            CurrentPage = 61;
                        }
                        else if (aftdown[1])
                        {
                            defaultSystemFan = SystemFanID.SystemFan2;
                            CurrentPage = 62;
                        }
                        else if (aftdown[2])
                        {
                            defaultSystemFan = SystemFanID.SystemFan3;
                            CurrentPage = 63;
                        }
                        else if (aftdown[3])
                        {
                            defaultSystemFan = SystemFanID.SystemFan4;
                            CurrentPage = 64;
                        }
                        else if (aftdown[4])
                        {
                            defaultSystemFan = SystemFanID.SystemFan5;
                            CurrentPage = 65;
                        }
                        else if (aftdown[5])
                        {
                            defaultSystemFan = SystemFanID.SystemFan6;
                            CurrentPage = 66;
                        }
                        else if (aftdown[6])
                        {
                            defaultSystemFan = SystemFanID.SystemFan7;
                            CurrentPage = 67;
                        }
                        else if (aftdown[7])
                        {
                            // Index 7 is tested last, so it wins only when indices 0 to 6 are all
                            // false.
                            defaultSystemFan = SystemFanID.SystemFan8;
                            CurrentPage = 68;
                        }
                        // The label color resets after the chain.
                        L_Btn.Foreground = (SolidColorBrush)FindResource("Color_BtnDefault");

                    }
                }

                else if (L_Btn.Tag as string == "SmartMode")
                {
                    // This branch only calls SetSmartmode. Unlike ManualMode, it does not touch
                    // bsmartNpage, bPressStatus or the dials here.
                    SetSmartmode();
                }
                else if (L_Btn.Tag as string == "ManualMode")
                {
                    // Mouse.OverrideCursor shows the wait cursor across the whole application
                    // until it is set back to null at the end of this branch.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    // For the current page, manual values are loaded only if that page opened in
                    // smart mode (bsmartNpage true), and then the flag is cleared. For example,
                    // page 63 opened in smart mode calls Load3FanManuleValue(false) once, and a
                    // second ManualMode press skips it. A CurrentPage outside 61 to 68 loads
                    // nothing.
                    if (CurrentPage == 61)
                    {
                        // Passing false is the same for all eight Load calls in this branch.
                        if (bsmart1page)
                            Load1FanManuleValue(false);
                        bsmart1page = false;
                    }
                    else if (CurrentPage == 62)
                    {
                        if (bsmart2page)
                            Load2FanManuleValue(false);
                        bsmart2page = false;
                    }
                    else if (CurrentPage == 63)
                    {
                        if (bsmart3page)
                            Load3FanManuleValue(false);
                        bsmart3page = false;
                    }
                    else if (CurrentPage == 64)
                    {
                        if (bsmart4page)
                            Load4FanManuleValue(false);
                        bsmart4page = false;
                    }
                    else if (CurrentPage == 65)
                    {
                        if (bsmart5page)
                            Load5FanManuleValue(false);
                        bsmart5page = false;
                    }
                    else if (CurrentPage == 66)
                    {
                        if (bsmart6page)
                            Load6FanManuleValue(false);
                        bsmart6page = false;
                    }
                    else if (CurrentPage == 67)
                    {
                        if (bsmart7page)
                            Load7FanManuleValue(false);
                        bsmart7page = false;
                    }
                    else if (CurrentPage == 68)
                    {
                        if (bsmart8page)
                            Load8FanManuleValue(false);
                        bsmart8page = false;
                    }

                    // All eight dials lose their move flag, not only the current fan's dial. Null
                    // dials are skipped.
                    if (manualcircle_Fan1 != null)
                        manualcircle_Fan1.setbMove(false);
                    if (manualcircle_Fan2 != null)
                        manualcircle_Fan2.setbMove(false);
                    if (manualcircle_Fan3 != null)
                        manualcircle_Fan3.setbMove(false);
                    if (manualcircle_Fan4 != null)
                        manualcircle_Fan4.setbMove(false);
                    if (manualcircle_Fan5 != null)
                        manualcircle_Fan5.setbMove(false);
                    if (manualcircle_Fan6 != null)
                        manualcircle_Fan6.setbMove(false);
                    if (manualcircle_Fan7 != null)
                        manualcircle_Fan7.setbMove(false);
                    if (manualcircle_Fan8 != null)
                        manualcircle_Fan8.setbMove(false);

                    // Apply stays disarmed after a mode switch and needs Default to arm it again.
                    bPressStatus = false;
                    // ChangeFanModeVisible(true) runs for every CurrentPage value, before the save
                    // calls below.
                    ChangeFanModeVisible(true);
                    // This saves the current fan's manual values. The eight tests are independent
                    // ifs, but CurrentPage can match at most one of them.
                    if (CurrentPage == 61)
                        SaveFan1ManuleValue();
                    if (CurrentPage == 62)
                        SaveFan2ManuleValue();
                    if (CurrentPage == 63)
                        SaveFan3ManuleValue();
                    if (CurrentPage == 64)
                        SaveFan4ManuleValue();
                    if (CurrentPage == 65)
                        SaveFan5ManuleValue();
                    if (CurrentPage == 66)
                        SaveFan6ManuleValue();
                    if (CurrentPage == 67)
                        SaveFan7ManuleValue();
                    if (CurrentPage == 68)
                        SaveFan8ManuleValue();
                    // This restores the normal cursor on the path that completes.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                }

                else if (L_Btn.Tag as string == "Save")
                {
                    Image i_save;
                    i_save = new Image();
                    i_save = canvas_fan.FindName("Btn_Save") as Image;
                    // The Save image is updated with the codes 4 and 0, the same pair that the
                    // Load and Default branches use for their images.
                    SetUIBtnStatus(i_save, 4, 0);
                    // The wait cursor covers the dialog and the copy. Both the completed path and
                    // the catch set it back to null.
                    System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                    try
                    {
                        System.Windows.Forms.SaveFileDialog fsdl = new System.Windows.Forms.SaveFileDialog();
                        // OverwritePrompt makes the dialog ask before an existing file is
                        // replaced.
                        fsdl.OverwritePrompt = true;
                        // bSmart_ManualMode, set by the last tab load, picks the format: false
                        // writes smart settings as .sfsm, and true writes manual settings as
                        // .sfmm.
                        if (bSmart_ManualMode == false)
                        {
                            fsdl.DefaultExt = "sfsm";
                            // Presetting FileName to the wildcard text puts it in the name box
                            // when the dialog opens.
                            fsdl.FileName = "*.sfsm";
                            // The filter text names .sfsm but its pattern is *.*, so every file is
                            // listed. DefaultExt adds sfsm when a name is typed without an
                            // extension.
                            fsdl.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                            if (fsdl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // After SaveSmartValue, SysSM.fan in the application folder under
                                // strWindir is copied to the chosen path. If that file is absent,
                                // nothing is written and the m_msg2 message is still shown.
                                SaveSmartValue();
                                // The path is built by plain concatenation, so strWindir must end
                                // with a separator for the file to be found.
                                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan"))
                                {
                                    File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan", fsdl.FileName, true);
                                    // SetAttributes replaces every attribute of the source file
                                    // with Hidden alone.
                                    File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysSM.fan", FileAttributes.Hidden);
                                }
                                // m_msg2 is a string resource resolved through FindResource, so
                                // the message follows the loaded resource dictionary.
                                System.Windows.MessageBox.Show((string)FindResource("m_msg2"), "PELRAVEL Command Center");
                            }
                        }
                        else
                        {
                            // Manual format: the same dialog setup, with sfmm as the extension.
                            fsdl.DefaultExt = "sfmm";
                            fsdl.FileName = "*.sfmm";
                            fsdl.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";

                            if (fsdl.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // The manual path runs SaveManualValue and then copies SysMM.fan
                                // in the same way as the smart path.
                                SaveManualValue();
                                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan"))
                                {
                                    File.Copy(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan", fsdl.FileName, true);
                                    File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\SysMM.fan", FileAttributes.Hidden);
                                }
                                System.Windows.MessageBox.Show((string)FindResource("m_msg2"), "PELRAVEL Command Center");
                            }
                        }
                        // This runs after either dialog result, so cancelling also restores the
                        // cursor.
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                    catch
                    {
                        // Any exception from the dialog, the save or the copy ends here with the
                        // m_msg3 message, and the cursor is reset.
                        System.Windows.MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }

                else if (L_Btn.Tag as string == "Load")
                {
                    Image i_load;
                    i_load = new Image();
                    i_load = canvas_fan.FindName("Btn_Load") as Image;
                    // The Load image is updated with the codes 4 and 0.
                    SetUIBtnStatus(i_load, 4, 0);

                    // An empty value means no start folder was read from the registry.
                    string CC_LoadPath = "";
                    // The starting folder comes from the SaveLoadPath value under
                    // HKLM\SOFTWARE\PELRAVEL\CommandCenter. A missing key leaves CC_LoadPath empty,
                    // and the dialog then uses its own default folder.
                    RegistryKey RKComponent = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PELRAVEL\\CommandCenter");
                    if (RKComponent != null)
                    {
                        try
                        {
                            // GetValue returns null for an absent value. A value that is not a
                            // string makes the cast throw, the empty catch absorbs it, and
                            // CC_LoadPath stays empty.
                            Object SaveLoadPath = RKComponent.GetValue("SaveLoadPath");
                            if (SaveLoadPath != null)
                                CC_LoadPath = (string)SaveLoadPath;
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    try
                    {
                        System.Windows.Forms.OpenFileDialog fsdl1 = new System.Windows.Forms.OpenFileDialog();
                        // The format choice matches Save: bSmart_ManualMode false reads a smart
                        // file, and true reads a manual one.
                        if (bSmart_ManualMode == false)
                        {
                            fsdl1.DefaultExt = "sfsm";
                            fsdl1.FileName = "*.sfsm";
                            fsdl1.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                            // InitialDirectory is set only when the registry supplied a non-empty
                            // path.
                            if (CC_LoadPath != "")
                                fsdl1.InitialDirectory = CC_LoadPath;

                            if (fsdl1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // OpenFile opens the chosen file read-only. The using block
                                // disposes the stream after LoadSmartValue has read it.
                                using (Stream str = fsdl1.OpenFile())
                                {
                                    LoadSmartValue(str);
                                    str.Close();
                                }
                                // m_msg4 reports success only after the stream has been read and
                                // closed.
                                System.Windows.MessageBox.Show((string)FindResource("m_msg4"), "PELRAVEL Command Center");
                            }
                        }
                        else
                        {
                            fsdl1.DefaultExt = "sfmm";
                            fsdl1.FileName = "*.sfmm";
                            fsdl1.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";
                            // The registry start folder applies to the manual dialog in the same
                            // way.
                            if (CC_LoadPath != "")
                                fsdl1.InitialDirectory = CC_LoadPath;

                            if (fsdl1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                using (Stream str = fsdl1.OpenFile())
                                {
                                    // LoadManualValue reads the manual settings from the opened
                                    // stream.
                                    LoadManualValue(str);
                                    str.Close();
                                }
                                System.Windows.MessageBox.Show((string)FindResource("m_msg4"), "PELRAVEL Command Center");
                            }
                        }
                    }
                    catch
                    {
                        // Failures in the dialog, in opening the file or inside the load methods
                        // show m_msg5.
                        System.Windows.MessageBox.Show((string)FindResource("m_msg5"), "PELRAVEL Command Center");
                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }
                }

                else if (L_Btn.Tag as string == "Default")
                {
                    Image i_default;
                    i_default = new Image();
                    i_default = canvas_fan.FindName("Btn_Default") as Image;
                    // The Default image is updated with the codes 4 and 0.
                    SetUIBtnStatus(i_default, 4, 0);

                    // These two variables are shared by all eight fan blocks, and the variable
                    // above is set back to 0 before each getDefaultFanControl call.
                    int isRPMDefault = 0;
                    int autoDefaultspeed = 0;

                    // Each fan block needs a non-empty SystemInfor(6N, 0) result and a CurrentPage
                    // of 6N, so at most one block acts. The SystemInfor call is tested first, so
                    // it runs for every fan on each press.
                    if (sMB.SystemInfor(61, 0) != "")
                    {
                        if (CurrentPage == 61)
                        {
                            // Smart page: fan 1's four curve points are reset to the DefSYS1
                            // values in the order Min, Min_2, Max_2, Max, each with the "CPU" text
                            // and two false flags.
                            if (bsmart1page)
                            {
                                sSmartFanControl_sys1.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS1_LowTemp, MOTHERBOARD_SmartFan.DefSYS1_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys1.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS1_sLowTemp, MOTHERBOARD_SmartFan.DefSYS1_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys1.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS1_sHighTemp, MOTHERBOARD_SmartFan.DefSYS1_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys1.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS1_HighTemp, MOTHERBOARD_SmartFan.DefSYS1_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                // Manual page: if GetDefaultFanMode(61) is true, the dial goes
                                // straight to 50 without reading a level code.
                                if (sMB.GetDefaultFanMode(61) == true)
                                {
                                    manualcircle_Fan1.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    // Otherwise the default level code is mapped 0 to 100, 1 to
                                    // 75, and anything else to 50. For example, code 1 sets fan
                                    // 1's dial to 75.
                                    autoDefaultspeed = sMB.getDefaultFanControl(61, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan1.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan1.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan1.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // The fan 2 block uses the same checks with page 62 and the DefSYS2 values.
                    if (sMB.SystemInfor(62, 0) != "")
                    {
                        if (CurrentPage == 62)
                        {
                            // bsmart2page chooses between resetting the curve and resetting the
                            // dial, as for fan 1.
                            if (bsmart2page)
                            {
                                sSmartFanControl_sys2.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS2_LowTemp, MOTHERBOARD_SmartFan.DefSYS2_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys2.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS2_sLowTemp, MOTHERBOARD_SmartFan.DefSYS2_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys2.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS2_sHighTemp, MOTHERBOARD_SmartFan.DefSYS2_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys2.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS2_HighTemp, MOTHERBOARD_SmartFan.DefSYS2_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                // A true default mode gives 50 for fan 2. Otherwise the default
                                // code decides the level.
                                if (sMB.GetDefaultFanMode(62) == true)
                                {
                                    manualcircle_Fan2.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(62, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan2.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan2.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan2.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // The fan 3 block uses page 63 and the DefSYS3 values.
                    if (sMB.SystemInfor(63, 0) != "")
                    {
                        if (CurrentPage == 63)
                        {
                            if (bsmart3page)
                            {
                                sSmartFanControl_sys3.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS3_LowTemp, MOTHERBOARD_SmartFan.DefSYS3_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys3.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS3_sLowTemp, MOTHERBOARD_SmartFan.DefSYS3_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys3.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS3_sHighTemp, MOTHERBOARD_SmartFan.DefSYS3_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys3.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS3_HighTemp, MOTHERBOARD_SmartFan.DefSYS3_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                // Fan 3's manual default is 50 when GetDefaultFanMode(63) is true,
                                // and otherwise it comes from the default code.
                                if (sMB.GetDefaultFanMode(63) == true)
                                {
                                    manualcircle_Fan3.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(63, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan3.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan3.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan3.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }

                        }
                    }
                    // The fan 4 block uses page 64 and the DefSYS4 values.
                    if (sMB.SystemInfor(64, 0) != "")
                    {
                        if (CurrentPage == 64)
                        {
                            if (bsmart4page)
                            {
                                sSmartFanControl_sys4.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS4_LowTemp, MOTHERBOARD_SmartFan.DefSYS4_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys4.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS4_sLowTemp, MOTHERBOARD_SmartFan.DefSYS4_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys4.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS4_sHighTemp, MOTHERBOARD_SmartFan.DefSYS4_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys4.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS4_HighTemp, MOTHERBOARD_SmartFan.DefSYS4_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                // Fan 4's manual default follows the same two-step rule.
                                if (sMB.GetDefaultFanMode(64) == true)
                                {
                                    manualcircle_Fan4.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(64, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan4.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan4.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan4.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // From fan 5 on, a second condition also requires SystemInfor(55, 0) to return
                    // an empty string. Fans 6 to 8 use 56 to 58 in the same way.
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "")
                    {
                        if (CurrentPage == 65)
                        {
                            // The smart reset for fan 5 uses the DefSYS5 values in the same point
                            // order.
                            if (bsmart5page)
                            {
                                sSmartFanControl_sys5.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS5_LowTemp, MOTHERBOARD_SmartFan.DefSYS5_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys5.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS5_sLowTemp, MOTHERBOARD_SmartFan.DefSYS5_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys5.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS5_sHighTemp, MOTHERBOARD_SmartFan.DefSYS5_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys5.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS5_HighTemp, MOTHERBOARD_SmartFan.DefSYS5_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                // Fan 5's manual default follows the same rule as the earlier
                                // fans.
                                if (sMB.GetDefaultFanMode(65) == true)
                                {
                                    manualcircle_Fan5.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(65, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan5.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan5.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan5.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // The fan 6 block needs a non-empty SystemInfor(66, 0) and an empty
                    // SystemInfor(56, 0).
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "")
                    {
                        if (CurrentPage == 66)
                        {
                            // The smart reset for fan 6 uses the DefSYS6 values.
                            if (bsmart6page)
                            {
                                sSmartFanControl_sys6.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS6_LowTemp, MOTHERBOARD_SmartFan.DefSYS6_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys6.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS6_sLowTemp, MOTHERBOARD_SmartFan.DefSYS6_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys6.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS6_sHighTemp, MOTHERBOARD_SmartFan.DefSYS6_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys6.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS6_HighTemp, MOTHERBOARD_SmartFan.DefSYS6_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(66) == true)
                                {
                                    manualcircle_Fan6.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(66, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan6.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan6.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan6.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // The fan 7 block needs a non-empty SystemInfor(67, 0) and an empty
                    // SystemInfor(57, 0).
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "")
                    {
                        if (CurrentPage == 67)
                        {
                            if (bsmart7page)
                            {
                                sSmartFanControl_sys7.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS7_LowTemp, MOTHERBOARD_SmartFan.DefSYS7_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys7.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS7_sLowTemp, MOTHERBOARD_SmartFan.DefSYS7_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys7.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS7_sHighTemp, MOTHERBOARD_SmartFan.DefSYS7_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys7.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS7_HighTemp, MOTHERBOARD_SmartFan.DefSYS7_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(67) == true)
                                {
                                    manualcircle_Fan7.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(67, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan7.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan7.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan7.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // The fan 8 block needs a non-empty SystemInfor(68, 0) and an empty
                    // SystemInfor(58, 0).
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "")
                    {
                        if (CurrentPage == 68)
                        {
                            if (bsmart8page)
                            {
                                sSmartFanControl_sys8.SetPositionForMinValue(MOTHERBOARD_SmartFan.DefSYS8_LowTemp, MOTHERBOARD_SmartFan.DefSYS8_MinSpeed, "CPU", false, false);
                                sSmartFanControl_sys8.SetPositionForMin_2Value(MOTHERBOARD_SmartFan.DefSYS8_sLowTemp, MOTHERBOARD_SmartFan.DefSYS8_sMinSpeed, "CPU", false, false);
                                sSmartFanControl_sys8.SetPositionForMax_2Value(MOTHERBOARD_SmartFan.DefSYS8_sHighTemp, MOTHERBOARD_SmartFan.DefSYS8_sMaxSpeed, "CPU", false, false);
                                sSmartFanControl_sys8.SetPositionForMaxValue(MOTHERBOARD_SmartFan.DefSYS8_HighTemp, MOTHERBOARD_SmartFan.DefSYS8_MaxSpeed, "CPU", false, false);
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(68) == true)
                                {
                                    manualcircle_Fan8.SetValue(50, true);
                                }
                                else
                                {
                                    isRPMDefault = 0;
                                    autoDefaultspeed = sMB.getDefaultFanControl(68, ref isRPMDefault);
                                    switch (autoDefaultspeed)
                                    {
                                        case 0:
                                            manualcircle_Fan8.SetValue(100, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan8.SetValue(75, true); ;
                                            break;
                                        default:
                                            manualcircle_Fan8.SetValue(50, true); ;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // This arms Apply whether or not any fan block acted. bPressStatus true lets
                    // the next Apply press write the dial level, and the Apply label is enabled.
                    bPressStatus = true;
                    Image i_exit;
                    i_exit = new Image();
                    i_exit = canvas_fan.FindName("Btn_Apply") as Image;
                    // Apply sets IsEnabled back to false when it runs.
                    Btn_Apply_Label.IsEnabled = true;
                    // Default sets the Apply image with the codes 4 and 0, and Apply later sets
                    // the same image with 4 and 3.
                    SetUIBtnStatus(i_exit, 4, 0);
                }
                else if (L_Btn.Tag as string == "Apply")
                {
                    // Apply acts only after Default has armed it. Otherwise the press is ignored.
                    if (bPressStatus)
                    {
                        // All eight dials lose their move flag before the level is read from the
                        // percentage label.
                        if (manualcircle_Fan1 != null)
                            manualcircle_Fan1.setbMove(false);
                        if (manualcircle_Fan2 != null)
                            manualcircle_Fan2.setbMove(false);
                        if (manualcircle_Fan3 != null)
                            manualcircle_Fan3.setbMove(false);
                        if (manualcircle_Fan4 != null)
                            manualcircle_Fan4.setbMove(false);
                        if (manualcircle_Fan5 != null)
                            manualcircle_Fan5.setbMove(false);
                        if (manualcircle_Fan6 != null)
                            manualcircle_Fan6.setbMove(false);
                        if (manualcircle_Fan7 != null)
                            manualcircle_Fan7.setbMove(false);
                        if (manualcircle_Fan8 != null)
                            manualcircle_Fan8.setbMove(false);

                        Image i_apply;
                        i_apply = new Image();
                        i_apply = canvas_fan.FindName("Btn_Apply") as Image;
                        // Apply disables its own label and then disarms bPressStatus, so a second
                        // press does nothing until Default runs again.
                        Btn_Apply_Label.IsEnabled = false;
                        SetUIBtnStatus(i_apply, 4, 3);
                        bPressStatus = false;
                        // The percentage label text is cut before its first '%', parsed as a
                        // double and truncated to int. For example, "75%" gives 75 and "87.5%"
                        // gives 87. Without a '%', IndexOf returns -1 and Substring throws
                        // ArgumentOutOfRangeException.
                        int vt = (int)(Convert.ToDouble(label_Advanced_ManualPercentage.Content.ToString().Substring(0, label_Advanced_ManualPercentage.Content.ToString().IndexOf("%"))));
                        int acc = 0;
                        // Only exactly 100 and 75 map to codes 0 and 1. Any other value, for
                        // example 87, writes code 2 and records 50, which matches the read mapping
                        // used when a tab loads.
                        switch (vt)
                        {
                            case 100:
                                // The level code is written for the fan page held in CurrentPage.
                                sMB.setFanControl(CurrentPage, 0, 0);
                                acc = 100;
                                break;
                            case 75:
                                sMB.setFanControl(CurrentPage, 1, 0);
                                acc = 75;
                                break;
                            default:
                                sMB.setFanControl(CurrentPage, 2, 0);
                                acc = 50;
                                break;
                        }
                        // acc is stored in the current fan's FanNSpeedValue and saved with
                        // SaveFanNValue. A CurrentPage outside 61 to 68 still reaches
                        // setFanControl but stores nothing.
                        if (CurrentPage == 61)
                        {
                            Fan1SpeedValue = acc;
                            SaveFan1Value();
                        }
                        if (CurrentPage == 62)
                        {
                            Fan2SpeedValue = acc;
                            SaveFan2Value();
                        }
                        if (CurrentPage == 63)
                        {
                            Fan3SpeedValue = acc;
                            SaveFan3Value();
                        }
                        if (CurrentPage == 64)
                        {
                            Fan4SpeedValue = acc;
                            SaveFan4Value();
                        }
                        if (CurrentPage == 65)
                        {
                            Fan5SpeedValue = acc;
                            SaveFan5Value();
                        }
                        if (CurrentPage == 66)
                        {
                            Fan6SpeedValue = acc;
                            SaveFan6Value();
                        }
                        if (CurrentPage == 67)
                        {
                            Fan7SpeedValue = acc;
                            SaveFan7Value();
                        }
                        if (CurrentPage == 68)
                        {
                            Fan8SpeedValue = acc;
                            SaveFan8Value();
                        }
                    }
                }
            }
            else
            {
                // Image senders: the Tag is read through the Image cast, so every sender that is
                // not a Label must be an Image.
                if (i.Tag as string == "Close")
                {
                    // DT_ShowFanSpeed is stopped before the image state is set and the window
                    // closes.
                    DT_ShowFanSpeed.Stop();
                    SetUIBtnStatus(sender, 0, 0);
                    Close();
                }
                else if (i.Tag as string == "AutoFan")
                {
                    // The AutoFan image is updated with the codes 6 and 0 before the main window
                    // is searched for.
                    SetUIBtnStatus(sender, 6, 0);
                    // MainWindow is found by text. The part of each window's ToString() after the
                    // last '.' must equal "MainWindow", and that window is then cast to
                    // MainWindow. Only the first match is used.
                    foreach (Window win in System.Windows.Application.Current.Windows)
                    {
                        string[] winstr = win.ToString().Split('.');
                        string winstrs = winstr[winstr.Length - 1];
                        if (winstrs == "MainWindow")
                        {
                            MainWindow mWinAuto = (MainWindow)win;
                            // Join on the current thread with a 100 ms timeout cannot complete, so
                            // it blocks this UI thread for about 100 ms before setMainAutoFan
                            // runs.
                            Thread.CurrentThread.Join(100);
                            // MainWindow performs the auto-fan switch itself, and this window
                            // stays open.
                            mWinAuto.setMainAutoFan();
                            // The loop stops after the first matching window, so any later windows
                            // are not examined.
                            break;
                        }
                    }
                }
            }
        }
    }
}
