/*
 * Builds a WPF window in which the user sets warning thresholds for board voltages, fan speeds and
 * temperatures, with most of the layout done in code. The constructor places the fixed widgets
 * first. It then adds one row per sensor, and adds an optional row only when the Mainboard object
 * returns a non-blank SystemInfor string for that sensor. Next it reads saved thresholds from
 * Warning.wr into two parallel arrays, flags in bPressStatus and numbers in WarningValue, and in a
 * second pass pushes them into the rows. Editing any row runs CheckSetValue and enables Apply,
 * which starts disabled.
 */
using CommandCenter.Class;
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Warning.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Warning : Window
    {      
        /// <summary>
        /// Board object passed to the constructor. It is queried for the CPU core and thread counts
        /// and, through SystemInfor, for which optional fan and temperature sensors exist. It must
        /// be assigned before those calls.
        /// </summary>
        Mainboard sMB = null;
        /// <summary>
        /// Built in the constructor on the PELRAVELComm.cfg path under
        /// MOTHERBOARD_VARIABLE.strWindir.
        /// </summary>
        Class_INI read_INI = null;
						// Image
        private Image tick_playsound = new Image();
        /// <summary>
        /// Check image for the select-all option. It is wired to the same UIBtn mouse handlers as
        /// the close image and the sound check image.
        /// </summary>
        private Image tick_showall = new Image();
		//
        private DispatcherTimer DT_Save = new DispatcherTimer();
        /// <summary>
        /// Per-item flags read from Warning.wr. Index 1 to 4 are the 3V, 5V, 12V and Vcore rows,
        /// and 5 to 14 are CPU fan 1 and 2 and system fans 1 to 8. Index 16 to 28 are the thirteen
        /// temperature rows, from CPU, CPU2, SYS and NB to SYS2 through SYS10. Each temperature
        /// row's unit flag sits 13 places higher, at 29 to 41, where true means the Celsius value
        /// is used. Index 46 holds the alert-sound state.
        /// </summary>
        private bool[] bPressStatus = new bool[48];
        /// <summary>
        /// Threshold numbers parallel to bPressStatus, where -1 means nothing was read. Voltage row
        /// f (1 to 4) uses 2(f-1) for low and 2f-1 for high, so 5V uses 2 and 3. Fan flag n uses
        /// n+3, so 5 maps to 8. Temperature flag t uses 19+2(t-16) for Celsius and the next slot
        /// for Fahrenheit, so flag 23 maps to 33 and 34. Index 45 is the sound setting.
        /// </summary>
        private double[] WarningValue = new double[48];
        private bool bClickApply = false;
		//
        ApplyBtn Btn_Default = null;
        /// <summary>
        /// Apply starts disabled in the constructor. Every row's edit callback re-enables it.
        /// </summary>
        ApplyBtn Btn_Apply = null;
        ApplyBtn Btn_Save = null;
        ApplyBtn Btn_Load = null;
		//
        StackPanel stack_main = new StackPanel();
        /// <summary>
        /// Voltage rows. AddWarnHighControl takes both a low key and a high key.
        /// </summary>
        AddWarnHighControl scroll_3V = null;
        AddWarnHighControl scroll_5V = null;
        AddWarnHighControl scroll_12V = null;
        AddWarnHighControl scroll_Vcore = null;
        /// <summary>
        /// Fan rows, which take a single key. Every fan row except CPU fan 1 is created only when
        /// its sensor is reported, and otherwise the field stays null.
        /// </summary>
        AddWarnLowControl scroll_cpufan1 = null;
        AddWarnLowControl scroll_cpufan2 = null;
        AddWarnLowControl scroll_sysfan1 = null;
        AddWarnLowControl scroll_sysfan2 = null;
        AddWarnLowControl scroll_sysfan3 = null;
        AddWarnLowControl scroll_sysfan4 = null;
        AddWarnLowControl scroll_sysfan5 = null;
        AddWarnLowControl scroll_sysfan6 = null;
        AddWarnLowControl scroll_sysfan7 = null;
        AddWarnLowControl scroll_sysfan8 = null;
        /// <summary>
        /// Temperature rows. Their Set_key takes the value and a flag telling whether it is the
        /// Celsius or the Fahrenheit figure. CPU and SYS temperature are always created. The rest
        /// exist only when reported.
        /// </summary>
        AddWarnTempControl scroll_cputemp = null;
        AddWarnTempControl scroll_cputemp2 = null;
        AddWarnTempControl scroll_systemp = null;
        AddWarnTempControl scroll_nbtemp = null;
        AddWarnTempControl scroll_systemp2 = null;
        AddWarnTempControl scroll_systemp3 = null;
        AddWarnTempControl scroll_systemp4 = null;
        AddWarnTempControl scroll_systemp5 = null;
        AddWarnTempControl scroll_systemp6 = null;
        AddWarnTempControl scroll_systemp7 = null;
        AddWarnTempControl scroll_systemp8 = null;
        AddWarnTempControl scroll_systemp9 = null;
        AddWarnTempControl scroll_systemp10 = null;

		//
		int CoreNo = 0;
		/// <summary>
		/// Filled together with CoreNo by reference through getCPUCoreAndThreadNumber in the
		/// constructor.
		/// </summary>
		int ThreadNo = 0;

        #region - Constructors -
        /// <summary>
        /// Does all setup in one pass: builds the fixed widgets, adds the sensor rows in a fixed
        /// order, and then loads Warning.wr. The rows must exist before the file is read, because
        /// the second reading pass calls methods on them directly.
        /// </summary>
        public Set_Warning(Mainboard _MB)
        {                
            // Must come first. The named XAML elements such as Image_bg, Image_Icon, Image_close
            // and grid_main are assigned by InitializeComponent and are null before it runs.
            InitializeComponent();
            // Only registers the Loaded and SourceInitialized handlers here. They run later, once
            // the window is shown.
            this.Loaded += new RoutedEventHandler(window1Loaded);
            this.SourceInitialized += new EventHandler(MainWindow_SourceInitialized);
            // Kept in a field because the sensor checks further down, and the core and thread
            // query, all go through this object.
            sMB = _MB;
            // Gives the window its own WPF name scope, so names registered on it resolve within
            // this window.
            NameScope.SetNameScope(this, new NameScope());
            // The path is built by plain concatenation, so strWindir must end with a directory
            // separator for the result to be valid.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELComm.cfg");                
            sPath = this.FindResource("Image_Path") as string;

			// 
			for (int i = 0; i < 48; i++)
            {
                // Clears all 48 flags and sets every threshold to the -1 sentinel. The reading
                // code only replaces values greater than -1, so a slot still holding -1 later
                // means nothing usable was read for it.
                bPressStatus[i] = false;
                WarningValue[i] = -1;
            }
            // 初始化[bPressStatus]
            bPressStatus[29] = true;
            // Together with index 29 above, this sets the unit flags 29 to 41 to true, so every
            // temperature row defaults to Celsius. A Fahrenheit line read from Warning.wr clears
            // the matching flag.
            bPressStatus[30] = true;
            bPressStatus[31] = true;
            bPressStatus[32] = true;
            bPressStatus[33] = true;
            bPressStatus[34] = true;
            bPressStatus[35] = true;
            bPressStatus[36] = true;
            bPressStatus[37] = true;
            bPressStatus[38] = true;
            bPressStatus[39] = true;
            bPressStatus[40] = true;
            bPressStatus[41] = true;

			// 
			sMB.getCPUCoreAndThreadNumber(ref CoreNo, ref ThreadNo);

            #region - set main_bg image -
            // Background picture at a fixed 344 by 649 size. Every widget below is positioned
            // relative to this area by margins.
            this.Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\bg.png"));
            this.Image_bg.Width = 344;
            this.Image_bg.Height = 649;
            // The background, the icon and the title label all send left-button presses to
            // main_MouseLeftButtonDown.
            this.Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            // Every widget in this constructor goes into row 0, column 0 of the grid. Their
            // relative positions come only from their Margin values.
            Grid.SetRow(this.Image_bg, 0);
            Grid.SetColumn(this.Image_bg, 0);
            #endregion

            #region - set image_Icon -
            // Warning icon in the top-left corner, 36 by 36.
            this.Image_Icon.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\Warning.png"));
            this.Image_Icon.Width = 36;
            this.Image_Icon.Height = 36;
            // Negative left and top margins pull the icon from the middle of the shared cell
            // toward the upper-left corner.
            this.Image_Icon.Margin = new Thickness(-302, -611, 0, 0);
            this.Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Grid.SetRow(this.Image_Icon, 0);
            Grid.SetColumn(this.Image_Icon, 0);
            #endregion

            #region - set Content -
            // Window title label, created here and added to grid_main, unlike the XAML images
            // above, which already exist.
            Label ContentTitle = new Label();
            ContentTitle.Width = 150;
            ContentTitle.Height = 40;
            ContentTitle.FontSize = 18;
            ContentTitle.Margin = new Thickness(-116, -604, 0, 0);
            ContentTitle.FontFamily = new FontFamily("Calibri");
            ContentTitle.FontWeight = FontWeights.Bold;
            // Title text comes from the m_Warning resource. FindResource throws if that key is
            // missing, and the "as string" cast gives null if the resource is not a string.
            ContentTitle.Content = this.FindResource("m_Warning") as string;
            ContentTitle.Foreground = System.Windows.Media.Brushes.White;
            ContentTitle.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            this.grid_main.Children.Add(ContentTitle);
            Grid.SetRow(ContentTitle, 0);
            Grid.SetColumn(ContentTitle, 0);
            #endregion

            #region - exit image -
            // Close button image, 25 by 25, placed at the top-right by a large positive left
            // margin.
            this.Image_close.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Information\close_default.png"));
            this.Image_close.Width = 25;
            this.Image_close.Height = 25;
            // The same four UIBtn handlers serve this image and both tick images, and the Tag
            // values ("Close", "tick_playsound", "tick_showall") are what differ among them.
            this.Image_close.Tag = "Close";
            this.Image_close.Margin = new Thickness(308, -614, 0, 0);
            Grid.SetRow(this.Image_close, 0);
            Grid.SetColumn(this.Image_close, 0);
            // Hover, press and release are all wired, so the shared handlers receive enter, leave,
            // down and up events for this image.
            this.Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            this.Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            this.Image_close.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            this.Image_close.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            #endregion

            #region - Default image -
            // The four text buttons are each 78 by 20 and sit on one row at top -560. They differ
            // only in left margin: -235, -71, 93 and 257.
            this.Btn_Default = new ApplyBtn("Default", 78);
            this.Btn_Default.Width = 78;
            this.Btn_Default.Height = 20;
            this.Btn_Default.Margin = new Thickness(-235, -0560, 0, 0);
            this.grid_main.Children.Add(this.Btn_Default);
            Grid.SetRow(this.Btn_Default, 0);
            Grid.SetColumn(this.Btn_Default, 0);
            // Default, Apply, Save and Load all raise UIBtnLabel_MouseUp on release, so that one
            // handler serves all four buttons.
            this.Btn_Default.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            #endregion

            #region - Apply image -
            // The Apply button.
            this.Btn_Apply = new ApplyBtn("Apply", 78);
            this.Btn_Apply.Width = 78;
            this.Btn_Apply.Height = 20;
            this.Btn_Apply.Margin = new Thickness(-71, -0560, 0, 0);
            this.grid_main.Children.Add(this.Btn_Apply);
            Grid.SetRow(this.Btn_Apply, 0);
            Grid.SetColumn(this.Btn_Apply, 0);
            this.Btn_Apply.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            // Starts disabled so it cannot be pressed before anything changes. The
            // CustomEditDataContextCallback of each row enables it.
            this.Btn_Apply.SetDisable(true);
            #endregion

            #region - Save image -
            // Save sets its grid row and column before being added to the grid. Attached grid
            // properties take effect either way.
            this.Btn_Save = new ApplyBtn("Save", 78);
            this.Btn_Save.Width = 78;
            this.Btn_Save.Height = 20;
            this.Btn_Save.Margin = new Thickness(93, -0560, 0, 0);
            Grid.SetRow(this.Btn_Save, 0);
            Grid.SetColumn(this.Btn_Save, 0);
            this.grid_main.Children.Add(this.Btn_Save);
            this.Btn_Save.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            #endregion

            #region - Load image -
            // Load is the rightmost of the four buttons.
            this.Btn_Load = new ApplyBtn("Load", 78);
            this.Btn_Load.Width = 78;
            this.Btn_Load.Height = 20;
            this.Btn_Load.Margin = new Thickness(257, -0560, 0, 0);
            Grid.SetRow(this.Btn_Load, 0);
            Grid.SetColumn(this.Btn_Load, 0);
            this.grid_main.Children.Add(this.Btn_Load);
            this.Btn_Load.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            #endregion

            #region - tick_playsound image -
            // Starts with the tick_default picture. A Play_Sound line in Warning.wr passes this
            // image to SetUIBtnStatus to change its state.
            this.tick_playsound.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
            this.tick_playsound.Width = 21;
            this.tick_playsound.Height = 21;
            // The Tag names this check image for the shared UIBtn handlers wired just below.
            this.tick_playsound.Tag = "tick_playsound";
            this.tick_playsound.Margin = new Thickness(-4, -511, 0, 0);
            Grid.SetRow(this.tick_playsound, 0);
            Grid.SetColumn(this.tick_playsound, 0);
            this.grid_main.Children.Add(this.tick_playsound);
            this.tick_playsound.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            this.tick_playsound.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            this.tick_playsound.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            this.tick_playsound.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            // Caption beside the sound check image. Its text is a literal, while the select-all
            // caption below comes from the m_Select resource.
            TextBlock play_sound = new TextBlock();
            play_sound.Width = 100;
            play_sound.Height = 21;
            play_sound.Text = "Alert Sound";
            play_sound.FontFamily = new FontFamily("Calibri");
            play_sound.FontSize = 15;
            play_sound.FontWeight = FontWeights.Bold;
            // Colour comes from the Label_content_color resource, cast to SolidColorBrush. The
            // cast gives null if the resource is some other brush type.
            play_sound.Foreground = this.FindResource("Label_content_color") as System.Windows.Media.SolidColorBrush;
            play_sound.Margin = new Thickness(132, -510, 0, 0);
            Grid.SetRow(play_sound, 0);
            Grid.SetColumn(play_sound, 0);
            this.grid_main.Children.Add(play_sound);
            #endregion

            #region - tick_showall image -
            // Select-all check image, placed at the same top offset (-511) as the sound check
            // image but further left.
            this.tick_showall.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
            this.tick_showall.Width = 21;
            this.tick_showall.Height = 21;
            this.tick_showall.Tag = "tick_showall";
            this.tick_showall.Margin = new Thickness(-293, -511, 0, 0);
            Grid.SetRow(this.tick_showall, 0);
            Grid.SetColumn(this.tick_showall, 0);
            this.grid_main.Children.Add(this.tick_showall);
            this.tick_showall.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            this.tick_showall.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            this.tick_showall.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            this.tick_showall.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            TextBlock select_all = new TextBlock();
            select_all.Width = 100;
            select_all.Height = 21;
            // Caption text comes from the m_Select resource.
            select_all.Text = this.FindResource("m_Select") as string;
            select_all.FontFamily = new FontFamily("Calibri");
            // Uses 14 when MOTHERBOARD_VARIABLE.bSmallSelectAll is set, and 15 otherwise.
            select_all.FontSize = MOTHERBOARD_VARIABLE.bSmallSelectAll == true ? 14 : 15;
            select_all.FontWeight = FontWeights.Bold;
            select_all.Foreground = this.FindResource("Label_content_color") as System.Windows.Media.SolidColorBrush;
            select_all.Margin = new Thickness(-153, -510, 0, 0);
            Grid.SetRow(select_all, 0);
            Grid.SetColumn(select_all, 0);
            this.grid_main.Children.Add(select_all);
            #endregion
			
            // Rows are added to stack_main in call order, so this sequence fixes the order shown
            // on screen. The voltage rows and CPU fan 1 are created unconditionally.
            CreateHighItem(this.stack_main, "tick_3v", WarningItem._3V, ref scroll_3V, 0);
            // Every row gets this callback returning null. No row supplies its own data context
            // here.
            scroll_3V.CustomDataContextCallback = () =>
            {
                return null;
            };
            // Runs when the row's value is edited. It checks the values first and then enables
            // Apply, and the same pattern repeats for every row below.
            scroll_3V.CustomEditDataContextCallback = () =>
            {
                // Validates the entered values before Apply becomes available.
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };

			// 5V row.
			CreateHighItem(this.stack_main, "tick_5v", WarningItem._5V, ref scroll_5V, 54);
            scroll_5V.CustomDataContextCallback = () =>
            {
                return null;
            };
            scroll_5V.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };

			// 12V row.
			CreateHighItem(this.stack_main, "tick_12v", WarningItem._12V, ref scroll_12V, 54);
            scroll_12V.CustomDataContextCallback = () =>
            {
                return null;
            };
            scroll_12V.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };

			// Vcore row, the last of the four voltage rows. All four take both a low and a high
			// threshold.
			CreateHighItem(this.stack_main, "tick_vcore", WarningItem.Vcore, ref scroll_Vcore, 54);
            scroll_Vcore.CustomDataContextCallback = () =>
            {
                return null;
            };
            scroll_Vcore.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };

			// CPU fan 1 row, created for every board. The fan rows that follow depend on sensor
			// reports.
			CreateLowItem(this.stack_main, "tick_cpufan", WarningItem.CPUFan, ref scroll_cpufan1, 54);
            scroll_cpufan1.CustomDataContextCallback = () =>
            {                         
                return null;
            };
            scroll_cpufan1.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };
			
			// if CPU Fan 2
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.CPUFAN2, 0)) == false)
            {
                // Created only if SystemInfor returns a non-blank string for CPUFAN2. Otherwise
                // scroll_cpufan2 stays null.
                CreateLowItem(this.stack_main, "tick_cpufan2", WarningItem.CPUFan2, ref scroll_cpufan2, 30);
                scroll_cpufan2.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_cpufan2.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 1
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN, 0)) == false)
            {
                // System fan 1 is checked through the SYSTEMFAN entry, with no number. Fans 2 to 8
                // use the numbered entries.
                CreateLowItem(this.stack_main, "tick_sys1", WarningItem.SysFan1, ref scroll_sysfan1, 30);
                scroll_sysfan1.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan1.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 2
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN2, 0)) == false)
            {
                // System fan 2, conditional on the SYSTEMFAN2 report.
                CreateLowItem(this.stack_main, "tick_sys2", WarningItem.SysFan2, ref scroll_sysfan2, 30);
                scroll_sysfan2.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan2.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }

			// if SYS Fan 3
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN3, 0)) == false)
            {
                // System fan 3, conditional on the SYSTEMFAN3 report.
                CreateLowItem(this.stack_main, "tick_sys3", WarningItem.SysFan3, ref scroll_sysfan3, 30);
                scroll_sysfan3.CustomDataContextCallback = () =>
                {
                    return null;

                };
                scroll_sysfan3.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 4
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN4, 0)) == false)
            {
                // System fan 4, conditional on the SYSTEMFAN4 report.
                CreateLowItem(this.stack_main, "tick_sys4", WarningItem.SysFan4, ref scroll_sysfan4, 30);
                scroll_sysfan4.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan4.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 5
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN5, 0)) == false)
            {
                // System fan 5, conditional on the SYSTEMFAN5 report.
                CreateLowItem(this.stack_main, "tick_sys5", WarningItem.SysFan5, ref scroll_sysfan5, 30);
                scroll_sysfan5.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan5.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 6
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN6, 0)) == false)
            {
                // System fan 6, conditional on the SYSTEMFAN6 report.
                CreateLowItem(this.stack_main, "tick_sys6", WarningItem.SysFan6, ref scroll_sysfan6, 30);
                scroll_sysfan6.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan6.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 7
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN7, 0)) == false)
            {
                // System fan 7, conditional on the SYSTEMFAN7 report.
                CreateLowItem(this.stack_main, "tick_sys7", WarningItem.SysFan7, ref scroll_sysfan7, 30);
                scroll_sysfan7.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan7.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYS Fan 8
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.SYSTEMFAN8, 0)) == false)
            {
                // System fan 8 is the last fan row. Any fan that is not reported leaves its field
                // null.
                CreateLowItem(this.stack_main, "tick_sys8", WarningItem.SysFan8, ref scroll_sysfan8, 30);
                scroll_sysfan8.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_sysfan8.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// CPU temperature row, created for every board like the SYS temperature row further
			// down. It comes before the conditional temperature rows in the stack.
			CreateTempItem(this.stack_main, "tick_cputem", WarningItem.CPUTemp, ref scroll_cputemp, 30);
            scroll_cputemp.CustomDataContextCallback = () =>
            {
                return null;
            };
            scroll_cputemp.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };

			// if CPU Temp 2
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.CPU2TEMP, 0)) == false)
            {
                // Second CPU temperature row, shown only when CPU2TEMP is reported.
                CreateTempItem(this.stack_main, "tick_cputem2", WarningItem.CPUTemp2, ref scroll_cputemp2, 30);
                scroll_cputemp2.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_cputemp2.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// System temperature row, created unconditionally.
			CreateTempItem(this.stack_main, "tick_system", WarningItem.SYSTemp, ref scroll_systemp, 30);
            scroll_systemp.CustomDataContextCallback = () =>
            {
                return null;
            };
            scroll_systemp.CustomEditDataContextCallback = () =>
            {
                CheckSetValue();
                Btn_Apply.SetDisable(false);
                return null;
            };
			
			// if NB Temp
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.NORTHBRIDGETEMP, 0)) == false)
            {
                // Shown only when NORTHBRIDGETEMP is reported.
                CreateTempItem(this.stack_main, "tick_nbtem", WarningItem.NBTemp, ref scroll_nbtemp, 30);
                scroll_nbtemp.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_nbtemp.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 2
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.EXTERNALTEMP, 0)) == false)
            {
                // SYSTemp2 depends on the EXTERNALTEMP sensor entry rather than on a numbered
                // entry.
                CreateTempItem(this.stack_main, "tick_system2", WarningItem.SYSTemp2, ref scroll_systemp2, 30);
                scroll_systemp2.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp2.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 3
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM3, 0)) == false)
            {
                // SYSTemp3 to SYSTemp8 depend on the TSENM3 to TSENM8 entries in turn.
                CreateTempItem(this.stack_main, "tick_system3", WarningItem.SYSTemp3, ref scroll_systemp3, 30);
                scroll_systemp3.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp3.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 4
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM4, 0)) == false)
            {
                CreateTempItem(this.stack_main, "tick_system4", WarningItem.SYSTemp4, ref scroll_systemp4, 30);
                scroll_systemp4.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp4.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 5
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM5, 0)) == false)
            {
                CreateTempItem(this.stack_main, "tick_system5", WarningItem.SYSTemp5, ref scroll_systemp5, 30);
                scroll_systemp5.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp5.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 6
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM6, 0)) == false)
            {

                CreateTempItem(this.stack_main, "tick_system6", WarningItem.SYSTemp6, ref scroll_systemp6, 30);
                scroll_systemp6.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp6.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 7
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM7, 0)) == false)
            {
                CreateTempItem(this.stack_main, "tick_system7", WarningItem.SYSTemp7, ref scroll_systemp7, 30);
                scroll_systemp7.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp7.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 8
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSENM8, 0)) == false)
            {
                CreateTempItem(this.stack_main, "tick_system8", WarningItem.SYSTemp8, ref scroll_systemp8, 30);
                scroll_systemp8.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp8.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 9
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSEN19, 0)) == false)
            {
                // SYSTemp9 and SYSTemp10 depend on the TSEN19 and TSEN20 entries.
                CreateTempItem(this.stack_main, "tick_system9", WarningItem.SYSTemp9, ref scroll_systemp9, 30);
                scroll_systemp9.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp9.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };
            }
			
			// if SYSTemp 10
            if (string.IsNullOrWhiteSpace(sMB.SystemInfor((int)enumSystemInfor.TSEN20, 0)) == false)
            {
                CreateTempItem(this.stack_main, "tick_system10", WarningItem.SYSTemp10, ref scroll_systemp10, 30);
                scroll_systemp10.CustomDataContextCallback = () =>
                {
                    return null;
                };
                scroll_systemp10.CustomEditDataContextCallback = () =>
                {
                    CheckSetValue();
                    Btn_Apply.SetDisable(false);
                    return null;
                };

            }

            // Adds a spacer after the last sensor row.
            CreateSpaceLine(0, 30);

            #region - Read Warning Value -    
            // Any exception from here on is absorbed by the empty catch at the end. A bad file
            // therefore leaves the rows as built, with no message shown.
            try
            {
                // With no Warning.wr present, none of the loading runs, and every row keeps its
                // default, unticked state.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Warning.wr") == true)
                {
                    // This File.Open overload opens for read and write with no sharing, so the
                    // open throws if another process holds the file. The catch then swallows that
                    // error.
                    FileStream aFile = File.Open(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\Warning.wr", System.IO.FileMode.Open);
                    string line = "", strInfo = "", strInfo1 = "";
                    // Decodes with Encoding.Default, the system's default code page.
                    StreamReader sr = new StreamReader(aFile, System.Text.Encoding.Default);

                    // The finally block closes the reader and the stream even when parsing throws
                    // partway through the file.
                    try
                    {
                    // Reads one line at a time. An empty file ends the loop at once and sets no
                    // flags.
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Pumps pending window messages for every line, so the UI thread keeps
                        // handling input while the file is read.
                        System.Windows.Forms.Application.DoEvents();
                        // Matching uses Contains against each key's Description text, and the
                        // first matching branch wins. The order of these tests therefore matters
                        // wherever one key's text appears inside another line. Lines matching no
                        // key are ignored.
                        if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_3V)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_3V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            // Accepts only values greater than the -1 sentinel, so 0 is stored and
                            // ticks the row, while -1 or -5 leave the slot untouched. Parsing uses
                            // the current culture's number format.
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                // The low and high 3V lines both set flag 1. A file with only a
                                // high value still ticks the row, and the low slot stays -1.
                                this.bPressStatus[1] = true;
                                this.WarningValue[0] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_3V)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_3V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[1] = true;
                                this.WarningValue[1] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_5V)))
                        {
                            // 5V low goes to WarningValue[2] and high to [3], both under flag 2.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_5V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[2] = true;
                                this.WarningValue[2] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_5V)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_5V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[2] = true;
                                this.WarningValue[3] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_12V)))
                        {
                            // 12V uses value slots 4 and 5 under flag 3.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_12V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[3] = true;
                                this.WarningValue[4] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_12V)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_12V));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[3] = true;
                                this.WarningValue[5] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.L_VCore)))
                        {
                            // Vcore uses value slots 6 and 7 under flag 4, the last voltage pair.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.L_VCore));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[4] = true;
                                this.WarningValue[6] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.H_VCore)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.H_VCore));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[4] = true;
                                this.WarningValue[7] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if ((line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan))) && (!line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2))))
                        {
                            // The condition above this branch skips lines containing the CPU_Fan2
                            // text. Such a line falls through to the next branch instead of being
                            // taken as the first fan's value.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[5] = true;
                                this.WarningValue[8] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2)))
                        {
                            // CPU fan 2 goes to flag 6 and value 9, keeping the fan rule that the
                            // value index is the flag plus 3.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Fan2));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[6] = true;
                                this.WarningValue[9] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys1)))
                        {
                            // System fans 1 to 8 follow in order: flags 7 to 14 and values 10 to
                            // 17.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys1));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[7] = true;
                                this.WarningValue[10] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys2)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys2));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[8] = true;
                                this.WarningValue[11] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys3)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys3));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[9] = true;
                                this.WarningValue[12] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys4)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys4));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[10] = true;
                                this.WarningValue[13] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys5)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys5));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[11] = true;
                                this.WarningValue[14] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys6)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys6));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[12] = true;
                                this.WarningValue[15] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys7)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys7));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[13] = true;
                                this.WarningValue[16] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Sys8)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Sys8));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[14] = true;
                                this.WarningValue[17] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.WFlow)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.WFlow));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[15] = true;
                                this.WarningValue[18] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_C)))
                        {
                            // A Celsius line sets both the row flag 16 and the unit flag 29. Its
                            // number goes to the Celsius slot, 19.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[16] = true;
                                this.bPressStatus[29] = true;
                                this.WarningValue[19] = Convert.ToDouble(strInfo1);
                            }
                        }

                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_F)))
                        {                    
                            // A Fahrenheit line sets the same row flag but clears unit flag 29,
                            // and stores its number in the next slot, 20. If a file has both
                            // lines, the one read later decides the unit.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[16] = true;
                                this.bPressStatus[29] = false;
                                this.WarningValue[20] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_C)))
                        {                 
                            // CPU2 uses row flag 17, unit flag 30 and value slots 21 and 22,
                            // following the same C and F pairing.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[17] = true;
                                this.bPressStatus[30] = true;
                                this.WarningValue[21] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.CPU2_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[17] = true;
                                this.bPressStatus[30] = false;
                                this.WarningValue[22] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_C)))
                        {          
                            // SYS temperature uses row flag 18, unit flag 31 and value slots 23
                            // and 24.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[18] = true;
                                this.bPressStatus[31] = true;
                                this.WarningValue[23] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[18] = true;
                                this.bPressStatus[31] = false;
                                this.WarningValue[24] = Convert.ToDouble(strInfo1);
                            }

                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_C)))
                        {
                            // NB temperature uses row flag 19, unit flag 32 and value slots 25 and
                            // 26.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[19] = true;
                                this.bPressStatus[32] = true;
                                this.WarningValue[25] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.NB_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[19] = true;
                                this.bPressStatus[32] = false;
                                this.WarningValue[26] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_C)))
                        {
                            // SYS2 to SYS10 continue the pattern: row flags 20 to 28, unit flags
                            // 33 to 41, and value pairs 27 and 28 up to 43 and 44.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[20] = true;
                                this.bPressStatus[33] = true;
                                this.WarningValue[27] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS2_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[20] = true;
                                this.bPressStatus[33] = false;
                                this.WarningValue[28] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[21] = true;
                                this.bPressStatus[34] = true;
                                this.WarningValue[29] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS3_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[21] = true;
                                this.bPressStatus[34] = false;
                                this.WarningValue[30] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[22] = true;
                                this.bPressStatus[35] = true;
                                this.WarningValue[31] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS4_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[22] = true;
                                this.bPressStatus[35] = false;
                                this.WarningValue[32] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[23] = true;
                                this.bPressStatus[36] = true;
                                this.WarningValue[33] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS5_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[23] = true;
                                this.bPressStatus[36] = false;
                                this.WarningValue[34] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[24] = true;
                                this.bPressStatus[37] = true;
                                this.WarningValue[35] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS6_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[24] = true;
                                this.bPressStatus[37] = false;
                                this.WarningValue[36] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[25] = true;
                                this.bPressStatus[38] = true;
                                this.WarningValue[37] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS7_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[25] = true;
                                this.bPressStatus[38] = false;
                                this.WarningValue[38] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[26] = true;
                                this.bPressStatus[39] = true;
                                this.WarningValue[39] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS8_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[26] = true;
                                this.bPressStatus[39] = false;
                                this.WarningValue[40] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[27] = true;
                                this.bPressStatus[40] = true;
                                this.WarningValue[41] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS9_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[27] = true;
                                this.bPressStatus[40] = false;
                                this.WarningValue[42] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_C)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_C));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[28] = true;
                                this.bPressStatus[41] = true;
                                this.WarningValue[43] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_F)))
                        {
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.SYS10_Temp_F));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(-1) > 0)
                            {
                                this.bPressStatus[28] = true;
                                this.bPressStatus[41] = false;
                                this.WarningValue[44] = Convert.ToDouble(strInfo1);
                            }
                        }
                        else if (line.Contains(WarningyAttribute.GetEnumDescription(WarningTextItem.Play_Sound)))
                        {
                            // The sound setting is tested for equality with 1 rather than for
                            // being greater than -1. Any other number, such as 0 or 2, turns the
                            // sound off, and non-numeric text throws.
                            strInfo = string.Format("{0:s} = ", WarningyAttribute.GetEnumDescription(WarningTextItem.Play_Sound));
                            strInfo1 = line.Replace(strInfo, "").Trim();
                            if (Convert.ToDouble(strInfo1).CompareTo(1) == 0)
                            {
                                this.bPressStatus[46] = true;
                                // On the check image, SetUIBtnStatus takes 2 and 2 for the on
                                // state, while the off branch below passes 2 and 0.
                                SetUIBtnStatus(tick_playsound, 2, 2);
                                this.WarningValue[45] = 1;
                            }
                            else
                            {
                                    // The off branch also records 0 in WarningValue[45], so after
                                    // this line the slot is never left at -1.
                                    this.bPressStatus[46] = false;
                                    SetUIBtnStatus(tick_playsound, 2, 0);
                                    this.WarningValue[45] = 0;
                            }
                        }
                    }
                    }
                    finally
                    {
                        // Closes the reader and then the underlying stream, releasing the file
                        // lock taken by File.Open.
                        sr.Close();
                        aFile.Close();
                    }

                    // Second pass, run only after the whole file is read: each ticked flag ticks
                    // its row and pushes any stored value other than the -1 sentinel. Values are
                    // turned back into text with Convert.ToString.
                    if (bPressStatus[1] == true)
                    {
                        // Ticks the 3V row before filling in its keys.
                        scroll_3V.Set_tick_click(true);
                        // The low and high keys are filled independently, so a file giving only
                        // one of them sets just that key.
                        if (WarningValue[0] > -1) scroll_3V.Set_low_key(Convert.ToString(WarningValue[0]));
                        if (WarningValue[1] > -1) scroll_3V.Set_high_key(Convert.ToString(WarningValue[1]));
                    }
                    // 5V row, from value slots 2 and 3.
                    if (bPressStatus[2] == true)
                    {
                        scroll_5V.Set_tick_click(true);
                        if (WarningValue[2] > -1) scroll_5V.Set_low_key(Convert.ToString(WarningValue[2]));
                        if (WarningValue[3] > -1) scroll_5V.Set_high_key(Convert.ToString(WarningValue[3]));
                    }
                    // 12V row, from value slots 4 and 5.
                    if (bPressStatus[3] == true)
                    {
                        scroll_12V.Set_tick_click(true);
                        if (WarningValue[4] > -1) scroll_12V.Set_low_key(Convert.ToString(WarningValue[4]));
                        if (WarningValue[5] > -1) scroll_12V.Set_high_key(Convert.ToString(WarningValue[5]));
                    }
                    // Vcore row, from value slots 6 and 7.
                    if (bPressStatus[4] == true)
                    {
                        scroll_Vcore.Set_tick_click(true);
                        if (WarningValue[6] > -1) scroll_Vcore.Set_low_key(Convert.ToString(WarningValue[6]));
                        if (WarningValue[7] > -1) scroll_Vcore.Set_high_key(Convert.ToString(WarningValue[7]));
                    }
                    // Fan rows take one key each, drawn from slot flag plus 3.
                    if (bPressStatus[5] == true)
                    {
                        scroll_cpufan1.Set_tick_click(true);
                        if (WarningValue[8] > -1) scroll_cpufan1.Set_key(Convert.ToString(WarningValue[8]));
                    }
                    // CPU fan 2 row, from slot 9.
                    if (bPressStatus[6] == true)
                    {
                        scroll_cpufan2.Set_tick_click(true);
                        if (WarningValue[9] > -1) scroll_cpufan2.Set_key(Convert.ToString(WarningValue[9]));
                    }
                    // System fan rows 1 to 8 follow, from slots 10 to 17.
                    if (bPressStatus[7] == true)
                    {
                        scroll_sysfan1.Set_tick_click(true);
                        if (WarningValue[10] > -1) scroll_sysfan1.Set_key(Convert.ToString(WarningValue[10]));
                    }
                    if (bPressStatus[8] == true)
                    {
                        scroll_sysfan2.Set_tick_click(true);
                        if (WarningValue[11] > -1) scroll_sysfan2.Set_key(Convert.ToString(WarningValue[11]));
                    }
                    if (bPressStatus[9] == true)
                    {
                        scroll_sysfan3.Set_tick_click(true);
                        if (WarningValue[12] > -1) scroll_sysfan3.Set_key(Convert.ToString(WarningValue[12]));
                    }
                    if (bPressStatus[10] == true)
                    {
                        scroll_sysfan4.Set_tick_click(true);
                        if (WarningValue[13] > -1) scroll_sysfan4.Set_key(Convert.ToString(WarningValue[13]));
                    }
                    if (bPressStatus[11] == true)
                    {
                        scroll_sysfan5.Set_tick_click(true);
                        if (WarningValue[14] > -1) scroll_sysfan5.Set_key(Convert.ToString(WarningValue[14]));
                    }
                    if (bPressStatus[12] == true)
                    {
                        scroll_sysfan6.Set_tick_click(true);
                        if (WarningValue[15] > -1) scroll_sysfan6.Set_key(Convert.ToString(WarningValue[15]));
                    }
                    if (bPressStatus[13] == true)
                    {
                        scroll_sysfan7.Set_tick_click(true);
                        if (WarningValue[16] > -1) scroll_sysfan7.Set_key(Convert.ToString(WarningValue[16]));
                    }
                    if (bPressStatus[14] == true)
                    {
                        scroll_sysfan8.Set_tick_click(true);
                        if (WarningValue[17] > -1) scroll_sysfan8.Set_key(Convert.ToString(WarningValue[17]));
                    }
                    // The temperature rows come next. After ticking a row, its unit flag picks
                    // which of the two stored numbers to push.
                    if (bPressStatus[16] == true)
                    {
                        scroll_cputemp.Set_tick_click(true);
                        // Unit flag 29 true means the Celsius slot 19 is used. Otherwise the
                        // Fahrenheit slot 20 is used.
                        if (bPressStatus[29] == true)
                        {
                            // The second argument tells the row whether the number is Celsius
                            // (true) or Fahrenheit (false).
                            if (WarningValue[19] > -1) scroll_cputemp.Set_key(Convert.ToString(WarningValue[19]), true);
                        }
                        else
                        {
                            if (WarningValue[20] > -1) scroll_cputemp.Set_key(Convert.ToString(WarningValue[20]), false);
                        }
                    }
                    // CPU2 row, with unit flag 30 and slots 21 and 22.
                    if (bPressStatus[17] == true)
                    {
                        scroll_cputemp2.Set_tick_click(true);
                        if (bPressStatus[30] == true)
                        {
                            if (WarningValue[21] > -1) scroll_cputemp2.Set_key(Convert.ToString(WarningValue[21]), true);
                        }
                        else
                        {
                            if (WarningValue[22] > -1) scroll_cputemp2.Set_key(Convert.ToString(WarningValue[22]), false);
                        }
                    }
                    // SYS row, with unit flag 31 and slots 23 and 24.
                    if (bPressStatus[18] == true)
                    {
                        scroll_systemp.Set_tick_click(true);
                        if (bPressStatus[31] == true)
                        {
                            if (WarningValue[23] > -1) scroll_systemp.Set_key(Convert.ToString(WarningValue[23]), true);
                        }
                        else
                        {
                            if (WarningValue[24] > -1) scroll_systemp.Set_key(Convert.ToString(WarningValue[24]), false);
                        }
                    }
                    // NB row, with unit flag 32 and slots 25 and 26.
                    if (bPressStatus[19] == true)
                    {
                        scroll_nbtemp.Set_tick_click(true);
                        if (bPressStatus[32] == true)
                        {
                            if (WarningValue[25] > -1) scroll_nbtemp.Set_key(Convert.ToString(WarningValue[25]), true);
                        }
                        else
                        {
                            if (WarningValue[26] > -1) scroll_nbtemp.Set_key(Convert.ToString(WarningValue[26]), false);
                        }
                    }
                    // SYS2 row, with unit flag 33 and slots 27 and 28.
                    if (bPressStatus[20] == true)
                    {
                        scroll_systemp2.Set_tick_click(true);
                        if (bPressStatus[33] == true)
                        {
                            if (WarningValue[27] > -1) scroll_systemp2.Set_key(Convert.ToString(WarningValue[27]), true);
                        }
                        else
                        {
                            if (WarningValue[28] > -1) scroll_systemp2.Set_key(Convert.ToString(WarningValue[28]), false);
                        }
                    }
                    // SYS3 row, with unit flag 34 and slots 29 and 30.
                    if (bPressStatus[21] == true)
                    {
                        scroll_systemp3.Set_tick_click(true);
                        if (bPressStatus[34] == true)
                        {
                            if (WarningValue[29] > -1) scroll_systemp3.Set_key(Convert.ToString(WarningValue[29]), true);
                        }
                        else
                        {
                            if (WarningValue[30] > -1) scroll_systemp3.Set_key(Convert.ToString(WarningValue[30]), false);
                        }
                    }
                    // SYS4 row, with unit flag 35 and slots 31 and 32.
                    if (bPressStatus[22] == true)
                    {
                        scroll_systemp4.Set_tick_click(true);
                        if (bPressStatus[35] == true)
                        {
                            if (WarningValue[31] > -1) scroll_systemp4.Set_key(Convert.ToString(WarningValue[31]), true);
                        }
                        else
                        {
                            if (WarningValue[32] > -1) scroll_systemp4.Set_key(Convert.ToString(WarningValue[32]), false);
                        }
                    }
                    // SYS5 row, with unit flag 36 and slots 33 and 34.
                    if (bPressStatus[23] == true)
                    {
                        scroll_systemp5.Set_tick_click(true);
                        if (bPressStatus[36] == true)
                        {
                            if (WarningValue[33] > -1) scroll_systemp5.Set_key(Convert.ToString(WarningValue[33]), true);
                        }
                        else
                        {
                            if (WarningValue[34] > -1) scroll_systemp5.Set_key(Convert.ToString(WarningValue[34]), false);
                        }
                    }
                    // SYS6 row, with unit flag 37 and slots 35 and 36.
                    if (bPressStatus[24] == true)
                    {
                        scroll_systemp6.Set_tick_click(true);
                        if (bPressStatus[37] == true)
                        {
                            if (WarningValue[35] > -1) scroll_systemp6.Set_key(Convert.ToString(WarningValue[35]), true);
                        }
                        else
                        {
                            if (WarningValue[36] > -1) scroll_systemp6.Set_key(Convert.ToString(WarningValue[36]), false);
                        }
                    }
                    // SYS7 row, with unit flag 38 and slots 37 and 38.
                    if (bPressStatus[25] == true)
                    {
                        scroll_systemp7.Set_tick_click(true);
                        if (bPressStatus[38] == true)
                        {
                            if (WarningValue[37] > -1) scroll_systemp7.Set_key(Convert.ToString(WarningValue[37]), true);
                        }
                        else
                        {
                            if (WarningValue[38] > -1) scroll_systemp7.Set_key(Convert.ToString(WarningValue[38]), false);
                        }
                    }
                    // SYS8 row, with unit flag 39 and slots 39 and 40.
                    if (bPressStatus[26] == true)
                    {
                        scroll_systemp8.Set_tick_click(true);
                        if (bPressStatus[39] == true)
                        {
                            if (WarningValue[39] > -1) scroll_systemp8.Set_key(Convert.ToString(WarningValue[39]), true);
                        }
                        else
                        {
                            if (WarningValue[40] > -1) scroll_systemp8.Set_key(Convert.ToString(WarningValue[40]), false);
                        }
                    }
                    // SYS9 row, with unit flag 40 and slots 41 and 42.
                    if (bPressStatus[27] == true)
                    {
                        scroll_systemp9.Set_tick_click(true);
                        if (bPressStatus[40] == true)
                        {
                            if (WarningValue[41] > -1) scroll_systemp9.Set_key(Convert.ToString(WarningValue[41]), true);
                        }
                        else
                        {
                            if (WarningValue[42] > -1) scroll_systemp9.Set_key(Convert.ToString(WarningValue[42]), false);
                        }
                    }
                    // SYS10 row, the last one, with unit flag 41 and slots 43 and 44.
                    if (bPressStatus[28] == true)
                    {
                        scroll_systemp10.Set_tick_click(true);
                        if (bPressStatus[41] == true)
                        {
                            if (WarningValue[43] > -1) scroll_systemp10.Set_key(Convert.ToString(WarningValue[43]), true);
                        }
                        else
                        {
                            if (WarningValue[44] > -1) scroll_systemp10.Set_key(Convert.ToString(WarningValue[44]), false);
                        }
                    }
                }
            
            }
            catch { };
            #endregion
        }

        #endregion

        #region - GetEnumDescription(_ListItem _value) -
        /// <summary>
        /// Returns the DescriptionAttribute text on a WarningItem member, falling back to the
        /// member's name when it has no such attribute.
        /// </summary>
        public string GetEnumDescription(WarningItem _value)
        {
            // True whenever the member's name has at least one character. The else branch returns
            // an empty string only for an empty name.
            if (_value.ToString().Length - 1 >= 0)
            {
                // Reflection looks up the public static field whose name equals the member name,
                // then reads its Description attributes without searching inherited ones.
                FieldInfo fieldInfo = _value.GetType().GetField(_value.ToString());
                var arrClass = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // The first attribute's text is used when one is present. A member with no
                // attribute returns its plain name, such as "CPUFan".
                return (arrClass.Length > 0) ? arrClass[0].Description : _value.ToString();
            }
            else return "";
        }
        #endregion
    }
}
