// Left out of the build: iTWRRD is built from src/Built/Advanced/Ad_DRAM.7.xaml.cs; the constructor and fields left here are the other version of those in Advanced/Ad_DRAM.xaml.cs, which is built.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Windows.Threading;
using System.Management;
using CommandCenter.Class;
using Microsoft.Win32;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_DRAM.xaml
    /// </summary>
    public partial class Ad_DRAM : Window
    {
        private MainWindow App_Content = null;
        private MB.Mainboard sMB = null;
        private CommandCenter.Class.Class_MSIDDRService Class_MSIDDRService = null;
        private CommandCenter.Class.Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        private Class.Class_INI read_INI = null;

        private StackPanel stack_main = new StackPanel();
        private HeaderedItemsControl headereditem = new HeaderedItemsControl();
        private int iChannel = 0;
        private string sValue = "";
        private int[] CurrentSetting = new int[82];
        private int[] ApplySetting = new int[82];
        private bool bPressStatus = false;
        private string sChannel = "";
        private int iTWCL = 0;

        private Image Btn_Apply = new Image();
        private Image Btn_Save = new Image();
        private Image Btn_Load = new Image();
        private Image Btn_Default = new Image();

        List<string> csDefaultValue = new List<string>();
        List<string> csDefaultValue0 = new List<string>();
        List<string> csDefaultValue1 = new List<string>();
        List<string> csDefaultValue2 = new List<string>();
        List<string> csDefaultValue3 = new List<string>();
        List<string> csDefaultValue4 = new List<string>();

        DDR.Timing.DDRTIMING.TIMINGRANGE timingrange = new DDR.Timing.DDRTIMING.TIMINGRANGE();

        MessageBoxDlg messageboxdlg = null;

        DispatcherTimer DT_Save = new DispatcherTimer();

        /// <summary>
        /// Builds the whole window in the constructor: waits for the memory service, loads default
        /// values, lays out the title and buttons, then fills one row per timing and records its
        /// current value. The constructor blocks until both waits below finish, so the window
        /// cannot be shown before the timing data is ready.
        /// </summary>
        public Ad_DRAM(MainWindow App_Content,MB.Mainboard _MB)
        {
            sMB = _MB;

            this.App_Content = App_Content;

            InitializeComponent();

            Class_MSIDDRService = new Class.Class_MSIDDRService();
            Class_MSIBIOSDataService = new Class.Class_MSIBIOSDataService();
            read_INI = new Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            // Polls the registry value under the local machine hive until the memory service
            // writes "on" to it. No timeout and no exit condition other than that value, so if the
            // service never writes it, the constructor never returns.
            while (true)
            {
                if (CRegistry.GetRegString("Software\\PELRAVEL\\MSIDDR_CC", "End", "", RegistryHive.LocalMachine, false) == "on")
                {
                    break;
                }

                // Join on the current thread with a timeout is a plain 500 ms sleep. It blocks the
                // calling thread, which is the UI thread when the window is built there.
                Thread.CurrentThread.Join(500);
            }

            // A fresh name scope is set before any RegisterName call below. Btn_Save and Btn_Load
            // are registered by name in this scope so they can be looked up later.
            NameScope.SetNameScope(this, new NameScope());
 
            sPath = MOTHERBOARD_VARIABLE.Image_Path;
            sExtension_Path = MOTHERBOARD_VARIABLE.image_extension;
            label_title_color = MOTHERBOARD_VARIABLE.Label_title_color;
            // All 82 slots start at -1, so any timing that this board or processor does not show
            // keeps -1. That lets a later comparison of CurrentSetting against ApplySetting skip
            // timings that were never read.
            for (int i = 0; i < 82; i++)
            {
                CurrentSetting[i] = -1;
                ApplySetting[i] = CurrentSetting[i];
            }

            // Every range list is created empty before any GetTimingRange call. The calls pass
            // these lists by ref and fill them. A list left unfilled stays empty rather than null.
            timingrange.csDimm = new List<string>();
            // Holds eight bytes, one per slot, assumed by whatever fills it; nothing here writes
            // to it.
            timingrange.bDimm = new byte[8];
            timingrange.csChannel = new List<string>();
            timingrange.cs8DimmChannel = new List<string>();
            timingrange.csCommandRate = new List<string>();
            timingrange.cstCL = new List<string>();
            timingrange.csTRCD = new List<string>();
            timingrange.csTRCDRD = new List<string>();
            timingrange.csTRCDWR = new List<string>();
            timingrange.csTRP = new List<string>();
            timingrange.csTRAS = new List<string>();
            timingrange.csTRFC = new List<string>();
            timingrange.csTWR = new List<string>();
            timingrange.csTWTR = new List<string>();
            timingrange.csTWTR_L = new List<string>();
            timingrange.csTRRD = new List<string>();
            timingrange.csTRRD_L = new List<string>();
            timingrange.csTRTP = new List<string>();
            timingrange.csTFAW = new List<string>();
            timingrange.cstREFI = new List<string>();
            timingrange.cstWTP = new List<string>();
            timingrange.csB2B_CAS = new List<string>();
            timingrange.csRTL = new List<string>();
            timingrange.cstWCL = new List<string>();
            timingrange.cstCWL = new List<string>();
            timingrange.cstCKE = new List<string>();
            timingrange.cstRTL = new List<string>();
            timingrange.cstXP = new List<string>();
            timingrange.csTDRRDTRD = new List<string>();
            timingrange.csTDDRDTRD = new List<string>();
            timingrange.csTSRRDTWR = new List<string>();
            timingrange.csTDRRDTWR = new List<string>();
            timingrange.csTDDRDTWR = new List<string>();
            timingrange.csTSRWRTRD = new List<string>();
            timingrange.csTDRWRTRD = new List<string>();
            timingrange.csTDDWRTRD = new List<string>();
            timingrange.csTDRWRTWR = new List<string>();
            timingrange.csTDDWRTWR = new List<string>();
            timingrange.csTSRRDTRD = new List<string>();
            timingrange.csTSRWRTWR = new List<string>();
            timingrange.csTRRDR2 = new List<string>();
            timingrange.csTRRDD2 = new List<string>();
            timingrange.csTWWDR2 = new List<string>();
            timingrange.csTWWDD2 = new List<string>();
            timingrange.csTRWDRDD2 = new List<string>();
            timingrange.csTWRDRDD2 = new List<string>();
            timingrange.csTRWSR2 = new List<string>();
            timingrange.csTRDRD = new List<string>();
            timingrange.csTRDRDDR = new List<string>();
            timingrange.csTRDRDDD = new List<string>();
            timingrange.csTWRWR = new List<string>();
            timingrange.csTWRWRDR = new List<string>();
            timingrange.csTWRWRDD = new List<string>();
            timingrange.csTWRRD = new List<string>();
            timingrange.csTWRRDDR = new List<string>();
            timingrange.csTWRRDDD = new List<string>();
            timingrange.csTRDWR = new List<string>();
            timingrange.csTRDWRDR = new List<string>();
            timingrange.csTRDWRDD = new List<string>();
            timingrange.csTRRDR_X99 = new List<string>();
            timingrange.csTRRDD_X99 = new List<string>();
            timingrange.csTWWDR_X99 = new List<string>();
            timingrange.csTWWDD_X99 = new List<string>();
            timingrange.csTWRDR = new List<string>();
            timingrange.csTRWDR = new List<string>();
            timingrange.csTRWDD = new List<string>();
            timingrange.csTRWSR_X99 = new List<string>();
            timingrange.csTWRDD = new List<string>();
            timingrange.csTRDRDSG = new List<string>();
            timingrange.csTRDRDDG = new List<string>();
            timingrange.csTRDRDDR2 = new List<string>();
            timingrange.csTRDRDDD2 = new List<string>();
            timingrange.csTWRWRSG = new List<string>();
            timingrange.csTWRWRDG = new List<string>();
            timingrange.csTWRWRDR2 = new List<string>();
            timingrange.csTWRWRDD2 = new List<string>();
            timingrange.csTRDWRSG = new List<string>();
            timingrange.csTRDWRDG = new List<string>();
            timingrange.csTRDWRDR2 = new List<string>();
            timingrange.csTRDWRDD2 = new List<string>();
            timingrange.csTWRRDSG = new List<string>();
            timingrange.csTWRRDDG = new List<string>();
            timingrange.csTWRRDDR2 = new List<string>();
            timingrange.csTWRRDDD2 = new List<string>();

            // Second wait: polls every 100 ms until the shared memory flag reports that creation
            // has ended. There is no timeout. Default values and timing reads below rely on that
            // memory being ready.
            while (!SharedMemory.SharedMemory.bCreateEnd)
            {
                Thread.CurrentThread.Join(100);
            }

                // The processor name picks which default sets are read and under which index.
                // "SandyBridge_EP" reads none and leaves all five default lists empty.
                // "HasWell_EP" fills lists 0 to 3 from indexes 1 to 4. Every other name fills
                // lists 0 and 1 from indexes 0 and 1. csDefaultValue and csDefaultValue4 are never
                // filled here.
                switch (MOTHERBOARD_VARIABLE.CPU_Name)
                {
                    case "SandyBridge_EP":
                        break;
                    case "HasWell_EP":
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue0, 1);
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue1, 2);
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue2, 3);
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue3, 4);
                        break;
                    default:
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue0, 0);
                        Class_MSIDDRService.GetDefaultValue(ref csDefaultValue1, 1);
                        break;
                }

            //设置标题
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\dram_bg.png"));
            Image_bg.Width = 344;
            Image_bg.Height = 649;
            // The background, icon and title forward left clicks to main_MouseLeftButtonDown, so
            // the borderless window can be handled from any of them.
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Grid.SetRow(Image_bg, 0);
            Grid.SetColumn(Image_bg, 0);

            Image_Icon.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\dram.png"));
            Image_Icon.Width = 42;
            Image_Icon.Height = 42;
            // Negative margins pull the icon up and left from the centre of the single grid cell
            // to sit in the title bar. The title label, close image and buttons are placed the
            // same way, all in row 0 and column 0.
            Image_Icon.Margin = new Thickness(-290, -605, 0, 0);
            Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Grid.SetRow(Image_Icon, 0);
            Grid.SetColumn(Image_Icon, 0);

            Label lbl_g = new Label();
            lbl_g.Width = 150;
            lbl_g.Height = 40;
            lbl_g.FontSize = 18;
            lbl_g.Margin = new Thickness(-100, -610, 0, 0);
            lbl_g.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            lbl_g.FontWeight = FontWeights.Bold;
            lbl_g.Content = "DRAM Timings";
            lbl_g.Foreground = System.Windows.Media.Brushes.White;
            lbl_g.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            grid_main.Children.Add(lbl_g);
            Grid.SetRow(lbl_g, 0);
            Grid.SetColumn(lbl_g, 0);

            Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_default.png"));
            // The Tag string is what the shared UIBtn handlers read to tell the close image,
            // Apply, Save, Load and Default apart. Changing a Tag breaks the match in those
            // handlers.
            Image_close.Tag = "Close";
            Image_close.Width = 28;
            Image_close.Height = 28;
            Image_close.Margin = new Thickness(303, -610, 0, 0);
            Grid.SetRow(Image_close, 0);
            Grid.SetColumn(Image_close, 0);
            this.Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            this.Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            this.Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            this.Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            // Apply starts with the disabled image. Save, Load and Default start with the default
            // image. Apply is shown as unavailable until something changes.
            Btn_Apply.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\button_disable.png"));
            Btn_Apply.Width = 78;
            Btn_Apply.Height = 20;
            Btn_Apply.Margin = new Thickness(-71, -560, 0, 0);
            Grid.SetRow(Btn_Apply, 0);
            Grid.SetColumn(Btn_Apply, 0);
            grid_main.Children.Add(Btn_Apply);

            // Each button is an image with a label on top that has the same size and margin. The
            // label, not the image, receives the mouse events, so both must keep matching margins
            // to line up.
            Label lbl_Btn_Apply = new Label();
            lbl_Btn_Apply.Tag = "Apply";
            lbl_Btn_Apply.Content = "Apply";
            lbl_Btn_Apply.Width = 78;
            lbl_Btn_Apply.Height = 26;
            lbl_Btn_Apply.FontSize = 14;
            lbl_Btn_Apply.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            lbl_Btn_Apply.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            lbl_Btn_Apply.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            // One brush is shared by all four button labels. Each later Color assignment writes
            // the same white into this single brush. Changing the colour for one label changes all
            // four.
            SolidColorBrush mySolidColorBrush_ = new SolidColorBrush();
            mySolidColorBrush_.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            lbl_Btn_Apply.Foreground = mySolidColorBrush_;
            lbl_Btn_Apply.Margin = new Thickness(-71, -560, 0, 0);
            Grid.SetRow(lbl_Btn_Apply, 0);
            Grid.SetColumn(lbl_Btn_Apply, 0);
            grid_main.Children.Add(lbl_Btn_Apply);
            lbl_Btn_Apply.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            lbl_Btn_Apply.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            lbl_Btn_Apply.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            lbl_Btn_Apply.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            Btn_Save.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\button_default.png"));
            Btn_Save.Name = "Btn_Save";
            this.RegisterName(Btn_Save.Name, Btn_Save);
            Btn_Save.Width = 78;
            Btn_Save.Height = 20;
            Btn_Save.Margin = new Thickness(93, -560, 0, 0);
            Grid.SetRow(Btn_Save, 0);
            Grid.SetColumn(Btn_Save, 0);
            grid_main.Children.Add(Btn_Save);

            Label lbl_Btn_Save = new Label();
            lbl_Btn_Save.Tag = "Save";
            lbl_Btn_Save.Content = "Save";
            lbl_Btn_Save.Width = 78;
            lbl_Btn_Save.Height = 26;
            lbl_Btn_Save.FontSize = 14;
            lbl_Btn_Save.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            lbl_Btn_Save.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            lbl_Btn_Save.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            mySolidColorBrush_.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            lbl_Btn_Save.Foreground = mySolidColorBrush_;
            lbl_Btn_Save.Margin = new Thickness(93, -560, 0, 0);
            Grid.SetRow(lbl_Btn_Save, 0);
            Grid.SetColumn(lbl_Btn_Save, 0);
            grid_main.Children.Add(lbl_Btn_Save);
            lbl_Btn_Save.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            lbl_Btn_Save.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            lbl_Btn_Save.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            lbl_Btn_Save.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            Btn_Load.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\button_default.png"));
            Btn_Load.Width = 78;
            Btn_Load.Height = 20;
            Btn_Load.Name = "Btn_Load";
            this.RegisterName(Btn_Load.Name, Btn_Load);
            Btn_Load.Margin = new Thickness(257, -560, 0, 0);
            Grid.SetRow(Btn_Load, 0);
            Grid.SetColumn(Btn_Load, 0);
            grid_main.Children.Add(Btn_Load);

            Label lbl_Btn_Load = new Label();
            lbl_Btn_Load.Tag = "Load";
            lbl_Btn_Load.Content = "Load";
            lbl_Btn_Load.Width = 78;
            lbl_Btn_Load.Height = 26;
            lbl_Btn_Load.FontSize = 14;
            lbl_Btn_Load.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            lbl_Btn_Load.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            lbl_Btn_Load.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            mySolidColorBrush_.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            lbl_Btn_Load.Foreground = mySolidColorBrush_;
            lbl_Btn_Load.Margin = new Thickness(257, -560, 0, 0);
            Grid.SetRow(lbl_Btn_Load, 0);
            Grid.SetColumn(lbl_Btn_Load, 0);
            grid_main.Children.Add(lbl_Btn_Load);
            lbl_Btn_Load.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            lbl_Btn_Load.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            lbl_Btn_Load.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            lbl_Btn_Load.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            Btn_Default.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\button_default.png"));
            Btn_Default.Width = 78;
            Btn_Default.Height = 20;
            // Btn_Default gets a Tag while the other button images do not. Its label carries the
            // same "Default" tag.
            Btn_Default.Tag = "Default";
            Btn_Default.Margin = new Thickness(-235, -560, 0, 0);
            Grid.SetRow(Btn_Default, 0);
            Grid.SetColumn(Btn_Default, 0);
            grid_main.Children.Add(Btn_Default);

            Label lbl_Btn_Default = new Label();
            lbl_Btn_Default.Tag = "Default";
            lbl_Btn_Default.Content = "Default";
            lbl_Btn_Default.Width = 78;
            lbl_Btn_Default.Height = 26;
            lbl_Btn_Default.FontSize = 14;
            lbl_Btn_Default.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            lbl_Btn_Default.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            lbl_Btn_Default.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            mySolidColorBrush_.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
            lbl_Btn_Default.Foreground = mySolidColorBrush_;
            lbl_Btn_Default.Margin = new Thickness(-235, -560, 0, 0);
            Grid.SetRow(lbl_Btn_Default, 0);
            Grid.SetColumn(lbl_Btn_Default, 0);
            grid_main.Children.Add(lbl_Btn_Default);
            lbl_Btn_Default.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            lbl_Btn_Default.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            lbl_Btn_Default.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            lbl_Btn_Default.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            stack_main.Orientation = Orientation.Vertical;

            Label lbl = new Label();
            lbl.Width = 334;
            lbl.Height = 27;
            lbl.FontSize = 14;
            lbl.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            lbl.Content = "Advanced Dram Configuration";
            lbl.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);

            stack_main.Children.Add(lbl);
            this.CreateSpaceLine(stack_main, 5, 0);

            // byValue is passed to every GetTimingRange call and reused without being cleared.
            // Only the string lists are kept.
            List<string> csValue = new List<string>();
            List<byte> byValue = new List<byte>();
            int n;
            // Two layouts. Every processor except "HasWell" takes this branch. Here the reported
            // values can carry a "T" or "N" suffix or the word "Auto", which are cleaned before
            // parsing. The "HasWell" branch below parses the raw value with no cleanup.
            if (!(MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell")))
            {
                sMB.GetTimingRange(0, ref timingrange.csChannel, ref byValue);
                // Index 0 on the first channel entry: if the range list comes back empty this
                // throws. A first entry of "B" selects channel 1, anything else channel 0. The
                // value is then used as the channel argument of every GetTimingValue call.
                if (timingrange.csChannel[0] == "B")
                {
                    iChannel = 1;
                }
                else
                {
                    iChannel = 0;
                }

                // On an X79 board the channel comes from timing 0 read on channel 1 instead. "All"
                // is replaced by "5" before parsing, so "All" maps to channel 5.
                if (sMB.SystemInfor(129, 0).IndexOf("X79") != -1)
                {
                    string strValue = sMB.GetTimingValue(0, 1);
                    iChannel = (!int.TryParse(strValue != "All" ? strValue : "5", System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;
                }
                // X99 boards read the channel timing on channel 0. Other boards read it on the
                // channel chosen above.
                sValue = sMB.GetTimingValue(0, sMB.SystemInfor(129, 0).IndexOf("X99") != -1 ? 0 : iChannel);
                this.CreateItem(stack_main, "Channel", sValue, timingrange.csChannel);
                // On X99 the displayed channel value itself becomes the working channel. All later
                // reads on that board use it rather than the value taken from the range list.
                if (!(sMB.SystemInfor(129, 0).IndexOf("X99") == -1))
                {
                    iChannel = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;
                }
                // Slot 0 always holds the working channel, not a timing. Slot numbers below match
                // the index passed to GetTimingRange and GetTimingValue, so each timing's value
                // lives at its own index.
                CurrentSetting[0] = iChannel;

                sMB.GetTimingRange(1, ref timingrange.csCommandRate, ref byValue);
                sValue = sMB.GetTimingValue(1, iChannel);
                // The unit suffix is removed so the text can be parsed as a number. Trim drops the
                // space left behind. For example, "2 T" becomes "2". The same text, already
                // stripped, is shown in the row.
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }

                // Same cleanup for an "N" suffix, applied after "T", so a value carrying both
                // becomes bare digits.
                if (!(sValue.IndexOf("N") == -1))
                {
                    sValue = sValue.Replace("N", "");
                    sValue = sValue.Trim();
                }

                // The row is created before "Auto" is turned into "0". The list shows "Auto" while
                // the stored value is 0. So 0 in CurrentSetting stands for Auto, not a zero
                // timing.
                this.CreateItem(stack_main, "Command Rate", sValue, timingrange.csCommandRate);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[1] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                // Indexes 4, 5, 11, 13, 16 and 17 are not read in this branch. Their slots keep
                // -1.
                sMB.GetTimingRange(2, ref timingrange.cstCL, ref byValue);
                sValue = sMB.GetTimingValue(2, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tCL", sValue, timingrange.cstCL);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[2] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(3, ref timingrange.csTRCD, ref byValue);
                sValue = sMB.GetTimingValue(3, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRCD", sValue, timingrange.csTRCD);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[3] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(6, ref timingrange.csTRP, ref byValue);
                sValue = sMB.GetTimingValue(6, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRP", sValue, timingrange.csTRP);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[6] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(7, ref timingrange.csTRAS, ref byValue);
                sValue = sMB.GetTimingValue(7, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRAS", sValue, timingrange.csTRAS);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[7] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(8, ref timingrange.csTRFC, ref byValue);
                sValue = sMB.GetTimingValue(8, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRFC", sValue, timingrange.csTRFC);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[8] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(9, ref timingrange.csTWR, ref byValue);
                sValue = sMB.GetTimingValue(9, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWR", sValue, timingrange.csTWR);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[9] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(10, ref timingrange.csTWTR, ref byValue);
                sValue = sMB.GetTimingValue(10, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWTR", sValue, timingrange.csTWTR);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[10] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(12, ref timingrange.csTRRD, ref byValue);
                sValue = sMB.GetTimingValue(12, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRRD", sValue, timingrange.csTRRD);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[12] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(14, ref timingrange.csTRTP, ref byValue);
                sValue = sMB.GetTimingValue(14, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRTP", sValue, timingrange.csTRTP);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[14] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(15, ref timingrange.csTFAW, ref byValue);
                sValue = sMB.GetTimingValue(15, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tFAW", sValue, timingrange.csTFAW);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[15] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                // tWCL is only read on X79 boards in this branch. It uses the index named by
                // EWX_FORCEIFHUNG, both for the range query and for its slot in CurrentSetting, so
                // that constant must stay below 82.
                if (!(sMB.SystemInfor(129, 0).IndexOf("X79") == -1))
                {
                    sMB.GetTimingRange(EWX_FORCEIFHUNG, ref timingrange.cstWCL, ref byValue);
                    sValue = sMB.GetTimingValue(EWX_FORCEIFHUNG, iChannel);
                    if (!(sValue.IndexOf("T") == -1))
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    this.CreateItem(stack_main, "tWCL", sValue, timingrange.cstWCL);
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[EWX_FORCEIFHUNG] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;
                }

                // tCKE, tRTL and tXP are skipped on X99 boards, leaving slots 18 to 20 at -1
                // there.
                if (sMB.SystemInfor(129, 0).IndexOf("X99") == -1)
                {
                    sMB.GetTimingRange(18, ref timingrange.cstCKE, ref byValue);
                    sValue = sMB.GetTimingValue(18, iChannel);
                    if (!(sValue.IndexOf("T") == -1))
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    this.CreateItem(stack_main, "tCKE", sValue, timingrange.cstCKE);
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[18] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;

                    sMB.GetTimingRange(19, ref timingrange.cstRTL, ref byValue);
                    sValue = sMB.GetTimingValue(19, iChannel);
                    if (!(sValue.IndexOf("T") == -1))
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    this.CreateItem(stack_main, "tRTL", sValue, timingrange.cstRTL);
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[19] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;

                    sMB.GetTimingRange(20, ref timingrange.cstXP, ref byValue);
                    sValue = sMB.GetTimingValue(20, iChannel);
                    if (!(sValue.IndexOf("T") == -1))
                    {
                        sValue = sValue.Replace("T", "");
                        sValue = sValue.Trim();
                    }
                    this.CreateItem(stack_main, "tXP", sValue, timingrange.cstXP);
                    if (sValue == "Auto")
                        sValue = "0";
                    CurrentSetting[20] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                            ? (int)(Convert.ToDouble(sValue)) : n;
                }
            }
            else
            {
                // "HasWell" branch: the channel row shows the first range entry itself rather than
                // a value read back. As above, an empty list throws here.
                sMB.GetTimingRange(0, ref timingrange.csChannel, ref byValue);
                if (timingrange.csChannel[0] == "B")
                {
                    iChannel = 1;
                }
                else
                {
                    iChannel = 0;
                }
                this.CreateItem(stack_main, "Channel", timingrange.csChannel[0], timingrange.csChannel);
                CurrentSetting[0] = iChannel;

                sMB.GetTimingRange(1, ref timingrange.csCommandRate, ref byValue);
                sValue = sMB.GetTimingValue(1, iChannel);
                this.CreateItem(stack_main, "Command Rate", sValue, timingrange.csCommandRate);
                CurrentSetting[1] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(2, ref timingrange.cstCL, ref byValue);
                sValue = sMB.GetTimingValue(2, iChannel);
                this.CreateItem(stack_main, "tCL", sValue, timingrange.cstCL);
                CurrentSetting[2] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(3, ref timingrange.csTRCD, ref byValue);
                sValue = sMB.GetTimingValue(3, iChannel);
                this.CreateItem(stack_main, "tRCD", sValue, timingrange.csTRCD);
                CurrentSetting[3] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(6, ref timingrange.csTRP, ref byValue);
                sValue = sMB.GetTimingValue(6, iChannel);
                this.CreateItem(stack_main, "tRP", sValue, timingrange.csTRP);
                CurrentSetting[6] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(7, ref timingrange.csTRAS, ref byValue);
                sValue = sMB.GetTimingValue(7, iChannel);
                this.CreateItem(stack_main, "tRAS", sValue, timingrange.csTRAS);
                CurrentSetting[7] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(8, ref timingrange.csTRFC, ref byValue);
                sValue = sMB.GetTimingValue(8, iChannel);
                this.CreateItem(stack_main, "tRFC", sValue, timingrange.csTRFC);
                CurrentSetting[8] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(9, ref timingrange.csTWR, ref byValue);
                sValue = sMB.GetTimingValue(9, iChannel);
                this.CreateItem(stack_main, "tWR", sValue, timingrange.csTWR);
                CurrentSetting[9] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(10, ref timingrange.csTWTR, ref byValue);
                sValue = sMB.GetTimingValue(10, iChannel);
                this.CreateItem(stack_main, "tWTR", sValue, timingrange.csTWTR);
                CurrentSetting[10] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(12, ref timingrange.csTRRD, ref byValue);
                sValue = sMB.GetTimingValue(12, iChannel);
                this.CreateItem(stack_main, "tRRD", sValue, timingrange.csTRRD);
                CurrentSetting[12] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(14, ref timingrange.csTRTP, ref byValue);
                sValue = sMB.GetTimingValue(14, iChannel);
                this.CreateItem(stack_main, "tRTP", sValue, timingrange.csTRTP);
                CurrentSetting[14] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(15, ref timingrange.csTFAW, ref byValue);
                sValue = sMB.GetTimingValue(15, iChannel);
                this.CreateItem(stack_main, "tFAW", sValue, timingrange.csTFAW);
                CurrentSetting[15] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(EWX_FORCEIFHUNG, ref timingrange.cstWCL, ref byValue);
                sValue = sMB.GetTimingValue(EWX_FORCEIFHUNG, iChannel);
                // iTWCL keeps its own copy of the tWCL value, parsed the same way as the slot
                // below. It is only set on the "HasWell" branch and stays 0 elsewhere.
                iTWCL = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;
                this.CreateItem(stack_main, "tWCL", sValue, timingrange.cstWCL);
                CurrentSetting[EWX_FORCEIFHUNG] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(18, ref timingrange.cstCKE, ref byValue);
                sValue = sMB.GetTimingValue(18, iChannel);
                this.CreateItem(stack_main, "tCKE", sValue, timingrange.cstCKE);
                CurrentSetting[18] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;
            }

            Label lblAd_DRAM = new Label();
            lblAd_DRAM.Width = 334;
            lblAd_DRAM.Height = 27;
            lblAd_DRAM.FontSize = 14;
            lblAd_DRAM.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            lblAd_DRAM.Content = "Advanced Dram Timing";
            lblAd_DRAM.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);

            stack_main.Children.Add(lblAd_DRAM);
            this.CreateSpaceLine(stack_main, 5, 0);
            // The advanced group depends first on the chipset and then on the processor. X99
            // boards read indexes 56 to 59 and 62. Other boards that are not "HasWell" read 37 to
            // 43. "HasWell" reads 44 to 55. Only one set is filled, and the slots of the others
            // stay -1.
            if (!(sMB.SystemInfor(129, 0).IndexOf("X99") == -1))
            {
                // The row labels here differ from the range field names. For example, csTRRDR_X99
                // is shown as "tRDRDDR". Labels are display text only, and the index ties a row to
                // its slot.
                sMB.GetTimingRange(56, ref timingrange.csTRRDR_X99, ref byValue);
                sValue = sMB.GetTimingValue(56, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRDRDDR", sValue, timingrange.csTRRDR_X99);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[56] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(57, ref timingrange.csTRRDD_X99, ref byValue);
                sValue = sMB.GetTimingValue(57, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRDRDDD", sValue, timingrange.csTRRDD_X99);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[57] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                    ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(58, ref timingrange.csTWWDR_X99, ref byValue);
                sValue = sMB.GetTimingValue(58, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWRWRDR", sValue, timingrange.csTWWDR_X99);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[58] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(59, ref timingrange.csTWWDD_X99, ref byValue);
                sValue = sMB.GetTimingValue(59, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWRWRDD", sValue, timingrange.csTWWDD_X99);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[59] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                // Index 62 fills csTWRDR and is labelled "tWRRDDR". Indexes 60 and 61 are not
                // read.
                sMB.GetTimingRange(62, ref timingrange.csTWRDR, ref byValue);
                sValue = sMB.GetTimingValue(62, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWRRDDR", sValue, timingrange.csTWRDR);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[62] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;
            }
            else if (!MOTHERBOARD_VARIABLE.CPU_Name.Equals("HasWell"))
            {
                sMB.GetTimingRange(37, ref timingrange.csTRRDR2, ref byValue);
                sValue = sMB.GetTimingValue(37, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRRDR", sValue, timingrange.csTRRDR2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[37] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(38, ref timingrange.csTRRDD2, ref byValue);
                sValue = sMB.GetTimingValue(38, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRRDD", sValue, timingrange.csTRRDD2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[38] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(39, ref timingrange.csTWWDR2, ref byValue);
                sValue = sMB.GetTimingValue(39, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWWDR", sValue, timingrange.csTWWDR2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[39] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(40, ref timingrange.csTWWDD2, ref byValue);
                sValue = sMB.GetTimingValue(40, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWWDD", sValue, timingrange.csTWWDD2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[40] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(41, ref timingrange.csTRWDRDD2, ref byValue);
                sValue = sMB.GetTimingValue(41, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRWDRDD", sValue, timingrange.csTRWDRDD2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[41] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(42, ref timingrange.csTWRDRDD2, ref byValue);
                sValue = sMB.GetTimingValue(42, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tWRDRDD", sValue, timingrange.csTWRDRDD2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[42] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(43, ref timingrange.csTRWSR2, ref byValue);
                sValue = sMB.GetTimingValue(43, iChannel);
                if (!(sValue.IndexOf("T") == -1))
                {
                    sValue = sValue.Replace("T", "");
                    sValue = sValue.Trim();
                }
                this.CreateItem(stack_main, "tRWSR", sValue, timingrange.csTRWSR2);
                if (sValue == "Auto")
                    sValue = "0";
                CurrentSetting[43] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;
            }
            else
            {
                // Like the "HasWell" basic timings, these advanced values are parsed with no
                // suffix or "Auto" cleanup.
                sMB.GetTimingRange(44, ref timingrange.csTRDRD, ref byValue);
                sValue = sMB.GetTimingValue(44, iChannel);
                this.CreateItem(stack_main, "tRDRD", sValue, timingrange.csTRDRD);
                CurrentSetting[44] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(45, ref timingrange.csTRDRDDR, ref byValue);
                sValue = sMB.GetTimingValue(45, iChannel);
                this.CreateItem(stack_main, "tRDRDDR", sValue, timingrange.csTRDRDDR);
                CurrentSetting[45] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(46, ref timingrange.csTRDRDDD, ref byValue);
                sValue = sMB.GetTimingValue(46, iChannel);
                this.CreateItem(stack_main, "tRDRDDD", sValue, timingrange.csTRDRDDD);
                CurrentSetting[46] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(47, ref timingrange.csTWRWR, ref byValue);
                sValue = sMB.GetTimingValue(47, iChannel);
                this.CreateItem(stack_main, "tWRWR", sValue, timingrange.csTWRWR);
                CurrentSetting[47] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(48, ref timingrange.csTWRWRDR, ref byValue);
                sValue = sMB.GetTimingValue(48, iChannel);
                this.CreateItem(stack_main, "tWRWRDR", sValue, timingrange.csTWRWRDR);
                CurrentSetting[48] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(49, ref timingrange.csTWRWRDD, ref byValue);
                sValue = sMB.GetTimingValue(49, iChannel);
                this.CreateItem(stack_main, "tWRWRDD", sValue, timingrange.csTWRWRDD);
                CurrentSetting[49] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(50, ref timingrange.csTWRRD, ref byValue);
                sValue = sMB.GetTimingValue(50, iChannel);
                this.CreateItem(stack_main, "tWRRD", sValue, timingrange.csTWRRD);
                CurrentSetting[50] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(51, ref timingrange.csTWRRDDR, ref byValue);
                sValue = sMB.GetTimingValue(51, iChannel);
                this.CreateItem(stack_main, "tWRRDDR", sValue, timingrange.csTWRRDDR);
                CurrentSetting[51] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(52, ref timingrange.csTWRRDDD, ref byValue);
                sValue = sMB.GetTimingValue(52, iChannel);
                this.CreateItem(stack_main, "tWRRDDD", sValue, timingrange.csTWRRDDD);
                CurrentSetting[52] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(53, ref timingrange.csTRDWR, ref byValue);
                sValue = sMB.GetTimingValue(53, iChannel);
                this.CreateItem(stack_main, "tRDWR", sValue, timingrange.csTRDWR);
                CurrentSetting[53] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(54, ref timingrange.csTRDWRDR, ref byValue);
                sValue = sMB.GetTimingValue(54, iChannel);
                this.CreateItem(stack_main, "tRDWRDR", sValue, timingrange.csTRDWRDR);
                CurrentSetting[54] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;

                sMB.GetTimingRange(55, ref timingrange.csTRDWRDD, ref byValue);
                sValue = sMB.GetTimingValue(55, iChannel);
                this.CreateItem(stack_main, "tRDWRDD", sValue, timingrange.csTRDWRDD);
                CurrentSetting[55] = (!int.TryParse(sValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out n))
                        ? (int)(Convert.ToDouble(sValue)) : n;
                // Only this branch adds a trailing spacer after its last row.
                CreateSpaceLine(stack_main, 5, 0);
            }
            // SetStaticValue runs after every read and before the copy below. Anything it writes
            // into CurrentSetting becomes part of the baseline.
            SetStaticValue();

            // ApplySetting is made equal to CurrentSetting only after all rows are built. It is
            // the baseline that pending edits are compared against. Copying earlier would miss the
            // values read above.
            for (int i = 0; i < 82; i++)
            {
                ApplySetting[i] = CurrentSetting[i];
            }

            // The finished stack is wrapped in a styled headered items control and placed in the
            // scroll viewer last, so the panel is attached to the window only once it is complete.
            headereditem.Style = this.Resources["VerticalHIC"] as Style;
            headereditem.Items.Add(stack_main);
            ScrollViewer.Content = headereditem;
        }
    }
}
