/*
 * Drives an eight-step speed selector panel with two modes: a hardware mode that shows one lamp
 * for a hardware dot position, and a software mode in which one of eight check boxes Chk_0..Chk_7
 * is selected. The mode and both positions live in static fields, so every instance of the panel
 * reads and writes the same state, and it persists when a new panel is created. The HW_Status
 * setter redraws lamps, dots and check boxes from those positions, so positions should be set
 * before the mode. User actions re-enable the Apply button through the ApplyBtn_combine passed in.
 * Outside callers disable it again.
 */
namespace CommandCenter {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using CommandCenter.Toolkit;

    public partial class GameBoost_8st : UserControl {

        /// <summary>
        /// Shared by all instances; the HW_Status setter treats true as hardware mode.
        /// </summary>
        private static Boolean Bool_HW_Status = false;
        /// <summary>
        /// Hardware dot index, 0..7 for the eight lamps; values outside that range are stored but
        /// light no lamp.
        /// </summary>
        private static Int32 iHW_Position = 0;
        /// <summary>
        /// Software step index, 0..7 matching Chk_0..Chk_7; values outside that range leave every
        /// box unchecked in software mode.
        /// </summary>
        private static Int32 iSW_Position = 0;

        /// <summary>
        /// Owner of the Apply button; it must not be null, because every handler and the Apply
        /// helpers call into it.
        /// </summary>
        private ApplyBtn_combine _apply = null;
        
        /// <summary>
        /// Loads the full-width background and fills the eight help lines with per-model clock
        /// ranges for the detected CPU family. The tests use Contains, so the "-X" variants must
        /// stay ahead of the plain "KabyLake" test, since "KabyLake-X" also contains "KabyLake". If
        /// no marker matches, the help texts keep their XAML values. A null CPU_Real_Name throws
        /// NullReferenceException at the first Contains call.
        /// </summary>
        public GameBoost_8st(ApplyBtn_combine ss) {
            this.InitializeComponent();

            _apply = ss;
            this.Background = new ImageBrush(this.FindResource("GB_8st_BG") as ImageSource);

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake-X")) {
                this.txt_Set1_Help.Text = "i7-7740K : 4.3~4.5GHz / i5-7640K: 4.0~4.2GHz";
                this.txt_Set2_Help.Text = "i7-7740K : 4.8GHz / i5-7640K: 4.5GHz";
                this.txt_Set3_Help.Text = "i7-7740K : 4.9GHz / i5-7640K: 4.6GHz";
                this.txt_Set4_Help.Text = "i7-7740K : 5.0GHz / i5-7640K: 4.7GHz";
                this.txt_Set5_Help.Text = "i7-7740K : 5.1GHz / i5-7640K: 4.8GHz";
                this.txt_Set6_Help.Text = "i7-7740K : 5.2GHz / i5-7640K: 4.9GHz";
                this.txt_Set7_Help.Text = "i7-7740K : 5.3GHz / i5-7640K: 5.0GHz";
                this.txt_Set8_Help.Text = "i7-7740K : 5.4GHz / i5-7640K: 5.1GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X")) {
                this.txt_Set1_Help.Text = "i7-7900X : 3.3~4.3GHz / i7-7820X: 3.6~4.3GHz / i7-7800X: 3.5~4.0GHz";
                this.txt_Set2_Help.Text = "i7-7900X : 4.4GHz / i7-7820X: 4.4GHz / i7-7800X: 4.1GHz";
                this.txt_Set3_Help.Text = "i7-7900X : 4.5GHz / i7-7820X: 4.5GHz / i7-7800X: 4.2GHz";
                this.txt_Set4_Help.Text = "i7-7900X : 4.6GHz / i7-7820X: 4.6GHz / i7-7800X: 4.3GHz";
                this.txt_Set5_Help.Text = "i7-7900X : 4.7GHz / i7-7820X: 4.7GHz / i7-7800X: 4.4GHz";
                this.txt_Set6_Help.Text = "i7-7900X : 4.8GHz / i7-7820X: 4.8GHz / i7-7800X: 4.5GHz";
                this.txt_Set7_Help.Text = "i7-7900X : 4.9GHz / i7-7820X: 4.9GHz / i7-7800X: 4.6GHz";
                this.txt_Set8_Help.Text = "i7-7900X : 5.0GHz / i7-7820X: 5.0GHz / i7-7800X: 4.7GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X")) {
                this.txt_Set1_Help.Text = "i9-10980XE : 3.8~4.6GHz / i9-10940X : 4.1~4.6GHz / i9-10920X: 4.3~4.6GHz";
                this.txt_Set2_Help.Text = "i9-10980XE : 4.7GHz / i9-10940X : 4.7GHz / i9-10920X: 4.7GHz";
                this.txt_Set3_Help.Text = "i9-10980XE : 4.8GHz / i9-10940X : 4.8GHz / i9-10920X: 4.8GHz";
                this.txt_Set4_Help.Text = "i9-10980XE : 4.9GHz / i9-10940X : 4.9GHz / i9-10920X: 4.9GHz";
                this.txt_Set5_Help.Text = "i9-10980XE : 5.0GHz / i9-10940X : 5.0GHz / i9-10920X: 5.0GHz";
                this.txt_Set6_Help.Text = "i9-10980XE : 5.1GHz / i9-10940X : 5.1GHz / i9-10920X: 5.1GHz";
                this.txt_Set7_Help.Text = "i9-10980XE : 5.2GHz / i9-10940X : 5.2GHz / i9-10920X: 5.2GHz";
                this.txt_Set8_Help.Text = "i9-10980XE : 5.3GHz / i9-10940X : 5.3GHz / i9-10920X: 5.3GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) {
                this.txt_Set1_Help.Text = "i7-7700K : 4.2~4.5GHz / i5-7600K: 3.8~4.2GHz";
                this.txt_Set2_Help.Text = "i7-7700K : 4.6GHz / i5-7600K: 4.3GHz";
                this.txt_Set3_Help.Text = "i7-7700K : 4.7GHz / i5-7600K: 4.4GHz";
                this.txt_Set4_Help.Text = "i7-7700K : 4.8GHz / i5-7600K: 4.5GHz";
                this.txt_Set5_Help.Text = "i7-7700K : 4.9GHz / i5-7600K: 4.6GHz";
                this.txt_Set6_Help.Text = "i7-7700K : 5.0GHz / i5-7600K: 4.7GHz";
                this.txt_Set7_Help.Text = "i7-7700K : 5.1GHz / i5-7600K: 4.8GHz";
                this.txt_Set8_Help.Text = "i7-7700K : 5.2GHz / i5-7600K: 4.9GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Coffee")) {
                this.txt_Set1_Help.Text = "i7-8700K : 4.3~4.7GHz / i5-8600K: 4.1~4.3GHz / i3-8350K: 4.0GHz";
                this.txt_Set2_Help.Text = "i7-8700K : 4.4~4.8GHz / i5-8600K: 4.2~4.4GHz / i3-8350K: 4.1GHz";
                this.txt_Set3_Help.Text = "i7-8700K : 4.5~4.9GHz / i5-8600K: 4.3~4.5GHz / i3-8350K: 4.2GHz";
                this.txt_Set4_Help.Text = "i7-8700K : 4.6~5.0GHz / i5-8600K: 4.4~4.6GHz / i3-8350K: 4.3GHz";
                this.txt_Set5_Help.Text = "i7-8700K : 4.7~5.1GHz / i5-8600K: 4.5~4.7GHz / i3-8350K: 4.4GHz";
                this.txt_Set6_Help.Text = "i7-8700K : 4.8~5.2GHz / i5-8600K: 4.6~4.8GHz / i3-8350K: 4.5GHz";
                this.txt_Set7_Help.Text = "i7-8700K : 4.9~5.3GHz / i5-8600K: 4.7~4.9GHz / i3-8350K: 4.6GHz";
                this.txt_Set8_Help.Text = "i7-8700K : 5.0~5.4GHz / i5-8600K: 4.8~5.0GHz / i3-8350K: 4.7GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit")) {
                this.txt_Set1_Help.Text = "Ryzen 7 1800X: 3.7~4.1GHz / Ryzen 7 1700X:3.5~3.9GHz / Ryzen 7 1700:3.2~3.75GHz";
                this.txt_Set2_Help.Text = "Ryzen 7 1800X: 3.8GHz / Ryzen 7 1700X:3.6GHz / Ryzen 7 1700:3.2GHz";
                this.txt_Set3_Help.Text = "Ryzen 7 1800X: 3.85GHz / Ryzen 7 1700X:3.65GHz / Ryzen 7 1700:3.25GHz";
                this.txt_Set4_Help.Text = "Ryzen 7 1800X: 3.9GHz / Ryzen 7 1700X:3.7GHz / Ryzen 7 1700:3.3GHz";
                this.txt_Set5_Help.Text = "Ryzen 7 1800X: 3.95GHz / Ryzen 7 1700X:3.75GHz / Ryzen 7 1700:3.35GHz";
                this.txt_Set6_Help.Text = "Ryzen 7 1800X: 4.0GHz / Ryzen 7 1700X:3.8GHz / Ryzen 7 1700:3.4GHz";
                this.txt_Set7_Help.Text = "Ryzen 7 1800X: 4.05GHz / Ryzen 7 1700X:3.85GHz / Ryzen 7 1700:3.45GHz";
                this.txt_Set8_Help.Text = "Ryzen 7 1800X: 4.1GHz / Ryzen 7 1700X:3.9GHz / Ryzen 7 1700:3.5GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")) {
                this.txt_Set1_Help.Text = "Ryzen 5 2400G: 3.7~3.9GHz / Ryzen 3 2200G:3.6~3.7GHz";
                this.txt_Set2_Help.Text = "Ryzen 5 2400G: 3.8GHz / Ryzen 3 2200G:3.7GHz";
                this.txt_Set3_Help.Text = "Ryzen 5 2400G: 3.85GHz / Ryzen 3 2200G:3.75GHz";
                this.txt_Set4_Help.Text = "Ryzen 5 2400G: 3.9GHz / Ryzen 3 2200G:3.8GHz";
                this.txt_Set5_Help.Text = "Ryzen 5 2400G: 3.95GHz / Ryzen 3 2200G:3.85GHz";
                this.txt_Set6_Help.Text = "Ryzen 5 2400G: 4.0GHz / Ryzen 3 2200G:3.9GHz";
                this.txt_Set7_Help.Text = "Ryzen 5 2400G: 4.05GHz / Ryzen 3 2200G:3.95GHz";
                this.txt_Set8_Help.Text = "Ryzen 5 2400G: 4.1GHz / Ryzen 3 2200G:4.0GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle")) {
                this.txt_Set1_Help.Text = "Ryzen 7 2700X: 3.7~4.35GHz / Ryzen 7 2700:3.2~4.15GHz / Ryzen 5 2600X:3.6~4.25GHz";
                this.txt_Set2_Help.Text = "Ryzen 7 2700X: 4.1GHz / Ryzen 7 2700:3.6GHz / Ryzen 5 2600X:4.0GHz";
                this.txt_Set3_Help.Text = "Ryzen 7 2700X: 4.15GHz / Ryzen 7 2700:3.65GHz / Ryzen 5 2600X:4.05GHz";
                this.txt_Set4_Help.Text = "Ryzen 7 2700X: 4.2GHz / Ryzen 7 2700:3.7GHz / Ryzen 5 2600X:4.1GHz";
                this.txt_Set5_Help.Text = "Ryzen 7 2700X: 4.25GHz / Ryzen 7 2700:3.75GHz / Ryzen 5 2600X:4.15GHz";
                this.txt_Set6_Help.Text = "Ryzen 7 2700X: 4.3GHz / Ryzen 7 2700:3.8GHz / Ryzen 5 2600X:4.2GHz";
                this.txt_Set7_Help.Text = "Ryzen 7 2700X: 4.35GHz / Ryzen 7 2700:3.85GHz / Ryzen 5 2600X:4.25GHz";
                this.txt_Set8_Help.Text = "Ryzen 7 2700X: 4.4GHz / Ryzen 7 2700:3.9GHz / Ryzen 5 2600X:4.3GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) {
                this.txt_Set1_Help.Text = "Ryzen 5 3400G: 3.7~4.2 GHz / Ryzen 5 3200G: 3.6~4.0 GHz / Ryzen 5 3400GE: 3.3~4.0 GHz";
                this.txt_Set2_Help.Text = "Ryzen 5 3400G: 4.10 GHz / Ryzen 5 3200G: 4.00 GHz / Ryzen 5 3400GE: 3.70 GHz";
                this.txt_Set3_Help.Text = "Ryzen 5 3400G: 4.15 GHz / Ryzen 5 3200G: 4.05 GHz / Ryzen 5 3400GE: 3.75 GHz";
                this.txt_Set4_Help.Text = "Ryzen 5 3400G: 4.20 GHz / Ryzen 5 3200G: 4.10 GHz / Ryzen 5 3400GE: 3.80 GHz";
                this.txt_Set5_Help.Text = "Ryzen 5 3400G: 4.25 GHz / Ryzen 5 3200G: 4.15 GHz / Ryzen 5 3400GE: 3.85 GHz";
                this.txt_Set6_Help.Text = "Ryzen 5 3400G: 4.30 GHz / Ryzen 5 3200G: 4.20 GHz / Ryzen 5 3400GE: 3.90 GHz";
                this.txt_Set7_Help.Text = "Ryzen 5 3400G: 4.35 GHz / Ryzen 5 3200G: 4.25 GHz / Ryzen 5 3400GE: 3.95 GHz";
                this.txt_Set8_Help.Text = "Ryzen 5 3400G: 4.40 GHz / Ryzen 5 3200G: 4.30 GHz / Ryzen 5 3400GE: 4.00 GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Matisse")) {
                this.txt_Set1_Help.Text = "Ryzen 9 3900X : 3.8~4.6 GHz / Ryzen 7 3800X : 3.9~4.5 GHz / Ryzen 7 3700X :3.6~4.4 GHz";
                this.txt_Set2_Help.Text = "Ryzen 9 3900X : 4.10 GHz / Ryzen 7 3800X : 4.20 GHz / Ryzen 7 3700X : 4.15 GHz";
                this.txt_Set3_Help.Text = "Ryzen 9 3900X : 4.15 GHz / Ryzen 7 3800X : 4.25 GHz / Ryzen 7 3700X : 4.20 GHz";
                this.txt_Set4_Help.Text = "Ryzen 9 3900X : 4.20 GHz / Ryzen 7 3800X : 4.30 GHz / Ryzen 7 3700X : 4.25 GHz";
                this.txt_Set5_Help.Text = "Ryzen 9 3900X : 4.25 GHz / Ryzen 7 3800X : 4.35 GHz / Ryzen 7 3700X : 4.30 GHz";
                this.txt_Set6_Help.Text = "Ryzen 9 3900X : 4.30 GHz / Ryzen 7 3800X : 4.40 GHz / Ryzen 7 3700X : 4.35 GHz";
                this.txt_Set7_Help.Text = "Ryzen 9 3900X : 4.35 GHz / Ryzen 7 3800X : 4.45 GHz / Ryzen 7 3700X : 4.40 GHz";
                this.txt_Set8_Help.Text = "Ryzen 9 3900X : 4.40 GHz / Ryzen 7 3800X : 4.50 GHz / Ryzen 7 3700X : 4.45 GHz";
            }
            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Threadripper")) {
                this.txt_Set1_Help.Text = "TR 1950X: 3.7~4.2GHz / TR 1920X:3.7~4.3GHz / TR 1920:3.2~3.8GHz / TR 1900X:3.8~4.0GHz";
                this.txt_Set2_Help.Text = "TR 1950X : 3.75GHz / TR 1920X : 3.85GHz / TR 1920 : 3.55GHz / TR 1900X : 4.15GHz";
                this.txt_Set3_Help.Text = "TR 1950X : 3.8GHz / TR 1920X : 3.9GHz / TR 1920 : 3.6GHz / TR 1900X : 4.2GHz";
                this.txt_Set4_Help.Text = "TR 1950X : 3.85GHz / TR 1920X : 3.95GHz / TR 1920 : 3.65GHz / TR 1900X : 4.25GHz";
                this.txt_Set5_Help.Text = "TR 1950X : 3.9GHz / TR 1920X : 4.0GHz / TR 1920 : 3.7GHz / TR 1900X : 4.3GHz";
                this.txt_Set6_Help.Text = "TR 1950X : 3.95GHz / TR 1920X : 4.05GHz / TR 1920 : 3.75GHz / TR 1900X : 4.35GHz";
                this.txt_Set7_Help.Text = "TR 1950X : 4.0GHz / TR 1920X : 4.1GHz / TR 1920 : 3.8GHz / TR 1900X : 4.4GHz";
                this.txt_Set8_Help.Text = "TR 1950X : 4.1GHz / TR 1920X : 4.2GHz / TR 1920 : 3.9GHz / TR 1900X : 4.5GHz";
            }
        }

        /// <summary>
        /// Switches the mode and rebuilds the view from the stored positions. Reading it only
        /// returns the shared flag.
        /// </summary>
        private Boolean HW_Status {
            get {
                return GameBoost_8st.Bool_HW_Status;
            }
            set {
                // Do is called on a fresh DoEvents before any control is changed.
                DoEvents doEvents = new DoEvents();
                doEvents.Do();

                // Hardware mode shows only the lamp whose index equals HW_Position and clears all
                // eight check boxes; for example, HW_Position 3 leaves only Image_light_HW_3
                // visible.
                if (value) {
                    this.Button_HWSW_Switch.Style = this.FindResource("Button_GB_8st_HW") as Style;
                    GameBoost_8st.Bool_HW_Status = true;
                    this.Image_Dot_SW.Visibility = Visibility.Visible;
                    this.Image_Dot_HW.Visibility = Visibility.Hidden;

                    this.Image_light_HW_0.Visibility = this.HW_Position == 0 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_1.Visibility = this.HW_Position == 1 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_2.Visibility = this.HW_Position == 2 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_3.Visibility = this.HW_Position == 3 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_4.Visibility = this.HW_Position == 4 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_5.Visibility = this.HW_Position == 5 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_6.Visibility = this.HW_Position == 6 ? Visibility.Visible: Visibility.Hidden;
                    this.Image_light_HW_7.Visibility = this.HW_Position == 7 ? Visibility.Visible: Visibility.Hidden;

                    // These assignments only uncheck, and WPF raises Checked only on a change to
                    // true, so no Chk_n_Checked handler runs from here.
                    this.Chk_0.IsChecked = false;
                    this.Chk_1.IsChecked = false;
                    this.Chk_2.IsChecked = false;
                    this.Chk_3.IsChecked = false;
                    this.Chk_4.IsChecked = false;
                    this.Chk_5.IsChecked = false;
                    this.Chk_6.IsChecked = false;
                    this.Chk_7.IsChecked = false;
                }
                else {
                    // Software mode hides every lamp and checks only the box whose index equals
                    // SW_Position, so the boxes behave as a single-choice group.
                    this.Button_HWSW_Switch.Style = this.FindResource("Button_GB_8st_SW") as Style;
                    GameBoost_8st.Bool_HW_Status = false;
                    this.Image_Dot_SW.Visibility = Visibility.Hidden;
                    this.Image_Dot_HW.Visibility = Visibility.Visible;

                    this.Image_light_HW_0.Visibility = Visibility.Hidden;
                    this.Image_light_HW_1.Visibility = Visibility.Hidden;
                    this.Image_light_HW_2.Visibility = Visibility.Hidden;
                    this.Image_light_HW_3.Visibility = Visibility.Hidden;
                    this.Image_light_HW_4.Visibility = Visibility.Hidden;
                    this.Image_light_HW_5.Visibility = Visibility.Hidden;
                    this.Image_light_HW_6.Visibility = Visibility.Hidden;
                    this.Image_light_HW_7.Visibility = Visibility.Hidden;


                    // Setting an unchecked box to true raises its Checked event. If that event is
                    // bound to the handler below, the handler sets SW_Position again, calls
                    // SetApply_Disable(false) and re-enters this setter with false. That nested
                    // pass finds the box already checked, so it raises no further event. As a
                    // result, Set_HWStatus(false) can also re-enable Apply.
                    this.Chk_1.IsChecked = SW_Position == 1 ? true : false;
                    this.Chk_2.IsChecked = SW_Position == 2 ? true : false;
                    this.Chk_3.IsChecked = SW_Position == 3 ? true : false;
                    this.Chk_4.IsChecked = SW_Position == 4 ? true : false;
                    this.Chk_5.IsChecked = SW_Position == 5 ? true : false;
                    this.Chk_6.IsChecked = SW_Position == 6 ? true : false;
                    this.Chk_7.IsChecked = SW_Position == 7 ? true : false;

                    this.Chk_0.IsChecked = SW_Position == 0 ? true : false;

                }
                    
                 
            }
        }

        /// <summary>
        /// Stores the hardware index and picks the dot style named after it; for example, 5 selects
        /// "Image_Dot_5_HW".
        /// </summary>
        private Int32 HW_Position {
            get {
                return iHW_Position;
            }
            set {
                String sTemp = "";
                iHW_Position = value;

                sTemp = String.Format("Image_Dot_{0}_HW", value);

                // FindResource throws when the key is missing, so an index with no style falls
                // back to the index-0 style. The stored index keeps the requested value. For
                // example, 9 is kept while the dot is drawn at position 0.
                try {
                    Image_Dot_HW.Style = this.FindResource(sTemp) as Style;
                }
                catch {
                    Image_Dot_HW.Style = this.FindResource("Image_Dot_0_HW") as Style;
                }
            }
        }

        /// <summary>
        /// Stores the software index, picks the style "Image_Dot_{n}_SW", and shows that dot only
        /// while in hardware mode.
        /// </summary>
        private Int32 SW_Position {
            get {
                return iSW_Position;
            }
            set {
                String sTemp = "";
                iSW_Position = value;

                sTemp = String.Format("Image_Dot_{0}_SW", value);
                // If the style lookup throws, the fallback applies the index-0 style and the
                // visibility line is skipped. The dot then keeps whatever visibility it already
                // had.
                try {
                    Image_Dot_SW.Style = this.FindResource(sTemp) as Style;
                    Image_Dot_SW.Visibility = HW_Status ? Visibility.Visible : Visibility.Hidden;
                }
                catch {
                    Image_Dot_SW.Style = this.FindResource("Image_Dot_0_SW") as Style;
                }

            }
        }

        /// <summary>
        /// Disables Apply; it does the same as Apply_ForGameBoost.
        /// </summary>
        internal void Set_Apply2Disable() {
            _apply.SetApply_Disable(true);
        }
      
        /// <summary>
        /// Toggles between the full layout and the half layout. The full layout is 936 wide, shows
        /// the help stack and moves the title to 334,38. The half layout is 468 wide, hides the
        /// help and moves the title to 241,288. Each layout swaps in its own background image.
        /// </summary>
        internal void SetBackground_Expand_Half(Boolean bExpand) {

            if (bExpand) {
                this.stack_help.Visibility = Visibility.Visible;
                this.TextBlock_Title.Margin = new Thickness(334, 38, 0, 0);
                this.Background = new ImageBrush(this.FindResource("GB_8st_BG") as ImageSource);
                this.Width = 936d;
            }
            else {
                this.stack_help.Visibility = Visibility.Hidden;
                this.TextBlock_Title.Margin = new Thickness(241, 288, 0, 0);
                this.Background = new ImageBrush(this.FindResource("GB_8st_BG_Half") as ImageSource);
                this.Width = 468d;
            }

 
        }
    
        /// <summary>
        /// External entry to the mode setter, which redraws lamps, dots and check boxes.
        /// </summary>
        internal void Set_HWStatus(Boolean bHW) {
            this.HW_Status = bHW;
        }

        /// <summary>
        /// Moves the hardware dot without redrawing lamps; the lamps follow the new position only
        /// on the next HW_Status assignment.
        /// </summary>
        internal void Set_HWDotPosition(Int32 ipos) {
            this.HW_Position = ipos;
        }

        /// <summary>
        /// Enables or disables only the mode toggle button; the check boxes are unaffected.
        /// </summary>
        internal void Enable_HWButton(Boolean bEn) {
            this.Button_HWSW_Switch.IsEnabled = bEn;
        }

        /// <summary>
        /// Moves the software dot; the check boxes are re-synchronised only on the next HW_Status
        /// assignment.
        /// </summary>
        internal void Set_SWDotPosition(Int32 ipos) {
            this.SW_Position = ipos;
        }

        /// <summary>
        /// Because the backing field is static, this returns the last position set through any
        /// instance.
        /// </summary>
        internal Int32 Get_SWPosition {
            get {
                return this.SW_Position;
            }
        }

        internal Int32 Get_HWPosition {
            get {
                return this.HW_Position;
            }
        }

        /// <summary>
        /// Returns the shared mode flag; true is hardware mode.
        /// </summary>
        internal Boolean Get_HWStatus {
            get {
                return this.HW_Status;
            }
        }

        /// <summary>
        /// Called after settings are applied, to disable Apply again until the next user change.
        /// </summary>
        internal void Apply_ForGameBoost() {
            _apply.SetApply_Disable(true);
        }
    
        /// <summary>
        /// Any click marks the panel as changed, then flips the mode so the setter redraws the
        /// opposite view.
        /// </summary>
        private void Button_HWSW_Switch_Click(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            if (this.HW_Status) this.HW_Status = false;
            else this.HW_Status = true;
        }

        /// <summary>
        /// SW_Position is assigned before HW_Status so the setter re-checks this box and unchecks
        /// the others. If the order were reversed, the setter would re-check the box for the old
        /// position and raise that box's Checked event.
        /// </summary>
        private void Chk_0_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 0;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 1.
        /// </summary>
        private void Chk_1_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 1;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 2.
        /// </summary>
        private void Chk_2_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 2;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 3.
        /// </summary>
        private void Chk_3_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 3;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 4.
        /// </summary>
        private void Chk_4_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 4;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 5.
        /// </summary>
        private void Chk_5_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 5;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 6.
        /// </summary>
        private void Chk_6_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 6;
            this.HW_Status = false;
        }

        /// <summary>
        /// Same sequence as Chk_0_Checked, for step 7, the highest index.
        /// </summary>
        private void Chk_7_Checked(Object sender, RoutedEventArgs e) {
            _apply.SetApply_Disable(false);
            this.SW_Position = 7;
            this.HW_Status = false;
        }
    }
}
