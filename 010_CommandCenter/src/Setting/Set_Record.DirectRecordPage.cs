/*
 * Refreshes the record window for the page passed in. A switch on that page rebuilds the chart's
 * vertical tick labels, highlights that page's label and icon, and sets the page flags
 * bPressStatus[35] to [38] so that, for a matched page, one is true and three are false. Every
 * later section reads only those flags and combo_classification, never the page argument, so it
 * must run after the switch. The live legend and the 28 line graphs of smart_chart follow the page
 * flags plus per-series flags bPressStatus[1] to [28]. The history legend and the 28 line graphs
 * of chart_record follow the selected classification plus flags bPressStatus[39] to [66]. Per-page
 * slots 0 to 2 of m_lastPnts, iCurrentX and m_cnt are read to set combo_time and are passed to
 * SetPointslocate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data.SQLite;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay;
using System.Windows.Media.Effects;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;

namespace CommandCenter.Setting {
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>

    public partial class Set_Record : Window {
        /// <summary>
        /// Returns nothing and works only through state shared with the rest of the class:
        /// bPressStatus, combo_time.SelectedIndex, textbox_ChartTick and the visibility of many
        /// named elements. It reads indices 0 to 2 of m_lastPnts, iCurrentX and m_cnt without
        /// checks, so those arrays need at least three entries. It addresses both charts' LineGraph
        /// children by position up to 27, so each chart needs at least 28 of them in a fixed order.
        /// </summary>
        private void ShowDirectRecordPage(RecordItem page) {
            #region 顯示第一次進入的畫面
            // strTemp starts empty and gets one line per tick, largest value first. If no branch
            // below appends to it, the tick text box is set to an empty string.
            string strTemp = "";
            // dTemp holds one tick value at a time. Each loop overwrites it, so nothing carries
            // over between pages or calls.
            double dTemp = 0;
            // iLocation counts down from 10 to 1 in every tick loop. That order puts the largest
            // value on the first line, which matches a text box read from top to bottom beside the
            // chart.
            int iLocation;

            #region 標籤
            // Only this switch looks at page. A value matching none of the four cases skips all of
            // it, leaving the tick text, label colours and page flags as an earlier call left
            // them. The sections after the switch then act on those old flags.
            switch (page) {
                // Voltage page: flag 35, the Apply state from flag 29, and slot 0 of the per-page
                // arrays.
                case RecordItem.Page_Voltage:
                    // Ten ticks in steps of 1.4: iLocation 10 gives 14.0, 5 gives 7.0 and 1 gives
                    // 1.4. The box then reads 14.0, 12.6, 11.2 and so on down to 1.4, followed by
                    // the unit line.
                    for (iLocation = 10; iLocation >= 1; iLocation--) {
                        dTemp = Convert.ToDouble(1.4) * iLocation;
                        // The F1 format fixes one decimal place, so whole results such as 14 print
                        // as 14.0 like the others. It also rounds away the tiny binary error of
                        // products such as 1.4 times 3. The decimal separator follows the current
                        // culture.
                        strTemp = strTemp + dTemp.ToString("F1") + '\n';
                    }
                    // The unit goes on its own last line, after the trailing newline of the
                    // smallest tick.
                    strTemp = strTemp + "(V)";

                    // The whole scale is replaced in one assignment, so labels from the previous
                    // page never mix with the new ones.
                    textbox_ChartTick.Text = strTemp;
                    // Only the active page's label gets the Color_BtnUp brush, and the other three
                    // get Color_BtnDefault. FindResource throws if a key is missing, and the cast
                    // fails if the resource found is not a SolidColorBrush.
                    L_Voltage.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp");
                    L_FanSpeed.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_Temperature.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_Recorder.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");

                    // The icon of the active page gets 2 as its third argument and the others get
                    // 0, mirroring the label colours. What those numbers select is defined inside
                    // SetUIBtnStatus.
                    SetUIBtnStatus(I_Voltage, 1, 2);
                    SetUIBtnStatus(I_FanSpeed, 1, 0);
                    SetUIBtnStatus(I_Temperature, 1, 0);
                    SetUIBtnStatus(I_Recorder, 1, 0);

                    // Btn_Apply's look depends on a per-page flag: 29 here, 31 on the fan page and
                    // 33 on the temperature page. A set flag gives arguments 4 and 2, a clear one
                    // gives 3 and 0. The recorder page skips this, and later the button is hidden
                    // there.
                    if (bPressStatus[29])
                        SetUIBtnStatus(Btn_Apply, 4, 2);
                    else
                        SetUIBtnStatus(Btn_Apply, 3, 0);

                    // Flags 35 to 38 select the page for every later section: 35 voltage, 36 fan
                    // speed, 37 temperature, 38 recorder. Each case sets all four, one true and
                    // three false. Leaving one out would let a stale true flag show a second
                    // legend group and set of graphs at the same time.
                    bPressStatus[37] = false;
                    bPressStatus[35] = true;
                    bPressStatus[36] = false;
                    bPressStatus[38] = false;

                    // Maps the value stored for this page in m_lastPnts[0] to a combo_time entry.
                    // The nine accepted values 60, 180, 300, 600, 900, 1200, 1500, 1800 and 3600
                    // give indices 0 to 8, so 900 selects index 4. Any other value leaves
                    // combo_time's selection unchanged, even if another page set it.
                    if (m_lastPnts[0] == 60) combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[0] == 180) combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[0] == 300) combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[0] == 600) combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[0] == 900) combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[0] == 1200) combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[0] == 1500) combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[0] == 1800) combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[0] == 3600) combo_time.SelectedIndex = 8;

                    // Slot 0 of iCurrentX and m_cnt belongs to the voltage page, matching slot 0
                    // of m_lastPnts. The fan and temperature cases pass slots 1 and 2, and all
                    // three pass the same smart_chart, so the live chart is shared by the three
                    // pages.
                    SetPointslocate(iCurrentX[0], m_cnt[0], smart_chart);

                    break;

                // Fan speed page: flag 36, the Apply state from flag 31, and slot 1 of the
                // per-page arrays.
                case RecordItem.Page_FanSpeed:
                    // Ten ticks in steps of 1200, from 12000 down to 1200; iLocation 4 gives 4800.
                    // These products are whole numbers, so the default ToString prints them with
                    // no decimals.
                    for (iLocation = 10; iLocation >= 1; iLocation--) {
                        dTemp = Convert.ToDouble(1200) * iLocation;
                        strTemp = strTemp + dTemp.ToString() + '\n';
                    }
                    // string.Format inserts the unit into the parentheses, giving the last line
                    // (rpm).
                    strTemp = strTemp + string.Format("({0})", "rpm");

                    textbox_ChartTick.Text = strTemp;
                    L_Voltage.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    // Only the fan speed label is highlighted on this page.
                    L_FanSpeed.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp");
                    L_Temperature.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_Recorder.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");

                    SetUIBtnStatus(I_Voltage, 1, 0);
                    // The fan speed icon gets the active value 2, and the other three icons get 0.
                    SetUIBtnStatus(I_FanSpeed, 1, 2);
                    SetUIBtnStatus(I_Temperature, 1, 0);
                    SetUIBtnStatus(I_Recorder, 1, 0);

                    // Flag 31 plays the role for this page that flag 29 plays for the voltage
                    // page.
                    if (bPressStatus[31])
                        SetUIBtnStatus(Btn_Apply, 4, 2);
                    else
                        SetUIBtnStatus(Btn_Apply, 3, 0);

                    // Flag 36 alone is true here, which later shows the fan legend and lets graphs
                    // 4 to 14 of smart_chart appear.
                    bPressStatus[37] = false;
                    bPressStatus[35] = false;
                    bPressStatus[36] = true;
                    bPressStatus[38] = false;

                    // Same value-to-index table as the voltage case, read from slot 1: 1800
                    // selects index 7. An unlisted value keeps the current selection.
                    if (m_lastPnts[1] == 60) combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[1] == 180) combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[1] == 300) combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[1] == 600) combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[1] == 900) combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[1] == 1200) combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[1] == 1500) combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[1] == 1800) combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[1] == 3600) combo_time.SelectedIndex = 8;

                    // Slot 1 of iCurrentX and m_cnt is passed together with the same smart_chart
                    // used by the other live pages.
                    SetPointslocate(iCurrentX[1], m_cnt[1], smart_chart);

                    break;

                // Temperature page: flag 37, the Apply state from flag 33, and slot 2 of the
                // per-page arrays.
                case RecordItem.Page_Temperature:
                    // Ten ticks in steps of 12, from 120 down to 12; iLocation 7 gives 84. Default
                    // formatting prints whole numbers.
                    for (iLocation = 10; iLocation >= 1; iLocation--) {
                        dTemp = Convert.ToDouble(12) * iLocation;
                        strTemp = strTemp + dTemp.ToString() + '\n';
                    }
                    // The unit line is assembled from three pieces and reads (°C).
                    strTemp = strTemp + "(" + "°" + "C)";

                    textbox_ChartTick.Text = strTemp;
                    L_Voltage.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_FanSpeed.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    // Only the temperature label is highlighted on this page.
                    L_Temperature.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp");
                    L_Recorder.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");

                    SetUIBtnStatus(I_Voltage, 1, 0);
                    SetUIBtnStatus(I_FanSpeed, 1, 0);
                    SetUIBtnStatus(I_Temperature, 1, 2);
                    SetUIBtnStatus(I_Recorder, 1, 0);

                    // Flag 33 decides the Apply button's look for the temperature page.
                    if (bPressStatus[33])
                        SetUIBtnStatus(Btn_Apply, 4, 2);
                    else
                        SetUIBtnStatus(Btn_Apply, 3, 0);

                    // Here flag 37 is written first, and in the recorder case flag 38 is. The
                    // order within the group of four has no effect because nothing reads these
                    // flags until the switch ends.
                    bPressStatus[37] = true;
                    bPressStatus[35] = false;
                    bPressStatus[36] = false;
                    bPressStatus[38] = false;

                    // Same value-to-index table, read from slot 2: 3600 selects the last entry,
                    // index 8.
                    if (m_lastPnts[2] == 60) combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[2] == 180) combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[2] == 300) combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[2] == 600) combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[2] == 900) combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[2] == 1200) combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[2] == 1500) combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[2] == 1800) combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[2] == 3600) combo_time.SelectedIndex = 8;

                    // Slot 2 of iCurrentX and m_cnt goes to SetPointslocate with smart_chart.
                    SetPointslocate(iCurrentX[2], m_cnt[2], smart_chart);

                    break;

                // The recorder page has no scale of its own and copies one of the three live
                // scales according to combo_classification. It changes neither Btn_Apply's status,
                // combo_time nor the point position, so those keep whatever the last live page
                // set.
                case RecordItem.Page_Recorder:
                    // Index 0 reuses the voltage scale, 1 the fan scale and 2 the temperature
                    // scale. With no selection (SelectedIndex -1) or any other index, no branch
                    // runs, strTemp stays empty and the tick box is cleared.
                    if (combo_classification.SelectedIndex == 0) {
                        for (iLocation = 10; iLocation >= 1; iLocation--) {
                            dTemp = Convert.ToDouble(1.4) * iLocation;
                            strTemp = strTemp + dTemp.ToString("F1") + '\n';
                        }
                        strTemp = strTemp + "(V)";
                    } else if (combo_classification.SelectedIndex == 1) {
                        // Same 1200-step scale as the fan speed page, 12000 at the top.
                        for (iLocation = 10; iLocation >= 1; iLocation--) {
                            dTemp = Convert.ToDouble(1200) * iLocation;
                            strTemp = strTemp + dTemp.ToString() + '\n';
                        }
                        strTemp = strTemp + string.Format("({0})", "rpm");
                    } else if (combo_classification.SelectedIndex == 2) {
                        // Same 12-step scale as the temperature page, 120 at the top.
                        for (iLocation = 10; iLocation >= 1; iLocation--) {
                            dTemp = Convert.ToDouble(12) * iLocation;
                            strTemp = strTemp + dTemp.ToString() + '\n';
                        }
                        strTemp = strTemp + "(" + "°" + "C)";
                    }


                    // Assigned even when empty, so a scale left from a live page never remains on
                    // the recorder page.
                    textbox_ChartTick.Text = strTemp;
                    L_Voltage.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_FanSpeed.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    L_Temperature.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");
                    // Only the recorder label is highlighted on this page.
                    L_Recorder.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp");

                    SetUIBtnStatus(I_Voltage, 1, 0);
                    SetUIBtnStatus(I_FanSpeed, 1, 0);
                    SetUIBtnStatus(I_Temperature, 1, 0);
                    SetUIBtnStatus(I_Recorder, 1, 2);

                    // Flag 38 marks the recorder page. Below, it moves the tick text, hides the
                    // live chart area and its buttons, and shows the history canvas.
                    bPressStatus[38] = true;
                    bPressStatus[37] = false;
                    bPressStatus[35] = false;
                    bPressStatus[36] = false;

                    break;
            }
            #endregion

            #region 是否要有圖表

            // On the recorder page the tick text is placed 152 units from the top instead of 116,
            // 36 units lower. Canvas.SetTop is an attached property and only moves the box if its
            // parent is a Canvas.
            if (bPressStatus[38])
                Canvas.SetTop(textbox_ChartTick, 152);
            else
                Canvas.SetTop(textbox_ChartTick, 116);

            // The live chart canvas and the Apply and Stop buttons are set Hidden, not Collapsed,
            // on the recorder page, so they keep their layout space while invisible. A live page
            // makes them Visible again, which is why all three are set on every call.
            canvas_record.Visibility = bPressStatus[38] ? Visibility.Hidden : Visibility.Visible;
            Btn_Apply.Visibility = bPressStatus[38] ? Visibility.Hidden : Visibility.Visible;
            Btn_Stop.Visibility = bPressStatus[38] ? Visibility.Hidden : Visibility.Visible;
            #endregion

            #region 標籤顯示
            #region 電壓
            // Voltage legend: tick, rect, title and current elements for 3v, 5v, 12v and vcore, 16
            // in all. They follow flag 35 only, so they show even when the matching graphs below
            // are hidden by their own series flags.
            tick_3v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            tick_5v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            tick_12v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            tick_vcore.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            // The rect elements switch together with their tick and title, so the legend never
            // shows a partial row.
            rect_3v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            rect_5v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            rect_12v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            rect_vcore.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            title_3v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            title_5v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            title_12v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            title_vcore.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            // The current elements are shown or hidden with the rest of their row.
            current_3v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            current_5v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            current_12v.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            current_vcore.Visibility = bPressStatus[35] ? Visibility.Visible : Visibility.Hidden;
            #endregion

            #region 風扇
            // Fan legend: eleven series (cpufan, cpufan2, sys1 to sys8 and wflow), each with tick,
            // rect, title and current elements, 44 assignments in all, every one following flag
            // 36.
            tick_cpufan.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_cpufan2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys1.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys3.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys4.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys5.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys6.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys7.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_sys8.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            tick_wflow.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            // Rect elements of the fan rows, same flag as their ticks.
            rect_cpufan.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_cpufan2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys1.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys3.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys4.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys5.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys6.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys7.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_sys8.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            rect_wflow.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            // Title elements of the fan rows.
            title_cpufan.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_cpufan2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys1.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys3.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys4.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys5.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys6.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys7.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_sys8.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            title_wflow.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            // Current elements of the fan rows.
            current_cpufan.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_cpufan2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys1.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys2.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys3.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys4.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys5.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys6.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys7.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_sys8.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            current_wflow.Visibility = bPressStatus[36] ? Visibility.Visible : Visibility.Hidden;
            #endregion

            #region 溫度
            // Temperature legend: thirteen series (cputem, cputem2, systemp, nbtemp and systemp2
            // to systemp10), four element kinds each, 52 assignments in all following flag 37.
            tick_cputem.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_cputem2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_nbtemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp3.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp4.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp5.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp6.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp7.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp8.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp9.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            tick_systemp10.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            // Rect elements of the temperature rows.
            rect_cputem.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_cputem2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_nbtemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp3.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp4.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp5.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp6.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp7.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp8.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp9.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            rect_systemp10.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            // Title elements of the temperature rows.
            title_cputem.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_cputem2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_nbtemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp3.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp4.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp5.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp6.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp7.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp8.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp9.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            title_systemp10.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            // Current elements of the temperature rows.
            current_cputem.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_cputem2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_nbtemp.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp2.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp3.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp4.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp5.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp6.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp7.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp8.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp9.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            current_systemp10.Visibility = bPressStatus[37] ? Visibility.Visible : Visibility.Hidden;
            #endregion
            #endregion

            #region 圖表顯示
            #region 電壓
            // smart_chart's LineGraph children are found by position, so their order in the chart
            // decides which series each index is: 0 to 3 voltage, 4 to 14 fan speed, 15 to 27
            // temperature. ElementAt throws ArgumentOutOfRangeException if there are fewer graphs,
            // and every line enumerates Children again from the start.
            if (bPressStatus[35]) {
                // On the voltage page, graph i shows only when bPressStatus[i + 1] is set, so
                // graph 0 reads flag 1 and graph 3 reads flag 4.
                smart_chart.Children.OfType<LineGraph>().ElementAt(0).Visibility = bPressStatus[1] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(1).Visibility = bPressStatus[2] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(2).Visibility = bPressStatus[3] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(3).Visibility = bPressStatus[4] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // On any other page the whole voltage group is hidden. The per-series flags are
                // only read, never changed, so they still apply when the voltage page is shown
                // again.
                smart_chart.Children.OfType<LineGraph>().ElementAt(0).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(1).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(2).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(3).Visibility = Visibility.Hidden;
            }
            #endregion

            #region 風扇
            // Fan group: the same offset of one, so graph 4 reads flag 5 and graph 14 reads flag
            // 15.
            if (bPressStatus[36]) {
                smart_chart.Children.OfType<LineGraph>().ElementAt(4).Visibility = bPressStatus[5] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(5).Visibility = bPressStatus[6] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(6).Visibility = bPressStatus[7] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(7).Visibility = bPressStatus[8] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(8).Visibility = bPressStatus[9] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(9).Visibility = bPressStatus[10] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(10).Visibility = bPressStatus[11] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(11).Visibility = bPressStatus[12] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(12).Visibility = bPressStatus[13] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(13).Visibility = bPressStatus[14] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(14).Visibility = bPressStatus[15] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // Hidden as a group whenever flag 36 is clear, including on the recorder page.
                smart_chart.Children.OfType<LineGraph>().ElementAt(4).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(5).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(6).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(7).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(8).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(9).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(10).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(11).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(12).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(13).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(14).Visibility = Visibility.Hidden;
            }
            #endregion

            #region 溫度
            // Temperature group: graph 15 reads flag 16, up to graph 27 reading flag 28.
            if (bPressStatus[37]) {
                smart_chart.Children.OfType<LineGraph>().ElementAt(15).Visibility = bPressStatus[16] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(16).Visibility = bPressStatus[17] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(17).Visibility = bPressStatus[18] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(18).Visibility = bPressStatus[19] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(19).Visibility = bPressStatus[20] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(20).Visibility = bPressStatus[21] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(21).Visibility = bPressStatus[22] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(22).Visibility = bPressStatus[23] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(23).Visibility = bPressStatus[24] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(24).Visibility = bPressStatus[25] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(25).Visibility = bPressStatus[26] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(26).Visibility = bPressStatus[27] ? Visibility.Visible : Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(27).Visibility = bPressStatus[28] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // Hidden as a group whenever flag 37 is clear.
                smart_chart.Children.OfType<LineGraph>().ElementAt(15).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(16).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(17).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(18).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(19).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(20).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(21).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(22).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(23).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(24).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(25).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(26).Visibility = Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt(27).Visibility = Visibility.Hidden;
            }
            #endregion
            #endregion

            #region 歷史
            // The history canvas is the counterpart of canvas_record: Visible only on the recorder
            // page and Hidden on the three live pages.
            canvas_history.Visibility = bPressStatus[38] ? Visibility.Visible : Visibility.Hidden;

            #region 標籤顯示
            // The history legend items below depend only on combo_classification, not on the page,
            // and are set on every call. Index 0 shows the voltage items, 1 the fan items and 2
            // the temperature items. With no selection, -1, every item is hidden.
            tick_history_3v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            tick_history_5v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            tick_history_12v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            tick_history_vcore.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;

            // Eleven fan ticks, shown only for classification 1.
            tick_history_cpufan.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_cpufan2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys1.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys3.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys4.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys5.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys6.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys7.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys8.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            tick_history_wflow.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;

            // Thirteen temperature ticks, shown only for classification 2.
            tick_history_cputem.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_cputem2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_nbtemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp3.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp4.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp5.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp6.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp7.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp8.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp9.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp10.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;

            // Rect elements follow the same classification test as the ticks above, row by row.
            rect_history_3v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            rect_history_5v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            rect_history_12v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            rect_history_vcore.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;


            // Fan rect elements for classification 1.
            rect_history_cpufan.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_cpufan2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys1.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys3.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys4.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys5.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys6.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys7.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys8.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            rect_history_wflow.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;

            // Temperature rect elements for classification 2.
            rect_history_cputem.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_cputem2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_nbtemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp3.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp4.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp5.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp6.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp7.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp8.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp9.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp10.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;

            // Title elements of the history legend, grouped by the same three indices.
            history_title_3v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_title_5v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_title_12v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_title_vcore.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;

            history_title_cpufan.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_cpufan2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys1.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys3.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys4.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys5.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys6.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys7.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_sys8.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_title_wflow.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;

            // Temperature titles, classification 2.
            history_title_cputem.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_cputem2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_nbtemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp3.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp4.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp5.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp6.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp7.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp8.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp9.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp10.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;

            // Current elements of the history legend, the last of the four element kinds per row.
            history_current_3v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_current_5v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_current_12v.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;
            history_current_vcore.Visibility = combo_classification.SelectedIndex == 0 ? Visibility.Visible : Visibility.Hidden;

            history_current_cpufan.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_cpufan2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys1.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys2.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys3.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys4.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys5.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys6.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys7.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_sys8.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;
            history_current_wflow.Visibility = combo_classification.SelectedIndex == 1 ? Visibility.Visible : Visibility.Hidden;

            // Temperature current elements, classification 2.
            history_current_cputem.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_cputem2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_nbtemp.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp2.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp3.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp4.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp5.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp6.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp7.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp8.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp9.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp10.Visibility = combo_classification.SelectedIndex == 2 ? Visibility.Visible : Visibility.Hidden;
            #endregion
            #region 圖表顯示(往選在下拉後面就會顯示的狀態)
            // chart_record uses the same positional groups as smart_chart (0 to 3, 4 to 14, 15 to
            // 27), but its per-series flags sit at graph index plus 39: graph 0 reads
            // bPressStatus[39] and graph 3 reads [42]. The group is chosen by combo_classification
            // rather than by the page flags, so these graphs are updated on live pages too.
            if (combo_classification.SelectedIndex == 0) {
                chart_record.Children.OfType<LineGraph>().ElementAt(0).Visibility = bPressStatus[39] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(1).Visibility = bPressStatus[40] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(2).Visibility = bPressStatus[41] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(3).Visibility = bPressStatus[42] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // Any classification other than 0 hides the whole voltage group. The flags 39 to
                // 42 stay as they are for when index 0 is selected again.
                chart_record.Children.OfType<LineGraph>().ElementAt(0).Visibility = Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(1).Visibility = Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(2).Visibility = Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(3).Visibility = Visibility.Hidden;
            }
            // Fan group of the history chart: graph 4 reads flag 43, up to graph 14 reading flag
            // 53.
            if (combo_classification.SelectedIndex == 1) {
                chart_record.Children.OfType<LineGraph>().ElementAt(4).Visibility = bPressStatus[43] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(5).Visibility = bPressStatus[44] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(6).Visibility = bPressStatus[45] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(7).Visibility = bPressStatus[46] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(8).Visibility = bPressStatus[47] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(9).Visibility = bPressStatus[48] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(10).Visibility = bPressStatus[49] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(11).Visibility = bPressStatus[50] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(12).Visibility = bPressStatus[51] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(13).Visibility = bPressStatus[52] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(14).Visibility = bPressStatus[53] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // Hidden unless classification 1 is selected.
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
                chart_record.Children.OfType<LineGraph>().ElementAt(14).Visibility = Visibility.Hidden;
            }
            // Temperature group of the history chart: graph 15 reads flag 54, up to graph 27
            // reading flag 66.
            if (combo_classification.SelectedIndex == 2) {
                chart_record.Children.OfType<LineGraph>().ElementAt(15).Visibility = bPressStatus[54] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(16).Visibility = bPressStatus[55] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(17).Visibility = bPressStatus[56] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(18).Visibility = bPressStatus[57] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(19).Visibility = bPressStatus[58] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(20).Visibility = bPressStatus[59] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(21).Visibility = bPressStatus[60] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(22).Visibility = bPressStatus[61] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(23).Visibility = bPressStatus[62] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(24).Visibility = bPressStatus[63] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(25).Visibility = bPressStatus[64] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(26).Visibility = bPressStatus[65] ? Visibility.Visible : Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt(27).Visibility = bPressStatus[66] ? Visibility.Visible : Visibility.Hidden;
            } else {
                // The three tests are independent, so with no selection (-1) all three else
                // branches run and chart_record shows no line. With 0, 1 or 2, only the matching
                // group can show.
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
            #endregion
            #endregion
            #endregion
        }

    }
}
