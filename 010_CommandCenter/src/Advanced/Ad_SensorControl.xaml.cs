/*
 * Builds a WPF window that lays fan and temperature readouts over a picture of the motherboard,
 * and decides the whole arrangement once, in the constructor. The board object passed in supplies
 * the labels through SystemInfor and OC_HW_Item and supplies a numeric board ID through getMBID.
 * Those labels are published both as window resources and as label contents. A board code is cut
 * from the board object's type name, normalized through a long matching chain, and passed to
 * Load_MotherBoard_BG. Which temperature markers appear, and where, depends on whether certain
 * sensor labels are blank and on the board ID. After layout, a 1.8-second timer starts driving
 * Timer_ShowTemp, while a 30-second timer is wired to Stopcooling but left stopped.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Management;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Threading;

// 引用電腦底層資源以取得硬體資訊
using System.IO.IsolatedStorage;
using System.Threading;

using Microsoft.Win32;
using Color_Plan = System.Drawing.Color;
using CommandCenter.Class;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_SensorControl.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_SensorControl : Window
    {
        // 引入主視窗階層
        MainWindow main = null;
        /// <summary>
        /// Board object supplying every label (SystemInfor, OC_HW_Item), the GPIO reader, the board
        /// ID and the type name the board code is cut from; it is assigned once in the constructor
        /// and used throughout it.
        /// </summary>
        CommandCenter.MB.Mainboard sMB = null;
        /// <summary>
        /// Stays null through the constructor; the storage button shown at the end reads the static
        /// CheckStorage.DiskName list instead of this field.
        /// </summary>
        CommandCenter.Toolkit.Storage storage = null;

        // Timer 設定
        DispatcherTimer DT_ShowTemp = new DispatcherTimer();     // 監控風扇轉速與溫度
        /// <summary>
        /// Given a 30-second interval and the Stopcooling handler at the end of the constructor,
        /// but not started there, so it ticks only after some other member calls Start.
        /// </summary>
        DispatcherTimer DT_Cooling = new DispatcherTimer();      // 停用降溫

        /// <summary>
        /// Not assigned in the constructor, so any member that reads it must first give it an
        /// instance.
        /// </summary>
        CommandCenter.Class.Class_INI read_INI = null;

        /// <summary>
        /// Both counters start at zero, and the constructor does not change them.
        /// </summary>
        int angle = 0;
        int angle_tag = 0;

        /// <summary>
        /// Six-character board code taken from the board object's type name. The constructor then
        /// renames it or adds a variant suffix such as "_VD", "_B" or "_AC", and the result becomes
        /// the key passed to Load_MotherBoard_BG.
        /// </summary>
        String sType2_ProductName = "";      // 主機板型號縮寫
        /// <summary>
        /// Product string read through the WMI wrapper. Most branches of the board-code chain look
        /// for substrings in it to pick a suffix, and it is an empty string if the constructor
        /// never overwrites it.
        /// </summary>
        String MBProduct = "";

        /// <summary>
        /// Copies of port-marker coordinates. In the second layout switch, cases 31377, 31384,
        /// 31504 and 31634 write them next to their Canvas.SetLeft/SetTop calls. For every other
        /// board ID, and in the first layout mode, they keep their initial zero.
        /// </summary>
        int cpux = 0, cpuy = 0;
        int sysx = 0, sysy = 0;
        int nbx = 0, nby = 0;
        int sys2x = 0, sys2y = 0;
        int sys3x = 0, sys3y = 0;
        int sys4x = 0, sys4y = 0;
        int sys5x = 0, sys5y = 0;
        int sys6x = 0, sys6y = 0;
        int sys7x = 0, sys7y = 0;
        int sys8x = 0, sys8y = 0;
        int sys9x = 0, sys9y = 0;
        int sys10x = 0, sys10y = 0;

        /// <summary>
        /// Coordinates for the second CPU marker and its temperature port. The constructor first
        /// sets them to 255,120 and 315,174; some cases of the first layout switch then overwrite
        /// them with their own values.
        /// </summary>
        int cpu2x = 0, cpu2y = 0;
        int cpu2tempx = 0, cpu2tempy = 0;

        // Initial / Exit items when load / exit program
        public Ad_SensorControl(MainWindow _main, CommandCenter.MB.Mainboard _MB)
        {
            // Must run before anything else here, because every named control touched below
            // (title_*, value_*, *_tag, *_port, canvas, Btn_Storage) only exists once the XAML is
            // loaded.
            InitializeComponent();

            // 程式主視窗設定
            main = _main;
            // Kept in a field so that later members, such as the timer handlers, can read sensors
            // from the same board object.
            sMB = _MB;
            // Takes six characters starting at index 2 of the runtime class name. For a class
            // named "AB7B84_2", this gives "7B84_2". A type name shorter than eight characters
            // makes Substring throw, and the window is never built.
            sType2_ProductName = sMB.GetType().Name.Substring(2, 6);        // 主機板型號縮寫

            // A WMI wrapper is created here just to read the board's product string. The string is
            // kept in MBProduct, and the suffix branches below look for tokens in it.
            Class.Class_MSIWMIService PelravelWmi = new Class.Class_MSIWMIService();
            MBProduct = PelravelWmi.get_MotherBoardProduct();

            // 依風扇數量顯示相對應的資訊
            // cooling
            ResourceDictionary strColling = new ResourceDictionary();
            // Application.Current.FindResource throws if "m_Cooling" is not defined anywhere in
            // application resources. The "as String" cast yields null if the resource exists but
            // is not a string.
            strColling.Add("strColling", Application.Current.FindResource("m_Cooling") as String);
            // Each label gets its own small ResourceDictionary, merged into the window's
            // resources. Resource lookups on this window can then find the key. When several
            // merged dictionaries define the same key, the one merged last wins.
            this.Resources.MergedDictionaries.Add(strColling);

            // cpu fan
            ResourceDictionary strCPUFan = new ResourceDictionary();
            // Fan labels come from SystemInfor with second argument 0: index 59 for the first CPU
            // fan, 60 for the second, and 64 to 68 for the system fans published below. The same
            // indices fill the title_* labels later in the constructor.
            strCPUFan.Add("strCPUFan", sMB.SystemInfor(59,0));
            this.Resources.MergedDictionaries.Add(strCPUFan);

            // cpu fan2
            ResourceDictionary strCPUFan2 = new ResourceDictionary();
            strCPUFan.Add("strCPUFan2", sMB.SystemInfor(60,0));
            this.Resources.MergedDictionaries.Add(strCPUFan2);

            // sys fan
            ResourceDictionary strSysFan4 = new ResourceDictionary();
            // Fans 4 to 8 follow one pattern: SystemInfor index 64 + (n − 4) under key "strSysFan"
            // + n. For example, fan 6 uses index 66.
            strSysFan4.Add("strSysFan4", sMB.SystemInfor(64,0));
            this.Resources.MergedDictionaries.Add(strSysFan4);

            ResourceDictionary strSysFan5 = new ResourceDictionary();
            strSysFan5.Add("strSysFan5", sMB.SystemInfor(65,0));
            this.Resources.MergedDictionaries.Add(strSysFan5);

            ResourceDictionary strSysFan6 = new ResourceDictionary();
            strSysFan6.Add("strSysFan6", sMB.SystemInfor(66,0));
            this.Resources.MergedDictionaries.Add(strSysFan6);

            ResourceDictionary strSysFan7 = new ResourceDictionary();
            strSysFan7.Add("strSysFan7", sMB.SystemInfor(67,0));
            this.Resources.MergedDictionaries.Add(strSysFan7);

            ResourceDictionary strSysFan8 = new ResourceDictionary();
            strSysFan8.Add("strSysFan8", sMB.SystemInfor(68,0));
            this.Resources.MergedDictionaries.Add(strSysFan8);

            // cpu temperture
            ResourceDictionary strCPU = new ResourceDictionary();
            // Temperature names come from OC_HW_Item rather than SystemInfor: index 81 for the
            // CPU, 82 for the system sensor, and 83 to 92 for the rest.
            strCPU.Add("strCPU", sMB.OC_HW_Item(81));
            this.Resources.MergedDictionaries.Add(strCPU);

            ResourceDictionary strCPUTemp0 = new ResourceDictionary();
            // Builds "<sensor name> <m_Temp2 text>". The "as" cast binds after both additions, so
            // it applies to the whole concatenated string, not just the resource.
            // this.FindResource searches the window's own resources before the application's and
            // throws if the key is found in neither.
            strCPUTemp0.Add("strCPUTemp0", sMB.OC_HW_Item(81)+" "+this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strCPUTemp0);

            ResourceDictionary strCPUTemp = new ResourceDictionary();
            // Unlike the entries around it, this one is only the localized "m_CPUTemp" text, with
            // no sensor name in front.
            strCPUTemp.Add("strCPUTemp", this.FindResource("m_CPUTemp") as String);
            this.Resources.MergedDictionaries.Add(strCPUTemp);

            ResourceDictionary strSYS = new ResourceDictionary();
            strSYS.Add("strSYS", sMB.OC_HW_Item(82));
            this.Resources.MergedDictionaries.Add(strSYS);

            ResourceDictionary strSYSTemp = new ResourceDictionary();
            strSYSTemp.Add("strSYSTemp", this.FindResource("m_SYSTemp") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp);

            // nbtemp
            ResourceDictionary strNBTemp = new ResourceDictionary();
            // Temperatures 2 to 10 repeat the pattern of strNBTemp: OC_HW_Item index 82 + n (83
            // for NB, 84 for systemp2 … 92 for systemp10), plus a space and the m_Temp2 text.
            strNBTemp.Add("strNBTemp", sMB.OC_HW_Item(83)+" "+this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strNBTemp);

            // systemp2
            ResourceDictionary strSYSTemp2 = new ResourceDictionary();
            strSYSTemp2.Add("strSYSTemp2", sMB.OC_HW_Item(84)+" "+this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp2);

            // systemp3
            ResourceDictionary strSYSTemp3 = new ResourceDictionary();
            strSYSTemp3.Add("strSYSTemp3", sMB.OC_HW_Item(85) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp3);

            // systemp4
            ResourceDictionary strSYSTemp4 = new ResourceDictionary();
            strSYSTemp4.Add("strSYSTemp4", sMB.OC_HW_Item(86) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp4);

            // systemp5
            ResourceDictionary strSYSTemp5 = new ResourceDictionary();
            strSYSTemp5.Add("strSYSTemp5", sMB.OC_HW_Item(87) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp5);

            // systemp6
            ResourceDictionary strSYSTemp6 = new ResourceDictionary();
            strSYSTemp6.Add("strSYSTemp6", sMB.OC_HW_Item(88) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp6);

            // systemp7
            ResourceDictionary strSYSTemp7 = new ResourceDictionary();
            strSYSTemp7.Add("strSYSTemp7", sMB.OC_HW_Item(89) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp7);

            // systemp8
            ResourceDictionary strSYSTemp8 = new ResourceDictionary();
            strSYSTemp8.Add("strSYSTemp8", sMB.OC_HW_Item(90) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp8);

            // systemp9
            ResourceDictionary strSYSTemp9 = new ResourceDictionary();
            strSYSTemp9.Add("strSYSTemp9", sMB.OC_HW_Item(91) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp9);

            // systemp10
            ResourceDictionary strSYSTemp10 = new ResourceDictionary();
            strSYSTemp10.Add("strSYSTemp10", sMB.OC_HW_Item(92) + " " + this.FindResource("m_Temp2") as String);
            this.Resources.MergedDictionaries.Add(strSYSTemp10);

            // 標題、背景與溫度、轉速換區域
            bool VD = sMB.Class_PELRAVELCommService.GetIntelGPIO(Class.Class_PELRAVELCommService.GPP_G.G_21);
            // Reads pins of the GPP_G GPIO group through the board's service object. Of these
            // reads, only the value of G_23 is used in the constructor, to choose the 7A74_1
            // suffix.
            bool VH = sMB.Class_PELRAVELCommService.GetIntelGPIO(Class.Class_PELRAVELCommService.GPP_G.G_22);
            // True or false from pin G_23 decides, at the 7A74_1 branch below, whether "_VD" or
            // "_VH" is appended.
            bool InUSA = sMB.Class_PELRAVELCommService.GetIntelGPIO(Class.Class_PELRAVELCommService.GPP_G.G_23);

            // Runs before the main chain, so "7B84_2" becomes "7B84_1" and then takes the 7B84_1
            // branch further down. It can therefore still get the "_B" suffix when MBProduct
            // contains the matching token.
            if (sType2_ProductName.Contains("7B84_2"))
                sType2_ProductName = "7B84_1";
            // Start of one long else-if chain: only the first branch whose Contains test matches
            // changes the name, and a code matching no branch passes to Load_MotherBoard_BG as it
            // was. Most tests use the full six-character code, but "7A38" and "7B79" are
            // four-character prefixes that catch every variant of those boards.
            if (sType2_ProductName.Contains("7A74_1"))
            {
                // The only suffix in the chain decided by hardware pin state rather than by a
                // product or board string.
                if (InUSA)  sType2_ProductName += "_VD";
                else        sType2_ProductName += "_VH";
            }
            else if (sType2_ProductName.Contains("7A72_1")
             && sMB.SystemInfor(101, 0).Contains("B250"))
                sType2_ProductName += "_B";
            else if (sType2_ProductName.Contains("7A62_1")
                  && (sMB.SystemInfor(101, 0).Contains("Z270") || sMB.SystemInfor(101, 0).Contains("H270")))
                sType2_ProductName += "_Z";
            else if (sType2_ProductName.Contains("7A67_1") 
                  && sMB.SystemInfor(101, 0).Contains("H270"))
                sType2_ProductName += "_H";
            else if (sType2_ProductName.Contains("7A69_1") 
                  && sMB.SystemInfor(101, 0).Contains("B250"))
                sType2_ProductName += "_B";
            else if (sType2_ProductName.Contains("7A69_2") 
                  && sMB.SystemInfor(101, 0).Contains("H270"))
                sType2_ProductName += "_H";

            else if (sType2_ProductName.Contains("7A57_2"))  sType2_ProductName = "7A57_1";
            else if (sType2_ProductName.Contains("7A34_1"))  sType2_ProductName = "7A34_2";
            else if (sType2_ProductName.Contains("7A34_3"))  sType2_ProductName = "7A34_4";
            else if (sType2_ProductName.Contains("7A36_3"))  sType2_ProductName = "7A36_1";

            else if (sType2_ProductName.Contains("7A38"))
            {
                // Nested chain for all 7A38 variants. _2 becomes _1, _5 becomes _3, _6 and _7 both
                // become _4, and _1 gets "_1_B" when SystemInfor index 101 contains the listed
                // token. Any other 7A38 code is left unchanged.
                if (sType2_ProductName.Contains("7A38_2"))                                  // PK70
                    sType2_ProductName = "7A38_1";
                else if (sType2_ProductName.Contains("7A38_5"))                             // PK71
                    sType2_ProductName = "7A38_3";
                else if (sType2_ProductName.Contains("7A38_6") || sType2_ProductName.Contains("7A38_7"))                             // PK71
                    sType2_ProductName = "7A38_4";
                else if (sType2_ProductName.Contains("7A38_1") && sMB.SystemInfor(101, 0).Contains("B350"))  // VDH
                    sType2_ProductName = "7A38_1_B";
            }

            else if (sType2_ProductName.Contains("7A40_1"))
            {
                // Suffix chosen from the SystemInfor index 101 string, not from MBProduct. If
                // index 101 contains both tokens, the first test wins, giving "_S".
                if (sMB.SystemInfor(101, 0).Contains("S01"))                         // A520
                    sType2_ProductName += "_S";
                else if (sMB.SystemInfor(101, 0).Contains("A320"))                   // A320
                    sType2_ProductName += "_A";
            }
            else if (sType2_ProductName.Contains("7B06_1"))
            {
                // From here on, most branches look in the WMI product string, MBProduct. When no
                // listed token is found, the code stays unsuffixed.
                if (MBProduct.Contains("SLI"))                                            // VH8 SLI
                    sType2_ProductName += "_SLI";
                else if (MBProduct.Contains("AC"))                                        // VH8 AC
                    sType2_ProductName += "_AC";
            }

            else if (sType2_ProductName.Contains("7B07_1"))
            {
                if (MBProduct.Contains("VHL"))                                            // VHL
                    sType2_ProductName += "_VHL";
            }

            else if (sType2_ProductName.Contains("7B09_2"))
            {
                // A plain rename: the variant shares the layout data of its sibling code, so no
                // suffix test is made.
                sType2_ProductName = "7B09_1";
            }
            else if (sType2_ProductName.Contains("7A94_1"))
            {
                if (MBProduct.Contains("S01"))                                            // Z370S
                    sType2_ProductName += "_S";
            }
            else if (sType2_ProductName.Contains("7B40_1"))
            {
                if (MBProduct.Contains("AC"))
                    sType2_ProductName += "_AC";
            }
            else if (sType2_ProductName.Contains("7B48_1"))
            {
                if (MBProduct.Contains("S01"))
                    sType2_ProductName += "_S";
            }
            else if (sType2_ProductName.Contains("7B54_1"))
            {
                if (MBProduct.Contains("S01"))
                    sType2_ProductName += "_S";
            }
            else if (sType2_ProductName.Contains("7B16_1"))
            {
                if (MBProduct.Contains("H370"))
                    sType2_ProductName += "_H";
            }
            else if (sType2_ProductName.Contains("7B22_1"))
            {
                if (MBProduct.Contains("H370"))
                    sType2_ProductName += "_H";
            }
            else if (sType2_ProductName.Contains("7B22_2"))
            {
                if (MBProduct.Contains("H370"))
                    sType2_ProductName += "_H";
            }
            else if (sType2_ProductName.Contains("7B22_3"))
            {
                sType2_ProductName = "7B22_2";
            }
            else if (sType2_ProductName.Contains("7B24_1"))
            {
                if (MBProduct.Contains("BAZOOKA"))
                    sType2_ProductName += "_H";
            }
            else if (sType2_ProductName.Contains("7B25_1"))
            {
                if (MBProduct.Contains("H310"))
                    sType2_ProductName += "_H";
            }

            else if (sType2_ProductName.Contains("7B28_3"))
            {
                sType2_ProductName = "7B28_1";
            }
            else if (sType2_ProductName.Contains("7B31_1"))
            {
                if (MBProduct.Contains("GAMING"))
                    sType2_ProductName += "_G";
            }
            else if (sType2_ProductName.Contains("7B33_1"))
            {
                // Three separate tokens are checked in turn, and only the first match adds a
                // suffix. A product string containing "-VD" does not contain "-D", so the first
                // test does not absorb the other two.
                if (MBProduct.Contains("-D"))
                    sType2_ProductName += "_D";
                else if (MBProduct.Contains("-VD"))
                    sType2_ProductName += "_VD";
                else if (MBProduct.Contains("-VH"))
                    sType2_ProductName += "_VH";
            }

            else if (sType2_ProductName.Contains("7B53_1"))
            {
                // Either of two tokens selects each suffix. If a string contains tokens for both
                // suffixes, "_VD" wins because it is tested first.
                if (MBProduct.Contains("-VD") || MBProduct.Contains("ICAFE"))
                    sType2_ProductName += "_VD";
                else if (MBProduct.Contains("-VH") || MBProduct.Contains("FIRE"))
                    sType2_ProductName += "_VH";
            }

            else if (sType2_ProductName.Contains("7B80_1"))
            {
                if (MBProduct.Contains("AC"))
                    sType2_ProductName += "_AC";
            }
            else if (sType2_ProductName.Contains("7B78_1"))
            {
                if (MBProduct.Contains("AC"))
                    sType2_ProductName += "_AC";
            }
            else if (sType2_ProductName.Contains("7B84_1"))
            {
                if (MBProduct.Contains("B450"))
                    sType2_ProductName += "_B";
            }
            else if (sType2_ProductName.Contains("7B79"))
                sType2_ProductName = "7B79_1";
            else if (sType2_ProductName.Contains("7B86_3"))
                sType2_ProductName = "7B86_1";
            else if (sType2_ProductName.Contains("7B86_4"))
                sType2_ProductName = "7B86_2";
             else if (sType2_ProductName.Contains("7B89_2"))
                sType2_ProductName = "7B89_1";
            else if (sType2_ProductName.Contains("7B90_2"))
                sType2_ProductName = "7B90_1";
            else if (sType2_ProductName.Contains("7C10_1"))
            {
                // The token "-V" is also a substring of longer tokens such as "-VD" or "-VH", so
                // any product string containing one of those gets "_V" here as well.
                if (MBProduct.Contains("-V"))
                    sType2_ProductName += "_V";
            }
            else if (sType2_ProductName.Contains("7B17_2"))
            {
                sType2_ProductName = "7B17_1";
            }
            else if (sType2_ProductName.Contains("7C14_1"))
            {
                if (MBProduct.Contains("VLH"))
                    sType2_ProductName += "_H";
            }
            else if (sType2_ProductName.Contains("7C18_1"))
            {
                if (MBProduct.Contains("S06"))
                    sType2_ProductName += "_S";
            }
            else if (sType2_ProductName.Contains("7C52_1"))
            {
                // "_A" needs both tokens present in MBProduct. Otherwise a match on the second
                // token gives "_B", and a string with neither stays unsuffixed.
                if (MBProduct.Contains("A320") && MBProduct.Contains("MAX"))
                    sType2_ProductName += "_A";
                else if (MBProduct.Contains("B450"))
                    sType2_ProductName += "_B";
            }
            // Defaults for the second CPU marker and temperature port coordinates. They are set
            // after the name chain but before the layout switches, so the cases below that write
            // these fields overwrite them.
            cpu2x = 255; cpu2y = 120;
            cpu2tempx = 315; cpu2tempy = 174;

			// Only the subscription happens here. Page_Loaded runs when WPF raises Loaded, after
			// the constructor has finished and the window is shown.
			this.Loaded += new RoutedEventHandler(Page_Loaded);
            // SourceInitialized is raised once the window's native handle exists, which happens
            // after this constructor returns.
            SourceInitialized += new EventHandler(MainWindow_SourceInitialized);

            // load bg
            this.Background = new ImageBrush(this.FindResource("SensorControl_BG") as ImageSource);

            // The same SystemInfor fan labels published as resources above are also written
            // straight into the title labels. Title_opt1 and title_opt2 get indices 64 and 65, the
            // same text as strSysFan4 and strSysFan5.
            title_cpu1.Content = sMB.SystemInfor(59, 0);
            title_cpu2.Content = sMB.SystemInfor(60, 0);
            title_sys1.Content = sMB.SystemInfor(61, 0);
            title_sys2.Content = sMB.SystemInfor(62, 0);
            title_sys3.Content = sMB.SystemInfor(63, 0);
            title_opt1.Content = sMB.SystemInfor(64, 0);
            title_opt2.Content = sMB.SystemInfor(65, 0);
            title_sys6.Content = sMB.SystemInfor(66, 0);
            title_sys7.Content = sMB.SystemInfor(67, 0);
            title_sys8.Content = sMB.SystemInfor(68, 0);
            // Titles for the temperature list come from SystemInfor indices 83 to 92, while the
            // resources above use OC_HW_Item for the same sensors. A blank SystemInfor value here
            // is what the visibility tests below look at.
            title_nbtemp.Content = sMB.SystemInfor(83, 0);
            title_systemp2.Content = sMB.SystemInfor(84, 0);
            title_systemp3.Content = sMB.SystemInfor(85, 0);
            title_systemp4.Content = sMB.SystemInfor(86, 0);
            title_systemp5.Content = sMB.SystemInfor(87, 0);
            title_systemp6.Content = sMB.SystemInfor(88, 0);
            title_systemp7.Content = sMB.SystemInfor(89, 0);
            title_systemp8.Content = sMB.SystemInfor(90, 0);
            title_systemp9.Content = sMB.SystemInfor(91, 0);
            title_systemp10.Content = sMB.SystemInfor(92, 0);
            
            // SystemInfor index 93 decides if a second CPU temperature is shown. When it is blank,
            // the temperature list is re-spaced without that row. When it is not blank, the socket
            // temperature marker, port and line are made visible.
            if (String.IsNullOrWhiteSpace(sMB.SystemInfor(93, 0)))
            {
                // X、Y 重新調整
                title_systemp.Margin = new Thickness(787, 123, 0, 0);
                // Fixed layout: titles at x 787, rows 18 pixels apart from y 123. For example,
                // systemp5 is the sixth row, at 123 + 5 × 18 = 213. These margins can be replaced
                // again by the 17-pixel stacking in the second layout mode below.
                title_nbtemp.Margin = new Thickness(787, 141, 0, 0);
                title_systemp2.Margin = new Thickness(787, 159, 0, 0);
                title_systemp3.Margin = new Thickness(787, 177, 0, 0);
                title_systemp4.Margin = new Thickness(787, 195, 0, 0);
                title_systemp5.Margin = new Thickness(787, 213, 0, 0);
                title_systemp6.Margin = new Thickness(787, 231, 0, 0);
                title_systemp7.Margin = new Thickness(787, 249, 0, 0);
                title_systemp8.Margin = new Thickness(787, 267, 0, 0);
                title_systemp9.Margin = new Thickness(787, 285, 0, 0);
                title_systemp10.Margin = new Thickness(787, 303, 0, 0);

                // Value column at x 896, using the same y values as the title in its row, so each
                // reading stays level with its name.
                value_systemp.Margin = new Thickness(896, 123, 0, 0);
                value_nbtemp.Margin = new Thickness(896, 141, 0, 0);
                value_systemp2.Margin = new Thickness(896, 159, 0, 0);
                value_systemp3.Margin = new Thickness(896, 177, 0, 0);
                value_systemp4.Margin = new Thickness(896, 195, 0, 0);
                value_systemp5.Margin = new Thickness(896, 213, 0, 0);
                value_systemp6.Margin = new Thickness(896, 231, 0, 0);
                value_systemp7.Margin = new Thickness(896, 249, 0, 0);
                value_systemp8.Margin = new Thickness(896, 267, 0, 0);
                value_systemp9.Margin = new Thickness(896, 285, 0, 0);
                value_systemp10.Margin = new Thickness(896, 303, 0, 0);
            }
            else
            {
                // These elements become visible only in this branch, so boards with a blank index
                // 93 never show the socket temperature pieces.
                title_cputemp2.Visibility = Visibility.Visible;
                cpusockettemp_tag.Visibility = Visibility.Visible;
                cpucoretemp_port.Visibility = Visibility.Visible;
                cpusockettemp_port.Visibility = Visibility.Visible;
                cpusockettemp_line.Visibility = Visibility.Visible;
                // Moves the single CPU marker to 310,200 to make room for the socket marker. This
                // runs before the board-ID switch, so a board-specific case below that sets
                // cputemp_tag0 replaces this position.
                Canvas.SetLeft(cputemp_tag0, 310);
                Canvas.SetTop(cputemp_tag0, 200);
            }

            // Chooses between the two layout modes. A blank SystemInfor index 83 selects the
            // simple layout using the "0"-suffixed markers, with a per-board tweak. A non-blank
            // index 83 selects the full per-sensor layout with stacked list rows and per-board
            // marker positions.
            if (String.IsNullOrWhiteSpace(sMB.SystemInfor(83, 0)))
            {
                // In the simple layout every per-sensor tag is hidden, leaving only the
                // "0"-suffixed CPU and system markers that this branch positions.
                cputemp_tag.Visibility = Visibility.Hidden;
                systemp_tag.Visibility = Visibility.Hidden;
                nbtemp_tag.Visibility = Visibility.Hidden;
                systemp2_tag.Visibility = Visibility.Hidden;
                systemp3_tag.Visibility = Visibility.Hidden;
                systemp4_tag.Visibility = Visibility.Hidden;
                systemp5_tag.Visibility = Visibility.Hidden;
                systemp6_tag.Visibility = Visibility.Hidden;
                systemp7_tag.Visibility = Visibility.Hidden;
                systemp8_tag.Visibility = Visibility.Hidden;
                systemp9_tag.Visibility = Visibility.Hidden;
                systemp10_tag.Visibility = Visibility.Hidden;

                // Ports are hidden together with their tags, so no connector line points at a
                // hidden tag.
                cputemp_port.Visibility = Visibility.Hidden;
                systemp_port.Visibility = Visibility.Hidden;
                nbtemp_port.Visibility = Visibility.Hidden;
                systemp2_port.Visibility = Visibility.Hidden;
                systemp3_port.Visibility = Visibility.Hidden;
                systemp4_port.Visibility = Visibility.Hidden;
                systemp5_port.Visibility = Visibility.Hidden;
                systemp6_port.Visibility = Visibility.Hidden;
                systemp7_port.Visibility = Visibility.Hidden;
                systemp8_port.Visibility = Visibility.Hidden;
                systemp9_port.Visibility = Visibility.Hidden;
                systemp10_port.Visibility = Visibility.Hidden;
                // Board-specific placement for the simple layout. Each case group shares one set
                // of coordinates; an ID not listed keeps the positions from the XAML and from the
                // steps above.
                int iii = sMB.getMBID();
                switch (iii)
                {
                    // Nine board IDs share this layout: CPU port at 148,5 and CPU tag at 245,185.
                    case 31513:
                    case 31522:
                    case 31525:
                    case 31528:
                    case 31536:
                    case 31571:
                    case 31605:
                    case 31619:
                    case 31765:
                        {
                            Canvas.SetLeft(cputemp_port0, 148);
                            Canvas.SetTop(cputemp_port0, 5);
                            Canvas.SetLeft(cputemp_tag0, 245);
                            Canvas.SetTop(cputemp_tag0, 185);
                        }
                        break;

                    // Same CPU tag position as the group above; only the port's left offset
                    // differs (115 instead of 148).
                    case 31625:
                        {
                            Canvas.SetLeft(cputemp_port0, 115);
                            Canvas.SetTop(cputemp_port0, 5);
                            Canvas.SetLeft(cputemp_tag0, 245);
                            Canvas.SetTop(cputemp_tag0, 185);
                        }
                        break;

                    // Port moved both right and down (128,15); tag position as in the other simple
                    // groups.
                    case 31768:
                        {
                            Canvas.SetLeft(cputemp_port0, 128);
                            Canvas.SetTop(cputemp_port0, 15);
                            Canvas.SetLeft(cputemp_tag0, 245);
                            Canvas.SetTop(cputemp_tag0, 185);
                        }
                        break;

                    // Besides the CPU port, this group places the core and socket temperature
                    // ports, the socket tag and its connector line. It also shifts the system
                    // marker left and up, which this layout needs because it shows a single CPU.
                    // The values written to cpu2tempx/cpu2tempy and cpu2x/cpu2y replace the
                    // defaults set before the switch.
                    case 31537:
                    case 31616:
                    case 31752:
                    case 31753:
                        {
                            Canvas.SetLeft(cputemp_port0, 130);
                            Canvas.SetTop(cputemp_port0, 5);

                            Canvas.SetLeft(cpucoretemp_port, 320);   // core
                            Canvas.SetTop(cpucoretemp_port, 214);
                            Canvas.SetLeft(cpusockettemp_port, 293);   // socket
                            // Kept in step with the socket port's left position so that code
                            // reading cpu2tempx later sees where the port is.
                            cpu2tempx = 293;
                            Canvas.SetTop(cpusockettemp_port, 174);
                            cpu2tempy = 174;
                            
                            //Systemp位置的排版(單顆cpu需要往左偏移才能排版置中) 暫時調整上value value tag tag共用
                            Canvas.SetLeft(systemp_port0, -80);
                            // A negative offset is legal on a Canvas; the element is drawn left
                            // of, or above, the canvas origin.
                            Canvas.SetTop(systemp_port0, -130);

                            Canvas.SetLeft(cputemp_tag0, 225);
                            Canvas.SetTop(cputemp_tag0, 185);

                            Canvas.SetLeft(cpusockettemp_tag, 235);   // socket
                            // The value written here is 255, while the socket tag's Canvas left a
                            // few lines above is 235; code that reads cpu2x gets 255.
                            cpu2x = 255;
                            Canvas.SetTop(cpusockettemp_tag, 120);
                            cpu2y = 120;

                            Canvas.SetLeft(cpusockettemp_line, -22);   // socket
                            Canvas.SetTop(cpusockettemp_line, 0);
                               
                            Canvas.SetLeft(systemp_tag0, 40);
                            Canvas.SetTop(systemp_tag0, 40);

                        }
                        break;

                    // Same arrangement as the previous group, apart from a 5-pixel lower system
                    // marker (top −125, tag top 45) and cpu2x written as 235.
                    case 31529:
                    case 31539:
                        {
                            Canvas.SetLeft(cputemp_port0, 130);
                            Canvas.SetTop(cputemp_port0, 5);

                            Canvas.SetLeft(cpucoretemp_port, 320);   // core
                            Canvas.SetTop(cpucoretemp_port, 214);
                            Canvas.SetLeft(cpusockettemp_port, 293);   // socket
                            cpu2tempx = 293;
                            Canvas.SetTop(cpusockettemp_port, 174);
                            cpu2tempy = 174;
                            
                            // systemp位置的排版(單顆cpu需要往左偏移才能排版置中) 暫時調整上value value tag tag共用
                            Canvas.SetLeft(systemp_port0, -80);
                            Canvas.SetTop(systemp_port0, -125);

                            Canvas.SetLeft(cputemp_tag0, 225);
                            Canvas.SetTop(cputemp_tag0, 185);

                            Canvas.SetLeft(cpusockettemp_tag, 235);   // sockset
                            cpu2x = 235;
                            Canvas.SetTop(cpusockettemp_tag, 120);
                            cpu2y = 120;

                            Canvas.SetLeft(cpusockettemp_line, -22);   // sockset
                            Canvas.SetTop(cpusockettemp_line, 0);

                            Canvas.SetLeft(systemp_tag0, 40);
                            Canvas.SetTop(systemp_tag0, 45);

                        }
                        break;


                    // Same CPU, core and socket placement as the two groups above, but the system
                    // marker and its tag keep their XAML positions.
                    case 31523:
                    case 31524:
                    case 31527:
                        {
                            Canvas.SetLeft(cputemp_port0, 130);
                            Canvas.SetTop(cputemp_port0, 5);

                            Canvas.SetLeft(cpucoretemp_port, 320);   // core
                            Canvas.SetTop(cpucoretemp_port, 214);
                            Canvas.SetLeft(cpusockettemp_port, 293);   // socket
                            cpu2tempx = 293;
                            Canvas.SetTop(cpusockettemp_port, 174);
                            cpu2tempy = 174;

                            Canvas.SetLeft(cputemp_tag0, 225);
                            Canvas.SetTop(cputemp_tag0, 185);

                            Canvas.SetLeft(cpusockettemp_tag, 235);   // socket
                            cpu2x = 235;
                            Canvas.SetTop(cpusockettemp_tag, 120);
                            cpu2y = 120;

                            Canvas.SetLeft(cpusockettemp_line, -22);   // sockset
                            Canvas.SetTop(cpusockettemp_line, 0);
                        }
                        break;

                    // IDs not listed above keep the layout from the XAML and from the index 93
                    // branch.
                    default:
                        
                        break;
                }
            }
            else  // display cpu2 item..
            {
                // In the full layout the single "0"-suffixed markers give way to one marker per
                // sensor, so they are hidden here.
                cputemp_tag0.Visibility = Visibility.Hidden;
                systemp_tag0.Visibility = Visibility.Hidden;
                cputemp_port0.Visibility = Visibility.Hidden;
                systemp_port0.Visibility = Visibility.Hidden;

                // Counts the list rows already used above the current row. Each row is placed at
                // 141 + y × 17, and y grows only when the label before it is not blank, so missing
                // sensors leave no gaps.
                int y = 0;
                
                // The second CPU row (index 93) and the NB row (index 83) both come before
                // systemp2, so each one that is present pushes systemp2 down 17 pixels. In this
                // branch index 83 is never blank, so y is at least 1 here.
                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(93, 0))) y++;
                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(83, 0))) y++;

                // Example: with indices 93 and 83 both non-blank, y is 2 and systemp2 sits at 141
                // + 34 = 175. A blank index 93 gives y = 1 and a row at 158.
                title_systemp2.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp2.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                // Each later row first checks the label of the row just above it (here index 84,
                // systemp2). For example, y = 2 and a non-blank index 84 put systemp3 at 141 + 3 ×
                // 17 = 192.
                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(84, 0))) y++;
                title_systemp3.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp3.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(85, 0))) y++;
                title_systemp4.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp4.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(86, 0))) y++;
                title_systemp5.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp5.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(87, 0))) y++;
                title_systemp6.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp6.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(88, 0))) y++;
                title_systemp7.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp7.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0))) y++;
                title_systemp8.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp8.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(90, 0))) y++;
                title_systemp9.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp9.Margin = new Thickness(896, (141 + y * 17), 0, 0);

                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(91, 0))) y++;
                title_systemp10.Margin = new Thickness(787, (141 + y * 17), 0, 0);
                value_systemp10.Margin = new Thickness(896, (141 + y * 17), 0, 0);
                // Each sensor's tag and port are shown only when its SystemInfor label has text.
                // Index 84 drives systemp2 and so on, up to index 92 for systemp10.
                Visibility isVis = Visibility.Hidden;
                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(84, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp2_tag.Visibility = isVis;
                systemp2_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(85, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp3_tag.Visibility = isVis;
                systemp3_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(86, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp4_tag.Visibility = isVis;
                systemp4_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(87, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp5_tag.Visibility = isVis;
                systemp5_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(88, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp6_tag.Visibility = isVis;
                systemp6_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp7_tag.Visibility = isVis;
                systemp7_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(90, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp8_tag.Visibility = isVis;
                systemp8_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(91, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp9_tag.Visibility = isVis;
                systemp9_port.Visibility = isVis;

                isVis = String.IsNullOrWhiteSpace(sMB.SystemInfor(92, 0)) ? Visibility.Hidden : Visibility.Visible;
                systemp10_tag.Visibility = isVis;
                systemp10_port.Visibility = isVis;

                // A non-blank index 89 (the systemp7 label) hides every per-sensor tag again,
                // including those just made visible. Their ports keep the visibility set above,
                // and the canvas gets a MouseMove handler.
                if (!String.IsNullOrWhiteSpace(sMB.SystemInfor(89, 0)))
                {
                    // This list also hides cputemp_tag, systemp_tag and nbtemp_tag, which nothing
                    // above changed in this branch.
                    cputemp_tag.Visibility = Visibility.Hidden;
                    systemp_tag.Visibility = Visibility.Hidden;
                    nbtemp_tag.Visibility = Visibility.Hidden;
                    systemp2_tag.Visibility = Visibility.Hidden;
                    systemp3_tag.Visibility = Visibility.Hidden;
                    systemp4_tag.Visibility = Visibility.Hidden;
                    systemp5_tag.Visibility = Visibility.Hidden;
                    systemp6_tag.Visibility = Visibility.Hidden;
                    systemp7_tag.Visibility = Visibility.Hidden;
                    systemp8_tag.Visibility = Visibility.Hidden;
                    systemp9_tag.Visibility = Visibility.Hidden;
                    systemp10_tag.Visibility = Visibility.Hidden;

                    // 滑鼠游標靠近時，判斷是否需要顯示按鈕
                    canvas.MouseMove += new MouseEventHandler(canvas_MouseMove);
                }

                // Board-specific marker placement for the full layout. Only the listed IDs move
                // elements; the rest keep the XAML positions.
                int iii = sMB.getMBID();
                switch (iii)
                {
                    // Places only the CPU, system, NB and systemp2 markers, and writes none of the
                    // coordinate fields.
                    case 31296:
                        {
                            Canvas.SetLeft(cputemp_port, 190);
                            Canvas.SetTop(cputemp_port, 105);

                            Canvas.SetLeft(systemp_port, 5);
                            Canvas.SetTop(systemp_port, -30);
                            Canvas.SetLeft(nbtemp_port, 190);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 50);
                            Canvas.SetTop(systemp2_port, 115);

                            Canvas.SetLeft(cputemp_tag, 210);
                            Canvas.SetTop(cputemp_tag, 190);

                            Canvas.SetLeft(systemp_tag, 40);
                            Canvas.SetTop(systemp_tag, 50);
                            Canvas.SetLeft(nbtemp_tag, 215);
                            Canvas.SetTop(nbtemp_tag, 90);

                            Canvas.SetLeft(systemp2_tag, 80);
                            Canvas.SetTop(systemp2_tag, 190);
                        }
                        break;

                    // Sets markers up to systemp8 and, unlike most cases here, records each port
                    // position in the cpux…sys8y fields next to the Canvas call.
                    case 31377:
                        {
                            Canvas.SetLeft(cputemp_port, 225);
                            cpux = 225;
                            Canvas.SetTop(cputemp_port, 105);
                            cpuy = 105;

                            Canvas.SetLeft(systemp_port, 60);
                            sysx = 60;
                            Canvas.SetTop(systemp_port, -55);
                            sysy = -55;

                            Canvas.SetLeft(nbtemp_port, 325);
                            nbx = 325;
                            Canvas.SetTop(nbtemp_port, 100);
                            nby = 100;

                            Canvas.SetLeft(systemp2_port, 45);
                            sys2x = 45;
                            Canvas.SetTop(systemp2_port, 195);
                            sys2y = 195;

                            Canvas.SetLeft(systemp3_port, 125);
                            sys3x = 125;
                            Canvas.SetTop(systemp3_port, -10);
                            sys3y = -10;

                            Canvas.SetLeft(systemp4_port, 25);
                            sys4x = 25;
                            Canvas.SetTop(systemp4_port, -10);
                            sys4y = -10;

                            Canvas.SetLeft(systemp5_port, -55);
                            sys5x = -55;
                            Canvas.SetTop(systemp5_port, 5);
                            sys5y = 5;

                            Canvas.SetLeft(systemp6_port, 103);
                            sys6x = 103;
                            Canvas.SetTop(systemp6_port, 115);
                            sys6y = 115;

                            Canvas.SetLeft(systemp7_port, 51);
                            sys7x = 51;
                            Canvas.SetTop(systemp7_port, 115);
                            sys7y = 115;

                            Canvas.SetLeft(systemp8_port, 0);
                            sys8x = 0;
                            Canvas.SetTop(systemp8_port, 105);
                            sys8y = 105;

                            // Tags are placed after all ports. Each tag is offset from its port
                            // (for example, CPU port 225,105 and tag 235,185), so the text sits
                            // next to the connector end.
                            Canvas.SetLeft(cputemp_tag, 235);
                            Canvas.SetTop(cputemp_tag, 185);

                            Canvas.SetLeft(systemp_tag, 95);
                            Canvas.SetTop(systemp_tag, 25);

                            Canvas.SetLeft(nbtemp_tag, 365);
                            Canvas.SetTop(nbtemp_tag, 180);

                            Canvas.SetLeft(systemp2_tag, 90);
                            Canvas.SetTop(systemp2_tag, 275);

                            Canvas.SetLeft(systemp3_tag, 170);
                            Canvas.SetTop(systemp3_tag, 70);

                            Canvas.SetLeft(systemp4_tag, 65);
                            Canvas.SetTop(systemp4_tag, 70);

                            Canvas.SetLeft(systemp5_tag, -10);
                            Canvas.SetTop(systemp5_tag, 90);

                            Canvas.SetLeft(systemp6_tag, 135);
                            Canvas.SetTop(systemp6_tag, 195);

                            Canvas.SetLeft(systemp7_tag, 83);
                            Canvas.SetTop(systemp7_tag, 195);

                            Canvas.SetLeft(systemp8_tag, 27);
                            Canvas.SetTop(systemp8_tag, 185);
                        }
                        break;

                    // Another case that records port coordinates, for markers up to systemp8. For
                    // systemp_port the recorded sysx is 145, while the Canvas left is set to 140.
                    case 31384:
                        {
                            Canvas.SetLeft(cputemp_port, 225);
                            cpux = 225;
                            Canvas.SetTop(cputemp_port, 95);
                            cpuy = 95;

                            Canvas.SetLeft(systemp_port, 140);
                            sysx = 145;
                            Canvas.SetTop(systemp_port, 230);
                            sysy = 230;

                            Canvas.SetLeft(nbtemp_port, 215);
                            nbx = 215;
                            Canvas.SetTop(nbtemp_port, 0);
                            nby = 0;

                            Canvas.SetLeft(systemp2_port, 65);
                            sys2x = 65;
                            Canvas.SetTop(systemp2_port, 165);
                            sys2y = 165;

                            Canvas.SetLeft(systemp3_port, 125);
                            sys3x = 125;
                            Canvas.SetTop(systemp3_port, -10);
                            sys3y = -10;

                            Canvas.SetLeft(systemp4_port, 25);
                            sys4x = 25;
                            Canvas.SetTop(systemp4_port, -10);
                            sys4y = -10;

                            Canvas.SetLeft(systemp5_port, 105);
                            sys5x = 105;
                            Canvas.SetTop(systemp5_port, 105);
                            sys5y = 105;

                            Canvas.SetLeft(systemp6_port, 170);
                            sys6x = 170;
                            Canvas.SetTop(systemp6_port, 260);
                            sys6y = 260;

                            Canvas.SetLeft(systemp7_port, -49);
                            sys7x = -49;
                            Canvas.SetTop(systemp7_port, 35);
                            sys7y = 35;

                            Canvas.SetLeft(systemp8_port, -49);
                            sys8x = -49;
                            Canvas.SetTop(systemp8_port, 0);
                            sys8y = 0;

                            Canvas.SetLeft(cputemp_tag, 275);
                            Canvas.SetTop(cputemp_tag, 175);

                            Canvas.SetLeft(systemp_tag, 175);
                            Canvas.SetTop(systemp_tag, 310);

                            Canvas.SetLeft(nbtemp_tag, 255);
                            Canvas.SetTop(nbtemp_tag, 80);

                            Canvas.SetLeft(systemp2_tag, 110);
                            Canvas.SetTop(systemp2_tag, 245);

                            Canvas.SetLeft(systemp3_tag, 170);
                            Canvas.SetTop(systemp3_tag, 70);

                            Canvas.SetLeft(systemp4_tag, 65);
                            Canvas.SetTop(systemp4_tag, 70);

                            Canvas.SetLeft(systemp5_tag, 150);
                            Canvas.SetTop(systemp5_tag, 190);

                            Canvas.SetLeft(systemp6_tag, 190);
                            Canvas.SetTop(systemp6_tag, 330);

                            Canvas.SetLeft(systemp7_tag, -17);
                            Canvas.SetTop(systemp7_tag, 115);

                            Canvas.SetLeft(systemp8_tag, -17);
                            Canvas.SetTop(systemp8_tag, 80);
                        }
                        break;

                    // Places markers up to systemp5 without writing the coordinate fields.
                    case 31494:
                        {
                            Canvas.SetLeft(cputemp_port, 190);
                            Canvas.SetTop(cputemp_port, 110);

                            Canvas.SetLeft(systemp_port, 45);
                            Canvas.SetTop(systemp_port, -55);
                            Canvas.SetLeft(nbtemp_port, 300);
                            Canvas.SetTop(nbtemp_port, 100);

                            Canvas.SetLeft(systemp2_port, 50);
                            Canvas.SetTop(systemp2_port, 205);

                            Canvas.SetLeft(systemp3_port, 85);
                            Canvas.SetTop(systemp3_port, 35);

                            Canvas.SetLeft(systemp4_port, 100);
                            Canvas.SetTop(systemp4_port, 235);

                            Canvas.SetLeft(systemp5_port, 50);
                            Canvas.SetTop(systemp5_port, 130);

                            Canvas.SetLeft(cputemp_tag, 190);
                            Canvas.SetTop(cputemp_tag, 195);

                            Canvas.SetLeft(systemp_tag, 80);
                            Canvas.SetTop(systemp_tag, 25);
                            Canvas.SetLeft(nbtemp_tag, 340);
                            Canvas.SetTop(nbtemp_tag, 180);


                            Canvas.SetLeft(systemp2_tag, 105);
                            Canvas.SetTop(systemp2_tag, 285);

                            Canvas.SetLeft(systemp3_tag, 130);
                            Canvas.SetTop(systemp3_tag, 115);

                            Canvas.SetLeft(systemp4_tag, 140);
                            Canvas.SetTop(systemp4_tag, 315);

                            Canvas.SetLeft(systemp5_tag, 85);
                            Canvas.SetTop(systemp5_tag, 215);
                        }
                        break;

                    // Same set of markers as case 31494, with the CPU and NB pair raised by 30 to
                    // 40 pixels and small x shifts for systemp2 and systemp4.
                    case 31552:
                        {
                            Canvas.SetLeft(cputemp_port, 190);
                            Canvas.SetTop(cputemp_port, 80);

                            Canvas.SetLeft(systemp_port, 45);
                            Canvas.SetTop(systemp_port, -55);
                            Canvas.SetLeft(nbtemp_port, 300);
                            Canvas.SetTop(nbtemp_port, 60);

                            Canvas.SetLeft(systemp2_port, 60);
                            Canvas.SetTop(systemp2_port, 205);

                            Canvas.SetLeft(systemp3_port, 85);
                            Canvas.SetTop(systemp3_port, 35);

                            Canvas.SetLeft(systemp4_port, 110);
                            Canvas.SetTop(systemp4_port, 235);

                            Canvas.SetLeft(systemp5_port, 50);
                            Canvas.SetTop(systemp5_port, 130);

                            Canvas.SetLeft(cputemp_tag, 190);
                            Canvas.SetTop(cputemp_tag, 165);

                            Canvas.SetLeft(systemp_tag, 80);
                            Canvas.SetTop(systemp_tag, 25);
                            Canvas.SetLeft(nbtemp_tag, 340);
                            Canvas.SetTop(nbtemp_tag, 140);

                            Canvas.SetLeft(systemp2_tag, 115);
                            Canvas.SetTop(systemp2_tag, 285);

                            Canvas.SetLeft(systemp3_tag, 130);
                            Canvas.SetTop(systemp3_tag, 115);

                            Canvas.SetLeft(systemp4_tag, 150);
                            Canvas.SetTop(systemp4_tag, 315);

                            Canvas.SetLeft(systemp5_tag, 85);
                            Canvas.SetTop(systemp5_tag, 215);
                        }
                        break;

                    // Five board IDs share this case, which moves only the CPU, systemp3 and
                    // systemp4 markers; the system, NB and systemp2 markers keep the XAML
                    // positions.
                    case 31506:
                    case 31510:
                    case 31511:
                    case 31512:
                    case 31640:
                        {
                            Canvas.SetLeft(cputemp_port, 245);
                            Canvas.SetTop(cputemp_port, 115);

                            Canvas.SetLeft(systemp3_port, 95);
                            Canvas.SetTop(systemp3_port, 55);

                            Canvas.SetLeft(systemp4_port, 130);
                            Canvas.SetTop(systemp4_port, 135);

                            Canvas.SetLeft(cputemp_tag, 255);
                            Canvas.SetTop(cputemp_tag, 190);

                            Canvas.SetLeft(systemp3_tag, 120);
                            Canvas.SetTop(systemp3_tag, 130);

                            Canvas.SetLeft(systemp4_tag, 165);
                            Canvas.SetTop(systemp4_tag, 225);
                        }
                        break;

                    // Moves only the NB port and tag, and pins systemp_tag to the canvas origin.
                    case 31568:
                    case 31745:
                    case 31760:
                    case 31763:
                    case 31766:
                        {
                            Canvas.SetLeft(nbtemp_port, 225);
                            Canvas.SetTop(nbtemp_port, 0);

                            Canvas.SetLeft(systemp_tag, 0);
                            Canvas.SetTop(systemp_tag, 0);

                            Canvas.SetLeft(nbtemp_tag, 255);
                            Canvas.SetTop(nbtemp_tag, 80);
                        }
                        break;

                    // Positions the CPU, system, NB and systemp2 ports, plus the system, NB,
                    // systemp2 and systemp4 tags. The CPU tag is not moved.
                    case 31607:
                    case 31608:
                        {
                            Canvas.SetLeft(cputemp_port, 235);
                            Canvas.SetTop(cputemp_port, 105);

                            Canvas.SetLeft(systemp_port, -15);
                            Canvas.SetTop(systemp_port, -60);
                            Canvas.SetLeft(nbtemp_port, 235);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 35);
                            Canvas.SetTop(systemp2_port, 190);

                            Canvas.SetLeft(systemp_tag, 20);
                            Canvas.SetTop(systemp_tag, 20);
                            Canvas.SetLeft(nbtemp_tag, 260);
                            Canvas.SetTop(nbtemp_tag, 90);


                            Canvas.SetLeft(systemp2_tag, 60);
                            Canvas.SetTop(systemp2_tag, 270);

                            Canvas.SetLeft(systemp4_tag, 100);
                            Canvas.SetTop(systemp4_tag, 220);
                        }
                        break;
                    // Like the previous case, but with systemp2 shifted slightly and systemp4's
                    // port and systemp3's tag also placed.
                    case 31609:
                    case 31621:
                        {                                       
                            Canvas.SetLeft(cputemp_port, 235);
                            Canvas.SetTop(cputemp_port, 105);

                            Canvas.SetLeft(systemp_port, -15);
                            Canvas.SetTop(systemp_port, -60);
                            Canvas.SetLeft(nbtemp_port, 235);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 30);
                            Canvas.SetTop(systemp2_port, 195);
                            Canvas.SetLeft(systemp4_port, 130);
                            Canvas.SetTop(systemp4_port, 135);

                            Canvas.SetLeft(systemp_tag, 20);
                            Canvas.SetTop(systemp_tag, 20);
                            Canvas.SetLeft(nbtemp_tag, 260);
                            Canvas.SetTop(nbtemp_tag, 90);


                            Canvas.SetLeft(systemp2_tag, 60);
                            Canvas.SetTop(systemp2_tag, 270);

                            Canvas.SetLeft(systemp3_tag, 118);
                            Canvas.SetTop(systemp3_tag, 115);

                            Canvas.SetLeft(systemp4_tag, 145);
                            Canvas.SetTop(systemp4_tag, 220);
                        }
                        break;
                    // Subset of the previous layouts: CPU, system, NB and systemp2 ports with the
                    // matching system, NB and systemp2 tags.
                    case 31622:
                    case 31746:
                        {
                            Canvas.SetLeft(cputemp_port, 235);
                            Canvas.SetTop(cputemp_port, 105);

                            Canvas.SetLeft(systemp_port, -15);
                            Canvas.SetTop(systemp_port, -60);
                            Canvas.SetLeft(nbtemp_port, 235);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 30);
                            Canvas.SetTop(systemp2_port, 195);

                            Canvas.SetLeft(systemp_tag, 20);
                            Canvas.SetTop(systemp_tag, 20);
                            Canvas.SetLeft(nbtemp_tag, 260);
                            Canvas.SetTop(nbtemp_tag, 90);


                            Canvas.SetLeft(systemp2_tag, 60);
                            Canvas.SetTop(systemp2_tag, 270);
                        }
                        break;

                    // Same marker set as the case above, with the CPU port lower (top 130) and the
                    // NB and systemp2 markers shifted left.
                    case 31623:
                        {
                            Canvas.SetLeft(cputemp_port, 210);
                            Canvas.SetTop(cputemp_port, 130);

                            Canvas.SetLeft(systemp_port, -15);
                            Canvas.SetTop(systemp_port, -60);
                            Canvas.SetLeft(nbtemp_port, 215);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 0);
                            Canvas.SetTop(systemp2_port, 185);

                            Canvas.SetLeft(systemp_tag, 20);
                            Canvas.SetTop(systemp_tag, 20);
                            Canvas.SetLeft(nbtemp_tag, 240);
                            Canvas.SetTop(nbtemp_tag, 90);


                            Canvas.SetLeft(systemp2_tag, 30);
                            Canvas.SetTop(systemp2_tag, 260);
                        }
                        break;

                    // Also places the CPU tag, which the cases just above leave at its XAML
                    // position.
                    case 31632:
                        {
                            Canvas.SetLeft(cputemp_port, 200);
                            Canvas.SetTop(cputemp_port, 105);

                            Canvas.SetLeft(systemp_port, 20);
                            Canvas.SetTop(systemp_port, -60);

                            Canvas.SetLeft(nbtemp_port, 215);
                            Canvas.SetTop(nbtemp_port, 10);

                            Canvas.SetLeft(systemp2_port, 20);
                            Canvas.SetTop(systemp2_port, 195);

                            Canvas.SetLeft(cputemp_tag, 240);
                            Canvas.SetTop(cputemp_tag, 190);

                            Canvas.SetLeft(systemp_tag, 20);
                            Canvas.SetTop(systemp_tag, 20);

                            Canvas.SetLeft(nbtemp_tag, 240);
                            Canvas.SetTop(nbtemp_tag, 90);
                                          
                            Canvas.SetLeft(systemp2_tag, 50);
                            Canvas.SetTop(systemp2_tag, 270);
                        }
                        break;

                    // Like case 31384 but ends at systemp7, with different positions for systemp3
                    // to systemp7. It also moves the core temperature port, which is the only
                    // per-board move of that port in this switch.
                    case 31504:
                        {

                            Canvas.SetLeft(cputemp_port, 225);
                            cpux = 225;
                            Canvas.SetTop(cputemp_port, 105);
                            cpuy = 105;

                            // The core port is placed here without updating cpu2tempx/cpu2tempy,
                            // which keep the defaults set before the layout switches.
                            Canvas.SetLeft(cpucoretemp_port, 323);   // core
                            Canvas.SetTop(cpucoretemp_port, 203);

                            Canvas.SetLeft(systemp_port, 140);
                            sysx = 145;
                            Canvas.SetTop(systemp_port, 230);
                            sysy = 230;

                            Canvas.SetLeft(nbtemp_port, 215);
                            nbx = 215;
                            Canvas.SetTop(nbtemp_port, 0);
                            nby = 0;

                            Canvas.SetLeft(systemp2_port, 65);
                            sys2x = 65;
                            Canvas.SetTop(systemp2_port, 165);
                            sys2y = 165;

                            Canvas.SetLeft(systemp3_port, 320);
                            sys3x = 320;
                            Canvas.SetTop(systemp3_port, 270);
                            sys3y = 270;

                            Canvas.SetLeft(systemp4_port, -45);
                            sys4x = -45;
                            Canvas.SetTop(systemp4_port, 25);
                            sys4y = 25;

                            Canvas.SetLeft(systemp5_port, 120);
                            sys5x = 120;
                            Canvas.SetTop(systemp5_port, 70);
                            sys5y = 70;

                            Canvas.SetLeft(systemp6_port, 110);
                            sys6x = 110;
                            Canvas.SetTop(systemp6_port, 125);
                            sys6y = 125;

                            Canvas.SetLeft(systemp7_port, -30);
                            sys7x = -30;
                            Canvas.SetTop(systemp7_port, 85);
                            sys7y = 85;

                            Canvas.SetLeft(cputemp_tag, 275);
                            Canvas.SetTop(cputemp_tag, 185);

                            Canvas.SetLeft(systemp_tag, 175);
                            Canvas.SetTop(systemp_tag, 310);

                            Canvas.SetLeft(nbtemp_tag, 255);
                            Canvas.SetTop(nbtemp_tag, 80);

                            Canvas.SetLeft(systemp2_tag, 110);
                            Canvas.SetTop(systemp2_tag, 245);

                            Canvas.SetLeft(systemp3_tag, 365);
                            Canvas.SetTop(systemp3_tag, 350);

                            Canvas.SetLeft(systemp4_tag, -5);
                            Canvas.SetTop(systemp4_tag, 105);

                            Canvas.SetLeft(systemp5_tag, 160);
                            Canvas.SetTop(systemp5_tag, 160);

                            Canvas.SetLeft(systemp6_tag, 130);
                            Canvas.SetTop(systemp6_tag, 210);

                            Canvas.SetLeft(systemp7_tag, 0);
                            Canvas.SetTop(systemp7_tag, 165);
                        }
                        break;

                    // The only case in this switch that positions systemp9 and systemp10, and it
                    // records every port coordinate. For systemp9 the recorded sys9y is 30 while
                    // the Canvas top is set to 20.
                    case 31634:
                        {
                            Canvas.SetLeft(cputemp_port, 215);
                            cpux = 215;
                            Canvas.SetTop(cputemp_port, 105);
                            cpuy = 105;

                            Canvas.SetLeft(systemp_port, 45);
                            sysx = 45;
                            Canvas.SetTop(systemp_port, -55);
                            sysy = -55;

                            Canvas.SetLeft(nbtemp_port, 325);
                            nbx = 325;
                            Canvas.SetTop(nbtemp_port, 100);
                            nby = 100;

                            Canvas.SetLeft(systemp2_port, 60);
                            sys2x = 60;
                            Canvas.SetTop(systemp2_port, 175);
                            sys2y = 175;

                            Canvas.SetLeft(systemp3_port, -5);
                            sys3x = -5;
                            Canvas.SetTop(systemp3_port, 80);
                            sys3y = 80;

                            Canvas.SetLeft(systemp4_port, -5);
                            sys4x = -5;
                            Canvas.SetTop(systemp4_port, 150);
                            sys4y = 150;

                            Canvas.SetLeft(systemp5_port, 125);
                            sys5x = 125;
                            Canvas.SetTop(systemp5_port, 240);
                            sys5y = 240;

                            Canvas.SetLeft(systemp6_port, 110);
                            sys6x = 110;
                            Canvas.SetTop(systemp6_port, 60);
                            sys6y = 60;

                            Canvas.SetLeft(systemp7_port, 25);
                            sys7x = 25;
                            Canvas.SetTop(systemp7_port, 30);
                            sys7y = 30;

                            Canvas.SetLeft(systemp8_port, -49);
                            sys8x = -49;
                            Canvas.SetTop(systemp8_port, -40);
                            sys8y = -40;

                            Canvas.SetLeft(systemp9_port, -49);
                            sys9x = -49;
                            Canvas.SetTop(systemp9_port, 20);
                            sys9y = 30;

                            Canvas.SetLeft(systemp10_port, 265);
                            sys10x = 265;
                            Canvas.SetTop(systemp10_port, 245);
                            sys10y = 245;

                            Canvas.SetLeft(cputemp_tag, 245);
                            Canvas.SetTop(cputemp_tag, 185);

                            Canvas.SetLeft(systemp_tag, 70);
                            Canvas.SetTop(systemp_tag, 10);

                            Canvas.SetLeft(nbtemp_tag, 365);
                            Canvas.SetTop(nbtemp_tag, 180);

                            Canvas.SetLeft(systemp2_tag, 105);
                            Canvas.SetTop(systemp2_tag, 255);

                            Canvas.SetLeft(systemp3_tag, 40);
                            Canvas.SetTop(systemp3_tag, 160);

                            Canvas.SetLeft(systemp4_tag, 40);
                            Canvas.SetTop(systemp4_tag, 230);

                            Canvas.SetLeft(systemp5_tag, 140);
                            Canvas.SetTop(systemp5_tag, 325);

                            Canvas.SetLeft(systemp6_tag, 140);
                            Canvas.SetTop(systemp6_tag, 130);

                            Canvas.SetLeft(systemp7_tag, 55);
                            Canvas.SetTop(systemp7_tag, 110);

                            Canvas.SetLeft(systemp8_tag, -17);
                            Canvas.SetTop(systemp8_tag, 40);

                            Canvas.SetLeft(systemp9_tag, -17);
                            Canvas.SetTop(systemp9_tag, 100);

                            Canvas.SetLeft(systemp10_tag, 295);
                            Canvas.SetTop(systemp10_tag, 335);
                        }
                        break;

                    // IDs not listed keep the marker positions from the XAML.
                    default:

                        break;
                }
            }
            // 依照主機型號載入背景圖示與位置數據
            Load_MotherBoard_BG(sType2_ProductName);

            // 是否開啟自動降溫系統
            Read_IsoatedStoragePath();

            // 監控風扇轉速與溫度 Timer
            DT_ShowTemp.Interval = new TimeSpan(0, 0, 0, 1, 800);
            // A DispatcherTimer raises Tick on the UI thread, so Timer_ShowTemp can update
            // controls directly. Each tick waits for the previous handler to return, because both
            // run on that thread.
            DT_ShowTemp.Tick += new EventHandler(Timer_ShowTemp);
            // Started only after all layout and the background key are settled, so the first tick,
            // 1.8 seconds later, finds the controls in place.
            DT_ShowTemp.Start();

            // Delay Gooling
            DT_Cooling.Interval = new TimeSpan(0, 0, 0, 30, 0);
            // Only the handler is attached; nothing here calls Start on this timer.
            DT_Cooling.Tick += new EventHandler(Stopcooling);

            // The storage button becomes visible only when the static CheckStorage.DiskName list
            // holds at least one entry when the window is built; with an empty list it keeps the
            // visibility set in the XAML.
            if (CommandCenter.Toolkit.Storage.CheckStorage.DiskName.Count > 0)
                Btn_Storage.Visibility = Visibility.Visible;
        }
    }
}
