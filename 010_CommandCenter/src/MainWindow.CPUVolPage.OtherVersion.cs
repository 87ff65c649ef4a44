/*
 * Builds the CPU voltage page in code by filling the existing canvas_CPUVoltage with a title, a
 * background image and a manual-control sub-canvas that holds a dial image, min/middle/max labels,
 * a value readout, a typed-entry text box, a tooltip and the dial control. After the layout is
 * built, it searches the board's system information for the CPU core voltage item. If that item is
 * missing or the feature flag disables it, the dial and text box are switched off and the labels
 * greyed. Otherwise the current voltage and its range are read, the range is stored in
 * CurrentSetting[19] and the dial is set to the voltage.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Timers;
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System.Windows.Threading;
using System.ServiceProcess;
using System.Management;
using System.Runtime.Remoting.Proxies;


namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Only the title is created locally; the page canvases, labels, background image, tooltip
        /// and dial are class members that this method lays out and adds. The text box is the one
        /// input control it constructs new.
        /// </summary>
        private void BuildPage_CPUVol()
        {
            //page
            canvas_CPUVoltage.Width = 468;
            // The page is 398 high so it fits the 48-pixel title strip above the 350-high manual
            // canvas (48 + 350 = 398).
            canvas_CPUVoltage.Height = 398;
            //title
            Label title_CPUVol = new Label();
            // The title sits at the canvas origin and takes its styling from application and
            // window resources, so its text and colour come from the loaded resource dictionaries.
            title_CPUVol.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            title_CPUVol.VerticalContentAlignment = VerticalAlignment.Center;
            title_CPUVol.HorizontalContentAlignment = HorizontalAlignment.Center;
            title_CPUVol.Content = this.FindResource("m_CPUvol") as string;
            title_CPUVol.Foreground = this.FindResource("Color_Title") as SolidColorBrush;

            Canvas.SetLeft(title_CPUVol, 0);
            Canvas.SetTop(title_CPUVol, 0);
            canvas_CPUVoltage.Children.Add(title_CPUVol);
            //背景
            Image_CPUVoltage_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "Common\\page_bg.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUVoltage_bg, BitmapScalingMode.LowQuality);
            Image_CPUVoltage_bg.Width = 465;
            Image_CPUVoltage_bg.Height = 349;
            Canvas.SetLeft(Image_CPUVoltage_bg, 0);
            // The background starts at top 48, just below the title, and ends at 397, one pixel
            // short of the page height.
            Canvas.SetTop(Image_CPUVoltage_bg, 48);
            canvas_CPUVoltage.Children.Add(Image_CPUVoltage_bg);

            //Manual
            canvas_CPUVoltage_Manual.Width = 468;
            canvas_CPUVoltage_Manual.Height = 350;
            Canvas.SetLeft(canvas_CPUVoltage_Manual, 0);
            Canvas.SetTop(canvas_CPUVoltage_Manual, 48);
            // The manual canvas occupies the same area as the background (top 48) and is added
            // after it, so it draws on top of the background.
            canvas_CPUVoltage.Children.Add(canvas_CPUVoltage_Manual);
            //防止滑鼠穿透
            canvas_CPUVoltage_Manual.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_CPUVoltage_Manual.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            //事件
            canvas_CPUVoltage_Manual.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_CPUVoltage_Manual.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_CPUVoltage_Manual.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_CPUVoltage_Manual.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);
            Image voltage_frame = new Image();
            voltage_frame.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "CPUVoltage\\VoltageManual.png"));
            RenderOptions.SetBitmapScalingMode(voltage_frame, BitmapScalingMode.LowQuality);
            voltage_frame.Width = 210;
            voltage_frame.Height = 210;
            // The 210×210 frame is placed at (130, 70); the dial added later at (144, 85) sits 14
            // and 15 pixels inside it.
            Canvas.SetLeft(voltage_frame, 130);
            Canvas.SetTop(voltage_frame, 70);
            canvas_CPUVoltage_Manual.Children.Add(voltage_frame);
            label_CPUVoltage_Min.Width = 70;
            label_CPUVoltage_Min.Height = 30;
            // The min and max labels drop from font size 14 to 13 when
            // MOTHERBOARD_VARIABLE.bSmallAuto is true. The value readout follows the same rule at
            // 26 and 23.
            label_CPUVoltage_Min.FontSize = (MOTHERBOARD_VARIABLE.bSmallAuto == false) ? 14 : 13;
            label_CPUVoltage_Min.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Min.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_Min.Foreground = this.FindResource("Label_title_color") as SolidColorBrush;
            Canvas.SetLeft(label_CPUVoltage_Min, 90);
            Canvas.SetTop(label_CPUVoltage_Min, 220);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Min);
            label_CPUVoltage_Middle.Width = 70;
            label_CPUVoltage_Middle.Height = 30;
            label_CPUVoltage_Middle.FontSize = 11;
            label_CPUVoltage_Middle.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Middle.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_Middle.Foreground = new SolidColorBrush(Color.FromArgb(255, 84, 84, 84));
            Canvas.SetLeft(label_CPUVoltage_Middle, 210);
            Canvas.SetTop(label_CPUVoltage_Middle, 50);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Middle);
            label_CPUVoltage_Max.Width = 70;
            label_CPUVoltage_Max.Height = 30;
            label_CPUVoltage_Max.FontSize = (MOTHERBOARD_VARIABLE.bSmallAuto == false) ? 14 : 13;
            label_CPUVoltage_Max.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Max.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_Max.Foreground = this.FindResource("Label_title_color") as SolidColorBrush;
            Canvas.SetLeft(label_CPUVoltage_Max, 320);
            Canvas.SetTop(label_CPUVoltage_Max, 220);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Max);
            label_ManualCPUVoltage.Width = 100;
            label_ManualCPUVoltage.Height = 50;
            label_ManualCPUVoltage.FontSize = (MOTHERBOARD_VARIABLE.bSmallAuto == false) ? 26 : 23;
            label_ManualCPUVoltage.FontWeight = FontWeights.Bold;
            label_ManualCPUVoltage.FontFamily = new FontFamily("Calibri");
            label_ManualCPUVoltage.VerticalContentAlignment = VerticalAlignment.Center;
            label_ManualCPUVoltage.HorizontalContentAlignment = HorizontalAlignment.Center;
            // This is the readout's starting text before the initialisation step below runs.
            label_ManualCPUVoltage.Content = "0.8000";
            label_ManualCPUVoltage.Foreground = this.FindResource("Label_title_color") as SolidColorBrush;
            Canvas.SetLeft(label_ManualCPUVoltage, 188);
            Canvas.SetTop(label_ManualCPUVoltage, 262);
            canvas_CPUVoltage_Manual.Children.Add(label_ManualCPUVoltage);
            //v
            Label label_Manual = new Label();
            label_Manual.Width = 50;
            label_Manual.Height = 30;
            label_Manual.FontWeight = FontWeights.Bold;
            label_Manual.FontFamily = new FontFamily("Calibri");
            label_Manual.FontSize = 14;
            label_Manual.VerticalContentAlignment = VerticalAlignment.Center;
            label_Manual.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_Manual.Content = "v";
            label_Manual.Foreground = new SolidColorBrush(Color.FromArgb(255, 160, 160, 160));
            Canvas.SetLeft(label_Manual, 280);
            Canvas.SetTop(label_Manual, 275);
            canvas_CPUVoltage_Manual.Children.Add(label_Manual);
            //keyin
            Image voltage_keyin = new Image();
            voltage_keyin.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "Common\\keyin.png"));
            RenderOptions.SetBitmapScalingMode(voltage_keyin, BitmapScalingMode.LowQuality);
            voltage_keyin.Width = 84;
            voltage_keyin.Height = 23;
            // The keyin image spans x 180 to 264; the text box placed below at x 212 with width 50
            // ends at 262, so it fits inside this image.
            Canvas.SetLeft(voltage_keyin, 180);
            Canvas.SetTop(voltage_keyin, 162);
            canvas_CPUVoltage_Manual.Children.Add(voltage_keyin);
            //tooltip
            Image_CPUVoltage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_CPUVoltage_Tip, 320);
            Canvas.SetTop(Image_CPUVoltage_Tip, 280);
            canvas_CPUVoltage_Manual.Children.Add(Image_CPUVoltage_Tip);

            //TEXTBOX
            textbox_CPUVoltage_keyin = new TextBox();
            textbox_CPUVoltage_keyin.TabIndex = 3;
            // The Tag string identifies this box to the shared focus, key and lost-focus handlers
            // it is wired to.
            textbox_CPUVoltage_keyin.GotFocus += TabControlGotFoucus;
            textbox_CPUVoltage_keyin.Tag = "CPUVoltage_keyin";
            textbox_CPUVoltage_keyin.Foreground = Brushes.White;
            textbox_CPUVoltage_keyin.Width = 50;
            textbox_CPUVoltage_keyin.Height = 21;
            textbox_CPUVoltage_keyin.CaretBrush = Brushes.White;
            textbox_CPUVoltage_keyin.BorderBrush = Brushes.Transparent;
            textbox_CPUVoltage_keyin.Background = Brushes.Transparent;
            textbox_CPUVoltage_keyin.KeyUp += textbox_Key_KeyUp;
            textbox_CPUVoltage_keyin.LostFocus += textbox_LostFocus;
            // The input method editor is turned off, so keystrokes reach the box directly, without
            // an IME composition step.
            InputMethod.SetIsInputMethodEnabled(textbox_CPUVoltage_keyin, false);
            Canvas.SetLeft(textbox_CPUVoltage_keyin, 212);
            Canvas.SetTop(textbox_CPUVoltage_keyin, 163);
            // A Z-index of 10 keeps the transparent text box above the keyin image it overlaps, so
            // it still receives clicks.
            Panel.SetZIndex(textbox_CPUVoltage_keyin, 10);
            canvas_CPUVoltage_Manual.Children.Add(textbox_CPUVoltage_keyin);

            // The dial is added last among the controls, so it draws above the frame and labels.
            Canvas.SetLeft(manualcircle_CPUVoltage, 144);
            Canvas.SetTop(manualcircle_CPUVoltage, 85);
            canvas_CPUVoltage_Manual.Children.Add(manualcircle_CPUVoltage);

            //初始化
            string aimName = "CPU Core voltage";
            // c stays -1 unless a matching item is found. i_range is filled by getVol through its
            // ref parameter.
            int c = -1;
            int i_range = 0;
            // Indices 6 through 26 inclusive (21 entries) are checked. The loop stops at the first
            // index whose name in column 0 exactly equals aimName, so later duplicates are
            // ignored.
            for (int i = 6; i <= 26; i++)
            {
                if (aimName == mb.SystemInfor(i, 0))
                {
                    c = i;
                    Class_LogMessage.WriteLog("CPUVol get item", false);
                    break;
                }
            }
            // Either a missing item or the global disable flag leaves the page visible but inert:
            // the dial and text box stop accepting input, and all four value labels get the same
            // dark grey (63, 63, 63).
            if (c == -1 || MOTHERBOARD_VARIABLE.bDisabledCPUVol)
            {
                manualcircle_CPUVoltage.IsEnabled = false;
                textbox_CPUVoltage_keyin.IsEnabled = false;
                label_ManualCPUVoltage.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
                label_CPUVoltage_Max.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
                label_CPUVoltage_Middle.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
                label_CPUVoltage_Min.Foreground = new SolidColorBrush(Color.FromArgb(255, 63, 63, 63));
            }
            else
            {
                // getVol returns the voltage for item c and writes its range into i_range, which
                // is then kept in CurrentSetting[19].
                float iii_get_csv = mb.getVol(c, ref i_range, true);
                Class_LogMessage.WriteLog("CPUVol get voltage value", false);
                // The reading is scaled by 100000 only for this comparison. The dial receives the
                // unscaled value. For example, 1.2 becomes 120000, which is not -1, so 1.2 is
                // passed to the dial unchanged.
                float iii = iii_get_csv * 100000;
                if (iii == -1) iii_get_csv = 0.0f;
                CurrentSetting[19] = i_range;
                // The float is widened to double for the dial. The second argument is passed as
                // true.
                manualcircle_CPUVoltage.SetValue(Convert.ToDouble(iii_get_csv), true);

            }

        }
    }
}
