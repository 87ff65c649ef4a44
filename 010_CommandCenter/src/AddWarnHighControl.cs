/*
 * A WPF control for editing the low and high warning thresholds of one voltage rail, chosen by the
 * integer passed to the constructor (1 for 3.3V, 2 for 5V, 3 for 12V, 4 for Vcore). It shows the
 * allowed range for each bound and holds two text boxes that a tick image enables or disables;
 * unticking clears both boxes. Changes made by the user are reported through the read-only
 * EnableApplyBtn and GetTextEdit dependency properties, each paired with an optional callback that
 * the hosting code can supply. The host reads the result back through Get_tick_click, Get_low_key
 * and Get_high_key, and can preset it with Set_tick_click, Set_low_key, Set_high_key or
 * SetDefault.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using CommandCenter.MB;
using System.ServiceProcess;
using System.Globalization;

namespace CommandCenter
{
    /// <summary>
    /// AddWarnHighControl.xaml 的互動邏輯
    /// </summary>
    public partial class AddWarnHighControl : UserControl
    {
        /// <summary>
        /// Image folder prefix read from the "Image_Path" resource; every image below is loaded
        /// from a pack URI built as the pack prefix plus this path plus a file under Setting.
        /// </summary>
        private string sPath;
        /// <summary>
        /// Board object consulted only while the constructor fills the Vcore case.
        /// </summary>
        private CommandCenter.MB.Mainboard sMB = null;
        /// <summary>
        /// Tick state. It is public and writable, but writing it directly does not update the tick
        /// image or the text boxes; Set_tick_click keeps them in step.
        /// </summary>
        public bool click = false;
        /// <summary>
        /// Rail selector. For a value outside 1 to 4, the constructor sets no tags or labels and
        /// SetDefault fills no values.
        /// </summary>
        private int warn = 0;

        public AddWarnHighControl(CommandCenter.MB.Mainboard _MB, int _warn)
        {
            InitializeComponent();
            // FindResource throws if no resource with this key is reachable, so the control must
            // be created where "Image_Path" is defined.
            sPath = this.FindResource("Image_Path") as string;

            sMB = _MB;
            warn = _warn;

            low.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\Low.png"));
            high.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\High.png"));
            key_low.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\keyin.png"));
            key_high.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\keyin.png"));
            tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_default.png"));
            text_key_low.Foreground = new SolidColorBrush(Color.FromArgb(255, 0x00, 0xc3, 0xe9));
            text_key_high.Foreground = new SolidColorBrush(Color.FromArgb(255, 0x00, 0xc3, 0xe9));
            // The tags set here are the strings the KeyUp handlers compare against. Without a
            // matching tag, typing never enables Apply.
            switch (warn)
            {
                case 1: //3V
                    text_key_low.Tag = "l_3v_keyin";
                    text_key_high.Tag = "h_3v_keyin";
                    t_fisrt.Text = "3.3V";
                    text_low.Text = "2.800-3.280 V";
                    text_high.Text = "3.320-3.800 V";
                    break;
                case 2: //5V
                    text_key_low.Tag = "l_5v_keyin";
                    text_key_high.Tag = "h_5v_keyin";
                    t_fisrt.Text = "5V";
                    text_low.Text = "4.500-4.900 V";
                    text_high.Text = "5.050-5.500 V";
                    break;
                case 3: //12V
                    text_key_low.Tag = "l_12v_keyin";
                    text_key_high.Tag = "h_12v_keyin";
                    t_fisrt.Text = "12V";
                    text_low.Text = "11.00-11.90 V";
                    text_high.Text = "12.10-13.00 V";
                    break;
                case 4: //vcore
                    text_key_low.Tag = "l_vcore_keyin";
                    text_key_high.Tag = "h_vcore_keyin";
                    t_fisrt.Text = "Vcore";
                    // The Vcore low range shown depends on the CPU name and on the board's
                    // SystemInfor text. Names containing SkyLake-X or Cascade Lake-X, or a result
                    // containing "AMD", show 0.500-0.800 V; anything else shows 0-0.800 V.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake-X") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake-X") || sMB.SystemInfor(100, 0).Contains("AMD"))
                        text_low.Text = "0.500-0.800 V";
                    else
                        text_low.Text = "0-0.800 V";
                    text_high.Text = "0.900-2.155 V";
                    break;
            }
        }

        /// <summary>
        /// Programmatic counterpart of tick_MouseDown. It sets the state to the value given rather
        /// than toggling it, and it does not call IsEnableApply, so the host is not told of the
        /// change. Passing false also clears both thresholds.
        /// </summary>
        public void Set_tick_click(bool bdown)
        {
            click = bdown;
            if (click == true)
            {
                tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
                text_key_low.IsEnabled = true;
                text_key_high.IsEnabled = true;
            }
            else
            {
                tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_default.png"));
                text_key_low.Text = "";
                text_key_high.Text = "";
                text_key_low.IsEnabled = false;
                text_key_high.IsEnabled = false;
            }
        }
        public bool Get_tick_click()
        {
            return click;
        }
        /// <summary>
        /// The accessors pass text through unchanged; a getter may return an empty or partly typed
        /// string, so the caller must parse and range-check it.
        /// </summary>
        public void Set_low_key(string str)
        {
            text_key_low.Text = str;
        }
        public string Get_low_key()
        {
            return text_key_low.Text;
        }
        public void Set_high_key(string str)
        {
            text_key_high.Text = str;
        }
        public string Get_high_key()
        {
            return text_key_high.Text;
        }
        /// <summary>
        /// Loads the default thresholds for the current rail and ticks the box. Each default lies
        /// inside the range the constructor shows: for example, 4.75 falls within 4.500-4.900 and
        /// 5.25 within 5.050-5.500 for the 5V rail. Like Set_tick_click, it does not raise
        /// EnableApplyBtn.
        /// </summary>
        public void SetDefault()
        {
            switch(warn)
            {
                case 1:
                    text_key_low.Text = "3.135";
                    text_key_high.Text = "3.465";
                    break;
                case 2:
                    text_key_low.Text = "4.75";
                    text_key_high.Text = "5.25";
                    break;
                case 3:
                    text_key_low.Text = "11.4";
                    text_key_high.Text = "12.6";
                    break;
                case 4:
                    text_key_low.Text = "0.657";
                    text_key_high.Text = "1.26";
                    break;
            }
            click = true;
            text_key_low.IsEnabled = true;
            text_key_high.IsEnabled = true;
            tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
        }

        /// <summary>
        /// The image and the text boxes are updated from the old state before click is flipped, so
        /// the branch taken is the opposite of the new state. Clicking a ticked box empties both
        /// thresholds. Apply is then enabled in either direction.
        /// </summary>
        private void tick_MouseDown(object sender, MouseEventArgs e)
        {
            Image imag = sender as Image;

            if (click == true)
            {
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_default.png"));
                text_key_low.Text = "";
                text_key_high.Text = "";
                text_key_low.IsEnabled = false;
                text_key_high.IsEnabled = false;
            }
            else
            {
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
                text_key_low.IsEnabled = true;
                text_key_high.IsEnabled = true;
            }
            click = !click;
            IsEnableApply(true);
        }

        /// <summary>
        /// The hover image is replaced by the image for the current state once the pointer leaves.
        /// </summary>
        private void tick_MouseLeave(object sender, MouseEventArgs e)
        {
            Image imag = sender as Image;

            if (click == true)
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
            else
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_default.png"));
        }

        /// <summary>
        /// After a click, the hover image is replaced by the image for the new state, which
        /// MouseDown has already stored.
        /// </summary>
        private void tick_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image imag = sender as Image;

            if (click == true)
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_down.png"));
            else
                imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_default.png"));
        }

        /// <summary>
        /// The hover image is shown whatever the tick state is; MouseLeave and MouseUp put the
        /// state image back.
        /// </summary>
        private void tick_MouseEnter(object sender, MouseEventArgs e)
        {
            Image imag = sender as Image;
            imag.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Setting\\tick_over.png"));
        }

        /// <summary>
        /// Read-only dependency property with a default of false. Only this class holds the key, so
        /// only IsEnableApply can set it, while the host can bind to or read it.
        /// </summary>
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey = DependencyProperty.RegisterReadOnly("EnableApplyBtn", typeof(Boolean), typeof(AddWarnHighControl), new PropertyMetadata(false));

        public static readonly DependencyProperty EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;

        public bool EnableApplyBtn
        {
            get { return (bool)GetValue(EnableApplyBtnProperty); }
        }

        /// <summary>
        /// Stores the flag, then calls the host callback if one is set and discards its return
        /// value. A false argument also triggers the callback.
        /// </summary>
        public void IsEnableApply(bool bAble)
        {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            var _ = CustomDataContextCallback != null ? CustomDataContextCallback() : null;
        }

        public Func<Object> CustomDataContextCallback { get; set; }

        /// <summary>
        /// Read-only dependency property set to true by IsGetTextEdit; no code in this class ever
        /// sets it back to false.
        /// </summary>
        private static readonly DependencyPropertyKey GetTextEditPropertyKey = DependencyProperty.RegisterReadOnly("GetTextEdit", typeof(Boolean), typeof(AddWarnHighControl), new PropertyMetadata(false));

        public static readonly DependencyProperty GetTextEditProperty = GetTextEditPropertyKey.DependencyProperty;

        public bool GetTextEdit
        {
            get { return (bool)GetValue(GetTextEditProperty); }
        }

        /// <summary>
        /// Same pattern as IsEnableApply: store the flag, then notify the host through the optional
        /// edit callback.
        /// </summary>
        public void IsGetTextEdit(bool bAble)
        {
            SetValue(GetTextEditPropertyKey, bAble);
            var _ = CustomEditDataContextCallback != null ? CustomEditDataContextCallback() : null;
        }

        public Func<Object> CustomEditDataContextCallback { get; set; }

        /// <summary>
        /// Only key-ups on boxes tagged with a low-threshold tag count. Digits on the main row or
        /// the number pad, Backspace and Delete enable Apply; other keys, including the decimal
        /// point, do not.
        /// </summary>
        private void text_key_low_KeyUp(object sender, KeyEventArgs e)
        {
            // Do stuff with the typed key
            TextBox txt = sender as TextBox;
            if ((txt.Tag as string == "l_3v_keyin") || (txt.Tag as string == "l_5v_keyin") || (txt.Tag as string == "l_12v_keyin") || (txt.Tag as string == "l_vcore_keyin"))
            {
                if ((e.Key == Key.Back || e.Key == Key.Delete) || (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9) || (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9))
                    IsEnableApply(true);
            }
        }
        /// <summary>
        /// Mirrors the low handler for the high-threshold tags.
        /// </summary>
        private void text_key_high_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if ((txt.Tag as string == "h_3v_keyin") || (txt.Tag as string == "h_5v_keyin") || (txt.Tag as string == "h_12v_keyin") || (txt.Tag as string == "h_vcore_keyin"))
            { 
                if ((e.Key == Key.Back || e.Key == Key.Delete) || (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9) || (e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9))
                    IsEnableApply(true);
            }
        }
        /// <summary>
        /// IsMouseCapturedChanged fires both when a capture starts and when it ends, so clicking
        /// into the box reports an edit twice.
        /// </summary>
        private void text_key_high_IsMouseCapturedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsGetTextEdit(true);
        }

        private void text_key_low_IsMouseCapturedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsGetTextEdit(true);
        }

        /// <summary>
        /// Accepts the text when it equals the current culture's decimal or group separator, or
        /// when its first character is numeric; later characters are not checked. Under en-US, for
        /// example, "7", "." and "," pass and "a" fails.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            if (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator || str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator)
                return ret;
                
            char c = str[0];
               ret &= Char.IsNumber(c);
            return ret;
        }

        private void text_key_low_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the character from reaching the text box, so rejected
            // input never appears.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        private void text_key_high_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Numbered warning items; values 1 to 4 line up with the rail numbers that warn selects.
        /// </summary>
        private enum WarningItem : int
        {
            ShowAll = 0,
            _3V = 1,
            _5V = 2,
            _12V = 3,
            Vcore = 4,
            CPUFan = 5,
            CPUFan2 = 6,
            SysFan1 = 7,
            SysFan2 = 8,
            SysFan3 = 9,
            SysFan4 = 10,
            SysFan5 = 11,
            SysFan6 = 12,
            SysFan7 = 13,
            SysFan8 = 14,
            WFlowFan = 15,
            CPUTemp = 16,
            CPUTemp2 = 17,
            SYSTemp = 18,
            NBTemp = 19,
            SYSTemp2 = 20,
            SYSTemp3 = 21,
            SYSTemp4 = 22,
            SYSTemp5 = 23,
            SYSTemp6 = 24,
            SYSTemp7 = 25,
            SYSTemp8 = 26,
            SYSTemp9 = 27,
            SYSTemp10 = 28,
            CPUDegreeC = 29,
            CPU2DegreeC = 30,
            SYSDegreeC = 31,
            NBDegreeC = 32,
            SYS2DegreeC = 33,
            SYS3DegreeC = 34,
            SYS4DegreeC = 35,
            SYS5DegreeC = 36,
            SYS6DegreeC = 37,
            SYS7DegreeC = 38,
            SYS8DegreeC = 39,
            SYS9DegreeC = 40,
            SYS10DegreeC = 41,
            Apply = 42,
            Load = 43,
            Save = 44,
            Default = 45,
            PlaySound = 46,
        }
    }
}
