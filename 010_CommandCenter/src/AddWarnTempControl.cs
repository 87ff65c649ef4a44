/*
 * Shows one temperature-warning row: a tick box that switches the row on, a numeric threshold text
 * box, and a °C/°F choice. The row's label is built from the mainboard object passed in. The
 * constructor picks the label and a text-box tag from the warning index. Mouse handlers swap the
 * tick and unit images by reading the shared click and checkCTemp flags. Owners restore a saved
 * row through Set_tick_click and Set_key and read it back through Get_tick_click, Get_key and
 * Get_Temp, while user edits raise the read-only EnableApplyBtn and GetTextEdit properties and
 * then call the matching owner callback if one is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    /// <summary>
    /// AddWarnTempControl.xaml 的互動邏輯
    /// </summary>
    public partial class AddWarnTempControl : UserControl
    {

        #region Variable

        /// <summary>
        /// Index space for the warning rows; the constructor receives one of these values as an
        /// int. In this file only CPUTemp through SYSTemp10 (16 to 28) select a label and tag, and
        /// any other value leaves the label untouched and the text box without a tag.
        /// </summary>
        enum WarningItem
        {
            ShowAll        = 0, 
            // For Motherboard
            _3V            = 1, 
            _5V            = 2,
            _12V           = 3, 
            Vcore          = 4,

            // For FAN
            CPUFan         = 5, 
            CPUFan2        = 6, 
            SysFan1        = 7,
            SysFan2        = 8, 
            SysFan3        = 9, 
            SysFan4        = 10,
            SysFan5        = 11, 
            SysFan6        = 12,
            SysFan7        = 13, 
            SysFan8        = 14,
            WFlowFan       = 15,

            // For Thermal
            CPUTemp        = 16,
            CPUTemp2       = 17,
            SYSTemp        = 18, 
            NBTemp         = 19, 
            SYSTemp2       = 20,
            SYSTemp3       = 21,
            SYSTemp4       = 22,
            SYSTemp5       = 23,
            SYSTemp6       = 24,
            SYSTemp7       = 25,
            SYSTemp8       = 26,
            SYSTemp9       = 27,
            SYSTemp10      = 28,

            // For Degree C default
            CPUDegreeC     = 29,
            CPU2DegreeC    = 30,
            SYSDegreeC     = 31,
            NBDegreeC      = 32,
            SYS2DegreeC    = 33,
            SYS3DegreeC    = 34,
            SYS4DegreeC    = 35,
            SYS5DegreeC    = 36,
            SYS6DegreeC    = 37,
            SYS7DegreeC    = 38,
            SYS8DegreeC    = 39,
            SYS9DegreeC    = 40,
            SYS10DegreeC   = 41,

            // For Function button
            Apply          = 42,
            Load           = 43,
            Save           = 44,
            Default        = 45,
            PlaySound      = 46,
        }

        /// <summary>
        /// Image folder taken from the Image_Path resource; every image URI here is the pack
        /// prefix, then this path, then a Setting file name.
        /// </summary>
        private string sPath;

        /// <summary>
        /// Supplies the sensor names for the row label; only the constructor reads it.
        /// </summary>
        CommandCenter.MB.Mainboard sMB = null;

        /// <summary>
        /// Tick state, true when the row is switched on. Every mouse handler reads it to choose
        /// images, and the unit labels react only while it is true.
        /// </summary>
        public bool click = false;
        /// <summary>
        /// Warning index given to the constructor and compared against WarningItem values.
        /// </summary>
        private int warn = 0;
        /// <summary>
        /// True means Celsius and false means Fahrenheit. Only Set_key, ticking the row and the
        /// °C/°F clicks change it.
        /// </summary>
        private bool checkCTemp = true;

        #endregion

        #region Intialization

        /// <summary>
        /// _MB is dereferenced for the thermal indexes, so it must be non-null when _warn is 16 to
        /// 28. Whatever _warn is, the row starts with the tick_default image and both unit images
        /// in their disabled look.
        /// </summary>
        public AddWarnTempControl(CommandCenter.MB.Mainboard _MB, int _warn)
        {
            InitializeComponent();

            // Source of images
            sPath = this.FindResource("Image_Path") as string;
            sMB   = _MB;
            warn  = _warn;

            key.Source       = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\keyin.png"));
            tick.Source      = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
            check_c.Source   = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));
            check_f.Source   = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));

            
            // \xB0 is the degree sign, so the labels read °C and °F; both labels share one white
            // brush.
            t_c.Text = "\xB0" + "C";
            var _dst = new SolidColorBrush();
            _dst.Color = Color.FromArgb(255, 255, 255, 255);
            t_c.Foreground = _dst;
            t_f.Text = "\xB0" + "F";
            t_f.Foreground = _dst;

            text_key.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 195, 233));

            // The Tag set here is the key that text_key_KeyUp checks before enabling Apply, so
            // each thermal case must use a tag listed there. The label is the SystemInfor string
            // for that sensor followed by " temperature"; for example, _warn 18 (SYSTemp) gives
            // the tag system_keyin and the SystemInfor(82, 0) name.
            switch (warn)
            {
                case ((int)WarningItem.CPUTemp):
                    text_key.Tag = "cputem_keyin";
                    t_item.Text = sMB.SystemInfor(81, 0) + " temperature";
                    break;
                case ((int)WarningItem.CPUTemp2):
                    text_key.Tag = "cputem2_keyin";
                    t_item.Text = sMB.SystemInfor(93, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp):
                    text_key.Tag = "system_keyin";
                    t_item.Text = sMB.SystemInfor(82, 0) + " temperature";
                    break;
                case ((int)WarningItem.NBTemp):
                    text_key.Tag = "nbtem_keyin";
                    t_item.Text = sMB.SystemInfor(83, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp2):
                    text_key.Tag = "system2_keyin";
                    t_item.Text = sMB.SystemInfor(84, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp3):
                    text_key.Tag = "system3_keyin";
                    t_item.Text = sMB.SystemInfor(85, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp4):
                    text_key.Tag = "system4_keyin";
                    t_item.Text = sMB.SystemInfor(86, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp5):
                    text_key.Tag = "system5_keyin";
                    t_item.Text = sMB.SystemInfor(87, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp6):
                    text_key.Tag = "system6_keyin";
                    t_item.Text = sMB.SystemInfor(88, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp7):
                    text_key.Tag = "system7_keyin";
                    t_item.Text = sMB.SystemInfor(89, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp8):
                    text_key.Tag = "system8_keyin";
                    t_item.Text = sMB.SystemInfor(90, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp9):
                    text_key.Tag = "system9_keyin";
                    t_item.Text = sMB.SystemInfor(91, 0) + " temperature";
                    break;
                case ((int)WarningItem.SYSTemp10):
                    text_key.Tag = "system10_keyin";
                    t_item.Text = sMB.SystemInfor(92, 0) + " temperature";
                    break;
            }
        }

        /// <summary>
        /// Puts the row into a given tick state from code, as when loading settings, without
        /// toggling and without raising EnableApplyBtn. Ticking shows °C as the pressed unit, and
        /// unticking also clears the threshold text. Set_key, if called afterwards, replaces both
        /// unit images to match its own unit argument.
        /// </summary>
        public void Set_tick_click(bool bdown)
        {
            click = bdown;

            if(click)
            {
                tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_down.png"));
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png"));
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png")); 
                
                t_c.IsEnabled = true;
                t_f.IsEnabled = true;
                text_key.IsEnabled = true;
            }
            else 
            {
                tick.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));

                t_c.IsEnabled = false;
                t_f.IsEnabled = false;
                text_key.Text  = "";
                text_key.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns the flag last set by Set_tick_click or by a tick click.
        /// </summary>
        public bool Get_tick_click()
        {
            return click;
        }

        /// <summary>
        /// Stores a threshold and unit from code: c true marks °C and false marks °F, in both the
        /// images and checkCTemp. It does not look at or change the tick state.
        /// </summary>
        public void Set_key(String str, bool c = true)
        {
            if (c)
            {
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png")); 
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
            }
            else
            {
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png"));
            }

            checkCTemp = c;
            text_key.Text = str;
        }

        /// <summary>
        /// Returns the raw text box content, which may be empty; it reads back empty right after
        /// Set_tick_click(false) or an untick click, since both clear it.
        /// </summary>
        public String Get_key()
        {
            return text_key.Text;
        }

        public bool Get_Temp()
        {
            return checkCTemp;
        }
        #endregion

        #region Tick check button
        /// <summary>
        /// Toggles the row. The branch reads the old click value and the flag flips only at the
        /// end: unticking (click true) resets the images, disables the controls and clears the
        /// text, while ticking (click false) selects °C and enables the controls. Either way
        /// EnableApplyBtn is raised and the owner callback runs. The sender is used as the tick
        /// image.
        /// </summary>
        private void tick_MouseDown(object sender, MouseEventArgs e)
        {
            var img = sender as Image;

            if (click)
            {
                img.Source     = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_disable.png"));

                t_c.IsEnabled = false;
                t_f.IsEnabled = false;
                text_key.Text = "";
                text_key.IsEnabled = false;
            }
            else 
            {
                img.Source     = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_down.png"));
                // A fresh tick starts on Celsius, matching the °C image set next.
                checkCTemp = true;
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png"));
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png")); 

                t_c.IsEnabled = true;
                t_f.IsEnabled = true;
                text_key.IsEnabled = true;
            }

            // Flipped after the branch, so the MouseUp that follows sees the new state.
            click = !click;

            // For Apply button
            IsEnableApply(true);
        }

        /// <summary>
        /// Replaces the hover image from tick_MouseEnter with the image for the current tick state.
        /// </summary>
        private void tick_MouseLeave(object sender, MouseEventArgs e)
        {
            var img = sender as Image;

            if (click)
            {
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_down.png"));
            }
            else
            {
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
            }
        }

        /// <summary>
        /// Runs after tick_MouseDown has flipped click, so the image shown here reflects the new
        /// state while the pointer is still over the tick.
        /// </summary>
        private void tick_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var img = sender as Image;

            if (click)
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_down.png"));
            else
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_default.png"));
        }

        /// <summary>
        /// Shows the hover image whatever the tick state; MouseUp or MouseLeave put the state image
        /// back.
        /// </summary>
        private void tick_MouseEnter(object sender, MouseEventArgs e)
        {
            var img = sender as Image;
            img.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_over.png"));
        }
        #endregion

        #region Handle event button of Tab page

        /*http://msdn.microsoft.com/zh-tw/library/ms752918.aspx*/
        public bool EnableApplyBtn
        {
            // Read-only to outside code: only the private key, used in IsEnableApply, can change
            // it. It starts false.
            get { return (bool)GetValue(EnableApplyBtnProperty); }
        }
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey = DependencyProperty.RegisterReadOnly("EnableApplyBtn", typeof(bool), typeof(AddWarnTempControl), new PropertyMetadata(false));
        public static readonly DependencyProperty EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;
        /// <summary>
        /// Sets EnableApplyBtn and then calls the owner's callback, discarding its return value.
        /// WPF raises no change notice when the same value is set again, so on a repeated true the
        /// callback is the only signal.
        /// </summary>
        public void IsEnableApply(bool bAble)
        {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            object a = customDataContextCallback != null ? customDataContextCallback() : null;
        }
        /// <summary>
        /// Optional hook set by the owner; while it is null, IsEnableApply only sets the property.
        /// </summary>
        private Func<object> customDataContextCallback = null;
        public Func<object> CustomDataContextCallback
        {
            set { customDataContextCallback = value; }
            get { return customDataContextCallback; }
        }

        public bool GetTextEdit
        {
            get { return (bool)GetValue(GetTextEditProperty); }
        }
        private static readonly DependencyPropertyKey GetTextEditPropertyKey = DependencyProperty.RegisterReadOnly("GetTextEdit", typeof(bool), typeof(AddWarnTempControl), new PropertyMetadata(false));
        public static readonly DependencyProperty GetTextEditProperty = GetTextEditPropertyKey.DependencyProperty;
        /// <summary>
        /// Follows the same pattern as IsEnableApply, for GetTextEdit and its own callback.
        /// </summary>
        public void IsGetTextEdit(bool bAble)
        {
            SetValue(GetTextEditPropertyKey, bAble);
            object a = customEditDataContextCallback != null ? customEditDataContextCallback() : null;
        }
        private Func<object> customEditDataContextCallback = null;
        public Func<object> CustomEditDataContextCallback
        {
            set { customEditDataContextCallback = value; }
            get { return customEditDataContextCallback; }
        }

        #endregion

        /// <summary>
        /// Raises EnableApplyBtn only for text boxes carrying one of the thirteen tags the
        /// constructor assigns, and only for Backspace, Delete, or a top-row or numpad digit. Other
        /// keys leave it alone. A row built with a non-thermal index has no tag and never enables
        /// Apply here.
        /// </summary>
        private void text_key_KeyUp(object sender, KeyEventArgs e)
        {
            var src_txt = sender as TextBox;

            if ((src_txt.Tag as String) == "cputem_keyin"
             || (src_txt.Tag as String) == "cputem2_keyin"
             || (src_txt.Tag as String) == "system_keyin" 
             || (src_txt.Tag as String) == "nbtem_keyin" 
             || (src_txt.Tag as String) == "system2_keyin" 
             || (src_txt.Tag as String) == "system3_keyin" 
             || (src_txt.Tag as String) == "system4_keyin" 
             || (src_txt.Tag as String) == "system5_keyin" 
             || (src_txt.Tag as String) == "system6_keyin" 
             || (src_txt.Tag as String) == "system7_keyin" 
             || (src_txt.Tag as String) == "system8_keyin" 
             || (src_txt.Tag as String) == "system9_keyin" 
             || (src_txt.Tag as String) == "system10_keyin")
            {
                if (e.Key == Key.Back || e.Key == Key.Delete
             || e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
             || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                IsEnableApply(true);
            }
        }

        /// <summary>
        /// Cancels the typed text when its first character is not numeric, so signs such as '-' or
        /// '.' never reach the box.
        /// </summary>
        private void text_key_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }
        
        /// <summary>
        /// Fires both when the text box gains and when it loses mouse capture, and raises
        /// GetTextEdit each time, which also invokes the edit callback.
        /// </summary>
        private void text_key_IsMouseCapturedChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            IsGetTextEdit(true);
        }

        /// <summary>
        /// Only the first character decides the result. Char.IsNumber also accepts non-ASCII
        /// numeric characters such as superscript digits.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;
            int length = str.Length;
            char _sr = str[0];
            
            ret &= Char.IsNumber(_sr);

            return ret;
        }

        /// <summary>
        /// While the row is ticked, changes the °C image from its hover look to pressed or plain
        /// according to checkCTemp; unticked rows keep their disabled images.
        /// </summary>
        private void t_c_MouseLeave(object sender, MouseEventArgs e)
        {
            if (click)
            {
                if (checkCTemp)
                    check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png")); 
                else
                    check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
            }
        }

        /// <summary>
        /// Selects Celsius only on a ticked row, setting the flag and both images together so they
        /// stay in step.
        /// </summary>
        private void t_c_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(click)
            {
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png")); 
                checkCTemp = true;
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
            }

        }

        /// <summary>
        /// Hover look appears only on a ticked row.
        /// </summary>
        private void t_c_MouseEnter(object sender, MouseEventArgs e)
        {
            if (click)
            {
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_over.png"));
            }
        }

        /// <summary>
        /// Mirror of t_c_MouseLeave: °F shows as pressed when checkCTemp is false.
        /// </summary>
        private void t_f_MouseLeave(object sender, MouseEventArgs e)
        {
            if (click)
            {
                if (!checkCTemp)
                    check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png"));
                else
                    check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
            }
        }

        /// <summary>
        /// Selects Fahrenheit on a ticked row; clicks on an unticked row are ignored.
        /// </summary>
        private void t_f_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(click)
            {
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_down.png"));
                checkCTemp = false;
                check_c.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_default.png"));
            }
        }

        private void t_f_MouseEnter(object sender, MouseEventArgs e)
        {
            if (click)
            {
                check_f.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\degree_over.png"));
            }
        }
    }

    
}
