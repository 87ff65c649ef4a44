/*
 * Displays one CPU core row of a frequency view. The constructor loads the bar, ball and tick
 * images and sets fonts and colours from resources. It then hides the tick box when the board
 * reports a particular vendor, returns empty text for index 4, or the non-turbo flag is set. A
 * click on the tick image toggles bCPUCore_Pressed and swaps the image between down and default;
 * SetPressed sets the same flag and image from code.
 */
using CommandCenter.MB;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// CPU_Core.xaml 的互動邏輯
    /// </summary>
    public partial class CPU_Core : UserControl
    {
        private Mainboard mb = null;

        /// <summary>
        /// Public and writable directly; writing it that way skips the image swap that SetPressed
        /// and the click handler perform.
        /// </summary>
        public bool bCPUCore_Pressed;

        public CPU_Core(Mainboard _mb)
        {
            InitializeComponent();
            mb = _mb;

            #region "Set Background"

            // Each image path is the Image_Path resource plus a sub-path, loaded as a pack URI
            // from the application's resources.
            imgBackground.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar.png"));
            RenderOptions.SetBitmapScalingMode(imgBackground, BitmapScalingMode.LowQuality);

            //Core
            rectCoreBar.Fill = new SolidColorBrush((Color)this.FindResource("CPUFreq_Bar_color"));
            rectCoreBar.Width = 40;
            rectCoreBar.Height = 20;
            rectCoreBar.Opacity = .5;
            imgCoreBall.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_floating ball.png"));
            imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_tick_default.png"));
            RenderOptions.SetBitmapScalingMode(imgChk, BitmapScalingMode.LowQuality);
            // Only the tick image is wired for clicks here; the rest of the row does not toggle
            // the pressed state.
            imgChk.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            coreNum.FontSize = 13;
            coreMhz.FontSize = 14;
            coreFreq.FontSize = 14;
            coreRatio.FontSize = 13;
            coreNum.Foreground = Brushes.White;
            coreMhz.Foreground = (SolidColorBrush)base.FindResource("Label_title_color");
            coreFreq.Foreground = Brushes.Gray;
            coreRatio.Foreground = (SolidColorBrush)base.FindResource("Title_brush");
            #endregion
            //For AMD or cannot get it from motherboard
            if (mb.SystemInfor(100, 0) == "AMD" || mb.SystemInfor(4, 0) == "" || MOTHERBOARD_VARIABLE.bNon_Trubo_CPU)
            {
                // Any one of the three conditions applies this layout: the ratio text is centred
                // and enlarged, and the tick is collapsed so it cannot be clicked, leaving
                // SetPressed or the public field as the only ways to change the pressed flag.
                coreRatio.FontSize = 14;
                coreRatio.TextAlignment = TextAlignment.Center;
                imgChk.Visibility = Visibility.Collapsed;
            }
        }
        public bool GetPress_status()
        {
            return bCPUCore_Pressed;
        }
        public void SetPressed(bool bPress)
        {
            bCPUCore_Pressed = bPress;
            // Unlike the click handler, this sets rather than toggles, so calling it twice with
            // the same value leaves the state unchanged.
            if (bCPUCore_Pressed)
                imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_tick_down.png"));
            else
                imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_tick_default.png"));
        }

        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles first, then reloads the tick image to match the new state.
            bCPUCore_Pressed = !bCPUCore_Pressed;
            if (bCPUCore_Pressed)
                imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_tick_down.png"));
            else
                imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)base.FindResource("Image_Path") + "CPU Frequency\\bar_tick_default.png"));
        }

        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
        }
    }
}
