//Filename:Set_Record.ComboBoxSelection.cs

using System.Windows;
using System.Drawing;

using System.Windows.Controls;
using Microsoft.Research.DynamicDataDisplay;
using System.Media;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System;
using System.Linq;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Timers;

namespace CommandCenter.Setting
{
    public partial class Set_Record : System.Windows.Window
    {
        private void combobox_slot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The three names checked here route each combo box to its own branch, and the match
            // is on the literal name string, so a box renamed in XAML falls through every branch
            // and the handler does nothing for it.
            if (((ComboBox)sender).Name == "combobox_slot")
            {
                // Starts at 1 so that a SelectedIndex outside 0 to 8, including -1 when nothing is
                // selected, falls through the switch and still yields a stored count of 60.
                int iPnts = 1;
                // Each item index picks a multiplier from the fixed list 1, 3, 5, 10, 15, 20, 25,
                // 30, 60; the mapping is by position, so the order of the box's items must match
                // this list.
                switch (((ComboBox)sender).SelectedIndex)
                {
                    // Index 0 keeps the smallest multiplier, so the shortest choice still stores 1
                    // * 60 = 60 points.
                    case 0: iPnts = 1; break;
                    case 1: iPnts = 3; break;
                    case 2: iPnts = 5; break;
                    case 3: iPnts = 10; break;
                    case 4: iPnts = 15; break;
                    case 5: iPnts = 20; break;
                    case 6: iPnts = 25; break;
                    case 7: iPnts = 30; break;
                    // Index 8 is the largest choice and stores 60 * 60 = 3600 points.
                    case 8: iPnts = 60; break;
                }
                // The stored count is the multiplier times 60; for example, index 3 gives 10 * 60
                // = 600. Only the slot for the page held in directRecordPage changes: slot 0 for
                // voltage, 1 for fan speed and 2 for temperature. Any other page leaves m_lastPnts
                // untouched, and slot 3, which the recorder branch reads as its page size, is
                // never written here.
                if (directRecordPage == RecordItem.Page_Voltage) m_lastPnts[0] = iPnts * 60;
                else if (directRecordPage == RecordItem.Page_FanSpeed) m_lastPnts[1] = iPnts * 60;
                else if (directRecordPage == RecordItem.Page_Temperature) m_lastPnts[2] = iPnts * 60;
            }
            else if (((ComboBox)sender).Name == "combo_classification")
            {
                // Builds the axis tick text as one string of ten lines, from the largest tick down
                // to the smallest, followed by a unit line. If SelectedIndex is none of 0, 1 or 2,
                // for example -1, value stays empty and the tick box is cleared.
                string value = "";
                // Holds one tick at a time; it is reassigned on every pass and carries nothing
                // between the three groups.
                double chart_tick = 0;
                if (combo_classification.SelectedIndex == 0)
                {
                    // Counts down from 10 so that the largest tick is the first line of the text
                    // box and sits at the top of the axis.
                    for (int i = 10; i >= 1; i--)
                    {
                        // Each tick is 1.4 times the step, so the lines run 14.0, 12.6, 11.2 and
                        // so on down to 1.4. The "F1" format keeps one decimal and hides binary
                        // rounding, such as 1.4 * 3 not being exactly 4.2.
                        chart_tick = Convert.ToDouble(1.4) * i;
                        value += chart_tick.ToString("F1") + "\n";
                    }
                    // The unit line is appended after the tenth tick, so the finished text always
                    // has eleven lines.
                    value += "(V)";
                }
                else if (combo_classification.SelectedIndex == 1)
                {
                    // Fan ticks use the same ten-step countdown so that the three groups share the
                    // same eleven-line layout.
                    for (int i = 10; i >= 1; i--)
                    {
                        // Fan ticks are 1200 times the step, from 12000 at the top down to 1200.
                        // The plain ToString prints them without decimals because every product is
                        // a whole number.
                        chart_tick = Convert.ToDouble(1200) * i;
                        value += chart_tick.ToString() + "\n";
                    }
                    // The unit is inserted through a format placeholder but ends up as "(rpm)",
                    // the same parenthesised form used by the other two groups.
                    value += string.Format("({0})", "rpm");
                }
                else if (combo_classification.SelectedIndex == 2)
                {
                    // Temperature ticks use the same ten-line countdown as the other two groups.
                    for (int i = 10; i >= 1; i--)
                    {
                        // Temperature ticks are 12 times the step, giving 120 at the top down to
                        // 12.
                        chart_tick = Convert.ToDouble(12) * i;
                        value += chart_tick.ToString() + "\n";
                    }
                    // The char literal is the degree sign; concatenating it with strings turns it
                    // into text, so the last line reads "(°C)".
                    value += "(" + '\x00B0' + "C)";
                }
                // The text is assigned once after the loop, replacing the previous group's ticks
                // in one step.
                textbox_ChartTick.Text = value;

                // From here on, every tick, rect, title and current element is shown only when its
                // group matches the selection. There are four voltage items for index 0, eleven
                // fan items including wflow for index 1, and thirteen temperature items for index
                // 2. Hidden, unlike Collapsed, keeps each element's layout space, so switching
                // groups does not reflow the panel. A selection of -1 hides every element.
                tick_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                tick_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                tick_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                tick_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                // The fan group is cpufan, cpufan2, sys1 to sys8 and wflow, all tied to index 1.
                tick_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys6.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys7.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                tick_history_sys8.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                // wflow belongs to the fan group for visibility, although the recorder branch
                // always gives its tick element state 3.
                tick_history_wflow.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                // The temperature group is cputem, cputem2, systemp, nbtemp and systemp2 to
                // systemp10, all tied to index 2.
                tick_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_cputem2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_nbtemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp3.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp4.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp5.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp6.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp7.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp8.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp9.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                tick_history_systemp10.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                //Rectangle
                rect_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                // The rect elements use the same three groups and the same order as the tick
                // elements. Adding a sensor means adding it to each of the four element lists here
                // as well as to the line-graph ranges below.
                rect_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                rect_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                rect_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                // The fan rects are shown only for index 1, matching the fan ticks.
                rect_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys6.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys7.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_sys8.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                rect_history_wflow.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                // The temperature rects are shown only for index 2, matching the temperature
                // ticks.
                rect_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_cputem2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_nbtemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp3.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp4.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp5.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp6.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp7.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp8.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp9.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                rect_history_systemp10.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                //Title
                history_title_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                // The titles follow the same grouping, so a title is never shown without its tick
                // and rect.
                history_title_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                history_title_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                history_title_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                // The fan titles are tied to index 1.
                history_title_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys6.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys7.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_sys8.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_title_wflow.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                // The temperature titles are tied to index 2.
                history_title_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_cputem2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_nbtemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp3.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp4.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp5.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp6.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp7.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp8.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp9.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_title_systemp10.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

                // The current-value labels follow the same grouping. Their text is blanked
                // separately by the recorder branch when it returns to live mode, not here.
                history_current_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                history_current_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                history_current_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                history_current_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                // The fan current-value labels are tied to index 1.
                history_current_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys6.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys7.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_sys8.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                history_current_wflow.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                // The temperature current-value labels are tied to index 2.
                history_current_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_cputem2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_nbtemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp2.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp3.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp4.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp5.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp6.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp7.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp8.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp9.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                history_current_systemp10.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                //ChartPlotTypeVisibility

                if (combo_classification.SelectedIndex == 0)
                {
                    // Chart lines are addressed by their position among the chart's LineGraph
                    // children: positions 0 to 3 are voltage, 4 to 14 are fan and 15 to 27 are
                    // temperature. The second argument is always the position plus 39, the same
                    // number the recorder branch uses as that line's bPressStatus index. A group
                    // is shown through SetChartLineVisibility, while the other groups are hidden
                    // by setting Visibility directly.
                    SetChartLineVisibility(chart_record, 0, 39, true);
                    SetChartLineVisibility(chart_record, 1, 40, true);
                    SetChartLineVisibility(chart_record, 2, 41, true);
                    SetChartLineVisibility(chart_record, 3, 42, true);
                }
                else
                {
                    // ElementAt enumerates the children again on every call and throws
                    // ArgumentOutOfRangeException if the chart holds fewer LineGraph children than
                    // the index. The chart must therefore contain at least 28 line graphs, in this
                    // order, before this branch runs.
                    chart_record.Children.OfType<LineGraph>().ElementAt(0).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(1).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(2).Visibility = Visibility.Hidden;
                    // Position 3 is the last voltage line, paired with number 42 when shown.
                    chart_record.Children.OfType<LineGraph>().ElementAt(3).Visibility = Visibility.Hidden;
                }

                if (combo_classification.SelectedIndex == 1)
                {
                    // The fan lines at positions 4 to 14 pair with numbers 43 to 53.
                    SetChartLineVisibility(chart_record, 4, 43, true);
                    SetChartLineVisibility(chart_record, 5, 44, true);
                    SetChartLineVisibility(chart_record, 6, 45, true);
                    SetChartLineVisibility(chart_record, 7, 46, true);
                    SetChartLineVisibility(chart_record, 8, 47, true);
                    SetChartLineVisibility(chart_record, 9, 48, true);
                    SetChartLineVisibility(chart_record, 10, 49, true);
                    SetChartLineVisibility(chart_record, 11, 50, true);
                    SetChartLineVisibility(chart_record, 12, 51, true);
                    SetChartLineVisibility(chart_record, 13, 52, true);
                    SetChartLineVisibility(chart_record, 14, 53, true);
                }
                else
                {
                    // Every fan line is hidden without consulting any per-line state, so a later
                    // switch back to index 1 leaves it to SetChartLineVisibility to decide which
                    // fan lines reappear.
                    chart_record.Children.OfType<LineGraph>().ElementAt(4).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(5).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(6).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(7).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(8).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(9).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(10).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(11).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(12).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(13).Visibility = Visibility.Hidden;
                    // Position 14 is the last fan line, the one paired with number 53 and the
                    // wflow slot.
                    chart_record.Children.OfType<LineGraph>().ElementAt(14).Visibility = Visibility.Hidden;
                }

                if (combo_classification.SelectedIndex == 2)
                {
                    // The temperature lines at positions 15 to 27 pair with numbers 54 to 66, the
                    // last being position 27 plus 39.
                    SetChartLineVisibility(chart_record, 15, 54, true);
                    SetChartLineVisibility(chart_record, 16, 55, true);
                    SetChartLineVisibility(chart_record, 17, 56, true);
                    SetChartLineVisibility(chart_record, 18, 57, true);
                    SetChartLineVisibility(chart_record, 19, 58, true);
                    SetChartLineVisibility(chart_record, 20, 59, true);
                    SetChartLineVisibility(chart_record, 21, 60, true);
                    SetChartLineVisibility(chart_record, 22, 61, true);
                    SetChartLineVisibility(chart_record, 23, 62, true);
                    SetChartLineVisibility(chart_record, 24, 63, true);
                    SetChartLineVisibility(chart_record, 25, 64, true);
                    SetChartLineVisibility(chart_record, 26, 65, true);
                    SetChartLineVisibility(chart_record, 27, 66, true);
                }
                else
                {
                    // The same direct hiding is applied to all thirteen temperature lines whenever
                    // another group is chosen.
                    chart_record.Children.OfType<LineGraph>().ElementAt(15).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(16).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(17).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(18).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(19).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(20).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(21).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(22).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(23).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(24).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(25).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(26).Visibility = Visibility.Hidden;
                    chart_record.Children.OfType<LineGraph>().ElementAt(27).Visibility = Visibility.Hidden;
                }
            }
            else if (((ComboBox)sender).Name == "combo_Recorder")
            {
                // buttonStatus carries the numeric state passed to SetUIBtnStatus for each
                // sensor's tick element. status receives each line's result from
                // LoadHistoryDataToChart by ref, so every load starts from the previous sensor's
                // value rather than from false.
                int buttonStatus = 0;
                bool status = false;
                // Index 0 returns to live recording, and any other index, including -1, takes the
                // history branch. Here Btn_Record gets state 0 and Btn_Delete state 3, the reverse
                // of the history branch. The loaded history is cleared, then every current-value
                // label is emptied.
                if (combo_Recorder.SelectedIndex == 0)
                {
                    SetUIBtnStatus(Btn_Record, 6, 0);
                    SetUIBtnStatus(Btn_Delete, 7, 3);
                    // ClearHistoryData runs before the labels are blanked and before the chart
                    // lines are shown again.
                    ClearHistoryData();
                    //clear history text
                    history_current_3v.Content = "";
                    // The voltage labels are emptied even when their group is hidden, so a later
                    // switch of classification shows no leftover history reading.
                    history_current_5v.Content="";
                    history_current_12v.Content="";
                    history_current_vcore.Content="";

                    // The fan labels, including wflow, are blanked for the same reason.
                    history_current_cpufan.Content="";
                    history_current_cpufan2.Content="";
                    history_current_sys1.Content="";
                    history_current_sys2.Content="";
                    history_current_sys3.Content="";
                    history_current_sys4.Content="";
                    history_current_sys5.Content="";
                    history_current_sys6.Content="";
                    history_current_sys7.Content="";
                    history_current_sys8.Content="";
                    history_current_wflow.Content="";

                    // All thirteen temperature labels are blanked as well, so no group keeps a
                    // value from the browsed history.
                    history_current_cputem.Content="";
                    history_current_cputem2.Content="";
                    history_current_systemp.Content="";
                    history_current_nbtemp.Content="";
                    history_current_systemp2.Content="";
                    history_current_systemp3.Content="";
                    history_current_systemp4.Content="";
                    history_current_systemp5.Content="";
                    history_current_systemp6.Content="";
                    history_current_systemp7.Content="";
                    history_current_systemp8.Content="";
                    history_current_systemp9.Content="";
                    history_current_systemp10.Content="";

                    // This two-argument overload takes no line position. Its effect does not
                    // settle the final state, because the per-line calls at the end of the handler
                    // still run after this branch and apply the current classification's group.
                    SetChartLineVisibility(chart_record, true);
                }
                else
                {
                    // In history mode the record button takes state 3 and the delete button takes
                    // state 0, the reverse of live mode.
                    SetUIBtnStatus(Btn_Record, 6, 3);
                    SetUIBtnStatus(Btn_Delete, 7, 0);
                    // m_lastPnts[3] is the number of points per history page. It is used as a
                    // divisor just below, so it must be non-zero or the modulo throws
                    // DivideByZeroException.
                    SetPointslocate(0, m_lastPnts[3], chart_record);
                    // The page count uses count - 1 points and rounds up. With 600 points per
                    // page, a count of 1201 gives 1200 / 600 = 2 pages exactly, and 1300 gives
                    // 1299 / 600 = 2 remainder 99, so 3 pages. A count of 1 gives 0 % 600 = 0, so
                    // 0 pages. A count of 0 gives -1 % 600 = -1, so the rounding-up branch gives 0
                    // + 1 = 1 page.
                    int count = getHistoryCountNumber();
                    if (((count - 1) % m_lastPnts[3]) == 0)
                        iTotalPage = (count - 1) / m_lastPnts[3];
                    else
                        iTotalPage = ((count - 1) / m_lastPnts[3]) + 1;
                    // The left button gets state 3 in both cases because browsing starts on page
                    // 1. The right button gets 3 only when there is exactly one page, and 0
                    // otherwise, which includes an iTotalPage of 0.
                    if (iTotalPage == 1)
                    {
                        SetUIBtnStatus(Btn_Left, 9, 3);
                        SetUIBtnStatus(Btn_Right, 10, 3);
                    }
                    else
                    {
                        SetUIBtnStatus(Btn_Left, 9, 3);
                        SetUIBtnStatus(Btn_Right, 10, 0);
                    }
                    // Browsing always restarts at page 1. SetLeftAndRightButttonStatus then
                    // receives the total and current page, and it runs after the direct button
                    // settings above.
                    iCurrentPage = 1;
                    SetLeftAndRightButttonStatus(iTotalPage, iCurrentPage);
                    LoadHistoryDataToChart("voltage_3v", ref history_3v, ref enum_history_3v, ref status);
                    bPressStatus[39] = status;
                    // A true status maps to state 2 and false to 0 for the sensor's tick element.
                    // The voltage sensors have no availability check, so they always get one of
                    // these two states.
                    buttonStatus = status == true ? 2 : 0;
                    SetUIBtnStatus(tick_history_3v, 2, buttonStatus);

                    LoadHistoryDataToChart("voltage_5v", ref history_5v, ref enum_history_5v, ref status);
                    bPressStatus[40] = status;
                    buttonStatus = status == true ? 2 : 0;
                    SetUIBtnStatus(tick_history_5v, 2, buttonStatus);

                    LoadHistoryDataToChart("voltage_12v", ref history_12v, ref enum_history_12v, ref status);
                    bPressStatus[41] = status;
                    buttonStatus = status == true ? 2 : 0;
                    SetUIBtnStatus(tick_history_12v, 2, buttonStatus);

                    LoadHistoryDataToChart("voltage_vcore", ref history_vcore, ref enum_history_vcore, ref status);
                    bPressStatus[42] = status;
                    buttonStatus = status == true ? 2 : 0;
                    SetUIBtnStatus(tick_history_vcore, 2, buttonStatus);

                    // For fan and temperature sensors, the history is loaded and bPressStatus is
                    // set before availability is checked, so the series and the stored status
                    // exist even for a sensor that reports nothing.
                    LoadHistoryDataToChart("cpufan", ref history_cpufan, ref enum_history_cpufan, ref status);
                    bPressStatus[43] = status;
                    // An empty string from sMB.SystemInfor for the sensor's MOTHERBOARD value
                    // forces state 3 on the tick element, whatever the history held. A non-empty
                    // result keeps the 2-or-0 mapping from status. The fan elements are paired in
                    // order with CasefanTACHO1 to CasefanTACHO10: cpufan, cpufan2, then sys1 to
                    // sys8.
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO1, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_cpufan, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_cpufan, 2, 3);

                    LoadHistoryDataToChart("cpufan2", ref history_cpufan2, ref enum_history_cpufan2, ref status);
                    bPressStatus[44] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO2, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_cpufan2, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_cpufan2, 2, 3);

                    // sys1 is checked against CasefanTACHO3 because the two cpufan entries take
                    // the first two tacho values.
                    LoadHistoryDataToChart("sys1", ref history_sys1, ref enum_history_sys1, ref status);
                    bPressStatus[45] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO3, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys1, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys1, 2, 3);

                    LoadHistoryDataToChart("sys2", ref history_sys2, ref enum_history_sys2, ref status);
                    bPressStatus[46] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO4, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys2, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys2, 2, 3);

                    LoadHistoryDataToChart("sys3", ref history_sys3, ref enum_history_sys3, ref status);
                    bPressStatus[47] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO5, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys3, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys3, 2, 3);

                    LoadHistoryDataToChart("sys4", ref history_sys4, ref enum_history_sys4, ref status);
                    bPressStatus[48] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO6, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys4, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys4, 2, 3);

                    LoadHistoryDataToChart("sys5", ref history_sys5, ref enum_history_sys5, ref status);
                    bPressStatus[49] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO7, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys5, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys5, 2, 3);

                    LoadHistoryDataToChart("sys6", ref history_sys6, ref enum_history_sys6, ref status);
                    bPressStatus[50] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO8, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys6, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys6, 2, 3);

                    LoadHistoryDataToChart("sys7", ref history_sys7, ref enum_history_sys7, ref status);
                    bPressStatus[51] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO9, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys7, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys7, 2, 3);

                    // sys8 takes CasefanTACHO10, the last tacho value, and fills slot 52.
                    LoadHistoryDataToChart("sys8", ref history_sys8, ref enum_history_sys8, ref status);
                    bPressStatus[52] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CasefanTACHO10, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_sys8, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_sys8, 2, 3);

                    // wflow's history and bPressStatus[53] are still loaded, but its tick element
                    // gets state 3 with no SystemInfor check.
                    LoadHistoryDataToChart("wflow", ref history_wflow, ref enum_history_wflow, ref status);
                    bPressStatus[53] = status;
                    SetUIBtnStatus(tick_history_wflow, 2, 3);


                    // The temperature sensors pair cputem with CpuTemperature1, cputem2 with
                    // CpuTemperature2, systemp with CaseTemperature1, nbtemp with NBTemperature1,
                    // and systemp2 to systemp10 with CaseTemperature2 to CaseTemperature10,
                    // filling slots 54 to 66.
                    LoadHistoryDataToChart("cpu_temperature", ref history_cputemp, ref enum_history_cputemp, ref status);
                    bPressStatus[54] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CpuTemperature1, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_cputem, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_cputem, 2, 3);

                    LoadHistoryDataToChart("cpu_temperature2", ref history_cputemp2, ref enum_history_cputemp2, ref status);
                    bPressStatus[55] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CpuTemperature2, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_cputem2, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_cputem2, 2, 3);

                    LoadHistoryDataToChart("sys_temperature", ref history_systemp, ref enum_history_systemp, ref status);
                    bPressStatus[56] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature1, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp, 2, 3);

                    // nb_temperature comes between sys_temperature and sys_temperature2 so that
                    // its slot 57 matches line position 18 in the visibility calls. The order of
                    // these loads mirrors the LineGraph order.
                    LoadHistoryDataToChart("nb_temperature", ref history_nbtemp, ref enum_history_nbtemp, ref status);
                    bPressStatus[57] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.NBTemperature1, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_nbtemp, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_nbtemp, 2, 3);

                    LoadHistoryDataToChart("sys_temperature2", ref history_systemp2, ref enum_history_systemp2, ref status);
                    bPressStatus[58] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature2, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp2, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp2, 2, 3);

                    LoadHistoryDataToChart("sys_temperature3", ref history_systemp3, ref enum_history_systemp3, ref status);
                    bPressStatus[59] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature3, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp3, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp3, 2, 3);

                    LoadHistoryDataToChart("sys_temperature4", ref history_systemp4, ref enum_history_systemp4, ref status);
                    bPressStatus[60] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature4, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp4, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp4, 2, 3);

                    LoadHistoryDataToChart("sys_temperature5", ref history_systemp5, ref enum_history_systemp5, ref status);
                    bPressStatus[61] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature5, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp5, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp5, 2, 3);

                    LoadHistoryDataToChart("sys_temperature6", ref history_systemp6, ref enum_history_systemp6, ref status);
                    bPressStatus[62] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature6, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp6, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp6, 2, 3);

                    LoadHistoryDataToChart("sys_temperature7", ref history_systemp7, ref enum_history_systemp7, ref status);
                    bPressStatus[63] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature7, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp7, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp7, 2, 3);

                    LoadHistoryDataToChart("sys_temperature8", ref history_systemp8, ref enum_history_systemp8, ref status);
                    bPressStatus[64] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature8, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp8, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp8, 2, 3);

                    LoadHistoryDataToChart("sys_temperature9", ref history_systemp9, ref enum_history_systemp9, ref status);
                    bPressStatus[65] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature9, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp9, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp9, 2, 3);

                    // The last sensor fills slot 66, the highest number passed to
                    // SetChartLineVisibility, so bPressStatus needs at least 67 entries.
                    LoadHistoryDataToChart("sys_temperature10", ref history_systemp10, ref enum_history_systemp10, ref status);
                    bPressStatus[66] = status;
                    if (sMB.SystemInfor((int)MOTHERBOARD.CaseTemperature10, 0) != "")
                    {
                        buttonStatus = status == true ? 2 : 0;
                        SetUIBtnStatus(tick_history_systemp10, 2, buttonStatus);
                    }
                    else SetUIBtnStatus(tick_history_systemp10, 2, 3);
                }

                // The history page label is shown only while browsing history, that is, for any
                // recorder index other than 0.
                if (combo_Recorder.SelectedIndex == 0)
                {
                    Label_HistoryPage.Visibility = Visibility.Hidden;
                }
                else Label_HistoryPage.Visibility = Visibility.Visible;

                // After either recorder branch, all 28 lines go through SetChartLineVisibility,
                // with true for the selected classification's group and false for the rest, using
                // the same position-and-number pairs as the classification branch. This is what
                // decides the final chart after a mode switch, including after the all-lines call
                // in live mode.
                if (combo_classification.SelectedIndex == 0)
                    SetChartLineVisibility(chart_record, 0, 39, true);
                else 
                    SetChartLineVisibility(chart_record, 0, 39, false);
                if (combo_classification.SelectedIndex == 0)
                    SetChartLineVisibility(chart_record, 1, 40, true);
                else 
                    SetChartLineVisibility(chart_record, 1, 40, false);
                if (combo_classification.SelectedIndex == 0)
                    SetChartLineVisibility(chart_record, 2, 41, true);
                else
                    SetChartLineVisibility(chart_record, 2, 41, false);
                // Position 3 with number 42 ends the voltage group.
                if (combo_classification.SelectedIndex == 0)
                    SetChartLineVisibility(chart_record, 3, 42, true);
                else 
                    SetChartLineVisibility(chart_record, 3, 42, false);

                //motherboard fan speed
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 4, 43, true);
                else 
                    SetChartLineVisibility(chart_record, 4, 43, false);
                // The fan lines continue from position 4 onward, each keeping the plus-39 offset,
                // which any new line must also follow.
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 5, 44, true);
                else
                    SetChartLineVisibility(chart_record, 5, 44, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 6, 45, true);
                else 
                    SetChartLineVisibility(chart_record, 6, 45, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 7, 46, true);
                else 
                    SetChartLineVisibility(chart_record, 7, 46, false);
                 // Position 8 with number 47 is handled exactly like its neighbours despite the
                 // different indentation.
                 if (combo_classification.SelectedIndex == 1)
                     SetChartLineVisibility(chart_record, 8, 47, true);
                 else 
                     SetChartLineVisibility(chart_record, 8, 47, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 9, 48, true);
                else 
                    SetChartLineVisibility(chart_record, 9, 48, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 10, 49, true);
                else 
                    SetChartLineVisibility(chart_record, 10, 49, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 11, 50, true);
                else
                    SetChartLineVisibility(chart_record, 11, 50, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 12, 51, true);
                else
                    SetChartLineVisibility(chart_record, 12, 51, false);
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 13, 52, true);
                else
                    SetChartLineVisibility(chart_record, 13, 52, false);
                // Position 14 with number 53 ends the fan group and is the wflow line.
                if (combo_classification.SelectedIndex == 1)
                    SetChartLineVisibility(chart_record, 14, 53, true);
                else
                    SetChartLineVisibility(chart_record, 14, 53, false);

                //motherboard temperature
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 15, 54, true);
                else 
                    SetChartLineVisibility(chart_record, 15, 54, false);
                // The temperature lines, starting at position 15, are shown only for
                // classification index 2.
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 16, 55, true);
                else
                    SetChartLineVisibility(chart_record, 16, 55, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 17, 56, true);
                else
                    SetChartLineVisibility(chart_record, 17, 56, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 18, 57, true);
                else
                    SetChartLineVisibility(chart_record, 18, 57, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 19, 58, true);
                else
                    SetChartLineVisibility(chart_record, 19, 58, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 20, 59, true);
                else
                    SetChartLineVisibility(chart_record, 20, 59, false);
                // Position 21 with number 60 follows the same temperature rule as the rest of this
                // group.
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 21, 60, true);
                else
                    SetChartLineVisibility(chart_record, 21, 60, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 22, 61, true);
                else
                    SetChartLineVisibility(chart_record, 22, 61, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 23, 62, true);
                else
                    SetChartLineVisibility(chart_record, 23, 62, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 24, 63, true);
                else
                    SetChartLineVisibility(chart_record, 24, 63, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 25, 64, true);
                else
                    SetChartLineVisibility(chart_record, 25, 64, false);
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 26, 65, true);
                else 
                    SetChartLineVisibility(chart_record, 26, 65, false);
                // Position 27 with number 66 is the last line. Adding a sensor means extending
                // these calls, the classification branch's ranges and the history loads together,
                // keeping the same position plus 39 numbering.
                if (combo_classification.SelectedIndex == 2)
                    SetChartLineVisibility(chart_record, 27, 66, true);
                else
                    SetChartLineVisibility(chart_record, 27, 66, false);
            }
        }
    }
}
