using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using System.Windows.Media.Animation;


namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window
    {
        #region : var define :

        /// <summary>
        /// Mainboard object handed to the constructor, which calls SystemInfor(n, 0) on it to set
        /// each row's display flag (a non-empty result means true, and for index 49 a result of "1"
        /// switches the Vcore title) and OC_HW_Item(n) for the fan and temperature row titles.
        /// Wherever a row makes both calls it uses the same n for each. The constructor mixes the
        /// parameter _MB and this field; after the assignment they refer to the same object.
        /// </summary>
        CommandCenter.MB.Mainboard sMB;
        /// <summary>
        /// Page shown when the constructor finishes. The field initializer and the constructor both
        /// set Page_Voltage before it is handed to ShowDirectRecordPage, which matches the Voltage
        /// tab being the one built with the button_down image and the Color_BtnUp brush.
        /// </summary>
        RecordItem directRecordPage = RecordItem.Page_Voltage;
        /// <summary>
        /// Seventy flags, of which the constructor touches only slots 1–28 for live rows and 39–66
        /// for history rows. A history slot is its live slot plus 38: cpufan2 is 6 and 44, wflow 15
        /// and 53, systemp10 28 and 66. Slots 1–5 and 39–43 are never set individually and stay
        /// true from the fill loops; slots 0, 29–38 and 67–69 keep the false they were allocated
        /// with. Adding or removing a series means moving both ranges, both loops and every per-row
        /// index together.
        /// </summary>
        bool[] bPressStatus = new bool[70];

        //Record
        Canvas canvas_record = new Canvas();
        /// <summary>
        /// The record canvas declared just above and this history canvas are both 656 by 416 and
        /// placed at (0, 0) on the XAML canvas, so they occupy the same area. The constructor
        /// leaves canvas_record Visible and canvas_history Hidden, and each chart, row, picker and
        /// page button is added to one or the other.
        /// </summary>
        Canvas canvas_history = new Canvas();
        /// <summary>
        /// Vertical cursor line for the live chart; cursorcoordinate2, a local in the constructor,
        /// does the same job for the history chart and is not kept in a field.
        /// </summary>
        CursorCoordinateGraph cursorcoordinate = new CursorCoordinateGraph();
        /// <summary>
        /// Live chart, 373 by 250, placed at (238, 123) on canvas_record. Its viewport is fixed at
        /// x 0–0.6 and y 0–1 with axes, mouse navigation and context menu removed, so any y value
        /// added to a data_ list must already be scaled into 0–1 to be seen.
        /// </summary>
        ChartPlotter smart_chart = new ChartPlotter();
        /// <summary>
        /// Point lists behind the live chart, one per series, 28 in all. Each gets a seed point at
        /// (-0.01, 0.1) and is wrapped by the enum_data_ source with the same suffix; the hover
        /// callbacks read points back through that source, so a series' list, source, graph,
        /// follower and labels must keep matching suffixes or a label will show another series'
        /// values.
        /// </summary>
        List<Point> data_3v = new List<Point>();
        List<Point> data_5v = new List<Point>();
        List<Point> data_12v = new List<Point>();
        List<Point> data_vcore = new List<Point>();
        List<Point> data_cpufan = new List<Point>();
        List<Point> data_cpufan2 = new List<Point>();
        List<Point> data_sys1 = new List<Point>();
        List<Point> data_sys2 = new List<Point>();
        List<Point> data_sys3 = new List<Point>();
        List<Point> data_sys4 = new List<Point>();
        List<Point> data_sys5 = new List<Point>();
        List<Point> data_sys6 = new List<Point>();
        List<Point> data_sys7 = new List<Point>();
        List<Point> data_sys8 = new List<Point>();
        List<Point> data_wflow = new List<Point>();
        List<Point> data_cputemp = new List<Point>();
        List<Point> data_cputemp2 = new List<Point>();
        List<Point> data_systemp = new List<Point>();
        List<Point> data_nbtemp = new List<Point>();
        List<Point> data_systemp2 = new List<Point>();
        List<Point> data_systemp3 = new List<Point>();
        List<Point> data_systemp4 = new List<Point>();
        List<Point> data_systemp5 = new List<Point>();
        List<Point> data_systemp6 = new List<Point>();
        List<Point> data_systemp7 = new List<Point>();
        List<Point> data_systemp8 = new List<Point>();
        List<Point> data_systemp9 = new List<Point>();
        List<Point> data_systemp10 = new List<Point>();
        /// <summary>
        /// Sources over the data_ lists, null until the constructor builds them with an identity
        /// x/y mapping. Each is passed to AddLineGraph and is also cast back to List&lt;Point&gt;
        /// inside its own series' hover callback.
        /// </summary>
        EnumerableDataSource<Point> enum_data_3v = null;
        EnumerableDataSource<Point> enum_data_5v = null;
        EnumerableDataSource<Point> enum_data_12v = null;
        EnumerableDataSource<Point> enum_data_vcore = null;
        EnumerableDataSource<Point> enum_data_cpufan = null;
        EnumerableDataSource<Point> enum_data_cpufan2 = null;
        EnumerableDataSource<Point> enum_data_sys1 = null;
        EnumerableDataSource<Point> enum_data_sys2 = null;
        EnumerableDataSource<Point> enum_data_sys3 = null;
        EnumerableDataSource<Point> enum_data_sys4 = null;
        EnumerableDataSource<Point> enum_data_sys5 = null;
        EnumerableDataSource<Point> enum_data_sys6 = null;
        EnumerableDataSource<Point> enum_data_sys7 = null;
        EnumerableDataSource<Point> enum_data_sys8 = null;
        EnumerableDataSource<Point> enum_data_wflow = null;
        EnumerableDataSource<Point> enum_data_cputemp = null;
        EnumerableDataSource<Point> enum_data_cputemp2 = null;
        EnumerableDataSource<Point> enum_data_systemp = null;
        EnumerableDataSource<Point> enum_data_nbtemp = null;
        EnumerableDataSource<Point> enum_data_systemp2 = null;
        EnumerableDataSource<Point> enum_data_systemp3 = null;
        EnumerableDataSource<Point> enum_data_systemp4 = null;
        EnumerableDataSource<Point> enum_data_systemp5 = null;
        EnumerableDataSource<Point> enum_data_systemp6 = null;
        EnumerableDataSource<Point> enum_data_systemp7 = null;
        EnumerableDataSource<Point> enum_data_systemp8 = null;
        EnumerableDataSource<Point> enum_data_systemp9 = null;
        EnumerableDataSource<Point> enum_data_systemp10 = null;
        //============================
        DataFollowChart dataFollowChart_3v = null;
        /// <summary>
        /// DataFollowChart per live series, the 3v one declared just above included. The hover
        /// callbacks read these fields each time they run rather than holding the object, so
        /// replacing a field after construction would make the old follower's callback consult the
        /// new follower's ClosestPointIndex.
        /// </summary>
        DataFollowChart dataFollowChart_5v = null;
        DataFollowChart dataFollowChart_12v = null;
        DataFollowChart dataFollowChart_vcore = null;
        DataFollowChart dataFollowChart_cpufan = null;
        DataFollowChart dataFollowChart_cpufan2 = null;
        DataFollowChart dataFollowChart_sys1 = null;
        DataFollowChart dataFollowChart_sys2 = null;
        DataFollowChart dataFollowChart_sys3 = null;
        DataFollowChart dataFollowChart_sys4 = null;
        DataFollowChart dataFollowChart_sys5 = null;
        DataFollowChart dataFollowChart_sys6 = null;
        DataFollowChart dataFollowChart_sys7 = null;
        DataFollowChart dataFollowChart_sys8 = null;
        DataFollowChart dataFollowChart_wflow = null;
        DataFollowChart dataFollowChart_cputemp = null;
        DataFollowChart dataFollowChart_cputemp2 = null;
        DataFollowChart dataFollowChart_systemp = null;
        DataFollowChart dataFollowChart_nbtemp = null;
        DataFollowChart dataFollowChart_systemp2 = null;
        DataFollowChart dataFollowChart_systemp3 = null;
        DataFollowChart dataFollowChart_systemp4 = null;
        DataFollowChart dataFollowChart_systemp5 = null;
        DataFollowChart dataFollowChart_systemp6 = null;
        DataFollowChart dataFollowChart_systemp7 = null;
        DataFollowChart dataFollowChart_systemp8 = null;
        DataFollowChart dataFollowChart_systemp9 = null;
        DataFollowChart dataFollowChart_systemp10 = null;


        //Record history
        ChartPlotter chart_record = new ChartPlotter();
        /// <summary>
        /// Point lists behind the history chart, one for one with the data_ lists and seeded with
        /// the same out-of-view point; the history hover callbacks read them through the
        /// enum_history_ sources.
        /// </summary>
        List<Point> history_3v = new List<Point>();
        List<Point> history_5v = new List<Point>();
        List<Point> history_12v = new List<Point>();
        List<Point> history_vcore = new List<Point>();
        List<Point> history_cpufan = new List<Point>();
        List<Point> history_cpufan2 = new List<Point>();
        List<Point> history_sys1 = new List<Point>();
        List<Point> history_sys2 = new List<Point>();
        List<Point> history_sys3 = new List<Point>();
        List<Point> history_sys4 = new List<Point>();
        List<Point> history_sys5 = new List<Point>();
        List<Point> history_sys6 = new List<Point>();
        List<Point> history_sys7 = new List<Point>();
        List<Point> history_sys8 = new List<Point>();
        List<Point> history_wflow = new List<Point>();
        List<Point> history_cputemp = new List<Point>();
        List<Point> history_cputemp2 = new List<Point>();
        List<Point> history_systemp = new List<Point>();
        List<Point> history_nbtemp = new List<Point>();
        List<Point> history_systemp2 = new List<Point>();
        List<Point> history_systemp3 = new List<Point>();
        List<Point> history_systemp4 = new List<Point>();
        List<Point> history_systemp5 = new List<Point>();
        List<Point> history_systemp6 = new List<Point>();
        List<Point> history_systemp7 = new List<Point>();
        List<Point> history_systemp8 = new List<Point>();
        List<Point> history_systemp9 = new List<Point>();
        List<Point> history_systemp10 = new List<Point>();
        /// <summary>
        /// Sources over the history_ lists, built in the constructor with an identity mapping and
        /// plotted on chart_record with the same Pen objects as the live series.
        /// </summary>
        EnumerableDataSource<Point> enum_history_3v = null;
        EnumerableDataSource<Point> enum_history_5v = null;
        EnumerableDataSource<Point> enum_history_12v = null;
        EnumerableDataSource<Point> enum_history_vcore = null;
        EnumerableDataSource<Point> enum_history_cpufan = null;
        EnumerableDataSource<Point> enum_history_cpufan2 = null;
        EnumerableDataSource<Point> enum_history_sys1 = null;
        EnumerableDataSource<Point> enum_history_sys2 = null;
        EnumerableDataSource<Point> enum_history_sys3 = null;
        EnumerableDataSource<Point> enum_history_sys4 = null;
        EnumerableDataSource<Point> enum_history_sys5 = null;
        EnumerableDataSource<Point> enum_history_sys6 = null;
        EnumerableDataSource<Point> enum_history_sys7 = null;
        EnumerableDataSource<Point> enum_history_sys8 = null;
        EnumerableDataSource<Point> enum_history_wflow = null;
        EnumerableDataSource<Point> enum_history_cputemp = null;
        EnumerableDataSource<Point> enum_history_cputemp2 = null;
        EnumerableDataSource<Point> enum_history_systemp = null;
        EnumerableDataSource<Point> enum_history_nbtemp = null;
        EnumerableDataSource<Point> enum_history_systemp2 = null;
        EnumerableDataSource<Point> enum_history_systemp3 = null;
        EnumerableDataSource<Point> enum_history_systemp4 = null;
        EnumerableDataSource<Point> enum_history_systemp5 = null;
        EnumerableDataSource<Point> enum_history_systemp6 = null;
        EnumerableDataSource<Point> enum_history_systemp7 = null;
        EnumerableDataSource<Point> enum_history_systemp8 = null;
        EnumerableDataSource<Point> enum_history_systemp9 = null;
        EnumerableDataSource<Point> enum_history_systemp10 = null;
        //============================
        DataFollowChart dataFollowChart_history_3v = null;
        /// <summary>
        /// DataFollowChart per history series, the 3v one declared just above included; each
        /// callback writes into the history_current_ label with the matching suffix.
        /// </summary>
        DataFollowChart dataFollowChart_history_5v = null;
        DataFollowChart dataFollowChart_history_12v = null;
        DataFollowChart dataFollowChart_history_vcore = null;
        DataFollowChart dataFollowChart_history_cpufan = null;
        DataFollowChart dataFollowChart_history_cpufan2 = null;
        DataFollowChart dataFollowChart_history_sys1 = null;
        DataFollowChart dataFollowChart_history_sys2 = null;
        DataFollowChart dataFollowChart_history_sys3 = null;
        DataFollowChart dataFollowChart_history_sys4 = null;
        DataFollowChart dataFollowChart_history_sys5 = null;
        DataFollowChart dataFollowChart_history_sys6 = null;
        DataFollowChart dataFollowChart_history_sys7 = null;
        DataFollowChart dataFollowChart_history_sys8 = null;
        DataFollowChart dataFollowChart_history_wflow = null;
        DataFollowChart dataFollowChart_history_cputemp = null;
        DataFollowChart dataFollowChart_history_cputemp2 = null;
        DataFollowChart dataFollowChart_history_systemp = null;
        DataFollowChart dataFollowChart_history_nbtemp = null;
        DataFollowChart dataFollowChart_history_systemp2 = null;
        DataFollowChart dataFollowChart_history_systemp3 = null;
        DataFollowChart dataFollowChart_history_systemp4 = null;
        DataFollowChart dataFollowChart_history_systemp5 = null;
        DataFollowChart dataFollowChart_history_systemp6 = null;
        DataFollowChart dataFollowChart_history_systemp7 = null;
        DataFollowChart dataFollowChart_history_systemp8 = null;
        DataFollowChart dataFollowChart_history_systemp9 = null;
        DataFollowChart dataFollowChart_history_systemp10 = null;


        //Record
        //----------------------------
        ComboBox combo_time = new ComboBox();
        /// <summary>
        /// Record picker on the history canvas at (266, 113). The constructor gives it a single
        /// empty item and no SelectedIndex, then calls LoadDataBaseToComboBox(true) as its last
        /// step. combo_time, declared just above, is the minutes picker on the record canvas.
        /// </summary>
        ComboBox combo_Recorder = new ComboBox();
        /// <summary>
        /// Classification picker on the history canvas with three items built from the same
        /// resource keys as the first three tabs (m_VOLTAGE, m_FanSpeed, m_Temp); it starts at
        /// index 0, the voltage item.
        /// </summary>
        ComboBox combo_classification = new ComboBox();
        /// <summary>
        /// Four-slot array; the constructor writes 60 into every slot so it holds a value without
        /// the combo_time selection handler having run.
        /// </summary>
        int[] m_lastPnts = new int[4];
        /// <summary>
        /// Four-slot counters, left at zero by the constructor, as is iCurrentX below; four is also
        /// the number of DispatcherTimers it configures.
        /// </summary>
        int[] m_cnt = new int[4];
        int[] iCurrentX = new int[4];

        /// <summary>
        /// Tab background images, one per tab. Each sits directly under the label of the same
        /// suffix at the same position and size and carries the same Tag as that label.
        /// </summary>
        Image I_Voltage = new Image();
        Image I_FanSpeed = new Image();
        Image I_Temperature = new Image();
        Image I_Recorder = new Image();
        /// <summary>
        /// Tab labels, 112 by 43, laid side by side at x 10, 122, 234 and 346; each step equals the
        /// width, so the tabs abut. The labels, not the images under them, are given the mouse
        /// handlers.
        /// </summary>
        Label L_Voltage = new Label();
        Label L_FanSpeed = new Label();
        Label L_Temperature = new Label();
        Label L_Recorder = new Label();
        //----------------------------
        Label Btn_Record_Label = new Label();
        /// <summary>
        /// Page indicator on the history canvas; it starts as "1/1", the text form of iCurrentPage
        /// over iTotalPage at their initial values of 1.
        /// </summary>
        Label Label_HistoryPage = new Label();
        Image tick_showall = new Image();
        /// <summary>
        /// Tick images for the live rows, one per series; each is handed to CreateTickImageAndTitle
        /// together with the row's rectangle, title label and current-value label.
        /// </summary>
        Image tick_3v = new Image();
        Image tick_5v = new Image();
        Image tick_12v = new Image();
        Image tick_vcore = new Image();
        Image tick_cpufan = new Image();
        Image tick_cpufan2 = new Image();
        Image tick_sys1 = new Image();
        Image tick_sys2 = new Image();
        Image tick_sys3 = new Image();
        Image tick_sys4 = new Image();
        Image tick_sys5 = new Image();
        Image tick_sys6 = new Image();
        Image tick_sys7 = new Image();
        Image tick_sys8 = new Image();
        Image tick_wflow = new Image();
        Image tick_cputem = new Image();
        Image tick_cputem2 = new Image();
        Image tick_systemp = new Image();
        Image tick_nbtemp = new Image();
        Image tick_systemp2 = new Image();
        Image tick_systemp3 = new Image();
        Image tick_systemp4 = new Image();
        Image tick_systemp5 = new Image();
        Image tick_systemp6 = new Image();
        Image tick_systemp7 = new Image();
        Image tick_systemp8 = new Image();
        Image tick_systemp9 = new Image();
        Image tick_systemp10 = new Image();
        Image Btn_Apply = new Image();
        Image Btn_Stop = new Image();
        Image Btn_Record = new Image();
        Image Btn_Record_BG = new Image();
        Image Btn_Calendar = new Image();
        Image Btn_Delete = new Image();
        Image Btn_Close = new Image();
        Image Btn_Left = new Image();
        Image Btn_Right = new Image();
        /// <summary>
        /// Colour rectangles for the live rows. Each row's call to CreateTickImageAndTitle receives
        /// a brush with the same colour as that series' line pen, for example Brushes.Red for 3v
        /// against the ff0000 line brush.
        /// </summary>
        Rectangle rect_showall = new Rectangle();
        Rectangle rect_3v = new Rectangle();
        Rectangle rect_5v = new Rectangle();
        Rectangle rect_12v = new Rectangle();
        Rectangle rect_vcore = new Rectangle();
        Rectangle rect_cpufan = new Rectangle();
        Rectangle rect_cpufan2 = new Rectangle();
        Rectangle rect_sys1 = new Rectangle();
        Rectangle rect_sys2 = new Rectangle();
        Rectangle rect_sys3 = new Rectangle();
        Rectangle rect_sys4 = new Rectangle();
        Rectangle rect_sys5 = new Rectangle();
        Rectangle rect_sys6 = new Rectangle();
        Rectangle rect_sys7 = new Rectangle();
        Rectangle rect_sys8 = new Rectangle();
        Rectangle rect_wflow = new Rectangle();
        Rectangle rect_cputem = new Rectangle();
        Rectangle rect_cputem2 = new Rectangle();
        Rectangle rect_systemp = new Rectangle();
        Rectangle rect_nbtemp = new Rectangle();
        Rectangle rect_systemp2 = new Rectangle();
        Rectangle rect_systemp3 = new Rectangle();
        Rectangle rect_systemp4 = new Rectangle();
        Rectangle rect_systemp5 = new Rectangle();
        Rectangle rect_systemp6 = new Rectangle();
        Rectangle rect_systemp7 = new Rectangle();
        Rectangle rect_systemp8 = new Rectangle();
        Rectangle rect_systemp9 = new Rectangle();
        Rectangle rect_systemp10 = new Rectangle();
        Label title_showall = new Label();
        /// <summary>
        /// Row titles for the live rows; the text comes from fixed strings for the four voltage
        /// rows and from OC_HW_Item for the fan and temperature rows, with wflow given an empty
        /// string.
        /// </summary>
        Label title_3v = new Label();
        Label title_5v = new Label();
        Label title_12v = new Label();
        Label title_vcore = new Label();
        Label title_cpufan = new Label();
        Label title_cpufan2 = new Label();
        Label title_sys1 = new Label();
        Label title_sys2 = new Label();
        Label title_sys3 = new Label();
        Label title_sys4 = new Label();
        Label title_sys5 = new Label();
        Label title_sys6 = new Label();
        Label title_sys7 = new Label();
        Label title_sys8 = new Label();
        Label title_wflow = new Label();
        Label title_cputem = new Label();
        Label title_cputem2 = new Label();
        Label title_systemp = new Label();
        Label title_nbtemp = new Label();
        Label title_systemp2 = new Label();
        Label title_systemp3 = new Label();
        Label title_systemp4 = new Label();
        Label title_systemp5 = new Label();
        Label title_systemp6 = new Label();
        Label title_systemp7 = new Label();
        Label title_systemp8 = new Label();
        Label title_systemp9 = new Label();
        Label title_systemp10 = new Label();
        /// <summary>
        /// Live current-value labels. They are passed by ref to CreateTickImageAndTitle, and the
        /// hover callbacks read the field at the moment they run, so whichever Label instance the
        /// field holds then is the one that receives the volt, rpm or degree text.
        /// </summary>
        Label current_3v = new Label();
        Label current_5v = new Label();
        Label current_12v = new Label();
        Label current_vcore = new Label();
        Label current_cpufan = new Label();
        Label current_cpufan2 = new Label();
        Label current_sys1 = new Label();
        Label current_sys2 = new Label();
        Label current_sys3 = new Label();
        Label current_sys4 = new Label();
        Label current_sys5 = new Label();
        Label current_sys6 = new Label();
        Label current_sys7 = new Label();
        Label current_sys8 = new Label();
        Label current_wflow = new Label();
        Label current_cputem = new Label();
        Label current_cputem2 = new Label();
        Label current_systemp = new Label();
        Label current_nbtemp = new Label();
        Label current_systemp2 = new Label();
        Label current_systemp3 = new Label();
        Label current_systemp4 = new Label();
        Label current_systemp5 = new Label();
        Label current_systemp6 = new Label();
        Label current_systemp7 = new Label();
        Label current_systemp8 = new Label();
        Label current_systemp9 = new Label();
        Label current_systemp10 = new Label();

        /// <summary>
        /// Tick images for the history rows, the counterparts of the live tick_ images, laid out on
        /// canvas_history 35 pixels lower for the voltage group.
        /// </summary>
        Image tick_history_showall = new Image();
        Image tick_history_3v = new Image();
        Image tick_history_5v = new Image();
        Image tick_history_12v = new Image();
        Image tick_history_vcore = new Image();
        Image tick_history_cpufan = new Image();
        Image tick_history_cpufan2 = new Image();
        Image tick_history_sys1 = new Image();
        Image tick_history_sys2 = new Image();
        Image tick_history_sys3 = new Image();
        Image tick_history_sys4 = new Image();
        Image tick_history_sys5 = new Image();
        Image tick_history_sys6 = new Image();
        Image tick_history_sys7 = new Image();
        Image tick_history_sys8 = new Image();
        Image tick_history_wflow = new Image();
        Image tick_history_cputem = new Image();
        Image tick_history_cputem2 = new Image();
        Image tick_history_systemp = new Image();
        Image tick_history_nbtemp = new Image();
        Image tick_history_systemp2 = new Image();
        Image tick_history_systemp3 = new Image();
        Image tick_history_systemp4 = new Image();
        Image tick_history_systemp5 = new Image();
        Image tick_history_systemp6 = new Image();
        Image tick_history_systemp7 = new Image();
        Image tick_history_systemp8 = new Image();
        Image tick_history_systemp9 = new Image();
        Image tick_history_systemp10 = new Image();
        Rectangle rect_history_showall = new Rectangle();
        Rectangle rect_history_3v = new Rectangle();
        Rectangle rect_history_5v = new Rectangle();
        Rectangle rect_history_12v = new Rectangle();
        Rectangle rect_history_vcore = new Rectangle();
        Rectangle rect_history_cpufan = new Rectangle();
        Rectangle rect_history_cpufan2 = new Rectangle();
        Rectangle rect_history_sys1 = new Rectangle();
        Rectangle rect_history_sys2 = new Rectangle();
        Rectangle rect_history_sys3 = new Rectangle();
        Rectangle rect_history_sys4 = new Rectangle();
        Rectangle rect_history_sys5 = new Rectangle();
        Rectangle rect_history_sys6 = new Rectangle();
        Rectangle rect_history_sys7 = new Rectangle();
        Rectangle rect_history_sys8 = new Rectangle();
        Rectangle rect_history_wflow = new Rectangle();
        Rectangle rect_history_cputem = new Rectangle();
        Rectangle rect_history_cputem2 = new Rectangle();
        Rectangle rect_history_systemp = new Rectangle();
        Rectangle rect_history_nbtemp = new Rectangle();
        Rectangle rect_history_systemp2 = new Rectangle();
        Rectangle rect_history_systemp3 = new Rectangle();
        Rectangle rect_history_systemp4 = new Rectangle();
        Rectangle rect_history_systemp5 = new Rectangle();
        Rectangle rect_history_systemp6 = new Rectangle();
        Rectangle rect_history_systemp7 = new Rectangle();
        Rectangle rect_history_systemp8 = new Rectangle();
        Rectangle rect_history_systemp9 = new Rectangle();
        Rectangle rect_history_systemp10 = new Rectangle();
        /// <summary>
        /// History row titles; unlike the live Vcore title, history_title_vcore always gets the
        /// fixed text "VCore" whatever SystemInfor(49, 0) returns.
        /// </summary>
        Label history_title_3v = new Label();
        Label history_title_5v = new Label();
        Label history_title_12v = new Label();
        Label history_title_vcore = new Label();
        Label history_title_cpufan = new Label();
        Label history_title_cpufan2 = new Label();
        Label history_title_sys1 = new Label();
        Label history_title_sys2 = new Label();
        Label history_title_sys3 = new Label();
        Label history_title_sys4 = new Label();
        Label history_title_sys5 = new Label();
        Label history_title_sys6 = new Label();
        Label history_title_sys7 = new Label();
        Label history_title_sys8 = new Label();
        Label history_title_wflow = new Label();
        Label history_title_cputem = new Label();
        Label history_title_cputem2 = new Label();
        Label history_title_systemp = new Label();
        Label history_title_nbtemp = new Label();
        Label history_title_systemp2 = new Label();
        Label history_title_systemp3 = new Label();
        Label history_title_systemp4 = new Label();
        Label history_title_systemp5 = new Label();
        Label history_title_systemp6 = new Label();
        Label history_title_systemp7 = new Label();
        Label history_title_systemp8 = new Label();
        Label history_title_systemp9 = new Label();
        Label history_title_systemp10 = new Label();
        /// <summary>
        /// History current-value labels, passed by ref like the live ones and written by the
        /// history hover callbacks with the same formats.
        /// </summary>
        Label history_current_3v = new Label();
        Label history_current_5v = new Label();
        Label history_current_12v = new Label();
        Label history_current_vcore = new Label();
        Label history_current_cpufan = new Label();
        Label history_current_cpufan2 = new Label();
        Label history_current_sys1 = new Label();
        Label history_current_sys2 = new Label();
        Label history_current_sys3 = new Label();
        Label history_current_sys4 = new Label();
        Label history_current_sys5 = new Label();
        Label history_current_sys6 = new Label();
        Label history_current_sys7 = new Label();
        Label history_current_sys8 = new Label();
        Label history_current_wflow = new Label();
        Label history_current_cputem = new Label();
        Label history_current_cputem2 = new Label();
        Label history_current_systemp = new Label();
        Label history_current_nbtemp = new Label();
        Label history_current_systemp2 = new Label();
        Label history_current_systemp3 = new Label();
        Label history_current_systemp4 = new Label();
        Label history_current_systemp5 = new Label();
        Label history_current_systemp6 = new Label();
        Label history_current_systemp7 = new Label();
        Label history_current_systemp8 = new Label();
        Label history_current_systemp9 = new Label();
        Label history_current_systemp10 = new Label();
        /// <summary>
        /// Four timers wired to Timer_ShowRecord_Voltage, _FanSpeed, _Temperature and _History
        /// respectively, each with a 1.5-second interval. DispatcherTimer ticks run on the thread
        /// whose dispatcher created it, here the window's UI thread, so the handlers may touch
        /// controls directly. None is started in the constructor.
        /// </summary>
        DispatcherTimer DT_AnimationRecord_Voltage = new DispatcherTimer();
        DispatcherTimer DT_AnimationRecord_FanSpeed = new DispatcherTimer();
        DispatcherTimer DT_AnimationRecord_Temperature = new DispatcherTimer();
        DispatcherTimer DT_AnimationRecord_history = new DispatcherTimer();
        /// <summary>
        /// Column of tick text beside the live chart; its LineHeight is set to match the chart's
        /// gridline spacing.
        /// </summary>
        TextBlock textbox_ChartTick = new TextBlock();
        //----------------------------
        //==============================
        //Append DataBase
        SQLiteConnection Connection = null;
        //============================
        string DBPath = "";
        //============================
        int iTotalPage = 1;
        /// <summary>
        /// Current history page, 1 at start; iTotalPage, declared just above, is also 1, which is
        /// what the "1/1" page label shows.
        /// </summary>
        int iCurrentPage = 1;
        /// <summary>
        /// The constructor leaves this empty.
        /// </summary>
        string sHistoryStartTime = "";
        //============================
        #endregion

        public Set_Record(CommandCenter.MB.Mainboard _MB)
        {
            // Runs first so the elements declared in XAML, such as canvas, Image_bg, Image_Icon
            // and Image_close, exist before the code below sets their sources and handlers; moving
            // any of that above this call would hit null fields.
            InitializeComponent();
            //==========
            this.Loaded += new RoutedEventHandler(window1Loaded);
            // Loaded (subscribed just above) and SourceInitialized fire after the constructor
            // returns, when the window is shown, so their handlers see every field this
            // constructor fills. A fresh NameScope is set on the window just below, before any
            // control is built, so the later RegisterName calls have a scope to register into.
            this.SourceInitialized += new EventHandler(MainWindow_SourceInitialized);
            //============================
            sMB = _MB;
            //=============================
            NameScope.SetNameScope(this, new NameScope());
            //============================
            sPath = (string)this.FindResource("Image_Path");
            label_title_color = (SolidColorBrush)this.FindResource("Label_title_color");
            //============================
            DBPath = MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\pelravel_SaveRecord1.db";
            // The database path is the strWindir value with a fixed relative path appended and no
            // separator added, so strWindir has to end with one. The connection string asks for
            // UTF-8 text encoding, and the connection object lives in the Connection field for the
            // life of the window.
            Connection = new SQLiteConnection("Data Source = " + DBPath + ";UTF8Encoding=True;");//建立資料庫連線
            // Opened once here and not closed in the constructor. If Open throws, nothing here
            // catches it and the window is never constructed; on success the connection is already
            // open when LoadDataBaseToComboBox runs at the end of the constructor.
            Connection.Open();
            //============================
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\Manual Fan_bg.png"));
            // The background, the icon and the title label all route MouseLeftButtonDown to
            // main_MouseLeftButtonDown, so a press on any of those three reaches the same handler.
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            // Every image source in this constructor follows this pattern: the pack prefix, then
            // sPath, then a folder and file name written with backslashes.
            Image_Icon.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\Record.png"));
            Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            //============================
            Label title = new Label();
            // Window title, 150 by 40, bold Calibri 18, white, at (42, 5) on the XAML canvas, with
            // its text from the m_Record resource that the history record label also uses.
            title.Width = 150;
            title.Height = 40;
            title.FontSize = 18;
            title.FontFamily = new FontFamily("Calibri");
            title.FontWeight = FontWeights.Bold;
            // 'as string' gives null instead of throwing when the resource exists but is not a
            // string, and a Label with null Content shows nothing.
            title.Content = this.FindResource("m_Record") as string;
            title.Foreground = Brushes.White;
            title.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            //======================================
            Canvas.SetLeft(title, 42);
            Canvas.SetTop(title, 5);
            // The title, the tabs, the close image and the chart tick text are added to the XAML
            // canvas itself, not to canvas_record or canvas_history, so neither page canvas's
            // Visibility affects them.
            canvas.Children.Add(title);
            //============================
            //Close Btn
            Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_default.png"));
            // The close image carries Tag "Close". The same four mouse handlers are attached to
            // it, to the four tab labels and to the play, stop, delete, home, record, left and
            // right images, and each of those carries a different Tag string.
            Image_close.Tag = "Close";
            Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================

            //Voltage
            I_Voltage.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\button_down.png"));
            // The Voltage tab starts with button_down.png while the other three start with
            // button_default.png, matching the voltage page the constructor shows last. Its Tag
            // equals its label's Tag, "L_Voltage".
            I_Voltage.Tag = "L_Voltage";
            I_Voltage.Width = 112;
            I_Voltage.Height = 43;
            Canvas.SetLeft(I_Voltage, 10);
            Canvas.SetTop(I_Voltage, 40);
            canvas.Children.Add(I_Voltage);

            // Label laid exactly over I_Voltage, same size and position. It is added after the
            // image, so with equal ZIndex it draws on top and receives the clicks; only the label
            // is given mouse handlers.
            L_Voltage.Width = 112;
            L_Voltage.Height = 43;
            L_Voltage.FontSize = 16;
            L_Voltage.Tag = "L_Voltage";
            L_Voltage.FontFamily = new FontFamily("Calibri");
            L_Voltage.Content = this.FindResource("m_VOLTAGE") as string;
            // Color_BtnUp appears on the Voltage label alone; the other three labels start with
            // Color_BtnDefault, pairing with their button_default images.
            L_Voltage.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp"); ;
            L_Voltage.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            L_Voltage.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Canvas.SetLeft(L_Voltage, 10);
            Canvas.SetTop(L_Voltage, 40);
            // Added to the XAML canvas after I_Voltage; children later in a Panel's list draw
            // above earlier ones when ZIndex is equal.
            canvas.Children.Add(L_Voltage);
            L_Voltage.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            L_Voltage.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            L_Voltage.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            L_Voltage.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);


            //FanSpeed
            I_FanSpeed.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\button_default.png"));
            // Fan-speed tab at x 122, which is 10 + 112, directly right of the Voltage tab.
            I_FanSpeed.Tag = "L_FanSpeed";
            I_FanSpeed.Width = 112;
            I_FanSpeed.Height = 43;
            Canvas.SetLeft(I_FanSpeed, 122);
            Canvas.SetTop(I_FanSpeed, 40);
            canvas.Children.Add(I_FanSpeed);

            L_FanSpeed.Width = 112;
            L_FanSpeed.Height = 43;
            L_FanSpeed.FontSize = 16;
            L_FanSpeed.Tag = "L_FanSpeed";
            L_FanSpeed.FontFamily = new FontFamily("Calibri");
            // Text from m_FanSpeed, the same key that labels the second combo_classification item.
            L_FanSpeed.Content = this.FindResource("m_FanSpeed") as string;
            L_FanSpeed.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault"); ;
            L_FanSpeed.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            L_FanSpeed.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Canvas.SetLeft(L_FanSpeed, 122);
            Canvas.SetTop(L_FanSpeed, 40);
            canvas.Children.Add(L_FanSpeed);
            L_FanSpeed.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            L_FanSpeed.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            L_FanSpeed.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            L_FanSpeed.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);


            //Temperature
            I_Temperature.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\button_default.png"));
            I_Temperature.Tag = "L_Temperature";
            I_Temperature.Width = 112;
            I_Temperature.Height = 43;
            // Temperature tab at x 234 = 122 + 112.
            Canvas.SetLeft(I_Temperature, 234);
            Canvas.SetTop(I_Temperature, 40);
            canvas.Children.Add(I_Temperature);

            L_Temperature.Width = 112;
            L_Temperature.Height = 43;
            L_Temperature.FontSize = 16;
            L_Temperature.Tag = "L_Temperature";
            L_Temperature.FontFamily = new FontFamily("Calibri");
            // Text from m_Temp, shared with the third combo_classification item.
            L_Temperature.Content = this.FindResource("m_Temp") as string;
            L_Temperature.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault"); ;
            L_Temperature.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            L_Temperature.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Canvas.SetLeft(L_Temperature, 234);
            Canvas.SetTop(L_Temperature, 40);
            canvas.Children.Add(L_Temperature);
            L_Temperature.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            L_Temperature.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            L_Temperature.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            L_Temperature.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);


            //Recorder
            I_Recorder.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\button_default.png"));
            I_Recorder.Tag = "L_Recorder";
            I_Recorder.Width = 112;
            I_Recorder.Height = 43;
            // History tab at x 346 = 234 + 112; the four tabs together span x 10 to 458.
            Canvas.SetLeft(I_Recorder, 346);
            Canvas.SetTop(I_Recorder, 40);
            canvas.Children.Add(I_Recorder);

            L_Recorder.Width = 112;
            L_Recorder.Height = 43;
            L_Recorder.FontSize = 16;
            L_Recorder.Tag = "L_Recorder";
            L_Recorder.FontFamily = new FontFamily("Calibri");
            // The text comes from m_History while the Tag is "L_Recorder"; the Tag, not the text,
            // is what the shared handlers get through this control.
            L_Recorder.Content = this.FindResource("m_History") as string;
            L_Recorder.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault"); ;
            L_Recorder.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            L_Recorder.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Canvas.SetLeft(L_Recorder, 346);
            Canvas.SetTop(L_Recorder, 40);
            canvas.Children.Add(L_Recorder);
            L_Recorder.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            L_Recorder.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            L_Recorder.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            L_Recorder.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            for (int j = 1; j <= 28; j++)
            {
                // Starts every live-row flag, slots 1 to 28, at true; the per-series code below
                // overwrites slots 6 to 28, leaving 1 to 5 true.
                bPressStatus[j] = true;
            }
            for (int j = 39; j <= 66; j++)
            {
                // Same for the history-row slots 39 to 66, each 38 above its live counterpart;
                // slots 44 to 66 are overwritten below, leaving 39 to 43 true.
                bPressStatus[j] = true;
            }
            //===============
            canvas_record.Width = 656;
            // Record canvas sized to the window's content area. Children placed beyond 656 by 416,
            // such as the play button ending at y 426 or rows at y 454, still draw because a
            // Canvas does not clip its children and ClipToBounds is not set here.
            canvas_record.Height = 416;
            Canvas.SetLeft(canvas_record, 0);
            Canvas.SetTop(canvas_record, 0);
            // canvas_record is added after the tabs and covers them, but with no Background its
            // empty areas are not hit-tested, so clicks on the tabs beneath still reach them.
            canvas.Children.Add(canvas_record);
            // Record page visible at start.
            canvas_record.Visibility = Visibility.Visible;
            //===============
            canvas_history.Width = 656;
            canvas_history.Height = 416;
            Canvas.SetLeft(canvas_history, 0);
            Canvas.SetTop(canvas_history, 0);
            // Added after canvas_record, on the same spot; it too has no Background, so its empty
            // areas let mouse input through to what lies below.
            canvas.Children.Add(canvas_history);
            // Hidden, unlike Collapsed, keeps the canvas in layout but neither draws it nor
            // hit-tests it; with both canvases on one spot, only the visible one shows.
            canvas_history.Visibility = Visibility.Hidden;
            //============================
            //Play/Apply Btn
            Btn_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\play_default.bmp"));
            // The field is named Btn_Apply but its image is play_default.bmp and its Tag is
            // "Play", so the shared handlers see "Play" for it.
            Btn_Apply.Tag = "Play";
            Btn_Apply.Width = 106;
            Btn_Apply.Height = 23;
            // Play is the first child of canvas_record; the rows, the chart and the minutes picker
            // are added after it.
            canvas_record.Children.Add(Btn_Apply);
            // ZIndex 10 lifts it above any sibling left at the default 0, whatever order the
            // children were added in.
            Panel.SetZIndex(Btn_Apply, 10);
            Canvas.SetLeft(Btn_Apply, 240);
            // x 240 plus width 106 ends at 346, exactly where the stop image starts; top 403 plus
            // height 23 ends at 426, past the canvas's 416 height.
            Canvas.SetTop(Btn_Apply, 403);
            Btn_Apply.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Apply.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Apply.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Apply.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            //Stop Btn
            Btn_Stop.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\stop_default.bmp"));
            // Stop image, same 106 by 23 size as play, placed right after it at x 346 with Tag
            // "Stop" and the same ZIndex 10.
            Btn_Stop.Width = 106;
            Btn_Stop.Height = 23;
            Btn_Stop.Tag = "Stop";
            canvas_record.Children.Add(Btn_Stop);
            Panel.SetZIndex(Btn_Stop, 10);
            Canvas.SetLeft(Btn_Stop, 346);
            Canvas.SetTop(Btn_Stop, 403);
            Btn_Stop.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Stop.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Stop.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Stop.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            //=========================================
            Boolean display = true;
            //=========================================
            //3v
            CreateTickImageAndTitle(canvas_record, tick_3v, rect_3v, Brushes.Red, title_3v, ref current_3v, "3.3 V", "3V", 20, 104, true);
            //============================
            //5v
            SolidColorBrush brush_5v = new SolidColorBrush();
            // Same ARGB as brush_line_5v further down, so the row's colour matches its plotted
            // line; the 3v, 12v and Vcore rows use Brushes.Red, Aqua and Fuchsia, which equal
            // their line colours ff0000, 00ffff and ff00ff.
            brush_5v.Color = Color.FromArgb(0xff, 0xa4, 0xf8, 0x07);
            // Arguments are the target canvas, tick image, rectangle, brush, title label,
            // current-value label by ref, title text, a second string (here "5V"), the row's x and
            // y, and the display flag. Voltage rows sit at y 104, 145, 187 and 229, about 42
            // apart, and pass true with no SystemInfor check.
            CreateTickImageAndTitle(canvas_record, tick_5v, rect_5v, brush_5v, title_5v, ref current_5v, "5 V", "5V", 20, 145, true);
            //============================
            //12v
            CreateTickImageAndTitle(canvas_record, tick_12v, rect_12v, Brushes.Aqua, title_12v, ref current_12v, "12 V", "12V", 20, 187, true);
            //============================
            //Vcore
            CreateTickImageAndTitle(canvas_record, tick_vcore, rect_vcore, Brushes.Fuchsia, title_vcore, ref current_vcore, sMB.SystemInfor(49, 0) == "1" ? "VCCIN" : "VCore", sMB.SystemInfor(49, 0) == "1" ? "VCCIN" : "VCore", 20, 229, true);
            //============================
            //cpufan
            SolidColorBrush brush_cpufan = new SolidColorBrush();
            // The cpufan colour is reused for cputemp; several fan and temperature series share
            // colours the same way, such as sys1 with nbtemp, sys2 with systemp2 and cpufan2 with
            // systemp.
            brush_cpufan.Color = Color.FromArgb(0xff, 0x2f, 0xD3, 0xFF);
            // CPU fan row: its title comes from OC_HW_Item(59) and it passes display, still true
            // from its declaration, with no SystemInfor call; bPressStatus slots 5 and 43
            // therefore keep the true set by the loops.
            CreateTickImageAndTitle(canvas_record, tick_cpufan, rect_cpufan, brush_cpufan, title_cpufan, ref current_cpufan, _MB.OC_HW_Item(59), "CPUFan", 20, 104, display);
            //cpufan2
            SolidColorBrush brush_cpufan2 = new SolidColorBrush();
            brush_cpufan2.Color = Color.FromArgb(0xff, 0x0a, 0xff, 0x82);
            // Each remaining fan and temperature row follows this pattern: an empty string from
            // SystemInfor(n, 0) gives false and anything else gives true; the conditional is
            // equivalent to the comparison on its own.
            display = (sMB.SystemInfor(60, 0) != "" ? true : false);
            // The flag goes to both the live slot (6) and the history slot (44 = 6 + 38) before
            // the row is created, so bPressStatus and the display argument agree for this series.
            bPressStatus[6] = display;
            bPressStatus[44] = display;
            // Fan rows start at y 104 and step 35: 104, 139, 174 … 454 for wflow. The first fan
            // row shares y 104 with the first voltage row, so the two groups overlap on the
            // canvas.
            CreateTickImageAndTitle(canvas_record, tick_cpufan2, rect_cpufan2, brush_cpufan2, title_cpufan2, ref current_cpufan2, _MB.OC_HW_Item(60), "CPUFan2", 20, 139, display);
            //sys1
            SolidColorBrush brush_sys1 = new SolidColorBrush();
            brush_sys1.Color = Color.FromArgb(0xff, 0xff, 0x49, 0x0a);
            display = (sMB.SystemInfor(61, 0) != "" ? true : false);
            bPressStatus[7] = display;
            bPressStatus[45] = display;
            // sys1 row at y 174 = 139 + 35; its title comes from OC_HW_Item(61), the index given
            // to SystemInfor just above.
            CreateTickImageAndTitle(canvas_record, tick_sys1, rect_sys1, brush_sys1, title_sys1, ref current_sys1, _MB.OC_HW_Item(61), "Sys1", 20, 174, display);
            //sys2
            SolidColorBrush brush_sys2 = new SolidColorBrush();
            brush_sys2.Color = Color.FromArgb(0xff, 0xff, 0xf6, 0x00);
            // sys2 uses index 62 and slots 8 and 46; any reordering of rows must keep the live
            // slot i and history slot i + 38 in step with the index pair.
            display = (sMB.SystemInfor(62, 0) != "" ? true : false);
            bPressStatus[8] = display;
            bPressStatus[46] = display;
            CreateTickImageAndTitle(canvas_record, tick_sys2, rect_sys2, brush_sys2, title_sys2, ref current_sys2, _MB.OC_HW_Item(62), "Sys2", 20, 209, display);
            //sys3
            SolidColorBrush brush_sys3 = new SolidColorBrush();
            brush_sys3.Color = Color.FromArgb(0xff, 0x00, 0x6b, 0xfd);
            display = (sMB.SystemInfor(63, 0) != "" ? true : false);
            bPressStatus[9] = display;
            bPressStatus[47] = display;
            CreateTickImageAndTitle(canvas_record, tick_sys3, rect_sys3, brush_sys3, title_sys3, ref current_sys3, _MB.OC_HW_Item(63), "Sys3", 20, 244, display);
            //sys4
            SolidColorBrush brush_sys4 = new SolidColorBrush();
            brush_sys4.Color = Color.FromArgb(0xff, 0x7c, 0x62, 0xff);
            display = (sMB.SystemInfor(64, 0) != "" ? true : false);
            bPressStatus[10] = display;
            bPressStatus[48] = display;
            CreateTickImageAndTitle(canvas_record, tick_sys4, rect_sys4, brush_sys4, title_sys4, ref current_sys4, _MB.OC_HW_Item(64), "Sys4", 20, 279, display);
            //sys5
            SolidColorBrush brush_sys5 = new SolidColorBrush();
            brush_sys5.Color = Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0);
            display = (sMB.SystemInfor(65, 0) != "" ? true : false);
            bPressStatus[11] = display;
            bPressStatus[49] = display;
            // sys5 row at y 314, which is 174 + 4 × 35, with slots 11 and 49.
            CreateTickImageAndTitle(canvas_record, tick_sys5, rect_sys5, brush_sys5, title_sys5, ref current_sys5, _MB.OC_HW_Item(65), "Sys5", 20, 314, display);
            //sys6
            SolidColorBrush brush_sys6 = new SolidColorBrush();
            brush_sys6.Color = Color.FromArgb(0xff, 0xd1, 0x00, 0x00);
            display = (sMB.SystemInfor(66, 0) != "" ? true : false);
            bPressStatus[12] = display;
            bPressStatus[50] = display;
            CreateTickImageAndTitle(canvas_record, tick_sys6, rect_sys6, brush_sys6, title_sys6, ref current_sys6, _MB.OC_HW_Item(66), "Sys6", 20, 349, display);
            //sys7
            SolidColorBrush brush_sys7 = new SolidColorBrush();
            brush_sys7.Color = Color.FromArgb(0xff, 0xf8, 0x07, 0xa4);
            display = (sMB.SystemInfor(67, 0) != "" ? true : false);
            bPressStatus[13] = display;
            bPressStatus[51] = display;
            CreateTickImageAndTitle(canvas_record, tick_sys7, rect_sys7, brush_sys7, title_sys7, ref current_sys7, _MB.OC_HW_Item(67), "Sys7", 20, 384, display);
            //sys8
            SolidColorBrush brush_sys8 = new SolidColorBrush();
            brush_sys8.Color = Color.FromArgb(0xff, 0x90, 0x00, 0x8c);
            display = (sMB.SystemInfor(68, 0) != "" ? true : false);
            bPressStatus[14] = display;
            bPressStatus[52] = display;
            // sys8 row at y 419 = 174 + 7 × 35, the last fan row whose flag comes from
            // SystemInfor.
            CreateTickImageAndTitle(canvas_record, tick_sys8, rect_sys8, brush_sys8, title_sys8, ref current_sys8, _MB.OC_HW_Item(68), "Sys8", 20, 419, display);
            //wflow
            SolidColorBrush brush_wflow = new SolidColorBrush();
            brush_wflow.Color = Color.FromArgb(0xff, 0x00, 0x75, 0x29);
            // The wflow row is forced off: display is set to false with no SystemInfor call, both
            // of its slots (15 and 53) become false, and its title text is an empty string.
            display = false;
            bPressStatus[15] = display;
            bPressStatus[53] = display;
            // wflow sits at y 454, the step after sys8; its line, source and hover callback are
            // still built below like those of every other series.
            CreateTickImageAndTitle(canvas_record, tick_wflow, rect_wflow, brush_wflow, title_wflow, ref current_wflow, "", "Wflow", 20, 454, display);
            //cputem
            SolidColorBrush brush_cputemp = new SolidColorBrush();
            brush_cputemp.Color = Color.FromArgb(0xff, 0x2f, 0xD3, 0xFF);
            // Temperature rows read SystemInfor and OC_HW_Item indices 81 to 93, with 93 given to
            // cputemp2 although it is the second row.
            display = (sMB.SystemInfor(81, 0) != "" ? true : false);
            bPressStatus[16] = display;
            bPressStatus[54] = display;
            // Temperature rows also start at y 104 and step 30: 104, 134, 164 … 464 for systemp10,
            // so all three live groups share the top row position.
            CreateTickImageAndTitle(canvas_record, tick_cputem, rect_cputem, brush_cputemp, title_cputem, ref current_cputem, _MB.OC_HW_Item(81), "CPUTemp", 20, 104, display);
            //cputem2
            SolidColorBrush brush_cputemp2 = new SolidColorBrush();
            brush_cputemp2.Color = Color.FromArgb(0xff, 0x00, 0x75, 0x29);
            // cputemp2 reads index 93, out of sequence with its neighbours 81 and 82; its slots
            // are 17 and 55.
            display = (sMB.SystemInfor(93, 0) != "" ? true : false);
            bPressStatus[17] = display;
            bPressStatus[55] = display;
            CreateTickImageAndTitle(canvas_record, tick_cputem2, rect_cputem2, brush_cputemp2, title_cputem2, ref current_cputem2, _MB.OC_HW_Item(93), "CPUTemp2", 20, 134, display);
            //systemp
            SolidColorBrush brush_systemp = new SolidColorBrush();
            brush_systemp.Color = Color.FromArgb(0xff, 0x0a, 0xff, 0x82);
            display = (sMB.SystemInfor(82, 0) != "" ? true : false);
            bPressStatus[18] = display;
            bPressStatus[56] = display;
            // systemp at y 164 = 104 + 2 × 30, reading index 82 with slots 18 and 56.
            CreateTickImageAndTitle(canvas_record, tick_systemp, rect_systemp, brush_systemp, title_systemp, ref current_systemp, _MB.OC_HW_Item(82), "SYSTemp", 20, 164, display);
            //nbtemp
            SolidColorBrush brush_nbtemp = new SolidColorBrush();
            brush_nbtemp.Color = Color.FromArgb(0xff, 0xff, 0x49, 0x0a);
            display = (sMB.SystemInfor(83, 0) != "" ? true : false);
            bPressStatus[19] = display;
            bPressStatus[57] = display;
            // nbtemp uses index 83 and slots 19 and 57, between systemp (82) and systemp2 (84).
            CreateTickImageAndTitle(canvas_record, tick_nbtemp, rect_nbtemp, brush_nbtemp, title_nbtemp, ref current_nbtemp, _MB.OC_HW_Item(83), "NBTemp", 20, 194, display);
            //systemp2
            SolidColorBrush brush_systemp2 = new SolidColorBrush();
            brush_systemp2.Color = Color.FromArgb(0xff, 0xff, 0xf6, 0x00);
            display = (sMB.SystemInfor(84, 0) != "" ? true : false);
            bPressStatus[20] = display;
            bPressStatus[58] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp2, rect_systemp2, brush_systemp2, title_systemp2, ref current_systemp2, _MB.OC_HW_Item(84), "SYSTemp2", 20, 224, display);
            //systemp3
            SolidColorBrush brush_systemp3 = new SolidColorBrush();
            brush_systemp3.Color = Color.FromArgb(0xff, 0x00, 0x6b, 0xfd);
            display = (sMB.SystemInfor(85, 0) != "" ? true : false);
            bPressStatus[21] = display;
            bPressStatus[59] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp3, rect_systemp3, brush_systemp3, title_systemp3, ref current_systemp3, _MB.OC_HW_Item(85), "SYSTemp3", 20, 254, display);
            //systemp4
            SolidColorBrush brush_systemp4 = new SolidColorBrush();
            brush_systemp4.Color = Color.FromArgb(0xff, 0x7c, 0x62, 0xff);
            display = (sMB.SystemInfor(86, 0) != "" ? true : false);
            bPressStatus[22] = display;
            bPressStatus[60] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp4, rect_systemp4, brush_systemp4, title_systemp4, ref current_systemp4, _MB.OC_HW_Item(86), "SYSTemp4", 20, 284, display);
            //systemp5
            SolidColorBrush brush_systemp5 = new SolidColorBrush();
            brush_systemp5.Color = Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0);
            display = (sMB.SystemInfor(87, 0) != "" ? true : false);
            bPressStatus[23] = display;
            bPressStatus[61] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp5, rect_systemp5, brush_systemp5, title_systemp5, ref current_systemp5, _MB.OC_HW_Item(87), "SYSTemp5", 20, 314, display);
            //systemp6
            SolidColorBrush brush_systemp6 = new SolidColorBrush();
            brush_systemp6.Color = Color.FromArgb(0xff, 0xd1, 0x00, 0x00);
            display = (sMB.SystemInfor(88, 0) != "" ? true : false);
            bPressStatus[24] = display;
            bPressStatus[62] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp6, rect_systemp6, brush_systemp6, title_systemp6, ref current_systemp6, _MB.OC_HW_Item(88), "SYSTemp6", 20, 344, display);
            //systemp7
            SolidColorBrush brush_systemp7 = new SolidColorBrush();
            brush_systemp7.Color = Color.FromArgb(0xff, 0xf8, 0x07, 0xa4);
            display = (sMB.SystemInfor(89, 0) != "" ? true : false);
            bPressStatus[25] = display;
            bPressStatus[63] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp7, rect_systemp7, brush_systemp7, title_systemp7, ref current_systemp7, _MB.OC_HW_Item(89), "SYSTemp7", 20, 374, display);
            //systemp8
            SolidColorBrush brush_systemp8 = new SolidColorBrush();
            brush_systemp8.Color = Color.FromArgb(0xff, 0x90, 0x00, 0x8c);
            display = (sMB.SystemInfor(90, 0) != "" ? true : false);
            bPressStatus[26] = display;
            bPressStatus[64] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp8, rect_systemp8, brush_systemp8, title_systemp8, ref current_systemp8, _MB.OC_HW_Item(90), "SYSTemp8", 20, 404, display);
            //systemp9
            SolidColorBrush brush8_1 = new SolidColorBrush();
            brush8_1.Color = Color.FromArgb(0xff, 0xb0, 0xe4, 0x58);
            display = (sMB.SystemInfor(91, 0) != "" ? true : false);
            bPressStatus[27] = display;
            bPressStatus[65] = display;
            CreateTickImageAndTitle(canvas_record, tick_systemp9, rect_systemp9, brush8_1, title_systemp9, ref current_systemp9, _MB.OC_HW_Item(91), "SYSTemp9", 20, 434, display);
            //systemp10
            SolidColorBrush brush8_2 = new SolidColorBrush();
            brush8_2.Color = Color.FromArgb(0xff, 0xcc, 0xd1, 0x00);
            display = (sMB.SystemInfor(92, 0) != "" ? true : false);
            bPressStatus[28] = display;
            bPressStatus[66] = display;
            // systemp10 is the last live row, at y 464 = 104 + 12 × 30, and its flag fills slots
            // 28 and 66, the ends of both ranges.
            CreateTickImageAndTitle(canvas_record, tick_systemp10, rect_systemp10, brush8_2, title_systemp10, ref current_systemp10, _MB.OC_HW_Item(92), "SYSTemp10", 20, 464, display);
            //============================
            //===============================================
            //create textbox
            textbox_ChartTick.Tag = "ChartTick";
            // Tag "ChartTick" is the only identifier given to this TextBlock; it has no Name.
            textbox_ChartTick.TextAlignment = System.Windows.TextAlignment.Right;
            textbox_ChartTick.FontFamily = new FontFamily("Calibri");
            // LineHeight 25 matches the gridline spacing: the chart is 250 tall and its y range
            // 0–1 is split into tenths, so each tenth is about 25 pixels. Height 265 leaves room
            // for 10.6 lines.
            textbox_ChartTick.LineHeight = 25;
            textbox_ChartTick.FontSize = 10;
            textbox_ChartTick.Foreground = new SolidColorBrush(Color.FromArgb(0xff, 0x7F, 0x7F, 0x7F));
            textbox_ChartTick.Width = 30;
            textbox_ChartTick.Height = 265;
            // Disabled so it does not react to input; the text is grey and the background
            // transparent so whatever lies behind shows through.
            textbox_ChartTick.IsEnabled = false;
            textbox_ChartTick.Background = Brushes.Transparent;
            // Placed at (203, 116) on the XAML canvas rather than on canvas_record, so switching
            // the page canvases does not affect it; it sits just left of the live chart's edge at
            // x 238.
            Canvas.SetLeft(textbox_ChartTick, 203);
            Canvas.SetTop(textbox_ChartTick, 116);
            canvas.Children.Add(textbox_ChartTick);
            //===============================================
            SolidColorBrush brush = new SolidColorBrush();
            // Border colour for both charts; chart_record reuses this same brush object rather
            // than a copy.
            brush.Color = Color.FromArgb(0xff, 0x5c, 0x5c, 0x5c);
            smart_chart.BorderBrush = brush;
            // 373 by 250; placed at (238, 123) the live chart covers x 238–611 and y 123–373 on
            // canvas_record.
            smart_chart.Width = 373;
            smart_chart.Height = 250;
            smart_chart.Background = new SolidColorBrush(Color.FromArgb(0xff, 0x29, 0x29, 0x29));
            //============================
            for (int i = 0; i < 9; i++)
            {
                // Nine horizontal gridlines at 0.1, 0.2 … 0.9 (0.1 × (i + 1) for i 0–8); with the
                // viewport's y fixed to 0–1, they cut the plot into ten equal bands.
                HorizontalLine hl = new HorizontalLine();
                hl.Value = 0.1 * (i + 1);

                // A thin 0.2 stroke in a dark grey (474747) just lighter than the 292929 chart
                // background.
                hl.StrokeThickness = 0.2;
                SolidColorBrush brush_hl = new SolidColorBrush();
                brush_hl.Color = Color.FromArgb(0xff, 0x47, 0x47, 0x47);
                hl.Stroke = brush_hl;
                smart_chart.Children.Add(hl);
            }
            //============================
            cursorcoordinate.ShowHorizontalLine = false;
            // Only the vertical part of the cursor crosshair is drawn, in orange, following the
            // mouse over the chart.
            cursorcoordinate.LineStroke = Brushes.Orange;
            smart_chart.Children.Add(cursorcoordinate);
            //============================
            smart_chart.MainHorizontalAxis = null;
            // With both main axes removed the chart shows no axis labels of its own; the scale
            // text comes from the separate textbox_ChartTick.
            smart_chart.MainVerticalAxis = null;
            // Fixed view of x 0 to 0.6 and y 0 to 1. The seed points at x = -0.01 lie just outside
            // it, and y values must be scaled into 0–1 to appear.
            smart_chart.Viewport.Visible = new Rect(0, 0, 0.6, 1);
            // Taking MouseNavigation out of the children disables panning and zooming, so the view
            // stays at the rectangle set just above.
            smart_chart.Children.Remove(smart_chart.MouseNavigation);
            smart_chart.DefaultContextMenu.Remove();
            // With AutoFitToView off, added points do not rescale the viewport; data beyond x 0.6
            // simply falls outside the view.
            smart_chart.Viewport.AutoFitToView = false;
            //----------
            Canvas.SetLeft(smart_chart, 238);
            Canvas.SetTop(smart_chart, 123);
            canvas_record.Children.Add(smart_chart);
            //============================
            SolidColorBrush brush_line_3v = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x00, 0x00));
            SolidColorBrush brush_line_5v = new SolidColorBrush(Color.FromArgb(0xff, 0xa4, 0xf8, 0x07));
            SolidColorBrush brush_line_12v = new SolidColorBrush(Color.FromArgb(0xff, 0x00, 0xff, 0xff));
            SolidColorBrush brush_line_vcore = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x00, 0xff));
            SolidColorBrush brush_line_cpufan = new SolidColorBrush(Color.FromArgb(0xff, 0x2f, 0xd3, 0xff));
            SolidColorBrush brush_line_cpufan2 = new SolidColorBrush(Color.FromArgb(0xff, 0x0a, 0xff, 0x82));
            SolidColorBrush brush_line_sys1 = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x49, 0x0a));
            SolidColorBrush brush_line_sys2 = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xf6, 0x00));
            SolidColorBrush brush_line_sys3 = new SolidColorBrush(Color.FromArgb(0xff, 0x00, 0x6b, 0xfd));
            SolidColorBrush brush_line_sys4 = new SolidColorBrush(Color.FromArgb(0xff, 0x7c, 0x62, 0xff));
            SolidColorBrush brush_line_sys5 = new SolidColorBrush(Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0));
            SolidColorBrush brush_line_sys6 = new SolidColorBrush(Color.FromArgb(0xff, 0xd1, 0x00, 0x00));
            SolidColorBrush brush_line_sys7 = new SolidColorBrush(Color.FromArgb(0xff, 0xf8, 0x07, 0xa4));
            SolidColorBrush brush_line_sys8 = new SolidColorBrush(Color.FromArgb(0xff, 0x90, 0x00, 0x8c));
            SolidColorBrush brush_line_wflow = new SolidColorBrush(Color.FromArgb(0xff, 0x00, 0x75, 0x29));
            SolidColorBrush brush_line_cputemp = new SolidColorBrush(Color.FromArgb(0xff, 0x2f, 0xd3, 0xff));
            SolidColorBrush brush_line_cputemp2 = new SolidColorBrush(Color.FromArgb(0xff, 0x00, 0x75, 0x29));
            SolidColorBrush brush_line_systemp = new SolidColorBrush(Color.FromArgb(0xff, 0x0a, 0xff, 0x82));
            SolidColorBrush brush_line_nbtemp = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0x49, 0x0a));
            SolidColorBrush brush_line_systemp2 = new SolidColorBrush(Color.FromArgb(0xff, 0xff, 0xf6, 0x00));
            SolidColorBrush brush_line_systemp3 = new SolidColorBrush(Color.FromArgb(0xff, 0x00, 0x6b, 0xfd));
            SolidColorBrush brush_line_systemp4 = new SolidColorBrush(Color.FromArgb(0xff, 0x7c, 0x62, 0xff));
            SolidColorBrush brush_line_systemp5 = new SolidColorBrush(Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0));
            SolidColorBrush brush_line_systemp6 = new SolidColorBrush(Color.FromArgb(0xff, 0xd1, 0x00, 0x00));
            SolidColorBrush brush_line_systemp7 = new SolidColorBrush(Color.FromArgb(0xff, 0xf8, 0x07, 0xa4));
            SolidColorBrush brush_line_systemp8 = new SolidColorBrush(Color.FromArgb(0xff, 0x90, 0x00, 0x8c));
            SolidColorBrush brush_line_systemp9 = new SolidColorBrush(Color.FromArgb(0xff, 0xb0, 0xe4, 0x58));
            SolidColorBrush brush_line_systemp10 = new SolidColorBrush(Color.FromArgb(0xff, 0xcc, 0xd1, 0x00));
            // Each pen is shared by a live graph and its history graph, so a change to a pen's
            // brush or thickness shows on both charts at once.
            Pen pen_3v = new Pen(brush_line_3v, 2);
            Pen pen_5v = new Pen(brush_line_5v, 2);
            Pen pen_12v = new Pen(brush_line_12v, 2);
            Pen pen_vcore = new Pen(brush_line_vcore, 2);
            Pen pen_cpufan = new Pen(brush_line_cpufan, 2);
            Pen pen_cpufan2 = new Pen(brush_line_cpufan2, 2);
            Pen pen_sys1 = new Pen(brush_line_sys1, 2);
            Pen pen_sys2 = new Pen(brush_line_sys2, 2);
            Pen pen_sys3 = new Pen(brush_line_sys3, 2);
            Pen pen_sys4 = new Pen(brush_line_sys4, 2);
            Pen pen_sys5 = new Pen(brush_line_sys5, 2);
            Pen pen_sys6 = new Pen(brush_line_sys6, 2);
            Pen pen_sys7 = new Pen(brush_line_sys7, 2);
            Pen pen_sys8 = new Pen(brush_line_sys8, 2);
            Pen pen_wflow = new Pen(brush_line_wflow, 2);
            Pen pen_cputemp = new Pen(brush_line_cputemp, 2);
            Pen pen_cputemp2 = new Pen(brush_line_cputemp2, 2);
            Pen pen_systemp = new Pen(brush_line_systemp, 2);
            Pen pen_nbtemp = new Pen(brush_line_nbtemp, 2);
            Pen pen_systemp2 = new Pen(brush_line_systemp2, 2);
            Pen pen_systemp3 = new Pen(brush_line_systemp3, 2);
            Pen pen_systemp4 = new Pen(brush_line_systemp4, 2);
            Pen pen_systemp5 = new Pen(brush_line_systemp5, 2);
            Pen pen_systemp6 = new Pen(brush_line_systemp6, 2);
            Pen pen_systemp7 = new Pen(brush_line_systemp7, 2);
            Pen pen_systemp8 = new Pen(brush_line_systemp8, 2);
            Pen pen_systemp9 = new Pen(brush_line_systemp9, 2);
            Pen pen_systemp10 = new Pen(brush_line_systemp10, 2);
            //============================
            data_3v.Add(new Point(-0.01, 0.1));
            data_5v.Add(new Point(-0.01, 0.1));
            data_12v.Add(new Point(-0.01, 0.1));
            data_vcore.Add(new Point(-0.01, 0.1));
            data_cpufan.Add(new Point(-0.01, 0.1));
            data_cpufan2.Add(new Point(-0.01, 0.1));
            data_sys1.Add(new Point(-0.01, 0.1));
            data_sys2.Add(new Point(-0.01, 0.1));
            data_sys3.Add(new Point(-0.01, 0.1));
            data_sys4.Add(new Point(-0.01, 0.1));
            data_sys5.Add(new Point(-0.01, 0.1));
            data_sys6.Add(new Point(-0.01, 0.1));
            data_sys7.Add(new Point(-0.01, 0.1));
            data_sys8.Add(new Point(-0.01, 0.1));
            data_wflow.Add(new Point(-0.01, 0.1));
            data_cputemp.Add(new Point(-0.01, 0.1));
            data_cputemp2.Add(new Point(-0.01, 0.1));
            data_systemp.Add(new Point(-0.01, 0.1));
            data_nbtemp.Add(new Point(-0.01, 0.1));
            data_systemp2.Add(new Point(-0.01, 0.1));
            data_systemp3.Add(new Point(-0.01, 0.1));
            data_systemp4.Add(new Point(-0.01, 0.1));
            data_systemp5.Add(new Point(-0.01, 0.1));
            data_systemp6.Add(new Point(-0.01, 0.1));
            data_systemp7.Add(new Point(-0.01, 0.1));
            data_systemp8.Add(new Point(-0.01, 0.1));
            data_systemp9.Add(new Point(-0.01, 0.1));
            data_systemp10.Add(new Point(-0.01, 0.1));
            //============================
            enum_data_3v = new EnumerableDataSource<Point>(data_3v);
            enum_data_5v = new EnumerableDataSource<Point>(data_5v);
            enum_data_12v = new EnumerableDataSource<Point>(data_12v);
            enum_data_vcore = new EnumerableDataSource<Point>(data_vcore);
            enum_data_cpufan = new EnumerableDataSource<Point>(data_cpufan);
            enum_data_cpufan2 = new EnumerableDataSource<Point>(data_cpufan2);
            enum_data_sys1 = new EnumerableDataSource<Point>(data_sys1);
            enum_data_sys2 = new EnumerableDataSource<Point>(data_sys2);
            enum_data_sys3 = new EnumerableDataSource<Point>(data_sys3);
            enum_data_sys4 = new EnumerableDataSource<Point>(data_sys4);
            enum_data_sys5 = new EnumerableDataSource<Point>(data_sys5);
            enum_data_sys6 = new EnumerableDataSource<Point>(data_sys6);
            enum_data_sys7 = new EnumerableDataSource<Point>(data_sys7);
            enum_data_sys8 = new EnumerableDataSource<Point>(data_sys8);
            enum_data_wflow = new EnumerableDataSource<Point>(data_wflow);
            enum_data_cputemp = new EnumerableDataSource<Point>(data_cputemp);
            enum_data_cputemp2 = new EnumerableDataSource<Point>(data_cputemp2);
            enum_data_systemp = new EnumerableDataSource<Point>(data_systemp);
            enum_data_nbtemp = new EnumerableDataSource<Point>(data_nbtemp);
            enum_data_systemp2 = new EnumerableDataSource<Point>(data_systemp2);
            enum_data_systemp3 = new EnumerableDataSource<Point>(data_systemp3);
            enum_data_systemp4 = new EnumerableDataSource<Point>(data_systemp4);
            enum_data_systemp5 = new EnumerableDataSource<Point>(data_systemp5);
            enum_data_systemp6 = new EnumerableDataSource<Point>(data_systemp6);
            enum_data_systemp7 = new EnumerableDataSource<Point>(data_systemp7);
            enum_data_systemp8 = new EnumerableDataSource<Point>(data_systemp8);
            enum_data_systemp9 = new EnumerableDataSource<Point>(data_systemp9);
            enum_data_systemp10 = new EnumerableDataSource<Point>(data_systemp10);
            // Identity mapping: each Point's X is plotted as x and its Y as y with no scaling, so
            // the lists must already hold viewport-ready values.
            enum_data_3v.SetXYMapping(p => p);
            enum_data_5v.SetXYMapping(p => p);
            enum_data_12v.SetXYMapping(p => p);
            enum_data_vcore.SetXYMapping(p => p);
            enum_data_cpufan.SetXYMapping(p => p);
            enum_data_cpufan2.SetXYMapping(p => p);
            enum_data_sys1.SetXYMapping(p => p);
            enum_data_sys2.SetXYMapping(p => p);
            enum_data_sys3.SetXYMapping(p => p);
            enum_data_sys4.SetXYMapping(p => p);
            enum_data_sys5.SetXYMapping(p => p);
            enum_data_sys6.SetXYMapping(p => p);
            enum_data_sys7.SetXYMapping(p => p);
            enum_data_sys8.SetXYMapping(p => p);
            enum_data_wflow.SetXYMapping(p => p);
            enum_data_cputemp.SetXYMapping(p => p);
            enum_data_cputemp2.SetXYMapping(p => p);
            enum_data_systemp.SetXYMapping(p => p);
            enum_data_nbtemp.SetXYMapping(p => p);
            enum_data_systemp2.SetXYMapping(p => p);
            enum_data_systemp3.SetXYMapping(p => p);
            enum_data_systemp4.SetXYMapping(p => p);
            enum_data_systemp5.SetXYMapping(p => p);
            enum_data_systemp6.SetXYMapping(p => p);
            enum_data_systemp7.SetXYMapping(p => p);
            enum_data_systemp8.SetXYMapping(p => p);
            enum_data_systemp9.SetXYMapping(p => p);
            enum_data_systemp10.SetXYMapping(p => p);
            //============================
            var graph_3v = smart_chart.AddLineGraph(enum_data_3v, pen_3v, (ElementPointMarker)null, null);
            var graph_5v = smart_chart.AddLineGraph(enum_data_5v, pen_5v, (ElementPointMarker)null, null);
            var graph_12v = smart_chart.AddLineGraph(enum_data_12v, pen_12v, (ElementPointMarker)null, null);
            var graph_vcore = smart_chart.AddLineGraph(enum_data_vcore, pen_vcore, (ElementPointMarker)null, null);
            var graph_cpufan = smart_chart.AddLineGraph(enum_data_cpufan, pen_cpufan, (ElementPointMarker)null, null);
            var graph_cpufan2 = smart_chart.AddLineGraph(enum_data_cpufan2, pen_cpufan2, (ElementPointMarker)null, null);
            var graph_sys1 = smart_chart.AddLineGraph(enum_data_sys1, pen_sys1, (ElementPointMarker)null, null);
            var graph_sys2 = smart_chart.AddLineGraph(enum_data_sys2, pen_sys2, (ElementPointMarker)null, null);
            var graph_sys3 = smart_chart.AddLineGraph(enum_data_sys3, pen_sys3, (ElementPointMarker)null, null);
            var graph_sys4 = smart_chart.AddLineGraph(enum_data_sys4, pen_sys4, (ElementPointMarker)null, null);
            var graph_sys5 = smart_chart.AddLineGraph(enum_data_sys5, pen_sys5, (ElementPointMarker)null, null);
            var graph_sys6 = smart_chart.AddLineGraph(enum_data_sys6, pen_sys6, (ElementPointMarker)null, null);
            var graph_sys7 = smart_chart.AddLineGraph(enum_data_sys7, pen_sys7, (ElementPointMarker)null, null);
            var graph_sys8 = smart_chart.AddLineGraph(enum_data_sys8, pen_sys8, (ElementPointMarker)null, null);
            var graph_wflow = smart_chart.AddLineGraph(enum_data_wflow, pen_wflow, (ElementPointMarker)null, null);
            var graph_cputemp = smart_chart.AddLineGraph(enum_data_cputemp, pen_cputemp, (ElementPointMarker)null, null);
            var graph_cputemp2 = smart_chart.AddLineGraph(enum_data_cputemp2, pen_cputemp2, (ElementPointMarker)null, null);
            var graph_systemp = smart_chart.AddLineGraph(enum_data_systemp, pen_systemp, (ElementPointMarker)null, null);
            var graph_nbtemp = smart_chart.AddLineGraph(enum_data_nbtemp, pen_nbtemp, (ElementPointMarker)null, null);
            var graph_systemp2 = smart_chart.AddLineGraph(enum_data_systemp2, pen_systemp2, (ElementPointMarker)null, null);
            var graph_systemp3 = smart_chart.AddLineGraph(enum_data_systemp3, pen_systemp3, (ElementPointMarker)null, null);
            var graph_systemp4 = smart_chart.AddLineGraph(enum_data_systemp4, pen_systemp4, (ElementPointMarker)null, null);
            var graph_systemp5 = smart_chart.AddLineGraph(enum_data_systemp5, pen_systemp5, (ElementPointMarker)null, null);
            var graph_systemp6 = smart_chart.AddLineGraph(enum_data_systemp6, pen_systemp6, (ElementPointMarker)null, null);
            var graph_systemp7 = smart_chart.AddLineGraph(enum_data_systemp7, pen_systemp7, (ElementPointMarker)null, null);
            var graph_systemp8 = smart_chart.AddLineGraph(enum_data_systemp8, pen_systemp8, (ElementPointMarker)null, null);
            var graph_systemp9 = smart_chart.AddLineGraph(enum_data_systemp9, pen_systemp9, (ElementPointMarker)null, null);
            var graph_systemp10 = smart_chart.AddLineGraph(enum_data_systemp10, pen_systemp10, (ElementPointMarker)null, null);
            //============================
            dataFollowChart_3v = new DataFollowChart(graph_3v.LineGraph);
            dataFollowChart_3v.CustomDataContextCallback = () =>
            {
                // ClosestPointIndex is -1 when there is no nearest point; indexing the list with
                // -1 would throw, so in that case the callback leaves the label untouched.
                if (dataFollowChart_3v.ClosestPointIndex != -1)
                {
                    // The cast yields the live 3v list; the follower's index refers to that list,
                    // with the seed point at index 0.
                    var ds = enum_data_3v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_3v.ClosestPointIndex];
                    // Formats Y with three decimals and parses it back, rounding Y to 0.001; both
                    // calls use the current culture, so the round trip also works where the
                    // decimal separator is a comma. The result is inverted: Y 0.236 gives about
                    // 4.237, and a Y that rounds to 0 gives float infinity rather than an
                    // exception.
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // 14 / (1 / Y) is 14 × Y: Y 0.236 gives 3.304, and the infinity from a zero Y
                    // gives 0. The 3v readout therefore maps the chart's 0–1 range onto 0–14 V.
                    double sVoltData = 14 / realData;
                    // 3v is shown with three decimals, "3.304V", while the 5v, 12v and Vcore
                    // readouts use four.
                    current_3v.Content = sVoltData.ToString("#0.000") + "V";
                    // Both paths return null; the callback's visible effect is only the label text
                    // set above.
                    return null;
                }
                return null;
            };
            // Added to the chart after the line graph it follows, one follower per series.
            smart_chart.Children.Add(dataFollowChart_3v);
            //=================
            dataFollowChart_5v = new DataFollowChart(graph_5v.LineGraph);
            dataFollowChart_5v.CustomDataContextCallback = () =>
            {
                // Same guard and lookup as 3v, on the 5v follower and list; only the label and the
                // number of decimals differ.
                if (dataFollowChart_5v.ClosestPointIndex != -1)
                {
                    var ds = enum_data_5v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_5v.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // Same 14 × Y scale as 3v: Y 0.357 gives 4.998.
                    double sVoltData = 14 / realData;
                    // Four decimals, so Y 0.357 shows as "4.9980V"; since Y was rounded to three
                    // places first, the fourth digit comes only from the multiplication.
                    current_5v.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_5v);
            //=================
            dataFollowChart_12v = new DataFollowChart(graph_12v.LineGraph);
            dataFollowChart_12v.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_12v.ClosestPointIndex != -1)
                {
                    var ds = enum_data_12v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_12v.ClosestPointIndex];
                    // Rounding Y to three places sets the step of the readout: 14 × 0.001 = 0.014
                    // V, so consecutive 12v readouts differ by multiples of 0.014 V.
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // Also 14 × Y: Y 0.857 gives 11.998, shown as "11.9980V". All voltage series
                    // share this 0–14 scale, so a 12 V reading plots near the top of the chart.
                    double sVoltData = 14 / realData;
                    current_12v.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_12v);
            //=================
            dataFollowChart_vcore = new DataFollowChart(graph_vcore.LineGraph);
            dataFollowChart_vcore.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_vcore.ClosestPointIndex != -1)
                {
                    var ds = enum_data_vcore.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_vcore.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // Vcore shares the 14 × Y scale, so a reading near 1.2 V needs Y about 0.086
                    // (14 × 0.086 = 1.204) and plots in the lowest band of the chart.
                    double sVoltData = 14 / realData;
                    current_vcore.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_vcore);
            //=================
            dataFollowChart_cpufan = new DataFollowChart(graph_cpufan.LineGraph);
            dataFollowChart_cpufan.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_cpufan.ClosestPointIndex != -1)
                {
                    // The index from the cpufan follower is applied to the cpufan list; follower
                    // and list must belong to the same series or the label would show another
                    // series' value.
                    var ds = enum_data_cpufan.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_cpufan.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // Fan series use 12000 × Y instead: Y 0.125 gives 1 / 0.125 = 8, and 12000 / 8
                    // = 1500.
                    double sVoltData = 12000 / realData;
                    // Formatted with no decimals plus "rpm", e.g. "1500rpm"; the variable is
                    // called sVoltData here as in the voltage callbacks.
                    current_cpufan.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_cpufan);
            //=================
            dataFollowChart_cpufan2 = new DataFollowChart(graph_cpufan2.LineGraph);
            dataFollowChart_cpufan2.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_cpufan2.ClosestPointIndex != -1)
                {
                    var ds = enum_data_cpufan2.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_cpufan2.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // cpufan2 uses the same 12000 × Y scale; Y 0.333 gives 3996rpm.
                    double sVoltData = 12000 / realData;
                    current_cpufan2.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_cpufan2);
            //=================
            dataFollowChart_sys1 = new DataFollowChart(graph_sys1.LineGraph);
            dataFollowChart_sys1.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys1.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys1.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys1.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // System fans use the same scale: Y 0.05 reads as 600rpm, and the full chart
                    // height corresponds to 12000rpm.
                    double sVoltData = 12000 / realData;
                    current_sys1.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys1);
            //=================
            dataFollowChart_sys2 = new DataFollowChart(graph_sys2.LineGraph);
            dataFollowChart_sys2.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys2.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys2.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys2.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys2.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys2);
            //=================
            dataFollowChart_sys3 = new DataFollowChart(graph_sys3.LineGraph);
            dataFollowChart_sys3.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys3.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys3.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys3.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys3.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys3);
            //=================
            dataFollowChart_sys4 = new DataFollowChart(graph_sys4.LineGraph);
            dataFollowChart_sys4.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys4.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys4.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys4.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys4.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys4);
            //=================
            dataFollowChart_sys5 = new DataFollowChart(graph_sys5.LineGraph);
            dataFollowChart_sys5.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys5.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys5.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys5.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys5.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys5);
            //=================
            dataFollowChart_sys6 = new DataFollowChart(graph_sys6.LineGraph);
            dataFollowChart_sys6.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys6.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys6.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys6.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys6.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys6);
            //=================
            dataFollowChart_sys7 = new DataFollowChart(graph_sys7.LineGraph);
            dataFollowChart_sys7.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys7.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys7.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys7.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // Rounding Y to 0.001 before scaling makes fan readouts move in steps of 12
                    // rpm (12000 × 0.001).
                    double sVoltData = 12000 / realData;
                    current_sys7.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys7);
            //=================
            dataFollowChart_sys8 = new DataFollowChart(graph_sys8.LineGraph);
            dataFollowChart_sys8.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_sys8.ClosestPointIndex != -1)
                {
                    var ds = enum_data_sys8.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_sys8.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    current_sys8.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_sys8);
            //=================
            dataFollowChart_wflow = new DataFollowChart(graph_wflow.LineGraph);
            dataFollowChart_wflow.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_wflow.ClosestPointIndex != -1)
                {
                    var ds = enum_data_wflow.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_wflow.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // wflow is scaled and labelled like the fans, 12000 × Y with an rpm suffix,
                    // even though its row is created with display false.
                    double sVoltData = 12000 / realData;
                    current_wflow.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            smart_chart.Children.Add(dataFollowChart_wflow);
            //=================
            char degree = '°';
            // The degree character declared just above is captured by every temperature callback
            // on both charts and appended to the rounded value.
            dataFollowChart_cputemp = new DataFollowChart(graph_cputemp.LineGraph);
            dataFollowChart_cputemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_cputemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_cputemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_cputemp.ClosestPointIndex];
                        // As in the other callbacks, realData is the reciprocal of Y rounded to
                        // three decimals.
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        // 1 / realData undoes that reciprocal, so the result is the rounded Y
                        // minus 2.8, with no multiplier as in the voltage and fan callbacks.
                        double sVoltData = 1 / realData - 2.8;
                        // Formatted with no decimals; adding a char to a string appends the
                        // character, giving the number followed directly by the degree sign.
                        current_cputem.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_cputemp);
            //=================
            dataFollowChart_cputemp2 = new DataFollowChart(graph_cputemp2.LineGraph);
            dataFollowChart_cputemp2.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_cputemp2.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_cputemp2.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_cputemp2.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_cputem2.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_cputemp2);
            //=================
            dataFollowChart_systemp = new DataFollowChart(graph_systemp.LineGraph);
            dataFollowChart_systemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp);
            //=================
            dataFollowChart_nbtemp = new DataFollowChart(graph_nbtemp.LineGraph);
            dataFollowChart_nbtemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_nbtemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_nbtemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_nbtemp.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_nbtemp.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_nbtemp);
            //=================
            dataFollowChart_systemp2 = new DataFollowChart(graph_systemp2.LineGraph);
            dataFollowChart_systemp2.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp2.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp2.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp2.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp2.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp2);
            //=================
            dataFollowChart_systemp3 = new DataFollowChart(graph_systemp3.LineGraph);
            dataFollowChart_systemp3.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp3.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp3.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp3.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp3.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp3);
            //=================
            dataFollowChart_systemp4 = new DataFollowChart(graph_systemp4.LineGraph);
            dataFollowChart_systemp4.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp4.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp4.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp4.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp4.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp4);
            //=================
            dataFollowChart_systemp5 = new DataFollowChart(graph_systemp5.LineGraph);
            dataFollowChart_systemp5.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp5.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp5.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp5.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp5.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp5);
            //=================
            dataFollowChart_systemp6 = new DataFollowChart(graph_systemp6.LineGraph);
            dataFollowChart_systemp6.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp6.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp6.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp6.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp6.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp6);
            //=================
            dataFollowChart_systemp7 = new DataFollowChart(graph_systemp7.LineGraph);
            dataFollowChart_systemp7.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp7.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp7.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp7.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp7.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp7);
            //=================
            dataFollowChart_systemp8 = new DataFollowChart(graph_systemp8.LineGraph);
            dataFollowChart_systemp8.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp8.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp8.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp8.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp8.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp8);
            //=================
            dataFollowChart_systemp9 = new DataFollowChart(graph_systemp9.LineGraph);
            dataFollowChart_systemp9.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp9.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp9.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp9.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp9.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp9);
            //=================
            dataFollowChart_systemp10 = new DataFollowChart(graph_systemp10.LineGraph);
            dataFollowChart_systemp10.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_systemp10.ClosestPointIndex != -1)
                    {
                        var ds = enum_data_systemp10.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_systemp10.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        current_systemp10.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            smart_chart.Children.Add(dataFollowChart_systemp10);
            //=================
            //================================================
            chart_record.BorderBrush = brush;
            // History chart set up like the live one: the same border brush object, the same 373
            // by 250 size and the same 292929 background.
            chart_record.Width = 373;
            chart_record.Height = 250;
            chart_record.Background = new SolidColorBrush(Color.FromArgb(0xff, 0x29, 0x29, 0x29));
            //============================
            for (int i = 0; i < 9; i++)
            {
                // Same nine gridlines at 0.1 to 0.9 as the live chart, so both charts have ten
                // bands of about 25 pixels.
                HorizontalLine hl = new HorizontalLine();
                hl.Value = 0.1 * (i + 1);
                hl.StrokeThickness = 0.2;
                SolidColorBrush brush_hl = new SolidColorBrush();
                brush_hl.Color = Color.FromArgb(0xff, 0x47, 0x47, 0x47);
                hl.Stroke = brush_hl;
                chart_record.Children.Add(hl);
            }
            //============================
            CursorCoordinateGraph cursorcoordinate2 = new CursorCoordinateGraph();
            cursorcoordinate2.ShowHorizontalLine = false;
            cursorcoordinate2.LineStroke = Brushes.Orange;
            chart_record.Children.Add(cursorcoordinate2);
            //============================
            chart_record.MainHorizontalAxis = null;
            chart_record.MainVerticalAxis = null;
            // Same fixed view of x 0–0.6 and y 0–1 as the live chart, with axes removed above and
            // navigation, context menu and auto-fit removed next.
            chart_record.Viewport.Visible = new Rect(0, 0, 0.6, 1);
            chart_record.Children.Remove(chart_record.MouseNavigation);
            chart_record.DefaultContextMenu.Remove();
            chart_record.Viewport.AutoFitToView = false;
            //-----------
            Canvas.SetLeft(chart_record, 238);
            // History chart at (238, 158), 35 pixels lower than the live chart, leaving the band
            // at y 111–113 for the calendar image, record picker and delete and home buttons; it
            // covers y 158–408.
            Canvas.SetTop(chart_record, 158);
            canvas_history.Children.Add(chart_record);
            //----------
            history_3v.Add(new Point(-0.01, 0.1));
            history_5v.Add(new Point(-0.01, 0.1));
            history_12v.Add(new Point(-0.01, 0.1));
            history_vcore.Add(new Point(-0.01, 0.1));
            history_cpufan.Add(new Point(-0.01, 0.1));
            history_cpufan2.Add(new Point(-0.01, 0.1));
            history_sys1.Add(new Point(-0.01, 0.1));
            history_sys2.Add(new Point(-0.01, 0.1));
            history_sys3.Add(new Point(-0.01, 0.1));
            history_sys4.Add(new Point(-0.01, 0.1));
            history_sys5.Add(new Point(-0.01, 0.1));
            history_sys6.Add(new Point(-0.01, 0.1));
            history_sys7.Add(new Point(-0.01, 0.1));
            history_sys8.Add(new Point(-0.01, 0.1));
            history_wflow.Add(new Point(-0.01, 0.1));
            history_cputemp.Add(new Point(-0.01, 0.1));
            history_cputemp2.Add(new Point(-0.01, 0.1));
            history_systemp.Add(new Point(-0.01, 0.1));
            history_nbtemp.Add(new Point(-0.01, 0.1));
            history_systemp2.Add(new Point(-0.01, 0.1));
            history_systemp3.Add(new Point(-0.01, 0.1));
            history_systemp4.Add(new Point(-0.01, 0.1));
            history_systemp5.Add(new Point(-0.01, 0.1));
            history_systemp6.Add(new Point(-0.01, 0.1));
            history_systemp7.Add(new Point(-0.01, 0.1));
            history_systemp8.Add(new Point(-0.01, 0.1));
            history_systemp9.Add(new Point(-0.01, 0.1));
            history_systemp10.Add(new Point(-0.01, 0.1));
            //============================
            enum_history_3v = new EnumerableDataSource<Point>(history_3v);
            enum_history_5v = new EnumerableDataSource<Point>(history_5v);
            enum_history_12v = new EnumerableDataSource<Point>(history_12v);
            enum_history_vcore = new EnumerableDataSource<Point>(history_vcore);
            enum_history_cpufan = new EnumerableDataSource<Point>(history_cpufan);
            enum_history_cpufan2 = new EnumerableDataSource<Point>(history_cpufan2);
            enum_history_sys1 = new EnumerableDataSource<Point>(history_sys1);
            enum_history_sys2 = new EnumerableDataSource<Point>(history_sys2);
            enum_history_sys3 = new EnumerableDataSource<Point>(history_sys3);
            enum_history_sys4 = new EnumerableDataSource<Point>(history_sys4);
            enum_history_sys5 = new EnumerableDataSource<Point>(history_sys5);
            enum_history_sys6 = new EnumerableDataSource<Point>(history_sys6);
            enum_history_sys7 = new EnumerableDataSource<Point>(history_sys7);
            enum_history_sys8 = new EnumerableDataSource<Point>(history_sys8);
            enum_history_wflow = new EnumerableDataSource<Point>(history_wflow);
            enum_history_cputemp = new EnumerableDataSource<Point>(history_cputemp);
            enum_history_cputemp2 = new EnumerableDataSource<Point>(history_cputemp2);
            enum_history_systemp = new EnumerableDataSource<Point>(history_systemp);
            enum_history_nbtemp = new EnumerableDataSource<Point>(history_nbtemp);
            enum_history_systemp2 = new EnumerableDataSource<Point>(history_systemp2);
            enum_history_systemp3 = new EnumerableDataSource<Point>(history_systemp3);
            enum_history_systemp4 = new EnumerableDataSource<Point>(history_systemp4);
            enum_history_systemp5 = new EnumerableDataSource<Point>(history_systemp5);
            enum_history_systemp6 = new EnumerableDataSource<Point>(history_systemp6);
            enum_history_systemp7 = new EnumerableDataSource<Point>(history_systemp7);
            enum_history_systemp8 = new EnumerableDataSource<Point>(history_systemp8);
            enum_history_systemp9 = new EnumerableDataSource<Point>(history_systemp9);
            enum_history_systemp10 = new EnumerableDataSource<Point>(history_systemp10);
            // Identity mapping again: the history lists must hold y values in 0–1 for their lines
            // to show inside the fixed view.
            enum_history_3v.SetXYMapping(p => p);
            enum_history_5v.SetXYMapping(p => p);
            enum_history_12v.SetXYMapping(p => p);
            enum_history_vcore.SetXYMapping(p => p);
            enum_history_cpufan.SetXYMapping(p => p);
            enum_history_cpufan2.SetXYMapping(p => p);
            enum_history_sys1.SetXYMapping(p => p);
            enum_history_sys2.SetXYMapping(p => p);
            enum_history_sys3.SetXYMapping(p => p);
            enum_history_sys4.SetXYMapping(p => p);
            enum_history_sys5.SetXYMapping(p => p);
            enum_history_sys6.SetXYMapping(p => p);
            enum_history_sys7.SetXYMapping(p => p);
            enum_history_sys8.SetXYMapping(p => p);
            enum_history_wflow.SetXYMapping(p => p);
            enum_history_cputemp.SetXYMapping(p => p);
            enum_history_cputemp2.SetXYMapping(p => p);
            enum_history_systemp.SetXYMapping(p => p);
            enum_history_nbtemp.SetXYMapping(p => p);
            enum_history_systemp2.SetXYMapping(p => p);
            enum_history_systemp3.SetXYMapping(p => p);
            enum_history_systemp4.SetXYMapping(p => p);
            enum_history_systemp5.SetXYMapping(p => p);
            enum_history_systemp6.SetXYMapping(p => p);
            enum_history_systemp7.SetXYMapping(p => p);
            enum_history_systemp8.SetXYMapping(p => p);
            enum_history_systemp9.SetXYMapping(p => p);
            enum_history_systemp10.SetXYMapping(p => p);
           //============================
            var graph_history_3v = chart_record.AddLineGraph(enum_history_3v, pen_3v, (ElementPointMarker)null, null);
            var graph_history_5v = chart_record.AddLineGraph(enum_history_5v, pen_5v, (ElementPointMarker)null, null);
            var graph_history_12v = chart_record.AddLineGraph(enum_history_12v, pen_12v, (ElementPointMarker)null, null);
            var graph_history_vcore = chart_record.AddLineGraph(enum_history_vcore, pen_vcore, (ElementPointMarker)null, null);
            var graph_history_cpufan = chart_record.AddLineGraph(enum_history_cpufan, pen_cpufan, (ElementPointMarker)null, null);
            var graph_history_cpufan2 = chart_record.AddLineGraph(enum_history_cpufan2, pen_cpufan2, (ElementPointMarker)null, null);
            var graph_history_sys1 = chart_record.AddLineGraph(enum_history_sys1, pen_sys1, (ElementPointMarker)null, null);
            var graph_history_sys2 = chart_record.AddLineGraph(enum_history_sys2, pen_sys2, (ElementPointMarker)null, null);
            var graph_history_sys3 = chart_record.AddLineGraph(enum_history_sys3, pen_sys3, (ElementPointMarker)null, null);
            var graph_history_sys4 = chart_record.AddLineGraph(enum_history_sys4, pen_sys4, (ElementPointMarker)null, null);
            var graph_history_sys5 = chart_record.AddLineGraph(enum_history_sys5, pen_sys5, (ElementPointMarker)null, null);
            var graph_history_sys6 = chart_record.AddLineGraph(enum_history_sys6, pen_sys6, (ElementPointMarker)null, null);
            var graph_history_sys7 = chart_record.AddLineGraph(enum_history_sys7, pen_sys7, (ElementPointMarker)null, null);
            var graph_history_sys8 = chart_record.AddLineGraph(enum_history_sys8, pen_sys8, (ElementPointMarker)null, null);
            var graph_history_wflow = chart_record.AddLineGraph(enum_history_wflow, pen_wflow, (ElementPointMarker)null, null);
            var graph_history_cputemp = chart_record.AddLineGraph(enum_history_cputemp, pen_cputemp, (ElementPointMarker)null, null);
            var graph_history_cputemp2 = chart_record.AddLineGraph(enum_history_cputemp2, pen_cputemp2, (ElementPointMarker)null, null);
            var graph_history_systemp = chart_record.AddLineGraph(enum_history_systemp, pen_systemp, (ElementPointMarker)null, null);
            var graph_history_nbtemp = chart_record.AddLineGraph(enum_history_nbtemp, pen_nbtemp, (ElementPointMarker)null, null);
            var graph_history_systemp2 = chart_record.AddLineGraph(enum_history_systemp2, pen_systemp2, (ElementPointMarker)null, null);
            var graph_history_systemp3 = chart_record.AddLineGraph(enum_history_systemp3, pen_systemp3, (ElementPointMarker)null, null);
            var graph_history_systemp4 = chart_record.AddLineGraph(enum_history_systemp4, pen_systemp4, (ElementPointMarker)null, null);
            var graph_history_systemp5 = chart_record.AddLineGraph(enum_history_systemp5, pen_systemp5, (ElementPointMarker)null, null);
            var graph_history_systemp6 = chart_record.AddLineGraph(enum_history_systemp6, pen_systemp6, (ElementPointMarker)null, null);
            var graph_history_systemp7 = chart_record.AddLineGraph(enum_history_systemp7, pen_systemp7, (ElementPointMarker)null, null);
            var graph_history_systemp8 = chart_record.AddLineGraph(enum_history_systemp8, pen_systemp8, (ElementPointMarker)null, null);
            var graph_history_systemp9 = chart_record.AddLineGraph(enum_history_systemp9, pen_systemp9, (ElementPointMarker)null, null);
            var graph_history_systemp10 = chart_record.AddLineGraph(enum_history_systemp10, pen_systemp10, (ElementPointMarker)null, null);
            //============================
            dataFollowChart_history_3v = new DataFollowChart(graph_history_3v.LineGraph);
            dataFollowChart_history_3v.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_3v.ClosestPointIndex != -1)
                {
                    var ds = enum_history_3v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_3v.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 14 / realData;
                    // History 3v uses the same 14 × Y and three decimals: Y 0.240 gives "3.360V".
                    history_current_3v.Content = sVoltData.ToString("#0.000") + "V";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_3v);
            //=================
            dataFollowChart_history_5v = new DataFollowChart(graph_history_5v.LineGraph);
            dataFollowChart_history_5v.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_5v.ClosestPointIndex != -1)
                {
                    var ds = enum_history_5v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_5v.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 14 / realData;
                    // History 5v keeps four decimals: Y 0.350 shows "4.9000V".
                    history_current_5v.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_5v);
            //=================
            dataFollowChart_history_12v = new DataFollowChart(graph_history_12v.LineGraph);
            dataFollowChart_history_12v.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_12v.ClosestPointIndex != -1)
                {
                    var ds = enum_history_12v.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_12v.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 14 / realData;
                    history_current_12v.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_12v);
            //=================
            dataFollowChart_history_vcore = new DataFollowChart(graph_history_vcore.LineGraph);
            dataFollowChart_history_vcore.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_vcore.ClosestPointIndex != -1)
                {
                    var ds = enum_history_vcore.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_vcore.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 14 / realData;
                    history_current_vcore.Content = sVoltData.ToString("#0.0000") + "V";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_vcore);
            //=================
            dataFollowChart_history_cpufan = new DataFollowChart(graph_history_cpufan.LineGraph);
            dataFollowChart_history_cpufan.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_cpufan.ClosestPointIndex != -1)
                {
                    var ds = enum_history_cpufan.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_cpufan.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // History fans use 12000 × Y: Y 0.2 shows "2400rpm".
                    double sVoltData = 12000 / realData;
                    history_current_cpufan.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_cpufan);
            //=================
            dataFollowChart_history_cpufan2 = new DataFollowChart(graph_history_cpufan2.LineGraph);
            dataFollowChart_history_cpufan2.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_cpufan2.ClosestPointIndex != -1)
                {
                    var ds = enum_history_cpufan2.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_cpufan2.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_cpufan2.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_cpufan2);
            //=================
            dataFollowChart_history_sys1 = new DataFollowChart(graph_history_sys1.LineGraph);
            dataFollowChart_history_sys1.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys1.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys1.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys1.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys1.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys1);
            //=================
            dataFollowChart_history_sys2 = new DataFollowChart(graph_history_sys2.LineGraph);
            dataFollowChart_history_sys2.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys2.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys2.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys2.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys2.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys2);
            //=================
            dataFollowChart_history_sys3 = new DataFollowChart(graph_history_sys3.LineGraph);
            dataFollowChart_history_sys3.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys3.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys3.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys3.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys3.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys3);
            //=================
            dataFollowChart_history_sys4 = new DataFollowChart(graph_history_sys4.LineGraph);
            dataFollowChart_history_sys4.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys4.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys4.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys4.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys4.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys4);
            //=================
            dataFollowChart_history_sys5 = new DataFollowChart(graph_history_sys5.LineGraph);
            dataFollowChart_history_sys5.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys5.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys5.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys5.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys5.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys5);
            //=================
            dataFollowChart_history_sys6 = new DataFollowChart(graph_history_sys6.LineGraph);
            dataFollowChart_history_sys6.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys6.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys6.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys6.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys6.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys6);
            //=================
            dataFollowChart_history_sys7 = new DataFollowChart(graph_history_sys7.LineGraph);
            dataFollowChart_history_sys7.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys7.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys7.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys7.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys7.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys7);
            //=================
            dataFollowChart_history_sys8 = new DataFollowChart(graph_history_sys8.LineGraph);
            dataFollowChart_history_sys8.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_sys8.ClosestPointIndex != -1)
                {
                    var ds = enum_history_sys8.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_sys8.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    double sVoltData = 12000 / realData;
                    history_current_sys8.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_sys8);
            //=================
            dataFollowChart_history_wflow = new DataFollowChart(graph_history_wflow.LineGraph);
            dataFollowChart_history_wflow.CustomDataContextCallback = () =>
            {
                if (dataFollowChart_history_wflow.ClosestPointIndex != -1)
                {
                    var ds = enum_history_wflow.Data as List<Point>;
                    var nearestPoint = ds[dataFollowChart_history_wflow.ClosestPointIndex];
                    double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                    // History wflow mirrors the live one, 12000 × Y with an rpm suffix.
                    double sVoltData = 12000 / realData;
                    history_current_wflow.Content = sVoltData.ToString("#0") + "rpm";
                    return null;
                }
                return null;
            };
            chart_record.Children.Add(dataFollowChart_history_wflow);
            //=================
            dataFollowChart_history_cputemp = new DataFollowChart(graph_history_cputemp.LineGraph);
            dataFollowChart_history_cputemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_cputemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_cputemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_cputemp.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        // History temperatures use the rounded Y minus 2.8, as the live
                        // temperature callbacks do.
                        double sVoltData = 1 / realData - 2.8;
                        history_current_cputem.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_cputemp);
            //=================
            dataFollowChart_history_cputemp2 = new DataFollowChart(graph_history_cputemp2.LineGraph);
            dataFollowChart_history_cputemp2.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_cputemp2.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_cputemp2.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_cputemp2.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_cputem2.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_cputemp2);
            //=================
            dataFollowChart_history_systemp = new DataFollowChart(graph_history_systemp.LineGraph);
            dataFollowChart_history_systemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp);
            //=================
            dataFollowChart_history_nbtemp = new DataFollowChart(graph_history_nbtemp.LineGraph);
            dataFollowChart_history_nbtemp.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_nbtemp.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_nbtemp.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_nbtemp.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_nbtemp.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_nbtemp);
            //=================
            dataFollowChart_history_systemp2 = new DataFollowChart(graph_history_systemp2.LineGraph);
            dataFollowChart_history_systemp2.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp2.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp2.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp2.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp2.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp2);
            //=================
            dataFollowChart_history_systemp3 = new DataFollowChart(graph_history_systemp3.LineGraph);
            dataFollowChart_history_systemp3.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp3.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp3.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp3.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp3.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp3);
            //=================
            dataFollowChart_history_systemp4 = new DataFollowChart(graph_history_systemp4.LineGraph);
            dataFollowChart_history_systemp4.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp4.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp4.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp4.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp4.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp4);
            //=================
            dataFollowChart_history_systemp5 = new DataFollowChart(graph_history_systemp5.LineGraph);
            dataFollowChart_history_systemp5.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp5.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp5.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp5.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp5.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp5);
            //=================
            dataFollowChart_history_systemp6 = new DataFollowChart(graph_history_systemp6.LineGraph);
            dataFollowChart_history_systemp6.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp6.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp6.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp6.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp6.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp6);
            //=================
            dataFollowChart_history_systemp7 = new DataFollowChart(graph_history_systemp7.LineGraph);
            dataFollowChart_history_systemp7.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp7.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp7.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp7.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp7.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp7);
            //=================
            dataFollowChart_history_systemp8 = new DataFollowChart(graph_history_systemp8.LineGraph);
            dataFollowChart_history_systemp8.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp8.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp8.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp8.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp8.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp8);
            //=================
            dataFollowChart_history_systemp9 = new DataFollowChart(graph_history_systemp9.LineGraph);
            dataFollowChart_history_systemp9.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp9.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp9.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp9.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp9.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp9);
            //=================
            dataFollowChart_history_systemp10 = new DataFollowChart(graph_history_systemp10.LineGraph);
            dataFollowChart_history_systemp10.CustomDataContextCallback = () =>
                {
                    if (dataFollowChart_history_systemp10.ClosestPointIndex != -1)
                    {
                        var ds = enum_history_systemp10.Data as List<Point>;
                        var nearestPoint = ds[dataFollowChart_history_systemp10.ClosestPointIndex];
                        double realData = 1 / float.Parse(nearestPoint.Y.ToString("#0.000"));
                        double sVoltData = 1 / realData - 2.8;
                        history_current_systemp10.Content = sVoltData.ToString("#0") + degree;
                        return null;
                    }
                    return null;
                };
            chart_record.Children.Add(dataFollowChart_history_systemp10);
            //=================
            //================================================
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("1 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("3 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("5 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("10 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("15 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("20 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("25 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("30 {0}", (string)this.FindResource("m_Minutes")))));
            combo_time.Items.Add(Create_ComboBoxItem((string.Format("60 {0}", (string)this.FindResource("m_Minutes")))));
            // SelectedIndex is set before the SelectionChanged handler is attached a few lines
            // below, so the handler does not run for this first selection.
            combo_time.SelectedIndex = 0;
            // With the handler skipped for the initial selection, all four m_lastPnts slots are
            // written here directly, each to 60.
            m_lastPnts[0] = 60;
            m_lastPnts[1] = 60;
            m_lastPnts[2] = 60;
            m_lastPnts[3] = 60;
            combo_time.MinWidth = 100;
            // The Name "combobox_slot" separates this box from combo_Recorder and
            // combo_classification, which are wired to the same combobox_slot_SelectionChanged
            // handler.
            combo_time.Name = "combobox_slot";
            combo_time.SelectionChanged += new SelectionChangedEventHandler(combobox_slot_SelectionChanged);
            // Placed at (513, 402), on the row of the play and stop buttons (top 403) and to their
            // right, since stop ends at x 452.
            Canvas.SetLeft(combo_time, 513);
            Canvas.SetTop(combo_time, 402);
            canvas_record.Children.Add(combo_time);
            //=============================
            //record
            //3v
            CreateTickImageAndTitle(canvas_history, tick_history_3v, rect_history_3v, Brushes.Red, history_title_3v, ref history_current_3v, "3.3 V", "history_3V", 20, 139, true);
            //============================
            //5v
            SolidColorBrush brush_history_5v = new SolidColorBrush();
            brush_history_5v.Color = Color.FromArgb(0xff, 0xa4, 0xf8, 0x07);
            // History voltage rows sit at y 139, 180, 222 and 264, each 35 below its live
            // counterpart, matching the 35-pixel drop of the history chart.
            CreateTickImageAndTitle(canvas_history, tick_history_5v, rect_history_5v, brush_history_5v, history_title_5v, ref history_current_5v, "5 V", "history_5V", 20, 180, true);
            //============================
            //12v
            CreateTickImageAndTitle(canvas_history, tick_history_12v, rect_history_12v, Brushes.Aqua, history_title_12v, ref history_current_12v, "12 V", "history_12V", 20, 222, true);
            //============================
            //Vcore
            CreateTickImageAndTitle(canvas_history, tick_history_vcore, rect_history_vcore, Brushes.Fuchsia, history_title_vcore, ref history_current_vcore, "VCore", "history_VCore", 20, 264, true);
            //============================
            //cpufan
            SolidColorBrush brush_history_cpufan = new SolidColorBrush();
            brush_history_cpufan.Color = Color.FromArgb(0xff, 0x2f, 0xD3, 0xFF);
            // History fan rows start at y 139 and step 28 (139, 167 … 419), tighter than the live
            // rows' 35. The history cpufan row passes a literal true, whereas the live one passes
            // the display variable.
            CreateTickImageAndTitle(canvas_history, tick_history_cpufan, rect_history_cpufan, brush_history_cpufan, history_title_cpufan, ref history_current_cpufan, _MB.OC_HW_Item(59), "history_CPUFan", 20, 139, true);
            //cpufan2
            SolidColorBrush brush_history_cpufan2 = new SolidColorBrush();
            brush_history_cpufan2.Color = Color.FromArgb(0xff, 0x0a, 0xff, 0x82);
            // History rows recompute each flag from SystemInfor and write only the history slot,
            // 44 here; the value equals the one the live section already stored there.
            display = (sMB.SystemInfor(60, 0) != "" ? true : false);
            bPressStatus[44] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_cpufan2, rect_history_cpufan2, brush_history_cpufan2, history_title_cpufan2, ref history_current_cpufan2, _MB.OC_HW_Item(60), "history_CPUFan2", 20, 167, display);
            //sys1
            SolidColorBrush brush_history_sys1 = new SolidColorBrush();
            brush_history_sys1.Color = Color.FromArgb(0xff, 0xff, 0x49, 0x0a);
            display = (sMB.SystemInfor(61, 0) != "" ? true : false);
            bPressStatus[45] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys1, rect_history_sys1, brush_history_sys1, history_title_sys1, ref history_current_sys1, _MB.OC_HW_Item(61), "history_Sys1", 20, 195, display);
            //sys2
            SolidColorBrush brush_history_sys2 = new SolidColorBrush();
            brush_history_sys2.Color = Color.FromArgb(0xff, 0xff, 0xf6, 0x00);
            display = (sMB.SystemInfor(62, 0) != "" ? true : false);
            bPressStatus[46] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys2, rect_history_sys2, brush_history_sys2, history_title_sys2, ref history_current_sys2, _MB.OC_HW_Item(62), "history_Sys2", 20, 223, display);
            //sys3
            SolidColorBrush brush_history_sys3 = new SolidColorBrush();
            brush_history_sys3.Color = Color.FromArgb(0xff, 0x00, 0x6b, 0xfd);
            display = (sMB.SystemInfor(63, 0) != "" ? true : false);
            bPressStatus[47] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys3, rect_history_sys3, brush_history_sys3, history_title_sys3, ref history_current_sys3, _MB.OC_HW_Item(63), "history_Sys3", 20, 251, display);
            //sys4
            SolidColorBrush brush_history_sys4 = new SolidColorBrush();
            brush_history_sys4.Color = Color.FromArgb(0xff, 0x7c, 0x62, 0xff);
            display = (sMB.SystemInfor(64, 0) != "" ? true : false);
            bPressStatus[48] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys4, rect_history_sys4, brush_history_sys4, history_title_sys4, ref history_current_sys4, _MB.OC_HW_Item(64), "history_Sys4", 20, 279, display);
            //sys5
            SolidColorBrush brush_history_sys5 = new SolidColorBrush();
            brush_history_sys5.Color = Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0);
            display = (sMB.SystemInfor(65, 0) != "" ? true : false);
            bPressStatus[49] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys5, rect_history_sys5, brush_history_sys5, history_title_sys5, ref history_current_sys5, _MB.OC_HW_Item(65), "history_Sys5", 20, 307, display);
            //sys6
            SolidColorBrush brush_history_sys6 = new SolidColorBrush();
            brush_history_sys6.Color = Color.FromArgb(0xff, 0xd1, 0x00, 0x00);
            display = (sMB.SystemInfor(66, 0) != "" ? true : false);
            bPressStatus[50] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys6, rect_history_sys6, brush_history_sys6, history_title_sys6, ref history_current_sys6, _MB.OC_HW_Item(66), "history_Sys6", 20, 335, display);
            //sys7
            SolidColorBrush brush_history_sys7 = new SolidColorBrush();
            brush_history_sys7.Color = Color.FromArgb(0xff, 0xf8, 0x07, 0xa4);
            display = (sMB.SystemInfor(67, 0) != "" ? true : false);
            bPressStatus[51] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys7, rect_history_sys7, brush_history_sys7, history_title_sys7, ref history_current_sys7, _MB.OC_HW_Item(67), "history_Sys7", 20, 363, display);
            //sys8
            SolidColorBrush brush_history_sys8 = new SolidColorBrush();
            brush_history_sys8.Color = Color.FromArgb(0xff, 0x90, 0x00, 0x8c);
            display = (sMB.SystemInfor(68, 0) != "" ? true : false);
            bPressStatus[52] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_sys8, rect_history_sys8, brush_history_sys8, history_title_sys8, ref history_current_sys8, _MB.OC_HW_Item(68), "history_Sys8", 20, 391, display);
            //wflow
            SolidColorBrush brush_history_wflow = new SolidColorBrush();
            brush_history_wflow.Color = Color.FromArgb(0xff, 0x00, 0x75, 0x29);
            // wflow is forced off on the history page too, with slot 53 set false again.
            display = false;
            bPressStatus[53] = display;
            // History wflow at y 419 = 139 + 10 × 28, the last fan row.
            CreateTickImageAndTitle(canvas_history, tick_history_wflow, rect_history_wflow, brush_history_wflow, history_title_wflow, ref history_current_wflow, "", "history_Wflow", 20, 419, display);
            //cputem
            SolidColorBrush brush_history_cputemp = new SolidColorBrush();
            brush_history_cputemp.Color = Color.FromArgb(0xff, 0x2f, 0xD3, 0xFF);
            // History temperature rows start at y 139 and step 23: 139, 162, 185 … 415.
            display = (sMB.SystemInfor(81, 0) != "" ? true : false);
            bPressStatus[54] = display;
            // cputemp's history row takes the top position, y 139, like the first voltage and fan
            // rows on this page.
            CreateTickImageAndTitle(canvas_history, tick_history_cputem, rect_history_cputem, brush_history_cputemp, history_title_cputem, ref history_current_cputem, _MB.OC_HW_Item(81), "history_CPUTemp", 20, 139, display);
            //cputem2
            SolidColorBrush brush_history_cputemp2 = new SolidColorBrush();
            brush_history_cputemp2.Color = Color.FromArgb(0xff, 0x00, 0x75, 0x29);
            // cputemp2 again reads index 93 and fills slot 55.
            display = (sMB.SystemInfor(93, 0) != "" ? true : false);
            bPressStatus[55] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_cputem2, rect_history_cputem2, brush_history_cputemp2, history_title_cputem2, ref history_current_cputem2, _MB.OC_HW_Item(93), "history_CPUTemp2", 20, 162, display);
            //systemp
            SolidColorBrush brush_history_systemp = new SolidColorBrush();
            brush_history_systemp.Color = Color.FromArgb(0xff, 0x0a, 0xff, 0x82);
            display = (sMB.SystemInfor(82, 0) != "" ? true : false);
            bPressStatus[56] = display;
            // systemp at 185 = 139 + 2 × 23, reading index 82.
            CreateTickImageAndTitle(canvas_history, tick_history_systemp, rect_history_systemp, brush_history_systemp, history_title_systemp, ref history_current_systemp, _MB.OC_HW_Item(82), "history_SYSTemp", 20, 185, display);
            //nbtemp
            SolidColorBrush brush_history_nbtemp = new SolidColorBrush();
            brush_history_nbtemp.Color = Color.FromArgb(0xff, 0xff, 0x49, 0x0a);
            display = (sMB.SystemInfor(83, 0) != "" ? true : false);
            bPressStatus[57] = display;
            // nbtemp at 208 with index 83 and slot 57.
            CreateTickImageAndTitle(canvas_history, tick_history_nbtemp, rect_history_nbtemp, brush_history_nbtemp, history_title_nbtemp, ref history_current_nbtemp, _MB.OC_HW_Item(83), "history_NBTemp", 20, 208, display);
            //systemp2
            SolidColorBrush brush_history_systemp2 = new SolidColorBrush();
            brush_history_systemp2.Color = Color.FromArgb(0xff, 0xff, 0xf6, 0x00);
            display = (sMB.SystemInfor(84, 0) != "" ? true : false);
            bPressStatus[58] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp2, rect_history_systemp2, brush_history_systemp2, history_title_systemp2, ref history_current_systemp2, _MB.OC_HW_Item(84), "history_SYSTemp2", 20, 231, display);
            //systemp3
            SolidColorBrush brush_history_systemp3 = new SolidColorBrush();
            brush_history_systemp3.Color = Color.FromArgb(0xff, 0x00, 0x6b, 0xfd);
            display = (sMB.SystemInfor(85, 0) != "" ? true : false);
            bPressStatus[59] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp3, rect_history_systemp3, brush_history_systemp3, history_title_systemp3, ref history_current_systemp3, _MB.OC_HW_Item(85), "history_SYSTemp3", 20, 254, display);
            //systemp4
            SolidColorBrush brush_history_systemp4 = new SolidColorBrush();
            brush_history_systemp4.Color = Color.FromArgb(0xff, 0x7c, 0x62, 0xff);
            display = (sMB.SystemInfor(86, 0) != "" ? true : false);
            bPressStatus[60] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp4, rect_history_systemp4, brush_history_systemp4, history_title_systemp4, ref history_current_systemp4, _MB.OC_HW_Item(86), "history_SYSTemp4", 20, 277, display);
            //systemp5
            SolidColorBrush brush_history_systemp5 = new SolidColorBrush();
            brush_history_systemp5.Color = Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0);
            display = (sMB.SystemInfor(87, 0) != "" ? true : false);
            bPressStatus[61] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp5, rect_history_systemp5, brush_history_systemp5, history_title_systemp5, ref history_current_systemp5, _MB.OC_HW_Item(87), "history_SYSTemp5", 20, 300, display);
            //systemp6
            SolidColorBrush brush_history_systemp6 = new SolidColorBrush();
            brush_history_systemp6.Color = Color.FromArgb(0xff, 0xd1, 0x00, 0x00);
            display = (sMB.SystemInfor(88, 0) != "" ? true : false);
            bPressStatus[62] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp6, rect_history_systemp6, brush_history_systemp6, history_title_systemp6, ref history_current_systemp6, _MB.OC_HW_Item(88), "history_SYSTemp6", 20, 323, display);
            //systemp7
            SolidColorBrush brush_history_systemp7 = new SolidColorBrush();
            brush_history_systemp7.Color = Color.FromArgb(0xff, 0xf8, 0x07, 0xa4);
            display = (sMB.SystemInfor(89, 0) != "" ? true : false);
            bPressStatus[63] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp7, rect_history_systemp7, brush_history_systemp7, history_title_systemp7, ref history_current_systemp7, _MB.OC_HW_Item(89), "history_SYSTemp7", 20, 346, display);
            //systemp8
            SolidColorBrush brush_history_systemp8 = new SolidColorBrush();
            brush_history_systemp8.Color = Color.FromArgb(0xff, 0x90, 0x00, 0x8c);
            display = (sMB.SystemInfor(90, 0) != "" ? true : false);
            bPressStatus[64] = display;
            CreateTickImageAndTitle(canvas_history, tick_history_systemp8, rect_history_systemp8, brush_history_systemp8, history_title_systemp8, ref history_current_systemp8, _MB.OC_HW_Item(90), "history_SYSTemp8", 20, 369, display);
            //systemp9
            SolidColorBrush brush_history_systemp9 = new SolidColorBrush();
            brush_history_systemp9.Color = Color.FromArgb(0xff, 0xb0, 0xe4, 0x58);
            display = (sMB.SystemInfor(91, 0) != "" ? true : false);
            bPressStatus[65] = display;
            // systemp9 at 392 = 139 + 11 × 23.
            CreateTickImageAndTitle(canvas_history, tick_history_systemp9, rect_history_systemp9, brush_history_systemp9, history_title_systemp9, ref history_current_systemp9, _MB.OC_HW_Item(91), "history_SYSTemp9", 20, 392, display);
            //systemp10
            SolidColorBrush brush_history_systemp10 = new SolidColorBrush();
            brush_history_systemp10.Color = Color.FromArgb(0xff, 0xcc, 0xd1, 0x00);
            display = (sMB.SystemInfor(92, 0) != "" ? true : false);
            bPressStatus[66] = display;
            // systemp10 ends the history rows at y 415 = 139 + 12 × 23, with slot 66.
            CreateTickImageAndTitle(canvas_history, tick_history_systemp10, rect_history_systemp10, brush_history_systemp10, history_title_systemp10, ref history_current_systemp10, _MB.OC_HW_Item(92), "history_SYSTemp10", 20, 415, display);
            //=============================
            //create comboBox

            //------------------------
            combo_Recorder.Items.Add(Create_ComboBoxItem(""));
            combo_Recorder.MinWidth = 156;
            combo_Recorder.Name = "combo_Recorder";
            // Shares the selection handler with combo_time and combo_classification; no
            // SelectedIndex is set, so no item is selected when the handler is attached.
            combo_Recorder.SelectionChanged += new SelectionChangedEventHandler(combobox_slot_SelectionChanged);
            Canvas.SetLeft(combo_Recorder, 266);
            Canvas.SetTop(combo_Recorder, 113);
            canvas_history.Children.Add(combo_Recorder);
            //============================
            combo_classification.Items.Add(Create_ComboBoxItem(this.FindResource("m_VOLTAGE") as string));
            combo_classification.Items.Add(Create_ComboBoxItem(this.FindResource("m_FanSpeed") as string));
            combo_classification.Items.Add(Create_ComboBoxItem(this.FindResource("m_Temp") as string));
            // Index 0, the voltage item, is chosen before the handler is attached on the lines
            // below, so, as with combo_time, the handler does not run for it.
            combo_classification.SelectedIndex = 0;
            combo_classification.MinWidth = 156;
            combo_classification.Name = "combo_classification";
            combo_classification.SelectionChanged += new SelectionChangedEventHandler(combobox_slot_SelectionChanged);
            // At (20, 104), above the history rows, whose top row is at 139.
            Canvas.SetLeft(combo_classification, 20);
            Canvas.SetTop(combo_classification, 104);
            canvas_history.Children.Add(combo_classification);
            //============================
            //Delete Btn
            Btn_Delete.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\clear_default.png"));
            // Delete image, 36 by 25, at (433, 113) on the history canvas; it carries both a Name
            // and the Tag "Delete".
            Btn_Delete.Width = 36;
            Btn_Delete.Height = 25;
            Btn_Delete.ToolTip = "Delete Selected Record";
            Btn_Delete.Tag = "Delete";
            Btn_Delete.Name = "Btn_Delete";
            // RegisterName adds the name to the NameScope set on the window at the top of the
            // constructor. Names within a scope must be unique and registering a taken name
            // throws; where two elements share a Name here, only one of them is registered.
            RegisterName(Btn_Delete.Name, Btn_Delete);
            canvas_history.Children.Add(Btn_Delete);
            Panel.SetZIndex(Btn_Delete, 10);
            Canvas.SetLeft(Btn_Delete, 433);
            Canvas.SetTop(Btn_Delete, 113);
            Btn_Delete.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Delete.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Delete.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Delete.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            //Close Btn 1
            Btn_Calendar.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\calendar.png"));
            // The calendar image is given the Name "Btn_Close" and Tag "CloseRecord", like
            // Btn_Close, but it is not registered and gets no mouse handlers here; a
            // FindName("Btn_Close") lookup resolves to Btn_Close.
            Btn_Calendar.Name = "Btn_Close";
            Btn_Calendar.Tag = "CloseRecord";
            Btn_Calendar.Width = 23;
            Btn_Close.Height = 23;
            canvas_history.Children.Add(Btn_Calendar);
            // At (237, 111), just left of the record picker at x 266.
            Canvas.SetLeft(Btn_Calendar, 237);
            Canvas.SetTop(Btn_Calendar, 111);
            //============================
            //Close Btn 2
            Btn_Close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\home_default.png"));
            Btn_Close.Name = "Btn_Close";
            Btn_Close.ToolTip = "Close Record to Default Status";
            Btn_Close.Tag = "CloseRecord";
            RegisterName(Btn_Close.Name, Btn_Close);
            Btn_Close.Width = 36;
            Btn_Close.Height = 25;
            canvas_history.Children.Add(Btn_Close);
            Panel.SetZIndex(Btn_Close, 10);
            Canvas.SetLeft(Btn_Close, 474);
            // At (474, 113): the delete button ends at 433 + 36 = 469, leaving a 5-pixel gap
            // before this one.
            Canvas.SetTop(Btn_Close, 113);
            Btn_Close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            //Record Btn
            Btn_Record_BG.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\record_small_bg.png"));
            // Background plate for the record button; its Name duplicates Btn_Record's but only
            // Btn_Record is registered, and the plate gets no mouse handlers here.
            Btn_Record_BG.Name = "Btn_Record";
            Btn_Record_BG.Tag = "Record";
            // 194 by 52 at (2, 446), spanning y 446–498; the 35-pixel record button at (43, 453)
            // and its label at (92, 455) both fall inside it.
            Btn_Record_BG.Width = 194;
            Btn_Record_BG.Height = 52;
            canvas_history.Children.Add(Btn_Record_BG);
            Canvas.SetLeft(Btn_Record_BG, 2);
            Canvas.SetTop(Btn_Record_BG, 446);
            //============================
            //Record Btn
            Btn_Record.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\record_default.png"));
            Btn_Record.Name = "Btn_Record";
            Btn_Record.Tag = "Record";
            RegisterName(Btn_Record.Name, Btn_Record);
            Btn_Record.Width = 35;
            Btn_Record.Height = 35;
            canvas_history.Children.Add(Btn_Record);
            // ZIndex 10 keeps the button above the plate, which was added earlier and left at the
            // default ZIndex.
            Panel.SetZIndex(Btn_Record, 10);
            Canvas.SetLeft(Btn_Record, 43);
            Canvas.SetTop(Btn_Record, 453);
            Btn_Record.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Record.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Record.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Record.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            //============================
            Btn_Record_Label.Tag = "Record";
            // The label reuses m_Record, the resource behind the window title, and carries Tag
            // "Record" like the button and plate, though it has no handlers attached here.
            Btn_Record_Label.Content = this.FindResource("m_Record") as string;
            Btn_Record_Label.Width = 88;
            Btn_Record_Label.Height = 26;
            Btn_Record_Label.FontSize = 16;
            Btn_Record_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            Btn_Record_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            Btn_Record_Label.FontFamily = new FontFamily("Calibri");
            // Gray text, left and top aligned, at x 92, which is 14 pixels right of the button's
            // edge at 43 + 35 = 78.
            Btn_Record_Label.Foreground = Brushes.Gray;
            canvas_history.Children.Add(Btn_Record_Label);
            Panel.SetZIndex(Btn_Record_Label, 10);
            Canvas.SetLeft(Btn_Record_Label, 92);
            Canvas.SetTop(Btn_Record_Label, 455);
            //============================
            //Left Btn
            Btn_Left.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\left_disable.png"));
            Btn_Left.Name = "Btn_Left";
            Btn_Left.Tag = "Left";
            RegisterName(Btn_Left.Name, Btn_Left);
            Btn_Left.Width = 53;
            Btn_Left.Height = 25;
            canvas_history.Children.Add(Btn_Left);
            Panel.SetZIndex(Btn_Left, 10);
            // At (237, 421), just below the history chart's bottom edge at 158 + 250 = 408.
            Canvas.SetLeft(Btn_Left, 237);
            Canvas.SetTop(Btn_Left, 421);
            Btn_Left.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Left.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Left.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Left.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================

            //Right Btn
            Btn_Right.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\right_disable.png"));
            Btn_Right.Name = "Btn_Right";
            Btn_Right.Tag = "Right";
            RegisterName(Btn_Right.Name, Btn_Right);
            Btn_Right.Width = 53;
            Btn_Right.Height = 25;
            canvas_history.Children.Add(Btn_Right);
            Panel.SetZIndex(Btn_Right, 10);
            // At x 561, so it ends at 614, three pixels past the chart's right edge at 238 + 373 =
            // 611.
            Canvas.SetLeft(Btn_Right, 561);
            Canvas.SetTop(Btn_Right, 421);
            Btn_Right.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Right.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Right.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Right.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            //============================
            Label_HistoryPage.Tag = "Page";
            // Initial text "1/1" mirrors iCurrentPage and iTotalPage, both 1.
            Label_HistoryPage.Content = "1/1";
            Label_HistoryPage.Width = 88;
            Label_HistoryPage.Height = 26;
            Label_HistoryPage.FontSize = 14;
            Label_HistoryPage.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            Label_HistoryPage.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Label_HistoryPage.FontFamily = new FontFamily("Calibri");
            SolidColorBrush tempColorLabel_HistoryPage = new SolidColorBrush();
            // Opaque white, written as ARGB ffffffff rather than Brushes.White.
            tempColorLabel_HistoryPage.Color = Color.FromArgb(0xff, 0xff, 0xff, 0xff);
            Label_HistoryPage.Foreground = tempColorLabel_HistoryPage;
            canvas_history.Children.Add(Label_HistoryPage);
            // At (399, 422), between the left button, which ends at 290, and the right button,
            // which starts at 561.
            Canvas.SetLeft(Label_HistoryPage, 399);
            Canvas.SetTop(Label_HistoryPage, 422);
            //============================


            DT_AnimationRecord_Voltage.Interval = new TimeSpan(0, 0, 0, 1, 500);
            // Each timer gets a single Tick handler; none is started here, so no tick runs until
            // Start is called.
            DT_AnimationRecord_Voltage.Tick += new EventHandler(Timer_ShowRecord_Voltage);
            DT_AnimationRecord_FanSpeed.Interval = new TimeSpan(0, 0, 0, 1, 500);
            DT_AnimationRecord_FanSpeed.Tick += new EventHandler(Timer_ShowRecord_FanSpeed);
            DT_AnimationRecord_Temperature.Interval = new TimeSpan(0, 0, 0, 1, 500);
            DT_AnimationRecord_Temperature.Tick += new EventHandler(Timer_ShowRecord_Temperature);
            // The history timer drives Timer_ShowRecord_History on the same 1.5-second interval.
            DT_AnimationRecord_history.Interval = new TimeSpan(0, 0, 0, 1, 500);
            DT_AnimationRecord_history.Tick += new EventHandler(Timer_ShowRecord_History);
            // Reasserts the voltage page, the same value the field initializer set.
            directRecordPage = RecordItem.Page_Voltage;
            // Called only after both canvases, both charts and all rows exist, so anything it
            // changes is already built.
            ShowDirectRecordPage(directRecordPage);
            // Last step: the SQLite connection was opened near the top and combo_Recorder holds
            // its single empty item, so both are in place when this runs with the argument true.
            LoadDataBaseToComboBox(true);
        }
    }
}
