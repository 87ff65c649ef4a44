/*
 * Builds a fixed-layout window of memory timing rows. Its constructor blocks until the
 * shared-memory flag bCreateDRAMTimingEnd is set, then places the background, icon, title, close
 * glyph and four image-plus-label buttons in one grid cell. It then fills a vertical stack with
 * one row per timing. For each timing it asks the Mainboard object for the allowed range (written
 * by ref into a TIMINGRANGE list), the current value and the set value, passes all three to
 * CreateItem, and stores the parsed set value in CurrentSetting at the index equal to the timing
 * ID. Which IDs appear depends on the CPU name, an AMD vendor string, the chipset string, bDDR4,
 * and a SkyLake CPU name. On non-AMD systems it ends by loading or saving a set-value file, then
 * copies CurrentSetting into ApplySetting.
 */
using System;

using System.Collections.Generic;
using System.Windows;

using System.Windows.Input;

using CommandCenter.Class;

using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using CommandCenter.SharedMemory;





namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_DRAM.xaml
    /// </summary>
    public partial class Ad_DRAM :Window
    {
        /// <summary>
        /// Main window handed in by the caller and kept for the lifetime of this window.
        /// </summary>
        private MainWindow App_Content = null;
        /// <summary>
        /// Mainboard object that every range, current-value, set-value and system-string query in
        /// the constructor goes through; it is stored first, before any of those queries run.
        /// </summary>
        private CommandCenter.MB.Mainboard sMB = null;
        /// <summary>
        /// Both service objects are created in the constructor before the shared-memory wait and
        /// before any timing query runs.
        /// </summary>
        private Class_MSIDDRService Class_MSIDDRService = null;
        private Class_MSIBIOSDataService Class_MSIBIOSDataService = null;
        /// <summary>
        /// INI reader bound to the PELRAVELComm.cfg path that the constructor builds from
        /// strWindir.
        /// </summary>
        private Class_INI read_INI = null;

        /// <summary>
        /// Vertical panel that receives every section header, spacer and timing row in order; at
        /// the end it is wrapped in headereditem, which becomes the ScrollViewer's content.
        /// </summary>
        private StackPanel stack_main = new StackPanel();
        /// <summary>
        /// Receives stack_main as its only item and is styled with the VerticalHIC resource at the
        /// end of the constructor.
        /// </summary>
        private HeaderedItemsControl headereditem = new HeaderedItemsControl();

        /// <summary>
        /// Channel index passed as the second argument of every GetTimingValue and
        /// GetSetTimingValue call. It is 0 until a channel row is read, and the AMD branch never
        /// reads one, so AMD queries always use channel 0.
        /// </summary>
        private int iChannel = 0;
        /// <summary>
        /// Scratch string for the current value of the row being built; each row overwrites it.
        /// </summary>
        private string sValue = string.Empty;
        /// <summary>
        /// Scratch string for the set value of the row being built. The constructor seeds it with
        /// "0", and a row only overwrites it when that row fetches a set value, so a skipped fetch
        /// leaves the previous string in place.
        /// </summary>
        private string setValue = string.Empty;

        /// <summary>
        /// One slot per timing ID from 0 to 92. A row's parsed set value goes into the slot equal
        /// to the ID it was queried with, and IDs that get no row keep -1. Example: tRP is queried
        /// with ID 6, so its value lands in CurrentSetting[6].
        /// </summary>
        private int[] CurrentSetting = new int[93];
        /// <summary>
        /// Same 93-slot layout as CurrentSetting. It is set equal to CurrentSetting both before and
        /// after the rows are built.
        /// </summary>
        private int[] ApplySetting = new int[93];

        private bool bPressStatus = false;

        private string sChannel = "";
        /// <summary>
        /// Parsed tCWL set value. It is assigned only on the general Intel branch and stays 0 on
        /// the SkyLake-X/Cascade Lake-X and AMD paths.
        /// </summary>
        private int iTWCL = 0;

        /// <summary>
        /// Kept as a field, unlike the Save, Load and Default labels, which are constructor locals.
        /// It is left disabled when construction ends.
        /// </summary>
        private Label Btn_Apply_Label = new Label();

        /// <summary>
        /// Button images. Apply gets the disabled artwork, while Save, Load and Default get the
        /// default artwork.
        /// </summary>
        private Image Btn_Apply = new Image();
        private Image Btn_Save = new Image();
        private Image Btn_Load = new Image();
        private Image Btn_Default = new Image();

        private List<string> csDefaultValue = new List<string>();
        private List<string> csDefaultValue0 = new List<string>();
        private List<string> csDefaultValue1 = new List<string>();
        private List<string> csDefaultValue2 = new List<string>();
        private List<string> csDefaultValue3 = new List<string>();
        private List<string> csDefaultValue4 = new List<string>();

        /// <summary>
        /// Byte list passed by ref to every GetTimingRange call. It is cleared once before the
        /// first call and not between calls, and it is separate from the eight-byte
        /// timingrange.bDimm array.
        /// </summary>
        private List<byte> bDimm = new List<byte>();
        /// <summary>
        /// Holds one range list per timing. Each list is created in the constructor, so the ref
        /// argument handed to GetTimingRange is an existing empty list rather than null.
        /// </summary>
        private DDR.Timing.DDRTIMING.TIMINGRANGE timingrange = new DDR.Timing.DDRTIMING.TIMINGRANGE();

        private MessageBoxDlg messageboxdlg = null;

        /// <summary>
        /// Timer created with the window; the constructor sets no interval or Tick handler on it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer DT_Save = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Builds the whole window synchronously in a fixed order. It waits for the shared timing
        /// flag, then creates the chrome, the buttons and the timing rows, and finally primes the
        /// two setting arrays. The NameScope must exist before the Save and Load names are
        /// registered, the range lists must exist before the first GetTimingRange call, and
        /// ApplySetting is copied only after LoadSetValue or SaveSetValue has run.
        /// </summary>
        public Ad_DRAM(MainWindow App_Content, CommandCenter.MB.Mainboard _MB)
        {
            this.sMB = _MB;
            this.App_Content = App_Content;
            this.InitializeComponent();
            // Both handlers fire only after the constructor returns, so every element built below
            // already exists when they run.
            this.Loaded += new System.Windows.RoutedEventHandler(this.window1Loaded);
            this.SourceInitialized += new System.EventHandler(this.MainWindow_SourceInitialized);
            this.Class_MSIDDRService = new Class_MSIDDRService();
            this.Class_MSIBIOSDataService = new Class_MSIBIOSDataService();
            // The path is joined without a separator, so strWindir must end with a backslash for
            // the config file to land in the PELRAVEL folder.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");

            // A fresh NameScope is set on the window before the Save and Load RegisterName calls
            // below, so those names are registered into this scope and can be looked up with
            // FindName.
            NameScope.SetNameScope(this, new NameScope());
            // Image_Path is cast directly, so a missing or non-string resource throws here. Every
            // pack URI below is built from the pack prefix, this path and a relative file name.
            this.sPath = (string)this.FindResource("Image_Path");
            this.label_title_color = (SolidColorBrush)this.FindResource("Label_title_color");

            #region ## setstaticvalue ##
            
            // Every slot starts at -1; only slots whose timing gets a row below are overwritten
            // with a parsed value.
            for (int j = 0; j <= 92; j++)
            {
                this.CurrentSetting[j] = -1;
                // ApplySetting mirrors CurrentSetting from the start; it is copied again after the
                // rows are built.
                this.ApplySetting[j] = this.CurrentSetting[j];
            }


            // This eight-byte array belongs to timingrange. The GetTimingRange calls below pass
            // the bDimm list field instead.
            this.timingrange.csDimm = new List<string>();
            this.timingrange.bDimm = new byte[8];

            // Every range list is created empty up front, including several for IDs this
            // constructor never queries. As a result, no ref argument reaches GetTimingRange as
            // null.
            this.timingrange.csChannel = new List<string>();
            this.timingrange.cs8DimmChannel = new List<string>();
            this.timingrange.csB2B_CAS = new List<string>();
            this.timingrange.csCommandRate = new List<string>();
            this.timingrange.csRTL = new List<string>();
            this.timingrange.cstCKE = new List<string>();
            this.timingrange.cstCL = new List<string>();
            this.timingrange.csTDDRDTRD = new List<string>();
            this.timingrange.csTDDRDTWR = new List<string>();
            this.timingrange.csTDDWRTRD = new List<string>();
            this.timingrange.csTDDWRTWR = new List<string>();
            this.timingrange.csTDRRDTRD = new List<string>();
            this.timingrange.csTDRRDTWR = new List<string>();
            this.timingrange.csTDRWRTRD = new List<string>();
            this.timingrange.csTDRWRTWR = new List<string>();
            this.timingrange.csTFAW = new List<string>();
            this.timingrange.csTRAS = new List<string>();
            this.timingrange.csTRCD = new List<string>();
            this.timingrange.csTRCDRD = new List<string>();
            this.timingrange.csTRCDWR = new List<string>();
            this.timingrange.cstREFI = new List<string>();
            this.timingrange.csTRFC = new List<string>();
            this.timingrange.csTRP = new List<string>();
            this.timingrange.csTRRD = new List<string>();
            this.timingrange.csTRRD_L = new List<string>();
            this.timingrange.csTRRDD2 = new List<string>();
            this.timingrange.csTRRDR2 = new List<string>();
            this.timingrange.cstRTL = new List<string>();
            this.timingrange.cstXP = new List<string>();
            this.timingrange.cstCCD = new List<string>();
            this.timingrange.cstCCD_L = new List<string>();
            this.timingrange.cstCCD_WR = new List<string>();
            this.timingrange.cstCCD_WR_L = new List<string>();
            this.timingrange.csTRTP = new List<string>();
            this.timingrange.csTRWDRDD2 = new List<string>();
            this.timingrange.csTRWSR2 = new List<string>();
            this.timingrange.csTSRRDTRD = new List<string>();
            this.timingrange.csTSRRDTWR = new List<string>();
            this.timingrange.csTSRWRTRD = new List<string>();
            this.timingrange.csTSRWRTWR = new List<string>();
            this.timingrange.cstWCL = new List<string>();
            this.timingrange.cstCWL = new List<string>();
            this.timingrange.csTWR = new List<string>();
            this.timingrange.csTWRDRDD2 = new List<string>();
            this.timingrange.cstWTP = new List<string>();
            this.timingrange.csTWTR = new List<string>();
            this.timingrange.csTWTR_L = new List<string>();
            this.timingrange.csTWWDD2 = new List<string>();
            this.timingrange.csTWWDR2 = new List<string>();
            this.timingrange.csTRDRDDR = new List<string>();
            this.timingrange.csTRDRDDD = new List<string>();
            this.timingrange.csTRDRDDS = new List<string>();
            this.timingrange.csTRDRDDS_L = new List<string>();
            this.timingrange.csTWRWRDR = new List<string>();
            this.timingrange.csTWRWRDD = new List<string>();
            this.timingrange.csTWRWRDS = new List<string>();
            this.timingrange.csTWRWRDS_L = new List<string>();
            this.timingrange.csTRDWRSR = new List<string>();
            this.timingrange.csTRDWRDR = new List<string>();
            this.timingrange.csTRDWRDD = new List<string>();
            this.timingrange.csTRDWRDS = new List<string>();
            this.timingrange.csTWRRDDR = new List<string>();
            this.timingrange.csTWRRDDD = new List<string>();
            this.timingrange.csTWRRDDS = new List<string>();
            this.timingrange.csTRRDR_X99 = new List<string>();
            this.timingrange.csTRRDD_X99 = new List<string>();
            this.timingrange.csTWWDR_X99 = new List<string>();
            this.timingrange.csTWWDD_X99 = new List<string>();
            this.timingrange.csTWRDR = new List<string>();
            this.timingrange.csTRWDR = new List<string>();
            this.timingrange.csTRWDD = new List<string>();
            this.timingrange.csTRWSR_X99 = new List<string>();
            this.timingrange.csTWRDD = new List<string>();
            this.timingrange.csTRDRDSG = new List<string>();
            this.timingrange.csTRDRDDG = new List<string>();
            this.timingrange.csTRDRDDR2 = new List<string>();
            this.timingrange.csTRDRDDD2 = new List<string>();
            this.timingrange.csTWRWRSG = new List<string>();
            this.timingrange.csTWRWRDG = new List<string>();
            this.timingrange.csTWRWRDR2 = new List<string>();
            this.timingrange.csTWRWRDD2 = new List<string>();
            this.timingrange.csTRDWRSG = new List<string>();
            this.timingrange.csTRDWRDG = new List<string>();
            this.timingrange.csTRDWRDR2 = new List<string>();
            this.timingrange.csTRDWRDD2 = new List<string>();
            this.timingrange.csTWRRDSG = new List<string>();
            this.timingrange.csTWRRDDG = new List<string>();
            this.timingrange.csTWRRDDR2 = new List<string>();
            this.timingrange.csTWRRDDD2 = new List<string>();
            // Blocks the constructing thread until the shared-memory flag bCreateDRAMTimingEnd
            // becomes true, checking every 100 ms. Join with a timeout on the current thread
            // simply waits that long. No content is built and no UI message is processed while
            // this runs, and the loop sets no limit on how many times it waits.
            while (!SharedMemory.SharedMemory.bCreateDRAMTimingEnd)
                System.Threading.Thread.CurrentThread.Join(100);
            #endregion

            #region ## Background ##
            // The background is fixed at 344 by 649. Every other element sits in the same grid
            // cell, row 0 and column 0, and is placed only by its margin.
            this.Image_bg.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Advanced\\dram_bg.png"));
            this.Image_bg.Width = 344;
            this.Image_bg.Height = 649;
            // The background, icon and title share main_MouseLeftButtonDown, so a left press on
            // any of them is handled identically.
            this.Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(this.main_MouseLeftButtonDown);
            Grid.SetRow(this.Image_bg, 0);
            Grid.SetColumn(this.Image_bg, 0);
            #endregion

            #region ## Main Icon ##
            // Same pack-URI pattern as the background; only the relative file name differs.
            this.Image_Icon.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Advanced\\dram.png"));
            this.Image_Icon.Width = 42;
            this.Image_Icon.Height = 42;
            // With a fixed Width and Height each element is centred in the cell. Large negative
            // top margins then pull it up toward the top edge, with -290 for the icon on the left
            // and 303 for the close glyph on the right.
            this.Image_Icon.Margin = new Thickness(-290, -605, 0, 0);
            this.Image_Icon.MouseLeftButtonDown += new MouseButtonEventHandler(this.main_MouseLeftButtonDown);
            Grid.SetRow(this.Image_Icon, 0);
            Grid.SetColumn(this.Image_Icon, 0);
            #endregion

            #region ## Title Name ##
            // The title is created locally and added to grid_main here, whereas the background and
            // icon are positioned but not added by this code.
            Label Label_title = new Label();
            Label_title.Width = 200;
            Label_title.Height = 40;
            Label_title.FontSize = 18;
            Label_title.Margin = new Thickness(-50, -610, 0, 0);
            Label_title.FontFamily = new FontFamily("Calibri");
            Label_title.FontWeight = FontWeights.Bold;
            // The as-cast gives null instead of throwing when the resource is not a string, which
            // leaves the title empty.
            Label_title.Content = this.FindResource("m_DRAMTiming") as string;
            Label_title.Foreground = System.Windows.Media.Brushes.White;
            Label_title.MouseLeftButtonDown += new MouseButtonEventHandler(this.main_MouseLeftButtonDown);
            this.grid_main.Children.Add(Label_title);
            Grid.SetRow(Label_title, 0);
            Grid.SetColumn(Label_title, 0);
            #endregion

            #region ## close ##
            // The close glyph borrows its artwork from the Information folder rather than
            // Advanced.
            this.Image_close.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Information\\close_default.png"));
            // The close glyph uses the same four UIBtn_* handlers as the button labels and carries
            // the Tag Close, distinct from the labels' Apply, Save, Load and Default.
            this.Image_close.Tag = "Close";
            this.Image_close.Width = 25;
            this.Image_close.Height = 25;
            this.Image_close.Margin = new Thickness(303, -610, 0, 0);
            Grid.SetRow(this.Image_close, 0);
            Grid.SetColumn(this.Image_close, 0);
            this.Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
            this.Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
            this.Image_close.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
            this.Image_close.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
            #endregion

            #region ## Apply ##
            // Apply starts with the disabled artwork and, further down, a disabled label; the
            // other three buttons use the default artwork.
            this.Btn_Apply.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Setting\\button_disable.png"));
            this.Btn_Apply.Width = 78;
            this.Btn_Apply.Height = 20;
            // The image and its label share this margin, so the label, added after the image, is
            // drawn on top of it. The label is 26 pixels tall against the image's 20.
            this.Btn_Apply.Margin = new Thickness(-71, -560, 0, 0);
            Grid.SetRow(this.Btn_Apply, 0);
            Grid.SetColumn(this.Btn_Apply, 0);
            this.grid_main.Children.Add(this.Btn_Apply);

            this.Btn_Apply_Label.Tag = "Apply";
            // Button text comes from string resources, so the caption changes with whatever
            // dictionary supplies m_APPLY.
            this.Btn_Apply_Label.Content = this.FindResource("m_APPLY") as string;
            this.Btn_Apply_Label.Width = 78;
            this.Btn_Apply_Label.Height = 26;
            this.Btn_Apply_Label.FontSize = 14;
            // Top vertical alignment keeps the 14-point text inside the 20-pixel image area even
            // though the label itself is 26 pixels tall.
            this.Btn_Apply_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            this.Btn_Apply_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            this.Btn_Apply_Label.FontFamily = new FontFamily("Calibri");

            // One brush object serves all four button labels. Because it is shared, a later change
            // to its Color would recolour every label at once, and the repeated white assignments
            // below leave it unchanged.
            SolidColorBrush scb = new SolidColorBrush();
            scb.Color = Color.FromArgb(255, 255, 255, 255);
            this.Btn_Apply_Label.Foreground = scb;

            this.Btn_Apply_Label.Margin = new Thickness(-71, -560, 0, 0);
            Grid.SetRow(this.Btn_Apply_Label, 0);
            Grid.SetColumn(this.Btn_Apply_Label, 0);
            this.grid_main.Children.Add(this.Btn_Apply_Label);
            this.Btn_Apply_Label.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
            this.Btn_Apply_Label.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
            this.Btn_Apply_Label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
            this.Btn_Apply_Label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);

            // A disabled element receives no mouse input in WPF, so the four handlers wired to
            // this label do not run until something sets IsEnabled back to true.
            this.Btn_Apply_Label.IsEnabled = false;
            #endregion

            #region ## Save ##
            this.Btn_Save.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Setting\\button_default.png"));
            // Name is set first so that RegisterName registers the same string in the window's
            // NameScope.
            this.Btn_Save.Name = "Btn_Save";
            this.RegisterName(this.Btn_Save.Name, this.Btn_Save);
            this.Btn_Save.Width = 78;
            this.Btn_Save.Height = 20;
            this.Btn_Save.Margin = new Thickness(93, -560, 0, 0);
            Grid.SetRow(this.Btn_Save, 0);
            Grid.SetColumn(this.Btn_Save, 0);
            this.grid_main.Children.Add(this.Btn_Save);

            // The Save label is a local, so after the constructor returns it is reachable only
            // through the grid and its handlers.
            Label Btn_Save_Label = new Label();
            Btn_Save_Label.Tag = "Save";
            Btn_Save_Label.Content = this.FindResource("m_SAVE") as string;
            Btn_Save_Label.Width = 78;
            Btn_Save_Label.Height = 26;
            Btn_Save_Label.FontSize = 14;
            Btn_Save_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            Btn_Save_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Btn_Save_Label.FontFamily = new FontFamily("Calibri");
            // Reassigning the same white to the shared brush changes nothing on screen.
            scb.Color = Color.FromArgb(255, 255, 255, 255);
            Btn_Save_Label.Foreground = scb;
            Btn_Save_Label.Margin = new Thickness(93, -560, 0, 0);
            Grid.SetRow(Btn_Save_Label, 0);
            Grid.SetColumn(Btn_Save_Label, 0);
            this.grid_main.Children.Add(Btn_Save_Label);
            // Save, Load and Default labels take the same four handlers as Apply and the close
            // glyph, with their Tag being the value that differs.
            Btn_Save_Label.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
            Btn_Save_Label.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
            Btn_Save_Label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
            Btn_Save_Label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
            #endregion

            #region ## Load ##
            // Load follows the Save pattern: default artwork, a registered name and a label laid
            // over the image.
            this.Btn_Load.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Setting\\button_default.png"));
            this.Btn_Load.Width = 78;
            this.Btn_Load.Height = 20;
            this.Btn_Load.Name = "Btn_Load";
            // Only Btn_Save and Btn_Load are registered by name; the Apply and Default images are
            // not.
            this.RegisterName(this.Btn_Load.Name, this.Btn_Load);
            this.Btn_Load.Margin = new Thickness(257, -560, 0, 0);
            Grid.SetRow(this.Btn_Load, 0);
            Grid.SetColumn(this.Btn_Load, 0);
            this.grid_main.Children.Add(this.Btn_Load);

            Label Btn_Load_Label = new Label();
            Btn_Load_Label.Tag = "Load";
            Btn_Load_Label.Content = this.FindResource("m_LOAD") as string;
            Btn_Load_Label.Width = 78;
            Btn_Load_Label.Height = 26;
            Btn_Load_Label.FontSize = 14;
            Btn_Load_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            Btn_Load_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Btn_Load_Label.FontFamily = new FontFamily("Calibri");
            scb.Color = Color.FromArgb(255, 255, 255, 255);
            Btn_Load_Label.Foreground = scb;
            Btn_Load_Label.Margin = new Thickness(257, -560, 0, 0);
            Grid.SetRow(Btn_Load_Label, 0);
            Grid.SetColumn(Btn_Load_Label, 0);
            this.grid_main.Children.Add(Btn_Load_Label);
            Btn_Load_Label.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
            Btn_Load_Label.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
            Btn_Load_Label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
            Btn_Load_Label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
            #endregion

            #region ## Default ##
            // The Default image has a Tag but, unlike its label, no mouse handlers are attached to
            // it.
            this.Btn_Default.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.sPath + "Setting\\button_default.png"));
            this.Btn_Default.Width = 78;
            this.Btn_Default.Height = 20;
            this.Btn_Default.Tag = "Default";
            // The four buttons are spaced 164 pixels apart: Default at -235, Apply at -71, Save at
            // 93 and Load at 257.
            this.Btn_Default.Margin = new Thickness(-235, -560, 0, 0);
            Grid.SetRow(this.Btn_Default, 0);
            Grid.SetColumn(this.Btn_Default, 0);
            this.grid_main.Children.Add(this.Btn_Default);

            Label Btn_Default_Label = new Label();
            Btn_Default_Label.Tag = "Default";
            Btn_Default_Label.Content = this.FindResource("m_DEFAULT") as string;
            Btn_Default_Label.Width = 78;
            Btn_Default_Label.Height = 26;
            // The font drops from 14 to 10 when bSmallDefault is set, making this the only button
            // label whose size varies.
            Btn_Default_Label.FontSize = MOTHERBOARD_VARIABLE.bSmallDefault ? 10 : 14;
            Btn_Default_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
            Btn_Default_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Btn_Default_Label.FontFamily = new FontFamily("Calibri");
            scb.Color = Color.FromArgb(255, 255, 255, 255);
            Btn_Default_Label.Foreground = scb;
            Btn_Default_Label.Margin = new Thickness(-235, -560, 0, 0);
            Grid.SetRow(Btn_Default_Label, 0);
            Grid.SetColumn(Btn_Default_Label, 0);
            this.grid_main.Children.Add(Btn_Default_Label);
            Btn_Default_Label.MouseLeftButtonUp += new MouseButtonEventHandler(this.UIBtn_MouseUp);
            Btn_Default_Label.MouseLeftButtonDown += new MouseButtonEventHandler(this.UIBtn_MouseDown);
            Btn_Default_Label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseEnter);
            Btn_Default_Label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.UIBtn_MouseLeave);
            #endregion

            #region ## value ##
            // Rows are appended top-down, so the order of Children.Add calls below is the
            // on-screen order of the rows.
            this.stack_main.Orientation = System.Windows.Controls.Orientation.Vertical;

            #region ## DRAM Configuration ##

            // Section header whose text comes from m_AD_DRAM_Config and whose colour comes from
            // Label_content_color. Its width of 334 spans the panel.
            Label DRAM_frequency = new Label();
            DRAM_frequency.Width = 334;
            DRAM_frequency.Height = 27;
            DRAM_frequency.FontSize = 14;
            DRAM_frequency.FontFamily = new FontFamily("Calibri");
            DRAM_frequency.Content = this.FindResource("m_AD_DRAM_Config") as string;
            DRAM_frequency.Foreground = (SolidColorBrush)this.FindResource("Label_content_color");
            this.stack_main.Children.Add(DRAM_frequency);

            // A 5, 0 spacer follows this header; the timing header further down gets the same
            // spacer.
            this.CreateSpaceLine(this.stack_main, 5, 0);

            // i receives the out value of every int.TryParse below and is reused as the loop
            // counter at the end.
            int i = 0;
            // Stays false unless CheckSetValueFile runs and returns true, which the AMD branch
            // never does.
            bool bTimingValue = false;
            // Cleared once here; every GetTimingRange call below receives this same list by ref.
            this.bDimm.Clear();
            // Seeds setValue so that a row whose fetch is skipped still has a string to parse.
            // With bTimingValue true, the first timing row sees "0" and stores 0.
            this.setValue = "0";
            // String.Contains is ordinal and case-sensitive, so only these exact spellings select
            // this branch. It is tested before the AMD vendor check, so a matching CPU name wins
            // regardless of the vendor string.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
            {
                // ID 0 fills csChannel. Its first entry is then read, which requires the list to
                // have at least one element; an empty list throws.
                this.sMB.GetTimingRange(0, ref this.timingrange.csChannel, ref this.bDimm);

                // On this path the first channel entry is parsed as a number, so "1" gives
                // iChannel 1. The general Intel branch maps letters to 0 or 1 instead.
                this.iChannel = int.TryParse(this.timingrange.csChannel[0], System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);
                // The displayed channel value is queried for channel 0, not for iChannel.
                this.sValue = this.sMB.GetTimingValue(0, 0);
                // The channel row is the only row given an empty set value.
                this.CreateItem(this.stack_main, "Channel", this.sValue, this.timingrange.csChannel, "");
                // Slot 0 holds the channel index rather than a timing value, and it is what
                // LoadSetValue receives at the end.
                this.CurrentSetting[0] = this.iChannel;

                // The result decides, for every row after this point, whether setValue is
                // refetched from the board. It also chooses between LoadSetValue and SaveSetValue
                // at the end.
                bTimingValue = this.CheckSetValueFile(this.iChannel);

                // Every row repeats one pattern. It fills the range list for the ID, reads the
                // current value, fetches the set value unless bTimingValue is true, builds the row
                // with CreateItem, and then stores the parsed set value in the slot of the same
                // ID.
                this.sMB.GetTimingRange(1, ref this.timingrange.csCommandRate, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(1, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(1, iChannel, false);
                this.CreateItem(this.stack_main, "Command Rate", this.sValue, this.timingrange.csCommandRate, this.setValue);
                // With AllowDecimalPoint and the invariant culture, "16" and "16.0" both parse as
                // 16, but "16.5" and "-1" fail. On failure this branch converts sValue instead,
                // using the current culture, and truncates it. Example: a set value of "16.5" with
                // sValue "17.5" stores 17.
                this.CurrentSetting[1] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tCL is ID 2 and is queried on all three branches. IDs 4 and 5 are skipped on
                // both Intel paths and used only by the AMD branch.
                this.sMB.GetTimingRange(2, ref this.timingrange.cstCL, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(2, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(2, iChannel, false);
                this.CreateItem(this.stack_main, "tCL", this.sValue, this.timingrange.cstCL, this.setValue);
                this.CurrentSetting[2] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRCD is ID 3 on both Intel paths, while the AMD branch queries IDs 4 and 5 in
                // its place.
                this.sMB.GetTimingRange(3, ref this.timingrange.csTRCD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(3, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(3, iChannel, false);
                this.CreateItem(this.stack_main, "tRCD", this.sValue, this.timingrange.csTRCD, this.setValue);
                this.CurrentSetting[3] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRP (ID 6) and tRAS (ID 7), like tCL, are queried on every branch.
                this.sMB.GetTimingRange(6, ref this.timingrange.csTRP, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(6, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(6, iChannel, false);
                this.CreateItem(this.stack_main, "tRP", this.sValue, this.timingrange.csTRP, this.setValue);
                this.CurrentSetting[6] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(7, ref this.timingrange.csTRAS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(7, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(7, iChannel, false);
                this.CreateItem(this.stack_main, "tRAS", this.sValue, this.timingrange.csTRAS, this.setValue);
                this.CurrentSetting[7] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRFC uses ID 8 for its range, its current value, its set value and its slot
                // alike. Changing the ID in one call but not the others would file a value under
                // another timing.
                this.sMB.GetTimingRange(8, ref this.timingrange.csTRFC, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(8, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(8, iChannel, false);
                this.CreateItem(this.stack_main, "tRFC", this.sValue, this.timingrange.csTRFC, this.setValue);
                this.CurrentSetting[8] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tWR is ID 9 and tWTR is ID 10 on both Intel paths.
                this.sMB.GetTimingRange(9, ref this.timingrange.csTWR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(9, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(9, iChannel, false);
                this.CreateItem(this.stack_main, "tWR", this.sValue, this.timingrange.csTWR, this.setValue);
                this.CurrentSetting[9] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(10, ref this.timingrange.csTWTR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(10, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(10, iChannel, false);
                this.CreateItem(this.stack_main, "tWTR", this.sValue, this.timingrange.csTWTR, this.setValue);
                this.CurrentSetting[10] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tWTR_L (ID 11) and tRRD_L (ID 13) are unconditional on this path, whereas the
                // general Intel branch adds them only when bDDR4 is set.
                this.sMB.GetTimingRange(11, ref this.timingrange.csTWTR_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(11, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(11, iChannel, false);
                this.CreateItem(this.stack_main, "tWTR_L", this.sValue, this.timingrange.csTWTR_L, this.setValue);
                this.CurrentSetting[11] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRRD keeps ID 12, between the two _L variants, on both Intel paths.
                this.sMB.GetTimingRange(12, ref this.timingrange.csTRRD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(12, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(12, iChannel, false);
                this.CreateItem(this.stack_main, "tRRD", this.sValue, this.timingrange.csTRRD, this.setValue);
                this.CurrentSetting[12] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(13, ref this.timingrange.csTRRD_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(13, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(13, iChannel, false);
                this.CreateItem(this.stack_main, "tRRD_L", this.sValue, this.timingrange.csTRRD_L, this.setValue);
                this.CurrentSetting[13] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRTP is ID 14 and tFAW is ID 15 on both Intel paths.
                this.sMB.GetTimingRange(14, ref this.timingrange.csTRTP, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(14, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(14, iChannel, false);
                this.CreateItem(this.stack_main, "tRTP", this.sValue, this.timingrange.csTRTP, this.setValue);
                this.CurrentSetting[14] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(15, ref this.timingrange.csTFAW, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(15, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(15, iChannel, false);
                this.CreateItem(this.stack_main, "tFAW", this.sValue, this.timingrange.csTFAW, this.setValue);
                this.CurrentSetting[15] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);


                // ID 16 is never queried on any branch, so slot 16 stays -1. Unlike the general
                // Intel branch, this path does not copy tCWL into iTWCL.
                this.sMB.GetTimingRange(17, ref this.timingrange.cstCWL, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(17, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(17, iChannel, false);
                this.CreateItem(this.stack_main, "tCWL", this.sValue, this.timingrange.cstCWL, this.setValue);
                this.CurrentSetting[17] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tCKE is ID 18; IDs 19 and 20 are not queried anywhere.
                this.sMB.GetTimingRange(18, ref this.timingrange.cstCKE, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(18, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(18, iChannel, false);
                this.CreateItem(this.stack_main, "tCKE", this.sValue, this.timingrange.cstCKE, this.setValue);
                this.CurrentSetting[18] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // The tCCD group, IDs 21 to 24, appears only on this branch.
                this.sMB.GetTimingRange(21, ref this.timingrange.cstCCD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(21, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(21, iChannel, false);
                this.CreateItem(this.stack_main, "tCCD", this.sValue, this.timingrange.cstCCD, this.setValue);
                this.CurrentSetting[21] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tCCD_L keeps the group's pattern, storing into slot 22.
                this.sMB.GetTimingRange(22, ref this.timingrange.cstCCD_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(22, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(22, iChannel, false);
                this.CreateItem(this.stack_main, "tCCD_L", this.sValue, this.timingrange.cstCCD_L, this.setValue);
                this.CurrentSetting[22] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tCCD_WR stores into slot 23 and uses the same sValue fallback as the rest of
                // this branch.
                this.sMB.GetTimingRange(23, ref this.timingrange.cstCCD_WR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(23, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(23, iChannel, false);
                this.CreateItem(this.stack_main, "tCCD_WR", this.sValue, this.timingrange.cstCCD_WR, this.setValue);
                this.CurrentSetting[23] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tCCD_WR_L (ID 24) is the last configuration row on this branch; the timing
                // section follows after the header.
                this.sMB.GetTimingRange(24, ref this.timingrange.cstCCD_WR_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(24, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(24, iChannel, false);
                this.CreateItem(this.stack_main, "tCCD_WR_L", this.sValue, this.timingrange.cstCCD_WR_L, this.setValue);
                this.CurrentSetting[24] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);
            }
            else if (this.sMB.SystemInfor(100, 0).Equals("AMD"))
            {
                // AMD rows always refetch the set value, pass true instead of false as the third
                // argument, and never consult bTimingValue. iChannel stays 0 because no channel
                // row is created.
                this.sMB.GetTimingRange(2, ref this.timingrange.cstCL, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(2, iChannel);
                this.setValue = this.sMB.GetSetTimingValue(2, iChannel, true);
                this.CreateItem(this.stack_main, "tCL", this.sValue, this.timingrange.cstCL, this.setValue);
                // The fallback here converts setValue itself, so "14.5" stores 14 and "-1" stores
                // -1.
                this.CurrentSetting[2] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRCDRD (ID 4) and tRCDWR (ID 5) exist only on this branch.
                this.sMB.GetTimingRange(4, ref this.timingrange.csTRCDRD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(4, iChannel);
                this.setValue = this.sMB.GetSetTimingValue(4, iChannel, true);
                this.CreateItem(this.stack_main, "tRCDRD", this.sValue, this.timingrange.csTRCDRD, this.setValue);
                this.CurrentSetting[4] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRCDWR takes slot 5, which both Intel paths leave at -1.
                this.sMB.GetTimingRange(5, ref this.timingrange.csTRCDWR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(5, iChannel);
                this.setValue = this.sMB.GetSetTimingValue(5, iChannel, true);
                this.CreateItem(this.stack_main, "tRCDWR", this.sValue, this.timingrange.csTRCDWR, this.setValue);
                this.CurrentSetting[5] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // The AMD list ends with tRP and tRAS, and no timing section header or rows follow
                // for AMD.
                this.sMB.GetTimingRange(6, ref this.timingrange.csTRP, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(6, iChannel);
                this.setValue = this.sMB.GetSetTimingValue(6, iChannel, true);
                this.CreateItem(this.stack_main, "tRP", this.sValue, this.timingrange.csTRP, this.setValue);
                this.CurrentSetting[6] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(7, ref this.timingrange.csTRAS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(7, iChannel);
                this.setValue = this.sMB.GetSetTimingValue(7, iChannel, true);
                this.CreateItem(this.stack_main, "tRAS", this.sValue, this.timingrange.csTRAS, this.setValue);
                this.CurrentSetting[7] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);
            }
            else
            {
                // The general Intel branch reads the channel list as letters rather than numbers.
                this.sMB.GetTimingRange(0, ref this.timingrange.csChannel, ref this.bDimm);
                // On X299, as reported by SystemInfor(101, 0), both B and D map to channel 1 and
                // everything else maps to 0; on other chipsets only B does. Example: a first entry
                // of "D" gives 1 on X299 and 0 elsewhere.
                if (this.sMB.SystemInfor(101, 0) == "X299")
                    this.iChannel = (this.timingrange.csChannel[0].Equals("B") || this.timingrange.csChannel[0].Equals("D")) ? 1 : 0;
                else
                    this.iChannel = this.timingrange.csChannel[0].Equals("B") ? 1 : 0;
                // Here the displayed channel is the list's first entry itself, not a
                // GetTimingValue result.
                this.CreateItem(this.stack_main, "Channel", this.timingrange.csChannel[0], this.timingrange.csChannel, "");
                this.CurrentSetting[0] = iChannel;

                // This is the same gate as on the SkyLake-X path: true keeps setValue from being
                // refetched below and leads to LoadSetValue at the end.
                bTimingValue = this.CheckSetValueFile(this.iChannel);

                this.sMB.GetTimingRange(1, ref this.timingrange.csCommandRate, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(1, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(1, iChannel, false);
                this.CreateItem(this.stack_main, "Command Rate", this.sValue, this.timingrange.csCommandRate, this.setValue);
                // This branch falls back on setValue rather than sValue, so the fallback only
                // matters for strings such as "2.5" or "-1", which give 2 and -1.
                this.CurrentSetting[1] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tCL keeps ID 2 and slot 2, the same as on the other two branches.
                this.sMB.GetTimingRange(2, ref this.timingrange.cstCL, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(2, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(2, iChannel, false);
                this.CreateItem(this.stack_main, "tCL", this.sValue, this.timingrange.cstCL, this.setValue);
                this.CurrentSetting[2] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRCD (ID 3) appears on this branch in place of AMD's separate read and write
                // values.
                this.sMB.GetTimingRange(3, ref this.timingrange.csTRCD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(3, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(3, iChannel, false);
                this.CreateItem(this.stack_main, "tRCD", this.sValue, this.timingrange.csTRCD, this.setValue);
                this.CurrentSetting[3] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRP and tRAS keep IDs 6 and 7, so their slots match across all branches.
                this.sMB.GetTimingRange(6, ref this.timingrange.csTRP, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(6, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(6, iChannel, false);
                this.CreateItem(this.stack_main, "tRP", this.sValue, this.timingrange.csTRP, this.setValue);
                this.CurrentSetting[6] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(7, ref this.timingrange.csTRAS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(7, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(7, iChannel, false);
                this.CreateItem(this.stack_main, "tRAS", this.sValue, this.timingrange.csTRAS, this.setValue);
                this.CurrentSetting[7] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRFC (ID 8) is queried unconditionally on this branch.
                this.sMB.GetTimingRange(8, ref this.timingrange.csTRFC, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(8, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(8, iChannel, false);
                this.CreateItem(this.stack_main, "tRFC", this.sValue, this.timingrange.csTRFC, this.setValue);
                this.CurrentSetting[8] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tWR (ID 9) and tWTR (ID 10) precede the optional DDR4 row.
                this.sMB.GetTimingRange(9, ref this.timingrange.csTWR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(9, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(9, iChannel, false);
                this.CreateItem(this.stack_main, "tWR", this.sValue, this.timingrange.csTWR, this.setValue);
                this.CurrentSetting[9] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(10, ref this.timingrange.csTWTR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(10, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(10, iChannel, false);
                this.CreateItem(this.stack_main, "tWTR", this.sValue, this.timingrange.csTWTR, this.setValue);
                this.CurrentSetting[10] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tWTR_L is added only when bDDR4 is set; otherwise no row appears and slot 11
                // stays -1.
                if (MOTHERBOARD_VARIABLE.bDDR4)
                {
                    this.sMB.GetTimingRange(11, ref this.timingrange.csTWTR_L, ref this.bDimm);
                    this.sValue = this.sMB.GetTimingValue(11, iChannel);
                    if (!bTimingValue)
                        this.setValue = this.sMB.GetSetTimingValue(11, iChannel, false);
                    this.CreateItem(this.stack_main, "tWTR_L", this.sValue, this.timingrange.csTWTR_L, this.setValue);
                    this.CurrentSetting[11] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);
                }

                // tRRD (ID 12) is unconditional, while its _L variant below depends on bDDR4.
                this.sMB.GetTimingRange(12, ref this.timingrange.csTRRD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(12, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(12, iChannel, false);
                this.CreateItem(this.stack_main, "tRRD", this.sValue, this.timingrange.csTRRD, this.setValue);
                this.CurrentSetting[12] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tRRD_L follows the same DDR4 gate, so without DDR4 slot 13 stays -1.
                if (MOTHERBOARD_VARIABLE.bDDR4)
                {
                    this.sMB.GetTimingRange(13, ref this.timingrange.csTRRD_L, ref this.bDimm);
                    this.sValue = this.sMB.GetTimingValue(13, iChannel);
                    if (!bTimingValue)
                        this.setValue = this.sMB.GetSetTimingValue(13, iChannel, false);
                    this.CreateItem(this.stack_main, "tRRD_L", this.sValue, this.timingrange.csTRRD_L, this.setValue);
                    this.CurrentSetting[13] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);
                }

                // tRTP (ID 14) and tFAW (ID 15) are unconditional on this branch.
                this.sMB.GetTimingRange(14, ref this.timingrange.csTRTP, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(14, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(14, iChannel, false);
                this.CreateItem(this.stack_main, "tRTP", this.sValue, this.timingrange.csTRTP, this.setValue);
                this.CurrentSetting[14] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(15, ref this.timingrange.csTFAW, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(15, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(15, iChannel, false);
                this.CreateItem(this.stack_main, "tFAW", this.sValue, this.timingrange.csTFAW, this.setValue);
                this.CurrentSetting[15] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tCWL is ID 17; ID 16 is skipped here as on the other branches.
                this.sMB.GetTimingRange(17, ref this.timingrange.cstCWL, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(17, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(17, iChannel, false);
                // iTWCL is parsed from the same set value just before the row is built, so on this
                // branch it always equals CurrentSetting[17].
                this.iTWCL = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);
                this.CreateItem(this.stack_main, "tCWL", this.sValue, this.timingrange.cstCWL, this.setValue);
                this.CurrentSetting[17] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // tCKE (ID 18) ends this branch; the tCCD IDs 21 to 24 are not queried here.
                this.sMB.GetTimingRange(18, ref this.timingrange.cstCKE, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(18, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(18, iChannel, false);
                this.CreateItem(this.stack_main, "tCKE", this.sValue, this.timingrange.cstCKE, this.setValue);
                this.CurrentSetting[18] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);
            }

            // The timing header and its spacer are added for every non-AMD system, and the vendor
            // string is queried again to decide this.
            if (!this.sMB.SystemInfor(100, 0).Equals("AMD"))
            {
                Label label_title = new Label();
                label_title.Width = 334;
                label_title.Height = 27;
                label_title.FontSize = 14;
                label_title.FontFamily = new FontFamily("Calibri");
                label_title.Content = this.FindResource("m_AD_DRAM_Timing") as string;
                label_title.Foreground = (SolidColorBrush)this.FindResource("Label_content_color");
                this.stack_main.Children.Add(label_title);

                this.CreateSpaceLine(this.stack_main, 5, 0);
            }

            // This is the same CPU-name test as the first branch, so these rows reuse the iChannel
            // and bTimingValue set there.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X"))
            {
                // The read-to-read group uses IDs 49 to 52; ID 53 is skipped.
                this.sMB.GetTimingRange(49, ref this.timingrange.csTRDRDDR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(49, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(49, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDR", this.sValue, this.timingrange.csTRDRDDR, this.setValue);
                // As in this CPU's configuration rows, the fallback converts sValue rather than
                // setValue.
                this.CurrentSetting[49] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(50, ref this.timingrange.csTRDRDDD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(50, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(50, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDD", this.sValue, this.timingrange.csTRDRDDD, this.setValue);
                this.CurrentSetting[50] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRDRDDS (ID 51) and its _L variant (ID 52) are queried back to back.
                this.sMB.GetTimingRange(51, ref this.timingrange.csTRDRDDS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(51, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(51, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDS", this.sValue, this.timingrange.csTRDRDDS, this.setValue);
                this.CurrentSetting[51] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(52, ref this.timingrange.csTRDRDDS_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(52, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(52, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDS_L", this.sValue, this.timingrange.csTRDRDDS_L, this.setValue);
                this.CurrentSetting[52] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // The write-to-write group uses IDs 54 to 57.
                this.sMB.GetTimingRange(54, ref this.timingrange.csTWRWRDR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(54, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(54, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDR", this.sValue, this.timingrange.csTWRWRDR, this.setValue);
                this.CurrentSetting[54] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(55, ref this.timingrange.csTWRWRDD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(55, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(55, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDD", this.sValue, this.timingrange.csTWRWRDD, this.setValue);
                this.CurrentSetting[55] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tWRWRDS (ID 56) and tWRWRDS_L (ID 57) mirror the read-to-read _L pairing.
                this.sMB.GetTimingRange(56, ref this.timingrange.csTWRWRDS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(56, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(56, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDS", this.sValue, this.timingrange.csTWRWRDS, this.setValue);
                this.CurrentSetting[56] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(57, ref this.timingrange.csTWRWRDS_L, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(57, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(57, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDS_L", this.sValue, this.timingrange.csTWRWRDS_L, this.setValue);
                this.CurrentSetting[57] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // IDs 63 to 66 are added before IDs 59 to 61, so the on-screen order differs from
                // ID order. Each row still stores into the slot of its own ID, so CurrentSetting
                // does not depend on that order.
                this.sMB.GetTimingRange(63, ref this.timingrange.csTRDWRSR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(63, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(63, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRSR", this.sValue, this.timingrange.csTRDWRSR, this.setValue);
                this.CurrentSetting[63] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(64, ref this.timingrange.csTRDWRDR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(64, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(64, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDR", this.sValue, this.timingrange.csTRDWRDR, this.setValue);
                this.CurrentSetting[64] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tRDWRDD (ID 65) and tRDWRDS (ID 66) close the read-to-write group.
                this.sMB.GetTimingRange(65, ref this.timingrange.csTRDWRDD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(65, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(65, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDD", this.sValue, this.timingrange.csTRDWRDD, this.setValue);
                this.CurrentSetting[65] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(66, ref this.timingrange.csTRDWRDS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(66, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(66, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDS", this.sValue, this.timingrange.csTRDWRDS, this.setValue);
                this.CurrentSetting[66] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // IDs 58 and 62 are not queried on this branch.
                this.sMB.GetTimingRange(59, ref this.timingrange.csTWRRDDR, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(59, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(59, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDR", this.sValue, this.timingrange.csTWRRDDR, this.setValue);
                this.CurrentSetting[59] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                this.sMB.GetTimingRange(60, ref this.timingrange.csTWRRDDD, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(60, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(60, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDD", this.sValue, this.timingrange.csTWRRDDD, this.setValue);
                this.CurrentSetting[60] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);

                // tWRRDDS (ID 61) is the last timing row for SkyLake-X and Cascade Lake-X; no
                // spacer follows it.
                this.sMB.GetTimingRange(61, ref this.timingrange.csTWRRDDS, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(61, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(61, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDS", this.sValue, this.timingrange.csTWRRDDS, this.setValue);
                this.CurrentSetting[61] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.sValue);
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Name.Contains("SkyLake"))
            {
                // This branch uses IDs 76 to 91, starting with the read-to-read group, IDs 76 to
                // 79.
                this.sMB.GetTimingRange(76, ref this.timingrange.csTRDRDSG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(76, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(76, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDSG", this.sValue, this.timingrange.csTRDRDSG, this.setValue);
                // On this branch the fallback converts setValue, matching the general Intel
                // configuration rows.
                this.CurrentSetting[76] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(77, ref this.timingrange.csTRDRDDG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(77, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(77, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDG", this.sValue, this.timingrange.csTRDRDDG, this.setValue);
                this.CurrentSetting[77] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(78, ref this.timingrange.csTRDRDDR2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(78, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(78, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDR2", this.sValue, this.timingrange.csTRDRDDR2, this.setValue);
                this.CurrentSetting[78] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(79, ref this.timingrange.csTRDRDDD2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(79, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(79, iChannel, false);
                this.CreateItem(this.stack_main, "tRDRDDD2", this.sValue, this.timingrange.csTRDRDDD2, this.setValue);
                this.CurrentSetting[79] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // The write-to-write group follows with IDs 80 to 83.
                this.sMB.GetTimingRange(80, ref this.timingrange.csTWRWRSG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(80, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(80, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRSG", this.sValue, this.timingrange.csTWRWRSG, this.setValue);
                this.CurrentSetting[80] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(81, ref this.timingrange.csTWRWRDG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(81, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(81, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDG", this.sValue, this.timingrange.csTWRWRDG, this.setValue);
                this.CurrentSetting[81] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(82, ref this.timingrange.csTWRWRDR2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(82, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(82, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDR2", this.sValue, this.timingrange.csTWRWRDR2, this.setValue);
                this.CurrentSetting[82] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(83, ref this.timingrange.csTWRWRDD2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(83, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(83, iChannel, false);
                this.CreateItem(this.stack_main, "tWRWRDD2", this.sValue, this.timingrange.csTWRWRDD2, this.setValue);
                this.CurrentSetting[83] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // IDs 88 to 91 are added before IDs 84 to 87. As elsewhere, the slot follows the
                // ID, not the row's position.
                this.sMB.GetTimingRange(88, ref this.timingrange.csTWRRDSG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(88, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(88, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDSG", this.sValue, this.timingrange.csTWRRDSG, this.setValue);
                this.CurrentSetting[88] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(89, ref this.timingrange.csTWRRDDG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(89, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(89, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDG", this.sValue, this.timingrange.csTWRRDDG, this.setValue);
                this.CurrentSetting[89] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(90, ref this.timingrange.csTWRRDDR2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(90, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(90, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDR2", this.sValue, this.timingrange.csTWRRDDR2, this.setValue);
                this.CurrentSetting[90] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(91, ref this.timingrange.csTWRRDDD2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(91, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(91, iChannel, false);
                this.CreateItem(this.stack_main, "tWRRDDD2", this.sValue, this.timingrange.csTWRRDDD2, this.setValue);
                this.CurrentSetting[91] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // The read-to-write group, IDs 84 to 87, comes last on screen.
                this.sMB.GetTimingRange(84, ref this.timingrange.csTRDWRSG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(84, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(84, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRSG", this.sValue, this.timingrange.csTRDWRSG, this.setValue);
                this.CurrentSetting[84] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(85, ref this.timingrange.csTRDWRDG, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(85, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(85, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDG", this.sValue, this.timingrange.csTRDWRDG, this.setValue);
                this.CurrentSetting[85] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                this.sMB.GetTimingRange(86, ref this.timingrange.csTRDWRDR2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(86, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(86, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDR2", this.sValue, this.timingrange.csTRDWRDR2, this.setValue);
                this.CurrentSetting[86] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // ID 87 is the last timing this branch queries; slot 92 is never filled on any
                // branch.
                this.sMB.GetTimingRange(87, ref this.timingrange.csTRDWRDD2, ref this.bDimm);
                this.sValue = this.sMB.GetTimingValue(87, iChannel);
                if (!bTimingValue)
                    this.setValue = this.sMB.GetSetTimingValue(87, iChannel, false);
                this.CreateItem(this.stack_main, "tRDWRDD2", this.sValue, this.timingrange.csTRDWRDD2, this.setValue);
                this.CurrentSetting[87] = int.TryParse(this.setValue, System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : (int)Convert.ToDouble(this.setValue);

                // Only this branch ends its timing section with a spacer.
                this.CreateSpaceLine(this.stack_main, 5, 0);
            }

            // Runs once every row exists and before the set-value file is loaded or saved.
            this.SetStaticValue();

            // AMD systems neither load nor save a set-value file.
            if (!this.sMB.SystemInfor(100, 0).Equals("AMD"))
            {
                // When CheckSetValueFile returned true, the stored values are loaded for the
                // channel index held in slot 0. Otherwise the values just read from the board are
                // written out with SaveSetValue.
                if (bTimingValue)
                    this.LoadSetValue(this.CurrentSetting[0]);
                else
                    this.SaveSetValue();
            }

            // Copying after the load or save step makes both arrays start identical, whatever that
            // step left in CurrentSetting; slots that no row touched stay -1 in both.
            for (i = 0; i <= 92; i++)
            {
                this.ApplySetting[i] = this.CurrentSetting[i];
            }
            // VerticalHIC must exist as a Style resource, because both the lookup and the direct
            // cast throw otherwise.
            this.headereditem.Style = (Style)this.FindResource("VerticalHIC");

            // stack_main becomes the control's only item and the control becomes the
            // ScrollViewer's content, so the whole list of rows scrolls as one.
            this.headereditem.Items.Add(this.stack_main);
            this.ScrollViewer.Content = this.headereditem;

            #endregion
            #endregion
        }
    }
}
