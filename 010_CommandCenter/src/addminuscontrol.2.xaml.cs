// Left out of the build: its four-argument constructor and bIsEnabled are built from src/Built/addminuscontrol.2.xaml.cs; the members left here stand in AddMinusControl.xaml.cs.
using CommandCenter.MB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Globalization;

namespace CommandCenter
    {
    /// <summary>
    /// AddMinusControl.xaml 的交互逻辑
    /// </summary>
    public partial class AddMinusControl : UserControl
        {
        private double min = 0;
        private double max = 0;
        private double degree = 0;
        private double lAcceleration = 0;
        private Boolean bMinus = false;
        private Boolean bAdd = false;
        private Boolean bAuto = false;
        /// <summary>
        /// Value is an index into csItem, not a setting value. It starts at 1, so the control shows
        /// the second entry until SetIndexValue or SettingValue is called.
        /// </summary>
        private int Value = 1;
        private int prevValue = 1;

        private string sPath;
        private DispatcherTimer dt_ScrollNumber = new DispatcherTimer();
        private DispatcherTimer dt_ScrollNumber_CountTime = new DispatcherTimer();

        private List<string> csItem = new List<string>();
        private Int32 Vol = 0;
        private Mainboard sMB = null;
        private Boolean bCPURatio = false;
        private Boolean bBLCK = false;
        private MessageBoxDlg messageboxdlg = null;
        private bool bshow = false;
        #region

        public bool EnableApplyBtn
            {
            get { return (bool)GetValue(EnableApplyBtnProperty); }
            }
        /// <summary>
        /// Sets the read-only EnableApplyBtn property. Once set to true by any change path, it
        /// stays true here until a caller resets it. The callback result is not used.
        /// </summary>
        public void IsEnableApply(bool bAble)
            {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            var callback = CustomDataContextCallback == null ? null : CustomDataContextCallback();
            }
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey =
            DependencyProperty.RegisterReadOnly("EnableApplyBtn", typeof(bool),
                typeof(AddMinusControl), new PropertyMetadata(false));
        public static readonly DependencyProperty EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;

        public Func<object> CustomDataContextCallback { get; set; }
        //顯示用戶元嘛有在編輯
        public bool GetFocusTextEdit
            {
            get { return (bool)GetValue(GetFocusTextEditProperty); }
            }
        /// <summary>
        /// Mirrors the text box focus into GetFocusTextEdit, so callers can tell that typing is in
        /// progress.
        /// </summary>
        public void IsGetFocusTextEdit(bool bAble)
            {
            SetValue(GetFocusTextEditPropertyKey, bAble);
            var callback = CustomDataContextCallback == null ? null : CustomDataContextCallback();
            }
        private static readonly DependencyPropertyKey GetFocusTextEditPropertyKey =
            DependencyProperty.RegisterReadOnly("GetFocusTextEdit", typeof(bool),
                typeof(AddMinusControl), new PropertyMetadata(false));
        public static readonly DependencyProperty GetFocusTextEditProperty = GetFocusTextEditPropertyKey.DependencyProperty;


        #endregion
        #region 判斷是否增加 & 是否減少

        /// <summary>
        /// Runs every 50 ms while the pointer is over a button, but only counts while that button
        /// is held. After three counted ticks, about 150 ms, it starts the repeat timer. That delay
        /// is what separates a click from a long press.
        /// </summary>
        void Timer_ScrollNumber_CountTime(object sender, EventArgs e)
            {
            if (bMinus || bAdd)
                {
                lAcceleration++;
                // The counter resets each time the threshold is passed. Once the repeat timer is
                // started, calling Start again has no further effect.
                if (lAcceleration > 2)
                    {
                    lAcceleration = 0;
                    dt_ScrollNumber.Start();
                    }
                }
            }


        /// <summary>
        /// Repeat step for a long press: one index every 50 ms in the held direction, clamped to
        /// the list bounds. For example, holding for one second moves roughly 17 entries after the
        /// initial delay.
        /// </summary>
        void Timer_ScrollNumber(object sender, EventArgs e)
            {
            if (bMinus)
                {
                // prevValue is only written here.
                prevValue = Value;
                Value--;
                if (Value < 1)
                    Value = 0;
                }
            else if (bAdd)
                {
                prevValue = Value;
                Value++;
                if (Value > Enumerable.Count(csItem) - 1)
                    Value = Enumerable.Count(csItem) - 1;
                else if (Value < 0)
                    Value = 0;
                }
            SetIndexValue(Value);
            }
        #endregion     
        #region public

        public void SetIsEnabledFalse()
            {
            t_middle.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
            t_fisrt.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
            t_last.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
            add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
            minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
            }

        public string GetValue(ref Int32 _index)
            {
            _index = Value;

            return csItem[_index >= 0 ? _index : 0];
            }
        /// <summary>
        /// Single place that turns an index into the three visible texts, the button images and the
        /// warning colours. Every input path ends here so the display and Value stay in step.
        /// </summary>
        public void SetIndexValue(Int32 index)
            {
            // Only the lower bound is clamped here. Callers must keep the index at or below
            // csItem.Count - 1, or the indexer throws.
            if (index < 0)
                index = 0;
            Value = index;
            t_middle.Text = csItem[index] != null ? csItem[index] : "";

            if (index > 0)
                t_fisrt.Text = csItem[index - 1];
            else
                t_fisrt.Text = "";

            if (index < csItem.Count - 1)
                t_last.Text = csItem[index + 1];
            else
                t_last.Text = "";

            if (Value >= csItem.Count - 1)
                {
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                }
            else if (Value <= 0)
                {
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
                }
            else
                {
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                }

            // The pressed images are applied after the default or disabled choice, so a held
            // button keeps looking pressed until its end is reached.
            if (bAdd && Value < csItem.Count - 1)
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_down.png", UriKind.RelativeOrAbsolute));
            if (bMinus && Value > 0)
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_down.png", UriKind.RelativeOrAbsolute));

            // Warning checks pass list indexes, not values, to IsWarningLevel, so its index
            // numbering has to match csItem, including a leading "Auto" entry.
            if (this.IsEnabled)
                {
                if (Value != 0 && sMB.IsWarningLevel((Value - 1), Vol))
                    t_fisrt.Foreground = System.Windows.Media.Brushes.Red;
                else
                    t_fisrt.Foreground = System.Windows.Media.Brushes.White;
                // The neighbour checks are skipped at the ends, so an index past either end is
                // never queried.
                if (Value != csItem.Count - 1 && sMB.IsWarningLevel((Value + 1), Vol))
                    t_last.Foreground = System.Windows.Media.Brushes.Red;
                else
                    t_last.Foreground = System.Windows.Media.Brushes.White;
                if (sMB.IsWarningLevel(Value, Vol))
                    t_middle.Foreground = System.Windows.Media.Brushes.Red;
                else
                    t_middle.Foreground = new SolidColorBrush(Color.FromArgb(255, 44, 163, 255));
                }
            else
                {
                t_middle.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
                t_fisrt.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
                t_last.Foreground = new SolidColorBrush(Color.FromArgb(255, 60, 85, 1));
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
                }
            }

        public void SetTextEdit_TabIndex(Int32 iIndex)
            {
            edit_text.TabIndex = iIndex;
            }
        /// <summary>
        /// Picks the entry closest to dValue. OrderBy is stable, so on a tie the earlier entry
        /// wins. For example, 1.15 between "1.1" and "1.2" selects "1.1".
        /// </summary>
        public void SettingValue(double dValue)
            {
            String s11 = csItem.OrderBy(p => GetVoltageDiscount(dValue.ToString(), p)).First();
            Int32 i11 = csItem.IndexOf(s11);
            SetIndexValue(i11);
            // The warning dialog is modal and appears only while App.bCheckAgain is false.
            if (!App.bCheckAgain)
                {
                if (sMB.IsWarningLevel(Value, Vol) == true)
                    {
                    string t11 = string.Format("Not recommended {0:s}.", sMB.SystemInfor(Vol, 0));
                    messageboxdlg = new MessageBoxDlg(t11, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 6);
                    messageboxdlg.ShowDialog();
                    }
                }
            }

        /// <summary>
        /// "Auto" counts as 0 so that typed values can be clamped numerically against it.
        /// </summary>
        public string GetMinValue()
            {
            if (csItem[0].ToUpper() == "AUTO")
                return "0";

            return csItem[0];
            }

        public string GetMaxValue()
            {
            return csItem[csItem.Count - 1];
            }

        /// <summary>
        /// Absolute difference between two entries, with "Auto" read as 0. The square root of the
        /// square is just |a - b|.
        /// </summary>
        private double GetVoltageDiscount(string a, string b)
            {
            if (b.ToUpper() == "AUTO")
                b = "0";
            // float.Parse uses the current culture, so list entries must be written in that
            // culture's number format.
            float ri = float.Parse(a) - float.Parse(b);
            return Math.Sqrt(Math.Pow(ri, 2));
            }
        #endregion


        #region 輸入文字框

        private void edit_text_KeyUp(object sender, KeyEventArgs e)
            {
            TextBox box = sender as TextBox;
            if (e.Key == Key.Return)
                {
                if (textbox_CheckValue(box))
                    {
                    change_ScrollNumValue(box);
                    }
                }
            }

        private Boolean textbox_CheckValue(object sender)
            {
            TextBox tb = sender as TextBox;
            Double d_message = -1;

            Double parsed = 0;
            try
                {
                d_message = (Double.TryParse(tb.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsed)) ? parsed : Convert.ToDouble(tb.Text);
                }
            catch (Exception)
                {
                return false;
                }           
            return true;
            }

        private void change_ScrollNumValue(object sender)
            {
            TextBox box = sender as TextBox;
            Double parsed = 0;
            // The parse must match textbox_CheckValue exactly, because this line has no try block
            // and relies on that check having passed.
            Double d_message = (Double.TryParse(box.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out parsed)) ? parsed : Convert.ToDouble(box.Text);

            // The value is clamped to the first and last entries before the nearest entry is
            // searched, so a typed 0 on an "Auto" list selects "Auto".
            if (d_message <= float.Parse(GetMinValue()))
                {
                d_message = float.Parse(GetMinValue());
                }
            else if (d_message >= float.Parse(GetMaxValue()))
                {
                d_message = float.Parse(GetMaxValue());
                }

            // Typing a value marks apply as enabled and sets the move flag for ratio or base
            // clock, the same as the buttons and the wheel do.
            SettingValue(d_message);
            IsEnableApply(true);
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                bCPURatio = true;
                }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                bBLCK = true;
                }
            }

        /// <summary>
        /// Displays raw numbers with four decimals around middle, using the min, max and step taken
        /// from the list. This does not change Value.
        /// </summary>
        public void SetTextValue(double middle, double degree)
            {
            if (middle < min)
                t_middle.Text = bAuto ? "Auto" : min.ToString("F4");
            else if (middle > max)
                t_middle.Text = max.ToString("F4");
            else
                t_middle.Text = middle.ToString("F4");
            // At or below the bottom, the left text shows "Auto" only for lists that start with
            // it.
            if (middle - degree <= min)
                t_fisrt.Text = bAuto ? "Auto" : "";
            else
                t_fisrt.Text = (middle - degree).ToString("F4");
            if (middle + degree >= max)
                t_last.Text = "";
            else
                t_last.Text = (middle + degree).ToString("F4");
            }
        #endregion
        #region 左右按鈕

        /// <summary>
        /// A press steps immediately. Holding it lets the hover timer start the repeat.
        /// </summary>
        private void minus_MouseDown(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            bMinus = true;
            Value--;
            if (Value <= 0)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
            else
                {
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_down.png", UriKind.RelativeOrAbsolute));
                add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                }
            // The clamp comes after the image choice. That choice uses the unclamped value, so
            // pressing at index 0 still shows the disabled image.
            if (Value <= 0)
                Value = 0;
            SetIndexValue(Value);
            }

        private void add_MouseDown(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            bAdd = true;
            Value++;
            if (Value >= csItem.Count)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
            else
                {
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_down.png", UriKind.RelativeOrAbsolute));
                minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                }
            if (Value > Enumerable.Count(csItem) - 1)
                Value = Enumerable.Count(csItem) - 1;
            else if (Value < 0)
                Value = 0;
            SetIndexValue(Value);
            }

        private void minus_MouseLeave(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            if (Value <= 0)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
            // Leaving the button ends any long press, because MouseUp will not reach this image
            // once the pointer is outside it.
            bMinus = false;
            {
            lAcceleration = 0;
            dt_ScrollNumber_CountTime.Stop();
            dt_ScrollNumber.Stop();
            }
            }

        private void minus_MouseUp(object sender, MouseButtonEventArgs e)
            {
            Image ID = sender as Image;
            if (Value <= 0)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
            lAcceleration = 0;
            bMinus = false;
            dt_ScrollNumber.Stop();
            // Release is the point where a change is committed. Apply is enabled and the risk
            // dialog may appear once per release, not per repeat step.
            SetIndexValue(Value);
            IsEnableApply(true);

            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                bCPURatio = true;
                }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                bBLCK = true;
                }

            if (!App.bCheckAgain)
                {
                if (sMB.IsWarningLevel(Value, Vol) == true)
                    {
                    string t11 = string.Format("Not recommended {0:s}.", sMB.SystemInfor(Vol, 0));
                    messageboxdlg = new MessageBoxDlg(t11, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 6);
                    messageboxdlg.ShowDialog();
                    }
                }
            }


        /// <summary>
        /// Entering the button starts the hold timer early. It only counts while bMinus or bAdd is
        /// set, so hovering alone changes nothing.
        /// </summary>
        private void minus_MouseEnter(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            if (Value <= 0)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_over.png", UriKind.RelativeOrAbsolute));
            bMinus = false;
            {
            //开始倒计时，准备长按加速
            dt_ScrollNumber_CountTime.Start();
              }
            }

        private void add_MouseLeave(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            // The add image is disabled only at the last index.
            if (Value != csItem.Count - 1)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));

            bAdd = false;
            {
            dt_ScrollNumber.Stop();
            lAcceleration = 0;
            dt_ScrollNumber_CountTime.Stop();
              }
            }

        private void add_MouseUp(object sender, MouseButtonEventArgs e)
            {
            Image ID = sender as Image;
            if (Value != csItem.Count - 1)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));

            bAdd = false;
            {
            dt_ScrollNumber.Stop();
            lAcceleration = 0;
                }
            SetIndexValue(Value);
            IsEnableApply(true);

            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                bCPURatio = true;
                }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                bBLCK = true;
                }

            if (!App.bCheckAgain)
                {
                if (sMB.IsWarningLevel(Value, Vol) == true)
                    {
                    string t11 = string.Format("Not recommended {0:s}.", sMB.SystemInfor(Vol, 0));
                    messageboxdlg = new MessageBoxDlg(t11, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 6);
                    messageboxdlg.ShowDialog();
                    }
                }
            }

        private void add_MouseEnter(object sender, MouseEventArgs e)
            {
            Image ID = sender as Image;
            if (Value != csItem.Count - 1)
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_over.png", UriKind.RelativeOrAbsolute));
            else
                ID.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));

            bAdd = false;
            {
            dt_ScrollNumber_CountTime.Start();
                }
            }

        #endregion

        private void edit_text_GotFocus(object sender, RoutedEventArgs e)
            {
            IsGetFocusTextEdit(true);
            }

        private void edit_text_LostFocus(object sender, RoutedEventArgs e)
            {
            IsGetFocusTextEdit(false);
            ((TextBox)sender).Focusable = true;
            }

        /// <summary>
        /// Handled on the whole control, so the wheel works anywhere over it. Wheel up (positive
        /// Delta) moves to a lower index, and wheel down moves to a higher one.
        /// </summary>
        private void ColumnDefinition_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
            {
            base.OnPreviewMouseWheel(e);
            if (e.Delta > 0)
                {
                Value--;
                // After a decrement Value cannot exceed the list size, but the check keeps the two
                // branches symmetric.
                if (Value >= csItem.Count)
                    {
                    add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
                    minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                    Value = csItem.Count - 1;
                    }
                else if (Value < 0)
                    {
                    add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                    minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_disable.png", UriKind.RelativeOrAbsolute));
                    Value = 0;
                    }
                else
                    {
                    add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                    minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                    }

                }
            else
                {
                Value++;
                if (Value >= csItem.Count)
                    {
                    add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_disable.png", UriKind.RelativeOrAbsolute));
                    minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                    Value = csItem.Count - 1;
                    }
                else
                    {
                    add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
                    minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
                    }
                }
            SetIndexValue(Value);
            IsEnableApply(true);

            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                bCPURatio = true;
                }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                bBLCK = true;
                }

            // Wheel steps can arrive rapidly, so bshow keeps a second warning dialog from opening
            // while one is pending.
            if (!App.bCheckAgain)
                {
                if (sMB.IsWarningLevel(Value, Vol) == true)
                    {
                    if (!bshow)
                        {
                        bshow = true;
                        string t11 = string.Format("Not recommended {0:s}.", sMB.SystemInfor(Vol, 0));
                        {
                        messageboxdlg = new MessageBoxDlg(t11, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 6);
                        messageboxdlg.ShowDialog();
                        // bshow is cleared only when the dialog returns 1. Any other result keeps
                        // further wheel warnings quiet.
                        if (messageboxdlg.ReturnValue() == 1)
                            {
                            bshow = false;
                            }
                        }
                        }
                    }
                else
                    {
                    // Scrolling back out of the warning range closes the last dialog and rearms
                    // the warning.
                    if (messageboxdlg != null)
                        {
                        messageboxdlg.Close();
                        bshow = false;
                        }                    
                    }
                }
            }

        /// <summary>
        /// Each instance tracks a move flag only for "CPU Ratio" or "Base Clock (MHz)", chosen by
        /// the name SystemInfor returns for Vol. Any other setting always reports false.
        /// </summary>
        public Boolean getbMove()
            {
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                return bCPURatio;
                }
            else if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                return bBLCK;
                }
            return false;
            }

        public void setbMove(Boolean bset)
            {
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio")
                {
                bCPURatio = bset;
                }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)")
                {
                bBLCK = bset;
                }
            }
        }
    }
