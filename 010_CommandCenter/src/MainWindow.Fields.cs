// MainWindow's state and the elements its page builders place: the names the pieces use and no piece
// declares. Elements are made here, as the window's markup would make them; the builders size and
// place them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using CommandCenter.Class;
using CommandCenter.Toolkit;
using GifImageLib;
using Microsoft.Research.DynamicDataDisplay;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        // Settings of the pages, indexed by MainItem (CurrentSetting), MainWarningItem (WarningValue)
        // and MainWindowItem (bPressStatus in MainWindow.SaveAndDefault.cs); made in the constructor.
        private float[] CurrentSetting;
        private double[] WarningValue;
        private List<TagPage> l_CurrentPage = new List<TagPage>();
        private int pageCount;
        private int CoreNo;
        private int ThreadNo;
        private int GPUFreq;
        private int SelectCPUFan = 1;
        private OCGenieStause OCGenieProfile;
        private readonly object changeLock = new object();

        // Page swipe
        private Storyboard sboard;
        private bool isInMove;
        private bool isDown;
        private bool isMoveSure;
        private double down_pX;
        private double down_pY;
        private double oldX;
        private DoubleAnimation DA_CoreCanvasAnimation = new DoubleAnimation();

        // Restart requests collected by Apply
        private bool brebootPC;
        private bool brebootPCforRatio;
        private bool bresetPC;
        private bool bHPET;
        private bool bChangeRatioBlck;

        // CPU fans: manual speed and the smart curve (min/max speed, low/high temperature and the
        // two middle knots of the four-point curve) of CPU fan 1 and CPU fan 2
        private int FanSpeedValue;
        private int FanSpeedValue2;
        private int FanMinSpeedValue, FanMaxSpeedValue, FanLowTempValue, FanHighTempValue;
        private int FansMinSpeedValue, FansMaxSpeedValue, FansLowTempValue, FansHighTempValue;
        private int FanMinSpeedValue2, FanMaxSpeedValue2, FanLowTempValue2, FanHighTempValue2;
        private int FansMinSpeedValue2, FansMaxSpeedValue2, FansLowTempValue2, FansHighTempValue2;
        private bool bSmartFan1Move, bSmartFan2Move, SmartFanMove, SmartFanMove2;
        private ChartPlotter smart_chart = new ChartPlotter();
        private ObservableCollection<Point> cpufan_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> cpufan2_data = new ObservableCollection<Point>();
        private ObservableCollection<Point> cpufan_CurrentPoint = new ObservableCollection<Point>();
        private ObservableCollection<Point> cpufan2_CurrentPoint = new ObservableCollection<Point>();
        private LineAndMarker<MarkerPointsGraph> chart;
        private LineAndMarker<MarkerPointsGraph> chart2;

        // Elements the pages place and the code never creates elsewhere
        private TextBlock Btn_browse = new TextBlock();
        private Label Btn_ChromeCache = new Label();
        private Label Btn_FirefoxCache = new Label();
        private Label Btn_IECache = new Label();
        private Label Btn_PageFiles = new Label();
        private Label Btn_AutoBackup = new Label();
        private Label Btn_RestoreOnBoot = new Label();
        private Label Btn_RamDisk_enable = new Label();
        private Label Label_Blue_Item = new Label();
        private Image Btn_CorePrevPage = new Image();
        private Image Btn_CoreNextPage = new Image();
        private Thumb thumbBottomRight = new Thumb();
        private Canvas canvas_CPUFrequency_CPUCore = new Canvas();
        private GifImage GifBackupProgress = new GifImage();
        private CommandCenter.Toolkit.ToolTip_Icon Image_CPUVoltage_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_Ratio_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_BaseClk_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private Temperature2 tTemperature2;

        // Windows opened from the pop-up menu (ShowWindow) and the warning pop-up
        private CommandCenter.Advanced.Ad_Fan Ad_Fan;
        private CommandCenter.Advanced.Ad_DRAM Ad_DRAM;
        private CommandCenter.Advanced.Ad_SensorControl ad_sensor;
        private System.Media.SoundPlayer media;

        // Shared memory for other programs, RAM disk, tray pipe
        private CommandCenter.SharedMemory.SharedMemory sharedmemory;
        private RAMDrive ramdrive;
        private PipeServer _pipeServer;
        private BackgroundWorker bw_SharedMemory;
        private BackgroundWorker bw_Storage;
        private DispatcherTimer DT_Warning = new DispatcherTimer();
        private Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<Point> CPUFan2_dataList;

        // Elements and windows
        private CommandCenter.Advanced.Ad_Voltage Ad_Voltage;
        private Label Btn_ShowAll_Label = new Label();
        private Canvas canvas_CPUFan_ManualFan = new Canvas();
        private Canvas canvas_GPU_Frequency = new Canvas();
        private GameBoost_8st gameboost_8st;
        private Label label_ManualPercentage = new Label();
        private Label label_ManualPercentage2 = new Label();
        private Canvas canvas_CPUVoltage_Manual = new Canvas();
        private Canvas canvas_CPUFan_SmartFan = new Canvas();
        private Image Image_CPUFrequery_bg = new Image();
        private Label label_ManualCPUVoltage = new Label();
        private Label Image_CPUFan_ManualMode_Label = new Label();
        private Label Image_CPUFan_SmartMode_Label = new Label();
        private Canvas canvas_GPU_Voltage = new Canvas();
        private GameBoost_1st gameboost_1st;
        private TextBox text_backup_path = new TextBox();
        private TextBox textbox_GPU_Ratio_keyin = new TextBox();
        private TextBox text_diskname = new TextBox();
        private TextBlock text_OCGenieDescription = new TextBlock();
        private Image Btn_CpuFan1 = new Image();
        private Image Btn_CpuFan2 = new Image();
        private TextBlock Btn_BackUpImage = new TextBlock();
        private DispatcherTimer DT_SmartFanMode = new DispatcherTimer();
        private DispatcherTimer DT_AutoFanStart = new DispatcherTimer();
        private Label Label_Blue_Item_Title;
        private Image Image_HowToStart = new Image();
        private Image Btn_SystemDialog = new Image();
        private Image Btn_AutoFan = new Image();
        private ComboBox combo_AutoBackupTime = new ComboBox();
        private Image Btn_SizeChange = new Image();
        private Label Label_GPUFrequency_Clock_Value = new Label();
        private Label Label_GPUFrequency_Ratio_Value = new Label();
        private Label Label_GPUFrequency_Frequency_Value = new Label();
        private Label label_25;
        private Label label_50;
        private Label label_75;
        private Label label_100;
        private Label label_25_2;
        private Label label_50_2;
        private Label label_75_2;
        private Label label_100_2;
        private TextBlock RAMDisk_Setting_Content = new TextBlock();
        private Label label_CPUVoltage_Max = new Label();
        private Label label_CPUVoltage_Middle = new Label();
        private Label label_CPUVoltage_Min = new Label();
        private Image Btn_ShowAll = new Image();
        private System.Windows.Forms.NotifyIcon trayicon;
        private ComboBox combo_disksize = new ComboBox();
        private DispatcherTimer DT_AnimationOtherFreq = new DispatcherTimer();
        private ComboBox combo_diskformat = new ComboBox();
        private TextBlock RAMDisk_Option_Content = new TextBlock();
        private TextBlock RAMDisk_Backup_Content = new TextBlock();
        private TextBlock Btn_RamDisk_enable_Text = new TextBlock();
        private TextBlock RAMDisk_Setting_Title = new TextBlock();
        private Warning_Notify warning_notify;
        private Image Image_CPUFan_ManualMode = new Image();
        private System.Windows.Controls.Image Image_SmartFan_bg;
        private System.Windows.Controls.Image Image_ManualFan_bg;
        private Image Image_CPUFan_SmartMode = new Image();
        private CommandCenter.Toolkit.ToolTip_Icon Image_GPU_Voltage_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private ComboBox combo_diskletter = new ComboBox();
        private Border border_browse = new Border();
        private Border border_Btn_BackUpImage = new Border();
        private Image Image_CPUVoltage_bg = new Image();
        private Image Image_OCGenie_bg = new Image();
        private Image Image_CPUFan_bg = new Image();
        private CommandCenter.Toolkit.ToolTip_Icon Image_GPU_Ratio_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private System.Windows.Forms.ContextMenuStrip m_menu;
        private CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Percentage_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_SmartMode_Degree_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_ManualMode_FanSpeed_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private CommandCenter.Toolkit.ToolTip_Icon Image_RAMDisk_Tip = new CommandCenter.Toolkit.ToolTip_Icon();
        private BackgroundWorker bw_Apply_RAMDisk_Enable;
        private BackgroundWorker bw_install_qsoft;
        private BackgroundWorker bw_AutoBackup;
        private BackgroundWorker bw_BackupImage;
        private BackgroundWorker bw_ResetRAMDisk_ByDevcon;
        private USB_Speed_Control usb_speed_control;
        private CommandCenter.Setting.Set_Warning Set_Warning;
        private DispatcherTimer DT_ShowScrollViewer = new DispatcherTimer();
        private DispatcherTimer DT_SharedMemory = new DispatcherTimer();
        private DispatcherTimer DT_DelayLoading = new DispatcherTimer();

        // Board fan numbers (the board's SYSTEMINFOR values) under the names the pages use
        private enum FanType
        {
            CPU = CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan,
            CPUFAN = CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan,
            CPU2FAN = CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan2
        }
        private enum MB_Value
        {
            CPUFan_FX5 = CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan,
            Fan2_FX = CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan2
        }
        /// <summary>Manual fan levels as the board takes them (0 = 100 %, 1 = 75 %, 2 = 50 %, 3 = 25 %).</summary>
        private enum CPU_FAN_Speed { FULL_SPEED, THREE_QUARTERS_SPEED, HALF_SPEED, QUARTER_SPEED }
        /// <summary>CMOS function numbers: the integrated GPU ratio is the board's GPU multiplier.</summary>
        private enum CMosType { CMOS_PreGT3D = CommandCenter.MB.Mainboard.CMOSFUNC.GPU_Multiplier }
        /// <summary>SetUIBtnStatus button numbers used by name.</summary>
        private enum UIList { SW_Fan_4W1 = 24 }
        /// <summary>SystemInfor index that is empty when the board has no second CPU fan (54, as the other rendition of the resume code reads it).</summary>
        private enum Command { CPUFanFlag = 54 }
        /// <summary>ExitWindowsEx flags.</summary>
        private static class ExitWinFlags
        {
            public const int LogOff = 0, ShutDown = 1, Reboot = 2, Force = 4, PowerOff = 8;
        }
        /// <summary>The advanced fan window's first page: system fan 1.</summary>
        internal enum PageIndex { PageFan = CommandCenter.MB.Mainboard.SYSTEMINFOR.SysFan1 }
        private const int WM_CLOSE = 0x0010;
        private const int HWND_BROADCAST = 0xffff;
        private const int TOKEN_ADJUST_PRIVILEGES = 0x0020;
    }
}
