/*
 * Handles mouse-up on the fan window's label and image buttons, choosing the action from each
 * sender's Tag string. Label tags do one of these: select a system fan tab, switch the current fan
 * between smart and manual mode, save or load a settings file (locally or through the cloud sync
 * service), reset the current fan to defaults, or apply the chosen manual speed. Image tags close
 * the window or pass the auto fan command to the main window. The clicks share window fields:
 * CurrentPage (55 to 59, paired with fans 1 to 5) picks the fan that mode, default and apply
 * clicks act on. The bsmartNpage flags record which fan pages are in smart mode, bSmart_ManualMode
 * chooses the file type for save and load, and bPressStatus lets Apply act only after Default has
 * armed it.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.ServiceProcess;
using System.Management;
using Microsoft.Win32;
using CommandCenter.Toolkit;
using System.Resources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Timer = System.Windows.Forms.Timer;

namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : System.Windows.Window
    {
        /// <summary>
        /// Single handler for every button on the fan window, so the Tag value alone decides the
        /// action. Label senders go through the large chain of tag tests first. Only when the
        /// sender is not a Label is it treated as an Image and checked for "Close" or "AutoFan". A
        /// sender that is neither type reaches the image branch with a null imgCtrl and throws, so
        /// the handler must only be attached to Label and Image controls.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // At most one of these two casts succeeds. The Label test below runs first, so a Label
            // sender never reaches the Image tag checks at the bottom of the method.
            Image imgCtrl = sender as Image;
            Label labelCtrl = sender as Label;

            // Both speed labels are looked up by name in canvas_fan's name scope on every click.
            // Each fan tab writes the same reading into both, so the smart page and the manual
            // page show one value. If either name is missing, FindName returns null and the later
            // Content assignment throws.
            Label label_systemFan = canvas_fan.FindName("label_SmartFanSpeed") as Label;
            Label label_manualFan = canvas_fan.FindName("label_manualFanSpeed") as Label;

            // Scratch value passed by reference to every getFanControl call below. All five fan
            // branches share it, so it holds whatever the last call left in it.
            int iTemp = 0x0;

            if (labelCtrl != null)
            {
                // "as String" gives null for a Tag that is not a string. Such a tag matches no
                // branch, and the click on that label does nothing.
                if (labelCtrl.Tag as String == "sysfan1")
                {
                    // Reads fan 1's speed. A result at or above 0x7fff causes exactly one more
                    // read. The second result is shown whatever it is, so a reading of 0x7fff
                    // followed by 1200 displays "1200", and two readings of 0x7fff display
                    // "32767".
                    int sysfan1 = sMB.getSYSFan1(false);
                    if (sysfan1 >= 0x7fff) sysfan1 = sMB.getSYSFan1(false);
                    label_systemFan.Content = sysfan1.ToString();
                    label_manualFan.Content = sysfan1.ToString();
                    // The auto fan button and smart mode images are shown only when the board ID
                    // equals 7914. The next lines show the smart mode images again for fan 1 on
                    // every board, so the board check decides only Btn_AutoFan and Label_AutoFan
                    // here.
                    if (sMB.getMBID() == 7914)
                    {
                        this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        this.Btn_AutoFan.Visibility = Visibility.Visible;
                        this.Label_AutoFan.Visibility = Visibility.Visible;
                    }
                    // Stops fan 1's manual dial from moving before its value is reset further
                    // down. Every mode, apply and tab click does the same for the dials it
                    // touches.
                    manualcircle_Fan1.setbMove(false);
                    this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                    this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                    // Each fan's curve is found by its element index times two among the chart's
                    // LineGraph children. For example, sysfan1_element 1 selects the LineGraph at
                    // index 2. An index of -1 means that fan has no curve, and the block is
                    // skipped. Fan 1's curve and marker are shown and the other four are hidden,
                    // so only the selected fan's curve is visible.
                    if (sysfan1_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Visible;
                        this.chart1.MarkerGraph.Visibility = Visibility.Visible;
                    }
                    if (sysfan2_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                        this.chart2.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan3_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                        this.chart3.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan4_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                        this.chart4.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan5_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                        this.chart5.MarkerGraph.Visibility = Visibility.Hidden;
                    }

                    // getFanMode's result becomes the window-wide bSmart_ManualMode, which later
                    // picks .sfmm or .sfsm in Save and Load. When it is true, the dial is restored
                    // from the current control code and the page is marked as not smart. When it
                    // is false, the page is marked smart and the dial is left as it was.
                    bSmart_ManualMode = getFanMode(55);
                    if (bSmart_ManualMode)
                    {
                        // Converts the fan's control code into a dial percentage: 0 gives 100, 1
                        // gives 75, and any other code (2, or an unexpected value such as 7) gives
                        // 50. The dial only offers these three steps.
                        switch (sMB.getFanControl(55, ref iTemp))
                        {
                            case 0:
                                manualcircle_Fan1.SetValue(100.0, true);
                                break;
                            case 1:
                                manualcircle_Fan1.SetValue(75.0, true);
                                break;
                            default:
                                manualcircle_Fan1.SetValue(50.0, true);
                                break;
                        }
                        // bsmart1page records whether fan 1's page is in smart mode. SmartMode and
                        // ManualMode clicks read it, so a reload happens only when the mode
                        // actually changes.
                        bsmart1page = false;
                    }
                    else bsmart1page = true;

                    // Selecting a tab disarms Apply. A Default click is needed again before Apply
                    // will write anything.
                    bPressStatus = false;
                    // ChangeSystemFanTagButton runs both before and after the fan content switch.
                    // The tag buttons are therefore reset again after ChangeSysFanItemContent has
                    // rebuilt the page for SystemFan1.
                    ChangeSystemFanTagButton(defaultSystemFan, false);
                    ChangeSysFanItemContent(SystemFanID.SystemFan1);
                    ChangeSystemFanTagButton(defaultSystemFan, false);

                    // Locals that receive the default curve points by reference. They are zeroed
                    // first so each branch starts from known values.
                    int fan1mintemp1 = 0x0,
                        fan1mintemp2 = 0x0,
                        fan1maxtemp1 = 0x0,
                        fan1maxtemp2 = 0x0,
                        fan1percent = 0x0,
                        fan1percent2 = 0x0,
                        fan1percent3 = 0x0,
                        fan1percent4 = 0x0,
                        speedmode = 0x0;

                    String label = "";

                    int speedValue = 0x0;

                    // The board-wide bSmartFanControl_4_Points flag picks the four-point default
                    // reader (two low points, two high points, four percentages). Otherwise the
                    // two-point reader fills only the first minimum, the last maximum, and the
                    // first and fourth percentages.
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getDefaultFanTempControl2(55, ref fan1mintemp1, ref fan1mintemp2, ref fan1maxtemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent2, ref fan1percent3, ref fan1percent4, false);
                    else
                        sMB.getDefaultFanTempControl(55, ref fan1mintemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent4, false);

                    // The smart mode tooltips are fixed strings. They do not depend on the
                    // defaults just read.
                    this.Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";
                    this.Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + '°' + "C~ 80" + '°' + "C";

                    speedmode = 0x0;
                    label = "";

                    // The default control code becomes the percentage shown in the manual mode
                    // tooltip. It uses the same mapping as the dial: 0 gives "100", 1 gives "75",
                    // and 2 or any other code gives "50". speedmode and label are cleared first,
                    // so no earlier value carries over.
                    speedValue = sMB.getDefaultFanControl(55, ref speedmode);
                    switch (speedValue)
                    {
                        case 0x0:
                            label = "100";
                            break;
                        case 0x1:
                            label = "75";
                            break;
                        case 0x2:
                            label = "50";
                            break;
                        default:
                            label = "50";
                            break;
                    }
                    // With a default code of 1, the tooltip reads "Speed Range : 50% ~ 100%", a
                    // line break, then "Default : 75%".
                    this.Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default" + " : " + label + "%";
                }
                else if (labelCtrl.Tag as String == "sysfan2")
                {
                    // Fan 2 tab, the same sequence as fan 1 with fan ID 56. It reads the speed
                    // with a single retry at or above 0x7fff and mirrors it into both speed
                    // labels.
                    int sysfan2 = sMB.getSYSFan2(false);
                    if (sysfan2 >= 0x7fff) sysfan2 = sMB.getSYSFan2(false);
                    label_systemFan.Content = sysfan2.ToString();
                    label_manualFan.Content = sysfan2.ToString();
                    if (sMB.getMBID() == 7914)
                    {
                        this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        this.Btn_AutoFan.Visibility = Visibility.Visible;
                        this.Label_AutoFan.Visibility = Visibility.Visible;
                    }
                    // Freezes fan 2's dial. As with fan 1, the smart mode images are then shown on
                    // every board, whatever the result of the board ID check above.
                    manualcircle_Fan2.setbMove(false);
                    this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                    this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                    // Only fan 2's curve and marker stay visible. The other fans' curves are
                    // hidden, using the same element-times-two index into the chart's LineGraph
                    // children.
                    if (sysfan1_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                        this.chart1.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan2_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Visible;
                        this.chart2.MarkerGraph.Visibility = Visibility.Visible;
                    }
                    if (sysfan3_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                        this.chart3.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan4_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                        this.chart4.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan5_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                        this.chart5.MarkerGraph.Visibility = Visibility.Hidden;
                    }

                    // Fan 2's mode and dial are restored as for fan 1, using ID 56: a true mode
                    // sets the dial from the 0/1/other code and marks bsmart2page false.
                    bSmart_ManualMode = getFanMode(56);
                    if (bSmart_ManualMode)
                    {
                        switch (sMB.getFanControl(56, ref iTemp))
                        {
                            case 0:
                                manualcircle_Fan2.SetValue(100.0, true);
                                break;
                            case 1:
                                manualcircle_Fan2.SetValue(75.0, true);
                                break;
                            default:
                                manualcircle_Fan2.SetValue(50.0, true);
                                break;
                        }
                        bsmart2page = false;
                    }
                    else bsmart2page = true;

                    // Disarms Apply and rebuilds the page for SystemFan2, resetting the tag
                    // buttons before and after the switch.
                    bPressStatus = false;
                    ChangeSystemFanTagButton(defaultSystemFan, false);
                    ChangeSysFanItemContent(SystemFanID.SystemFan2);
                    ChangeSystemFanTagButton(defaultSystemFan, false);

                    int fan1mintemp1 = 0x0,
                       fan1mintemp2 = 0x0,
                       fan1maxtemp1 = 0x0,
                       fan1maxtemp2 = 0x0,
                       fan1percent = 0x0,
                       fan1percent2 = 0x0,
                       fan1percent3 = 0x0,
                       fan1percent4 = 0x0,
                       speedmode = 0x0;

                    String label = "";

                    int speedValue = 0x0;

                    // Reads fan 2's default curve with the four-point or two-point call, chosen by
                    // the board flag as in the fan 1 branch.
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getDefaultFanTempControl2(56, ref fan1mintemp1, ref fan1mintemp2, ref fan1maxtemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent2, ref fan1percent3, ref fan1percent4, false);
                    else
                        sMB.getDefaultFanTempControl(56, ref fan1mintemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent4, false);

                    this.Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";
                    this.Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + '°' + "C~ 80" + '°' + "C";

                    speedmode = 0x0;
                    label = "";

                    // Fan 2's default control code sets the manual tooltip's "Default" percentage
                    // with the same three-way mapping.
                    speedValue = sMB.getDefaultFanControl(56, ref speedmode);
                    switch (speedValue)
                    {
                        case 0x0:
                            label = "100";
                            break;
                        case 0x1:
                            label = "75";
                            break;
                        case 0x2:
                            label = "50";
                            break;
                        default:
                            label = "50";
                            break;
                    }
                    this.Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default" + " : " + label + "%";
                }
                else if (labelCtrl.Tag as String == "sysfan3")
                {
                    // Fan 3 tab, the same pattern with fan ID 57: one speed re-read at or above
                    // 0x7fff, then the value goes into both labels.
                    int sysfan3 = sMB.getSYSFan3(false);
                    if (sysfan3 >= 0x7fff) sysfan3 = sMB.getSYSFan3(false);
                    label_systemFan.Content = sysfan3.ToString();
                    label_manualFan.Content = sysfan3.ToString();
                    if (sMB.getMBID() == 7914)
                    {
                        this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                        this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                        this.Btn_AutoFan.Visibility = Visibility.Visible;
                        this.Label_AutoFan.Visibility = Visibility.Visible;
                    }
                    // Freezes fan 3's dial and shows the smart mode images. Fans 1 to 3 all leave
                    // the smart mode controls visible.
                    manualcircle_Fan3.setbMove(false);
                    this.Image_Fan_SmartMode_Label.Visibility = Visibility.Visible;
                    this.Image_Fan_SmartMode.Visibility = Visibility.Visible;
                    if (sysfan1_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                        this.chart1.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan2_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                        this.chart2.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    // Fan 3's curve and marker are the only ones made visible. Curves whose
                    // element index is -1 are left alone.
                    if (sysfan3_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Visible;
                        this.chart3.MarkerGraph.Visibility = Visibility.Visible;
                    }
                    if (sysfan4_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                        this.chart4.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan5_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                        this.chart5.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    // Fan 3's mode decides whether its dial is restored (manual, bsmart3page
                    // false) or the page stays smart.
                    bSmart_ManualMode = getFanMode(57);
                    if (bSmart_ManualMode)
                    {
                        switch (sMB.getFanControl(57, ref iTemp))
                        {
                            case 0:
                                manualcircle_Fan3.SetValue(100.0, true);
                                break;
                            case 1:
                                manualcircle_Fan3.SetValue(75.0, true);
                                break;
                            default:
                                manualcircle_Fan3.SetValue(50.0, true);
                                break;
                        }
                        bsmart3page = false;
                    }
                    else bsmart3page = true;

                    // Disarms Apply and switches the page content to SystemFan3 between two tag
                    // button resets.
                    bPressStatus = false;
                    ChangeSystemFanTagButton(defaultSystemFan, false);
                    ChangeSysFanItemContent(SystemFanID.SystemFan3);
                    ChangeSystemFanTagButton(defaultSystemFan, false);

                    int fan1mintemp1 = 0x0,
                        fan1mintemp2 = 0x0,
                        fan1maxtemp1 = 0x0,
                        fan1maxtemp2 = 0x0,
                        fan1percent = 0x0,
                        fan1percent2 = 0x0,
                        fan1percent3 = 0x0,
                        fan1percent4 = 0x0,
                        speedmode = 0x0;

                    String label = "";

                    int speedValue = 0x0;

                    // Fan 3's default curve uses the four-point reader only when the board flag is
                    // set, as for fans 1 and 2.
                    if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        sMB.getDefaultFanTempControl2(57, ref fan1mintemp1, ref fan1mintemp2, ref fan1maxtemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent2, ref fan1percent3, ref fan1percent4, false);
                    else
                        sMB.getDefaultFanTempControl(57, ref fan1mintemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent4, false);

                    this.Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";
                    this.Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + '°' + "C~ 80" + '°' + "C";

                    speedmode = 0x0;
                    label = "";

                    // Sets fan 3's default percentage text for the manual tooltip: code 0, 1 or
                    // other gives 100, 75 or 50.
                    speedValue = sMB.getDefaultFanControl(57, ref speedmode);
                    switch (speedValue)
                    {
                        case 0x0:
                            label = "100";
                            break;
                        case 0x1:
                            label = "75";
                            break;
                        case 0x2:
                            label = "50";
                            break;
                        default:
                            label = "50";
                            break;
                    }
                    this.Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default" + " : " + label + "%";
                }
                else if (labelCtrl.Tag as String == "sysfan4")
                {
                    // Fan 4 tab with fan ID 58, read and shown the same way as the other fans.
                    int sysfan4 = sMB.getSYSFan4(false);
                    if (sysfan4 >= 0x7fff) sysfan4 = sMB.getSYSFan4(false);
                    label_systemFan.Content = sysfan4.ToString();
                    label_manualFan.Content = sysfan4.ToString();

                    // On board 7914 the smart mode images and the auto fan button are hidden for
                    // fan 4. Fans 1 to 3 show them on that board.
                    if (sMB.getMBID() == 7914)
                    {
                        this.Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                        this.Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                        this.Btn_AutoFan.Visibility = Visibility.Hidden;
                        this.Label_AutoFan.Visibility = Visibility.Hidden;
                    }
                    // Unlike fans 1 to 3, fan 4 does not force the smart mode images visible here.
                    // Their state comes from the board check above and the port-name check below.
                    manualcircle_Fan4.setbMove(false);
                    if (sysfan1_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                        this.chart1.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan2_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                        this.chart2.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan3_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                        this.chart3.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan4_element > -1)
                    {
                        // The curve's visibility depends on the name SystemInfor reports for fan
                        // ID 58. For "OPT Fan 1", fan 4's curve, marker and smart mode images are
                        // all hidden. For any other name, its curve and marker are shown. The
                        // string must match exactly, including case and spacing.
                        if (sMB.SystemInfor(58, 0) == "OPT Fan 1")
                        {
                            this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                            this.chart4.MarkerGraph.Visibility = Visibility.Hidden;
                            this.Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                            this.Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Visible;
                            this.chart4.MarkerGraph.Visibility = Visibility.Visible;
                        }
                    }
                    if (sysfan5_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                        this.chart5.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    // Fan 4's mode is read with ID 58. When it is true, the dial is set from the
                    // control code and bsmart4page is cleared.
                    bSmart_ManualMode = getFanMode(58);
                    if (bSmart_ManualMode)
                    {
                        switch (sMB.getFanControl(58, ref iTemp))
                        {
                            case 0:
                                manualcircle_Fan4.SetValue(100.0, true);
                                break;
                            case 1:
                                manualcircle_Fan4.SetValue(75.0, true);
                                break;
                            default:
                                manualcircle_Fan4.SetValue(50.0, true);
                                break;
                        }
                        bsmart4page = false;
                    }
                    else bsmart4page = true;

                    // Disarms Apply and switches the content to SystemFan4, resetting the tag
                    // buttons on both sides.
                    bPressStatus = false;
                    ChangeSystemFanTagButton(defaultSystemFan, false);
                    ChangeSysFanItemContent(SystemFanID.SystemFan4);
                    ChangeSystemFanTagButton(defaultSystemFan, false);

                    // Fan 4 declares only the four values the two-point reader fills, because its
                    // defaults are always read with the two-point call whatever the board flag
                    // says.
                    int fan1mintemp1 = 0x0,
                        fan1maxtemp2 = 0x0,
                        fan1percent = 0x0,
                        fan1percent4 = 0x0,
                        speedmode = 0x0;

                    String label = "";

                    int speedValue = 0x0;

                    // Fan 4 always uses the two-point default reader, so its default curve has
                    // just a minimum and a maximum point.
                    sMB.getDefaultFanTempControl(58, ref fan1mintemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent4, false);

                    this.Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";
                    this.Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + '°' + "C~ 80" + '°' + "C";

                    speedmode = 0x0;
                    label = "";

                    // Fan 4's default control code gives the tooltip's default percentage: 0 gives
                    // 100, 1 gives 75, anything else gives 50.
                    speedValue = sMB.getDefaultFanControl(58, ref speedmode);
                    switch (speedValue)
                    {
                        case 0x0:
                            label = "100";
                            break;
                        case 0x1:
                            label = "75";
                            break;
                        case 0x2:
                            label = "50";
                            break;
                        default:
                            label = "50";
                            break;
                    }
                    this.Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default" + " : " + label + "%";
                }
                else if (labelCtrl.Tag as String == "sysfan5")
                {
                    // Fan 5 tab with fan ID 59. The speed is read once more if the first result is
                    // 0x7fff or higher, then shown in both labels.
                    int sysfan5 = sMB.getSYSFan5(false);
                    if (sysfan5 >= 0x7fff) sysfan5 = sMB.getSYSFan5(false);
                    label_systemFan.Content = sysfan5.ToString();
                    label_manualFan.Content = sysfan5.ToString();
                    // As for fan 4, board 7914 hides the smart mode images and the auto fan
                    // controls when fan 5 is selected.
                    if (sMB.getMBID() == 7914)
                    {
                        this.Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                        this.Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                        this.Btn_AutoFan.Visibility = Visibility.Hidden;
                        this.Label_AutoFan.Visibility = Visibility.Hidden;
                    }

                    manualcircle_Fan5.setbMove(false);
                    if (sysfan1_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan1_element * 2).Visibility = Visibility.Hidden;
                        this.chart1.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan2_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                        this.chart2.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan3_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                        this.chart3.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan4_element > -1)
                    {
                        this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                        this.chart4.MarkerGraph.Visibility = Visibility.Hidden;
                    }
                    if (sysfan5_element > -1)
                    {
                        // When SystemInfor reports "OPT Fan 2" for ID 59, fan 5's curve stays
                        // visible but its marker and the smart mode images are hidden. For any
                        // other name, both curve and marker are shown. The fan 4 case differs:
                        // there "OPT Fan 1" hides the curve as well.
                        if (sMB.SystemInfor(59, 0) == "OPT Fan 2")
                        {
                            this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Visible;
                            this.chart5.MarkerGraph.Visibility = Visibility.Hidden;
                            this.Image_Fan_SmartMode_Label.Visibility = Visibility.Hidden;
                            this.Image_Fan_SmartMode.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            this.smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Visible;
                            this.chart5.MarkerGraph.Visibility = Visibility.Visible;
                        }
                    }
                    // Fan 5's mode is read with ID 59 and restores the dial and bsmart5page the
                    // same way as for the other fans.
                    bSmart_ManualMode = getFanMode(59);
                    if (bSmart_ManualMode)
                    {
                        switch (sMB.getFanControl(59, ref iTemp))
                        {
                            case 0:
                                manualcircle_Fan5.SetValue(100.0, true);
                                break;
                            case 1:
                                manualcircle_Fan5.SetValue(75.0, true);
                                break;
                            default:
                                manualcircle_Fan5.SetValue(50.0, true);
                                break;
                        }
                        bsmart5page = false;
                    }
                    else bsmart5page = true;

                    // Disarms Apply and moves the page to SystemFan5 between two tag button
                    // resets.
                    bPressStatus = false;
                    ChangeSystemFanTagButton(defaultSystemFan, false);
                    ChangeSysFanItemContent(SystemFanID.SystemFan5);
                    ChangeSystemFanTagButton(defaultSystemFan, false);

                    int fan1mintemp1 = 0x0,
                        fan1maxtemp2 = 0x0,
                        fan1percent = 0x0,
                        fan1percent4 = 0x0,
                        speedmode = 0x0;

                    String label = "";

                    int speedValue = 0x0;

                    // Fan 5 also always takes the two-point default reader. This call passes true
                    // as its final argument, where every other fan branch passes false.
                    sMB.getDefaultFanTempControl(59, ref fan1mintemp1, ref fan1maxtemp2, ref fan1percent, ref fan1percent4, true);

                    this.Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 50% ~ 100%";
                    this.Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 40" + '°' + "C~ 80" + '°' + "C";

                    speedmode = 0x0;
                    label = "";

                    // Maps fan 5's default control code to the tooltip percentage with the same
                    // 100/75/50 rule.
                    speedValue = sMB.getDefaultFanControl(59, ref speedmode);
                    switch (speedValue)
                    {
                        case 0x0:
                            label = "100";
                            break;
                        case 0x1:
                            label = "75";
                            break;
                        case 0x2:
                            label = "50";
                            break;
                        default:
                            label = "50";
                            break;
                    }
                    this.Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%" + "\n" + "Default" + " : " + label + "%";
                }
                else if (labelCtrl.Tag as String == "SmartMode")
                {
                    // Switching to smart mode acts only on the fan given by CurrentPage. A fan
                    // page that is already smart (bsmartNpage true) is not reloaded, so repeated
                    // SmartMode clicks keep the values on screen. The wait cursor covers the load
                    // and save and is cleared only on the normal path.
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (CurrentPage == 55)
                    {
                        // Load1FanValue(true) runs only on the manual-to-smart change. The flag is
                        // then set, so the next click is treated as "already smart".
                        if (!bsmart1page)
                            Load1FanValue(true);
                        bsmart1page = true;

                        // Null checks guard dials that may not have been created for fans missing
                        // on this board.
                        if (manualcircle_Fan1 != null)
                            manualcircle_Fan1.setbMove(false);
                    }
                    if (CurrentPage == 56)
                    {
                        if (!bsmart2page)
                            Load2FanValue(true);
                        bsmart2page = true;

                        if (manualcircle_Fan2 != null)
                            manualcircle_Fan2.setbMove(false);
                    }
                    if (CurrentPage == 57)
                    {
                        if (!bsmart3page)
                            Load3FanValue(true);
                        bsmart3page = true;

                        if (manualcircle_Fan3 != null)
                            manualcircle_Fan3.setbMove(false);
                    }
                    if (CurrentPage == 58)
                    {
                        if (!bsmart4page)
                            Load4FanValue(true);
                        bsmart4page = true;

                        if (manualcircle_Fan4 != null)
                            manualcircle_Fan4.setbMove(false);
                    }
                    if (CurrentPage == 59)
                    {
                        if (!bsmart5page)
                            Load5FanValue(true);
                        bsmart5page = true;

                        if (manualcircle_Fan5 != null)
                            manualcircle_Fan5.setbMove(false);
                    }

                    // After the page is in smart mode, the controls are switched to smart mode
                    // visibility. The current fan's smart values are then saved at once, so the
                    // switch persists without an Apply click.
                    ChangeFanModeVisible(false);
                    if (CurrentPage == 55)
                        SaveFan1Value();
                    if (CurrentPage == 56)
                        SaveFan2Value();
                    if (CurrentPage == 57)
                        SaveFan3Value();
                    if (CurrentPage == 58)
                        SaveFan4Value();
                    if (CurrentPage == 59)
                        SaveFan5Value();
                    Mouse.OverrideCursor = null;


                    // Sets the Apply button's status after a smart mode switch, the same call
                    // Apply itself makes once it has written a value.
                    Image labelCtrl2 = null;
                    labelCtrl2 = canvas_fan.FindName("Btn_Apply") as Image;
                    SetUIBtnStatus(labelCtrl2, 4, 3);
                }
                else if (labelCtrl.Tag as String == "ManualMode")
                {
                    // Mirrors SmartMode: the manual values are loaded only when the current fan's
                    // page was smart, and then the page is marked manual. A second ManualMode
                    // click therefore does no reload.
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (CurrentPage == 55)
                    {
                        if (bsmart1page)
                            Load1FanManuleValue(false);
                        bsmart1page = false;
                    }
                    if (CurrentPage == 56)
                    {
                        if (bsmart2page)
                            Load2FanManuleValue(false);
                        bsmart2page = false;
                    }
                    if (CurrentPage == 57)
                    {
                        if (bsmart3page)
                            Load3FanManuleValue(false);
                        bsmart3page = false;
                    }
                    if (CurrentPage == 58)
                    {
                        if (bsmart4page)
                            Load4FanManuleValue(false);
                        bsmart4page = false;
                    }
                    if (CurrentPage == 59)
                    {
                        if (bsmart5page)
                            Load5FanManuleValue(false);
                        bsmart5page = false;
                    }

                    // Freezes every existing dial, not only the current fan's, before manual mode
                    // is shown.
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

                    // Disarms Apply, shows the manual controls, then saves the current fan's
                    // manual values right away, so the mode change takes effect without Apply.
                    bPressStatus = false;
                    ChangeFanModeVisible(true);
                    if (CurrentPage == 55)
                        SaveFan1ManuleValue();
                    if (CurrentPage == 56)
                        SaveFan2ManuleValue();
                    if (CurrentPage == 57)
                        SaveFan3ManuleValue();
                    if (CurrentPage == 58)
                        SaveFan4ManuleValue();
                    if (CurrentPage == 59)
                        SaveFan5ManuleValue();
                    Mouse.OverrideCursor = null;
                }
                else if (labelCtrl.Tag as String == "Save")
                {
                    // Saves the window's settings to a file. Which file type is used depends on
                    // bSmart_ManualMode: false writes .sfsm smart settings and true writes .sfmm
                    // manual settings. When the sync service is installed, a location dialog is
                    // shown first. A result of 1 saves locally and 2 saves to the cloud folder,
                    // and any other result does nothing.
                    Image labelCtrl2 = null;
                    labelCtrl2 = canvas_fan.FindName("Btn_Save") as Image;
                    SetUIBtnStatus(labelCtrl2, 4, 0);
                    if (Share_TrendMicroSafeSync_IsInstall())
                    {
                        messageboxdlg = new MessageBoxDlg("Please select location to save.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 1);
                        messageboxdlg.ShowDialog();
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            Mouse.OverrideCursor = Cursors.Wait;
                            try
                            {
                                // Local save: OverwritePrompt asks before an existing file is
                                // replaced. The filter label names the extension, but its pattern
                                // is *.*, so the dialog lists all files.
                                System.Windows.Forms.SaveFileDialog DlgSaveFile = new System.Windows.Forms.SaveFileDialog();
                                DlgSaveFile.OverwritePrompt = true;
                                if (!bSmart_ManualMode)
                                {
                                    DlgSaveFile.DefaultExt = "sfsm";
                                    DlgSaveFile.FileName = "*.sfsm";
                                    DlgSaveFile.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                                    if (DlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // SaveSmartValue writes the fixed SysSM.fan file. That
                                        // file is then copied to the chosen name with overwrite
                                        // and marked hidden. The copy step depends on this write
                                        // order.
                                        SaveSmartValue();
                                        if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysSM.fan"))
                                        {
                                            System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysSM.fan", DlgSaveFile.FileName, true);
                                            System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysSM.fan", System.IO.FileAttributes.Hidden);
                                        }
                                        System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                else
                                {
                                    DlgSaveFile.DefaultExt = "sfmm";
                                    DlgSaveFile.FileName = "*.sfmm";
                                    DlgSaveFile.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";
                                    if (DlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        SaveManualValue();
                                        if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysMM.fan"))
                                        {
                                            System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysMM.fan", DlgSaveFile.FileName, true);
                                            System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysMM.fan", System.IO.FileAttributes.Hidden);
                                        }
                                        System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                Mouse.OverrideCursor = null;
                            }
                            catch
                            {
                                System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                                Mouse.OverrideCursor = null;
                            }
                        }
                        else if (messageboxdlg.ReturnValue() == 2)
                        {
                            // Cloud save needs a signed-in session. Status "3" only shows a wait
                            // message, "4" goes ahead, and any other status is treated as not
                            // signed in.
                            if (Share_TrendMicroSafeSync_IsLogin())
                            {
                                String strResult = Get_sessionStatus();
                                if (strResult == "4" || strResult == "3")
                                {
                                    if (strResult == "3")
                                        System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                                    else
                                    {
                                        // SaveWindow supplies the file name. Nothing is written
                                        // unless its ReturnValue is true.
                                        SaveWindow saveWIN = new SaveWindow();
                                        saveWIN.ShowDialog();
                                        if (saveWIN.ReturnValue())
                                        {
                                            if (!bSmart_ManualMode)
                                            {
                                                SaveSmartValue();
                                                // The target drive is the first two characters of
                                                // SystemRoot; for example "C:\Windows" gives "C:".
                                                // The share folder is created when missing, and the
                                                // settings are copied into it as the entered name
                                                // plus .sfsm.
                                                string systemvolumn = Environment.GetEnvironmentVariable("SystemRoot");
                                                string volumn = systemvolumn.Substring(0, 2);
                                                string filepath = volumn + "\\PELRAVEL\\Share Folder\\Command Center";
                                                if (!System.IO.Directory.Exists(filepath))
                                                    System.IO.Directory.CreateDirectory(filepath);
                                                string save_filepath = filepath + "\\" + saveWIN.ReturnFileName() + ".sfsm";
                                                System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysSM.fan", save_filepath, true);
                                            }
                                            else
                                            {
                                                // Same steps for manual mode: SaveManualValue writes
                                                // SysMM.fan, which is copied into the share folder
                                                // with a .sfmm extension.
                                                SaveManualValue();
                                                string systemvolumn = Environment.GetEnvironmentVariable("SystemRoot");
                                                string volumn = systemvolumn.Substring(0, 2);
                                                string filepath = volumn + "\\PELRAVEL\\Share Folder\\Command Center";
                                                if (!System.IO.Directory.Exists(filepath))
                                                    System.IO.Directory.CreateDirectory(filepath);
                                                string save_filepath = filepath + "\\" + saveWIN.ReturnFileName() + ".sfmm";
                                                System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysMM.fan", save_filepath, true);
                                            }
                                            // Polls the session status once a second on the UI
                                            // thread until it reports "4".
                                            System.Windows.Threading.DispatcherTimer syncTimer = new System.Windows.Threading.DispatcherTimer();
                                            // Each tick runs on the UI thread and queries the
                                            // session status. The timer keeps ticking until the
                                            // status reads "4", then stops itself before showing
                                            // the message, so the message appears only once.
                                            syncTimer.Interval = TimeSpan.FromSeconds(1);
                                            syncTimer.Tick += delegate
                                            {
                                                String result_status = Get_sessionStatus();
                                                if (result_status == "4")
                                                {
                                                    syncTimer.Stop();
                                                    System.Windows.MessageBox.Show("Synchronuzation is done.", "PELRAVEL Command Center");
                                                }
                                            };
                                            syncTimer.Start();
                                        }
                                    }
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("Please sign in Trend Micro SafeSync in order to use cloud service.", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Please create Trend Micro SafeSync account in order to use cloud service.", "PELRAVEL Command Center");
                            }
                        }
                    }
                    else
                    {
                        // Without the sync service there is no location dialog, and the local save
                        // runs directly with the same two mode branches and error handling.
                        Mouse.OverrideCursor = Cursors.Wait;
                        try
                        {
                            System.Windows.Forms.SaveFileDialog DlgSaveFile = new System.Windows.Forms.SaveFileDialog();
                            DlgSaveFile.OverwritePrompt = true;
                            if (!bSmart_ManualMode)
                            {
                                DlgSaveFile.DefaultExt = "sfsm";
                                DlgSaveFile.FileName = "*.sfsm";
                                DlgSaveFile.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                                if (DlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    SaveSmartValue();
                                    if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysSM.fan"))
                                    {
                                        System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysSM.fan", DlgSaveFile.FileName, true);
                                        System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysSM.fan", System.IO.FileAttributes.Hidden);
                                    }
                                    System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                DlgSaveFile.DefaultExt = "sfmm";
                                DlgSaveFile.FileName = "*.sfmm";
                                DlgSaveFile.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";
                                if (DlgSaveFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    SaveManualValue();
                                    if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\SysMM.fan"))
                                    {
                                        System.IO.File.Copy("C:\\PELRAVEL\\Command Center\\SysMM.fan", DlgSaveFile.FileName, true);
                                        System.IO.File.SetAttributes("C:\\PELRAVEL\\Command Center\\SysMM.fan", System.IO.FileAttributes.Hidden);
                                    }
                                    System.Windows.MessageBox.Show("Save Successfully!", "PELRAVEL Command Center");
                                }
                            }
                            Mouse.OverrideCursor = null;
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show("Save error, Please try again...", "PELRAVEL Command Center");
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
                else if (labelCtrl.Tag as String == "Load")
                {
                    // Loads settings from a file into the current mode: .sfsm when
                    // bSmart_ManualMode is false, .sfmm when true. The starting folder comes from
                    // the SaveLoadPath value under the program's HKLM registry key.
                    Image labelCtrl2 = null;
                    labelCtrl2 = canvas_fan.FindName("Btn_Load") as Image;
                    SetUIBtnStatus(labelCtrl2, 4, 0);
                    String FanFilter2Path = "";
                    String strRKey = "SOFTWARE\\PELRAVEL\\CommandCenter";
                    // OpenSubKey returns null when the key is absent, and the path then stays "".
                    // A value that is not a string throws on the cast, and the empty catch also
                    // leaves it "". Either way the file dialog falls back to its own default
                    // folder.
                    RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strRKey);
                    if (regKey != null)
                    {
                        try
                        {
                            object o = regKey.GetValue("SaveLoadPath");
                            if (o != null)
                                FanFilter2Path = (String)o;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (Share_TrendMicroSafeSync_IsInstall())
                    {
                        messageboxdlg = new MessageBoxDlg("Please select location to load.", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 1);
                        messageboxdlg.ShowDialog();
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            try
                            {
                                System.Windows.Forms.OpenFileDialog DlgOpenFile = new System.Windows.Forms.OpenFileDialog();
                                if (!bSmart_ManualMode)
                                {
                                    DlgOpenFile.DefaultExt = "sfsm";
                                    DlgOpenFile.FileName = "*.sfsm";
                                    DlgOpenFile.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                                    // InitialDirectory is set only when a registry path was found.
                                    if (FanFilter2Path != "")
                                        DlgOpenFile.InitialDirectory = FanFilter2Path;
                                    if (DlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        // The selected file's stream is read by LoadSmartValue and
                                        // then closed. An exception inside the load skips the
                                        // Close and goes to the catch below.
                                        System.IO.Stream stream = DlgOpenFile.OpenFile();
                                        LoadSmartValue(stream);
                                        stream.Close();
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                                else
                                {
                                    DlgOpenFile.DefaultExt = "sfmm";
                                    DlgOpenFile.FileName = "*.sfmm";
                                    DlgOpenFile.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";
                                    if (FanFilter2Path != "")
                                        DlgOpenFile.InitialDirectory = FanFilter2Path;
                                    if (DlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                    {
                                        System.IO.Stream stream = DlgOpenFile.OpenFile();
                                        LoadManualValue(stream);
                                        stream.Close();
                                        System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                    }
                                }
                            }
                            catch
                            {
                                System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                                Mouse.OverrideCursor = null;
                            }
                        }
                        else if (messageboxdlg.ReturnValue() == 2)
                        {
                            // Cloud load uses the same session checks as cloud save: "3" means
                            // wait, "4" means go ahead, and anything else asks the user to sign
                            // in.
                            if (Share_TrendMicroSafeSync_IsLogin())
                            {
                                String strResult = Get_sessionStatus();
                                if (strResult == "4" || strResult == "3")
                                {
                                    if (strResult == "3")
                                        System.Windows.MessageBox.Show("Synchronizing, please wait...", "PELRAVEL Command Center");
                                    else
                                    {
                                        try
                                        {
                                            if (!bSmart_ManualMode)
                                            {
                                                LoadWindow loadWIN = new LoadWindow("sfmm");
                                                loadWIN.ShowDialog();
                                                if (loadWIN.ReturnValue())
                                                {
                                                    // The selected cloud file first overwrites the fixed
                                                    // SysSM.fan and is then read back from there. The
                                                    // using block closes the stream even if
                                                    // LoadSmartValue throws.
                                                    System.IO.File.Copy(loadWIN.RetrunSelectFile(), "C:\\PELRAVEL\\Command Center\\SysSM.fan", true);
                                                    using (System.IO.FileStream fs = System.IO.File.Open("C:\\PELRAVEL\\Command Center\\SysSM.fan", System.IO.FileMode.Open))
                                                        LoadSmartValue(fs);
                                                }
                                            }
                                            else
                                            {
                                                LoadWindow loadWIN = new LoadWindow("sfsm");
                                                loadWIN.ShowDialog();
                                                if (loadWIN.ReturnValue())
                                                {
                                                    // Manual mode copies the selected file over
                                                    // SysMM.fan and loads it with LoadManualValue under
                                                    // a using block.
                                                    System.IO.File.Copy(loadWIN.RetrunSelectFile(), "C:\\PELRAVEL\\Command Center\\SysMM.fan", true);
                                                    using (System.IO.FileStream fs = System.IO.File.Open("C:\\PELRAVEL\\Command Center\\SysMM.fan", System.IO.FileMode.Open))
                                                        LoadManualValue(fs);
                                                }
                                            }
                                        }
                                        catch
                                        {
                                            System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                                            Mouse.OverrideCursor = null;
                                        }
                                    }
                                }
                                else
                                {
                                    System.Windows.MessageBox.Show("Please sign in Trend Micro SafeSync in order to use cloud service.", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                System.Windows.MessageBox.Show("Please create Trend Micro SafeSync account in order to use cloud service.", "PELRAVEL Command Center");
                            }
                        }
                    }
                    else
                    {
                        // Local-only load when the sync service is not installed, with the same
                        // registry start folder and the same per-mode branches.
                        try
                        {
                            System.Windows.Forms.OpenFileDialog DlgOpenFile = new System.Windows.Forms.OpenFileDialog();
                            if (!bSmart_ManualMode)
                            {
                                DlgOpenFile.DefaultExt = "sfsm";
                                DlgOpenFile.FileName = "*.sfsm";
                                DlgOpenFile.Filter = "SystemFanPage SmartMode Config File (*.sfsm)|*.*";
                                if (FanFilter2Path != "")
                                    DlgOpenFile.InitialDirectory = FanFilter2Path;
                                if (DlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    System.IO.Stream stream = DlgOpenFile.OpenFile();
                                    LoadSmartValue(stream);
                                    stream.Close();
                                    System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                }
                            }
                            else
                            {
                                DlgOpenFile.DefaultExt = "sfmm";
                                DlgOpenFile.FileName = "*.sfmm";
                                DlgOpenFile.Filter = "SystemFanPage ManualMode Config File (*.sfmm)|*.*";
                                if (FanFilter2Path != "")
                                    DlgOpenFile.InitialDirectory = FanFilter2Path;
                                if (DlgOpenFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    System.IO.Stream stream = DlgOpenFile.OpenFile();
                                    LoadManualValue(stream);
                                    stream.Close();
                                    System.Windows.MessageBox.Show("Load Successfully!", "PELRAVEL Command Center");
                                }
                            }
                        }
                        catch
                        {
                            System.Windows.MessageBox.Show("Load error, Please try again...", "PELRAVEL Command Center");
                            Mouse.OverrideCursor = null;
                        }
                    }
                }
                else if (labelCtrl.Tag as String == "Default")
                {
                    // Resets only the fan given by CurrentPage, and only if SystemInfor reports a
                    // non-empty name for that fan. A smart page gets fixed curve points. A manual
                    // page gets its dial default. Afterwards bPressStatus is set so Apply can
                    // write the result.
                    Image labelCtrl2 = null;
                    labelCtrl2 = canvas_fan.FindName("Btn_Default") as Image;
                    SetUIBtnStatus(labelCtrl2, 4, 0);
                    Int32 iMode = 0x0;


                    // Each fan block is tested in turn, but the CurrentPage check inside lets at
                    // most one of them act.
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        if (CurrentPage == 55)
                        {
                            if (bsmart1page)
                            {
                                // Four-point boards get the points (40,50), (55,70), (70,90) and
                                // (80,100). Two-point boards get (40,60) and (70,100). The first
                                // numbers stay within the 40–80 temperature tooltip range and the
                                // second within the 50–100 speed range.
                                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                                {
                                    sSmartFanControl_sys1.SetPositionForMinValue(40, 50, "SYS", false, false);
                                    sSmartFanControl_sys1.SetPositionForMin_2Value(55, 70, "SYS", false, false);
                                    sSmartFanControl_sys1.SetPositionForMax_2Value(70, 90, "SYS", false, false);
                                    sSmartFanControl_sys1.SetPositionForMaxValue(80, 100, "SYS", false, false);
                                }
                                else
                                {
                                    sSmartFanControl_sys1.SetPositionForMinValue(40, 60, "SYS", false, false);
                                    sSmartFanControl_sys1.SetPositionForMaxValue(70, 100, "SYS", false, false);
                                }
                            }
                            else
                            {
                                // When GetDefaultFanMode is true, the dial defaults straight to
                                // 50. Otherwise the default control code is mapped: 0 gives 100, 1
                                // gives 75, and any other code gives 50.
                                if (sMB.GetDefaultFanMode(55))
                                {
                                    manualcircle_Fan1.SetValue(50.0, true);
                                }
                                else
                                {
                                    iMode = 0x0;
                                    switch (sMB.getDefaultFanControl(55, ref iMode))
                                    {
                                        case 0:
                                            manualcircle_Fan1.SetValue(100.0, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan1.SetValue(75.0, true);
                                            break;
                                        default:
                                            manualcircle_Fan1.SetValue(50.0, true);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Fan 2 default, the same as fan 1 with ID 56 and sSmartFanControl_sys2.
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        if (CurrentPage == 56)
                        {
                            if (bsmart2page)
                            {
                                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                                {
                                    sSmartFanControl_sys2.SetPositionForMinValue(40, 50, "SYS", false, false);
                                    sSmartFanControl_sys2.SetPositionForMin_2Value(55, 70, "SYS", false, false);
                                    sSmartFanControl_sys2.SetPositionForMax_2Value(70, 90, "SYS", false, false);
                                    sSmartFanControl_sys2.SetPositionForMaxValue(80, 100, "SYS", false, false);
                                }
                                else
                                {
                                    sSmartFanControl_sys2.SetPositionForMinValue(40, 60, "SYS", false, false);
                                    sSmartFanControl_sys2.SetPositionForMaxValue(70, 100, "SYS", false, false);
                                }
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(56))
                                {
                                    manualcircle_Fan2.SetValue(50.0, true);
                                }
                                else
                                {
                                    iMode = 0x0;
                                    switch (sMB.getDefaultFanControl(56, ref iMode))
                                    {
                                        case 0:
                                            manualcircle_Fan2.SetValue(100.0, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan2.SetValue(75.0, true);
                                            break;
                                        default:
                                            manualcircle_Fan2.SetValue(50.0, true);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Fan 3 default, using ID 57 and the board's point count, as for fans 1 and 2.
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        if (CurrentPage == 57)
                        {
                            if (bsmart3page)
                            {
                                if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                                {
                                    sSmartFanControl_sys3.SetPositionForMinValue(40, 50, "SYS", false, false);
                                    sSmartFanControl_sys3.SetPositionForMin_2Value(55, 70, "SYS", false, false);
                                    sSmartFanControl_sys3.SetPositionForMax_2Value(70, 90, "SYS", false, false);
                                    sSmartFanControl_sys3.SetPositionForMaxValue(80, 100, "SYS", false, false);
                                }
                                else
                                {
                                    sSmartFanControl_sys3.SetPositionForMinValue(40, 60, "SYS", false, false);
                                    sSmartFanControl_sys3.SetPositionForMaxValue(70, 100, "SYS", false, false);
                                }
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(57))
                                {
                                    manualcircle_Fan3.SetValue(50.0, true);
                                }
                                else
                                {
                                    iMode = 0x0;
                                    switch (sMB.getDefaultFanControl(57, ref iMode))
                                    {
                                        case 0:
                                            manualcircle_Fan3.SetValue(100.0, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan3.SetValue(75.0, true);
                                            break;
                                        default:
                                            manualcircle_Fan3.SetValue(50.0, true);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Fan 4's smart default always uses the two points (40,60) and (70,100),
                    // whatever the four-point flag says. This matches its two-point reader on the
                    // tab.
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        if (CurrentPage == 58)
                        {
                            if (bsmart4page)
                            {
                                sSmartFanControl_sys4.SetPositionForMinValue(40, 60, "SYS", false, false);
                                sSmartFanControl_sys4.SetPositionForMaxValue(70, 100, "SYS", false, false);
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(58))
                                {
                                    manualcircle_Fan4.SetValue(50.0, true);
                                }
                                else
                                {
                                    iMode = 0x0;
                                    switch (sMB.getDefaultFanControl(58, ref iMode))
                                    {
                                        case 0:
                                            manualcircle_Fan4.SetValue(100.0, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan4.SetValue(75.0, true);
                                            break;
                                        default:
                                            manualcircle_Fan4.SetValue(50.0, true);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Fan 5 default: the same two fixed points for smart mode, or the mapped dial
                    // value for manual mode.
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        if (CurrentPage == 59)
                        {
                            if (bsmart5page)
                            {
                                sSmartFanControl_sys5.SetPositionForMinValue(40, 60, "SYS", false, false);
                                sSmartFanControl_sys5.SetPositionForMaxValue(70, 100, "SYS", false, false);
                            }
                            else
                            {
                                if (sMB.GetDefaultFanMode(59))
                                {
                                    manualcircle_Fan5.SetValue(50.0, true);
                                }
                                else
                                {
                                    iMode = 0x0;
                                    switch (sMB.getDefaultFanControl(59, ref iMode))
                                    {
                                        case 0:
                                            manualcircle_Fan5.SetValue(100.0, true);
                                            break;
                                        case 1:
                                            manualcircle_Fan5.SetValue(75.0, true);
                                            break;
                                        default:
                                            manualcircle_Fan5.SetValue(50.0, true);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Arms Apply. Only this Default path sets bPressStatus true; tab selection,
                    // ManualMode and Apply itself clear it.
                    bPressStatus = true;
                    Image labelCtrl3 = null;
                    labelCtrl3 = canvas_fan.FindName("Btn_Apply") as Image;
                    SetUIBtnStatus(labelCtrl3, 4, 0);
                }
                else if (labelCtrl.Tag as String == "Apply")
                {
                    // Apply does nothing unless Default armed it. It then freezes all dials,
                    // disarms itself, and writes the manual percentage shown in
                    // label_Advanced_ManualPercentage to the current fan.
                    if (bPressStatus)
                    {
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

                        Image labelCtrl2 = null;
                        labelCtrl2 = canvas_fan.FindName("Btn_Apply") as Image;
                        SetUIBtnStatus(labelCtrl2, 4, 3);

                        bPressStatus = false;
                        int tempControl = (int)Convert.ToDouble(this.label_Advanced_ManualPercentage.Content.ToString().Substring(0, this.label_Advanced_ManualPercentage.Content.ToString().IndexOf("%")));
                        int nowControl = 0;
                        // 100 writes control code 0 and 75 writes code 1. Any other value writes
                        // code 2 and is recorded as 50, so "60%" becomes 50. This is the reverse
                        // of the mapping used on the tab.
                        switch (tempControl)
                        {
                            case 100:
                                sMB.setFanControl(CurrentPage, 0);
                                nowControl = 100;
                                break;
                            case 75:
                                sMB.setFanControl(CurrentPage, 1);
                                nowControl = 75;
                                break;
                            default:
                                sMB.setFanControl(CurrentPage, 2);
                                nowControl = 50;
                                break;
                        }
                        // Stores the applied percentage in the current fan's speed field before
                        // saving, so SaveFanNValue persists the value just written.
                        if (CurrentPage == 55)
                        {
                            Fan1SpeedValue = nowControl;
                            SaveFan1Value();
                        }
                        if (CurrentPage == 56)
                        {
                            Fan2SpeedValue = nowControl;
                            SaveFan2Value();
                        }
                        if (CurrentPage == 57)
                        {
                            Fan3SpeedValue = nowControl;
                            SaveFan3Value();
                        }
                        if (CurrentPage == 58)
                        {
                            Fan4SpeedValue = nowControl;
                            SaveFan4Value();
                        }
                        if (CurrentPage == 59)
                        {
                            Fan5SpeedValue = nowControl;
                            SaveFan5Value();
                        }
                    }
                }
            }
            else if (imgCtrl.Tag as String == "Close")
            {
                // Stops the speed display timer before the window closes, so it does not keep
                // ticking against a closed window.
                DT_ShowFanSpeed.Stop();
                SetUIBtnStatus(sender, 0, 0);
                Close();
            }
            else if (imgCtrl.Tag as String == "AutoFan")
            {
                // Finds the main window among the application's open windows. It takes the last
                // dot-separated part of each window's ToString; for example
                // "CommandCenter.MainWindow" gives "MainWindow".
                SetUIBtnStatus(sender, 6, 0);
                foreach (System.Windows.Window win in Application.Current.Windows)
                {
                    String[] sWindatat = win.ToString().Split('.');
                    String strWinName = sWindatat[sWindatat.Length - 1];
                    if (strWinName == "MainWindow")
                    {
                        MainWindow mainwin = (MainWindow)win;
                        // Joining the current thread with a timeout simply blocks the UI thread
                        // for about 100 ms before the main window call. The loop stops at the
                        // first match, so setMainAutoFan is called at most once per click.
                        Thread.CurrentThread.Join(100);
                        mainwin.setMainAutoFan();
                        break;
                    }
                }
            }
        }
    }
}
