/*
 * Shows a hardware warning window at the right edge of the primary work area and keeps it in step
 * with sensor readings taken through a Mainboard object. The constructor builds the background
 * images, the caption, an exit button and thirteen hidden label/value row pairs. ReadWarningValue
 * then loads user limits from Warning.wr into WarningValue. ShowInfor runs once during
 * construction and then every 2.5 seconds on a DispatcherTimer. It has Caculate_ShowingItems
 * compare readings with those limits, set bWarningStatus and count the flagged items, then has
 * Reset_WarningItemPosition pack the flagged rows together. The window closes itself when nothing
 * is flagged, and closing stops the timer.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Reflection;

using CommandCenter.MB;
using System.Windows.Threading;

namespace CommandCenter
{
    public partial class Warning_Notify : Window // SystemAlert window 系統警告視窗
    {
        #region Warning_Notify. System Warning Windows

        /// <summary>
        /// Per-item flags that Caculate_ShowingItems writes and Reset_WarningItemPosition reads,
        /// indexed by WarningNotifyItem (0 for 3.3 V through 12 for system temperature); only
        /// indexes 0 to 12 are used. A fan or temperature flag is rewritten only when its sensor
        /// gate passes and its limit is set, so otherwise it keeps whatever value it had before.
        /// </summary>
        private bool[] bWarningStatus = new bool[20];
        /// <summary>
        /// Limits loaded by ReadWarningValue; -1 means no limit and turns that comparison off.
        /// Slots 0 to 7 hold low/high pairs for 3.3 V, 5 V, 12 V and Vcore. Slot 8 is the CPU fan
        /// minimum, which CPU fan 2 also uses, and 9 to 13 are the other five fan minimums. Slots
        /// 14/15 hold the CPU temperature maximum in C/F, and 16/17 the same for system
        /// temperature. Slots 18 to 31 stay at -1.
        /// </summary>
        private double[] WarningValue = new double[32];
        //私有變數宣告
        Mainboard sMB = null;

        #region 左上角到右下角的內部物件宣告
        //系統警告按鈕宣告
        private Image Btn_Exit = new Image();

        //背景
        private Image image_middle = new Image();
        /// <summary>
        /// The middle and bottom images are fields, unlike the top strip, because every ShowInfor
        /// call changes the middle image's row span and moves the bottom image under the last
        /// visible warning row.
        /// </summary>
        private Image image_bottom = new Image();
        
        // Update time  --- 2015/07/25
        private DispatcherTimer DT_ShowHW = new DispatcherTimer();
        /// <summary>
        /// Set by the Closed handler. The constructor reads it after the first ShowInfor, so a
        /// window that closed itself during construction never starts its timer.
        /// </summary>
        private bool bClosed = false;
        //warning notify update  ---2015/07/08
        private int iSumWarning = 0;

        //warning notify main value
        private TextBlock text1 = new TextBlock();  
        private TextBlock text2 = new TextBlock();
        private TextBlock text3 = new TextBlock();
        private TextBlock text4 = new TextBlock();
        private TextBlock text5 = new TextBlock();
        private TextBlock text6 = new TextBlock();
        private TextBlock text7 = new TextBlock();
        private TextBlock text8 = new TextBlock();
        private TextBlock text9 = new TextBlock();
        private TextBlock text10 = new TextBlock();
        private TextBlock text11 = new TextBlock();
        private TextBlock text12 = new TextBlock();
        private TextBlock text13 = new TextBlock();
        //warning notify sub value  
        private TextBlock text1_content = new TextBlock();
        /// <summary>
        /// Value partner of each label above: textN_content shows the live reading for the item
        /// captioned by textN, and Reset_WarningItemPosition always shows, hides and moves the two
        /// together in the same grid row.
        /// </summary>
        private TextBlock text2_content = new TextBlock();
        private TextBlock text3_content = new TextBlock();
        private TextBlock text4_content = new TextBlock();
        private TextBlock text5_content = new TextBlock();
        private TextBlock text6_content = new TextBlock();
        private TextBlock text7_content = new TextBlock();
        private TextBlock text8_content = new TextBlock();
        private TextBlock text9_content = new TextBlock();
        private TextBlock text10_content = new TextBlock();
        private TextBlock text11_content = new TextBlock();
        private TextBlock text12_content = new TextBlock();
        private TextBlock text13_content = new TextBlock();

        #endregion

        /// <summary>
        /// Needs a non-null Mainboard, because every refresh reads sensors through it. Order
        /// matters here: the row pairs are created before ShowInfor lays them out, limits are read
        /// before the first evaluation, and the Closed handler is attached before ShowInfor, which
        /// may close the window straight away.
        /// </summary>
        public Warning_Notify(Mainboard _MB)
        {
            InitializeComponent();
            sMB = _MB;
            #region Set position Left Bottom corner
            // Init WarningValue
            for (int index = 0; index < 32; index++)
                WarningValue[index] = -1f;

            // Uxscale receives the AppliedDPI registry value. It stays 0 when the key or the value
            // is missing, and the scale computation below then falls back to a factor of 1.
            int Uxscale = 0;
            int iDpiScaling = 0;
            String str = null;
            String str_DWM = null;

            int screen_left = 0 ,screen_right = 0;
            double screen_scale = 0;

            #region Registry scale
            // get system resolution 
            object objDpiRegistry;
            Microsoft.Win32.RegistryKey rk, DWMrk;
            // The per-user WindowMetrics key is opened read-only. A missing key gives null and a
            // missing value gives null from GetValue, and both cases leave Uxscale at 0 instead of
            // throwing.
            rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\Desktop\\WindowMetrics");
            if (rk != null)
            {
                objDpiRegistry = rk.GetValue("AppliedDPI");
                if (objDpiRegistry != null)
                {
                    str = rk.GetValue("AppliedDPI").ToString();
                    // The registry text goes through double and is cast to int, so a stored value
                    // such as 120 ends up as the integer 120.
                    Uxscale = (int)System.Convert.ToDouble(str);
                }
            }
            

            // to get registry value UseDpiScaling
            DWMrk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\DWM");
            if (DWMrk != null)
            {
                objDpiRegistry = DWMrk.GetValue("UseDpiScaling");
                if (objDpiRegistry != null)
                {
                    str_DWM = DWMrk.GetValue("UseDpiScaling").ToString();
                    iDpiScaling = (int)System.Convert.ToDouble(str_DWM);
                }
            }
            else
            {
                // The machine-wide DWM key is read only when the per-user DWM key does not exist
                // at all. It is not read when the per-user key exists but lacks UseDpiScaling.
                Microsoft.Win32.RegistryKey DWMLrk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\DWM");
                if (DWMLrk != null)
                {
                    objDpiRegistry = DWMLrk.GetValue("UseDpiScaling");
                    if (objDpiRegistry != null)
                    {
                        str_DWM = DWMLrk.GetValue("UseDpiScaling").ToString();
                        iDpiScaling = (int)System.Convert.ToDouble(str_DWM);
                    }
                }
            }
            #endregion

            // get system resolution scale 
            var screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;

            // The code treats these work-area edges as pixels and turns the right edge into WPF
            // units by dividing by the scale computed below.
            screen_left = System.Windows.Forms.SystemInformation.WorkingArea.Left;   //主視窗上圖形的左上座標-x軸
            screen_right = System.Windows.Forms.SystemInformation.WorkingArea.Right;

            // AppliedDPI / 0.96 / 100 gives the scale factor: 144 becomes 150 and then 1.5, and 96
            // becomes 1.0. With no registry value (Uxscale 0) the factor is 1, which also keeps
            // the division below away from zero.
            screen_scale = (Uxscale > 0) ? ((double)Uxscale / 0.96) / 100 : 1;

            // Example: a work area ending at 2880 pixels with scale 1.5 gives 1920 units, so the
            // window's right edge lands on the work area's right edge once Left is set.
            double screen_scale_right = screen_right / screen_scale;

            // Truncates toward zero, e.g. 1366 / 1.25 = 1092.8 becomes 1092, which can leave the
            // window up to one unit short of the edge.
            screen_right = (int)screen_scale_right;

            // Relies on Width already being set when InitializeComponent runs. Only the horizontal
            // position is set in this constructor.
            this.Left = screen_right - this.Width;
            #endregion

            #region Set Background Image
            #region bg_top

            // The top strip spans both grid columns in row 0. It also acts as the drag handle
            // through main_MouseLeftButtonDown, because the window is moved by its content rather
            // than by a title bar.
            Image image_top = new Image();
            // Image_Path is placed directly between the pack prefix and a folder\file name, with
            // no separator added here, the same way as for every other image in this class.
            image_top.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Warning_Notify\warning_bg_top.png"));
            image_top.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            image_top.Width = 321;
            image_top.Height = 33;
            image_top.Stretch = System.Windows.Media.Stretch.Fill;
            image_top.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(main_MouseLeftButtonDown);

            Grid.SetColumnSpan(image_top, 2);
            this.grid.Children.Add(image_top);
            Grid.SetRow(image_top, 0);
            Grid .SetColumn(image_top, 0);
            #endregion

            #region Exit button
            // Starts with the default close image. Its Tag "Exit" is the string the four UIBtn
            // handlers switch on, so the tag and their case labels must stay identical.
            Btn_Exit.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"SideBar\close_default.png"));
            Btn_Exit.Tag = "Exit";
            Btn_Exit.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            Btn_Exit.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Btn_Exit.Width = 28;
            Btn_Exit.Height = 28;

            Btn_Exit.Margin = new Thickness(0, 5, 18, 0);

            this.grid.Children.Add(Btn_Exit);
            // Spanning rows 0 and 1 in column 1, right-aligned with a top margin, keeps the button
            // in the top-right corner over the top strip.
            Grid.SetRowSpan(Btn_Exit, 2);
            Grid.SetRow(Btn_Exit, 0);
            Grid.SetColumn(Btn_Exit, 1);
            #endregion

            // These handlers drive the button image through SetUIBtnStatus. Entering shows the
            // "down" image, pressing shows the "over" image, leaving restores "default", and
            // releasing restores "default" and then closes the window.
            Btn_Exit.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(UIBtn_MouseUp);
            Btn_Exit.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(UIBtn_MouseDown);
            Btn_Exit.MouseEnter += new System.Windows.Input.MouseEventHandler(UIBtn_MouseEnter);
            Btn_Exit.MouseLeave += new System.Windows.Input.MouseEventHandler(UIBtn_MouseLeave);

            // The icon spans rows 1 to 3 on the left. ZIndex 10 keeps it above the middle
            // background, which is added to the grid later and would otherwise draw over it,
            // because children with equal ZIndex draw in the order they were added.
            Image image_caption = new Image(); 
            image_caption.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Warning_Notify\WarningNotify.png"));
            image_caption.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            image_caption.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            image_caption.Width = 77;
            image_caption.Height = 77;
            image_caption.Stretch = System.Windows.Media.Stretch.Fill;
            

            grid.Children.Add(image_caption);
            Panel.SetZIndex(image_caption, 10);
            Grid.SetRowSpan(image_caption, 3);
            Grid.SetColumnSpan(image_caption , 2);
            Grid.SetRow(image_caption, 1);
            Grid.SetColumn(image_caption, 0);
            #region caption text ' Warning !'
            // Caption sits in row 1, column 1. It gets the same ZIndex 10 as the icon so the
            // middle background added later does not cover it.
            TextBlock textcaption = new TextBlock();
            textcaption.Width = 244;
            textcaption.Text ="Warning !";
            textcaption.Margin = new Thickness(10, 0, 0, 0);
            textcaption.FontSize = 18;
            textcaption.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 89, 102));
            Panel.SetZIndex(textcaption, 10);
            grid.Children.Add(textcaption);

            Grid.SetRow(textcaption, 1);
            Grid.SetColumn(textcaption, 1);
            #endregion

            #endregion
            // Initial layout is sized for 12 rows. The first ShowInfor call replaces this with the
            // real count before the window is shown to the user.
            iSumWarning = 12 ;
            // 系統資訊中間連接部分

            image_middle.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"SideBar\bg_middle.png"));
            image_middle.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            image_middle.Width = 321;
            // Height is fixed here at 25 × 13 = 325 units. Later refreshes change only the grid
            // row span, not this explicit height.
            image_middle.Height = 25*(iSumWarning+1);
            image_middle.Stretch = System.Windows.Media.Stretch.Fill;

            grid.Children.Add(image_middle);
            Grid.SetColumnSpan(image_middle, 2);
            // Spans the caption row plus one row per warning, so with 12 warnings it covers grid
            // rows 1 to 13.
            Grid.SetRowSpan(image_middle, iSumWarning + 1 );
            Grid.SetRow(image_middle, 1);
            Grid.SetColumn(image_middle, 0);





            #region bg_bottom
            //原: warning notify bg image

            image_bottom.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Warning_Notify\warning_bg_bottom.png"));
            image_bottom.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            image_bottom.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            image_bottom.Width = 321;
            image_bottom.Height = 33;
            image_bottom.Stretch = System.Windows.Media.Stretch.Fill;

            grid.Children.Add(image_bottom);

            Grid.SetColumnSpan(image_bottom, 2);
            Grid.SetRowSpan(image_bottom , 2);

            // The bottom piece goes right after the last warning row. Warning rows start at 2, so
            // with 12 items the last one is row 13 and the bottom lands on row 14.
            Grid.SetRow(image_bottom, iSumWarning + 2 );
            Grid.SetColumn(image_bottom, 0);
            #endregion


            #region   show system Notification item 
            // Each call adds one hidden label/value pair at grid row index+1 (rows 2 to 14) in
            // column 1. text1 to text13 get captions in the same order in which
            // Reset_WarningItemPosition tests the WarningNotifyItem flags, so each textN always
            // matches the flag that reveals it.
            Create_WarningItem(text1, text1_content, WN_Caption._3V, 1);
            Create_WarningItem(text2, text2_content, WN_Caption._5V, 2);
            Create_WarningItem(text3, text3_content, WN_Caption._12V, 3);
            Create_WarningItem(text4, text4_content, WN_Caption.VCore, 4);
            Create_WarningItem(text5, text5_content, WN_Caption.CPU_Fan, 5);
            Create_WarningItem(text6, text6_content, WN_Caption.CPU_Fan2, 6);
            Create_WarningItem(text7, text7_content, WN_Caption.Sys1, 7);
            Create_WarningItem(text8, text8_content, WN_Caption.Sys2, 8);
            Create_WarningItem(text9, text9_content, WN_Caption.Sys3, 9);
            Create_WarningItem(text10, text10_content, WN_Caption.Sys4, 10);
            Create_WarningItem(text11, text11_content, WN_Caption.Sys5, 11);
            Create_WarningItem(text12, text12_content, WN_Caption.CPU_Temp, 12);
            Create_WarningItem(text13, text13_content, WN_Caption.SYS_Temp, 13);

            // Limits must be loaded before the first evaluation. With every slot still -1, nothing
            // could be flagged and the window would close at once.
            ReadWarningValue();  //read .wr  warning value;
            // The poll ends when the window closes, whatever closes it.
            this.Closed += (s, e) => { bClosed = true; DT_ShowHW.Stop(); };
            // The first evaluation runs synchronously inside the constructor. If no reading is out
            // of range, it closes the window before the timer is ever started.
            ShowInfor();

            #region Show warning item when start up or updatetime  
            // A DispatcherTimer raises Tick on the UI thread, so Timer_ShowHW can change grid
            // children directly without marshalling.
            DT_ShowHW.Interval = new TimeSpan(0, 0, 0, 2, 500); //2.5s
            DT_ShowHW.Tick += new EventHandler(Timer_ShowHW);
            // Skipped when the first ShowInfor has already closed the window, because the Closed
            // handler has then set bClosed.
            if (!bClosed)
                DT_ShowHW.Start();
            #endregion


            #endregion
            grid .ShowGridLines = false;
        }

        /// <summary>
        /// One refresh: reflag and count the items, then stretch the middle background, move the
        /// bottom piece and pack the rows. Example with 3 flagged items: the middle image spans
        /// rows 1 to 4, the rows go to 2, 3 and 4, and the bottom image moves to row 5. An
        /// exception during layout closes the window. The counting call sits outside the try block,
        /// so its exceptions are not handled here.
        /// </summary>
        private void ShowInfor()
        {
            iSumWarning = Caculate_ShowingItems();
            // A count of zero closes the window, and the Closed handler then stops the timer so no
            // further refresh runs.
            if (iSumWarning == 0)
                Close();
            try
            {
                Grid.SetRowSpan(image_middle, iSumWarning + 1);
                Grid.SetRow(image_bottom, iSumWarning + 2);
                // Passes the same count it just used for the background, so rows past that count
                // stay hidden.
                Reset_WarningItemPosition(iSumWarning);
            }
            catch
            {
                Close();

            }
        }
        /// <summary>
        /// Tick handler. Every 2.5 seconds it re-reads all sensors through ShowInfor, until the
        /// window closes and the timer is stopped.
        /// </summary>
        private void Timer_ShowHW(object sender, EventArgs e)
        {
            ShowInfor();
        }

        /// <summary>
        /// Compares each reading with its limits, writes each item's flag into bWarningStatus and
        /// returns how many items are flagged. Voltages warn below their low limit or above their
        /// high limit, fans warn below their minimum, and temperatures warn above their C or F
        /// maximum. A limit of -1 skips that comparison. Fan and temperature checks run only when
        /// their SystemInfor query returns non-empty text. Each item adds at most one to the count.
        /// </summary>
        private int Caculate_ShowingItems()
        {
            int show_items = 0;
            // Low and high breach flags for the four voltages. They start false on every call and
            // are combined per item near the end of the method.
            bool bVolWarning3VL = false;
            bool bVolWarning3VH = false;
            bool bVolWarning5VL = false;
            bool bVolWarning5VH = false;
            bool bVolWarning12VL = false;
            bool bVolWarning12VH = false;
            bool bVolWarningVcoreL = false;
            bool bVolWarningVcoreH = false;

            #region To calc bool bVolWarning3VL ... and so on
            // Voltage limits sit at 2 × item and 2 × item + 1. 3.3 V (item 0) uses slots 0 and 1,
            // 5 V uses 2 and 3, 12 V uses 4 and 5, and Vcore uses 6 and 7. For 3.3 V the code
            // writes item + 0 and item + 1, which give the same slots because its ordinal is 0.
            if (WarningValue[(int)WarningNotifyItem._3V].CompareTo(-1f) > 0)
            {
                // Example: low limit 3.135 and reading 3.10 makes CompareTo negative, so the low
                // side is breached. A reading exactly equal to the limit does not warn.
                if (System.Convert.ToDouble(sMB.get33SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._3V]) < 0)
                {
                    bVolWarning3VL = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem._3V + 1].CompareTo(-1f) > 0)
            {
                // High side: only a reading strictly above the limit warns, e.g. limit 3.465 with
                // reading 3.5.
                if (System.Convert.ToDouble(sMB.get33SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._3V + 1]) > 0)
                {
                    bVolWarning3VH = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem._5V * 2].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.get5SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._5V * 2]) < 0)
                {
                    bVolWarning5VL = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem._5V * 2 + 1].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.get5SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._5V * 2 + 1]) > 0)
                {
                    bVolWarning5VH = true;
                }
            }
            // 12 V and, further down, Vcore repeat the same low/high pattern with their own sensor
            // getters and limit pairs 4/5 and 6/7.
            if (WarningValue[(int)WarningNotifyItem._12V * 2].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.get12SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._12V * 2]) < 0)
                {
                    bVolWarning12VL = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem._12V * 2 + 1].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.get12SensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem._12V * 2 + 1]) > 0)
                {
                    bVolWarning12VH = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem.Vcore * 2].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.getCPUSensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem.Vcore * 2]) < 0)
                {
                    bVolWarningVcoreL = true;
                }
            }
            if (WarningValue[(int)WarningNotifyItem.Vcore * 2 + 1].CompareTo(-1f) > 0)
            {
                if (System.Convert.ToDouble(sMB.getCPUSensorVolt(true)).CompareTo(WarningValue[(int)WarningNotifyItem.Vcore * 2 + 1]) > 0)
                {
                    bVolWarningVcoreH = true;
                }
            }
            #endregion
            #region To calc warning notify of Fan
            // Fan checks run only when SystemInfor returns non-empty text for that fan. When a
            // check is skipped, the fan's earlier flag stays as it was and the fan is not counted
            // this time.
            if (sMB.SystemInfor(53, 0) != "")
            {
                // Fan limits are minimums. With a slot 8 limit of 600, a reading of 450 rpm flags
                // the CPU fan, while exactly 600 rpm does not.
                if (WarningValue[8].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getCPUFan(false)).CompareTo(WarningValue[8]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.CPUFan] = true;
                        show_items++; // global count to know how many warning item should showing

                        
                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.CPUFan] = false;
                }

            }

            if (sMB.SystemInfor(54, 0) != "")
            {
                // CPU fan 2 has no limit of its own. It is compared with the CPU fan minimum in
                // slot 8, so one value in the file governs both fans.
                if (WarningValue[8].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getCPUFan2(false)).CompareTo(WarningValue[8]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.CPUFan2]=  true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.CPUFan2] = false;
                }

            }
            // System fans 1 to 5 use limit slots 9 to 13 in order, each gated by its own
            // SystemInfor query and compared with the same below-minimum rule.
            if (sMB.SystemInfor(55, 0) != "")
            {
                if (WarningValue[9].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getSYSFan1(false)).CompareTo(WarningValue[9]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SysFan1] = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SysFan1] = false;
                }

            }
            if (sMB.SystemInfor(56, 0) != "")
            {
                if (WarningValue[10].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getSYSFan2(false)).CompareTo(WarningValue[10]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SysFan2] = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SysFan2] = false;
                }

            }
            if (sMB.SystemInfor(57, 0) != "")
            {
                if (WarningValue[11].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getSYSFan3(false)).CompareTo(WarningValue[11]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SysFan3] = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SysFan3] = false;
                }

            }
            if (sMB.SystemInfor(58, 0) != "")
            {
                if (WarningValue[12].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getSYSFan4(false)).CompareTo(WarningValue[12]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SysFan4] = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SysFan4] = false;
                }

            }
            if (sMB.SystemInfor(59, 0) != "")
            {
                if (WarningValue[13].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sMB.getSYSFan5(false)).CompareTo(WarningValue[13]) < 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SysFan5] = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SysFan5] = false;
                }

            }

            if (sMB.SystemInfor(121, 0) != "")  // CPU temp if exist 
            {
                // Temperature comes back as whole degrees C. F is derived with integer math, which
                // truncates before adding 32: 37 C gives 333 / 5 = 66 and then 98 F, and 45 C
                // gives 81 and then 113 F.
                int cpu_C = sMB.getTemp(121, true);
                int cpu_F = (cpu_C * 9 / 5) + 32;
                // Records that the C check set the flag. The F branch below only clears the flag
                // when this stayed false, so an F reading under its limit cannot undo a C breach.
                bool bCpuTempC = false;
                if (WarningValue[14].CompareTo(-1f) > 0)
                {
                    // The C limit is a maximum: with a limit of 80, a reading of 81 C flags the
                    // item, while 80 C does not.
                    if (System.Convert.ToDouble(cpu_C).CompareTo(WarningValue[14]) > 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.CPUTemp] = true;
                        bCpuTempC = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.CPUTemp] = false;
                }
                // The C and F limits are checked independently. An item over either limit is
                // flagged and counted once.
                if (WarningValue[15].CompareTo(-1f) > 0)
                {
                    // Compares the truncated integer F value. With a limit of 98 F, 37 C gives 98
                    // F and does not warn, while 38 C gives 342 / 5 = 68, plus 32 = 100 F, and
                    // does.
                    if (System.Convert.ToDouble(cpu_F).CompareTo(WarningValue[15]) > 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.CPUTemp] = true;
                        if (!bCpuTempC)
                            show_items++;


                    }
                    else if (!bCpuTempC)
                        bWarningStatus[(int)WarningNotifyItem.CPUTemp] = false;
                }
            }

            // System temperature repeats the CPU logic with limit slots 16 (C) and 17 (F) and the
            // SYSTemp flag.
            if (sMB.SystemInfor(122, 0) != "")  // SYS temp if exist 
            {
                int sys_C = sMB.getTemp(122, true);
                int sys_F = sys_C * 9 / 5 + 32;
                bool bSysTempC = false;
                if (WarningValue[16].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sys_C).CompareTo(WarningValue[16]) > 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SYSTemp] = true;
                        bSysTempC = true;
                        show_items++;


                    }
                    else
                        bWarningStatus[(int)WarningNotifyItem.SYSTemp] = false;
                }

                if (WarningValue[17].CompareTo(-1f) > 0)
                {
                    if (System.Convert.ToDouble(sys_F).CompareTo(WarningValue[17]) > 0)
                    {
                        bWarningStatus[(int)WarningNotifyItem.SYSTemp] = true;
                        if (!bSysTempC)
                            show_items++;


                    }
                    else if (!bSysTempC)
                        bWarningStatus[(int)WarningNotifyItem.SYSTemp] = false;
                }
            }
            #endregion

            // Voltage flags are written on every call, true or false, unlike the fan and
            // temperature flags, because their breach flags are rebuilt from scratch each time.
            if (bVolWarning3VL  || bVolWarning3VH)
            {
                bWarningStatus[(int)WarningNotifyItem._3V] = true;
                show_items++;


            }
            else
                bWarningStatus[(int)WarningNotifyItem._3V] = false;

            if (bVolWarning5VL || bVolWarning5VH)
            {
                bWarningStatus[(int)WarningNotifyItem._5V] = true;
                show_items++;


            }
            else
                bWarningStatus[(int)WarningNotifyItem._5V] = false;

            if (bVolWarning12VL || bVolWarning12VH )
            {
                bWarningStatus[(int)WarningNotifyItem._12V] = true;
                show_items++;


            }
            else
                bWarningStatus[(int)WarningNotifyItem._12V] = false;

            if (bVolWarningVcoreL || bVolWarningVcoreH)
            {
                bWarningStatus[(int)WarningNotifyItem.Vcore] = true;
                show_items++;


            }
            else
                bWarningStatus[(int)WarningNotifyItem.Vcore] = false;



            // The count covers only items flagged by checks that ran in this call. A fan or
            // temperature flag kept from an earlier call is not counted.
            return show_items;
        }
        /// <summary>
        /// Walks the thirteen items in a fixed order and gives each flagged item the next free row,
        /// starting at grid row 2, with a freshly read value. Unflagged items are hidden. icount is
        /// the 1-based position among flagged items, and an item whose position goes past iSumItems
        /// is placed but stays hidden. Example: with only 12 V and CPU fan flagged, 12 V takes row
        /// 2 and CPU fan takes row 3.
        /// </summary>
        private void Reset_WarningItemPosition(int iSumItems)
        {
            int icount = 1;

            #region textblock and text contact content

            #region  warning notify main value

            if (bWarningStatus[(int)WarningNotifyItem._3V])
            {
                // iSumItems >= icount holds for every flagged row when the count matches the
                // flags. It hides a row only when a flag kept from an earlier call pushes icount
                // past the count.
                text1.Visibility =(iSumItems >= icount)?Visibility.Visible : Visibility.Hidden;
                text1_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                // Voltage text uses three decimals, so a reading of 3.3 shows as "3.300V" and 0.85
                // shows as "0.850V".
                text1_content.Text = sMB.get33SensorVolt(true).ToString("#0.000") + "V";

                // Row is icount + 1 because row 1 holds the caption, so the first flagged item
                // goes to row 2.
                Grid.SetRow(text1, icount + 1);
                Grid.SetRow(text1_content, icount + 1);
                

                icount++;
            }
            else
            {
                text1.Visibility = Visibility.Hidden;
                text1_content.Visibility = Visibility.Hidden;
            }

            // Each following block repeats this pattern with its own flag, getter and textN pair.
            // The order of the blocks sets the top-to-bottom order of the visible rows.
            if (bWarningStatus[(int)WarningNotifyItem._5V])
            {
                text2.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text2_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text2_content.Text = sMB.get5SensorVolt(true).ToString("#0.000") + "V";

                Grid.SetRow(text2, icount + 1);
                Grid.SetRow(text2_content, icount + 1);

                icount++;
            }
            else
            {
                text2.Visibility = Visibility.Hidden;
                text2_content.Visibility = Visibility.Hidden;
            }
            if (bWarningStatus[(int)WarningNotifyItem._12V])
            {
                text3.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text3_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text3_content.Text = sMB.get12SensorVolt(true).ToString("#0.000") + "V";

                Grid.SetRow(text3, icount + 1);
                Grid.SetRow(text3_content, icount + 1);

                icount++;
            }
            else
            {
                text3.Visibility = Visibility.Hidden;
                text3_content.Visibility = Visibility.Hidden;
            }
            if (bWarningStatus[(int)WarningNotifyItem.Vcore])
            {
                text4.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text4_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text4_content.Text = sMB.getCPUSensorVolt(true).ToString("#0.000") + "V" ;

                Grid.SetRow(text4, icount + 1);
                Grid.SetRow(text4_content, icount + 1);

                icount++;
            }
            else
            {
                text4.Visibility = Visibility.Hidden;
                text4_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.CPUFan])
            {
                text5.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text5_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                // Fan speed is shown as the getter's value followed by " rpm", with no number
                // formatting.
                text5_content.Text = sMB.getCPUFan(false).ToString()+ " rpm";

                Grid.SetRow(text5, icount + 1);
                Grid.SetRow(text5_content, icount + 1);

                icount++;
            }
            else
            {
                text5.Visibility = Visibility.Hidden;
                text5_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.CPUFan2])
            {
                text6.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text6_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text6_content.Text = sMB.getCPUFan2(false).ToString() + " rpm";
                Grid.SetRow(text6, icount + 1);
                Grid.SetRow(text6_content, icount + 1);
                icount++;
            }
            else
            {
                text6.Visibility = Visibility.Hidden;
                text6_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.SysFan1])
            {
                text7.Visibility = (iSumItems >= icount) ?Visibility.Visible : Visibility.Hidden;
                text7_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text7_content.Text = sMB.getSYSFan1(false).ToString() + " rpm";
                Grid.SetRow (text7, icount + 1);
                Grid.SetRow(text7_content, icount + 1);
                icount++;
            }
            else
            {
                text7.Visibility = Visibility.Hidden;
                text7_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.SysFan2])
            {
                text8.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text8_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text8_content.Text = sMB.getSYSFan2(false).ToString() + " rpm";

                Grid.SetRow(text8, icount + 1);
                Grid.SetRow(text8_content, icount + 1);
                icount++;
            }
            else
            {
                text8.Visibility = Visibility.Hidden;
                text8_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.SysFan3])
            {
                text9.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text9_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text9_content.Text = sMB.getSYSFan3(false).ToString() + " rpm";
                Grid.SetRow(text9, icount + 1);
                Grid.SetRow(text9_content, icount + 1);
                icount++;
            }
            else
            {
                text9.Visibility = Visibility.Hidden;
                text9_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.SysFan4])
            {
                text10.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text10_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text10_content.Text = sMB.getSYSFan4(false).ToString() + " rpm";
                Grid.SetRow(text10, icount + 1);
                Grid.SetRow(text10_content, icount + 1);

                icount++;
            }
            else
            {
                text10.Visibility = Visibility.Hidden;
                text10_content.Visibility = Visibility.Hidden;
            }

            if (bWarningStatus[(int)WarningNotifyItem.SysFan5])
            {
                text11.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text11_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text11_content.Text = sMB.getSYSFan5(false).ToString() + " rpm";
                Grid.SetRow(text11, icount + 1);
                Grid.SetRow(text11_content, icount + 1);
                icount++;
            }
            else
            {
                text11.Visibility = Visibility.Hidden;
                text11_content.Visibility = Visibility.Hidden;
            }

            // Degree sign used in both temperature rows, giving text such as "45 °C / 113 °F".
            char dimension = '°';
            if (bWarningStatus[(int)WarningNotifyItem.CPUTemp])
            {
                text12.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text12_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                // The sensor is read again here instead of reusing the value from the counting
                // step, so the number shown can differ slightly from the one that set the flag.
                int tempC = sMB.getTemp(121, true);
                int tempF = (tempC * 9 / 5) + 32;
                text12_content.Text = String.Format("{0} {1}C / {2} {3}F", tempC, dimension, tempF, dimension);

                Grid.SetRow(text12, icount + 1);
                Grid.SetRow(text12_content, icount + 1);
                icount++;
            }
            else
            {
                text12.Visibility = Visibility.Hidden;
                text12_content.Visibility = Visibility.Hidden;
            }
            // System temperature row uses sensor 122 and the same C-to-F integer conversion as the
            // CPU row above.
            if (bWarningStatus[(int)WarningNotifyItem.SYSTemp])
            {
                text13.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                text13_content.Visibility = (iSumItems >= icount) ? Visibility.Visible : Visibility.Hidden;
                int tempC = sMB.getTemp(122, true);
                int tempF = (tempC * 9 / 5) + 32;
                text13_content.Text = String.Format("{0} {1}C / {2} {3}F", tempC, dimension, tempF, dimension);

                Grid.SetRow(text13, icount + 1);
                Grid.SetRow(text13_content, icount + 1);
                icount++;
            }
            else
            {
                text13.Visibility = Visibility.Hidden;
                text13_content.Visibility = Visibility.Hidden;
            }
            #endregion
            #endregion
        }

        // To init  TextBlock items 
        private void Create_WarningItem(TextBlock text, TextBlock text_content, WN_Caption caption, int icount)
        {
            #region textblock items
            // Label text comes from the enum member's WarningNotifyAttribute, e.g. "System Fan 1"
            // for WN_Caption.Sys1, drawn in white Calibri 14.
            text.Text = WarningNotifyAttribute.GetEnumDescription(caption) ;
            text.Foreground = System.Windows.Media.Brushes.White;
            text.FontSize = 14;
            text.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            text.Margin = new Thickness(5, 0, 0, 0);
            text.FontFamily = new System.Windows.Media.FontFamily("Calibri");

            // Starts hidden. Only Reset_WarningItemPosition makes a row visible, and only after
            // the item has been flagged.
            text.Visibility = Visibility.Hidden;
            grid.Children.Add(text);
            // Initial row index + 1 matches the full 13-item layout. Reset_WarningItemPosition
            // moves the row whenever the item is flagged.
            Grid.SetRow(text, icount +1 );
            Grid.SetColumn(text, 1);
            #endregion
            #region textblock content

            // Placeholder value. Reset_WarningItemPosition replaces it with a formatted reading
            // before the row is ever made visible.
            text_content.Text = "0.111V";
            text_content.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 125, 255));
            text_content.FontSize = 14;
            text_content.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
            // The left margin of 151 puts the value to the right of its label, because both share
            // column 1 and the same row.
            text_content.Margin = new Thickness(151, 0, 0, 0);
            text_content.FontFamily = new System.Windows.Media.FontFamily("Calibri");

            text_content.Visibility = Visibility.Hidden;
            grid.Children.Add(text_content);

            Grid.SetRow(text_content, icount + 1);
            Grid.SetColumn(text_content, 1);
            #endregion
        }
        /// <summary>
        /// Releasing the exit button resets its image to default and then closes the window, which
        /// also stops the refresh timer through the Closed handler. Btn_Exit is the only element
        /// wired to these handlers, so sender is always that Image.
        /// </summary>
        private void UIBtn_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            int iButton = 0;
            var uiObject = sender as Image;
            switch (uiObject.Tag as string)
            {
                
                case "Exit":
                    SetUIBtnStatus(sender, (int)UIBtn.Exit, (int)UIBtnStatus.Default);
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Pressing the exit button swaps in the "over" image set.
        /// </summary>
        private void UIBtn_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            int iButton = 0;
            var uiObject = sender as Image;
            switch (uiObject.Tag as string)
            {
                
                case "Exit":
                    SetUIBtnStatus(sender, (int)UIBtn.Exit, (int)UIBtnStatus.Over);
                    break;
            }
        }

        /// <summary>
        /// Hovering over the exit button swaps in the "down" image set. The status constant passed
        /// here decides the file suffix in SetUIBtnStatus.
        /// </summary>
        private void UIBtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            int iButton = 0;
            var uiObject = sender as Image;
            switch (uiObject.Tag as string)
            {
                case "Exit":
                    SetUIBtnStatus(sender, (int)UIBtn.Exit, (int)UIBtnStatus.Down);
                    break;
            }
        }

        /// <summary>
        /// Leaving the exit button restores the default image.
        /// </summary>
        private void UIBtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            int iButton = 0;
            var uiObject = sender as Image;
            switch (uiObject.Tag as string)
            {
                case "Exit":
                    SetUIBtnStatus(sender, (int)UIBtn.Exit, (int)UIBtnStatus.Default);
                    break;
            }
        }

        /// <summary>
        /// Swaps the button image to &lt;path&gt;\&lt;sButton&gt;_&lt;sAction&gt;&lt;format&gt;, e.g.
        /// SideBar\close_over.png. Every state leaves the image enabled.
        /// </summary>
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {

            string sButton = "";
            string sAction = "";
            string path = "Information";
            string format = ".png";

            #region 轉換 Image 物件
            Image btnUI = sender as Image;
            #endregion

            #region 初設各 UI 按鍵的狀態與路徑
            // Only UIBtn.Exit is mapped, to the "close" images in the SideBar folder.
            switch (iButton)
            {
                case (int)UIBtn.Exit:
                    sButton = "close";
                    path = "SideBar";
                    format = ".png";
                    break;
            }
            #endregion

            #region 設定各按鍵的狀態
            switch (iStatus)
            {
                case (int)UIBtnStatus.Default:
                    sAction = "default";
                    btnUI.IsEnabled = true;
                    break;
                case (int)UIBtnStatus.Over:
                    sAction = "over";
                    btnUI.IsEnabled = true;
                    break;
                case (int)UIBtnStatus.Down:
                    sAction = "down";
                    btnUI.IsEnabled = true;
                    break;
                case (int)UIBtnStatus.Disable:
                    sAction = "disable";
                    btnUI.IsEnabled = true;
                    break;
            }
            #endregion

            #region 設定各 UI 按鍵的狀態與路徑
            // For the hover state this builds Image_Path + "SideBar\close_down.png". A new
            // BitmapImage is created on every state change.
            ImageSource btnImage = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + path + "\\" + sButton + "_" + sAction + format));
            btnUI.Source = btnImage;
            #endregion
        }

        /// <summary>
        /// Handler on the top strip. DragMove lets the user reposition the window, and it is valid
        /// here because it runs while the left button is held down.
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.OnMouseLeftButtonDown(e);
            this.DragMove();
        }

        #region Warning_Notify.wr  file action 
        /// <summary>
        /// Fills WarningValue from a text file whose lines look like "&lt;key&gt; =
        /// &lt;number&gt;", where each key is a WN_WarningItem description such as "3.3 V L" or
        /// "CPU Temperature F". Every line is tested against every key by substring search; a match
        /// strips "key = " and parses the rest as a double. Fan and temperature keys are read only
        /// when their SystemInfor query returns non-empty text, so limits for absent sensors stay
        /// -1. Any exception ends the scan silently and keeps the limits already read.
        /// </summary>
        public void ReadWarningValue()
        {
            try
            {
                // A missing file leaves every limit at -1, so nothing can be flagged and the first
                // refresh closes the window.
                if (System.IO.File.Exists("C:\\PELRAVEL\\Command Center\\Warning.wr"))
                {
                    // ReadAllLines replaces this array with one element per file line, so the
                    // 32-element allocation does not bound the scan. An empty file makes the first
                    // index check throw, and the catch below swallows it.
                    String[] readLines = new String[32];
                    readLines = System.IO.File.ReadAllLines("C:\\PELRAVEL\\Command Center\\Warning.wr");
                    String keyPrefix = "";
                    String valueText = "";
                  
                    int index = 0;
                    // Reading stops at the first empty line or after the 32nd line.
                    while (readLines[index] != "")
                    {
                        #region reg to read value             
                        // Example: the line "3.3 V L = 3.135" contains "3.3 V L", so the prefix
                        // "3.3 V L = " is removed and 3.135 goes to slot 0. A line with different
                        // spacing around '=' keeps the key text, fails to parse, and ends the scan
                        // through the catch.
                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_3V)) > -1)
                        {
                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_3V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            // Values at or below -1 are stored as -1, so any such number in the
                            // file means "no limit".
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[0] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[0] = -1f;
                        }

                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_3V)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_3V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[1] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[1] = -1f;
                        }
                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_5V)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_5V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[2] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[2] = -1f;
                        }

                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_5V)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_5V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[3] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[3] = -1f;
                        }

                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_12V)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_12V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[4] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[4] = -1f;
                        }
                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_12V)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_12V));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[5] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[5] = -1f;
                        }

                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_VCore)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.L_VCore));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[6] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[6] = -1f;
                        }
                        if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_VCore)) > -1)
                        {

                            keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.H_VCore));
                            valueText = readLines[index].Replace(keyPrefix, "").Trim();
                            if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                            {
                                WarningValue[7] = Convert.ToDouble(valueText);
                            }
                            else
                                WarningValue[7] = -1f;
                        }
                        // Slot numbers here equal the WN_WarningItem ordinals (CPU_Fan 8 up to
                        // SYS_Temp_F 17), which are the indexes Caculate_ShowingItems reads.
                        if (sMB.SystemInfor(53, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Fan)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Fan));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[8] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[8] = -1f;
                            }
                        }
                        // System fans 1 to 5 fill slots 9 to 13. Each is read only when its own
                        // SystemInfor query (55 to 59) is non-empty, the same gates the counting
                        // step uses.
                        if (sMB.SystemInfor(55, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys1)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys1));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[9] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[9] = -1f;
                            }
                        }
                        if (sMB.SystemInfor(56, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys2)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys2));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[10] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[10] = -1f;
                            }
                        }
                        if (sMB.SystemInfor(57, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys3)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys3));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[11] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[11] = -1f;
                            }
                        }
                        if (sMB.SystemInfor(58, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys4)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys4));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[12] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[12] = -1f;
                            }
                        }
                        if (sMB.SystemInfor(59, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys5)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.Sys5));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[13] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[13] = -1f;
                            }
                        }
                        #endregion
                        #region  2015/07/25  Warning Notify add SYS/CPU temp 
                        if (sMB.SystemInfor(121, 0) != "")
                        {
                            // The CPU temperature C and F keys fill separate slots (14 and 15), so
                            // either can be set alone and each is checked on its own.
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Temp_C)) > -1)
                            {
                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Temp_C));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[14] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[14] = -1f;

                            }
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Temp_F)) > -1)
                            {
                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.CPU_Temp_F));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[15] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[15] = -1f;
                            }

                        }
                        // The system temperature keys fill slots 16 (C) and 17 (F) under the gate
                        // for sensor 122.
                        if (sMB.SystemInfor(122, 0) != "")
                        {
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.SYS_Temp_C)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.SYS_Temp_C));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[16] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[16] = -1f;
                            }
                            if (readLines[index].IndexOf(WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.SYS_Temp_F)) > -1)
                            {

                                keyPrefix = string.Format("{0:s} = ", WarningNotifyAttribute.GetEnumDescription(WN_WarningItem.SYS_Temp_F));
                                valueText = readLines[index].Replace(keyPrefix, "").Trim();
                                if (Convert.ToDouble(valueText).CompareTo(-1f) > 0)
                                {
                                    WarningValue[17] = Convert.ToDouble(valueText);
                                }
                                else
                                    WarningValue[17] = -1f;
                            }

                        }
                        #endregion

                        // The scan ends after index 31, the 32nd line.
                        if (index < 31)
                            index++;
                        else
                            break;
                    }
                }

            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Attribute that attaches display or file-key text to an enum member. GetEnumDescription
        /// reads it back through reflection.
        /// </summary>
        public class WarningNotifyAttribute : Attribute
        {
            private string desc;
            public WarningNotifyAttribute(string desc)
            {
                this.desc = desc;
            }

            public string Description
            {
                get { return desc; }
            }

            /// <summary>
            /// Looks up the public field named after the enum value, takes its first custom
            /// attribute and returns that attribute's Description. A member with no attributes
            /// gives an empty string. Every member of WN_Caption and WN_WarningItem carries exactly
            /// one WarningNotifyAttribute. The reflection runs on every call, including once per
            /// key for each line in ReadWarningValue.
            /// </summary>
            public static string GetEnumDescription(Object enumObj)
            {
                #region attribute


                // Example: WN_WarningItem.H_5V resolves to the field "H_5V", whose attribute gives
                // "5 V H".
                FieldInfo fi = enumObj.GetType().GetField(enumObj.ToString());
                Object[] objs = fi.GetCustomAttributes(false);
                if (objs.Length == 0) return string.Empty;
                WarningNotifyAttribute aa = objs[0] as WarningNotifyAttribute;
                return aa.Description;
                #endregion
            }

        }
        /// <summary>
        /// Row captions for text1 to text13, in the same order as WarningNotifyItem. Only their
        /// attribute text is used, never their numeric values.
        /// </summary>
        private enum WN_Caption
        {
            [WarningNotifyAttribute("3.3 V")]
            _3V,     //= 0
            [WarningNotifyAttribute("5 V")]
            _5V,        //+1   1
            [WarningNotifyAttribute("12 V")]
            _12V,      //2
            [WarningNotifyAttribute("Vcore")]
            VCore,     //3
            [WarningNotifyAttribute("CPU Fan")]
            CPU_Fan,          //4
            [WarningNotifyAttribute("CPU Fan 2")]
            CPU_Fan2,          //5
            [WarningNotifyAttribute("System Fan 1")]
            Sys1,             //6
            [WarningNotifyAttribute("System Fan 2")]
            Sys2,             //7
            [WarningNotifyAttribute("System Fan 3")]
            Sys3,             //8
            /// <summary>
            /// Sys4 and Sys5 are captioned "OPT Fan 1" and "OPT Fan 2", while the code keeps the
            /// Sys4/Sys5 names and the SysFan4/SysFan5 flags.
            /// </summary>
            [WarningNotifyAttribute("OPT Fan 1")]
            Sys4,             //9
            [WarningNotifyAttribute("OPT Fan 2")]
            Sys5,             //10
            [WarningNotifyAttribute("CPU Temperature")]
            CPU_Temp,        //11
            [WarningNotifyAttribute("System Temperature")]
            SYS_Temp,        //12 

        }

        /// <summary>
        /// Keys expected in Warning.wr, one for each WarningValue slot: ordinal n is read into slot
        /// n, from 0 (L_3V) to 17 (SYS_Temp_F). No key exists for CPU fan 2.
        /// </summary>
        private enum WN_WarningItem
        {
            [WarningNotifyAttribute("3.3 V L")]
            L_3V,
            [WarningNotifyAttribute("3.3 V H")]
            H_3V,
            [WarningNotifyAttribute("5 V L")]
            L_5V,
            [WarningNotifyAttribute("5 V H")]
            H_5V,
            [WarningNotifyAttribute("12 V L")]
            L_12V,
            [WarningNotifyAttribute("12 V H")]
            H_12V,
            [WarningNotifyAttribute("Vcore L")]
            L_VCore,
            [WarningNotifyAttribute("Vcore H")]
            H_VCore,
            [WarningNotifyAttribute("CPU Fan")]
            CPU_Fan,
            [WarningNotifyAttribute("System Fan 1")]
            Sys1,
            [WarningNotifyAttribute("System Fan 2")]
            Sys2,
            [WarningNotifyAttribute("System Fan 3")]
            Sys3,
            [WarningNotifyAttribute("OPT Fan 1")]
            Sys4,
            [WarningNotifyAttribute("OPT Fan 2")]
            Sys5,
            [WarningNotifyAttribute("CPU Temperature C")]
            CPU_Temp_C,
            [WarningNotifyAttribute("CPU Temperature F")]
            CPU_Temp_F,
            [WarningNotifyAttribute("SYS Temperature C")]
            SYS_Temp_C,
            [WarningNotifyAttribute("SYS Temperature F")]
            SYS_Temp_F
        }
        /// <summary>
        /// Index of each item in bWarningStatus. Voltage items also give the base of their limit
        /// pair in WarningValue (2 × ordinal), while fan and temperature items reach their limit
        /// slots through literal indexes.
        /// </summary>
        private enum WarningNotifyItem
        {
            _3V,     //= 0
            _5V,        //+1   1
            _12V,      //2
            Vcore,     //3
            CPUFan,          //4
            CPUFan2,          //5
            SysFan1,             //6
            SysFan2,             //7
            SysFan3,             //8
            SysFan4,             //9
            SysFan5,             //10
            CPUTemp,        //11
            SYSTemp,        //12  
        }
        #endregion
    }
}
