// Left out of the build: BuildPage_GameBoost is built from src/Built/MainWindow.3.cs; the members left here stand in MainWindow.5.2.xaml.cs (BuildPage_GPU) and MainWindow.3.2.cs (the others).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Threading;

using CommandCenter.MB;
using CommandCenter;
using CommandCenter.Toolkit;
using CommandCenter.Class;
using Button = System.Windows.Controls.Button;
using Brushes = System.Windows.Media.Brushes;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /*************************************************/
        //創造GPU頁面
        private void BuildPage_GPU()
        {
            //最大底圖畫布
            canvas_GPU.Width = 468; 
            // The outer canvas holds two 226-wide page canvases side by side, at left 0 and left
            // 230. The background image starts 48 down, leaving the top band for each page's title
            // label.
            canvas_GPU.Height = 398;
            //GPU底圖
            BitmapImage temp_BitmapImage = new BitmapImage(
                    new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"DRAMFrequency\DRAMFrequency_bg.png"));
            System.Windows.Controls.Image temp_GPUImage = new System.Windows.Controls.Image();
            temp_GPUImage.Source = temp_BitmapImage;
            RenderOptions.SetBitmapScalingMode(temp_GPUImage, BitmapScalingMode.LowQuality);
            temp_GPUImage.Width = 465;
            temp_GPUImage.Height = 349;
            Canvas.SetLeft(temp_GPUImage, 0);
            Canvas.SetTop(temp_GPUImage, 48);
            canvas_GPU.Children.Add(temp_GPUImage);

            /**********************************第1張頁***********************************/
            //實質GPU頻率畫布
            canvas_GPU_Frequency.Width = 226;
            canvas_GPU_Frequency.Height = 398;
            Canvas.SetLeft(canvas_GPU_Frequency, 0);
            Canvas.SetTop(canvas_GPU_Frequency, 0);
            canvas_GPU.Children.Add(canvas_GPU_Frequency);
            //事件委派
            canvas_GPU_Frequency.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_GPU_Frequency.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_GPU_Frequency.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_GPU_Frequency.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_GPU_Frequency.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_GPU_Frequency.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);
            //GPU Clock
            Label temp_Title = new Label();
            temp_Title.Width = 234;
            temp_Title.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            temp_Title.VerticalContentAlignment = VerticalAlignment.Center;
            temp_Title.HorizontalContentAlignment = HorizontalAlignment.Center;
            temp_Title.Content = this.FindResource("m_IGPFreq") as string;
            temp_Title.Foreground = (SolidColorBrush)this.FindResource("Color_Title");
            Canvas.SetLeft(temp_Title, 0);
            Canvas.SetTop(temp_Title, 0);
            canvas_GPU_Frequency.Children.Add(temp_Title);
            //GPU Clcok 說明
            Label temp_Frequency_Describe = new Label();
            temp_Frequency_Describe.Width = 234;
            temp_Frequency_Describe.Height = 48;
            temp_Frequency_Describe.FontSize = 14;
            temp_Frequency_Describe.VerticalContentAlignment = VerticalAlignment.Center;
            temp_Frequency_Describe.HorizontalContentAlignment = HorizontalAlignment.Center;
            temp_Frequency_Describe.Content = this.FindResource("m_ratio2") as string;
            temp_Frequency_Describe.Foreground = Brushes.White;
            Canvas.SetLeft(temp_Frequency_Describe, 0);
            Canvas.SetTop(temp_Frequency_Describe, 46);
            canvas_GPU_Frequency.Children.Add(temp_Frequency_Describe);
            //GPU Clock底色
            System.Windows.Controls.Image temp_Frequency_Number2_BG_Image = new System.Windows.Controls.Image();
            temp_Frequency_Number2_BG_Image.Source =
                new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"DRAMFrequency\scrollnumber2_bg.jpg"));
            RenderOptions.SetBitmapScalingMode(temp_Frequency_Number2_BG_Image, BitmapScalingMode.LowQuality);
            temp_Frequency_Number2_BG_Image.Width = 227;
            temp_Frequency_Number2_BG_Image.Height = 135;
            Canvas.SetLeft(temp_Frequency_Number2_BG_Image, 1);
            Canvas.SetTop(temp_Frequency_Number2_BG_Image,90);
            canvas_GPU_Frequency.Children.Add(temp_Frequency_Number2_BG_Image);
            //GPU Clock滾輪
            scrollnumber2_GPU_Frequency.Name = "scrollnumber2_GPU_Frequency";
            // The roulette is created in code rather than in XAML, so it must be registered before
            // FindName or storyboard targeting by name can resolve it on this window.
            RegisterName(scrollnumber2_GPU_Frequency.Name, scrollnumber2_GPU_Frequency);
            Canvas.SetLeft(scrollnumber2_GPU_Frequency, 1);
            Canvas.SetTop(scrollnumber2_GPU_Frequency, 90);
            canvas_GPU_Frequency.Children.Add(scrollnumber2_GPU_Frequency);
            //Ratio 調整按鈕底色
            System.Windows.Controls.Image temp_Frequency_Ratio_Image = new System.Windows.Controls.Image();
            temp_Frequency_Ratio_Image.Source =
                new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"Common\keyin.png"));
            RenderOptions.SetBitmapScalingMode(temp_Frequency_Ratio_Image, BitmapScalingMode.LowQuality);
            temp_Frequency_Ratio_Image.Width = 84;
            temp_Frequency_Ratio_Image.Height = 23;
            Canvas.SetLeft(temp_Frequency_Ratio_Image, 100);
            Canvas.SetTop(temp_Frequency_Ratio_Image, 188);
            canvas_GPU_Frequency.Children.Add(temp_Frequency_Ratio_Image);
            //GPU Clock Keyin
            textbox_GPU_Ratio_keyin.TabIndex = 5;
            textbox_GPU_Ratio_keyin.GotFocus += new RoutedEventHandler(TabControlGotFoucus);
            textbox_GPU_Ratio_keyin.Foreground = Brushes.White;
            textbox_GPU_Ratio_keyin.Tag = "GPU_Ratio_keyin";
            textbox_GPU_Ratio_keyin.Width = 50;
            textbox_GPU_Ratio_keyin.Height = 21;
            //事件委派
            textbox_GPU_Ratio_keyin.KeyUp +=  new KeyEventHandler(textbox_Key_KeyUp);
            textbox_GPU_Ratio_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
            textbox_GPU_Ratio_keyin.CaretBrush = Brushes.White;
            textbox_GPU_Ratio_keyin.BorderBrush = Brushes.Transparent;
            textbox_GPU_Ratio_keyin.Background = Brushes.Transparent;
            // The input method is turned off so typed characters reach the key-in box directly
            // instead of going through IME composition.
            InputMethod.SetIsInputMethodEnabled(textbox_GPU_Ratio_keyin, false);
            Canvas.SetLeft(textbox_GPU_Ratio_keyin, 130);
            Canvas.SetTop(textbox_GPU_Ratio_keyin, 188);
            canvas_GPU_Frequency.Children.Add(textbox_GPU_Ratio_keyin);
            //GPU Clock Tips
            List<string> GPU_Ratio = new List<string>();
            // Fills GPU_Ratio with the entries for slot 0. The tooltip below reads the first
            // entry, the last entry and the default entry from this list.
            mb.getVolCount(0, ref GPU_Ratio);
            Image_GPU_Ratio_Tip.SetMotherboard();
            Canvas.SetLeft(Image_GPU_Ratio_Tip, 195);
            Canvas.SetTop(Image_GPU_Ratio_Tip,188);
            canvas_GPU_Frequency.Children.Add(Image_GPU_Ratio_Tip);
            int CurrentIndex = (int)mb.getVolDefault(0);
            // A negative default index is clamped to 0, so the tooltip shows the first entry as
            // the default instead of indexing below the list.
            CurrentIndex = CurrentIndex >= 0 ? CurrentIndex : 0;
            // AMD boards and X299 boards are checked before the integrated GPU flag. On those
            // boards the tooltip always says that ratio adjusting is unsupported.
            if (mb.SystemInfor(100,0) == "AMD" || mb.SystemInfor(101, 0).Contains("X299"))
            {
                Image_GPU_Ratio_Tip.ToolTip = "This motherboard does not support GPU Ratio adjusting.";
            }
            else
            {
                if (!MOTHERBOARD_VARIABLE.bIGPUDevice)
                    Image_GPU_Ratio_Tip.ToolTip = "The GT Ratio is only for Intel(R) HD Graphics.";
                else
                {
                    // This needs GPU_Ratio to hold at least CurrentIndex + 1 entries. The range
                    // shown is the list's first entry to its last entry.
                    Image_GPU_Ratio_Tip.ToolTip = "Ratio Range : " + GPU_Ratio[0] + " ~ " + GPU_Ratio[GPU_Ratio.Count() - 1] + "\nDefault : " + GPU_Ratio[CurrentIndex];
                }
            }
            //GPU Frequency浮水印
            System.Windows.Controls.Image temp_Frequency_WaterRatio = new System.Windows.Controls.Image();
            temp_Frequency_WaterRatio.Source =
                new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"DRAMFrequency\DRAMFrequency_item_bg.png"));
            RenderOptions.SetBitmapScalingMode(temp_Frequency_WaterRatio, BitmapScalingMode.LowQuality);
            temp_Frequency_WaterRatio.Width = 226;
            temp_Frequency_WaterRatio.Height = 46;
            Canvas.SetLeft(temp_Frequency_WaterRatio, 2);
            Canvas.SetTop(temp_Frequency_WaterRatio, 341);
            canvas_GPU_Frequency.Children.Add(temp_Frequency_WaterRatio);
            //Frequency說明
            Label temp_Frequency_WaterRatio_Describe = new Label();
            temp_Frequency_WaterRatio_Describe.Width = 90;
            temp_Frequency_WaterRatio_Describe.Height = 46;
            temp_Frequency_WaterRatio_Describe.FontSize = 14;
            temp_Frequency_WaterRatio_Describe.VerticalContentAlignment = VerticalAlignment.Center;
            temp_Frequency_WaterRatio_Describe.HorizontalContentAlignment = HorizontalAlignment.Left;
            temp_Frequency_WaterRatio_Describe.Content = this.FindResource("m_FREQ") as string;
            temp_Frequency_WaterRatio_Describe.Foreground = Brushes.White;
            Canvas.SetLeft(temp_Frequency_WaterRatio_Describe, 12);
            Canvas.SetTop(temp_Frequency_WaterRatio_Describe, 341);
            canvas_GPU_Frequency.Children.Add(temp_Frequency_WaterRatio_Describe);
            //Frequency數值
            Label_GPUFrequency_Frequency_Value.Width = 125;
            Label_GPUFrequency_Frequency_Value.Height = 46;
            Label_GPUFrequency_Frequency_Value.FontSize = 16;
            Label_GPUFrequency_Frequency_Value.FontWeight = FontWeights.Bold;
            Label_GPUFrequency_Frequency_Value.FontFamily = new FontFamily("Calibri");
            Label_GPUFrequency_Frequency_Value.VerticalContentAlignment = VerticalAlignment.Center;
            Label_GPUFrequency_Frequency_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
            Label_GPUFrequency_Frequency_Value.Foreground = (SolidColorBrush)this.FindResource("Label_title_color");
            Canvas.SetLeft(Label_GPUFrequency_Frequency_Value, 103);
            Canvas.SetTop(Label_GPUFrequency_Frequency_Value, 341);
            canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Frequency_Value);
            /**********************************第2張頁***********************************/
            //GPU Voltage畫布
            canvas_GPU_Voltage.Width = 226;
            canvas_GPU_Voltage.Height = 398;
            Canvas.SetLeft(canvas_GPU_Voltage, 230);
            Canvas.SetTop(canvas_GPU_Voltage, 0);
            canvas_GPU.Children.Add(canvas_GPU_Voltage);
            //事件委派
            canvas_GPU_Voltage.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_GPU_Voltage.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_GPU_Voltage.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_GPU_Voltage.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_GPU_Voltage.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_GPU_Voltage.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);
            //GPU Voltage
            Label temp_Voltage_Title = new Label();
            temp_Voltage_Title.Width = 234;
            temp_Voltage_Title.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            temp_Voltage_Title.VerticalContentAlignment = VerticalAlignment.Center;
            temp_Voltage_Title.HorizontalContentAlignment = HorizontalAlignment.Center;
            temp_Voltage_Title.Content = this.FindResource("m_GTVol") as string;
            temp_Voltage_Title.Foreground = (SolidColorBrush)this.FindResource("Color_Title");
            Canvas.SetLeft(temp_Voltage_Title, 0);
            Canvas.SetTop(temp_Voltage_Title, 0);
            canvas_GPU_Voltage.Children.Add(temp_Voltage_Title);
            //GPU Voltage底色
            System.Windows.Controls.Image temp_Voltage_Number2_BG_Image = new System.Windows.Controls.Image();
            temp_Voltage_Number2_BG_Image.Source =
                new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"DRAMFrequency\scrollnumber2_bg.jpg"));
            RenderOptions.SetBitmapScalingMode(temp_Voltage_Number2_BG_Image, BitmapScalingMode.LowQuality);
            temp_Voltage_Number2_BG_Image.Width = 227;
            temp_Voltage_Number2_BG_Image.Height = 135;
            Canvas.SetLeft(temp_Voltage_Number2_BG_Image, 6);
            Canvas.SetTop(temp_Voltage_Number2_BG_Image, 90);
            canvas_GPU_Voltage.Children.Add(temp_Voltage_Number2_BG_Image);
            //GPU Voltage滾輪
            GPU_Ratio.Clear();
            //搜尋GPU Voltage的位置
            string resultStr = "GT voltage";
            int resultIndex = -1;
            for (int ib = 6; ib <= 26; ib++)
            {
                if (resultStr == mb.SystemInfor(ib, 0))
                {
                    resultIndex = ib;
                    break;
                }
            }
            int nowIndex = 0;
            if (resultIndex != -1)
            {
                mb.getVolCount(resultIndex, ref GPU_Ratio);
                mb.getVolCount(resultIndex, ref GPU_Ratio);
                // GPU_Ratio was cleared above and now holds the voltage entries, not the ratios.
                // The tooltip code further down reads the voltage values through this same list.
                scrollnumber2_GPU_Voltage = new ScrollRoulette(GPU_Ratio, resultIndex, mb);
                // nowIndex starts at 0 and is only filled here. When no voltage slot exists, the
                // initial value is 0.
                mb.getVol(resultIndex, ref nowIndex, true);
                scrollnumber2_GPU_Voltage.SetIndexValue(nowIndex);
            }
            else
            {
                // A fixed list lets the roulette be built when the board has no GT voltage slot.
                // The control is set to index 0 and disabled further down, so these values are
                // never applied.
                List<string> listGPUVoltage = new List<string>();
                listGPUVoltage.Add("0.8000");
                listGPUVoltage.Add("0.8050");
                listGPUVoltage.Add("0.8100");
                listGPUVoltage.Add("2.1000");
                scrollnumber2_GPU_Voltage = new ScrollRoulette(listGPUVoltage, resultIndex, mb);
            }
            // Slot 22 of CurrentSetting records the voltage index the page opened with, or 0 when
            // no slot was found.
            CurrentSetting[22] = nowIndex;
            //註冊名稱
            scrollnumber2_GPU_Voltage.Name = "scrollnumber2_GPU_Voltage";
          //註冊不可少
            RegisterName(scrollnumber2_GPU_Voltage.Name, scrollnumber2_GPU_Voltage);
            Canvas.SetLeft(scrollnumber2_GPU_Voltage, 6);
            Canvas.SetTop(scrollnumber2_GPU_Voltage, 90);
            canvas_GPU_Voltage.Children.Add(scrollnumber2_GPU_Voltage);
            //GPU Voltage 調整按鈕底色
            System.Windows.Controls.Image temp_Voltage_Ratio_Image = new System.Windows.Controls.Image();
            temp_Voltage_Ratio_Image.Source =
                new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + @"Common\keyin.png"));
            RenderOptions.SetBitmapScalingMode(temp_Voltage_Ratio_Image, BitmapScalingMode.LowQuality);
            temp_Voltage_Ratio_Image.Width = 84;
            temp_Voltage_Ratio_Image.Height = 23;
            Canvas.SetLeft(temp_Voltage_Ratio_Image, 100);
            Canvas.SetTop(temp_Voltage_Ratio_Image, 188);
            canvas_GPU_Voltage.Children.Add(temp_Voltage_Ratio_Image);
            //TextBox
            TextBox textbox_GPU_Voltage_keyin = new TextBox();

            textbox_GPU_Voltage_keyin.TabIndex = 6;
            textbox_GPU_Voltage_keyin.GotFocus += new RoutedEventHandler(TabControlGotFoucus);
            textbox_GPU_Voltage_keyin.Foreground = Brushes.White;
            // Both key-in boxes share the KeyUp and LostFocus handlers, so this Tag is what tells
            // the voltage box apart from the ratio box.
            textbox_GPU_Voltage_keyin.Tag = "GPU_Voltage_keyin";
            textbox_GPU_Voltage_keyin.Width = 50;
            textbox_GPU_Voltage_keyin.Height = 21;
            //事件委派
            textbox_GPU_Voltage_keyin.KeyUp += new KeyEventHandler(textbox_Key_KeyUp);
            textbox_GPU_Voltage_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
            textbox_GPU_Voltage_keyin.CaretBrush = Brushes.White;
            textbox_GPU_Voltage_keyin.BorderBrush = Brushes.Transparent;
            textbox_GPU_Voltage_keyin.Background = Brushes.Transparent;
            InputMethod.SetIsInputMethodEnabled(textbox_GPU_Voltage_keyin, false);
            Canvas.SetLeft(textbox_GPU_Voltage_keyin, 130);
            Canvas.SetTop(textbox_GPU_Voltage_keyin, 188);
            canvas_GPU_Voltage.Children.Add(textbox_GPU_Voltage_keyin);
            //GPU Voltage Tips
            Image_GPU_Voltage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_GPU_Voltage_Tip, 195);
            Canvas.SetTop(Image_GPU_Voltage_Tip, 188);
            canvas_GPU_Voltage.Children.Add(Image_GPU_Voltage_Tip);
            //GPU Voltage數字
            if (resultIndex != -1)
            {
                int warningvalue = 0;
                int warningindex = 0;
                int Automode = 0;
                // A warningindex of 0 means the board reports no warning level. The tooltip then
                // prints "null" instead of a range.
                mb.getWarningLevel(resultIndex, ref warningvalue, ref warningindex);
                // If the first entry is the localized Auto text, the displayed range starts at
                // index 1. For example, with entries Auto, 0.8000, 0.8050, the range shown is
                // 0.8000 to the last entry.
                Automode = GPU_Ratio[0].Equals((string)this.FindResource("m_Auto")) ? 1 : 0;
                if (warningindex == 0)
                    Image_GPU_Voltage_Tip.ToolTip =
                        "Voltage Range : " + GPU_Ratio[Automode] + " ~ " + GPU_Ratio[GPU_Ratio.Count - 1] + "\nWarning Level : null\nDefault : " + GPU_Ratio[((int)mb.getVolDefault(resultIndex))];
                else
                    Image_GPU_Voltage_Tip.ToolTip =
                        "Voltage Range : " + GPU_Ratio[Automode] + " ~ " + GPU_Ratio[GPU_Ratio.Count - 1] + "\nWarning Level : " + GPU_Ratio[warningindex] + " ~ " + GPU_Ratio[GPU_Ratio.Count - 1] + "\nDefault : " + GPU_Ratio[((int)mb.getVolDefault(resultIndex))];
            }
            else
            {
                scrollnumber2_GPU_Voltage.SetIndexValue(0);
                scrollnumber2_GPU_Voltage.IsEnabled = false;
                textbox_GPU_Voltage_keyin.IsEnabled = false;
                Image_GPU_Voltage_Tip.ToolTip = "This motherboard does not support GPU Voltage adjusting.";
            }

            // This runs after the tooltip block above so that, on boards without an integrated
            // GPU, its tooltip replaces the range text. The ratio, clock and frequency labels are
            // also dimmed to gray (63,63,63) in that case.
            if (!MOTHERBOARD_VARIABLE.bIGPUDevice)
            {
                if (resultIndex != -1)
                {
                    scrollnumber2_GPU_Voltage.SetIndexValue(0);
                    scrollnumber2_GPU_Voltage.IsEnabled = false;
                    textbox_GPU_Voltage_keyin.IsEnabled = false;
                    Image_GPU_Voltage_Tip.ToolTip = "The GPU Voltage is only for Intel(R) HD Graphics.";
                }

                Label_GPUFrequency_Ratio_Value.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
                Label_GPUFrequency_Clock_Value.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
                Label_GPUFrequency_Frequency_Value.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
            }
        }
        /*************************************************/
        /*************************************************/
        //創造頁面滑動效果
        private void Create_MainPageEffect()
        {
            // TransformGroup applies its children in the order they are added: scale, skew,
            // rotate, then translate. Translate stays last so that X moves are not scaled or
            // rotated.
            ScaleTransform stransform = new ScaleTransform();
            RotateTransform rtransform = new RotateTransform();
            TranslateTransform ttransform = new TranslateTransform();
            SkewTransform kransform = new SkewTransform();
            TransformGroup myTransformGroup = new TransformGroup();
            myTransformGroup.Children.Add(stransform);
            myTransformGroup.Children.Add(kransform);
            myTransformGroup.Children.Add(rtransform);
            myTransformGroup.Children.Add(ttransform);
            //設定主介面的轉動效果
            wrapPanel_MainPages.RenderTransform = myTransformGroup;
        }

        //移動主介面
        private void ChangePage(bool isRight)
        {
            // Fan and temperature timers are stopped before any page move. Both branches below
            // stop tTemperature in the same way.
            DT_SmartFanMode.Stop();
            DT_AutoFanStart.Stop();
            string XinXin = mb.SystemInfor(93, 0);
            if (string.IsNullOrWhiteSpace(XinXin))
            {
                if (tTemperature != null) tTemperature.StopTimer(true);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(true);
            }

            // With bPressStatus[2] off, the last entry of l_CurrentPage is excluded, so rightward
            // moves stop one page earlier.
            if (bPressStatus[2]) pageCount = l_CurrentPage.Count;
            else pageCount = l_CurrentPage.Count-1;

            //取得主介面的長度(因為寬是鎖定 所以只需要取得實際長度)
            double canvas_MainPageWidth = canvas_MainPage.ActualWidth;
            //Animation參數
            double changeTime;
            double Formx;
            double Fromtox;

            // The loop always leaves on its first pass. A call made while a move is running
            // returns at once and is dropped, not queued. Every path that does not start an
            // animation must clear isInMove itself, as the edge branches below do.
            while (true)
            {
                lock (changeLock)
                {
                    if (isInMove) return;
                    isInMove = true;
                    break;
                }
            }

            if (isRight)
            {
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == pageCount) //已在最後一頁 停止移動
                {
                    lock (changeLock) {
                        // At the last reachable page, DRAM is reported as GPU without animating.
                        if (CurrentPage == TagPage.DRAM)
                            CurrentPage = TagPage.GPU;
                        isInMove = false;
                    }
                }
                else
                {
                    isInMove = true;
                    Formx = Canvas.GetLeft(wrapPanel_MainPages);
                    // Each page step is half the main canvas width. For example, with a width of
                    // 936, a left of -936 and a page index of 2, Fromtox is -936 + 2 * 468 = 0.
                    Fromtox = Formx + (l_CurrentPage.IndexOf(CurrentPage) * (canvas_MainPageWidth / 2));
                    // The index Count - 3 requires at least three pages in l_CurrentPage. With
                    // bPressStatus[2] off, moving right from that page travels a full width, which
                    // is two half-width steps.
                    if (!string.IsNullOrWhiteSpace(mb.SystemInfor(77,0)))
                    {
                        double toXBalance = (!bPressStatus[2] && CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3]) ? -canvas_MainPageWidth : -(canvas_MainPageWidth / 2);
                        // The duration scales with the distance left to travel, at 500 ms per full
                        // width. For example, with a width of 936, Fromtox 0 and a target of -468,
                        // the move takes 500 * 468 / 936 = 250 ms.
                        changeTime = (!bPressStatus[2] && CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3]) ? 500 * Math.Abs(Math.Abs(toXBalance) - Math.Abs(Fromtox)) / canvas_MainPageWidth : 500 * Math.Abs(Math.Abs(toXBalance) - Math.Abs(Fromtox)) / canvas_MainPageWidth;
                        sboardRightBegin(Fromtox, toXBalance, changeTime);
                    }
                    else
                    {
                        //有無BIOS Viewer按鈕的位置調整
                        double toXBalance = -(canvas_MainPageWidth / 2);
                        // A target of one half width, starting from Fromtox 0, also gives 250 ms.
                        // A start already part of the way there gives proportionally less time.
                        changeTime = 500 * Math.Abs(Math.Abs(toXBalance) - Math.Abs(Fromtox)) / canvas_MainPageWidth;
                        sboardRightBegin(Fromtox, toXBalance, changeTime);
                    }
                }
            }
            else
            {
                //往左
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == 1) //已在第一頁 停止移動
                {
                    lock (changeLock)
                    {
                        isInMove = false;
                    }                    
                }
                else
                {
                    isInMove = true;
                    Formx = Canvas.GetLeft(wrapPanel_MainPages);
                    Fromtox = Formx + (l_CurrentPage.IndexOf(CurrentPage) * (canvas_MainPageWidth / 2));
                    //有無BIOS Viewer按鈕的位置調整
                    double toXBalance = (!bPressStatus[2] && CurrentPage == TagPage.OCGenie) ? canvas_MainPageWidth : canvas_MainPageWidth / 2;
                    changeTime = (!bPressStatus[2] && CurrentPage == TagPage.OCGenie) ? 500 * Math.Abs(Math.Abs(toXBalance) - Math.Abs(Fromtox)) / canvas_MainPageWidth : 500 * Math.Abs(Math.Abs(toXBalance) - Math.Abs(Fromtox)) / canvas_MainPageWidth;
                    sboardLeftBegin(Fromtox, toXBalance, changeTime);
                }
            }
        }

        //往左方位移
        private void sboardLeftBegin(double formX, double toX, double time)
        {
            // sboard is replaced on every move. The completion handler is attached to the new
            // storyboard before Begin so that it fires when the move ends.
            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, toX, time, 0);
            sboard.Completed += new EventHandler(sboardLeft_Completed);
            sboard.Begin();
        }
        //往右方位移
        private void sboardRightBegin(double formX, double toX, double time)
        {
            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, toX, time, 0);
            sboard.Completed += new EventHandler(sboardRight_Completed);
            sboard.Begin();
        }
    }
}
