using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CommandCenter.MB;

namespace CommandCenter.Toolkit
{
    public partial class CPU_Core : UserControl
    {
        Mainboard mb;

        public bool bCPUCore_Pressed = false;

        /// <summary>
        /// Builds every visual in code. Fonts set here override any values given in the XAML.
        /// </summary>
        public CPU_Core(Mainboard _mb)
        {
            InitializeComponent();
            
            this.mb = _mb;

            // Pack URIs resolve against the application's own resources, so Image_Path must name a
            // resource folder, and the file names here must match the resources exactly.
            this.imgBackground.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar.png"));
            RenderOptions.SetBitmapScalingMode(imgBackground, BitmapScalingMode.LowQuality);

            // Half opacity lets the background bar image show through the fill.
            this.rectCoreBar.Fill = new SolidColorBrush(MOTHERBOARD_VARIABLE.CPUFreq_Bar);            
            this.rectCoreBar.Width = 40;
            this.rectCoreBar.Height = 20;
            this.rectCoreBar.Opacity = 0.5;

            this.imgCoreBall.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_floating ball.png"));

            this.imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_tick_default.png"));
            RenderOptions.SetBitmapScalingMode(imgChk, BitmapScalingMode.LowQuality);
            this.imgChk.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
           
            this.coreNum.FontSize = 13.0;
            this.coreMhz.FontSize = 14.0;
            this.coreFreq.FontSize = 14.0;
            this.coreRatio.FontSize = 13.0;

            this.coreNum.Foreground = Brushes.White;
            this.coreMhz.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            this.coreFreq.Foreground = Brushes.Gray;
            this.coreRatio.Foreground = MOTHERBOARD_VARIABLE.Title_brush;
           
            // AMD, a blank CPUID revision or a non-turbo CPU hides the tick box, so it can't be
            // toggled, and centres the ratio in a slightly larger font in the space it leaves.
            if (mb.SystemInfor((uint)SIType.SI_CpuFamily) == "AMD" || mb.SystemInfor((uint)SIType.SI_CPUIDRevision) == "" || MOTHERBOARD_VARIABLE.bNon_Trubo_CPU)
            {
                this.coreRatio.FontSize = 14.0;
                this.coreRatio.TextAlignment = TextAlignment.Center;
                this.imgChk.Visibility = Visibility.Hidden;
            }
        }

        public bool GetPress_status()
        {
            return bCPUCore_Pressed;
        }

        /// <summary>
        /// Sets the state directly instead of toggling, so a caller can force a known state. It
        /// reloads the matching tick image without raising any event.
        /// </summary>
        public void SetPressed(bool bPress)
        {
            this.bCPUCore_Pressed = bPress;
            if(bCPUCore_Pressed)
                this.imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_tick_down.png"));            
            else            
                this.imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_tick_default.png"));
        }

        /// <summary>
        /// Handles a left-button release on the tick image. Each click flips the pressed flag and
        /// swaps the image to match, so the image always shows the current state.
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.bCPUCore_Pressed = !this.bCPUCore_Pressed;
            if (bCPUCore_Pressed)
                this.imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_tick_down.png"));
            else
                this.imgChk.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"CPU Frequency\bar_tick_default.png"));           

        }


        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
             
        }

        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            
        }
    }
}
