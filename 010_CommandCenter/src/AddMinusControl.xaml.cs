/*
 * A WPF stepper that lets the user pick one entry from an ordered list of value strings. It shows
 * the previous, current and next entries in three text blocks, with plus and minus image buttons.
 * The chosen position is the index field Value, and clicks, held buttons (driven by two 50 ms
 * DispatcherTimers), the mouse wheel and a text box committed with Enter all move it. Every one of
 * those paths ends in SetIndexValue, which redraws the texts, button images and warning colors.
 * Mouse-up, wheel and Enter commits set the read-only EnableApplyBtn property, mark the CPU Ratio
 * or Base Clock change flag read by getbMove, and may open a modal warning when the Mainboard
 * reports the chosen index as a warning level. Hosts learn of EnableApplyBtn and GetFocusTextEdit
 * changes through the optional CustomDataContextCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.Toolkit;
using CommandCenter.MB;
using System.Windows.Threading;
using System.Globalization;


namespace CommandCenter
{
    /// <summary>
    /// Interaction logic for AddMinusControl.xaml
    /// </summary>
    public partial class AddMinusControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Numeric bounds are parsed in the constructor from the first numeric entry and the last
        /// entry. SetTextValue clamps its display against them.
        /// </summary>
        double min;  //文件的最小值
        double max;  //文件的最大值
        double degree; //文件的刻度
        /// <summary>
        /// Counts delay-timer ticks while a button is held. When it exceeds 2 it resets and
        /// auto-repeat starts, so holding waits roughly 100 to 150 ms before stepping every 50 ms.
        /// </summary>
        double lAcceleration = 0; //加速功能

        /// <summary>
        /// Hold flags are set by a button's mouse-down and cleared by its mouse-up, leave or enter.
        /// The repeat timer steps only while one is true, and SetIndexValue shows the pressed image
        /// while it is.
        /// </summary>
        bool bMinus = false;
        bool bAdd = false;
        /// <summary>
        /// Index into csItem of the selected entry. It starts at 1 until the first SetIndexValue or
        /// SettingValue call, and every step handler clamps it to 0..Count-1.
        /// </summary>
        int Value = 1;
        int prevValue = 1;
        /// <summary>
        /// True when the first entry equals the localized Auto text. Then min is read from the
        /// second entry, and SetTextValue shows Auto at or below the minimum instead of a number.
        /// </summary>
        bool bAuto = false;

        /// <summary>
        /// Repeat timer: each tick steps Value one entry in the held direction. Only the delay
        /// timer's tick handler starts it.
        /// </summary>
        DispatcherTimer dt_ScrollNumber = new DispatcherTimer();
        /// <summary>
        /// Delay timer: started when the pointer enters a button and stopped when it leaves. It
        /// counts lAcceleration up only while a button is held.
        /// </summary>
        DispatcherTimer dt_ScrollNumber_CountTime = new DispatcherTimer();
        /// <summary>
        /// Resource prefix joined into every button image pack URI.
        /// </summary>
        string sPath;

        /// <summary>
        /// Own copy of the entries, so later changes to the caller's list do not reach the control.
        /// Index 0 may be the Auto text; every other entry must parse with float.Parse.
        /// </summary>
        List<string> csItem = new List<string>();
        /// <summary>
        /// Passed with every Mainboard query; SystemInfor(Vol, 0) gives the setting label that
        /// decides which change flag applies.
        /// </summary>
        int Vol = 0;

        /// <summary>
        /// At least three entries are needed because the step is read from entries 1 and 2 in both
        /// branches. Example: Auto, 1.0, 1.1 … 2.0 gives min 1.0, max 2.0, degree 0.1. A list 8, 9,
        /// 10 without Auto gives min 8, max 10, degree 1. The texts stay empty until SetIndexValue
        /// or SettingValue is called.
        /// </summary>
        public AddMinusControl(List<string> _csItem, int _Vol, Mainboard _MB)
        {
            InitializeComponent();
            csItem.AddRange(_csItem);
            Vol = _Vol;
            // FindResource throws if the Image_Path resource is missing, so the control needs it
            // in scope at construction.
            sPath = (string)FindResource("Image_Path");
            sMB = _MB;
            // The global bSmallAuto switch shrinks the middle text so longer entries fit.
            if(MOTHERBOARD_VARIABLE.bSmallAuto)
            {
                t_middle.FontSize = 15;
            }
            //判斷是否有auto
            if (csItem[0].Equals((string)FindResource("m_Auto")))
            {
                // Auto is detected by plain string equality with the localized resource, so the
                // list must carry exactly that text.
                bAuto = true;
                min = float.Parse(csItem[1]); //文件的最小值
                max = float.Parse(csItem[csItem.Count - 1]) ;   //文件的最大值
                degree = float.Parse(csItem[2]) - float.Parse(csItem[1]);   //文件的刻度
            }
            else
            {
                bAuto = false;
                min = float.Parse(csItem[0]); //文件的最小值
                max = float.Parse(csItem[csItem.Count - 1]);  //文件的最大值
                degree = float.Parse(csItem[2]) - float.Parse(csItem[1]);   //文件的刻度
            }

            // Both buttons start with their normal images; SetIndexValue later swaps in the
            // disabled image at either end of the list.
            @add.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));
            minus.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));
            
            // Both timers run at 50 ms, but neither is started here; the mouse-enter handlers
            // start the delay timer.
            dt_ScrollNumber.Tick += new EventHandler(Timer_ScrollNumber);
            dt_ScrollNumber.Interval = new TimeSpan(0, 0, 0, 0, 50);//0.05秒
            dt_ScrollNumber_CountTime.Tick += new EventHandler(Timer_ScrollNumber_CountTime);
            dt_ScrollNumber_CountTime.Interval = new TimeSpan(0, 0, 0, 0, 50);//0.05秒
        }

        /// <summary>
        /// Hovering alone never repeats, because ticks only count while bMinus or bAdd is set. On
        /// the third held tick the counter resets and the repeat timer is started.
        /// </summary>
        private void Timer_ScrollNumber_CountTime(object sender, EventArgs e)
        {
            if (bMinus || bAdd)
            {
                lAcceleration++;
                if (lAcceleration > 2)
                {
                    lAcceleration = 0;
                    dt_ScrollNumber.Start();

                }
            }
        }

        /// <summary>
        /// Steps one entry and clamps. With 5 entries, Value 4 plus one stays 4, and Value 0 minus
        /// one stays 0. Ticks do not raise EnableApplyBtn or warn; that is left to mouse-up.
        /// </summary>
        private void Timer_ScrollNumber(object sender, EventArgs e)
        {
            if (bMinus)
            {
                prevValue = Value;
                Value--;
                if (Value < 1)
                    Value = 0;
            }
            else if (bAdd)
            {
                prevValue = Value;
                Value++;
                if (Value > csItem.Count() - 1)
                    Value = csItem.Count() - 1;
                else if (Value < 0)
                    Value = 0;
            }
            SetIndexValue(Value);
        }

        /// <summary>
        /// Paints the disabled look without touching IsEnabled or Value. A later SetIndexValue
        /// while IsEnabled is true repaints the normal colors and images.
        /// </summary>
        public void SetIsEnabledFalse()
        {
            t_middle.Foreground = new SolidColorBrush(
                   System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字
            t_fisrt.Foreground = new SolidColorBrush(
                   System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字
            t_last.Foreground = new SolidColorBrush(
                   System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字
            @add.Source = new BitmapImage(
                   new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
            minus.Source = new BitmapImage(
                  new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
        }

        /// <summary>
        /// The ref argument receives the raw index, while the returned text is entry 0 whenever
        /// that index is negative.
        /// </summary>
        public string GetValue(ref int _index)
        {
            _index = Value;
            return csItem[_index>=0?_index:0];
        }

        /// <summary>
        /// Central redraw used by every input path: it stores the index, fills the three texts,
        /// then picks button images and colors. An index at or past Count is ignored, leaving Value
        /// and the display unchanged; a negative index becomes 0.
        /// </summary>
        public void SetIndexValue(int index)
        {
            if (index < 0)
                index = 0;
            
            if (index >= 0 && index < csItem.Count)
            {
                    
                Value = index;
                // A null middle entry shows as empty text; the neighbours at index-1 and index+1
                // are assigned as they are.
                t_middle.Text = csItem[index] != null ? csItem[index]:"";
                if (index > 0)
                {
                    t_fisrt.Text = csItem[index - 1];
                }
                else
                {
                    t_fisrt.Text = "";
                }

                if (index < csItem.Count - 1)
                {
                    t_last.Text = csItem[index + 1];
                }
                else
                {
                    t_last.Text = "";
                }

                //start
                //根據當前的value是在第幾個來判斷按鈕的圖示需要顯示什麼
                if (Value >= (csItem.Count - 1))//最後一個
                {
                    //加號按鈕狀態為禁用
                    @add.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));
                    minus.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));

                }
                else if (Value <= 0)//第一個
                {
                    //減號按鈕狀態為禁用
                    @add.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));
                    minus.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));
                    

                }
                else
                {
                    //加號和減號皆為可按狀態
                    @add.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));
                    minus.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));
                }
               
                // While a button is held, its pressed image replaces the one chosen above, except
                // at the list end where the disabled image stays.
                if (bAdd)
                {
                    if (Value < csItem.Count - 1)
                    {
                        @add.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_down.png"));

                    }
                }

                if (bMinus)
                {
                    if (Value > 0)
                        minus.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_down.png"));
                }
               
                // When enabled, each of the three shown entries turns red if IsWarningLevel
                // reports its index for this setting. For example, at Value 3 it checks indices 2,
                // 3 and 4. Non-warning neighbours are white and a non-warning middle is
                // yellow-green; an empty neighbour slot at either end is plain white.
                if (this.IsEnabled == true)
                {
                    if (Value != 0)
                    {
                        if (sMB.IsWarningLevel(Value - 1, Vol))
                        {
                            t_fisrt.Foreground = System.Windows.Media.Brushes.Red;
                        }
                        else
                        {
                            t_fisrt.Foreground = System.Windows.Media.Brushes.White;
                        }

                    }
                    else
                    {
                        t_fisrt.Foreground = System.Windows.Media.Brushes.White;
                    }

                    if (Value != csItem.Count - 1)
                    {
                        if (sMB.IsWarningLevel(Value + 1, Vol))
                        {
                            t_last.Foreground = System.Windows.Media.Brushes.Red;
                        }
                        else
                        {
                            t_last.Foreground = System.Windows.Media.Brushes.White;
                        }

                    }
                    else
                    {
                        t_last.Foreground = System.Windows.Media.Brushes.White;
                    }

                    if (sMB.IsWarningLevel(Value, Vol))
                    {
                        t_middle.Foreground = System.Windows.Media.Brushes.Red;
                    }
                    else
                    {
                        t_middle.Foreground = new SolidColorBrush(
                        System.Windows.Media.Color.FromArgb(0xFF, 0xC1, 0xDA, 0x46));//黃綠色字
                    }
                    

                }
                else
                {
                    // When disabled, everything turns grey, overriding the button images chosen
                    // above.
                    t_middle.Foreground = new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字

                    t_fisrt.Foreground = new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字

                    t_last.Foreground = new SolidColorBrush(
                    System.Windows.Media.Color.FromArgb(0xFF, 0x3C, 0x55, 0x01));//灰色字

                    @add.Source = new BitmapImage(
                    new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 

                    minus.Source = new BitmapImage(
                    new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號

                }
            }


        }

        public void SetTextEdit_TabIndex(int iIndex)
        {
            edit_text.TabIndex = iIndex;
        }

        public void SetTextEdit_Clear()
        {
            edit_text.Text = "";
        }

        /// <summary>
        /// Holds the latest warning dialog from any handler, so the wheel handler can close it once
        /// the value leaves the warning range.
        /// </summary>
        MessageBoxDlg messageboxdlg = null;  //用來顯示OC警告訊息
      
        /// <summary>
        /// Guard used only by the wheel handler to avoid stacking warning dialogs; see the end of
        /// that handler.
        /// </summary>
        bool bshow = false;

        /// <summary>
        /// 對始值進行設定
        /// </summary>
        /// <param name="dValue"></param>
        public void SettingValue(double dValue)
        {
            //計算最接近數值的index
            string n = csItem.OrderBy(p => GetVoltageDiscount(dValue.ToString(), p)).First();
            // The nearest entry was found above by ordering on absolute distance, with Auto
            // counted as 0. OrderBy keeps list order on ties, so the earliest nearest entry wins.
            // Example: Auto, 1.0, 1.1 with dValue 1.04 gives distances 1.04, 0.04 and 0.06, so 1.0
            // is chosen and IndexOf returns 1; a repeated entry maps to its first index.
            int iIndex = csItem.IndexOf(n); ;

            SetIndexValue(iIndex);
            // Unless App.bCheckAgain is set, a warning-level result after startup (bCreateAPEnd)
            // opens a modal dialog, and this call blocks until it closes. bChangeOrder only swaps
            // the order of the setting label and the message text.
            if (!App.bCheckAgain)
            {
                if (sMB.IsWarningLevel(Value, Vol) && MOTHERBOARD_VARIABLE.bCreateAPEnd)
                {
                    string strReturn;
                    if (MOTHERBOARD_VARIABLE.bChangeOrder)
                        strReturn = string.Format("{0} {1:s}.", sMB.SystemInfor(Vol, 0), (string)FindResource("m_msg19"));
                    else
                        strReturn = string.Format("{0} {1:s}.", (string)FindResource("m_msg19"), sMB.SystemInfor(Vol, 0));

                    messageboxdlg = new MessageBoxDlg(strReturn, 6);
                    messageboxdlg.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Auto counts as 0 here, matching GetVoltageDiscount, so a typed value at or below 0
        /// clamps to 0 and then selects Auto.
        /// </summary>
        public string GetMinValue()
        {
            if (csItem[0].Equals((string)FindResource("m_Auto")))
                return "0";
            else
                return csItem[0];
        }

        public string GetMaxValue()
        {
            return csItem[csItem.Count - 1];
        }

        /// <summary>
        /// The square root of the squared difference is the absolute difference. Both strings pass
        /// through float.Parse, so an entry other than Auto that is not a number throws.
        /// </summary>
        private double GetVoltageDiscount(string a, string b)
        {
            if (b.Equals((string)FindResource("m_Auto")))
                b = "0";

            var fres = float.Parse(a) - float.Parse(b);
            return Math.Sqrt(Math.Pow(fres, 2));
        }
        //enter check
        private void edit_text_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            TextBox box = sender as TextBox;

            // Only Enter commits the typed text; other keys leave the selection as it is.
            if (e.Key == Key.Return)
            {
                if (textbox_CheckValue(box))
                {
                    change_ScrollNumValue(box);
                }

            }

        }

        private bool textbox_CheckValue(object sender)
        {
            TextBox box = sender as TextBox;
            Double OriStartValue = -1;
            Double fvalue = 0;
            try
            {
                OriStartValue = Double.TryParse(box.Text, NumberStyles.AllowDecimalPoint,
                                        CultureInfo.InvariantCulture, out fvalue) ? fvalue : Convert.ToDouble(box.Text);
            }
            catch (Exception)
            {

                return false;
            }

            return true;

        }


        /// <summary>
        /// Parses the same way, clamps to the list's ends, and lets SettingValue snap to the
        /// nearest entry. Example: entries 8 to 50 with 60 typed clamps to 50, and 20.4 selects 20.
        /// </summary>
        private void change_ScrollNumValue(object sender)
        {
            TextBox box = sender as TextBox;
            Double OriStartValue = 0;
            Double StartValue = Double.TryParse(box.Text, NumberStyles.AllowDecimalPoint,
                                        CultureInfo.InvariantCulture, out OriStartValue) ? OriStartValue : Convert.ToDouble(box.Text);



            if (StartValue <= float.Parse(GetMinValue()))
            {
                StartValue = float.Parse(GetMinValue());
            }
            else if (StartValue >= float.Parse(GetMaxValue()))
            {
                StartValue = float.Parse(GetMaxValue());

            }
            else
            {
            }
            // A typed value counts as a user change: SettingValue may warn, Apply is enabled, and
            // the matching getbMove flag is set.
            SettingValue(StartValue);
            //change apply EnableApplyBtnPropertyKey as true
            IsEnableApply(true);

            //if oc setting is change , set bCPURatio as true ,on click Apply3
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") { bCPURatio = true; }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") { bBLCK = true; }

        }


        /// <summary>
        /// Writes the three texts straight from a value and step, formatted to four decimals,
        /// without touching Value, csItem or the images; the step is the degree parameter, not the
        /// field. Example: min 1.0, max 2.0, middle 1.05, step 0.1 shows Auto or blank on the left,
        /// 1.0500 in the middle and 1.1500 on the right.
        /// </summary>
        public void SetTextValue(double middle, double degree)
        {
            //設定中間的Text的數值
            if (middle < min)   //比較最中間的數值是否比最小的數值還小
            {
                t_middle.Text = bAuto?(string)FindResource("m_Auto"):min.ToString("F4");   //最小為auto 跳到最小 ,else 顯示最小的值
            }
            else if (middle > max) //比較最中間的數值是否比最大的數值還大
            {
                t_middle.Text = max.ToString("F4"); //顯示最大的值
            }
            else
                t_middle.Text = middle.ToString("F4");


            if (middle - degree <= min)  //比較左邊那格是否是最小
            {
                t_fisrt.Text = bAuto?(string)FindResource("m_Auto"):""; //最小為auto 跳到最小 ,else 顯示空白
            }
            else
                t_fisrt.Text = (middle - degree).ToString("F4");

            if (middle + degree >= max) //比較右邊那格是否是最大
            {
                t_last.Text = ""; //顯示空白
            }
            else
                t_last.Text = (middle + degree).ToString("F4");

        }

        /// <summary>
        /// Mainboard supplying warning levels and the setting label. It is set in the constructor
        /// and dereferenced on every commit path and every enabled redraw.
        /// </summary>
        Mainboard sMB=null;

        /// <summary>
        /// Steps once right away and sets the hold flag so the timers can take over. The image is
        /// chosen from the unclamped value, so pressing at 0 goes to -1 and shows the disabled
        /// image, then clamps back to 0 before SetIndexValue redraws.
        /// </summary>
        private void minus_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn=sender as Image;
            
            bMinus = true;

            Value--;

            if (Value <= 0)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_down.png"));//減號點下的狀態
                @add.Source = new BitmapImage(
                   new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));
            } 
            

            if (Value < 1)
                Value = 0;

            SetIndexValue(Value);
        }

        /// <summary>
        /// Mirror of minus_MouseDown: stepping past the last entry shows the disabled image and
        /// clamps to Count-1.
        /// </summary>
        private void add_MouseDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn = sender as Image;
            
            bAdd = true;
            
            Value++;
           
            if (Value >= csItem.Count) 
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 

            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_down.png"));//加號點下的狀態
                minus.Source = new BitmapImage(
                     new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));
            }

            if (Value > csItem.Count() - 1)
                Value = csItem.Count() - 1;
            else if (Value < 0)
                Value = 0;

            SetIndexValue(Value);
        }

        /// <summary>
        /// Leaving cancels any hold and stops both timers, so dragging off a held button stops
        /// repeating. Steps already taken stay, but this path does not raise Apply or a warning.
        /// </summary>
        private void minus_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn = sender as Image;

            if (Value <= 0)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
            }
            
            bMinus = false;
            lAcceleration = 0;

           

            dt_ScrollNumber_CountTime.Stop();
            dt_ScrollNumber.Stop();
        }

        /// <summary>
        /// True only when this control's label is CPU Ratio or Base Clock (MHz) and a commit has
        /// set the flag since it was last cleared; any other label returns false.
        /// </summary>
        public bool getbMove()
        {
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") return bCPURatio;
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") return bBLCK;
            return false;
        }
        /// <summary>
        /// Lets the host set or clear the change flag for the two known labels; other labels are
        /// ignored.
        /// </summary>
        public void setbMove(bool bset)
        {
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") bCPURatio = bset;
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") bBLCK = bset;
        }
        /// <summary>
        /// Set to true by each mouse-up, wheel or Enter commit when the label matches; only
        /// setbMove sets them false.
        /// </summary>
        bool bCPURatio = false;
        bool bBLCK = false;

        /// <summary>
        /// Ends a hold and commits. It stops the repeat timer (the delay timer keeps running until
        /// leave but no longer counts), raises EnableApplyBtn, marks the change flag and may warn.
        /// It runs on any release over the button, even when Value did not move.
        /// </summary>
        private void minus_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image btn = sender as Image;
            if (Value <= 0)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
            }
            lAcceleration = 0;
            bMinus = false;

           
            dt_ScrollNumber.Stop();

            // Redrawn now that bMinus is false, so the pressed image is replaced by the normal or
            // disabled one.
            SetIndexValue(Value);
           
            //change apply EnableApplyBtnPropertyKey as true
            IsEnableApply(true);

            //if oc setting is change , set bCPURatio as true ,on click Apply3
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") { bCPURatio = true; }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") { bBLCK = true; }
            if (!App.bCheckAgain)
            {
                if (sMB.IsWarningLevel(Value, Vol) && MOTHERBOARD_VARIABLE.bCreateAPEnd)
                {
                    string strReturn;
                    if (MOTHERBOARD_VARIABLE.bChangeOrder)
                        strReturn = string.Format("{0} {1:s}.", sMB.SystemInfor(Vol, 0), (string)FindResource("m_msg19"));
                    else
                        strReturn = string.Format("{0} {1:s}.", (string)FindResource("m_msg19"), sMB.SystemInfor(Vol, 0));
                    messageboxdlg = new MessageBoxDlg(strReturn, 6);
                    messageboxdlg.ShowDialog();
                    
                }
            }
        }

        /// <summary>
        /// Shows the hover image and starts the delay timer. bMinus is cleared so a press begun
        /// elsewhere does not count as a hold.
        /// </summary>
        private void minus_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn = sender as Image;
            if (Value <= 0)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_over.png"));//滑鼠停在按鈕上的顯示狀態
            }
            
            bMinus = false;

            dt_ScrollNumber_CountTime.Start();
        }

        /// <summary>
        /// Same cancel path as minus_MouseLeave for the plus side; the disabled image is shown only
        /// when Value sits exactly on the last entry.
        /// </summary>
        private void add_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn = sender as Image;
            if (Value == csItem.Count - 1)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));//加號的預設狀態
            }
           

            bAdd = false;

            dt_ScrollNumber.Stop();
            lAcceleration = 0;
            dt_ScrollNumber_CountTime.Stop();
        }

        /// <summary>
        /// Same commit path as minus_MouseUp: redraw, Apply enabled, change flag set, optional
        /// modal warning.
        /// </summary>
        private void add_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image btn = sender as Image;
            if (Value == csItem.Count - 1)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));//加號的預設狀態
            }

            bAdd = false;

           
            dt_ScrollNumber.Stop();
            lAcceleration = 0;

            SetIndexValue(Value);

            //change apply EnableApplyBtnPropertyKey as true
            IsEnableApply(true);

            //if oc setting is change , set bCPURatio as true ,on click Apply3
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") { bCPURatio = true; }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") { bBLCK = true; }

            if (!App.bCheckAgain)
            {
                if (sMB.IsWarningLevel(Value, Vol) && MOTHERBOARD_VARIABLE.bCreateAPEnd)
                {
                    string strReturn;
                    if (MOTHERBOARD_VARIABLE.bChangeOrder)
                        strReturn = string.Format("{0} {1:s}.", sMB.SystemInfor(Vol, 0), (string)FindResource("m_msg19"));
                    else
                        strReturn = string.Format("{0} {1:s}.", (string)FindResource("m_msg19"), sMB.SystemInfor(Vol, 0));

                    messageboxdlg = new MessageBoxDlg(strReturn, 6);
                    messageboxdlg.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Same as minus_MouseEnter for the plus side.
        /// </summary>
        private void add_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Image btn = sender as Image;
            if (Value == csItem.Count - 1)
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
            }
            else
            {
                btn.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_over.png"));//滑鼠停在按鈕上的顯示狀態
            }

            bAdd = false;

            dt_ScrollNumber_CountTime.Start();
        }

        #region Apply Btn Enable Identify propetry

        /// <summary>
        /// Read-only dependency property: only this class can set it through the key, and bindings
        /// see each change. It defaults to false, and every commit path in this class sets it true;
        /// none sets it back.
        /// </summary>
        private static readonly DependencyPropertyKey EnableApplyBtnPropertyKey =
                DependencyProperty.RegisterReadOnly("EnableApplyBtn", typeof(bool), typeof(AddMinusControl),
                                              new PropertyMetadata(false));
        public static readonly DependencyProperty EnableApplyBtnProperty = EnableApplyBtnPropertyKey.DependencyProperty;

        public bool EnableApplyBtn
        {
            get { return (bool)GetValue(EnableApplyBtnProperty); }
        }

        /// <summary>
        /// Sets the property, then calls CustomDataContextCallback if one is assigned so the host
        /// can react; the callback's return value is ignored.
        /// </summary>
        public void IsEnableApply(bool bAble)
        {
            SetValue(EnableApplyBtnPropertyKey, bAble);
            object temp = (CustomDataContextCallback != null) ? CustomDataContextCallback() : null;

        }


        /// <summary>
        /// Optional hook; while it is null, changes are visible only through the dependency
        /// properties.
        /// </summary>
        public Func<object> CustomDataContextCallback
        {
            get
            {
                return customDataContextCallback;
            }
            set
            {
                customDataContextCallback = value;
            }
        }
        #endregion



        #region Apply Btn Enable Identify propetry

        /// <summary>
        /// Read-only flag that is true while the text box has keyboard focus; the focus handlers
        /// below set it.
        /// </summary>
        private static readonly DependencyPropertyKey GetFocusTextEditPropertyKey =
           DependencyProperty.RegisterReadOnly("GetFocusTextEdit", typeof(bool), typeof(AddMinusControl),
                                              new PropertyMetadata(false));
        public static readonly DependencyProperty GetFocusTextEditProperty = GetFocusTextEditPropertyKey.DependencyProperty;

        public bool GetFocusTextEdit
        {
            get { return (bool)GetValue(GetFocusTextEditProperty); }
        }

        public void IsGetFocusTextEdit(bool bAble)
        {
            SetValue(GetFocusTextEditPropertyKey, bAble);
            object temp = (CustomDataContextCallback != null) ? CustomDataContextCallback() : null;

        }


        #endregion

        Func<object> customDataContextCallback = null;

        /// <summary>
        /// The focus handlers keep GetFocusTextEdit in step with the text box, and each one also
        /// fires CustomDataContextCallback.
        /// </summary>
        private void edit_text_GotFocus(object sender, RoutedEventArgs e)
        {
            IsGetFocusTextEdit(true);
        }

        private void edit_text_LostFocus(object sender, RoutedEventArgs e)
        {
            IsGetFocusTextEdit(false);
            (sender as TextBox).Focusable = true; //強制set为true
        }

        /// <summary>
        /// Wheel up (positive Delta) moves to the previous entry and wheel down to the next,
        /// clamped to the list, and each notch commits like a mouse-up. SetIndexValue below redraws
        /// both images from the clamped Value.
        /// </summary>
        private void ColumnDefinition_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);
            //is wheel up
            if (e.Delta > 0)
            {
                Value--;
     
                //start
                //根據當前的value是在第幾個來判斷按鈕的圖示需要顯示什麼
                if (Value >= (csItem.Count))
                {
                    @add.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
                    minus.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
                    Value = csItem.Count - 1;
                }
                else if (Value < 0)
                {
                    @add.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));//加號的預設狀態
                    minus.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_disable.png"));//灰色減號
                    Value = 0;

                }
                else
                {
                    //加號和減號皆為可按狀態
                    @add.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));//加號的預設狀態
                    minus.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
                }
            }
            else
            {
                Value++;
                //start
                //根據當前的value是在第幾個來判斷按鈕的圖示需要顯示什麼
                if (Value >= (csItem.Count))
                {
                    @add.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_disable.png"));//灰色加號 
                    minus.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
                    Value = csItem.Count - 1;
                }
                else
                {
                    //加號和減號皆為可按狀態
                    @add.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\add_default.png"));//加號的預設狀態
                    minus.Source = new BitmapImage(
                       new Uri("Pack://application:,,," + sPath + "CPU Frequency\\minus_default.png"));//減號的預設狀態
                }
            }

            SetIndexValue(Value);

            //change apply EnableApplyBtnPropertyKey as true
            IsEnableApply(true);

            //if oc setting is change , set bCPURatio as true ,on click Apply3
            if (sMB.SystemInfor(Vol, 0) == "CPU Ratio") { bCPURatio = true; }
            if (sMB.SystemInfor(Vol, 0) == "Base Clock (MHz)") { bBLCK = true; }


            // Wheel warnings are throttled with bshow. One dialog opens when a warning entry is
            // reached; if its ReturnValue is 1, later notches may warn again. Otherwise further
            // wheel warnings stay suppressed until a notch lands on a non-warning entry, which
            // closes the last dialog and resets bshow.
            if (!App.bCheckAgain)
            {
                if (sMB.IsWarningLevel(Value, Vol) && MOTHERBOARD_VARIABLE.bCreateAPEnd)
                {
                    if (bshow == false)
                    {
                        bshow = true;
                        string strReturn;
                        if (MOTHERBOARD_VARIABLE.bChangeOrder)
                            strReturn = string.Format("{0} {1:s}.", sMB.SystemInfor(Vol, 0), (string)FindResource("m_msg19"));
                        else
                            strReturn = string.Format("{0} {1:s}.", (string)FindResource("m_msg19"), sMB.SystemInfor(Vol, 0));

                        messageboxdlg = new MessageBoxDlg(strReturn, 6);
                        messageboxdlg.ShowDialog();
                        if (messageboxdlg.ReturnValue() == 1)
                        {
                            bshow = false;
                        }
                    }
                }
                else
                {
                    if (messageboxdlg != null)
                    {
                        messageboxdlg.Close();
                        bshow = false;
                    }

                }
            }



        }

    }
}
