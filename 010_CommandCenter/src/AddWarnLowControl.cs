using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.MB;

namespace CommandCenter
{
    public partial class AddWarnLowControl : UserControl
    {
        private string sPath;

        public static readonly DependencyProperty EnableApplyBtnProperty;
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey;

        #region Internal Properties

        CommandCenter.MB.Mainboard sMB = null;

        public bool click = false;
        private int warn = 0;

        private Func<object> customDataContextCallback = null;
        private Func<object> customEditDataContextCallback = null;

        public static readonly DependencyProperty GetTextEditProperty;
        private static readonly DependencyPropertyKey GetTextEditPropertyKey;

        enum WarningItem { ShowAll, _3V, _5V, _12V, Vcore, CPUFan, CPUFan2, SysFan1, SysFan2, SysFan3, SysFan4, SysFan5, SysFan6, SysFan7, SysFan8, WFlowFan, CPUTemp, CPUTemp2, SYSTemp, NBTemp, SYSTemp2, SYSTemp3, SYSTemp4, SYSTemp5, SYSTemp6, SYSTemp7, SYSTemp8, SYSTemp9, SYSTemp10, CPUDegreeC, CPU2DegreeC, SYSDegreeC, NBDegreeC, SYS2DegreeC, SYS3DegreeC, SYS4DegreeC, SYS5DegreeC, SYS6DegreeC, SYS7DegreeC, SYS8DegreeC, SYS9DegreeC, SYS10DegreeC, Apply, Load, Save, Default,PlaySound };

        #endregion

        public AddWarnLowControl( Mainboard _MB, int _warn )
        {
            this.InitializeComponent();
            this.sPath = (string)this.FindResource( "Image_Path" );
            this.sMB = _MB;
            this.warn = _warn;

            key.Source = new BitmapImage( new Uri("Pack://application:,,," + this.sPath + "Setting\\keyin.png") );
            tick.Source = new BitmapImage( new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_default.png") );
            text_key.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)255, (byte)0, (byte)195, (byte)233));

            switch (warn)
            {
                case (int)WarningItem.CPUFan:
                    text_key.Tag = "cpufan_keyin";
                    t_item.Text = sMB.OC_HW_Item( 59 );
                    break;
                case (int)WarningItem.CPUFan2:
                    text_key.Tag = "cpufan2_keyin";
                    t_item.Text = sMB.OC_HW_Item(60);
                    break;
                case (int)WarningItem.SysFan1:
                    text_key.Tag = "sys1_keyin";
                    t_item.Text = sMB.OC_HW_Item(61);
                    break;
                case (int)WarningItem.SysFan2:
                    text_key.Tag = "sys2_keyin";
                    t_item.Text = sMB.OC_HW_Item(62);
                    break;
                case (int)WarningItem.SysFan3:
                    text_key.Tag = "sys3_keyin";
                    t_item.Text = sMB.OC_HW_Item(63);
                    break;
                case (int)WarningItem.SysFan4:
                    text_key.Tag = "sys4_keyin";
                    t_item.Text = sMB.OC_HW_Item(64);
                    break;
                case (int)WarningItem.SysFan5:
                    text_key.Tag = "sys5_keyin";
                    t_item.Text = sMB.OC_HW_Item(65);
                    break;
                case (int)WarningItem.SysFan6:
                    text_key.Tag = "sys6_keyin";
                    t_item.Text = sMB.OC_HW_Item(66);
                    break;
                case (int)WarningItem.SysFan7:
                    text_key.Tag = "sys7_keyin";
                    t_item.Text = sMB.OC_HW_Item(67);
                    break;
                case (int)WarningItem.SysFan8:
                    text_key.Tag = "sys8_keyin";
                    t_item.Text = sMB.OC_HW_Item(68);
                    break;
                case (int)WarningItem.WFlowFan:
                    text_key.Tag = "wflow_keyin";
                    t_item.Text = sMB.OC_HW_Item(69);
                    break;
            }

            text.Text = "0-12000rpm";
        }

        #region custom method
        // Set tick status
        public void Set_tick_click(bool bdown)
        {
            this.click = bdown;
            if (click == true)
            {
                tick.Source = new BitmapImage( new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_down.png") );
                text_key.IsEnabled = true;
            }
            else
            {
                tick.Source = new BitmapImage( new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_default.png") );
                text_key.Text = "";
                text_key.IsEnabled = false;
            }
        }

        public bool Get_tick_click()
        {
            return this.click;
        }

        public void Set_key(string str)
        {
            this.text_key.Text = str;
        }

        public string Get_key()
        {
            return this.text_key.Text;
        }
        #endregion  custom method
        
        /*  Set Custom Control Event  */
        #region Tick
        private void tick_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image img = sender as Image;
            if (this.click == true)
            {
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_default.png"));

                this.text_key.Text = "";
                this.text_key.IsEnabled = false;
            }
            else
            {
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_down.png"));
                this.text_key.IsEnabled = true;
            }
            this.click = !this.click;
            IsEnableApply( true );
        }

        private void tick_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image img = sender as Image;
            if (this.click == true)
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_down.png"));
            else
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_default.png"));
        }

        private void tick_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            if (this.click == true)
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_down.png"));
            else
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_default.png"));
        }

        private void tick_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image img = sender as Image;
            img.Source = new BitmapImage(new Uri("Pack://application:,,," + this.sPath + "Setting\\tick_over.png"));
        }
        #endregion

        #region Set Custom Dependency Property and Event
        public bool EnableApplyBtn
        {
            get { return (bool)GetValue(EnableApplyBtnProperty); }
        }

        public void IsEnableApply(bool bAble)
        {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            var dataContext = (customDataContextCallback != null) ? customDataContextCallback() : null;
        }

        public Func<object> CustomDataContextCallback
        {
            get { return customDataContextCallback; }
            set { customDataContextCallback = value; }
        }



        public bool GetTextEdit
        {
            get { return (bool)GetValue(GetTextEditProperty); }
        }

        public void IsGetTextEdit(bool bAble)
        {
            SetValue(GetTextEditPropertyKey, bAble);
            var dataContext = (customEditDataContextCallback != null) ? customEditDataContextCallback() : null;
        }

        public Func<object> CustomEditDataContextCallback
        {
            get { return customEditDataContextCallback; }
            set { customEditDataContextCallback = value; }
        }
        #endregion Set Custom Dependency Property and Event

        #region Textbox
        private void text_key_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;

            if (tb.Tag as string == "cpufan_keyin" ||
                tb.Tag as string == "cpufan2_keyin" ||
                tb.Tag as string == "sys1_keyin" ||
                tb.Tag as string == "sys2_keyin" ||
                tb.Tag as string == "sys3_keyin" ||
                tb.Tag as string == "sys4_keyin" ||
                tb.Tag as string == "sys5_keyin" ||
                tb.Tag as string == "sys6_keyin" ||
                tb.Tag as string == "sys7_keyin" ||
                tb.Tag as string == "sys8_keyin" || 
                tb.Tag as string == "wflow_keyin" )
                if( e.Key == Key.Back
                        || e.Key == Key.Delete || e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9
                        || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9 )
                    IsEnableApply(true);
        }

        private void text_key_IsMouseCapturedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsGetTextEdit( true );
        }


        bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            if (warn < (int)WarningItem.CPUFan || warn > (int)WarningItem.WFlowFan)
            {
                if (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator || str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator)
                    return ret;
            }

            int nLen = str.Length;
            char a = str[0];
            ret &= char.IsNumber(a);

            return ret;
        }

        private void text_key_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        #endregion Textbox
            #line 1 "..\..\Toolkit\AddWarnLowControl.xaml"
            #line default
            #line hidden

        static AddWarnLowControl()
        {
            EnableApplyBtnPropertyKey = DependencyProperty.RegisterReadOnly("EnableApplyBtn", typeof(bool), typeof(AddWarnLowControl), new PropertyMetadata(false));
            EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;

            GetTextEditPropertyKey = DependencyProperty.RegisterReadOnly("GetTextEdit", typeof(bool), typeof(AddWarnLowControl), new PropertyMetadata(false));
            GetTextEditProperty = GetTextEditPropertyKey.DependencyProperty;
        }
    }
}
