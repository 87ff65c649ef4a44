// MainWindow's start: the constructor runs the pieces that build the window (InitializeComponent of
// MainWindow.FrameAndHandlers.cs, InitMainboard, InitResource, the BuildLayout_*/BuildPage_* builders), starts the
// timers and workers and opens the tray pipe. SetItemContent and InitMainboard_type are what
// InitMainboard calls for the board it picks.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using CommandCenter.Class;
using CommandCenter.Toolkit;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>Name of the pipe the tray and the other Command Center programs send their messages to.</summary>
        private const string PipeName = "CommandCenter_Pipe";

        public MainWindow()
        {
            CurrentSetting = new float[Enum.GetValues(typeof(MainItem)).Length];
            WarningValue = new double[Enum.GetValues(typeof(MainWarningItem)).Length];
            for (int i = 0; i < WarningValue.Length; i++)
                WarningValue[i] = -1;   // -1: no limit set (Timer_Warning skips such items)
            bPressStatus = new bool[Enum.GetValues(typeof(MainWindowItem)).Length];

            CreateElements();
            InitializeComponent();

            Class_MSIWMIService = new Class_MSIWMIService();
            ramdrive = new RAMDrive();
            if (!InitMainboard())
            {
                Class_LogMessage.WriteLog("No supported mainboard", true);
                MessageBox.Show("This mainboard is not supported by PELRAVEL Command Center.", "PELRAVEL Command Center");
                Environment.Exit(0);
            }
            InitResource();

            BuildLayout_Backgourd();
            BuildLayout_InfoText();
            BuildLayout_Temp();
            BuildLayout_VSME_Btn();
            BuildLayout_DASL_Btn();
            BuildLayout_TagBtn(false);
            BuildLayout_LR_Arrow();
            BuildLayout_ThumbRight();
            BuildLayout_MainPage();
            BuildLayout_PageBar();
            BuildLayout_ASI_Btn();
            BuildPage_RAMDisk();
            BuildPage_OCGenie();
            if (bhase)
                BuildPage_USB();
            if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series)
                Layout_Gaming_Series();
            else if (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower)
                Layout_Gaming_MPower();
            CurrentPage = TagPage.CPU1;

            if (sSmartFanControl != null)
                sSmartFanControl.MouseDoubleClick += (s, e) => SmartFanControl_DoubleClick();
            if (sSmartFanControl2 != null)
                sSmartFanControl2.MouseDoubleClick += (s, e) => SmartFanControl2_DoubleClick();

            LoadStorageValue();
            StartTimers();

            _pipeServer = new PipeServer();
            _pipeServer.PipeMessage += PipesMessageHandler;
            _pipeServer.Listen(PipeName);
        }

        /// <summary>Makes the elements the window's pieces declare and place but nothing else creates.</summary>
        private void CreateElements()
        {
            textbox_HowToStart = new TextBlock();
            scrollviewer_CPUFrequery = new ScrollViewer();
            RAMDisk_Setting_Accept = new TextBlock();
            canvas_CPUFrequency = new Canvas();
            canvas_CPUFan = new Canvas();
            canvas_CPUVoltage = new Canvas();
            canvas_DRAM = new Canvas();
            canvas_GPU = new Canvas();
            canvas_RAMDisk = new Canvas();
            canvas_OCGenie = new Canvas();
            canvas_USB = new Canvas();
            canvas_DRAM_Frequency = new Canvas();
            canvas_DRAM_Voltage = new Canvas();
            Btn_Info = new Image();
            Btn_Mini = new Image();
            Btn_Sidebar = new Image();
            Btn_Close = new Image();
            Btn_NextPage = new Image();
            Btn_PrevPage = new Image();
            Image_OCGenieOnOff = new Image();
            Image_OCGenieFlowChart = new Image();
            Top_OS_Label = new Label();
            Top_BIOS_Label = new Label();
            Top_CPU_Label = new Label();
            Top_Model_Label = new Label();
            label_ManualFanSpeed = new Label();
            textbox_DDR_CH_AB_Voltage_keyin = new TextBox();
            Image_DDR_CH_AB_Voltage_Tip = new ToolTip_Icon();
            Image_DDR_CH_CD_Voltage_Tip = new ToolTip_Icon();
            Label_DRAMFrequency_Frequency_Value = new Label();
            label_DRAM_Voltage = new Label();
            label_DRAM_2_Voltage = new Label();
            // The dials of the fan and voltage pages reach their value labels as the window's resources.
            Resources.Add("label_ManualPercentage", label_ManualPercentage);
            Resources.Add("label_ManualPercentage2", label_ManualPercentage2);
            Resources.Add("label_ManualCPUVoltage", label_ManualCPUVoltage);
        }

        /// <summary>Timers and workers of the running window: shared memory export, sensors, warnings, delayed pages, storage fans.</summary>
        private void StartTimers()
        {
            DT_SharedMemory.Interval = TimeSpan.FromMilliseconds(500);
            DT_SharedMemory.Tick += Timer_SharedMemory;

            DispatcherTimer DT_UpDate = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            DT_UpDate.Tick += Timer_UpDate;
            DT_UpDate.Start();

            DT_Warning.Interval = TimeSpan.FromSeconds(1);
            DT_Warning.Tick += Timer_Warning;
            DT_Warning.Start();

            DT_SmartFanMode.Interval = TimeSpan.FromSeconds(1);
            DT_SmartFanMode.Tick += Timer_SmartFanMode;
            DT_SmartFanMode.Start();

            bw_SharedMemory = new BackgroundWorker();
            bw_SharedMemory.DoWork += (s, e) => e.Result = new CommandCenter.SharedMemory.SharedMemory(mb);
            bw_SharedMemory.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    Class_LogMessage.WriteLog("Shared memory : " + e.Error.Message, false);
                    return;
                }
                sharedmemory = (CommandCenter.SharedMemory.SharedMemory)e.Result;
                DT_SharedMemory.Start();
            };

            bw_Storage = new BackgroundWorker();
            bw_Storage.DoWork += bw_Storage_DoWork;
            bw_Storage.RunWorkerAsync();

            // The slower pages, the tray icon and the warning window come once the window shows.
            DT_DelayLoading.Interval = TimeSpan.FromMilliseconds(100);
            DT_DelayLoading.Tick += DelayLoading;
            DT_DelayLoading.Start();
        }

        /// <summary>Sensor refresh: the board's temperatures and fan speeds into MOTHERBOARD_Monitor (read by the pages, warnings and charts).</summary>
        private void RefreshMonitor()
        {
            MOTHERBOARD_Monitor.CPUTemp = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUTemp, true);
            MOTHERBOARD_Monitor.CPUTemp2 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUTemp2, true);
            MOTHERBOARD_Monitor.SYSTemp = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp, true);
            MOTHERBOARD_Monitor.NBTemp = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.NBTemp, true);
            MOTHERBOARD_Monitor.SYSTemp2 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp2, true);
            MOTHERBOARD_Monitor.SYSTemp3 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp3, true);
            MOTHERBOARD_Monitor.SYSTemp4 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp4, true);
            MOTHERBOARD_Monitor.SYSTemp5 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp5, true);
            MOTHERBOARD_Monitor.SYSTemp6 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp6, true);
            MOTHERBOARD_Monitor.SYSTemp7 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp7, true);
            MOTHERBOARD_Monitor.SYSTemp8 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp8, true);
            MOTHERBOARD_Monitor.SYSTemp9 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp9, true);
            MOTHERBOARD_Monitor.SYSTemp10 = mb.getTemp((int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SYSTemp10, true);
            MOTHERBOARD_Monitor.CPUFan = mb.getCPUFan(true);
            MOTHERBOARD_Monitor.PUMPFan = mb.getCPUFan2(true);
            MOTHERBOARD_Monitor.SYSFan1 = mb.getSYSFan1(true);
            MOTHERBOARD_Monitor.SYSFan2 = mb.getSYSFan2(true);
            MOTHERBOARD_Monitor.SYSFan3 = mb.getSYSFan3(true);
            MOTHERBOARD_Monitor.SYSFan4 = mb.getSYSFan4(true);
            MOTHERBOARD_Monitor.SYSFan5 = mb.getSYSFan5(true);
            MOTHERBOARD_Monitor.SYSFan6 = mb.getSYSFan6(true);
            MOTHERBOARD_Monitor.SYSFan7 = mb.getSYSFan7(true);
            MOTHERBOARD_Monitor.SYSFan8 = mb.getSYSFan8(true);
        }

        /// <summary>Moves the marker of each CPU fan's smart curve to the present temperature and fan reading.</summary>
        private void Timer_SmartFanMode(object sender, EventArgs e)
        {
            int sensor = MOTHERBOARD_Monitor.CPUTemp;
            double x = sensor * 0.016 - 0.44 + (sensor < 40 ? (40 - sensor) * 0.0075 : 0);
            int speed = 0;
            mb.getFanControl((int)FanType.CPUFAN, ref speed);
            cpufan_CurrentPoint.Clear();
            cpufan_CurrentPoint.Add(new Point(x, MOTHERBOARD_Monitor.CPUFan > 0 ? speed / 100.0 : 0.1));
            if (sSmartFanControl2 != null)
            {
                int speed2 = 0;
                mb.getFanControl((int)FanType.CPU2FAN, ref speed2);
                cpufan2_CurrentPoint.Clear();
                cpufan2_CurrentPoint.Add(new Point(x, MOTHERBOARD_Monitor.PUMPFan > 0 ? speed2 / 100.0 : 0.1));
            }
        }

        /// <summary>
        /// Sets what depends on the board kind (MOTHERBOARD_VARIABLE.mb_type): the image folder, the
        /// skin colours and the Apply button picture, taken from the skin dictionary of that kind.
        /// </summary>
        private ResourceDictionary currentSkin;

        private void InitMainboard_type()
        {
            ResourceDictionary skin = Application.LoadComponent(new Uri(MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series
                ? "/Resources/Red.xaml" : "/Resources/White.xaml", UriKind.Relative)) as ResourceDictionary;
            // The skin is in force at once (the board's controls made next take their pictures and colours
            // from it); InitResource merges the final skin again after the window is built.
            if (currentSkin != null)
                Application.Current.Resources.MergedDictionaries.Remove(currentSkin);
            currentSkin = skin;
            Application.Current.Resources.MergedDictionaries.Add(skin);
            MOTHERBOARD_VARIABLE.Image_Path = (string)skin["Image_Path"];
            MOTHERBOARD_VARIABLE.image_extension = (string)skin["image_extension"];
            MOTHERBOARD_VARIABLE.Label_title_color = ((SolidColorBrush)skin["Label_title_color"]).Color;
            MOTHERBOARD_VARIABLE.Label_content_color = ((SolidColorBrush)skin["Label_content_color"]).Color;
            MOTHERBOARD_VARIABLE.page_now_color = ((SolidColorBrush)skin["page_now_color"]).Color;
            MOTHERBOARD_VARIABLE.RAMDisk_Button_Color = ((SolidColorBrush)skin["RAMDisk_Button_Color"]).Color;
            MOTHERBOARD_VARIABLE.Title_brush = (SolidColorBrush)skin["Title_brush"];
            MOTHERBOARD_VARIABLE.ApplyButton = (string)skin["ApplyButton"];
        }

        /// <summary>
        /// The item controls made from the board InitMainboard picked: the CPU ratio and base clock
        /// selectors (from the board's tables), the per-core ratio panel (CoreNo cores), the present
        /// settings and the list of pages the window shows.
        /// </summary>
        private void SetItemContent(CommandCenter.MB.Mainboard board)
        {
            List<string> ratio = board.vt.Multiplier == null ? new List<string>() : board.vt.Multiplier.Select(r => r.ToString("0.##")).ToList();
            List<string> bclk = board.vt.FSB == null ? new List<string>() : board.vt.FSB.Select(f => f.ToString("0.##")).ToList();
            if (ratio.Count < 3) ratio = Enumerable.Range(8, 60).Select(r => r.ToString()).ToList();
            if (bclk.Count < 3) bclk = Enumerable.Range(80, 121).Select(f => f.ToString()).ToList();
            scrollnumber_Ratio = new AddMinusControl(ratio, 0, board);
            scrollnumber_Baseclk = new AddMinusControl(bclk, 1, board);
            cpuFreq = new CPUFrequency(board, CoreNo);

            List<int> turbo = new List<int>();
            board.getDefaultCPUTurboRatio(ref turbo);
            for (int i = 0; i < turbo.Count && i <= (int)MainItem.CoreRaio18; i++)
                CurrentSetting[i] = turbo[i];
            CurrentSetting[(int)MainItem.GPURatio] = -1;

            List<string> biosItem = new List<string>();
            board.Class_MSIBIOSDataService.GetBIOS(ref biosItem, "USB Speed Optimization", ref bhase);

            l_CurrentPage.Clear();
            l_CurrentPage.AddRange(new[] { TagPage.CPU1, TagPage.CPU2, TagPage.CPU3, TagPage.DRAM });
            if (!bhase) l_CurrentPage.Add(TagPage.GPU);
            l_CurrentPage.Add(TagPage.RAMDisk);
            l_CurrentPage.Add(TagPage.OCGenie);
            if (bhase) l_CurrentPage.Add(TagPage.USB);
        }
    }
}
