/*
 * Builds, in code, a window for viewing and editing up to eight system fans: a row of fan tabs, a
 * smart page with a temperature-to-speed chart and a draggable curve editor per fan, and a manual
 * page with a speed dial per fan. The constructor asks the Mainboard object for each fan's name,
 * live reading and stored curve. It clamps those numbers and hands them to SmartFanControl and
 * ManualCircle instances, whose callbacks write back into shared labels, the Apply button and the
 * per-fan fields. Only the first present fan's controls start visible. Construction ends by
 * restoring saved modes, starting two timers and setting ProcessEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommandCenter.MB;
using CommandCenter.Toolkit;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {

        /// <summary>
        /// Board object passed to the constructor. Every hardware read in this window goes through
        /// it: fan names, temperatures, control values, fan modes and stored curve points.
        /// </summary>
        private Mainboard sMB = null;
        /// <summary>
        /// Text part of each fan tab. It stays null when SystemInfor reports no name for that fan
        /// (or, for fans 5 to 8, when the extra SystemInfor check fails), so any later use of these
        /// labels has to allow for null.
        /// </summary>
        private Label L_sysfan1 = null;
        private Label L_sysfan2 = null;
        private Label L_sysfan3 = null;
        private Label L_sysfan4 = null;
        private Label L_sysfan5 = null;
        private Label L_sysfan6 = null;
        private Label L_sysfan7 = null;
        private Label L_sysfan8 = null;
        /// <summary>
        /// Background image of each fan tab, placed at the same canvas position as the matching
        /// label. It is null for the same absent fans and carries no mouse handlers of its own.
        /// </summary>
        private Image I_sysfan1 = null;
        private Image I_sysfan2 = null;
        private Image I_sysfan3 = null;
        private Image I_sysfan4 = null;
        private Image I_sysfan5 = null;
        private Image I_sysfan6 = null;
        private Image I_sysfan7 = null;
        private Image I_sysfan8 = null;

        //Apply
        private Label Btn_Apply_Label = new Label();

        /// <summary>
        /// Per-fan display strings indexed by SystemFanID. label_pink holds the MoveSYSPointMax
        /// text of the fan's curve editor, label_green its MoveSYSPointMin text and label_manual
        /// the MoveSYSCircle text of its dial. The shared labels below show one of these entries at
        /// a time.
        /// </summary>
        private string[] label_pink = new string[8];
        private string[] label_green = new string[8];
        private string[] label_manual = new string[8];
        /// <summary>
        /// Single manual-page label shared by all fans. Every dial callback overwrites it with its
        /// own fan's text, so it always shows whichever dial reported last.
        /// </summary>
        private Label label_Advanced_ManualPercentage = new Label();
        /// <summary>
        /// Shared labels fed from label_pink and label_green. The constructor fills them from the
        /// first present fan, and each curve editor callback overwrites them with its own fan's
        /// text.
        /// </summary>
        private Label Label_Pink_Item = new Label();
        private Label Label_Green_Item = new Label();
        /// <summary>
        /// Info icons. Their ToolTip text is set later in the constructor: speed range and
        /// temperature range on the smart page, and speed range plus default speed on the manual
        /// page.
        /// </summary>
        private CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Percentage_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Degree_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_ManualMode_FanSpeed_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        /// <summary>
        /// The smart and manual pages occupy the same 656 x 415 area at (0, 85) on canvas_fan and
        /// are stacked on top of each other. canvas_manual starts hidden, and the Apply button is
        /// added only to canvas_manual.
        /// </summary>
        private Canvas canvas_smart = new Canvas();
        private Canvas canvas_manual = new Canvas();
        /// <summary>
        /// One curve editor per fan, all stacked at (283, 64) over the chart. Only the first
        /// present fan's editor is left visible, and the entry is null for an absent fan.
        /// </summary>
        private SmartFanControl sSmartFanControl_sys1 = null;
        private SmartFanControl sSmartFanControl_sys2 = null;
        private SmartFanControl sSmartFanControl_sys3 = null;
        private SmartFanControl sSmartFanControl_sys4 = null;
        private SmartFanControl sSmartFanControl_sys5 = null;
        private SmartFanControl sSmartFanControl_sys6 = null;
        private SmartFanControl sSmartFanControl_sys7 = null;
        private SmartFanControl sSmartFanControl_sys8 = null;
        /// <summary>
        /// One speed dial per fan, all stacked at (312, 116) on the manual page with ZIndex 10. As
        /// with the curve editors, only the first present fan's dial starts visible.
        /// </summary>
        private ManualCircle manualcircle_Fan1 = null;
        private ManualCircle manualcircle_Fan2 = null;
        private ManualCircle manualcircle_Fan3 = null;
        private ManualCircle manualcircle_Fan4 = null;
        private ManualCircle manualcircle_Fan5 = null;
        private ManualCircle manualcircle_Fan6 = null;
        private ManualCircle manualcircle_Fan7 = null;
        private ManualCircle manualcircle_Fan8 = null;
        /// <summary>
        /// Mode switch parts and the auto-tune button. Their Tag values ("SmartMode", "ManualMode",
        /// "AutoFan") are how the shared UIBtn_ handlers tell them apart.
        /// </summary>
        private Image Image_Fan_SmartMode = null;
        private Image Image_Fan_ManualMode = null;
        private Image Btn_AutoFan = null;
        private Label Image_Fan_SmartMode_Label = null;
        private Label Image_Fan_ManualMode_Label = null;
        private TextBlock Label_AutoFan = null;

        /// <summary>
        /// When true, the restore loop near the end of the constructor takes the manual branch for
        /// a fan. It is reassigned once for each present fan, so after construction it holds the
        /// value of the last present fan.
        /// </summary>
        private bool bSmart_ManualMode = false;

        /// <summary>
        /// The constructor starts DT_ShowFanSpeed with a 1.8 s interval and DT_AutoFanStart with a
        /// 1 s interval. DT_Save is only created here and is neither configured nor started by the
        /// constructor.
        /// </summary>
        private DispatcherTimer DT_ShowFanSpeed = new DispatcherTimer();
        private DispatcherTimer DT_AutoFanStart = new DispatcherTimer();
        private DispatcherTimer DT_Save = new DispatcherTimer();

        /// <summary>
        /// Set to true by a dial callback once ProcessEnd is true, which records that the user
        /// moved a manual dial after the window finished building.
        /// </summary>
        private bool bPressStatus = false;
        /// <summary>
        /// Fan tab treated as selected at start. The fan 1 block assigns SystemFan1 again, and that
        /// is also the field's initial value.
        /// </summary>
        private Ad_Fan.SystemFanID defaultSystemFan = Ad_Fan.SystemFanID.SystemFan1;
        /// <summary>
        /// Stays false while the constructor runs and becomes true only on its last steps. The dial
        /// callbacks check it, so any callback raised during construction only refreshes labels and
        /// does not touch bPressStatus or the Apply button.
        /// </summary>
        private bool ProcessEnd = false;
        /// <summary>
        /// Set to true for each fan whose restored mode is smart. Together with the matching
        /// CheckStorage.SysfanDiskN value of -1, it decides whether the constructor calls that
        /// fan's SaveNFanValue.
        /// </summary>
        private bool bsmart1page = false;
        private bool bsmart2page = false;
        private bool bsmart3page = false;
        private bool bsmart4page = false;
        private bool bsmart5page = false;
        private bool bsmart6page = false;
        private bool bsmart7page = false;
        private bool bsmart8page = false;
        /// <summary>
        /// Set on every run of a fan's curve editor callback, including runs while the mouse is
        /// still held. The SmartNFanMove fields further down are set only after the mouse is
        /// released.
        /// </summary>
        private bool bSmart1FanMove = false;
        private bool bSmart2FanMove = false;
        private bool bSmart3FanMove = false;
        private bool bSmart4FanMove = false;
        private bool bSmart5FanMove = false;
        private bool bSmart6FanMove = false;
        private bool bSmart7FanMove = false;
        private bool bSmart8FanMove = false;
        private int fan1count = 0;
        private int fan2count = 0;
        private int fan3count = 0;
        private int fan4count = 0;
        private int fan5count = 0;
        private int fan6count = 0;
        private int fan7count = 0;
        private int fan8count = 0;

        /// <summary>
        /// befdown starts with only the SystemFan1 entry true, matching the pressed image given to
        /// the first tab. aftdown starts with every entry false.
        /// </summary>
        private bool[] befdown = new bool[8];
        private bool[] aftdown = new bool[8];

        /// <summary>
        /// Index of this page in MainWindow.PageIndex, taken from PageFan.
        /// </summary>
        int CurrentPage = (int)MainWindow.PageIndex.PageFan;

        /// <summary>
        /// AutoFan object, created in the constructor with this window as its last argument.
        /// Ad_LoadAutoFan runs at the end of construction only when
        /// MOTHERBOARD_VARIABLE.bSetSysAutoFan is set.
        /// </summary>
        private AutoFan autofandlg = null;

        /// <summary>
        /// Position of each fan among the fans actually present, counted in order 1 to 8, or -1
        /// when the fan is absent. Example: if only fans 1 and 3 are present, sysfan1_element is 0
        /// and sysfan3_element is 1. The constructor uses element * 2 to find the fan's first
        /// LineGraph in smart_chart.
        /// </summary>
        private int sysfan1_element = -1;
        private int sysfan2_element = -1;
        private int sysfan3_element = -1;
        private int sysfan4_element = -1;
        private int sysfan5_element = -1;
        private int sysfan6_element = -1;
        private int sysfan7_element = -1;
        private int sysfan8_element = -1;

        /// <summary>
        /// Cached curve per fan, nine fields each. SpeedValue is set to 50 by the constructor. The
        /// four speeds MinSpeed, sMinSpeed, sMaxSpeed and MaxSpeed pair in that order with LowTemp,
        /// sLowTemp, sHighTemp and HighTemp. For a manual-mode fan the restore loop overwrites them
        /// with 50/70/90/100 % at 40/55/70/85 degrees.
        /// </summary>
        private int Fan1SpeedValue = 0;
        private int Fan1MinSpeedValue = 0;
        private int Fan1sMinSpeedValue = 0;
        private int Fan1sMaxSpeedValue = 0;
        private int Fan1MaxSpeedValue = 0;
        private int Fan1LowTempValue = 0;
        private int Fan1sLowTempValue = 0;
        private int Fan1sHighTempValue = 0;
        private int Fan1HighTempValue = 0;
        private int Fan2SpeedValue = 0;
        private int Fan2MinSpeedValue = 0;
        private int Fan2sMinSpeedValue = 0;
        private int Fan2sMaxSpeedValue = 0;
        private int Fan2MaxSpeedValue = 0;
        private int Fan2LowTempValue = 0;
        private int Fan2sLowTempValue = 0;
        private int Fan2sHighTempValue = 0;
        private int Fan2HighTempValue = 0;
        private int Fan3SpeedValue = 0;
        private int Fan3MinSpeedValue = 0;
        private int Fan3sMinSpeedValue = 0;
        private int Fan3sMaxSpeedValue = 0;
        private int Fan3MaxSpeedValue = 0;
        private int Fan3LowTempValue = 0;
        private int Fan3sLowTempValue = 0;
        private int Fan3sHighTempValue = 0;
        private int Fan3HighTempValue = 0;
        private int Fan4SpeedValue = 0;
        private int Fan4MinSpeedValue = 0;
        private int Fan4sMinSpeedValue = 0;
        private int Fan4sMaxSpeedValue = 0;
        private int Fan4MaxSpeedValue = 0;
        private int Fan4LowTempValue = 0;
        private int Fan4sLowTempValue = 0;
        private int Fan4sHighTempValue = 0;
        private int Fan4HighTempValue = 0;
        private int Fan5SpeedValue = 0;
        private int Fan5MinSpeedValue = 0;
        private int Fan5sMinSpeedValue = 0;
        private int Fan5sMaxSpeedValue = 0;
        private int Fan5MaxSpeedValue = 0;
        private int Fan5LowTempValue = 0;
        private int Fan5sLowTempValue = 0;
        private int Fan5sHighTempValue = 0;
        private int Fan5HighTempValue = 0;
        private int Fan6SpeedValue = 0;
        private int Fan6MinSpeedValue = 0;
        private int Fan6sMinSpeedValue = 0;
        private int Fan6sMaxSpeedValue = 0;
        private int Fan6MaxSpeedValue = 0;
        private int Fan6LowTempValue = 0;
        private int Fan6sLowTempValue = 0;
        private int Fan6sHighTempValue = 0;
        private int Fan6HighTempValue = 0;
        private int Fan7SpeedValue = 0;
        private int Fan7MinSpeedValue = 0;
        private int Fan7sMinSpeedValue = 0;
        private int Fan7sMaxSpeedValue = 0;
        private int Fan7MaxSpeedValue = 0;
        private int Fan7LowTempValue = 0;
        private int Fan7sLowTempValue = 0;
        private int Fan7sHighTempValue = 0;
        private int Fan7HighTempValue = 0;
        private int Fan8SpeedValue = 0;
        private int Fan8MinSpeedValue = 0;
        private int Fan8sMinSpeedValue = 0;
        private int Fan8sMaxSpeedValue = 0;
        private int Fan8MaxSpeedValue = 0;
        private int Fan8LowTempValue = 0;
        private int Fan8sLowTempValue = 0;
        private int Fan8sHighTempValue = 0;
        private int Fan8HighTempValue = 0;
        /// <summary>
        /// Set only when a curve editor callback runs with MouseStatus false, after
        /// SetSmartFanControl was considered for that fan.
        /// </summary>
        private bool Smart1FanMove = false;
        private bool Smart2FanMove = false;
        private bool Smart3FanMove = false;
        private bool Smart4FanMove = false;
        private bool Smart5FanMove = false;
        private bool Smart6FanMove = false;
        private bool Smart7FanMove = false;
        private bool Smart8FanMove = false;

        /// <summary>
        /// One chart shared by all fans. Each present fan adds two line graphs to it: a curve read
        /// from sysfanN_data and a marker read from sysfanN_CurrentPoint.
        /// </summary>
        private ChartPlotter smart_chart = new ChartPlotter();

        /// <summary>
        /// Both collections of a fan start with the same single point, built from the fan's live
        /// temperature and control value. The curve editor callback empties the _data collection of
        /// its fan.
        /// </summary>
        private ObservableCollection<Point> sysfan1_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan1_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan2_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan2_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan3_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan3_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan4_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan4_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan5_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan5_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan6_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan6_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan7_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan7_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan8_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> sysfan8_CurrentPoint = new ObservableCollection<Point>();

        private bool bClickLock = false;
        /// <summary>
        /// Set once in the constructor from an exact string comparison on SystemInfor(105, 0).
        /// </summary>
        private bool bNCT6797D = false;

        /// <summary>
        /// MainWindow that created this window, kept for later calls.
        /// </summary>
        private MainWindow main = null;

        /// <summary>
        /// Builds the whole window in one pass. It has to run on the UI thread, because it creates
        /// WPF elements and DispatcherTimers and registers names on the window.
        /// </summary>
        public Ad_Fan(MainWindow _main, Mainboard _MB)
        {
            // InitializeComponent runs first so that the named elements it creates, such as
            // canvas_fan, Image_bg, Image_Icon and Image_close, exist before the code below uses
            // them.
            InitializeComponent();

            // Shows a wait cursor while the constructor makes its many board queries. The last
            // statement of the constructor resets it to null.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            
            main = _main;
            // window1Loaded runs when WPF raises Loaded for this window, which happens after
            // construction has finished.
            this.Loaded += new RoutedEventHandler(window1Loaded);
            this.SourceInitialized += new EventHandler(MainWindow_SourceInitialized);

            #region variable
            sMB = _MB;

            // Gives the window a fresh NameScope. Every RegisterName call below enters its name
            // into this scope, for example "Btn_Apply", "Default" and "label_SmartFanSpeed".
            NameScope.SetNameScope(this, new NameScope());
            sPath = (string)this.FindResource("Image_Path");
            label_title_color = (SolidColorBrush)this.FindResource("Label_title_color");
            // The AutoFan object is created before any fan control exists and receives the same
            // board object.
            autofandlg = new AutoFan(sMB, false, null, this);
            this.SourceInitialized += new EventHandler(MainWindow_SourceInitialized);
            // First guess at the mode from fan 1's hardware setting, negated so that true means
            // manual. The restore loop near the end overwrites it for each present fan.
            bSmart_ManualMode = (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan1));
            // Marks only fan 1 as pressed, then clears the rest up to MAXSystemFan, matching the
            // images chosen for the tabs further down.
            befdown[(int)SystemFanID.SystemFan1] = true;
            for (int a = (int)SystemFanID.SystemFan2; a < (int)SystemFanID.MAXSystemFan; a++)
                befdown[a] = false;
            for (int a = (int)SystemFanID.SystemFan1; a < (int)SystemFanID.MAXSystemFan; a++)
                aftdown[a] = false;
            // string.Equals is an ordinal, case-sensitive comparison, so any difference in
            // spelling or case gives false.
            bNCT6797D = sMB.SystemInfor(105, 0).Equals("NCT6797D");

            #endregion

            #region MotherBoardUI_Common
            // The background, the title icon and the title label all forward left-button presses
            // to main_MouseLeftButtonDown.
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\Smart Fan_bg.png"));
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);

            Image_Icon.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\fan.png"));
            Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Image_Icon.Width = 36;
            Image_Icon.Height = 36;
            Canvas.SetLeft(Image_Icon, 0);
            Canvas.SetTop(Image_Icon, 0);

            // Ad_Fan_Closed runs when the window closes.
            this.Closed += new EventHandler(Ad_Fan_Closed);

            // The title label takes its text from the "m_Fan" string resource and sits just right
            // of the 36 x 36 icon at (42, 1).
            Label iLabel = new Label();
            iLabel.Width = 150;
            iLabel.Height = 40;
            iLabel.FontSize = 18;
            iLabel.FontFamily = new FontFamily("Calibri");
            iLabel.FontWeight = FontWeights.Bold;
            iLabel.Content = (this.FindResource("m_Fan") as string);
            iLabel.Foreground = Brushes.White;
            iLabel.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Canvas.SetLeft(iLabel, 42);
            Canvas.SetTop(iLabel, 1);

            canvas_fan.Children.Add(iLabel);

            // Close button. Tag "Close" identifies it in the four shared UIBtn_ handlers. Every
            // clickable part of this window is wired to those same handlers and is told apart only
            // by its Tag.
            Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_default.png"));
            Image_close.Tag = "Close";
            Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            // A fan tab is created only when the board reports a non-empty name for that fan. Fan
            // 1 gets the pressed image button_down_s.png and the Color_BtnUp foreground, so it
            // starts as the selected tab.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0) != "")
            {
                defaultSystemFan = Ad_Fan.SystemFanID.SystemFan1;
                I_sysfan1 = new Image();
                I_sysfan1.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_down_s.png"));
                I_sysfan1.Tag = "sysfan1";
                I_sysfan1.Width = 79;
                I_sysfan1.Height = 43;

                // The image and the label share the same position and size. The label is added
                // after the image, so it draws on top, and only the label carries mouse handlers.
                Canvas.SetLeft(I_sysfan1, 10);
                Canvas.SetTop(I_sysfan1, 40);
                canvas_fan.Children.Add(I_sysfan1);

                L_sysfan1 = new Label();
                L_sysfan1.Width = 79;
                L_sysfan1.Height = 43;
                L_sysfan1.FontSize = 16;
                L_sysfan1.Tag = "sysfan1";
                L_sysfan1.FontFamily = new FontFamily("Calibri");
                L_sysfan1.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan1.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan1.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0);
                L_sysfan1.Foreground = (SolidColorBrush)this.FindResource("Color_BtnUp");

                Canvas.SetLeft(L_sysfan1, 10);
                Canvas.SetTop(L_sysfan1, 40);
                canvas_fan.Children.Add(L_sysfan1);
                L_sysfan1.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan1.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan1.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan1.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Tabs are 79 px wide and sit side by side at left = 10 + 79 * (n - 1). That puts fan
            // 2 at 89, fan 3 at 168 and fan 8 at 563, all at top 40.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0) != "")
            {
                I_sysfan2 = new Image();
                I_sysfan2.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan2.Tag = "sysfan2";
                I_sysfan2.Width = 79;
                I_sysfan2.Height = 43;

                Canvas.SetLeft(I_sysfan2, 89);
                Canvas.SetTop(I_sysfan2, 40);
                canvas_fan.Children.Add(I_sysfan2);

                L_sysfan2 = new Label();
                L_sysfan2.Width = 79;
                L_sysfan2.Height = 43;
                L_sysfan2.FontSize = 16;
                L_sysfan2.Tag = "sysfan2";
                L_sysfan2.FontFamily = new FontFamily("Calibri");
                L_sysfan2.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan2.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan2.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0);
                // Fan 2 uses the Color_BtnDefault resource. Fans 3 to 8 use plain white.
                L_sysfan2.Foreground = (SolidColorBrush)this.FindResource("Color_BtnDefault");

                Canvas.SetLeft(L_sysfan2, 89);
                Canvas.SetTop(L_sysfan2, 40);
                canvas_fan.Children.Add(L_sysfan2);
                L_sysfan2.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan2.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan2.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan2.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fan 3 tab, at left 168 with the unpressed image.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0) != "")
            {
                I_sysfan3 = new Image();
                I_sysfan3.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan3.Tag = "sysfan3";
                I_sysfan3.Width = 79;
                I_sysfan3.Height = 43;

                Canvas.SetLeft(I_sysfan3, 168);
                Canvas.SetTop(I_sysfan3, 40);
                canvas_fan.Children.Add(I_sysfan3);

                L_sysfan3 = new Label();
                L_sysfan3.Width = 79;
                L_sysfan3.Height = 43;
                L_sysfan3.FontSize = 16;
                L_sysfan3.Tag = "sysfan3";
                L_sysfan3.FontFamily = new FontFamily("Calibri");
                L_sysfan3.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan3.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan3.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0);
                L_sysfan3.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan3, 168);
                Canvas.SetTop(L_sysfan3, 40);
                canvas_fan.Children.Add(L_sysfan3);
                L_sysfan3.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan3.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan3.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan3.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fan 4 tab, at left 247.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0) != "")
            {
                I_sysfan4 = new Image();
                I_sysfan4.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan4.Tag = "sysfan4";
                I_sysfan4.Width = 79;
                I_sysfan4.Height = 43;

                Canvas.SetLeft(I_sysfan4, 247);
                Canvas.SetTop(I_sysfan4, 40);
                canvas_fan.Children.Add(I_sysfan4);

                L_sysfan4 = new Label();
                L_sysfan4.Width = 79;
                L_sysfan4.Height = 43;
                L_sysfan4.FontSize = 16;
                L_sysfan4.Tag = "sysfan4";
                L_sysfan4.FontFamily = new FontFamily("Calibri");
                L_sysfan4.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan4.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan4.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0);
                L_sysfan4.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan4, 247);
                Canvas.SetTop(L_sysfan4, 40);
                canvas_fan.Children.Add(L_sysfan4);
                L_sysfan4.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan4.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan4.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan4.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fans 5 to 8 need a second test as well as a non-empty name: the matching
            // SystemInfor(55, 0) to SystemInfor(58, 0) call must return an empty string. The same
            // pair of tests guards their chart and control blocks and their restore blocks further
            // down.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0) != "" && sMB.SystemInfor(55, 0) == "")
            {
                I_sysfan5 = new Image();
                I_sysfan5.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan5.Tag = "sysfan5";
                I_sysfan5.Width = 79;
                I_sysfan5.Height = 43;

                Canvas.SetLeft(I_sysfan5, 326);
                Canvas.SetTop(I_sysfan5, 40);
                canvas_fan.Children.Add(I_sysfan5);

                L_sysfan5 = new Label();
                L_sysfan5.Width = 79;
                L_sysfan5.Height = 43;
                L_sysfan5.FontSize = 16;
                L_sysfan5.Tag = "sysfan5";
                L_sysfan5.FontFamily = new FontFamily("Calibri");
                L_sysfan5.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan5.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan5.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0);
                L_sysfan5.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan5, 326);
                Canvas.SetTop(L_sysfan5, 40);
                canvas_fan.Children.Add(L_sysfan5);
                L_sysfan5.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan5.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan5.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan5.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fan 6 tab, at left 405, shown only when SystemInfor(56, 0) is empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0) != "" && sMB.SystemInfor(56, 0) == "")
            {
                I_sysfan6 = new Image();
                I_sysfan6.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan6.Tag = "sysfan6";
                I_sysfan6.Width = 79;
                I_sysfan6.Height = 43;

                Canvas.SetLeft(I_sysfan6, 405);
                Canvas.SetTop(I_sysfan6, 40);
                canvas_fan.Children.Add(I_sysfan6);

                L_sysfan6 = new Label();
                L_sysfan6.Width = 79;
                L_sysfan6.Height = 43;
                L_sysfan6.FontSize = 16;
                L_sysfan6.Tag = "sysfan6";
                L_sysfan6.FontFamily = new FontFamily("Calibri");
                L_sysfan6.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan6.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan6.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0);
                L_sysfan6.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan6, 405);
                Canvas.SetTop(L_sysfan6, 40);
                canvas_fan.Children.Add(L_sysfan6);
                L_sysfan6.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan6.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan6.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan6.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fan 7 tab, at left 484, shown only when SystemInfor(57, 0) is empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0) != "" && sMB.SystemInfor(57, 0) == "")
            {
                I_sysfan7 = new Image();
                I_sysfan7.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan7.Tag = "sysfan7";
                I_sysfan7.Width = 79;
                I_sysfan7.Height = 43;

                Canvas.SetLeft(I_sysfan7, 484);
                Canvas.SetTop(I_sysfan7, 40);
                canvas_fan.Children.Add(I_sysfan7);

                L_sysfan7 = new Label();
                L_sysfan7.Width = 79;
                L_sysfan7.Height = 43;
                L_sysfan7.FontSize = 16;
                L_sysfan7.Tag = "sysfan7";
                L_sysfan7.FontFamily = new FontFamily("Calibri");
                L_sysfan7.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan7.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan7.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0);
                L_sysfan7.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan7, 484);
                Canvas.SetTop(L_sysfan7, 40);
                canvas_fan.Children.Add(L_sysfan7);
                L_sysfan7.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan7.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan7.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan7.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }

            // Fan 8 tab, at left 563, the last slot, shown only when SystemInfor(58, 0) is empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0) != "" && sMB.SystemInfor(58, 0) == "")
            {
                I_sysfan8 = new Image();
                I_sysfan8.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\button_default_s.png"));
                I_sysfan8.Tag = "sysfan5";
                I_sysfan8.Width = 79;
                I_sysfan8.Height = 43;

                Canvas.SetLeft(I_sysfan8, 563);
                Canvas.SetTop(I_sysfan8, 40);
                canvas_fan.Children.Add(I_sysfan8);

                L_sysfan8 = new Label();
                L_sysfan8.Width = 79;
                L_sysfan8.Height = 43;
                L_sysfan8.FontSize = 16;
                L_sysfan8.Tag = "sysfan8";
                L_sysfan8.FontFamily = new FontFamily("Calibri");
                L_sysfan8.HorizontalContentAlignment = HorizontalAlignment.Center;
                L_sysfan8.VerticalContentAlignment = VerticalAlignment.Center;
                L_sysfan8.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0);
                L_sysfan8.Foreground = Brushes.White;

                Canvas.SetLeft(L_sysfan8, 563);
                Canvas.SetTop(L_sysfan8, 40);
                canvas_fan.Children.Add(L_sysfan8);
                L_sysfan8.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
                L_sysfan8.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
                L_sysfan8.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
                L_sysfan8.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            }
            
            // Smart/Manual switch. Each side is an image plus a label drawn over it. Smart starts
            // with the pressed image and Manual with the default one, matching canvas_smart being
            // visible and canvas_manual hidden. Both pairs are registered by name.
            Image_Fan_SmartMode = new Image();
            Image_Fan_SmartMode.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\smartbutton_down.png"));
            Image_Fan_SmartMode.Width = 229;
            Image_Fan_SmartMode.Name = "Image_Fan_SmartMode";
            this.RegisterName(Image_Fan_SmartMode.Name, Image_Fan_SmartMode);
            Image_Fan_SmartMode.Height = 31;
            Image_Fan_SmartMode.Tag = "SmartMode";

            Canvas.SetLeft(Image_Fan_SmartMode, 196);
            Canvas.SetTop(Image_Fan_SmartMode, 85);
            canvas_fan.Children.Add(Image_Fan_SmartMode);

            Image_Fan_SmartMode_Label = new Label();
            Image_Fan_SmartMode_Label.Tag = "SmartMode";
            Image_Fan_SmartMode_Label.Width = 160;
            Image_Fan_SmartMode_Label.Height = 31;
            Image_Fan_SmartMode_Label.FontSize = 14;
            Image_Fan_SmartMode_Label.Name = "Image_Fan_SmartMode_Label";
            this.RegisterName(Image_Fan_SmartMode_Label.Name, Image_Fan_SmartMode_Label);
            Image_Fan_SmartMode_Label.FontWeight = FontWeights.Bold;
            Image_Fan_SmartMode_Label.FontFamily = new FontFamily("Calibri");
            Image_Fan_SmartMode_Label.VerticalContentAlignment = VerticalAlignment.Bottom;
            Image_Fan_SmartMode_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            Image_Fan_SmartMode_Label.Content = (this.FindResource("m_Smart") as string);
            Image_Fan_SmartMode_Label.Foreground = Brushes.White;

            Canvas.SetLeft(Image_Fan_SmartMode_Label, 271);
            Canvas.SetTop(Image_Fan_SmartMode_Label, 85);
            canvas_fan.Children.Add(Image_Fan_SmartMode_Label);
            Image_Fan_SmartMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_Fan_SmartMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_Fan_SmartMode_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Image_Fan_SmartMode_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            // The manual half sits at left 425, next to the smart half at 196. Both are 229 x 31.
            Image_Fan_ManualMode = new Image();
            Image_Fan_ManualMode.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\Manualbutton_default.png"));
            Image_Fan_ManualMode.Width = 229;
            Image_Fan_ManualMode.Height = 31;
            Image_Fan_ManualMode.Tag = "ManualMode";
            Image_Fan_ManualMode.Name = "Image_Fan_ManualMode";
            this.RegisterName(Image_Fan_ManualMode.Name, Image_Fan_ManualMode);

            Canvas.SetLeft(Image_Fan_ManualMode, 425);
            Canvas.SetTop(Image_Fan_ManualMode, 85);
            canvas_fan.Children.Add(Image_Fan_ManualMode);

            Image_Fan_ManualMode_Label = new Label();
            Image_Fan_ManualMode_Label.Tag = "ManualMode";
            Image_Fan_ManualMode_Label.Width = 160;
            Image_Fan_ManualMode_Label.Height = 31;
            Image_Fan_ManualMode_Label.FontSize = 14;
            Image_Fan_ManualMode_Label.Name = "Image_Fan_ManualMode_Label";
            this.RegisterName(Image_Fan_ManualMode_Label.Name, Image_Fan_ManualMode_Label);
            Image_Fan_ManualMode_Label.FontWeight = FontWeights.Bold;
            Image_Fan_ManualMode_Label.FontFamily = new FontFamily("Calibri");
            Image_Fan_ManualMode_Label.VerticalContentAlignment = VerticalAlignment.Bottom;
            Image_Fan_ManualMode_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            Image_Fan_ManualMode_Label.Content = (this.FindResource("m_Manual") as string);
            Image_Fan_ManualMode_Label.Foreground = Brushes.White;

            Canvas.SetLeft(Image_Fan_ManualMode_Label, 450);
            Canvas.SetTop(Image_Fan_ManualMode_Label, 85);
            canvas_fan.Children.Add(Image_Fan_ManualMode_Label);
            Image_Fan_ManualMode_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_Fan_ManualMode_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_Fan_ManualMode_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Image_Fan_ManualMode_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);

            // Default, Save and Load go on canvas_fan, so they show in both modes. ZIndex 10 keeps
            // them above the page canvases added later.
            Image layout_Default = new Image();
            layout_Default.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
            layout_Default.Name = "Btn_Default";
            this.RegisterName(layout_Default.Name, layout_Default);
            layout_Default.Width = 88;
            layout_Default.Height = 20;
            canvas_fan.Children.Add(layout_Default);
            Panel.SetZIndex(layout_Default, 10);

            Canvas.SetLeft(layout_Default, 445);
            Canvas.SetTop(layout_Default, 417);

            Label layout_Default_Label = new Label();
            layout_Default_Label.Tag = "Default";
            layout_Default_Label.Content = (this.FindResource("m_DEFAULT") as string);
            layout_Default_Label.Name = "Default";
            this.RegisterName(layout_Default_Label.Name, layout_Default_Label);
            layout_Default_Label.Width = 88;
            layout_Default_Label.Height = 26;
            // When MOTHERBOARD_VARIABLE.bSmallDefault is set, the Default caption shrinks from 14
            // to 11 points.
            layout_Default_Label.FontSize = MOTHERBOARD_VARIABLE.bSmallDefault ? 11 :14;
            layout_Default_Label.VerticalContentAlignment = VerticalAlignment.Top;
            layout_Default_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            layout_Default_Label.FontFamily = new FontFamily("Calibri");
            // This single brush object is used by the Default, Apply, Save and Load labels. The
            // later lines only set the same opaque white on it again, so changing its Color
            // anywhere would recolor all four labels.
            SolidColorBrush tmp_color1 = new SolidColorBrush();
            tmp_color1.Color = Color.FromArgb(255, 255, 255, 255);
            layout_Default_Label.Foreground = tmp_color1;
            canvas_fan.Children.Add(layout_Default_Label);
            Panel.SetZIndex(layout_Default_Label, 10);
            Canvas.SetLeft(layout_Default_Label, 445);
            Canvas.SetTop(layout_Default_Label, 413);
            layout_Default_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            layout_Default_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            layout_Default_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            layout_Default_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            // Apply
            Image layout_Apply = new Image();
            // Apply is added to canvas_manual, so it only shows on the manual page. It starts with
            // the disabled image, and a dial callback enables it once ProcessEnd is true.
            layout_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_disable.png"));
            layout_Apply.Name = "Btn_Apply";
            this.RegisterName(layout_Apply.Name, layout_Apply);
            layout_Apply.Width = 88;
            layout_Apply.Height = 20;
            canvas_manual.Children.Add(layout_Apply);
            Panel.SetZIndex(layout_Apply, 10);

            Canvas.SetLeft(layout_Apply, 349);
            Canvas.SetTop(layout_Apply, 360);

            Btn_Apply_Label.Tag = "Apply";
            Btn_Apply_Label.Content = (this.FindResource("m_APPLY") as string);
            Btn_Apply_Label.Width = 88;
            Btn_Apply_Label.Height = 26;
            Btn_Apply_Label.FontSize = 14;
            Btn_Apply_Label.VerticalContentAlignment = VerticalAlignment.Top;
            Btn_Apply_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            Btn_Apply_Label.FontFamily = new FontFamily("Calibri");
            tmp_color1.Color = Color.FromArgb(255, 255, 255, 255);
            Btn_Apply_Label.Foreground = tmp_color1;
            canvas_manual.Children.Add(Btn_Apply_Label);
            Panel.SetZIndex(Btn_Apply_Label, 10);
            Canvas.SetLeft(Btn_Apply_Label, 349);
            Canvas.SetTop(Btn_Apply_Label, 356);
            Btn_Apply_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Apply_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Apply_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Btn_Apply_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            // Apply starts disabled. The dial callbacks set IsEnabled from the dial's getbMove
            // result.
            Btn_Apply_Label.IsEnabled = false;
            // Save
            Image layout_Save = new Image();
            // Save sits at (445, 445), directly below Default at (445, 417).
            layout_Save.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
            layout_Save.Name = "Btn_Save";
            this.RegisterName(layout_Save.Name, layout_Save);
            layout_Save.Width = 88;
            layout_Save.Height = 20;
            canvas_fan.Children.Add(layout_Save);
            Panel.SetZIndex(layout_Save, 10);

            Canvas.SetLeft(layout_Save, 445);
            Canvas.SetTop(layout_Save, 445);

            Label layout_Save_Label = new Label();
            layout_Save_Label.Tag = "Save";
            layout_Save_Label.Content = (this.FindResource("m_SAVE") as string);
            layout_Save_Label.Name = "Save";
            this.RegisterName(layout_Save_Label.Name, layout_Save_Label);
            layout_Save_Label.Width = 88;
            layout_Save_Label.Height = 26;
            layout_Save_Label.FontSize = 14;
            layout_Save_Label.VerticalContentAlignment = VerticalAlignment.Top;
            layout_Save_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            layout_Save_Label.FontFamily = new FontFamily("Calibri");
            tmp_color1.Color = Color.FromArgb(255, 255, 255, 255);
            layout_Save_Label.Foreground = tmp_color1;
            canvas_fan.Children.Add(layout_Save_Label);
            Panel.SetZIndex(layout_Save_Label, 10);
            Canvas.SetLeft(layout_Save_Label, 445);
            Canvas.SetTop(layout_Save_Label, 441);
            layout_Save_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            layout_Save_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            layout_Save_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            layout_Save_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            // Load
            Image layout_Load = new Image();
            // Load sits at (541, 445), beside Save.
            layout_Load.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"MainPageBtn\apply-save-load_default.png"));
            layout_Load.Width = 88;
            layout_Load.Height = 20;
            layout_Load.Name = "Btn_Load";
            this.RegisterName(layout_Load.Name, layout_Load);
            canvas_fan.Children.Add(layout_Load);
            Panel.SetZIndex(layout_Load, 10);

            Canvas.SetLeft(layout_Load, 541);
            Canvas.SetTop(layout_Load, 445);

            Label layout_Load_Label = new Label();
            layout_Load_Label.Tag = "Load";
            layout_Load_Label.Content = (this.FindResource("m_LOAD") as string);
            layout_Load_Label.Name = "Load";
            this.RegisterName(layout_Load_Label.Name, layout_Load_Label);
            layout_Load_Label.Width = 88;
            layout_Load_Label.Height = 26;
            layout_Load_Label.FontSize = 14;
            layout_Load_Label.VerticalContentAlignment = VerticalAlignment.Top;
            layout_Load_Label.HorizontalContentAlignment = HorizontalAlignment.Center;
            layout_Load_Label.FontFamily = new FontFamily("Calibri");
            tmp_color1.Color = Color.FromArgb(255, 255, 255, 255);
            layout_Load_Label.Foreground = tmp_color1;
            canvas_fan.Children.Add(layout_Load_Label);
            Panel.SetZIndex(layout_Load_Label, 10);
            Canvas.SetLeft(layout_Load_Label, 541);
            Canvas.SetTop(layout_Load_Label, 441);
            layout_Load_Label.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            layout_Load_Label.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            layout_Load_Label.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            layout_Load_Label.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            #endregion

            // smart
            canvas_smart.Width = 656;
            // The smart page covers the area below the tabs and sends left-button releases to
            // Canvas_MouseUp, like the manual page does.
            canvas_smart.Height = 415;
            canvas_smart.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            Canvas.SetLeft(canvas_smart, 0);
            Canvas.SetTop(canvas_smart, 85);
            canvas_fan.Children.Add(canvas_smart);

            // Title, speed and unit labels for the smart page are created once and shared by all
            // fans. They start with fan 1's name and its MOTHERBOARD_Monitor.SYSFan1 reading even
            // when fan 1 is absent, and are registered as "Label_Blue_Item_Title" and
            // "label_SmartFanSpeed".
            Label smart_sys1_name = new Label();
            smart_sys1_name.Width = 100;
            smart_sys1_name.Height = 30;
            smart_sys1_name.FontSize = 14;
            smart_sys1_name.Name = "Label_Blue_Item_Title";
            this.RegisterName(smart_sys1_name.Name, smart_sys1_name);
            smart_sys1_name.FontFamily = new FontFamily("Calibri");
            smart_sys1_name.FontWeight = FontWeights.Bold;
            smart_sys1_name.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0);
            smart_sys1_name.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(smart_sys1_name, 43);
            Canvas.SetTop(smart_sys1_name, 102);
            canvas_smart.Children.Add(smart_sys1_name);

            Label smart_sys1_speed = new Label();
            smart_sys1_speed.Width = 108;
            smart_sys1_speed.Height = 50;
            smart_sys1_speed.FontSize = 28;
            smart_sys1_speed.FontFamily = new FontFamily("Calibri");
            smart_sys1_speed.Name = "label_SmartFanSpeed";
            this.RegisterName(smart_sys1_speed.Name, smart_sys1_speed);
            smart_sys1_speed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
            smart_sys1_speed.VerticalContentAlignment = VerticalAlignment.Center;
            smart_sys1_speed.HorizontalContentAlignment = HorizontalAlignment.Left;
            smart_sys1_speed.Foreground = (SolidColorBrush)this.FindResource("Label_title_color");
            Canvas.SetLeft(smart_sys1_speed, 45);
            Canvas.SetTop(smart_sys1_speed, 130);
            canvas_smart.Children.Add(smart_sys1_speed);

            Label smart_sys1_speed_unit = new Label();
            smart_sys1_speed_unit.Width = 50;
            smart_sys1_speed_unit.Height = 30;
            smart_sys1_speed_unit.FontWeight = FontWeights.Bold;
            smart_sys1_speed_unit.FontSize = 14;
            smart_sys1_speed_unit.FontFamily = new FontFamily("Calibri");
            smart_sys1_speed_unit.VerticalContentAlignment = VerticalAlignment.Center;
            smart_sys1_speed_unit.HorizontalContentAlignment = HorizontalAlignment.Left;
            smart_sys1_speed_unit.Content = "rpm";
            smart_sys1_speed_unit.Foreground = (new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(smart_sys1_speed_unit, 133);
            Canvas.SetTop(smart_sys1_speed_unit, 144);
            canvas_smart.Children.Add(smart_sys1_speed_unit);

            // Degree sign U+00B0, used in every temperature string built below.
            char symbol_degree = '\u00b0';

            // Unit captions for the chart: "°C" near its lower right at (589, 282) and "%" near
            // its upper left at (242, 66).
            Label smart_degree = new Label();
            smart_degree.FontSize = 12;
            smart_degree.FontWeight = FontWeights.Bold;
            smart_degree.FontFamily = new FontFamily("Calibri");
            smart_degree.Content = symbol_degree + "C";
            smart_degree.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(smart_degree, 589);
            Canvas.SetTop(smart_degree, 282);
            canvas_smart.Children.Add(smart_degree);

            Label smart_percentage = new Label();
            smart_percentage.FontSize = 12;
            smart_percentage.FontWeight = FontWeights.Bold;
            smart_percentage.FontFamily = new FontFamily("Calibri");
            smart_percentage.Content = "%";
            smart_percentage.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(smart_percentage, 242);
            Canvas.SetTop(smart_percentage, 66);
            canvas_smart.Children.Add(smart_percentage);

            // Background picture for the chart, 319 x 236 at (262, 64). The chart itself is drawn
            // over it at (282, 65).
            Image smart_graph_bg = new Image();
            smart_graph_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"CPUFan\Smart\monitor.png"));
            smart_graph_bg.Width = 319;
            smart_graph_bg.Height = 236;
            Canvas.SetLeft(smart_graph_bg, 262);
            Canvas.SetTop(smart_graph_bg, 64);
            canvas_smart.Children.Add(smart_graph_bg);

            // The chart is stripped down to bare lines: transparent, no axes, no mouse navigation,
            // no context menu and disabled. This leaves input to the SmartFanControl overlays
            // placed on top of it.
            smart_chart.BorderBrush = Brushes.Transparent;
            smart_chart.IsEnabled = false;
            smart_chart.Width = 294;
            smart_chart.Height = 218;
            smart_chart.Background = Brushes.Transparent;
            smart_chart.MainHorizontalAxis = null;
            smart_chart.MainVerticalAxis = null;
            smart_chart.Children.Remove(smart_chart.MouseNavigation);
            smart_chart.DefaultContextMenu.Remove();
            // The visible area is fixed to x 0..1 and y 0..1.05 with AutoFitToView off, so points
            // from SmartFanSite.GetSmartFanSite are drawn in that fixed frame instead of the view
            // rescaling to fit them.
            smart_chart.Viewport.Visible = new DataRect(new System.Windows.Rect(0, 0, 1, 1.05));
            smart_chart.Viewport.AutoFitToView = false;

            Canvas.SetLeft(smart_chart, 282);
            Canvas.SetTop(smart_chart, 65);
            canvas_smart.Children.Add(smart_chart);

            // The configuration file under MOTHERBOARD_VARIABLE.strWindir is opened before any fan
            // block or LoadNFanMode call runs.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELComm.cfg");
            // element_index counts the fans present so far. block_first turns true after the first
            // present fan, so every later fan's graphs start hidden.
            int element_index = 0;
            bool block_first = false;

            #region Draw axis
            // Fan 1 block: chart graphs, curve editor, dial and callbacks. Fans 2 to 8 repeat this
            // pattern with the differences noted at fan 2.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0) != "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan1, ref fan_control);

                // If MOTHERBOARD_Monitor.SYSFan1 is not above 0, the point uses 0 in place of
                // fan_control. A fan that reads 0 therefore plots at the bottom, whatever its
                // control value.
                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys1_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan1 > 0 ? fan_control : 0));
                // The same point starts both collections, so the curve and the marker begin at one
                // spot.
                sysfan1_CurrentPoint.Add(cur_pt);
                sysfan1_data.Add(cur_pt);

                // Gaming_Series boards draw the curve in cyan (255, 0, 255, 255); other boards use
                // (255, 193, 218, 70).
                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                // First graph of the fan: the curve, 2 px wide, read from sysfan1_data.
                smart_chart.AddLineGraph(
                    sysfan1_data.AsDataSource(),
                    color,
                    2
                    );

                // Second graph: a line with a size-17 circle marker read from
                // sysfan1_CurrentPoint. The returned object is kept in chart1 so that its
                // MarkerGraph can be reached later. Fan 1 never hides it here because it is always
                // the first fan when present.
                chart1 = smart_chart.AddLineGraph(
                    sysfan1_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                // Fan 1 always gets element 0 when present. Setting block_first makes every later
                // fan start hidden.
                sysfan1_element = element_index;
                ++element_index;
                block_first = true;

                // Placeholder texts that are overwritten a few lines below with the editor's
                // MoveSYSPointMax and MoveSYSPointMin.
                label_pink[(int)SystemFanID.SystemFan1] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan1] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                // The curve editor is placed at (283, 64), one pixel from the chart at (282, 65),
                // so it lines up with the chart's drawing area.
                sSmartFanControl_sys1 = new SmartFanControl("CPU");
                sSmartFanControl_sys1.Name = "SYS_FanControl1";
                Canvas.SetLeft(sSmartFanControl_sys1, 283);
                Canvas.SetTop(sSmartFanControl_sys1, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys1);
                // Only the fan 1 block hooks the window's MouseLeftButtonUp to
                // SmartFan_MouseEnter, so the handler is not attached when fan 1 is absent.
                this.MouseLeftButtonUp += new MouseButtonEventHandler(SmartFan_MouseEnter);

                // The dial starts at 50. The restore loop near the end sets it again from the
                // fan's control value when the fan is in manual mode.
                manualcircle_Fan1 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan1.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan1, 312);
                Canvas.SetTop(manualcircle_Fan1, 116);
                Panel.SetZIndex(manualcircle_Fan1, 10);
                canvas_manual.Children.Add(manualcircle_Fan1);

                // Only fan 1 writes its dial text into the shared percentage label here. Fans 2 to
                // 8 just store theirs in label_manual.
                label_manual[(int)SystemFanID.SystemFan1] = manualcircle_Fan1.MoveSYSCircle;
                label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan1];

                // Runs when the dial reports a change. It stores the new text, and once
                // construction is over it marks a pending change and enables or disables Apply.
                manualcircle_Fan1.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan1] = manualcircle_Fan1.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan1];
                    // Before ProcessEnd is set, the callback stops after updating the labels, so
                    // setting dial values during construction does not enable Apply.
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        // The Apply image is found by its registered name, "Btn_Apply". When
                        // getbMove is true the label is enabled and the image drawn blue;
                        // otherwise both are disabled and gray.
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan1.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan1.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                // Out-parameters for getFanTempControl2, in its argument order: min speed,
                // sminspeed, slowtemp, smaxspeed, low temp, sslowtemp, sshightemp, high temp.
                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan1, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                // Clamps to the 0..100 scale with mixed fallbacks. Speeds clamp to 0 and 100.
                // lowtemp above 100 becomes 80 and below 0 becomes 0; hightemp above 100 becomes
                // 100 and below 0 becomes 20. Example: readings 120, -5, 150 and -3 become 100, 0,
                // 80 and 20.
                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;

                // Fan 1 rule: when lowtemp is above hightemp, both points are placed at hightemp -
                // 5, so low 90 and high 60 put both at 55. label_pink and label_green are read
                // right after these calls, before the second round of placements below.
                sSmartFanControl_sys1.SetPositionForMinValue(lowtemp_value > hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys1.SetPositionForMaxValue(lowtemp_value > hightemp_value ? hightemp_value-5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                // The cached fields take the clamped values, not the hightemp - 5 placement used
                // above.
                Fan1LowTempValue = lowtemp_value;
                Fan1MinSpeedValue = minspeed_value;
                Fan1HighTempValue = hightemp_value;
                Fan1MaxSpeedValue = smaxspeed_value;

                label_pink[(int)SystemFanID.SystemFan1] = sSmartFanControl_sys1.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan1] = sSmartFanControl_sys1.MoveSYSPointMin;

                // Fan 1 fills the shared labels unconditionally. Later fans only fill them if they
                // are still empty.
                Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan1];
                Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan1];

                // Inner temperatures get their own fallbacks. sslowtemp above 100 becomes 87 and
                // below 0 becomes 7; sshightemp above 100 becomes 93 and below 0 becomes 13.
                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                // Order matters. sminspeed is clamped against slowtemp_value and minspeed before
                // slowtemp_value itself is clamped between sminspeed and smaxspeed. slowtemp_value
                // is used as the second inner speed here: it is passed as the speed to
                // SetPositionForMax_2Value and cached as Fan1sMaxSpeedValue. Example: minspeed 30,
                // sminspeed 20, slowtemp_value 60, smaxspeed 100 gives sminspeed 30 and
                // slowtemp_value 60.
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                // sslowtemp above sshightemp becomes sshightemp - 5, and below lowtemp becomes
                // lowtemp + 5. sshightemp is then checked against hightemp and the new sslowtemp.
                // Example: lowtemp 40, sslowtemp 30, sshightemp 70, hightemp 85 gives sslowtemp 45
                // and sshightemp 70.
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                
                // Second placement of all four points, outer pair first, then inner pair. For fan
                // 1 the outer pair uses the clamped temperatures with no further adjustment.
                sSmartFanControl_sys1.SetPositionForMinValue( lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys1.SetPositionForMaxValue( hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys1.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys1.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan1sLowTempValue = sslowtemp_value;
                Fan1sMinSpeedValue = sminspeed_value;
                Fan1sHighTempValue = sshightemp_value;
                Fan1sMaxSpeedValue = slowtemp_value;

                // Runs whenever the curve editor reports a change. It refreshes the texts and
                // shared labels, may push the curve to the board, and empties this fan's curve
                // collection.
                sSmartFanControl_sys1.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan1] = sSmartFanControl_sys1.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan1] = sSmartFanControl_sys1.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan1];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan1];

                    // With the mouse released, SetSmartFanControl is called at once when
                    // SmartFanLoad is false. When SmartFanLoad is true, it is called only after
                    // SmartFanLoadEnd is also true.
                    if (!sSmartFanControl_sys1.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys1.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys1.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys1, (int)BASIC_INFORMATION.System_Fan1);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys1, (int)BASIC_INFORMATION.System_Fan1);

                        // Set only on the released path, after the board call was considered.
                        Smart1FanMove = true;
                    }

                    // Set on every callback. The loop then removes points from the last index down
                    // to 0, which leaves sysfan1_data empty.
                    bSmart1FanMove = true;
                    for (int f = sysfan1_data.Count - 1; f >= 0; f--)
                        sysfan1_data.RemoveAt(f);

                    return null;
                };

                // Starting speed value of 50 for fan 1.
                Fan1SpeedValue = 50;
            }
            // Fan 2 block. Compared with fan 1 it hides its graphs and controls when an earlier
            // fan exists, and it uses equality rather than an ordering test when nudging the min
            // and max placements.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0) != "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan2, ref fan_control);

                // As for fan 1, a reading of 0 from MOTHERBOARD_Monitor.SYSFan2 puts the point at
                // speed 0.
                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys2_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan2 > 0 ? fan_control : 0));
                sysfan2_CurrentPoint.Add(cur_pt);
                sysfan2_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan2_data.AsDataSource(),
                    color,
                    2
                    );

                // Marker graph for fan 2, kept in chart2 so that it can be hidden just below.
                chart2 = smart_chart.AddLineGraph(
                    sysfan2_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                // Fan 2's element is 1 when fan 1 exists and 0 when it does not.
                sysfan2_element = element_index;
                ++element_index;

                // Hides the fan's curve and marker when an earlier fan is present. This depends on
                // every earlier fan having added exactly two LineGraph children in order. Example:
                // with fan 1 present, element 1 gives ElementAt(2), which is fan 2's curve. With
                // fan 1 absent, nothing is hidden and fan 2's curve stays visible.
                if (block_first)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan2_element * 2).Visibility = Visibility.Hidden;
                    chart2.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan2] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan2] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys2 = new SmartFanControl("CPU");
                sSmartFanControl_sys2.Name = "SYS_FanControl2";
                Canvas.SetLeft(sSmartFanControl_sys2, 283);
                Canvas.SetTop(sSmartFanControl_sys2, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys2);
                // Unlike fan 1's editor, this one starts hidden whether or not fan 1 exists.
                sSmartFanControl_sys2.Visibility = Visibility.Hidden; 

                manualcircle_Fan2 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan2.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan2, 312);
                Canvas.SetTop(manualcircle_Fan2, 116);
                Panel.SetZIndex(manualcircle_Fan2, 10);
                canvas_manual.Children.Add(manualcircle_Fan2);
                // The dial also starts hidden.
                manualcircle_Fan2.Visibility = Visibility.Hidden;

                // Stores the dial text without writing the shared percentage label, which keeps
                // the text set by fan 1.
                label_manual[(int)SystemFanID.SystemFan2] = manualcircle_Fan2.MoveSYSCircle;
                // Same dial callback as fan 1, reading and writing fan 2's entries.
                manualcircle_Fan2.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan2] = manualcircle_Fan2.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan2];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan2.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan2.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan2, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                // Rule used by fans 2 to 8: only equal temperatures are pulled apart. If low and
                // high are both 60, the min point goes to 55 and the max point to 65; otherwise
                // both are used unchanged.
                sSmartFanControl_sys2.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys2.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan2LowTempValue = lowtemp_value;
                Fan2MinSpeedValue = minspeed_value;
                Fan2HighTempValue = hightemp_value;
                Fan2MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan2] = sSmartFanControl_sys2.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan2] = sSmartFanControl_sys2.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;

                // The second placement also separates the outer points from the inner ones. If
                // lowtemp equals sslowtemp, the min point goes to sslowtemp - 5; if hightemp
                // equals sshightemp, the max point goes to sshightemp + 5. Example: lowtemp 45 and
                // sslowtemp 45 put the min point at 40. The cached fields keep the unadjusted
                // values.
                sSmartFanControl_sys2.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys2.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 :hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys2.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys2.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan2sLowTempValue = sslowtemp_value;
                Fan2sMinSpeedValue = sminspeed_value;
                Fan2sHighTempValue = sshightemp_value;
                Fan2sMaxSpeedValue = slowtemp_value;
                // Same callback as fan 1, writing fan 2's entries into the shared labels and
                // clearing sysfan2_data.
                sSmartFanControl_sys2.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan2] = sSmartFanControl_sys2.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan2] = sSmartFanControl_sys2.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan2];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan2];
                    if (!sSmartFanControl_sys2.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys2.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys2.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys2, (int)BASIC_INFORMATION.System_Fan2);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys2, (int)BASIC_INFORMATION.System_Fan2);
                        Smart2FanMove = true;
                    }

                    bSmart2FanMove = true;
                    for (int f = sysfan2_data.Count - 1; f >= 0; f--)
                        sysfan2_data.RemoveAt(f);
                    return null;
                };

                // Starting speed value of 50 for fan 2.
                Fan2SpeedValue = 50;

            }
            // Fan 3 block, the same pattern as fan 2.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0) != "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan3, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys3_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan3 > 0 ? fan_control : 0));
                sysfan3_CurrentPoint.Add(cur_pt);
                sysfan3_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan3_data.AsDataSource(),
                    color,
                    2
                    );

                chart3 = smart_chart.AddLineGraph(
                    sysfan3_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan3_element = element_index;
                ++element_index;

                if (block_first)
                {
                    // With fans 1 to 3 present, fan 3's element is 2, so its curve is
                    // ElementAt(4).
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan3_element * 2).Visibility = Visibility.Hidden;
                    chart3.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan3] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan3] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys3 = new SmartFanControl("CPU");
                // From fan 3 onward the identifier is stored in Tag rather than Name.
                sSmartFanControl_sys3.Tag = "SYS_FanControl3";
                Canvas.SetLeft(sSmartFanControl_sys3, 283);
                Canvas.SetTop(sSmartFanControl_sys3, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys3);
                sSmartFanControl_sys3.Visibility = Visibility.Hidden;

                // Hidden dial for fan 3 at the shared position.
                manualcircle_Fan3 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan3.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan3, 312);
                Canvas.SetTop(manualcircle_Fan3, 116);
                Panel.SetZIndex(manualcircle_Fan3, 10);
                canvas_manual.Children.Add(manualcircle_Fan3);
                manualcircle_Fan3.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan3] = manualcircle_Fan3.MoveSYSCircle;
                manualcircle_Fan3.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan3] = manualcircle_Fan3.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan3];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan3.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan3.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan3, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                // The equality rule from fan 2 applies: for example, low and high both 70 place
                // the points at 65 and 75.
                sSmartFanControl_sys3.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys3.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan3LowTempValue = lowtemp_value;
                Fan3MinSpeedValue = minspeed_value;
                Fan3HighTempValue = hightemp_value;
                Fan3MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan3] = sSmartFanControl_sys3.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan3] = sSmartFanControl_sys3.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                // The inner-point separation from fan 2 applies here as well.
                sSmartFanControl_sys3.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys3.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value + 5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys3.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys3.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan3sLowTempValue = sslowtemp_value;
                Fan3sMinSpeedValue = sminspeed_value;
                Fan3sHighTempValue = sshightemp_value;
                Fan3sMaxSpeedValue = slowtemp_value;
                // Curve editor callback for fan 3, writing its own entries into the shared labels.
                sSmartFanControl_sys3.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan3] = sSmartFanControl_sys3.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan3] = sSmartFanControl_sys3.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan3];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan3];
                    if (!sSmartFanControl_sys3.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys3.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys3.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys3, (int)BASIC_INFORMATION.System_Fan3);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys3, (int)BASIC_INFORMATION.System_Fan3);
                        Smart3FanMove = true;
                    }

                    bSmart3FanMove = true;
                    for (int f = sysfan3_data.Count - 1; f >= 0; f--)
                        sysfan3_data.RemoveAt(f);

                    return null;
                };

                Fan3SpeedValue = 50;

            }
            // Fan 4 block. With fans 1 to 4 present its element is 3, so the graph hidden below is
            // ElementAt(6).
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0) != "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan4, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys4_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan4 > 0 ? fan_control : 0));
                sysfan4_CurrentPoint.Add(cur_pt);
                sysfan4_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan4_data.AsDataSource(),
                    color,
                    2
                    );

                chart4 = smart_chart.AddLineGraph(
                    sysfan4_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan4_element = element_index;
                ++element_index;

                if (block_first)
                {
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan4_element * 2).Visibility = Visibility.Hidden;
                    chart4.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan4] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan4] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys4 = new SmartFanControl("CPU");
                sSmartFanControl_sys4.Tag = "SYS_FanControl4";
                Canvas.SetLeft(sSmartFanControl_sys4, 283);
                Canvas.SetTop(sSmartFanControl_sys4, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys4);
                sSmartFanControl_sys4.Visibility = Visibility.Hidden;

                // Hidden dial for fan 4.
                manualcircle_Fan4 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan4.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan4, 312);
                Canvas.SetTop(manualcircle_Fan4, 116);
                Panel.SetZIndex(manualcircle_Fan4, 10);
                canvas_manual.Children.Add(manualcircle_Fan4);
                manualcircle_Fan4.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan4] = manualcircle_Fan4.MoveSYSCircle;
                manualcircle_Fan4.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan4] = manualcircle_Fan4.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan4];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan4.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan4.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan4, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                // Fan 4 min/max placement, using the equality rule.
                sSmartFanControl_sys4.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys4.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan4LowTempValue = lowtemp_value;
                Fan4MinSpeedValue = minspeed_value;
                Fan4HighTempValue = hightemp_value;
                Fan4MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan4] = sSmartFanControl_sys4.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan4] = sSmartFanControl_sys4.MoveSYSPointMin;
                
                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                sSmartFanControl_sys4.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys4.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys4.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys4.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan4sLowTempValue = sslowtemp_value;
                Fan4sMinSpeedValue = sminspeed_value;
                Fan4sHighTempValue = sshightemp_value;
                Fan4sMaxSpeedValue = slowtemp_value;
                // Curve editor callback for fan 4.
                sSmartFanControl_sys4.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan4] = sSmartFanControl_sys4.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan4] = sSmartFanControl_sys4.MoveSYSPointMin;
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan4];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan4];
                    if (!sSmartFanControl_sys4.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys4.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys4.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys4, (int)BASIC_INFORMATION.System_Fan4);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys4, (int)BASIC_INFORMATION.System_Fan4);
                        Smart4FanMove = true;
                    }

                    bSmart4FanMove = true;
                    for (int f = sysfan4_data.Count - 1; f >= 0; f--)
                        sysfan4_data.RemoveAt(f);

                    return null;
                };

                Fan4SpeedValue = 50;

            }
            // Fan 5 block, built only when the same two tests as its tab pass.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0) != "" && sMB.SystemInfor(55, 0) == "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan5, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys5_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan5 > 0 ? fan_control : 0));
                sysfan5_CurrentPoint.Add(cur_pt);
                sysfan5_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan5_data.AsDataSource(),
                    color,
                    2
                    );

                chart5 = smart_chart.AddLineGraph(
                    sysfan5_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan5_element = element_index;
                ++element_index;

                if (block_first)
                {
                    // With every earlier fan present, fan 5's element is 4, so its curve is
                    // ElementAt(8).
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan5_element * 2).Visibility = Visibility.Hidden;
                    chart5.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan5] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan5] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys5 = new SmartFanControl("CPU");
                sSmartFanControl_sys5.Tag = "SYS_FanControl5";
                Canvas.SetLeft(sSmartFanControl_sys5, 283);
                Canvas.SetTop(sSmartFanControl_sys5, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys5);
                sSmartFanControl_sys5.Visibility = Visibility.Hidden;

                // Hidden dial for fan 5.
                manualcircle_Fan5 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan5.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan5, 312);
                Canvas.SetTop(manualcircle_Fan5, 116);
                Panel.SetZIndex(manualcircle_Fan5, 10);
                canvas_manual.Children.Add(manualcircle_Fan5);
                manualcircle_Fan5.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan5] = manualcircle_Fan5.MoveSYSCircle;
                manualcircle_Fan5.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan5] = manualcircle_Fan5.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan5];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan5.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan5.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan5, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                // Equality rule for fan 5's outer points.
                sSmartFanControl_sys5.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys5.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan5LowTempValue = lowtemp_value;
                Fan5MinSpeedValue = minspeed_value;
                Fan5HighTempValue = hightemp_value;
                Fan5MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan5] = sSmartFanControl_sys5.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan5] = sSmartFanControl_sys5.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                sSmartFanControl_sys5.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys5.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 :hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys5.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys5.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan5sLowTempValue = sslowtemp_value;
                Fan5sMinSpeedValue = sminspeed_value;
                Fan5sHighTempValue = sshightemp_value;
                Fan5sMaxSpeedValue = slowtemp_value;
                // Curve editor callback for fan 5.
                sSmartFanControl_sys5.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan5] = sSmartFanControl_sys5.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan5] = sSmartFanControl_sys5.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan5];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan5];
                    if (!sSmartFanControl_sys5.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys5.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys5.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys5, (int)BASIC_INFORMATION.System_Fan5);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys5, (int)BASIC_INFORMATION.System_Fan5);

                        Smart5FanMove = true;
                    }

                    bSmart5FanMove = true;
                    for (int f = sysfan5_data.Count - 1; f >= 0; f--)
                        sysfan5_data.RemoveAt(f);

                    return null;
                };

                Fan5SpeedValue = 50;

            }
            // Fan 6 block, guarded by SystemInfor(56, 0) being empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0) != "" && sMB.SystemInfor(56, 0) == "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan6, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys6_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan6 > 0 ? fan_control : 0));
                sysfan6_CurrentPoint.Add(cur_pt);
                sysfan6_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan6_data.AsDataSource(),
                    color,
                    2
                    );

                chart6 = smart_chart.AddLineGraph(
                    sysfan6_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan6_element = element_index;
                ++element_index;

                if (block_first)
                {
                    // With all earlier fans present, element 5 gives ElementAt(10).
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan6_element * 2).Visibility = Visibility.Hidden;
                    chart6.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan6] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan6] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys6 = new SmartFanControl("CPU");
                sSmartFanControl_sys6.Tag = "SYS_FanControl6";
                Canvas.SetLeft(sSmartFanControl_sys6, 283);
                Canvas.SetTop(sSmartFanControl_sys6, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys6);
                sSmartFanControl_sys6.Visibility = Visibility.Hidden;

                manualcircle_Fan6 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan6.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan6, 312);
                Canvas.SetTop(manualcircle_Fan6, 116);
                Panel.SetZIndex(manualcircle_Fan6, 10);
                canvas_manual.Children.Add(manualcircle_Fan6);
                manualcircle_Fan6.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan6] = manualcircle_Fan6.MoveSYSCircle;
                // Dial callback for fan 6.
                manualcircle_Fan6.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan6] = manualcircle_Fan6.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan6];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan6.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan6.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan6, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                sSmartFanControl_sys6.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys6.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan6LowTempValue = lowtemp_value;
                Fan6MinSpeedValue = minspeed_value;
                Fan6HighTempValue = hightemp_value;
                Fan6MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan6] = sSmartFanControl_sys6.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan6] = sSmartFanControl_sys6.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;

                sSmartFanControl_sys6.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys6.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys6.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys6.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan6sLowTempValue = sslowtemp_value;
                Fan6sMinSpeedValue = sminspeed_value;
                Fan6sHighTempValue = sshightemp_value;
                Fan6sMaxSpeedValue = slowtemp_value;
                // Curve editor callback for fan 6.
                sSmartFanControl_sys6.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan6] = sSmartFanControl_sys6.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan6] = sSmartFanControl_sys6.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan6];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan6];
                    if (!sSmartFanControl_sys6.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys6.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys6.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys6, (int)BASIC_INFORMATION.System_Fan6);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys6, (int)BASIC_INFORMATION.System_Fan6);

                        Smart6FanMove = true;
                    }

                    bSmart6FanMove = true;
                    for (int f = sysfan6_data.Count - 1; f >= 0; f--)
                        sysfan6_data.RemoveAt(f);

                    return null;
                };

                Fan6SpeedValue = 50;

            }
            // Fan 7 block, guarded by SystemInfor(57, 0) being empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0) != "" && sMB.SystemInfor(57, 0) == "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan7, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys7_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan7 > 0 ? fan_control : 0));
                sysfan7_CurrentPoint.Add(cur_pt);
                sysfan7_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan7_data.AsDataSource(),
                    color,
                    2
                    );

                chart7 = smart_chart.AddLineGraph(
                    sysfan7_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan7_element = element_index;
                ++element_index;

                if (block_first)
                {
                    // With all earlier fans present, element 6 gives ElementAt(12).
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan7_element * 2).Visibility = Visibility.Hidden;
                    chart7.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan7] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan7] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys7 = new SmartFanControl("CPU");
                sSmartFanControl_sys7.Tag = "SYS_FanControl7";
                Canvas.SetLeft(sSmartFanControl_sys7, 283);
                Canvas.SetTop(sSmartFanControl_sys7, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys7);
                sSmartFanControl_sys7.Visibility = Visibility.Hidden;

                manualcircle_Fan7 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan7.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan7, 312);
                Canvas.SetTop(manualcircle_Fan7, 116);
                Panel.SetZIndex(manualcircle_Fan7, 10);
                canvas_manual.Children.Add(manualcircle_Fan7);
                manualcircle_Fan7.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan7] = manualcircle_Fan7.MoveSYSCircle;
                manualcircle_Fan7.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan7] = manualcircle_Fan7.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan7];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan7.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan7.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan7, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                sSmartFanControl_sys7.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys7.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan7LowTempValue = lowtemp_value;
                Fan7MinSpeedValue = minspeed_value;
                Fan7HighTempValue = hightemp_value;
                Fan7MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan7] = sSmartFanControl_sys7.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan7] = sSmartFanControl_sys7.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                sSmartFanControl_sys7.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys7.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 :hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys7.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys7.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan7sLowTempValue = sslowtemp_value;
                Fan7sMinSpeedValue = sminspeed_value;
                Fan7sHighTempValue = sshightemp_value;
                Fan7sMaxSpeedValue = slowtemp_value;
                // Curve editor callback for fan 7.
                sSmartFanControl_sys7.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan7] = sSmartFanControl_sys7.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan7] = sSmartFanControl_sys7.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan7];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan7];
                    if (!sSmartFanControl_sys7.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys7.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys7.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys7, (int)BASIC_INFORMATION.System_Fan7);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys7, (int)BASIC_INFORMATION.System_Fan7);
                        Smart7FanMove = true;
                    }

                    bSmart7FanMove = true;
                    for (int f = sysfan7_data.Count - 1; f >= 0; f--)
                        sysfan7_data.RemoveAt(f);

                    return null;
                };

                Fan7SpeedValue = 50;

            }
            // Fan 8 block, the last slot, guarded by SystemInfor(58, 0) being empty.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0) != "" && sMB.SystemInfor(58, 0) == "")
            {
                int fan_control = 0;
                sMB.getFanControl((int)BASIC_INFORMATION.System_Fan8, ref fan_control);

                var cur_pt = SmartFanSite.GetSmartFanSite(sMB.getTemp(MOTHERBOARD_SmartFan.sys8_fan_temp, false), (MOTHERBOARD_Monitor.SYSFan8 > 0 ? fan_control : 0));
                sysfan8_CurrentPoint.Add(cur_pt);
                sysfan8_data.Add(cur_pt);

                Color color = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? Color.FromArgb(255, 0, 255, 255) : Color.FromArgb(255, 193, 218, 70);

                smart_chart.AddLineGraph(
                    sysfan8_data.AsDataSource(),
                    color,
                    2
                    );

                chart8 = smart_chart.AddLineGraph(
                    sysfan8_CurrentPoint.AsDataSource(),
                    new Pen(Brushes.Blue, 1.0),
                    new Microsoft.Research.DynamicDataDisplay.PointMarkers.CircleElementPointMarker
                    {
                        BallColorType = MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? "red" : "white",
                        Size = 17.0
                    },
                   null);

                sysfan8_element = element_index;
                ++element_index;

                if (block_first)
                {
                    // With all eight fans present, element 7 gives ElementAt(14), the fifteenth
                    // LineGraph.
                    smart_chart.Children.OfType<LineGraph>().ElementAt(sysfan8_element * 2).Visibility = Visibility.Hidden;
                    chart8.MarkerGraph.Visibility = Visibility.Hidden;
                }

                block_first = true;

                label_pink[(int)SystemFanID.SystemFan8] = "100 %  80 " + symbol_degree + "C / 176 " + symbol_degree + "F";
                label_green[(int)SystemFanID.SystemFan8] = "50 %  40 " + symbol_degree + "C / 83 " + symbol_degree + "F";

                sSmartFanControl_sys8 = new SmartFanControl("CPU");
                sSmartFanControl_sys8.Tag = "SYS_FanControl8";
                Canvas.SetLeft(sSmartFanControl_sys8, 283);
                Canvas.SetTop(sSmartFanControl_sys8, 64);
                canvas_smart.Children.Add(sSmartFanControl_sys8);
                sSmartFanControl_sys8.Visibility = Visibility.Hidden;

                manualcircle_Fan8 = new ManualCircle(sMB, 3, 0, 0, 0, 0, 0, false);
                manualcircle_Fan8.SetValue(50, true);

                Canvas.SetLeft(manualcircle_Fan8, 312);
                Canvas.SetTop(manualcircle_Fan8, 116);
                Panel.SetZIndex(manualcircle_Fan8, 10);
                canvas_manual.Children.Add(manualcircle_Fan8);
                manualcircle_Fan8.Visibility = Visibility.Hidden;

                label_manual[(int)SystemFanID.SystemFan8] = manualcircle_Fan8.MoveSYSCircle;
                manualcircle_Fan8.CustomDataContextCallback = delegate()
                {
                    label_manual[(int)SystemFanID.SystemFan8] = manualcircle_Fan8.MoveSYSCircle;
                    label_Advanced_ManualPercentage.Content = label_manual[(int)SystemFanID.SystemFan8];
                    if (ProcessEnd)
                    {
                        bPressStatus = true;

                        Image Btn_Apply = null;
                        Btn_Apply = canvas_fan.FindName("Btn_Apply") as Image;
                        Btn_Apply_Label.IsEnabled = manualcircle_Fan8.getbMove();
                        SetUIBtnStatus(Btn_Apply, (int)BtnIndex.Apply, manualcircle_Fan8.getbMove() ? (int)BtnColor.Blue : (int)BtnColor.Gray);
                    }
                    return null;
                };

                int minspeed_value = 0;
                int sminspeed_value = 0;
                int slowtemp_value = 0;
                int smaxspeed_value = 0;
                int lowtemp_value = 0;
                int sslowtemp_value = 0;
                int sshightemp_value = 0;
                int hightemp_value = 0;
                sMB.getFanTempControl2((int)BASIC_INFORMATION.System_Fan8, ref minspeed_value, ref sminspeed_value, ref slowtemp_value, ref smaxspeed_value,
                                      ref lowtemp_value, ref sslowtemp_value, ref sshightemp_value, ref hightemp_value, false);

                minspeed_value = minspeed_value > 100 ? 100 : minspeed_value < 0 ? 0 : minspeed_value;
                smaxspeed_value = smaxspeed_value > 100 ? 100 : smaxspeed_value < 0 ? 0 : smaxspeed_value;
                lowtemp_value = lowtemp_value > 100 ? 80 : lowtemp_value < 0 ? 0 : lowtemp_value;
                hightemp_value = hightemp_value > 100 ? 100 : hightemp_value < 0 ? 20 : hightemp_value;
                sSmartFanControl_sys8.SetPositionForMinValue(lowtemp_value == hightemp_value ? hightemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys8.SetPositionForMaxValue(hightemp_value == lowtemp_value ? lowtemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                Fan8LowTempValue = lowtemp_value;
                Fan8MinSpeedValue = minspeed_value;
                Fan8HighTempValue = hightemp_value;
                Fan8MaxSpeedValue = smaxspeed_value;
                label_pink[(int)SystemFanID.SystemFan8] = sSmartFanControl_sys8.MoveSYSPointMax;
                label_green[(int)SystemFanID.SystemFan8] = sSmartFanControl_sys8.MoveSYSPointMin;

                sslowtemp_value = sslowtemp_value > 100 ? 87 : sslowtemp_value < 0 ? 7 : sslowtemp_value;
                sshightemp_value = sshightemp_value > 100 ? 93 : sshightemp_value < 0 ? 13 : sshightemp_value;
                sminspeed_value = sminspeed_value > slowtemp_value ? slowtemp_value : sminspeed_value < minspeed_value ? minspeed_value : sminspeed_value;
                slowtemp_value = slowtemp_value > smaxspeed_value ? smaxspeed_value : slowtemp_value < sminspeed_value ? sminspeed_value : slowtemp_value;
                sslowtemp_value = sslowtemp_value > sshightemp_value ? sshightemp_value-5 : sslowtemp_value < lowtemp_value ? lowtemp_value+5 : sslowtemp_value;
                sshightemp_value = sshightemp_value > hightemp_value ? hightemp_value-5 : sshightemp_value < sslowtemp_value ? sslowtemp_value+5 : sshightemp_value;
                sSmartFanControl_sys8.SetPositionForMinValue(lowtemp_value == sslowtemp_value ? sslowtemp_value-5 : lowtemp_value, minspeed_value, "CPU", false, false);
                sSmartFanControl_sys8.SetPositionForMaxValue(hightemp_value == sshightemp_value ? sshightemp_value+5 : hightemp_value, smaxspeed_value, "CPU", false, false);
                sSmartFanControl_sys8.SetPositionForMin_2Value(sslowtemp_value, sminspeed_value, "CPU", false, false);
                sSmartFanControl_sys8.SetPositionForMax_2Value(sshightemp_value, slowtemp_value, "CPU", false, false);
                Fan8sLowTempValue = sslowtemp_value;
                Fan8sMinSpeedValue = sminspeed_value;
                Fan8sHighTempValue = sshightemp_value;
                Fan8sMaxSpeedValue = slowtemp_value;

                // Curve editor callback for fan 8.
                sSmartFanControl_sys8.CustomDataContextCallback = delegate()
                {
                    label_pink[(int)SystemFanID.SystemFan8] = sSmartFanControl_sys8.MoveSYSPointMax;
                    label_green[(int)SystemFanID.SystemFan8] = sSmartFanControl_sys8.MoveSYSPointMin;

                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan8];
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan8];
                    if (!sSmartFanControl_sys8.MouseStatus)                                // Mouse leave
                    {
                        if (sSmartFanControl_sys8.SmartFanLoad)
                        {
                            if (sSmartFanControl_sys8.SmartFanLoadEnd)
                                SetSmartFanControl(sSmartFanControl_sys8, (int)BASIC_INFORMATION.System_Fan8);
                        }
                        else
                            SetSmartFanControl(sSmartFanControl_sys8, (int)BASIC_INFORMATION.System_Fan8);
                        Smart8FanMove = true;
                    }

                    bSmart8FanMove = true;
                    for (int f = sysfan8_data.Count - 1; f >= 0; f--)
                        sysfan8_data.RemoveAt(f);

                    return null;
                };

                Fan8SpeedValue = 50;

            }
            #endregion

            // Receive board defaults from getDefaultFanTempControl2 in the chain below. That
            // happens only for the first present fan, and only when it has no stored mode.
            int sms_sys_fan_speed = 0;
            int sms_sys_fan_speed_low = 0;
            int sms_sys_fan_speed_slow = 0;
            int sms_sys_fan_speed_shigh = 0;
            int sms_sys_fan_speed_high = 0;
            int sms_sys_fan_speed_max = 0;
            int sms_sys_fan_temp = 0;
            int sms_sys_fan_temp_high = 0;

            #region Load speed & temp range
            // The else-if chain handles only the first fan with a non-empty name. A LoadNFanMode
            // result below 0 asks the board for default values. Otherwise LoadNFanValue is called
            // with true when the mode is above 0.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0) != "")
            {
                int get_fan_mode = Load1FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan1, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load1FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0) != "")
            {
                // Reached only when fan 1 has no name.
                int get_fan_mode = Load2FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan2, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load2FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0) != "")
            {
                int get_fan_mode = Load3FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan3, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load3FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0) != "")
            {
                int get_fan_mode = Load4FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan4, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load4FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0) != "")
            {
                int get_fan_mode = Load5FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan5, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load5FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0) != "")
            {
                int get_fan_mode = Load6FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan6, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load6FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0) != "")
            {
                int get_fan_mode = Load7FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan7, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load7FanValue(get_fan_mode > 0);
            }
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0) != "")
            {
                // Reached only when fans 1 to 7 all have no name.
                int get_fan_mode = Load8FanMode();

                if (get_fan_mode < 0)
                    sMB.getDefaultFanTempControl2((int)BASIC_INFORMATION.System_Fan8, ref sms_sys_fan_speed, ref sms_sys_fan_speed_low, ref sms_sys_fan_speed_slow,
                                                  ref sms_sys_fan_speed_shigh, ref sms_sys_fan_speed_high, ref sms_sys_fan_speed_max,
                                                  ref sms_sys_fan_temp, ref sms_sys_fan_temp_high, false);
                else
                    Load8FanValue(get_fan_mode > 0);
            }
            #endregion
            #region  Samrt mode

            // Info icon beside the "%" caption, with a tooltip giving the 0 to 100 % speed range.
            Image_SmartMode_Percentage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_SmartMode_Percentage_Tip, 217);
            Canvas.SetTop(Image_SmartMode_Percentage_Tip, 68);
            canvas_smart.Children.Add(Image_SmartMode_Percentage_Tip);

            Image_SmartMode_Percentage_Tip.ToolTip = "Speed Range : 0% ~ 100%";

            Image_SmartMode_Degree_Tip.SetMotherboard();
            Canvas.SetLeft(Image_SmartMode_Degree_Tip, 624);
            Canvas.SetTop(Image_SmartMode_Degree_Tip, 284);
            canvas_smart.Children.Add(Image_SmartMode_Degree_Tip);

            // Temperature tooltip text, for example "Temperature Range : 0°C~ 100°C".
            Image_SmartMode_Degree_Tip.ToolTip = "Temperature Range : 0" + symbol_degree + "C~ 100" + symbol_degree + "C";

            #region Tag note
            // Fixed caption labels under the chart. Their text does not depend on the fan or the
            // board.
            Label smart_tag_speed = new Label();
            smart_tag_speed.Width = 100;
            smart_tag_speed.Height = 30;
            smart_tag_speed.FontSize = 12;
            smart_tag_speed.Content = "Speed range";
            smart_tag_speed.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(smart_tag_speed, 232);
            Canvas.SetTop(smart_tag_speed, 320);
            canvas_smart.Children.Add(smart_tag_speed);

            Label smart_tag_speed_value = new Label();
            smart_tag_speed_value.Width = 100;
            smart_tag_speed_value.Height = 30;
            smart_tag_speed_value.FontSize = 12;
            smart_tag_speed_value.Content = "0 % ~ 100 %";
            smart_tag_speed_value.Foreground = (Brushes.White);
            Canvas.SetLeft(smart_tag_speed_value, 232);
            Canvas.SetTop(smart_tag_speed_value, 336);
            canvas_smart.Children.Add(smart_tag_speed_value);

            Label smart_tag_temp = new Label();
            smart_tag_temp.Width = 130;
            smart_tag_temp.Height = 30;
            smart_tag_temp.FontSize = 12;
            smart_tag_temp.Content = "Temperature range";
            smart_tag_temp.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(smart_tag_temp, 232);
            Canvas.SetTop(smart_tag_temp, 355);
            canvas_smart.Children.Add(smart_tag_temp);

            Label smart_tag_temp_value = new Label();
            smart_tag_temp_value.Width = 200;
            smart_tag_temp_value.Height = 30;
            smart_tag_temp_value.FontSize = 12;
            // 0 °C equals 32 °F and 100 °C equals 212 °F, so both scales describe the same range.
            smart_tag_temp_value.Content = "0" + symbol_degree + "C ~ 100 " + symbol_degree + "C / 32 " + symbol_degree + "F ~ 212 " + symbol_degree + "F";
            smart_tag_temp_value.Foreground = (Brushes.White);
            Canvas.SetLeft(smart_tag_temp_value, 232);
            Canvas.SetTop(smart_tag_temp_value, 370);
            canvas_smart.Children.Add(smart_tag_temp_value);
            #endregion
            #endregion
            #region Manual mode

            // The manual page is created hidden, at the same position and size as the smart page,
            // with the same mouse-up handler.
            canvas_manual.Visibility = Visibility.Hidden;
            canvas_manual.Width = 656;
            canvas_manual.Height = 415;
            canvas_manual.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            Canvas.SetLeft(canvas_manual, 0);
            Canvas.SetTop(canvas_manual, 85);
            canvas_fan.Children.Add(canvas_manual);

            // Manual-page title, speed and unit labels, shared by all fans. Like the smart page,
            // they start with fan 1's name and reading and are registered by name.
            Label manual_sys1_name = new Label();
            manual_sys1_name.Width = 100;
            manual_sys1_name.Height = 30;
            manual_sys1_name.FontSize = 14;
            manual_sys1_name.Name = "Label_manual_Item_Title";
            this.RegisterName(manual_sys1_name.Name, manual_sys1_name);
            manual_sys1_name.FontFamily = new FontFamily("Calibri");
            manual_sys1_name.FontWeight = FontWeights.Bold;
            manual_sys1_name.Content = sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0);
            manual_sys1_name.Foreground = (new SolidColorBrush(Color.FromArgb(255, 158, 158, 158)));
            Canvas.SetLeft(manual_sys1_name, 51);
            Canvas.SetTop(manual_sys1_name, 174);
            canvas_manual.Children.Add(manual_sys1_name);

            Label manual_sys1_speed = new Label();
            manual_sys1_speed.Width = 108;
            manual_sys1_speed.Height = 50;
            manual_sys1_speed.FontSize = 28;
            manual_sys1_speed.FontFamily = new FontFamily("Calibri");
            manual_sys1_speed.Name = "label_manualFanSpeed";
            this.RegisterName(manual_sys1_speed.Name, manual_sys1_speed);
            manual_sys1_speed.Content = MOTHERBOARD_Monitor.SYSFan1.ToString();
            manual_sys1_speed.VerticalContentAlignment = VerticalAlignment.Center;
            manual_sys1_speed.HorizontalContentAlignment = HorizontalAlignment.Left;
            manual_sys1_speed.Foreground = (SolidColorBrush)this.FindResource("Label_title_color");
            Canvas.SetLeft(manual_sys1_speed, 53);
            Canvas.SetTop(manual_sys1_speed, 204);
            canvas_manual.Children.Add(manual_sys1_speed);

            Label manual_sys1_speed_unit = new Label();
            manual_sys1_speed_unit.Width = 50;
            manual_sys1_speed_unit.Height = 30;
            manual_sys1_speed_unit.FontWeight = FontWeights.Bold;
            manual_sys1_speed_unit.FontSize = 14;
            manual_sys1_speed_unit.FontFamily = new FontFamily("Calibri");
            manual_sys1_speed_unit.VerticalContentAlignment = VerticalAlignment.Center;
            manual_sys1_speed_unit.HorizontalContentAlignment = HorizontalAlignment.Left;
            manual_sys1_speed_unit.Content = "rpm";
            manual_sys1_speed_unit.Foreground = (new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(manual_sys1_speed_unit, 141);
            Canvas.SetTop(manual_sys1_speed_unit, 219);
            canvas_manual.Children.Add(manual_sys1_speed_unit);

            Image manual_fan_graph_bg = new Image();
            // Background for the dial, 319 x 215 at (242, 96), behind the dials drawn at ZIndex
            // 10.
            manual_fan_graph_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Advanced\Manual Fan.png"));
            manual_fan_graph_bg.Width = 319;
            manual_fan_graph_bg.Height = 215;
            Canvas.SetLeft(manual_fan_graph_bg, 242);
            Canvas.SetTop(manual_fan_graph_bg, 96);
            canvas_manual.Children.Add(manual_fan_graph_bg);


            // The shared percentage label sits inside the dial area at (382, 186). Its content was
            // already set by fan 1's dial.
            label_Advanced_ManualPercentage.Width = 60;
            label_Advanced_ManualPercentage.Height = 30;
            label_Advanced_ManualPercentage.Name = "label_Advanced_ManualPercentage";
            this.RegisterName(label_Advanced_ManualPercentage.Name, label_Advanced_ManualPercentage);
            label_Advanced_ManualPercentage.FontSize = 18;
            label_Advanced_ManualPercentage.FontWeight = FontWeights.Bold;
            label_Advanced_ManualPercentage.FontFamily = new FontFamily("Calibri");
            label_Advanced_ManualPercentage.VerticalContentAlignment = VerticalAlignment.Center;
            label_Advanced_ManualPercentage.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_Advanced_ManualPercentage.Foreground = (SolidColorBrush)this.FindResource("Label_content_color");
            Canvas.SetLeft(label_Advanced_ManualPercentage, 382);
            Canvas.SetTop(label_Advanced_ManualPercentage, 186);
            canvas_manual.Children.Add(label_Advanced_ManualPercentage);


            int dft_Speed = 0;
            string value = "";
            int dft_speed = 0;
            // Like the load chain, this asks only the first fan with a non-empty name. The return
            // value of getDefaultFanControl selects the default text.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan1, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan2, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan3, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan4, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan5, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan6, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan7, ref dft_Speed);
            else if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0) != "")
                dft_speed = sMB.getDefaultFanControl((int)BASIC_INFORMATION.System_Fan8, ref dft_Speed);

            // Mode1_100 maps to "100" and Mode2_75 to "75". Any other return value, including
            // unknown ones, maps to "50".
            switch (dft_speed)
            {
                case (int)SystemDefaultFanMode.Mode1_100:
                    value = "100";
                    break;
                case (int)SystemDefaultFanMode.Mode2_75:
                    value = "75";
                    break;
                default:
                    value = "50";
                    break;
            }
            Image_ManualMode_FanSpeed_Tip.SetMotherboard();
            // Example tooltip when the default is Mode2_75: "Speed Range : 50% ~ 100%", then a new
            // line with "Default : 75%".
            Image_ManualMode_FanSpeed_Tip.ToolTip = "Speed Range : 50% ~ 100%\nDefault : " + value + "%";

            Canvas.SetLeft(Image_ManualMode_FanSpeed_Tip, 595);
            Canvas.SetTop(Image_ManualMode_FanSpeed_Tip, 298);
            canvas_manual.Children.Add(Image_ManualMode_FanSpeed_Tip);

            // Scale captions for the dial: 50 % at the bottom (286), 75 % in the middle (186) and
            // 100 % at the top (96).
            Label fanspeed_30 = new Label();
            fanspeed_30.Width = 50;
            fanspeed_30.Height = 30;
            fanspeed_30.FontSize = 14;
            fanspeed_30.VerticalContentAlignment = VerticalAlignment.Center;
            fanspeed_30.HorizontalContentAlignment = HorizontalAlignment.Left;
            fanspeed_30.Content = "50%";
            fanspeed_30.Foreground = (new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(fanspeed_30, 300);
            Canvas.SetTop(fanspeed_30, 286);
            canvas_manual.Children.Add(fanspeed_30);

            Label fanspeed_75 = new Label();
            fanspeed_75.Width = 50;
            fanspeed_75.Height = 30;
            fanspeed_75.FontSize = 14;
            fanspeed_75.VerticalContentAlignment = VerticalAlignment.Center;
            fanspeed_75.HorizontalContentAlignment = HorizontalAlignment.Left;
            fanspeed_75.Content = "75%";
            fanspeed_75.Foreground = (new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(fanspeed_75, 255);
            Canvas.SetTop(fanspeed_75, 186);
            canvas_manual.Children.Add(fanspeed_75);

            Label fanspeed_100 = new Label();
            fanspeed_100.Width = 50;
            fanspeed_100.Height = 30;
            fanspeed_100.FontSize = 14;
            fanspeed_100.VerticalContentAlignment = VerticalAlignment.Center;
            fanspeed_100.HorizontalContentAlignment = HorizontalAlignment.Left;
            fanspeed_100.Content = "100%";
            fanspeed_100.Foreground = (new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(fanspeed_100, 295);
            Canvas.SetTop(fanspeed_100, 96);
            canvas_manual.Children.Add(fanspeed_100);
            #endregion

            // The auto-tune button goes on canvas_fan, so it shows in both modes. It uses the
            // shared handlers with Tag "AutoFan".
            Btn_AutoFan = new Image();
            Btn_AutoFan.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"CPUFan\autofan_default.png"));
            Btn_AutoFan.Width = 46;
            Btn_AutoFan.Height = 46;
            Btn_AutoFan.Tag = "AutoFan";
            Panel.SetZIndex(Btn_AutoFan, 10);
            Canvas.SetLeft(Btn_AutoFan, 594);
            Canvas.SetTop(Btn_AutoFan, 170);
            canvas_fan.Children.Add(Btn_AutoFan);
            Btn_AutoFan.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_AutoFan.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_AutoFan.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Btn_AutoFan.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            //AutoFan

            Label_AutoFan = new TextBlock();
            Label_AutoFan.Width = 100;
            Label_AutoFan.Height = 50;
            Label_AutoFan.Text = (this.FindResource("m_Fantune") as string);
            // The font size is reduced by MOTHERBOARD_VARIABLE.bSmallSize. For example, a value of
            // 2 gives 10 points.
            Label_AutoFan.FontSize = 12 - MOTHERBOARD_VARIABLE.bSmallSize;
            Label_AutoFan.Foreground = (Brushes.Gray);
            Label_AutoFan.TextAlignment = System.Windows.TextAlignment.Center;
            Label_AutoFan.TextWrapping = System.Windows.TextWrapping.Wrap;
            Canvas.SetLeft(Label_AutoFan, 567);
            Canvas.SetTop(Label_AutoFan, 213);
            canvas_fan.Children.Add(Label_AutoFan);



            // tmp_value receives getFanControl's ref output and is reused for every fan.
            // tmp_system keeps fan 1's restored mode and stays false when fan 1 is absent.
            int tmp_value = 0;
            bool tmp_system = false;

            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan1_Name, 0) != "")
            {
                Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan1];
                Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan1];
                // A stored mode of -1 falls back to the hardware mode, where GetFanMode false
                // means manual. A stored 0 means manual and any positive value means smart.
                int get_fan_mode = Load1FanMode();

                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan1)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    // The dial is set from getFanControl's return value: Mode1_100 gives 100,
                    // Mode2_75 gives 75, and anything else gives 50.
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan1, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan1.SetValue(100, true);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan1.SetValue(75, true);
                            break;
                        default:
                            manualcircle_Fan1.SetValue(50, true);
                            break;

                    }

                    // In manual mode the cached curve is reset to fixed pairs: 50 % at 40 °C, 70 %
                    // at 55, 90 % at 70 and 100 % at 85.
                    if (!(get_fan_mode > 0))
                    {
                        Fan1MinSpeedValue = 50;
                        Fan1sMinSpeedValue = 70;
                        Fan1sMaxSpeedValue = 90;
                        Fan1MaxSpeedValue = 100;
                        Fan1LowTempValue = 40;
                        Fan1sLowTempValue = 55;
                        Fan1sHighTempValue = 70;
                        Fan1HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart1page = true;
                }
                tmp_system = bSmart_ManualMode;
                // Called once for each present fan with that fan's hardware mode. The call with
                // tmp_system at the end of the constructor decides the final visibility.
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan1));
                // Saves when the fan is in smart mode and CheckStorage.SysfanDisk1 is -1, or when
                // nothing was stored (mode -1), so a first run writes the current values.
                if ((bsmart1page && CheckStorage.SysfanDisk1 == -1) || get_fan_mode == -1)
                    SaveFan1Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan2_Name, 0) != "")
            {
                // Fans 2 to 8 fill the shared labels only if no earlier fan has, so the labels
                // show the first present fan.
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan2];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan2];
                int get_fan_mode = Load2FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan2)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan2, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            // Fans 2 to 8 pass false as SetValue's second argument, where fan 1
                            // passes true.
                            manualcircle_Fan2.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan2.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan2.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan2MinSpeedValue = 50;
                        Fan2sMinSpeedValue = 70;
                        Fan2sMaxSpeedValue = 90;
                        Fan2MaxSpeedValue = 100;
                        Fan2LowTempValue = 40;
                        Fan2sLowTempValue = 55;
                        Fan2sHighTempValue = 70;
                        Fan2HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart2page = true;
                }
                // Per-fan visibility call for fan 2, again overridden by the final call with
                // tmp_system.
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan2));

                // Same save rule as fan 1, using CheckStorage.SysfanDisk2.
                if ((bsmart2page && CheckStorage.SysfanDisk2 == -1) || get_fan_mode == -1)
                    SaveFan2Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan3_Name, 0) != "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan3];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan3];
                int get_fan_mode = Load3FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan3)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan3, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan3.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan3.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan3.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan3MinSpeedValue = 50;
                        Fan3sMinSpeedValue = 70;
                        Fan3sMaxSpeedValue = 90;
                        Fan3MaxSpeedValue = 100;
                        Fan3LowTempValue = 40;
                        Fan3sLowTempValue = 55;
                        Fan3sHighTempValue = 70;
                        Fan3HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart3page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan3));
                // Fan 3 save rule, using CheckStorage.SysfanDisk3.
                if ((bsmart3page && CheckStorage.SysfanDisk3 == -1) || get_fan_mode == -1)
                    SaveFan3Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan4_Name, 0) != "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan4];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan4];
                int get_fan_mode = Load4FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan4)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan4, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan4.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan4.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan4.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan4MinSpeedValue = 50;
                        Fan4sMinSpeedValue = 70;
                        Fan4sMaxSpeedValue = 90;
                        Fan4MaxSpeedValue = 100;
                        Fan4LowTempValue = 40;
                        Fan4sLowTempValue = 55;
                        Fan4sHighTempValue = 70;
                        Fan4HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart4page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan4));
                // Fan 4 save rule, using CheckStorage.SysfanDisk4.
                if ((bsmart4page && CheckStorage.SysfanDisk4 == -1) || get_fan_mode == -1)
                    SaveFan4Value();
            }
            // Restoring fan 5 uses the same two tests as its tab and controls.
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan5_Name, 0) != "" && sMB.SystemInfor(55, 0) == "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan5];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan5];
                int get_fan_mode = Load5FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan5)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan5, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan5.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan5.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan5.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan5MinSpeedValue = 50;
                        Fan5sMinSpeedValue = 70;
                        Fan5sMaxSpeedValue = 90;
                        Fan5MaxSpeedValue = 100;
                        Fan5LowTempValue = 40;
                        Fan5sLowTempValue = 55;
                        Fan5sHighTempValue = 70;
                        Fan5HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart5page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan5));
                // Fan 5 save rule, using CheckStorage.SysfanDisk5.
                if ((bsmart5page && CheckStorage.SysfanDisk5 == -1) || get_fan_mode == -1)
                    SaveFan5Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan6_Name, 0) != "" && sMB.SystemInfor(56, 0) == "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan6];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan6];
                int get_fan_mode = Load6FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan6)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan6, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan6.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan6.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan6.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan6MinSpeedValue = 50;
                        Fan6sMinSpeedValue = 70;
                        Fan6sMaxSpeedValue = 90;
                        Fan6MaxSpeedValue = 100;
                        Fan6LowTempValue = 40;
                        Fan6sLowTempValue = 55;
                        Fan6sHighTempValue = 70;
                        Fan6HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart6page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan6));
                // Fan 6 save rule, using CheckStorage.SysfanDisk6.
                if ((bsmart6page && CheckStorage.SysfanDisk6 == -1) || get_fan_mode == -1)
                    SaveFan6Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan7_Name, 0) != "" && sMB.SystemInfor(57, 0) == "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan7];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan7];
                int get_fan_mode = Load7FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan7)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan7, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan7.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan7.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan7.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan7MinSpeedValue = 50;
                        Fan7sMinSpeedValue = 70;
                        Fan7sMaxSpeedValue = 90;
                        Fan7MaxSpeedValue = 100;
                        Fan7LowTempValue = 40;
                        Fan7sLowTempValue = 55;
                        Fan7sHighTempValue = 70;
                        Fan7HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart7page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan7));
                // Fan 7 save rule, using CheckStorage.SysfanDisk7.
                if ((bsmart7page && CheckStorage.SysfanDisk7 == -1) || get_fan_mode == -1)
                    SaveFan7Value();
            }
            if (sMB.SystemInfor((int)BASIC_INFORMATION.System_Fan8_Name, 0) != "" && sMB.SystemInfor(58, 0) == "")
            {
                if (Label_Green_Item.Content == null)
                    Label_Green_Item.Content = label_green[(int)SystemFanID.SystemFan8];
                if (Label_Pink_Item.Content == null)
                    Label_Pink_Item.Content = label_pink[(int)SystemFanID.SystemFan8];
                int get_fan_mode = Load8FanMode();
                bSmart_ManualMode = (get_fan_mode == -1) ? (!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan8)) : (get_fan_mode == 0);
                if (bSmart_ManualMode)
                {
                    switch (sMB.getFanControl((int)BASIC_INFORMATION.System_Fan8, ref tmp_value))
                    {
                        case (int)SystemFanSpeed.Mode1_100:
                            manualcircle_Fan8.SetValue(100, false);
                            break;
                        case (int)SystemFanSpeed.Mode2_75:
                            manualcircle_Fan8.SetValue(75, false);
                            break;
                        default:
                            manualcircle_Fan8.SetValue(50, false);
                            break;

                    }

                    if (!(get_fan_mode > 0))
                    {
                        Fan8MinSpeedValue = 50;
                        Fan8sMinSpeedValue = 70;
                        Fan8sMaxSpeedValue = 90;
                        Fan8MaxSpeedValue = 100;
                        Fan8LowTempValue = 40;
                        Fan8sLowTempValue = 55;
                        Fan8sHighTempValue = 70;
                        Fan8HighTempValue = 85;
                    }
                }
                else
                {
                    //record the last move
                    bsmart8page = true;
                }
                ChangeFanModeVisible(!sMB.GetFanMode((int)BASIC_INFORMATION.System_Fan8));
                // Fan 8 save rule, using CheckStorage.SysfanDisk8.
                if ((bsmart8page && CheckStorage.SysfanDisk8 == -1) || get_fan_mode == -1)
                    SaveFan8Value();
            }

            // When CheckStorage.SysfanDisk1 is 0 or more, a dark overlay with the lock button and
            // text is shown over the page. The overlay is black at alpha 217 of 255, about 85 %
            // opaque. Only fan 1's storage value is checked.
            if (CheckStorage.SysfanDisk1 >= 0)
            {
                SolidColorBrush brush_center = new SolidColorBrush(Color.FromArgb(217, 0, 0, 0));

                Rect_Center_Gray.Fill = brush_center;
                Rect_Center_Gray.Visibility = Visibility.Visible;
                Btn_Storage_Lock.Visibility = Visibility.Visible;
                Text_Storage.Visibility = Visibility.Visible;
            }

            // TimeSpan(days, hours, minutes, seconds, milliseconds) with 1 s and 800 ms gives a
            // 1.8 s interval. Timer_ShowFanSpeed runs on the UI thread at that rate.
            DT_ShowFanSpeed.Interval = new TimeSpan(0, 0, 0, 1, 800);
            DT_ShowFanSpeed.Tick += new EventHandler(Timer_ShowFanSpeed);
            DT_ShowFanSpeed.Start();

            // Timer_AutoFanStart ticks every second from here on.
            DT_AutoFanStart.Interval = new TimeSpan(0, 0, 0, 1, 0);
            DT_AutoFanStart.Tick += new EventHandler(Timer_AutoFanStart);
            DT_AutoFanStart.Start();

            // The final visibility follows fan 1's restored mode. It is false, the smart layout,
            // when fan 1 is absent.
            ChangeFanModeVisible(tmp_system);

            // Ad_LoadAutoFan runs only when MOTHERBOARD_VARIABLE.bSetSysAutoFan is set.
            if (MOTHERBOARD_VARIABLE.bSetSysAutoFan )
                Ad_LoadAutoFan();

            // From here on, dial callbacks set bPressStatus and drive the Apply button.
            ProcessEnd = true;

            // Clears the wait cursor set at the start of the constructor.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }
}
