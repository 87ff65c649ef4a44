// Left out of the build: its other members are built from src/Built/Setting/Set_Record.11.xaml.cs; the members left here stand in Set_Record.xaml.cs (the fields; built from src/Built/Setting/Set_Record.xaml.cs), set_record.10.xaml.cs (the enums), Set_Record.2-.7.xaml.cs, Setting_Record.xaml.cs and Set_Record.9.xaml.cs (built from src/Built/Setting/Set_Record.9.xaml.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.IO;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using CommandCenter.MB;
using System.Data.SQLite;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window
    {
        Mainboard sMB;
        RecordItem directRecordPage;
        bool[] bPressStatus;
        Image I_Voltage, I_FanSpeed, I_Temperature, I_Recorder;
        Label L_Voltage, L_FanSpeed, L_Temperature, L_Recorder, Btn_Record_Label, Label_HistoryPage;
        Image tick_showall, tick_3v, tick_5v, tick_12v, tick_vcore, tick_cpufan, tick_cpufan2, tick_sys1, tick_sys2, tick_sys3, tick_sys4, tick_sys5, tick_cputem, tick_systemp;
        Image Btn_Apply, Btn_Stop, Btn_Record, Btn_Record_BG, Btn_Calendar, Btn_Delete, Btn_Close, Btn_Left, Btn_Right;
        Rectangle rect_showall, rect_3v, rect_5v, rect_12v, rect_vcore, rect_cpufan, rect_cpufan2, rect_sys1, rect_sys2, rect_sys3, rect_sys4, rect_sys5, rect_cputem, rect_systemp;
        Image tick_history_showall, tick_history_3v, tick_history_5v, tick_history_12v, tick_history_vcore, tick_history_cpufan, tick_history_cpufan2, tick_history_sys1, tick_history_sys2, tick_history_sys3, tick_history_sys4, tick_history_sys5, tick_history_cputem, tick_history_systemp;
        Rectangle rect_history_showall, rect_history_3v, rect_history_5v, rect_history_12v, rect_history_vcore, rect_history_cpufan, rect_history_cpufan2, rect_history_sys1, rect_history_sys2, rect_history_sys3, rect_history_sys4, rect_history_sys5, rect_history_cputem, rect_history_systemp;
        Canvas canvas_record, canvas_history;
        Label title_showall, title_3v, title_5v, title_12v, title_vcore, title_cpufan, title_cpufan2, title_sys1, title_sys2, title_sys3, title_sys4, title_sys5, title_cputem, title_systemp;
        Label current_3v, current_5v, current_12v, current_vcore, current_cpufan, current_cpufan2, current_sys1, current_sys2, current_sys3, current_sys4, current_sys5, current_cputem, current_systemp;
        Label history_title_3v, history_title_5v, history_title_12v, history_title_vcore, history_title_cpufan, history_title_cpufan2, history_title_sys1, history_title_sys2, history_title_sys3, history_title_sys4, history_title_sys5, history_title_cputem, history_title_systemp;
        Label history_current_3v, history_current_5v, history_current_12v, history_current_vcore, history_current_cpufan, history_current_cpufan2, history_current_sys1, history_current_sys2, history_current_sys3, history_current_sys4, history_current_sys5, history_current_cputem, history_current_systemp;

        ChartPlotter smart_chart, chart_record;
        CursorCoordinateGraph cursorcoordinate;
        List<Point> data_3v, data_5v, data_12v, data_vcore, data_cpufan, data_cpufan2, data_sys1, data_sys2, data_sys3, data_sys4, data_sys5, data_cputemp, data_systemp;
        List<Point> history_3v, history_5v, history_12v, history_vcore, history_cpufan, history_cpufan2, history_sys1, history_sys2, history_sys3, history_sys4, history_sys5, history_cputemp, history_systemp;
        EnumerableDataSource<Point> enum_data_3v, enum_data_5v, enum_data_12v, enum_data_vcore, enum_data_cpufan, enum_data_cpufan2, enum_data_sys1, enum_data_sys2, enum_data_sys3, enum_data_sys4, enum_data_sys5, enum_data_cputemp, enum_data_systemp;
        EnumerableDataSource<Point> enum_history_3v, enum_history_5v, enum_history_12v, enum_history_vcore, enum_history_cpufan, enum_history_cpufan2, enum_history_sys1, enum_history_sys2, enum_history_sys3, enum_history_sys4, enum_history_sys5, enum_history_cputemp, enum_history_systemp;
        DataFollowChart dataFollowChart_3v, dataFollowChart_5v, dataFollowChart_12v, dataFollowChart_vcore, dataFollowChart_cpufan, dataFollowChart_cpufan2, dataFollowChart_sys1, dataFollowChart_sys2, dataFollowChart_sys3, dataFollowChart_sys4, dataFollowChart_sys5, dataFollowChart_cputemp, dataFollowChart_systemp;
        DataFollowChart dataFollowChart_history_3v, dataFollowChart_history_5v, dataFollowChart_history_12v, dataFollowChart_history_vcore, dataFollowChart_history_cpufan, dataFollowChart_history_cpufan2, dataFollowChart_history_sys1, dataFollowChart_history_sys2, dataFollowChart_history_sys3, dataFollowChart_history_sys4, dataFollowChart_history_sys5, dataFollowChart_history_cputemp, dataFollowChart_history_systemp;

        ComboBox combo_time, combo_Recorder, combo_classification;
        DispatcherTimer DT_AnimationRecord_Voltage, DT_AnimationRecord_FanSpeed, DT_AnimationRecord_Temperature, DT_AnimationRecord_history;
        /// <summary>
        /// m_lastPnts holds points per view: 0 voltage, 1 fan speed, 2 temperature, 3 recorder.
        /// m_cnt and iCurrentX give each live page's window end and start for SetPointslocate.
        /// </summary>
        int[] m_lastPnts, m_cnt, iCurrentX;
        TextBlock textbox_ChartTick;
        SQLiteConnection Connection;
        String DBPath, sHistoryStartTime;
        int iTotalPage, iCurrentPage;


        /// <summary>
        /// Values double as indexes into bPressStatus, so that array must be at least Delete + 1
        /// long. Tick states, page flags, play states and the recording flag all share it.
        /// </summary>
        private enum RecordItem
        {
            ShowAll,
            _3V,
            _5V,
            _12V,
            Vcore,
            CPUFan,
            CPUFan2,
            SysFan1,
            SysFan2,
            SysFan3,
            SysFan4,
            SysFan5,
            CPUTemp,
            SYSTemp,
            Page_Voltage_Play,
            Page_Voltage_Stop,
            Page_FanSpeed_Play,
            Page_FanSpeed_Stop,
            Page_Temperature_Play,
            Page_Temperature_Stop,
            Page_Voltage,
            Page_FanSpeed,
            Page_Temperature,
            Page_Recorder,
            history_3V,
            history_5V,
            history_12V,
            history_Vcore,
            history_CPUFan,
            history_CPUFan2,
            history_SysFan1,
            history_SysFan2,
            history_SysFan3,
            history_SysFan4,
            history_SysFan5,
            history_CPUTemp,
            history_SYSTemp,
            Recorder,
            Delete
        }

        /// <summary>
        /// The position of each line among the chart's LineGraph children. Lines must be added to
        /// both charts in this order, because visibility is set by this index.
        /// </summary>
        private enum ChartLineSequence
        {
            line_3v, //0
            line_5v, //1
            line_12v, //2
            line_vcore, //3
            line_cpufan, //4
            line_cpufan2, //5
            line_sys1, //6
            line_sys2, //7
            line_sys3, //8
            line_sys4,//9
            line_sys5, //10
            line_cputemp, //11
            line_systemp //12
        }

        /// <summary>
        /// Handles both the time-span box on the live pages and the two boxes on the recorder page,
        /// told apart by control name. Slot indexes 0 to 8 map to 60, 180, 300, 600, 900, 1200,
        /// 1500, 1800 and 3600 points. m_lastPnts[0], [1] and [2] belong to the voltage, fan speed
        /// and temperature pages; [3] is the recorder page and is not changed here.
        /// </summary>
        private void combobox_slot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (((ComboBox)sender).Name == "combobox_slot")
            {
                if (((ComboBox)sender).SelectedIndex == 0)
                {
                    // Only the slot of the page now shown is updated, so each live page keeps its
                    // own span. The reverse mapping in ShowDirectRecordPage must list the same
                    // nine values in the same order, or the box will not show the span in use.
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 60;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 60;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 60;
                }
                else if (((ComboBox)sender).SelectedIndex == 1)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 180;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 180;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 180;
                }
                else if (((ComboBox)sender).SelectedIndex == 2)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 300;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 300;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 300;
                }
                else if (((ComboBox)sender).SelectedIndex == 3)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 600;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 600;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 600;
                }
                else if (((ComboBox)sender).SelectedIndex == 4)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 900;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 900;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 900;
                }
                else if (((ComboBox)sender).SelectedIndex == 5)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                    {
                        m_lastPnts[0] = 1200;
                    }
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 1200;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 1200;
                }
                else if (((ComboBox)sender).SelectedIndex == 6)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 1500;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 1500;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 1500;
                }
                else if (((ComboBox)sender).SelectedIndex == 7)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 1800;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 1800;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 1800;
                }
                else if (((ComboBox)sender).SelectedIndex == 8)
                {
                    if (directRecordPage == RecordItem.Page_Voltage)
                        m_lastPnts[0] = 3600;
                    else if (directRecordPage == RecordItem.Page_FanSpeed)
                        m_lastPnts[1] = 3600;
                    else if (directRecordPage == RecordItem.Page_Temperature)
                        m_lastPnts[2] = 3600;
                }
            }
            else
            {
                int p;
                // The category box redraws the axis labels and shows only the history ticks,
                // legends, names, values and chart lines of the chosen group. Index 0 is voltage,
                // 1 is fan speed and 2 is temperature.
                if (((ComboBox)sender).Name == "combo_classification")
                {
                    String sTick = "";
                    Double dvalue = 0;
                    if (combo_classification.SelectedIndex == 0)
                    {
                        // Ten labels from top to bottom: 14.0 down to 1.4 in steps of 1.4. This
                        // scale matches the factor 14 used to turn a chart Y back into volts.
                        for (p = 10; p >= 1; p--)
                        {
                            dvalue = Convert.ToDouble(1.400) * p;
                            sTick += dvalue.ToString("F1") + "\n";
                        }
                        sTick += "(V)";
                    }
                    else if (combo_classification.SelectedIndex == 1)
                    {
                        for (p = 10; p >= 1; p--)
                        {
                            // 300 * 4 = 1200, so the labels run from 12000 down to 1200 rpm. This
                            // matches the factor 12000 used when a fan reading is shown.
                            dvalue = Convert.ToDouble(300 * 4) * p;
                            sTick += dvalue.ToString() + "\n";
                        }
                        sTick += "(rpm)";
                    }

                    else if (combo_classification.SelectedIndex == 2)
                    {
                        for (p = 10; p >= 1; p--)
                        {
                            // The labels run from 120 down to 12 degrees. This matches the factor
                            // 120 used when a temperature reading is shown.
                            dvalue = Convert.ToDouble(12) * p;
                            sTick += dvalue.ToString() + "\n";
                        }
                        char degree = '°';
                        sTick += "(" + degree + "C)";
                    }

                    textbox_ChartTick.Text = sTick;

                    //History page Tick
                    tick_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                    tick_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                    tick_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                    tick_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

                    rect_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                    rect_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                    rect_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                    rect_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

                    history_title_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_title_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_title_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_title_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                    history_title_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_title_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                    history_title_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                    history_title_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

                    history_current_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_current_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_current_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
                    history_current_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

                    history_current_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
                    history_current_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

                    history_current_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
                    history_current_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

                    //record chart page
                    if (combo_classification.SelectedIndex == 0)
                    {
                        // Lines in the chosen group follow their own tick state. The other groups
                        // are forced hidden below.
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_3v, (int)RecordItem.history_3V);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_5v, (int)RecordItem.history_5V);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_12v, (int)RecordItem.history_12V);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_vcore, (int)RecordItem.history_Vcore);
                    }
                    else
                    {
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_3v).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_5v).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_12v).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_vcore).Visibility = System.Windows.Visibility.Hidden;
                    }
                    if (combo_classification.SelectedIndex == 1)
                    {
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan, (int)RecordItem.history_CPUFan);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan2, (int)RecordItem.history_CPUFan2);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys1, (int)RecordItem.history_SysFan1);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys2, (int)RecordItem.history_SysFan2);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys3, (int)RecordItem.history_SysFan3);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys4, (int)RecordItem.history_SysFan4);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys5, (int)RecordItem.history_SysFan5);
                    }
                    else
                    {
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan2).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys1).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys2).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys3).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys4).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys5).Visibility = System.Windows.Visibility.Hidden;
                    }
                    if (combo_classification.SelectedIndex == 2)
                    {
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cputemp, (int)RecordItem.history_CPUTemp);
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_systemp, (int)RecordItem.history_SYSTemp);
                    }
                    else
                    {
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cputemp).Visibility = System.Windows.Visibility.Hidden;
                        chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_systemp).Visibility = System.Windows.Visibility.Hidden;
                    }
                }
                else if (((ComboBox)sender).Name == "combo_Recorder")
                {
                    // Index 0 of the recorder box is the blank entry added by
                    // LoadDataBaseToComboBox; it means no stored session is open. Any other index
                    // opens the stored session whose StartTime is the item text.
                    int index = 0;
                    bool bShow = false;
                    if (combo_Recorder.SelectedIndex == 0)
                    {
                        // With no session open, recording may be started and there is nothing to
                        // delete.
                        SetUIBtnStatus(Btn_Record, (int)Item.Record_set, (int)Status.Default);
                        SetUIBtnStatus(Btn_Delete, (int)Item.Delete, (int)Status.Disable);

                        // Clears the data in the history series and empties every reading label,
                        // so values from the last session opened do not stay on screen.
                        ClearHistoryData();

                        history_current_3v.Content = ""; history_current_5v.Content = ""; history_current_12v.Content = ""; history_current_vcore.Content = "";
                        history_current_cpufan.Content = ""; history_current_cpufan2.Content = "";
                        history_current_sys1.Content = ""; history_current_sys2.Content = ""; history_current_sys3.Content = ""; history_current_sys4.Content = ""; history_current_sys5.Content = "";
                        history_current_cputem.Content = ""; history_current_systemp.Content = "";
                        // Unlike the category branch, this shows every line at once, whatever its
                        // tick state.
                        SetChartLineVisibility(chart_record, true);
                    }
                    else
                    {
                        // While a stored session is open, recording is blocked and delete is
                        // offered.
                        SetUIBtnStatus(Btn_Record, (int)Item.Record_set, (int)Status.Disable);
                        SetUIBtnStatus(Btn_Delete, (int)Item.Delete, (int)Status.Default);

                        // Moves the recorder chart to the first page before the page count is
                        // known. SetLeftAndRightButttonStatus sets the view again once
                        // iCurrentPage is set.
                        SetPointslocate(0, m_lastPnts[3], chart_record);

                        int iHistoryCount = getHistoryCountNumber();

                        //set left and right button status.
                        if (((iHistoryCount - 1) % m_lastPnts[3]) == 0)
                            iTotalPage = (iHistoryCount - 1) / m_lastPnts[3];
                        else
                            iTotalPage = (iHistoryCount - 1) / m_lastPnts[3] + 1;

                        // The first page is always the one shown, so Left starts disabled in both
                        // cases. Right is enabled only when there is more than one page.
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Disable);
                            SetUIBtnStatus(Btn_Right, (int)Item.Page_Right, (int)Status.Disable);
                        }
                        else
                        {
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Disable);
                            SetUIBtnStatus(Btn_Right, (int)Item.Page_Right, (int)Status.Default);
                        }

                        iCurrentPage = 1;
                        SetLeftAndRightButttonStatus(iTotalPage, iCurrentPage);

                        // Each stored series sets both the chart data and its tick state from the
                        // row's CheckedToShow column. The tick image then shows Down for a line
                        // that was shown when it was saved.
                        LoadHistoryDataToChart("voltage_3v", ref history_3v, ref enum_history_3v, ref bShow);
                        bPressStatus[(int)RecordItem.history_3V] = bShow;
                        index = bShow ? (int)Status.Down : (int)Status.Default;
                        SetUIBtnStatus(tick_history_3v, (int)Item.Tick, index);

                        LoadHistoryDataToChart("voltage_5v", ref history_5v, ref enum_history_5v, ref bShow);
                        bPressStatus[(int)RecordItem.history_5V] = bShow;
                        index = bShow ? (int)Status.Down : (int)Status.Default;
                        SetUIBtnStatus(tick_history_5v, (int)Item.Tick, index);

                        LoadHistoryDataToChart("voltage_12v", ref history_12v, ref enum_history_12v, ref bShow);
                        bPressStatus[(int)RecordItem.history_12V] = bShow;
                        index = bShow ? (int)Status.Down : (int)Status.Default;
                        SetUIBtnStatus(tick_history_12v, (int)Item.Tick, index);

                        LoadHistoryDataToChart("voltage_vcore", ref history_vcore, ref enum_history_vcore, ref bShow);
                        bPressStatus[(int)RecordItem.history_Vcore] = bShow;
                        index = bShow ? (int)Status.Down : (int)Status.Default;
                        SetUIBtnStatus(tick_history_vcore, (int)Item.Tick, index);

                        LoadHistoryDataToChart("cpufan", ref history_cpufan, ref enum_history_cpufan, ref bShow);
                        bPressStatus[(int)RecordItem.history_CPUFan] = bShow;
                        // A sensor that reports an empty string is treated as absent. Its tick is
                        // drawn disabled whatever the stored flag says, but bPressStatus still
                        // takes the stored value.
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_FAN, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_cpufan, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_cpufan, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("cpufan2", ref history_cpufan2, ref enum_history_cpufan2, ref bShow);
                        bPressStatus[(int)RecordItem.history_CPUFan2] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_cpufan2, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_cpufan2, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys1", ref history_sys1, ref enum_history_sys1, ref bShow);
                        bPressStatus[(int)RecordItem.history_SysFan1] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_sys1, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_sys1, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys2", ref history_sys2, ref enum_history_sys2, ref bShow);
                        bPressStatus[(int)RecordItem.history_SysFan2] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_sys2, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_sys2, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys3", ref history_sys3, ref enum_history_sys3, ref bShow);
                        bPressStatus[(int)RecordItem.history_SysFan3] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_sys3, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_sys3, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys4", ref history_sys4, ref enum_history_sys4, ref bShow);
                        bPressStatus[(int)RecordItem.history_SysFan4] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_sys4, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_sys4, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys5", ref history_sys5, ref enum_history_sys5, ref bShow);
                        bPressStatus[(int)RecordItem.history_SysFan5] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_sys5, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_sys5, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("cpu_temperature", ref history_cputemp, ref enum_history_cputemp, ref bShow);
                        bPressStatus[(int)RecordItem.history_CPUTemp] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_cputem, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_cputem, (int)Item.Tick, (int)Status.Disable);

                        LoadHistoryDataToChart("sys_temperature", ref history_systemp, ref enum_history_systemp, ref bShow);
                        bPressStatus[(int)RecordItem.history_SYSTemp] = bShow;
                        if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                        {
                            index = bShow ? (int)Status.Down : (int)Status.Default;
                            SetUIBtnStatus(tick_history_systemp, (int)Item.Tick, index);
                        }
                        else
                            SetUIBtnStatus(tick_history_systemp, (int)Item.Tick, (int)Status.Disable);
                    }

                    // The page label "current / total" only means something while a stored session
                    // is open.
                    Label_HistoryPage.Visibility = (combo_Recorder.SelectedIndex == 0) ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;

                    // Each line is shown only if it belongs to the chosen category and its tick is
                    // set. This must run after the loads above, because they change bPressStatus.
                    if (combo_classification.SelectedIndex == 0)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_3v, (int)RecordItem.history_3V, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_3v, (int)RecordItem.history_3V, false);

                    if (combo_classification.SelectedIndex == 0)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_5v, (int)RecordItem.history_5V, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_5v, (int)RecordItem.history_5V, false);

                    if (combo_classification.SelectedIndex == 0)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_12v, (int)RecordItem.history_12V, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_12v, (int)RecordItem.history_12V, false);

                    if (combo_classification.SelectedIndex == 0)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_vcore, (int)RecordItem.history_Vcore, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_vcore, (int)RecordItem.history_Vcore, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan, (int)RecordItem.history_CPUFan, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan, (int)RecordItem.history_CPUFan, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan2, (int)RecordItem.history_CPUFan2, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cpufan2, (int)RecordItem.history_CPUFan2, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys1, (int)RecordItem.history_SysFan1, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys1, (int)RecordItem.history_SysFan1, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys2, (int)RecordItem.history_SysFan2, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys2, (int)RecordItem.history_SysFan2, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys3, (int)RecordItem.history_SysFan3, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys3, (int)RecordItem.history_SysFan3, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys4, (int)RecordItem.history_SysFan4, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys4, (int)RecordItem.history_SysFan4, false);

                    if (combo_classification.SelectedIndex == 1)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys5, (int)RecordItem.history_SysFan5, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_sys5, (int)RecordItem.history_SysFan5, false);

                    if (combo_classification.SelectedIndex == 2)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cputemp, (int)RecordItem.history_CPUTemp, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_cputemp, (int)RecordItem.history_CPUTemp, false);

                    if (combo_classification.SelectedIndex == 2)
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_systemp, (int)RecordItem.history_SYSTemp, true);
                    else
                        SetChartLineVisibility(chart_record, (int)ChartLineSequence.line_systemp, (int)RecordItem.history_SYSTemp, false);
                }
            }
        }

        /// <summary>
        /// Sets the visible window of a chart. X is in hundredths of a point: 60 points give a
        /// width of 0.6. The Y range is always 0 to 1, and every series is scaled into that band.
        /// </summary>
        private void SetPointslocate(int iTime, int iCurrentTime, ChartPlotter chart)
        {
            // On a live page the window ends at iCurrentTime. For example, iTime 500 and
            // iCurrentTime 560 give X = -0.6, so the window reaches back from the newest point.
            double dX = (iTime - iCurrentTime) / 100.000;
            double dWidth = 0;
            if (directRecordPage == RecordItem.Page_Voltage)
                dWidth = (m_lastPnts[0] / 100.000);
            else if (directRecordPage == RecordItem.Page_FanSpeed)
                dWidth = (m_lastPnts[1] / 100.000);
            else if (directRecordPage == RecordItem.Page_Temperature)
                dWidth = (m_lastPnts[2] / 100.000);
            else if (directRecordPage == RecordItem.Page_Recorder)
            {
                // While recording, the recorder chart follows the live end the same way a live
                // page does.
                if (bPressStatus[(int)RecordItem.Recorder])
                    dWidth = (m_lastPnts[3] / 100.000);
                else
                {
                    // While browsing a stored session, iTime is the first point of the page. With
                    // 300 points per page, page 2 gives X = 3.0 and width 3.0.
                    dX = (iTime / 100.000);
                    dWidth = (m_lastPnts[3] / 100.000);
                }
            }
            chart.Viewport.Visible = new Rect(dX, 0, dWidth, 1);
        }

        /// <summary>
        /// Stores each coordinate with two decimals followed by ";", including after the last
        /// value. For example, (1, 0.256) and (2, 0.3) give X "1.00;2.00;" and Y "0.26;0.30;".
        /// Readers therefore split on ";" and must allow for the trailing separator. An empty list
        /// gives two empty strings.
        /// </summary>
        private void ConvertPointToString(List<Point> point, ref String sX, ref String sY)
        {
            sX = "";
            sY = "";
            for (int p = 0; p < point.Count; p++)
            {
                // The formatting follows the current culture. A culture that uses a comma for
                // decimals writes "0,26", so the reader must parse with the same culture.
                sX = sX + point[p].X.ToString("F2") + ";";
                sY = sY + point[p].Y.ToString("F2") + ";";
            }
        }
        /// <summary>
        /// Takes the text before the first ";" and removes that text and the ";" from the ref
        /// string, so calling it again walks the list. If there is no ";", IndexOf returns -1 and
        /// Substring throws ArgumentOutOfRangeException, so callers must stop after the last value.
        /// </summary>
        private String GetFirstString(ref String mName)
        {
            int a = mName.IndexOf(";");
            String sString = "";
            sString = mName.Substring(0, mName.IndexOf(";"));
            mName = mName.Remove(0, a + 1);
            return sString;
        }

        /// <summary>
        /// Redraws the four page tabs so that only the current page shows as pressed. It is used
        /// after the mouse leaves a tab label, to undo the hover image.
        /// </summary>
        private void Set_TagItem()
        {
            switch (directRecordPage)
            {
                case RecordItem.Page_Voltage:
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    // On a page that is playing, the button shows the pause image; otherwise it
                    // shows the play image.
                    if (bPressStatus[(int)RecordItem.Page_Voltage_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                    break;
                case RecordItem.Page_FanSpeed:
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    if (bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                    break;
                case RecordItem.Page_Temperature:
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    if (bPressStatus[(int)RecordItem.Page_Temperature_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                    break;
                // The recorder page has no play button, so Btn_Apply is left as it is.
                case RecordItem.Page_Recorder:
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Down);
                    break;
            }
        }

        /// <summary>
        /// Switches the window to a page. It sets the axis labels, tab images, play button, the
        /// page flags in bPressStatus, the time-span box and the chart window, then shows or hides
        /// every control from those flags.
        /// </summary>
        private void ShowDirectRecordPage(RecordItem page)
        {
            string sTick = "";
            double dValue = 0;
            switch (page)
            {
                case RecordItem.Page_Voltage:
                    for (int p = 10; p >= 1; p--)
                    {
                        dValue = Convert.ToDouble(1.400) * p;
                        sTick += dValue.ToString("F1") + "\n";
                    }
                    sTick += "(V)";

                    textbox_ChartTick.Text = sTick;

                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    if (bPressStatus[(int)RecordItem.Page_Voltage_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);

                    // Exactly one of the four page flags must be true. Every control's visibility
                    // below is derived from these flags.
                    bPressStatus[(int)RecordItem.Page_Temperature] = bPressStatus[(int)RecordItem.Page_FanSpeed] = bPressStatus[(int)RecordItem.Page_Recorder] = false;
                    bPressStatus[(int)RecordItem.Page_Voltage] = true;
                    //combobox_slot setup.
                    if (m_lastPnts[0] == 60)
                        combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[0] == 180)
                        combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[0] == 300)
                        combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[0] == 600)
                        combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[0] == 900)
                        combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[0] == 1200)
                        combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[0] == 1500)
                        combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[0] == 1800)
                        combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[0] == 3600)
                        combo_time.SelectedIndex = 8;
                    // Moving the window here keeps the live chart at the stored position of this
                    // page when switching back to it.
                    SetPointslocate(iCurrentX[0], m_cnt[0], smart_chart);
                    break;
                case RecordItem.Page_FanSpeed:
                    for (int p = 10; p >= 1; p--)
                    {
                        dValue = Convert.ToDouble(300 * 4) * p;
                        sTick += dValue.ToString() + "\n";
                    }
                    sTick += "(rpm)";

                    textbox_ChartTick.Text = sTick;

                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    if (bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);

                    bPressStatus[(int)RecordItem.Page_Temperature] = bPressStatus[(int)RecordItem.Page_Voltage] = bPressStatus[(int)RecordItem.Page_Recorder] = false;
                    bPressStatus[(int)RecordItem.Page_FanSpeed] = true;
                    //combobox_slot setup.
                    if (m_lastPnts[1] == 60)
                        combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[1] == 180)
                        combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[1] == 300)
                        combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[1] == 600)
                        combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[1] == 900)
                        combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[1] == 1200)
                        combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[1] == 1500)
                        combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[1] == 1800)
                        combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[1] == 3600)
                        combo_time.SelectedIndex = 8;
                    SetPointslocate(iCurrentX[1], m_cnt[1], smart_chart);
                    break;
                case RecordItem.Page_Temperature:
                    for (int p = 10; p >= 1; p--)
                    {
                        dValue = Convert.ToDouble(12) * p;
                        sTick += dValue.ToString() + "\n";
                    }
                    char degree = '°';
                    sTick += "(" + degree + "C)";
                    textbox_ChartTick.Text = sTick;

                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Down);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Default);
                    if (bPressStatus[(int)RecordItem.Page_Temperature_Play])
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);

                    bPressStatus[(int)RecordItem.Page_FanSpeed] = bPressStatus[(int)RecordItem.Page_Voltage] = bPressStatus[(int)RecordItem.Page_Recorder] = false;
                    bPressStatus[(int)RecordItem.Page_Temperature] = true;
                    //combobox_slot setup.
                    if (m_lastPnts[2] == 60)
                        combo_time.SelectedIndex = 0;
                    else if (m_lastPnts[2] == 180)
                        combo_time.SelectedIndex = 1;
                    else if (m_lastPnts[2] == 300)
                        combo_time.SelectedIndex = 2;
                    else if (m_lastPnts[2] == 600)
                        combo_time.SelectedIndex = 3;
                    else if (m_lastPnts[2] == 900)
                        combo_time.SelectedIndex = 4;
                    else if (m_lastPnts[2] == 1200)
                        combo_time.SelectedIndex = 5;
                    else if (m_lastPnts[2] == 1500)
                        combo_time.SelectedIndex = 6;
                    else if (m_lastPnts[2] == 1800)
                        combo_time.SelectedIndex = 7;
                    else if (m_lastPnts[2] == 3600)
                        combo_time.SelectedIndex = 8;
                    SetPointslocate(iCurrentX[2], m_cnt[2], smart_chart);
                    break;
                // The recorder page takes its labels from the category box rather than from the
                // page itself.
                case RecordItem.Page_Recorder:
                    //classification.
                    if (combo_classification.SelectedIndex == 0)
                    {
                        for (int p = 10; p >= 1; p--)
                        {
                            dValue = Convert.ToDouble(1.400) * p;
                            sTick += dValue.ToString("F1") + "\n";
                        }
                        sTick += "(V)";
                    }
                    else if (combo_classification.SelectedIndex == 1)
                    {
                        for (int p = 10; p >= 1; p--)
                        {
                            dValue = Convert.ToDouble(300 * 4) * p;
                            sTick += dValue.ToString() + "\n";
                        }
                        sTick += "(rpm)";
                    }

                    else if (combo_classification.SelectedIndex == 2)
                    {
                        for (int p = 10; p >= 1; p--)
                        {
                            dValue = Convert.ToDouble(12) * p;
                            sTick += dValue.ToString() + "\n";
                        }
                        char degree1 = '°';
                        sTick += "(" + degree1 + "C)";
                    }
                    textbox_ChartTick.Text = sTick;
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Default);
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Down);
                    bPressStatus[(int)RecordItem.Page_Recorder] = true;
                    bPressStatus[(int)RecordItem.Page_Voltage] = bPressStatus[(int)RecordItem.Page_FanSpeed] = bPressStatus[(int)RecordItem.Page_Temperature] = false;
                    break;
            }
            // The label column sits lower on the recorder page, presumably to clear the extra
            // controls above the chart there.
            if (bPressStatus[(int)RecordItem.Page_Recorder])
                Canvas.SetTop(textbox_ChartTick, 152);
            else
                Canvas.SetTop(textbox_ChartTick, 116);

            canvas_record.Visibility = bPressStatus[(int)RecordItem.Page_Recorder] ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            Btn_Apply.Visibility = bPressStatus[(int)RecordItem.Page_Recorder] ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            Btn_Stop.Visibility = bPressStatus[(int)RecordItem.Page_Recorder] ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;

            tick_3v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_5v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_12v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_vcore.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_3v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_5v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_12v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_vcore.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_3v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_5v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_12v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_vcore.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_3v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_5v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_12v.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_vcore.Visibility = bPressStatus[(int)RecordItem.Page_Voltage] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            tick_cpufan.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_cpufan2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_sys1.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_sys2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_sys3.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_sys4.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_sys5.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_cpufan.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_cpufan2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_sys1.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_sys2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_sys3.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_sys4.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_sys5.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_cpufan.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_cpufan2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_sys1.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_sys2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_sys3.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_sys4.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_sys5.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_cpufan.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_cpufan2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_sys1.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_sys2.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_sys3.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_sys4.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_sys5.Visibility = bPressStatus[(int)RecordItem.Page_FanSpeed] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;


            tick_cputem.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            tick_systemp.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_cputem.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            rect_systemp.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_cputem.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            title_systemp.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_cputem.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            current_systemp.Visibility = bPressStatus[(int)RecordItem.Page_Temperature] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            // The live chart holds all thirteen lines. Only the lines of the current page are
            // shown, and each one only if its tick is set.
            if (bPressStatus[(int)RecordItem.Page_Voltage])
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_3v).Visibility = bPressStatus[(int)RecordItem._3V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_5v).Visibility = bPressStatus[(int)RecordItem._5V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_12v).Visibility = bPressStatus[(int)RecordItem._12V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_vcore).Visibility = bPressStatus[(int)RecordItem.Vcore] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_3v).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_5v).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_12v).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_vcore).Visibility = System.Windows.Visibility.Hidden;
            }
            if (bPressStatus[(int)RecordItem.Page_FanSpeed])
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan).Visibility = bPressStatus[(int)RecordItem.CPUFan] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan2).Visibility = bPressStatus[(int)RecordItem.CPUFan2] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys1).Visibility = bPressStatus[(int)RecordItem.SysFan1] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys2).Visibility = bPressStatus[(int)RecordItem.SysFan2] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys3).Visibility = bPressStatus[(int)RecordItem.SysFan3] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys4).Visibility = bPressStatus[(int)RecordItem.SysFan4] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys5).Visibility = bPressStatus[(int)RecordItem.SysFan5] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan2).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys1).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys2).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys3).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys4).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys5).Visibility = System.Windows.Visibility.Hidden;
            }
            if (bPressStatus[(int)RecordItem.Page_Temperature])
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cputemp).Visibility = bPressStatus[(int)RecordItem.CPUTemp] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_systemp).Visibility = bPressStatus[(int)RecordItem.SYSTemp] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cputemp).Visibility = System.Windows.Visibility.Hidden;
                smart_chart.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_systemp).Visibility = System.Windows.Visibility.Hidden;
            }

            //History page
            canvas_history.Visibility = bPressStatus[(int)RecordItem.Page_Recorder] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;

            //History page Tick
            tick_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            tick_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            tick_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            tick_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

            tick_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            tick_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

            tick_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
            tick_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

            rect_history_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            rect_history_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            rect_history_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            rect_history_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

            rect_history_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            rect_history_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

            rect_history_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
            rect_history_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

            history_title_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_title_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_title_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_title_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

            history_title_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_title_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

            history_title_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
            history_title_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

            history_current_3v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_current_5v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_current_12v.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;
            history_current_vcore.Visibility = (combo_classification.SelectedIndex == 0) ? Visibility.Visible : Visibility.Hidden;

            history_current_cpufan.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_cpufan2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_sys1.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_sys2.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_sys3.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_sys4.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;
            history_current_sys5.Visibility = (combo_classification.SelectedIndex == 1) ? Visibility.Visible : Visibility.Hidden;

            history_current_cputem.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;
            history_current_systemp.Visibility = (combo_classification.SelectedIndex == 2) ? Visibility.Visible : Visibility.Hidden;

            // Same rule as the category handler: a line is drawn only if it is in the chosen group
            // and its tick is set.
            if (combo_classification.SelectedIndex == 0)
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_3v).Visibility = bPressStatus[(int)RecordItem.history_3V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_5v).Visibility = bPressStatus[(int)RecordItem.history_5V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_12v).Visibility = bPressStatus[(int)RecordItem.history_12V] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_vcore).Visibility = bPressStatus[(int)RecordItem.history_Vcore] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_3v).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_5v).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_12v).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_vcore).Visibility = System.Windows.Visibility.Hidden;
            }
            if (combo_classification.SelectedIndex == 1)
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan).Visibility = bPressStatus[(int)RecordItem.history_CPUFan] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan2).Visibility = bPressStatus[(int)RecordItem.history_CPUFan2] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys1).Visibility = bPressStatus[(int)RecordItem.history_SysFan1] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys2).Visibility = bPressStatus[(int)RecordItem.history_SysFan2] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys3).Visibility = bPressStatus[(int)RecordItem.history_SysFan3] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys4).Visibility = bPressStatus[(int)RecordItem.history_SysFan4] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys5).Visibility = bPressStatus[(int)RecordItem.history_SysFan5] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cpufan2).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys1).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys2).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys3).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys4).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_sys5).Visibility = System.Windows.Visibility.Hidden;
            }
            if (combo_classification.SelectedIndex == 2)
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cputemp).Visibility = bPressStatus[(int)RecordItem.history_CPUTemp] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_systemp).Visibility = bPressStatus[(int)RecordItem.history_SYSTemp] ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
            else
            {
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_cputemp).Visibility = System.Windows.Visibility.Hidden;
                chart_record.Children.OfType<LineGraph>().ElementAt((int)ChartLineSequence.line_systemp).Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Builds one legend row: tick image, colour square, name label and value label. All
        /// offsets are from ileft and itop: square +32, name +43, value +105. When bHave is false,
        /// the tick uses the disabled image and the name is gray. The same mouse handlers serve
        /// every tick, and they tell ticks apart by sTag.
        /// </summary>
        private void CreateTickImageAndTitle(Canvas canvas, Image image, Rectangle rect, System.Windows.Media.Brush color, Label label_title, ref Label label_value, String sStitle, String sTag, int ileft, int itop, bool bHave = true)
        {
            // Pack URIs are built from sPath, so the images must be compiled into the assembly as
            // resources under that folder.
            if (bHave)
                image.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
            else
                image.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_disable.png"));
            image.Width = 21;
            image.Height = 21;
            image.Tag = sTag;
            Canvas.SetLeft(image, ileft);
            Canvas.SetTop(image, itop);
            canvas.Children.Add(image);
            image.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(UIBtn_MouseUp);
            image.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(UIBtn_MouseDown);
            image.MouseEnter += new System.Windows.Input.MouseEventHandler(UIBtn_MouseEnter);
            image.MouseLeave += new System.Windows.Input.MouseEventHandler(UIBtn_MouseLeave);

            rect.Width = 6;
            rect.Height = 6;
            rect.Fill = color;
            Canvas.SetLeft(rect, ileft + 32);
            Canvas.SetTop(rect, itop + 7);
            canvas.Children.Add(rect);

            if (bHave)
                label_title.Foreground = System.Windows.Media.Brushes.White;
            else
                label_title.Foreground = System.Windows.Media.Brushes.Gray;
            label_title.Width = 60;
            label_title.Height = 25;
            label_title.FontSize = 13;

            label_title.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_title.FontFamily = new System.Windows.Media.FontFamily("Calibri");

            label_title.Content = sStitle;
            Canvas.SetLeft(label_title, ileft + 43);
            Canvas.SetTop(label_title, itop - 2);
            canvas.Children.Add(label_title);

            label_value.Width = 65;
            label_value.Height = 25;
            label_value.FontSize = 13;
            label_value.Foreground = System.Windows.Media.Brushes.Gray;

            label_value.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_value.FontFamily = new System.Windows.Media.FontFamily("Calibri");

            // The value label starts empty; it is filled by the cursor handlers when a point is
            // hovered.
            label_value.Content = "";
            Canvas.SetLeft(label_value, ileft + 105);
            Canvas.SetTop(label_value, itop);
            canvas.Children.Add(label_value);
        }

        /// <summary>
        /// Lines are found by their order among the chart's LineGraph children. iLineIndex must
        /// follow ChartLineSequence, and recorditem must be a RecordItem index into bPressStatus.
        /// With bShow false the line is hidden whatever its tick state.
        /// </summary>
        private void SetChartLineVisibility(ChartPlotter chart, int iLineIndex, int recorditem, bool bShow = true)
        {
            if (bShow)
                chart.Children.OfType<LineGraph>().ElementAt(iLineIndex).Visibility = (bPressStatus[recorditem]) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            else
                chart.Children.OfType<LineGraph>().ElementAt(iLineIndex).Visibility = System.Windows.Visibility.Hidden;
        }
        /// <summary>
        /// Sets the lines at LineGraph positions 0 to 11 to one state. The line at position 12 is
        /// not changed by this loop.
        /// </summary>
        private void SetChartLineVisibility(ChartPlotter chart, bool showAll)
        {
            for (int p = 0; p < 12; p++)
            {
                chart.Children.OfType<LineGraph>().ElementAt(p).Visibility = showAll ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// The style is chosen by board type; for other types the item keeps the default ComboBox
        /// item style.
        /// </summary>
        ComboBoxItem Create_ComboBoxItem(String sContent)
        {
            ComboBoxItem item = new ComboBoxItem();
            switch (MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Gaming_MPower:
                    item.Style = Application.Current.FindResource("ComboBoxItem_MPower") as Style;
                    break;
                case SPECIAL_MB_TYPE.Gaming_Series:
                    item.Style = Application.Current.FindResource("ComboBoxItem_GamingSeries") as Style;
                    break;
                default:
                    break;
            }
            item.Content = sContent;
            return item;
        }

        private void SaveChartDataToDataBase()
        {
            SQLiteCommand connCommand = new SQLiteCommand(Connection);
            String sEndTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // The record name is the current time as a Windows file time. Two saves in the same
            // tick would get the same name.
            String sRecordName = System.DateTime.Now.ToFileTime().ToString();

            connCommand.Parameters.AddWithValue("@RecordName", sRecordName);
            // The total for the whole session is taken from the 3V series. The other series are
            // expected to hold the same number of points.
            connCommand.Parameters.AddWithValue("@TotalCount", history_3v.Count.ToString());
            // If recording never set a start time, an empty StartTime is stored. The recorder box
            // skips such a row when loading, because its text is empty.
            connCommand.Parameters.AddWithValue("@StartTime", sHistoryStartTime ?? "");
            connCommand.Parameters.AddWithValue("@EndTime", sEndTime);
            connCommand.CommandText = "insert into combobox_record values(null, @RecordName, @TotalCount, @StartTime, @EndTime, '0');";

            AppendHistoryInsert(connCommand, "voltage_3v", history_3v, bPressStatus[(int)RecordItem.history_3V]);
            AppendHistoryInsert(connCommand, "voltage_5v", history_5v, bPressStatus[(int)RecordItem.history_5V]);
            AppendHistoryInsert(connCommand, "voltage_12v", history_12v, bPressStatus[(int)RecordItem.history_12V]);
            AppendHistoryInsert(connCommand, "voltage_vcore", history_vcore, bPressStatus[(int)RecordItem.history_Vcore]);
            AppendHistoryInsert(connCommand, "cpufan", history_cpufan, bPressStatus[(int)RecordItem.history_CPUFan]);
            AppendHistoryInsert(connCommand, "cpufan2", history_cpufan2, bPressStatus[(int)RecordItem.history_CPUFan2]);
            AppendHistoryInsert(connCommand, "sys1", history_sys1, bPressStatus[(int)RecordItem.history_SysFan1]);
            AppendHistoryInsert(connCommand, "sys2", history_sys2, bPressStatus[(int)RecordItem.history_SysFan2]);
            AppendHistoryInsert(connCommand, "sys3", history_sys3, bPressStatus[(int)RecordItem.history_SysFan3]);
            AppendHistoryInsert(connCommand, "sys4", history_sys4, bPressStatus[(int)RecordItem.history_SysFan4]);
            AppendHistoryInsert(connCommand, "sys5", history_sys5, bPressStatus[(int)RecordItem.history_SysFan5]);
            AppendHistoryInsert(connCommand, "cpu_temperature", history_cputemp, bPressStatus[(int)RecordItem.history_CPUTemp]);
            AppendHistoryInsert(connCommand, "sys_temperature", history_systemp, bPressStatus[(int)RecordItem.history_SYSTemp]);

            // Every statement runs in one ExecuteNonQuery call. A failure partway can leave some
            // tables written and not others.
            connCommand.ExecuteNonQuery();

            // Cleared so the next session must set its own start time.
            sHistoryStartTime = "";
        }
        /// <summary>
        /// Refills the recorder box with the start times of sessions not marked deleted. The blank
        /// item at index 0 stands for "no session".
        /// </summary>
        private void LoadDataBaseToComboBox(Boolean bFirst)
        {
            SQLiteCommand connCommand = new SQLiteCommand(Connection);
            connCommand.Connection = Connection;
            connCommand.CommandText = "select StartTime from combobox_record where Deleted = '0'";

            combo_Recorder.Items.Clear();
            combo_Recorder.Items.Add(Create_ComboBoxItem(""));
            int index = 0;
            using (SQLiteDataReader connReader = connCommand.ExecuteReader())
            {
                while (connReader.Read())
                {
                    combo_Recorder.Items.Add(Create_ComboBoxItem(connReader.GetValue(0).ToString()));
                    index++;
                }
            }

            // On first load the blank entry is chosen. Otherwise the last item, which is the last
            // row returned, is selected, so for example after a save with 3 rows, index 3 is
            // chosen. Changing the selection fires the SelectionChanged handler.
            if (bFirst)
                combo_Recorder.SelectedIndex = 0;
            else
                combo_Recorder.SelectedIndex = index;
        }

        /// <summary>
        /// Updates the "current / total" label and moves the recorder chart to the given page. Page
        /// p covers points (p-1)*n up to p*n, with n = m_lastPnts[3].
        /// </summary>
        private void SetLeftAndRightButttonStatus(int iTotalPage, int iCurrentPage)
        {
            Label_HistoryPage.Content = iCurrentPage + " / " + iTotalPage;
            SetPointslocate((iCurrentPage - 1) * m_lastPnts[3], (m_lastPnts[3] * iCurrentPage), chart_record);
        }

        /// <summary>
        /// Returns the TotalCount stored for the selected session. The result is 0 when nothing is
        /// selected or the blank item is chosen. If more than one row has the same StartTime, the
        /// last one read wins.
        /// </summary>
        private int getHistoryCountNumber()
        {
            int iCount = 0;
            SQLiteCommand connCommand = new SQLiteCommand(Connection);
            connCommand.Connection = Connection;

            if (combo_Recorder.SelectedItem == null)
                return 0;
            String sStartTime = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
            if (String.IsNullOrEmpty(sStartTime))
                return 0;
            connCommand.CommandText = "select TotalCount from combobox_record where Deleted = '0' and StartTime=@StartTime";
            connCommand.Parameters.AddWithValue("@StartTime", sStartTime);

            using (SQLiteDataReader connReader = connCommand.ExecuteReader())
            {
                while (connReader.Read())
                {
                    iCount = connReader.GetInt32(0);
                }
            }
            return iCount;
        }

        /// <summary>
        /// Loads one stored series for the selected session into list_array and enum_data, and
        /// returns in bShow whether it was ticked when saved. The table name is built into the SQL
        /// text and comes only from the fixed names in the recorder handler.
        /// </summary>
        private void LoadHistoryDataToChart(String sTableName, ref List<Point> list_array, ref EnumerableDataSource<Point> enum_data, ref bool bShow)
        {

            SQLiteCommand connCommand = new SQLiteCommand(Connection);
            connCommand.Connection = Connection;
            // With no session selected, the method returns before bShow is assigned, so the
            // caller's bShow keeps its old value.
            if (combo_Recorder.SelectedItem == null)
                return;
            String sStartTime = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
            if (String.IsNullOrEmpty(sStartTime))
                return;
            connCommand.CommandText = "select TotalCount, X_Position, Y_Position, CheckedToShow from " + sTableName + " where Deleted = '0' and StartTime=@StartTime";
            connCommand.Parameters.AddWithValue("@StartTime", sStartTime);
            int total_count = 0;
            Object CheckedToshow = null, X_Position = null, Y_Position = null;
            using (SQLiteDataReader connReader = connCommand.ExecuteReader())
            {
                // If several rows match, the last one read is used.
                while (connReader.Read())
                {
                    total_count = connReader.GetInt32(0);
                    X_Position = connReader.GetString(1);
                    Y_Position = connReader.GetString(2);
                    CheckedToshow = connReader.GetBoolean(3);
                }
            }
            // If no row matched, CheckedToshow stays null and Convert.ToBoolean(null) gives false.
            // The positions stay null and the count stays 0 before they are handed to
            // ConvertDBStringToPoint.
            bShow = Convert.ToBoolean(CheckedToshow);
            ConvertDBStringToPoint(ref list_array, ref enum_data, (int)Convert.ToDouble(total_count), X_Position, Y_Position);
        }

        /// <summary>
        /// Deletes every row of the selected session, matched by StartTime, from the index table
        /// and all thirteen sensor tables, then runs VACUUM to shrink the file. Sessions that share
        /// a start time are deleted together.
        /// </summary>
        private void DeleteRecordData()
        {
            if (combo_Recorder.Items.Count > 0)
            {
                SQLiteCommand connCommand = new SQLiteCommand(Connection);
                connCommand.Connection = Connection;
                // This assumes the selected item is a ComboBoxItem. With the blank item selected,
                // the text is empty and rows with an empty StartTime are deleted.
                String sStartTime = ((ComboBoxItem)combo_Recorder.SelectedItem).Content.ToString();
                connCommand.Parameters.AddWithValue("@StartTime", sStartTime);

                connCommand.CommandText = "delete from combobox_record where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from voltage_3v where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from voltage_5v where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from voltage_12v where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from voltage_vcore where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from cpufan where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from cpufan2 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys1 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys2 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys3 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys4 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys5 where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from cpu_temperature where StartTime = @StartTime;";
                connCommand.CommandText = connCommand.CommandText + "delete from sys_temperature where StartTime = @StartTime;";
                // VACUUM runs last in the same batch, so it only runs if every delete before it
                // succeeded.
                connCommand.CommandText = connCommand.CommandText + "Vacuum;";

                // Errors are swallowed, so the caller cannot tell whether the delete happened. A
                // failure partway leaves some tables deleted and others not.
                try
                {
                    connCommand.ExecuteNonQuery();
                }
                catch (InvalidCastException) { }
                catch (SQLiteException) { }
                catch (IOException) { }
                catch (InvalidOperationException) { }
            }
        }

        /// <summary>
        /// Mouse-up only redraws button images to match the current state. Tab labels are Labels
        /// and every other control is an Image, and the controls are told apart by their Tag
        /// strings.
        /// </summary>
        private void UIBtn_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            int index = 0;

            Image src = sender as Image;
            Label src1 = sender as Label;
            if (src1 != null)
            {
                if (((String)src1.Tag) == "L_Voltage" || ((String)src1.Tag) == "L_FanSpeed" || ((String)src1.Tag) == "L_Temperature" || ((String)src1.Tag) == "L_Recorder")
                    ShowDirectRecordPage(directRecordPage);
            }
            else if (((String)src.Tag) == "Record")
            {
                // The Record button reacts only when no stored session is open.
                if (combo_Recorder.SelectedIndex != 0)
                    return;
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    SetUIBtnStatus(sender, (int)Item.Record_set, (int)Status.Default);
                }
                else
                    SetUIBtnStatus(sender, (int)Item.Record_set, (int)Status.Down);
            }
            else if (((String)src.Tag) == "Delete")
            {
                // While recording, Delete is left as drawn.
                if (bPressStatus[(int)RecordItem.Recorder])
                {
                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Disable);
                    else
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Default);
                }
            }
            else if (((String)src.Tag) == "CloseRecord")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {
                }
                else
                    SetUIBtnStatus(sender, (int)Item.Close_Record, (int)Status.Default);
            }
            else if (((String)src.Tag) == "Play")
            {
                if (directRecordPage == RecordItem.Page_Voltage)
                {
                    if (bPressStatus[(int)RecordItem.Page_Voltage_Play])
                    {
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    }
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                }
                else if (directRecordPage == RecordItem.Page_FanSpeed)
                {
                    if (bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                    {
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    }
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                }
                else if (directRecordPage == RecordItem.Page_Temperature)
                {
                    if (bPressStatus[(int)RecordItem.Page_Temperature_Play])
                    {
                        SetUIBtnStatus(Btn_Apply, (int)Item.Control, (int)Status.Down);
                    }
                    else
                        SetUIBtnStatus(Btn_Apply, (int)Item.Play, (int)Status.Default);
                }

            }
            else if (((String)src.Tag) == "Left")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                    else
                    {
                        // Left is enabled only when there is more than one page and the current
                        // page is past the first.
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                        }
                        else if (iTotalPage > 1)
                        {
                            if (iCurrentPage == 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                            }
                            else if (iCurrentPage > 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Default);
                            }
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Right")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                    else
                    {
                        // Right is disabled on the last page. In that case Left is enabled if
                        // there are earlier pages.
                        if (iCurrentPage == 1 && iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Disable);
                        }
                        else if (iCurrentPage == iTotalPage)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Default);
                        }
                        else if (iCurrentPage > iTotalPage)
                        {
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Disable);
                        }
                        else if (iCurrentPage < iTotalPage)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Default);
                            SetUIBtnStatus(Btn_Left, (int)Item.Page_Left, (int)Status.Default);
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Stop")
                SetUIBtnStatus(Btn_Stop, (int)Item.Stop, (int)Status.Default);
            else if (((String)src.Tag) == "Close")
            {
                // An active recording is saved before the connection is closed.
                // SaveChartDataToDataBase needs the open connection, so this order must stay.
                if (bPressStatus[(int)RecordItem.Recorder])
                {
                    SaveChartDataToDataBase();
                }
                SetUIBtnStatus(sender, (int)Item.Close, (int)Status.Default);
                this.Connection.Close();
                this.Close();
            }
            else if (((String)src.Tag) == "3V")
            {
                index = bPressStatus[(int)RecordItem._3V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "5V")
            {
                index = bPressStatus[(int)RecordItem._5V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "12V")
            {
                index = bPressStatus[(int)RecordItem._12V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "VCore")
            {
                index = bPressStatus[(int)RecordItem.Vcore] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "CPUFan")
            {
                index = bPressStatus[(int)RecordItem.CPUFan] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "CPUFan2")
            {
                // An absent sensor, reported as an empty string, keeps its tick image unchanged.
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.CPUFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys1")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan1] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys3")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan3] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys4")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan4] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys5")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan5] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "CPUTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.CPUTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "SYSTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SYSTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_3V")
            {
                index = bPressStatus[(int)RecordItem.history_3V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_5V")
            {
                index = bPressStatus[(int)RecordItem.history_5V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_12V")
            {
                index = bPressStatus[(int)RecordItem.history_12V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_VCore")
            {
                index = bPressStatus[(int)RecordItem.history_Vcore] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_CPUFan")
            {
                index = bPressStatus[(int)RecordItem.history_CPUFan] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_CPUFan2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_CPUFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_Sys1")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan1] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_Sys2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_Sys3")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan3] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_Sys4")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan4] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_Sys5")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan5] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_CPUTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_CPUTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_SYSTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SYSTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
        }

        /// <summary>
        /// Hover images. Buttons that cannot act in the current state get the disabled image
        /// instead of the hover image.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image src = sender as Image;
            Label src1 = sender as Label;
            if (src1 != null)
            {
                if (((String)src1.Tag) == "L_Voltage")
                {
                    SetUIBtnStatus(I_Voltage, (int)Item.Tag, (int)Status.Over);
                }
                else if (((String)src1.Tag) == "L_FanSpeed")
                {
                    SetUIBtnStatus(I_FanSpeed, (int)Item.Tag, (int)Status.Over);
                }
                else if (((String)src1.Tag) == "L_Temperature")
                {
                    SetUIBtnStatus(I_Temperature, (int)Item.Tag, (int)Status.Over);
                }
                else if (((String)src1.Tag) == "L_Recorder")
                    SetUIBtnStatus(I_Recorder, (int)Item.Tag, (int)Status.Over);
            }
            else if (((String)src.Tag) == "Record")
            {
                if (combo_Recorder.SelectedIndex != 0)
                    return;
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    SetUIBtnStatus(Btn_Record, (int)Item.Record_set, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "CloseRecord")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                    SetUIBtnStatus(sender, (int)Item.Close_Record, (int)Status.Over);
                else
                    SetUIBtnStatus(sender, (int)Item.Close_Record, (int)Status.Disable);
            }
            else if (((String)src.Tag) == "Delete")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Disable);
                    else
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Over);
                }
                else
                    SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Disable);
            }
            else if (((String)src.Tag) == "Left")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                    else
                    {
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                        }
                        else if (iTotalPage > 1)
                        {
                            if (iCurrentPage == 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                            }
                            else if (iCurrentPage > 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Over);
                            }
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Right")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                    else
                    {
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                        }
                        else if (iTotalPage > 1)
                        {
                            if (iCurrentPage == iTotalPage)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                            }
                            else
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Over);
                            }
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Play")
            {
                if (directRecordPage == RecordItem.Page_Voltage)
                {
                    if (!bPressStatus[(int)RecordItem.Page_Voltage_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Over);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }
                else if(bPressStatus[(int)RecordItem.Page_FanSpeed])
                {
                    if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Over);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }
                else if (directRecordPage == RecordItem.Page_Temperature)
                {
                    if (!bPressStatus[(int)RecordItem.Page_Temperature_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Over);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }

            }
            else if (((String)src.Tag) == "Stop")
            {
                SetUIBtnStatus(sender, (int)Item.Stop, (int)Status.Over);
            }
            else if (((String)src.Tag) == "Close")
            {
                SetUIBtnStatus(sender, (int)Item.Close, (int)Status.Over);
            }
            else if (((String)src.Tag) == "3V" || ((String)src.Tag) == "5V" || ((String)src.Tag) == "12V" || ((String)src.Tag) == "VCore")
            {
                // A live tick does not show hover while its page is playing.
                if (!bPressStatus[(int)RecordItem.Page_Voltage_Play])
                {
                    SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "CPUFan")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                    SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
            }
            else if (((String)src.Tag) == "CPUFan2")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "Sys1")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "Sys2")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "Sys3")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "Sys4")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "Sys5")
            {
                if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "CPUTemp")
            {
                if (!bPressStatus[(int)RecordItem.Page_Temperature_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "SYSTemp")
            {
                if (!bPressStatus[(int)RecordItem.Page_Temperature_Play])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_3V" || ((String)src.Tag) == "history_5V" || ((String)src.Tag) == "history_12V" || ((String)src.Tag) == "history_VCore")
            {
                // History ticks do not show hover while recording.
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_CPUFan")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                    SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
            }
            else if (((String)src.Tag) == "history_CPUFan2")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "history_Sys1")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "history_Sys2")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                    }
            }
            else if (((String)src.Tag) == "history_Sys3")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_Sys4")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_Sys5")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_CPUTemp")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
            else if (((String)src.Tag) == "history_SYSTemp")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                {
                    if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                        SetUIBtnStatus(sender, (int)Item.Tick, (int)Status.Over);
                }
            }
        }

        /// <summary>
        /// Restores each image to the state it had before the hover: pressed, default or disabled,
        /// taken from the same flags as mouse-up.
        /// </summary>
        private void UIBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            int index = 0;
            Image src = sender as Image;
            Label src1 = sender as Label;
            if (src1 != null)
            {
                if (((String)src1.Tag) == "L_Voltage" || ((String)src1.Tag) == "L_FanSpeed" || ((String)src1.Tag) == "L_Temperature" || ((String)src1.Tag) == "L_Recorder")
                    Set_TagItem();
            }
            else if (((String)src.Tag) == "Record")
            {
                if (combo_Recorder.SelectedIndex != 0)
                    return;
                if (!bPressStatus[(int)RecordItem.Recorder])
                    SetUIBtnStatus(sender, (int)Item.Record_set, (int)Status.Default);
            }
            else if (((String)src.Tag) == "Delete")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                    SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Disable);
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Disable);
                    else
                        SetUIBtnStatus(sender, (int)Item.Delete, (int)Status.Default);
                }
            }
            else if (((String)src.Tag) == "CloseRecord")
            {
                if (!bPressStatus[(int)RecordItem.Recorder])
                    SetUIBtnStatus(sender, (int)Item.Close_Record, (int)Status.Default);
                else
                    SetUIBtnStatus(sender, (int)Item.Close_Record, (int)Status.Disable);
            }
            else if (((String)src.Tag) == "Left")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                    else
                    {
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                        }
                        else if (iTotalPage > 1)
                        {
                            if (iCurrentPage == 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Disable);
                            }
                            else if (iCurrentPage > 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Left, (int)Status.Default);
                            }
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Right")
            {
                if (bPressStatus[(int)RecordItem.Recorder])
                {

                }
                else
                {
                    if (combo_Recorder.SelectedIndex == 0)
                        SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                    else
                    {
                        if (iTotalPage == 1)
                        {
                            SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                        }
                        else if (iTotalPage > 1)
                        {
                            // On a middle page Right returns to default. With iCurrentPage equal
                            // to 1 and more than one page, neither branch runs, so the image is
                            // left as it was.
                            if (iCurrentPage == iTotalPage)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Disable);
                            }
                            else if (iCurrentPage > 1)
                            {
                                SetUIBtnStatus(sender, (int)Item.Page_Right, (int)Status.Default);
                            }
                        }
                    }
                }
            }
            else if (((String)src.Tag) == "Play")
            {
                if (directRecordPage == RecordItem.Page_Voltage)
                {
                    if (!bPressStatus[(int)RecordItem.Page_Voltage_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Default);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }
                else if (directRecordPage == RecordItem.Page_FanSpeed)
                {
                    if (!bPressStatus[(int)RecordItem.Page_FanSpeed_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Default);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }
                else if (directRecordPage == RecordItem.Page_Temperature)
                {
                    if (!bPressStatus[(int)RecordItem.Page_Temperature_Play])
                        SetUIBtnStatus(sender, (int)Item.Play, (int)Status.Default);
                    else
                        SetUIBtnStatus(sender, (int)Item.Control, (int)Status.Down);
                }

            }
            else if (((String)src.Tag) == "Stop")
                SetUIBtnStatus(Btn_Stop, (int)Item.Stop, (int)Status.Default);
            else if (((String)src.Tag) == "Close")
            {
                SetUIBtnStatus(sender, (int)Item.Close, (int)Status.Default);
            }
            else if (((String)src.Tag) == "3V")
            {
                index = bPressStatus[(int)RecordItem._3V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "5V")
            {
                index = bPressStatus[(int)RecordItem._5V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "12V")
            {
                index = bPressStatus[(int)RecordItem._12V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "VCore")
            {
                index = bPressStatus[(int)RecordItem.Vcore] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "CPUFan")
            {
                index = bPressStatus[(int)RecordItem.CPUFan] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "CPUFan2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.CPUFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "Sys1")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan1] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "Sys2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "Sys3")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan3] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys4")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan4] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "Sys5")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SysFan5] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "CPUTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.CPUTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "SYSTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.SYSTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                }
            }
            else if (((String)src.Tag) == "history_3V")
            {
                index = bPressStatus[(int)RecordItem.history_3V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_5V")
            {
                index = bPressStatus[(int)RecordItem.history_5V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_12V")
            {
                index = bPressStatus[(int)RecordItem.history_12V] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_VCore")
            {
                index = bPressStatus[(int)RecordItem.history_Vcore] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_CPUFan")
            {
                index = bPressStatus[(int)RecordItem.history_CPUFan] ? (int)Status.Down : (int)Status.Default;
                SetUIBtnStatus(sender, (int)Item.Tick, index);
            }
            else if (((String)src.Tag) == "history_CPUFan2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPUFAN_OPT_1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_CPUFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_Sys1")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN1, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan1] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_Sys2")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN2, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan2] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_Sys3")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN3, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan3] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_Sys4")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN4, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan4] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_Sys5")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_FAN5, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SysFan5] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_CPUTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CPU_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_CPUTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
            else if (((String)src.Tag) == "history_SYSTemp")
            {
                if (sMB.SystemInfor((int)Mainboard.Sys_Infor.CHA_TEMP, 0) != "")
                {
                    index = bPressStatus[(int)RecordItem.history_SYSTemp] ? (int)Status.Down : (int)Status.Default;
                    SetUIBtnStatus(sender, (int)Item.Tick, index);
                    }
            }
        }

        /// <summary>
        /// Builds the image path as sPath + folder + "\" + name + "_" + state + extension. For
        /// example, Item.Tick with Status.Down loads Setting\tick_down.png. sender must be an
        /// Image. IsEnabled stays true for every state, even Disable, so a disabled-looking button
        /// still gets mouse events, and the handlers check the state themselves.
        /// </summary>
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {
            String sButton = "", sStatus = "", sType = "Information", sExtension = ".png";
            Image src = sender as Image;
            switch (iButton)
            {
                case (int)Item.Close:
                    sButton = "close";
                    break;
                case (int)Item.Tag:
                    sButton = "button";
                    sType = "Advanced";
                    break;
                case (int)Item.Tick:
                    sButton = "tick";
                    sType = "Setting";
                    // Play, pause and stop images are .bmp files; all the others are .png.
                    sExtension = ".png";
                    break;
                case (int)Item.Play:
                    sButton = "play";
                    sType = "Setting";
                    sExtension = ".bmp";
                    break;
                case (int)Item.Control:
                    sButton = "pauls";
                    sType = "Setting";
                    sExtension = ".bmp";
                    break;
                case (int)Item.Stop:
                    sButton = "stop";
                    sType = "Setting";
                    sExtension = ".bmp";
                    break;
                case (int)Item.Record_set:
                    sButton = "record";
                    sType = "Setting";
                    sExtension = ".png";
                    break;
                case (int)Item.Delete:
                    sButton = "clear";
                    sType = "Setting";
                    sExtension = ".png";
                    break;
                case (int)Item.Close_Record:
                    sButton = "home";
                    sType = "Setting";
                    sExtension = ".png";
                    break;
                case (int)Item.Page_Left:
                    sButton = "left";
                    sType = "Setting";
                    sExtension = ".png";
                    break;
                case (int)Item.Page_Right:
                    sButton = "right";
                    sType = "Setting";
                    sExtension = ".png";
                    break;

            }

            switch (iStatus)
            {
                case (int)Status.Default:
                    sStatus = "default";
                    src.IsEnabled = true;
                    break;
                case (int)Status.Over:
                    sStatus = "over";
                    src.IsEnabled = true;
                    break;
                case (int)Status.Down:
                    sStatus = "down";
                    src.IsEnabled = true;
                    break;
                case (int)Status.Disable:
                    sStatus = "disable";
                    src.IsEnabled = true;
                    break;
            }
            ImageSource sModeImage = new BitmapImage(new Uri("Pack://application:,,," + sPath + sType + "\\" + sButton + "_" + sStatus + sExtension));
            src.Source = sModeImage;
        }

        /// <summary>
        /// Lets the borderless window be dragged by any spot that does not handle the mouse itself.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

    }
}
