/*
 * Builds and runs a window that shows processor details: identification, clocks, cache sizes and,
 * per core, temperature, ratio limit and utilization. The constructor queries Class_MSICPUService
 * and the Mainboard object once. It then lays out every row through the Create* helpers, which
 * append horizontal label/value panels and a two-line separator to the shared stack_main panel.
 * Rows that are refreshed later are reached in two ways: clock rows by the names CreateSubTitle
 * registers, and per-core rows through the parallel lists the core helpers fill. A
 * DispatcherTimer, started last in the constructor, calls ShowCoreInfo every 1.5 seconds to
 * rewrite those values until the close button is pressed.
 */
using CommandCenter.Class;
using CommandCenter.MB;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Management;



namespace CommandCenter.Information
{
    /// <summary>
    /// Interaction logic for Info_CPU.xaml
    /// </summary>
    public partial class Info_CPU : Window
    {
        /// <summary>
        /// Root of the image resources, taken from MOTHERBOARD_VARIABLE.Image_Path and placed after
        /// the application pack authority whenever a bitmap URI is built.
        /// </summary>
        string sPath;
        /// <summary>
        /// Hardware access object supplied by the caller; every clock, ratio, iGPU and temperature
        /// reading in this window goes through it.
        /// </summary>
        Mainboard MB = null;
        Class_MSICPUService Class_MSICPUService = null;
        StackPanel stack_main = new StackPanel();
        /// <summary>
        /// Layout sizes: 23 is the default row height, 110 the width of every title label, and 210
        /// the base width of value text blocks (CreateSubTitle narrows it by 25 to 185).
        /// </summary>
        int iL_Height = 23;
        int iL_Width  = 110;
        int iLItem_Width = 210;
        /// <summary>
        /// Set in the constructor from MB.getTemp, only when the eAMD query does not return "AMD";
        /// otherwise it stays 0.
        /// </summary>
        int TCC_Activation_Temperature0 = 0;

        /// <summary>
        /// Parallel per-core control lists filled by the CreateCore* helpers in core order, so
        /// index i is core i. ShowCoreInfo updates the utilization and temperature value lists by
        /// that index. The temperature and limit lists stay empty when the system reports AMD.
        /// </summary>
        List<Label> list_CoreTitle = new List<Label>();
        List<Label> list_CoreTemperatureTitle = new List<Label>();
        List<TextBlock> list_CoreTemperatureItem = new List<TextBlock>();
        List<Label> list_CoreLimitTitle = new List<Label>();
        List<TextBlock> list_CoreLimitItem = new List<TextBlock>();
        List<Label> list_CoreUtilizationTitle = new List<Label>();
        List<TextBlock> list_CoreUtilizationItem = new List<TextBlock>();
        /// <summary>
        /// Refresh timer; its interval and Tick handler are set at the end of the constructor,
        /// after every control that ShowCoreInfo touches exists.
        /// </summary>
        System.Windows.Threading.DispatcherTimer DT_ShowCore = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// One "% Processor Time" counter per core instance, created by GetPerformanceCounters;
        /// ShowCoreInfo iterates over its Count.
        /// </summary>
        List<PerformanceCounter> CPUCore = null;
        char degree = '°';
        /// <summary>
        /// Core and thread counts written by getCPUCoreAndThreadNumber; CoreNo decides how many
        /// counters and per-core row groups are created.
        /// </summary>
        int CoreNo = 0;
        int ThreadNo = 0;

        public Info_CPU(Mainboard _MB)
        {
            InitializeComponent();

            this.MB = _MB;
            Class_MSICPUService = new Class_MSICPUService();

            //GET FILE PATH
            sPath = MOTHERBOARD_VARIABLE.Image_Path;

            #region Main Image

            // The background, CPU icon, title and close button all share grid cell 0,0 and are
            // placed by large negative margins, so they sit at the top of the 344×649 background
            // rather than in separate cells.
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\bg.png"));
            Image_bg.Width = 344;
            Image_bg.Height = 649;
            Grid.SetRow(Image_bg, 0);
            Grid.SetColumn(Image_bg, 0);

            Image_cpu.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\cpu.png"));
            Image_cpu.Width = 42;
            Image_cpu.Height = 42;
            Image_cpu.Margin = new Thickness(-300, -600, 0, 0);
            Grid.SetRow(Image_cpu, 0);
            Grid.SetColumn(Image_cpu, 0);

            Label title_cpu = new Label();
            title_cpu.Width = 150;
            title_cpu.Height = 40;
            title_cpu.FontSize = 18;
            title_cpu.Margin = new Thickness(-120, -600, 0, 0);
            title_cpu.FontFamily = new FontFamily("Calibri");
            title_cpu.FontWeight = FontWeights.Bold;
            title_cpu.Content = "CPU";
            title_cpu.Foreground = Brushes.White;
            // Pressing on the title label starts a window drag through main_MouseLeftButtonDown.
            title_cpu.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            grid_main.Children.Add(title_cpu);
            Grid.SetRow(title_cpu, 0);
            Grid.SetColumn(title_cpu, 0);

            Image_cpu_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_default.png"));
            // Every UIBtn_* handler checks this "Close" tag before acting, so an image wired to
            // them with any other tag is ignored.
            Image_cpu_close.Tag     = "Close";
            Image_cpu_close.Width   = 28;
            Image_cpu_close.Height  = 28;
            Image_cpu_close.Margin  = new Thickness(300, -608, 0, 0);
            Grid.SetRow(Image_cpu_close, 0);
            Grid.SetColumn(Image_cpu_close, 0);
            // Mouse-down shows the pressed image and stops the timer, mouse-up closes the window,
            // and enter/leave swap the hover and default images.
            Image_cpu_close.MouseLeftButtonUp   += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_cpu_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_cpu_close.MouseEnter          += new MouseEventHandler(UIBtn_MouseEnter);
            Image_cpu_close.MouseLeave          += new MouseEventHandler(UIBtn_MouseLeave);
            #endregion

            #region Left Panel

            stack_main.HorizontalAlignment = HorizontalAlignment.Left;
            stack_main.VerticalAlignment = VerticalAlignment.Top;
            int iLeft = 20;
            int iLeft2 = iL_Width + iLeft + 10;

            string value="";
            string CPUID = "";
            string name = "";
            string socket = "";
            string technology = "";
            string instruction = "";
            string specification = "";
            string package = "";

            // These service calls return their results through the ref locals declared above;
            // value is the raw string that the CPUID, family and model rows are cut from.
            Class_MSICPUService.getCPUInfo_Name(ref value, ref CPUID, ref name);
            Class_MSICPUService.getCPUInfo_Other(ref socket, ref technology, ref specification, ref package, ref instruction);
            Class_MSICPUService.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            // The identification rows are sliced from fixed positions of value, so it must be at
            // least 16 characters long or Substring throws. Family is StringToInt of the character
            // at index 13 plus StringToInt of the two at 9–10, printed in lowercase hex: "F" (15)
            // and "0A" (10) give 25, shown as "19". Model is the character at 11, dropped when it
            // is "0", followed by the one at 14, so "0","E" gives "E" and "9","E" gives "9E".
            string CPUID_s = value.Substring(9, 2);
            string family = string.Format("{0:x}", Convert.ToInt32(StringToInt(value.Substring(13, 1))) + Convert.ToInt32(StringToInt(CPUID_s)));
            string model = (value.Substring(11, 1) == "0" ? "" : value.Substring(11, 1)) + value.Substring(14, 1);

            // Each Create* call appends its row to stack_main at once, so rows appear in call
            // order; the returned iTop is just the value passed in (0 here) and positions nothing.
            int iTop = CreateMainTitle(stack_main, "Processor", iLeft);
            // The second argument becomes a registered element name and must be unique in this
            // window, because RegisterName throws on a duplicate.
            iTop = CreateSubTitle("name", "name", name, iLeft, 0, 23);
            iTop = CreateSubTitle("socket", "socket", socket, iLeft, 0, 23);
            iTop = CreateSubTitle("technology", "technology", technology, iLeft, 0, 23);

            iTop = CreateSubTitle("cores/threads", "cores_threads", Convert.ToString(CoreNo) + "/" + Convert.ToString(ThreadNo), iLeft, 0, 23);
            iTop = CreateSubTitle("CPUID", "CPUID", value.Substring(13, 3), iLeft, 0, 23);
            iTop = CreateSubTitle("ext. family", "family", family, iLeft, 0, 23);
            iTop = CreateSubTitle("ext. model", "model", model, iLeft, 0, 23);

            int temp = Class_MSICPUService.getTDP();
            iTop = CreateSubTitle("MAX TDP", "TDP", string.Format("{0}", temp), iLeft, 0, 23);

            // Texts longer than 30 characters get a 55-pixel row instead of 23, so the wrapped
            // value has room for extra lines.
            if (instruction.Length > 30)
                iTop = CreateSubTitle("instruction", "instruction", instruction, iLeft, 0, 55);
            else
                iTop = CreateSubTitle("instruction", "instruction", instruction, iLeft, 0, 23);
            if (specification.Length > 30)
                iTop = CreateSubTitle("specification", "specification", specification, iLeft, 0, 55);
            else
                iTop = CreateSubTitle("specification", "specification", specification, iLeft, 0, 23);

            iTop = 0;
            string value1 = "";
            iTop = CreateMainTitle(stack_main, "Clock", iLeft);
            // Core speed: when the eIntel query returns a non-empty string and getCPUClock(false)
            // is positive, the speed is clock times multiplier, for example 100.0 × 36.0 = "3600.0
            // MHz". With no clock it falls back to getCPUCoreFreq. On other systems a fixed 100
            // MHz base is multiplied instead.
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eIntel, 0) != "")
            {
                if (MB.getCPUClock(false) > 0)
                    value1 = string.Format("{0:0.0} MHz", MB.getCPUClock(false) * MB.getCPUMutilper(true));
                else
                    value1 = string.Format("{0} MHz", MB.getCPUCoreFreq());

                // A zero reading from either source is replaced by "100.0 MHz" at startup;
                // ShowCoreInfo does not repeat this substitution, so a later zero is shown as it
                // is.
                if (value1 == "0 MHz" || value1 == "0.0 MHz")
                    value1 = "100.0 MHz";
            }
            else
                value1 = string.Format("{0:0.0} MHz", 100 * MB.getCPUMutilper(true));

            iTop = CreateSubTitle("core speed", "corespeed", value1, iLeft, 0, 23);
            // The ratio is shown only when getCPUMutilper(false) is positive, and is formatted
            // from getCPUMutilper(true) as "x 36.0"; otherwise the row reads " --".
            if (MB.getCPUMutilper(false) > 0)
                value1 = string.Format("x {0:0.0}", MB.getCPUMutilper(true));
            else
                value1 = " --";
            iTop = CreateSubTitle("ratio", "ratio", value1, iLeft, 0, 23);

            // Base clock uses the same eIntel test; a non-positive clock on such a system shows
            // "100.0 MHz", and any other system always shows a fixed 100.0 MHz.
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eIntel, 0) != "")
            {
                if (MB.getCPUClock(false) > 0)
                    value1 = string.Format("{0:0.0} MHz", MB.getCPUClock(false));
                else
                    value1 = "100.0 MHz";
            }
            else
                value1 = string.Format("{0:0.0} MHz", 100);

            iTop = CreateSubTitle("base clock", "baseclock", value1, iLeft, 0, 23);

            int data;
            float value2;
            // The iGPU row exists only when MB.sCPU is none of "AM3", "X79" or "X99". ShowCoreInfo
            // uses the same test, so it never looks up the iGPUfrequency name when this row was
            // not registered.
            if (!MB.sCPU.Equals("AM3") && !MB.sCPU.Equals("X79") && !MB.sCPU.Equals("X99"))
            {
                data = 0;
                value2 = MB.getVol((int)MOTHERBOARD_VARIABLE.eGetInfo.EI_GPU, ref data, true);
                value1 = string.Format("{0:0.0} MHz", value2);
                // IndexOf("0") == 0 means the formatted text starts with the digit 0, so any
                // reading that rounds below 1.0, such as 0 ("0.0 MHz") or 0.4 ("0.4 MHz"), shows
                // as "N/A", as does a negative value.
                if (value1.IndexOf("0") == 0 || value2 < 0)
                    value1 = "N/A";

                iTop = CreateSubTitle("iGPU frequency", "iGPUfrequency", value1, iLeft, 0, 23);


            }
            #endregion


            #region Center Panel

            string t1D = "";
            string t1I = "";
            string t2 = "";
            string t3 = "";
            // The L1 data/instruction and level 2/3 cache texts come from the service as
            // ready-made strings and are displayed unchanged.
            Class_MSICPUService.getCPUInfo_L1(ref t1D, ref t1I);
            Class_MSICPUService.getCPUInfo_Level(ref t2, ref t3);
            iTop = CreateMainTitle(stack_main, "Cache", iLeft);
            iTop = CreateSubTitle("L1 Data", "L1Data", t1D, iLeft, 0, 23);
            iTop = CreateSubTitle("L1 Inst", "L1Inst", t1I, iLeft, 0, 23);
            iTop = CreateSubTitle("Level2", "Level2", t2, iLeft, 0, 23);
            iTop = CreateSubTitle("Level3", "Level3", t3, iLeft, 0, 23);
            // Systems whose eAMD query does not return "AMD" also get a TCC activation reading,
            // per-core ratio limits and per-core temperatures; the same test gates the extra rows
            // in the loop below.
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eAMD, 0) != "AMD")
                TCC_Activation_Temperature0 = MB.getTemp(125, true);
            // Counters must exist before the core loop, which reads CPUCore[i] for every i below
            // CoreNo.
            CPUCore = GetPerformanceCounters(CoreNo);

            // lTemp and sTemp are passed to every core helper, but each helper assigns new
            // controls to its own parameter copy, so these two locals are never filled or
            // displayed.
            Label lTemp = new Label();
            TextBlock sTemp = new TextBlock();
            List<int> last2 = new List<int>();
            List<int> coreTemperature = new List<int>();
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eAMD, 0) != "AMD")
            {
                // last2 receives the per-core ratio limits and coreTemperature the per-core
                // readings; both are indexed by core number in the loop, so each needs at least
                // CoreNo entries.
                MB.getCPUMaxTurboRatio_CoreRatioLimit(ref last2, true, false);
                coreTemperature = MB.getCoreTemperature();
            }
            // For each core the rows are added as title, then temperature and ratio limit on
            // non-AMD systems, then utilization; the helpers add to their lists in this order, so
            // list index equals core index.
            for (int i = 0; i < CoreNo; i++)
            {
                string coreName = "Core" + i.ToString();
                iTop = CreateCoreMainTitle(lTemp, coreName, iLeft);
                if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eAMD, 0) != "AMD")
                {
                    // Temperature is shown in Celsius and integer Fahrenheit; integer division
                    // truncates, so 47 °C gives 47*9/5 = 84, plus 32 = 116 °F.
                    coreName = coreTemperature[i].ToString() + degree + "C / " + (coreTemperature[i] * 9 / 5 + 32).ToString() + degree + "F";
                    iTop = CreateCoreTemperatureItem(lTemp, sTemp, coreName, iLeft, 0, 23);
                    coreName = string.Format("Core{0} Ratio Limit", i);
                    iTop = CreateCoreLimitItem(lTemp, sTemp, coreName, "x " + last2[i].ToString(), iLeft, 0, 23);

                }
                // The first NextValue on a "% Processor Time" counter has no earlier sample to
                // compare with and normally returns 0, so this initial text is usually "0.00%"
                // until the timer's first tick.
                iTop = CreateCoreUtilizationItem(lTemp, sTemp, CPUCore[i].NextValue().ToString("F") + "%", iLeft, 0, 23);
            }
            #endregion

            //Add Stackpanel to ScrollViewer
            ScrollViewer.Content = stack_main;

            // TimeSpan(0,0,0,1,500) is 1 second plus 500 milliseconds, so ShowCoreInfo runs every
            // 1.5 seconds on the UI thread.
            DT_ShowCore.Interval = new System.TimeSpan(0, 0, 0, 1, 500);
            DT_ShowCore.Tick += new EventHandler(Timer_ShowCoreInfo);
            DT_ShowCore.Start();

    }
        #region Unit Convert
        /// <summary>
        /// Converts a hexadecimal digit string to its value, reading from the rightmost character
        /// with weight 16 to the power of its distance from the end. After upper-casing, bytes
        /// above 64 are taken as letters (minus 55, so 'A' is 10) and the rest as digits (minus
        /// 48). Example: "1a" becomes "1A"; 'A' adds 10 × 1 and '1' adds 1 × 16, giving 26.
        /// Characters outside 0–9 and A–F go through the same arithmetic.
        /// </summary>
        private double StringToInt(string String2)
        {
            String2 = String2.ToUpper();
            int i = 0;
            double INTvalue = 0;
            byte[] array = System.Text.Encoding.ASCII.GetBytes(String2);
            for (i = array.Length - 1; i >= 0; i--)
            {
                if (array[i] > 64)
                    INTvalue = INTvalue + (((array[i]) - 55) * Math.Pow(16, ((array.Length - 1) - i)));
                else
                    INTvalue = INTvalue + (((array[i]) - 48) * Math.Pow(16, ((array.Length - 1) - i)));
            }
            return INTvalue;
        }
        #endregion

        #region For Core Info Show

        /// <summary>
        /// Tick handler; a DispatcherTimer raises it on the dispatcher thread, so ShowCoreInfo can
        /// change controls directly.
        /// </summary>
        private void Timer_ShowCoreInfo(object sender, EventArgs e)
        {
            ShowCoreInfo();
        }

        /// <summary>
        /// Re-reads the live values and rewrites existing controls only. Clock rows are found by
        /// the names CreateSubTitle registered, and per-core rows by index into the lists. FindName
        /// returns null for a name that was never registered, so every name used here must have
        /// been created in the constructor.
        /// </summary>
        private void ShowCoreInfo()
        {

            TextBlock block;
            string Value = "";

            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eIntel, 0) != "")
            {
                if (MB.getCPUClock(false) > 0)
                    Value = string.Format("{0:0.0} MHz", MB.getCPUClock(false) * MB.getCPUMutilper(true));
                else
                    Value = string.Format("{0} MHz", MB.getCPUCoreFreq());
            }
            else
                Value = string.Format("{0:0.0} MHz", 100 * MB.getCPUMutilper(true));
            block = this.FindName("corespeed") as TextBlock;
            block.Text = Value;
            if (MB.getCPUMutilper(false) > 0)
                Value = string.Format("x {0:0.0}", MB.getCPUMutilper(true));
            else
                Value = " --";
            block = this.FindName("ratio") as TextBlock;
            block.Text = Value;

            // Unlike the constructor, a non-positive clock here shows " --" instead of "100.0
            // MHz".
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eIntel, 0) != "")
            {
                if (MB.getCPUClock(false) > 0)
                    Value = string.Format("{0:0.0} MHz", MB.getCPUClock(false));
                else
                    Value = " --";
            }
            else
                Value = string.Format("{0:0.0} MHz", 100);
            block = this.FindName("baseclock") as TextBlock;
            block.Text = Value;

            int data;
            float value2;
            if (!MB.sCPU.Equals("AM3") && !MB.sCPU.Equals("X79") && !MB.sCPU.Equals("X99"))
            {
                data = 0;
                value2 = MB.getVol((int)MOTHERBOARD_VARIABLE.eGetInfo.EI_GPU, ref data, true);
                Value = string.Format("{0:0.0} MHz", value2);
                if (Value.IndexOf("0") == 0 || value2 < 0)
                    Value = "N/A";
                block = this.FindName("iGPUfrequency") as TextBlock;
                block.Text = Value;
            }

            List<int> last2 = new List<int>();
            List<int> coreTemperature = new List<int>();
            // Temperatures are read once per tick and reused for every core.
            if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eAMD, 0) != "AMD")
                coreTemperature = MB.getCoreTemperature();
            // Loops over CPUCore.Count rather than CoreNo; the temperature list is indexed only on
            // non-AMD systems, where the constructor created one temperature text block per core.
            for (int i = 0; i < this.CPUCore.Count; i++)
            {
                list_CoreUtilizationItem[i].Text = this.CPUCore[i].NextValue().ToString("F") + "%";
                if (MB.SystemInfor((int)MOTHERBOARD_VARIABLE.eInfo.eAMD, 0) != "AMD")
                    list_CoreTemperatureItem[i].Text = coreTemperature[i].ToString() + degree + "C / " + (coreTemperature[i] * 9 / 5 + 32).ToString() + degree + "F";
            }
        }
        /// <summary>
        /// Creates one "% Processor Time" counter for each Processor category instance "0" to
        /// iCore−1; a core count of 0 yields an empty list. If any creation throws, it asks the
        /// service client "MSICOMM_CC" to run WM_RESTORE_PERF and then builds the counters again.
        /// Exceptions from this second pass are not caught.
        /// </summary>
        public static List<PerformanceCounter> GetPerformanceCounters(int iCore)
        {
            List<PerformanceCounter> P1 = new List<PerformanceCounter>();
            int i;
            try
            {
                for (i = 0; i < iCore; i++)
                {
                    PerformanceCounter pc1 = new PerformanceCounter("Processor", "% Processor Time", i.ToString());
                    P1.Add(pc1);
                }
            }
            catch (Exception)
            {
                // Retries LockRead.Take on the shared Class_Comm flag until it succeeds, pausing 1
                // ms between attempts with Thread.Join(1).
                while (true)
                {
                    if (LockRead.Take(ref LockRead.Class_Comm))
                    {
                        try
                        {
                            Common.ServiceClient Client = new Common.ServiceClient("MSICOMM_CC");
                            Client.Execute(Common.ServiceCommand.WM_RESTORE_PERF);
                        }
                        catch
                        {
                            // The flag is cleared before rethrowing so a failed command does not
                            // leave it set; on success it is cleared after the loop.
                            LockRead.Class_Comm = false;
                            throw;
                        }
                        break;
                    }
                    System.Threading.Thread.CurrentThread.Join(1);
                }
                LockRead.Class_Comm = false;
                // The counters are created again once the restore command has been sent.
                for (i = 0; i < iCore; i++)
                {
                    PerformanceCounter pc1 = new PerformanceCounter("Processor", "% Processor Time", i.ToString());
                    P1.Add(pc1);
                }
            }
            return P1;
        }
        #endregion

        #region Util

        /// <summary>
        /// Adds a section heading row, coloured with MOTHERBOARD_VARIABLE.Label_content_color,
        /// followed by a separator.
        /// </summary>
        private int CreateMainTitle(StackPanel stack_main, string sContent, int iLeft, int iTop = 0)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;
            //Title: Show at Left
            Label label1 = new Label();
            label1.Width = iL_Width;
            label1.Height = iL_Height;
            label1.FontSize = 14;
            label1.FontFamily = new FontFamily("Calibri");
            label1.Content = sContent;
            label1.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);
            label1.Margin = new Thickness(iLeft, 5, 0, 0);

            stackitem_main.Children.Add(label1);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }

        /// <summary>
        /// Adds the per-core heading label and records it in list_CoreTitle; the _label argument is
        /// replaced, so the caller's control is never used.
        /// </summary>
        private int CreateCoreMainTitle(Label _label, string sContent, int iLeft, int iTop = 0)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;
            //Title: Show at Left
            _label = new Label() {
                Width = iL_Width, Height = iL_Height, FontSize = 14, FontFamily = new FontFamily("Calibri"),
                Content = sContent, Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color), Margin = new Thickness(iLeft, 4, 0, 0), 
            };
            list_CoreTitle.Add(_label);
            stackitem_main.Children.Add(_label);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }
        /// <summary>
        /// Adds a "Temperature" row whose value text block goes into list_CoreTemperatureItem,
        /// which ShowCoreInfo rewrites by core index; the label uses a fixed 30-pixel height rather
        /// than iHeight.
        /// </summary>
        private int CreateCoreTemperatureItem(Label _label, TextBlock _textblock, string sContent, int iLeft, int iTop = 0, int iHeight = 23)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;

            _label = new Label()
            {
                Width = iL_Width, Height = 30, FontSize = 14, FontFamily = new FontFamily("Calibri"),
                Content = "Temperature", Foreground = new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)), Margin = new Thickness(iLeft, 0, 0, 0)
            };
            list_CoreTemperatureTitle.Add(_label);
            stackitem_main.Children.Add(_label);

            _textblock = new TextBlock();
            _textblock.Width = iLItem_Width;
            _textblock.Height = iHeight;
            _textblock.FontSize = 14;
            _textblock.FontFamily = new FontFamily("Calibri");
            _textblock.VerticalAlignment = VerticalAlignment.Top;
            _textblock.Margin = new Thickness(iLeft, 6, 0, 0);
            _textblock.Text = sContent;
            _textblock.TextWrapping = TextWrapping.Wrap;
            _textblock.Foreground = Brushes.White;
            list_CoreTemperatureItem.Add(_textblock);
            stackitem_main.Children.Add(_textblock);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }
        /// <summary>
        /// Adds a ratio-limit row titled by sTitle; its text block is stored in list_CoreLimitItem,
        /// and its text is set only here, at creation.
        /// </summary>
        private int CreateCoreLimitItem(Label _label, TextBlock _textblock, string sTitle, string sContent, int iLeft, int iTop = 0, int iHeight = 23)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;

            _label = new Label()
            {
                Width = iL_Width, Height = iHeight, FontSize = 14, FontFamily = new FontFamily("Calibri"),
                Content = sTitle, Foreground = new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)), Margin = new Thickness(iLeft, 0, 0, 0)
            };
            list_CoreLimitTitle.Add(_label);
            stackitem_main.Children.Add(_label);

            _textblock = new TextBlock();
            _textblock.Width = iLItem_Width;
            _textblock.Height = iHeight;
            _textblock.FontSize = 14;
            _textblock.FontFamily = new FontFamily("Calibri");
            _textblock.VerticalAlignment = VerticalAlignment.Top;
            _textblock.Margin = new Thickness(iLeft, 6, 0, 0);
            _textblock.Text = sContent;
            _textblock.TextWrapping = TextWrapping.Wrap;
            _textblock.Foreground = Brushes.White;
            list_CoreLimitItem.Add(_textblock);
            stackitem_main.Children.Add(_textblock);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }
        /// <summary>
        /// Adds a "Utilization" row; its text block is stored in list_CoreUtilizationItem, which
        /// ShowCoreInfo rewrites on each tick.
        /// </summary>
        private int CreateCoreUtilizationItem(Label _label, TextBlock _textblock, string sContent, int iLeft, int iTop = 0, int iHeight = 23)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;

            _label = new Label()
            {
                Width = iL_Width, Height = iHeight, FontSize = 14, FontFamily = new FontFamily("Calibri"),
                Content = "Utilization", Foreground = new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)), Margin = new Thickness(iLeft, 0, 0, 0)
            };
            list_CoreUtilizationTitle.Add(_label);
            stackitem_main.Children.Add(_label);

            _textblock = new TextBlock();
            _textblock.Width = iLItem_Width;
            _textblock.Height = iHeight;
            _textblock.FontSize = 14;
            _textblock.FontFamily = new FontFamily("Calibri");
            _textblock.VerticalAlignment = VerticalAlignment.Top;
            _textblock.Margin = new Thickness(iLeft, 6, 0, 0);
            _textblock.Text = sContent;
            _textblock.TextWrapping = TextWrapping.Wrap;
            _textblock.Foreground = Brushes.White;
            list_CoreUtilizationItem.Add(_textblock);
            stackitem_main.Children.Add(_textblock);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }
        /// <summary>
        /// Adds a title/value row whose text block gets the element name `name` and is registered
        /// with RegisterName, which lets ShowCoreInfo find it with FindName. The label is 5 pixels
        /// taller than the value block, and the value block is 185 pixels wide (210 − 25).
        /// </summary>
        private int CreateSubTitle(string sTitle, string name, string sContent, int iLeft, int iTop = 0, int iHeight = 23)
        {
            int iNext_Top = 0;

            StackPanel stackitem_main = new StackPanel();

            stackitem_main.Orientation = Orientation.Horizontal;
            //Title
            Label label1 = new Label();
            label1.Width = iL_Width;
            label1.Height = iHeight + 5;
            label1.FontSize = 14;
            label1.FontFamily = new FontFamily("Calibri");
            label1.Content = sTitle;
            label1.Foreground = new SolidColorBrush(Color.FromArgb(255, 160, 160, 160));
            label1.Margin = new Thickness(iLeft, 0, 0, 0);
            stackitem_main.Children.Add(label1);


            TextBlock textblock1 = new TextBlock();
            textblock1.Width = iLItem_Width - 25;
            textblock1.Height = iHeight;
            textblock1.FontSize = 14;
            textblock1.Name = name;
            textblock1.FontFamily = new FontFamily("Calibri");
            textblock1.VerticalAlignment = VerticalAlignment.Top;
            textblock1.Margin = new Thickness(iLeft, 6, 0, 0);
            textblock1.Text = sContent;
            textblock1.TextWrapping = TextWrapping.Wrap;
            textblock1.Foreground = Brushes.White;
            this.RegisterName(textblock1.Name, textblock1);
            stackitem_main.Children.Add(textblock1);
            stack_main.Children.Add(stackitem_main);

            iNext_Top = CreateSpaceLine(iLeft, iTop);

            return iNext_Top;
        }
        /// <summary>
        /// Draws a 304-pixel separator as two 1-pixel lines, a near-black one and a dark grey one 2
        /// pixels lower, both added to stack_main after the row. It returns iTop unchanged, and
        /// every Create* helper passes that value back.
        /// </summary>
        private int CreateSpaceLine(int iLeft, int iTop = 0)
        {
            Line line1 = new Line();
            line1.Stroke = new SolidColorBrush(Color.FromArgb(255, 6, 6, 6));
            line1.StrokeThickness = 1;
            line1.X1 = iLeft;
            line1.Y1 = iTop;
            line1.X2 = iLeft + 304;
            line1.Y2 = iTop;
            stack_main.Children.Add(line1);

            Line line2 = new Line();
            line2.Stroke = new SolidColorBrush(Color.FromArgb(255, 44, 44, 44));
            line2.StrokeThickness = 1;
            line2.X1 = iLeft;
            line2.Y1 = iTop + 2;
            line2.X2 = iLeft + 304;
            line2.Y2 = iTop + 2;
            stack_main.Children.Add(line2);

            return iTop;
        }
        /// <summary>
        /// Closes the window when the left button is released over an image tagged "Close".
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image image = sender as Image;
            if (image.Tag as string == "Close")
            {
                this.Close();
            }
        }

        /// <summary>
        /// Shows the pressed image and stops the refresh timer; this is the only Stop call on
        /// DT_ShowCore in this class.
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image image = sender as Image;
            if (image.Tag as string == "Close")
            {
                ImageSource source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_down.png"));
                image.Source = source;
                DT_ShowCore.Stop();
            }

        }

        /// <summary>
        /// Enter and leave swap between the hover and default close images.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image image = sender as Image;
            if (image.Tag as string == "Close")
            {
                ImageSource source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_over.png"));
                image.Source = source;
            }
        }

        private void UIBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image image = sender as Image;
            if (image.Tag as string == "Close")
            {
                ImageSource source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Information\\close_default.png"));
                image.Source = source;
            }

        }

        /// <summary>
        /// DragMove moves the window while the left button stays down; it is called from a
        /// left-button-down handler because it needs that button to be pressed.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        /// <summary>
        /// Loads an image file from the application's base directory into img through
        /// CreateImageSource, closes the stream, then forces a full collection and waits for
        /// finalizers. Opening with FileShare.Read lets other readers open the file at the same
        /// time; a missing file throws from the FileStream constructor.
        /// </summary>
        void CreateBitmapFromFileStream(String sFile, Image img)
        {
            FileStream fs;
            String filePath = System.AppDomain.CurrentDomain.BaseDirectory;
            fs = new System.IO.FileStream(filePath + "\\" + sFile,
                   FileMode.Open, FileAccess.Read, FileShare.Read);
            img.Source = CreateImageSource(fs);
            fs.Close();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
        /// <summary>
        /// Decodes the stream completely (OnLoad caching) and freezes the result, so the caller may
        /// close the stream afterwards. It then converts the image to Pbgra32 and copies it into a
        /// WriteableBitmap, whose pixels are copied out and written back unchanged over the full
        /// rectangle.
        /// </summary>
        System.Windows.Media.Imaging.BitmapSource CreateImageSource(Stream stream)
        {
            System.Windows.Media.Imaging.BitmapImage image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            image.StreamSource = stream;
            image.EndInit();
            image.Freeze();

            System.Windows.Media.Imaging.BitmapSource source =
                new System.Windows.Media.Imaging.FormatConvertedBitmap(
                    image,
                    System.Windows.Media.PixelFormats.Pbgra32,
                    null,
                    0.0);
            //create a writable bitmap based on the BitmapSource given.
            System.Windows.Media.Imaging.WriteableBitmap bitmapWritable = new System.Windows.Media.Imaging.WriteableBitmap(source);
            //grab its pixels internally
            Int32 width = bitmapWritable.PixelWidth;
            Int32 height = bitmapWritable.PixelHeight;
            Int32[] pixels = new Int32[width * height];
            // Stride is bytes per row: Pbgra32 has 32 bits per pixel, so a 42-pixel-wide image has
            // a stride of 42 × 4 = 168, and the Int32 array holds one element per pixel.
            Int32 stride = bitmapWritable.PixelWidth * (bitmapWritable.Format.BitsPerPixel / 8);
            bitmapWritable.CopyPixels(pixels, stride, 0);
            bitmapWritable.WritePixels(new System.Windows.Int32Rect(0, 0, width, height), pixels, stride, 0);
            //close and return
            image = null;
            return bitmapWritable;
        }
        #endregion


    }
}
