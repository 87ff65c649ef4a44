/*
 * A 22-by-22 help icon: the Image named tip switches between tip_default and tip_over as the mouse
 * enters and leaves the control, and SetToolTip sets its hover text.
 */
#pragma warning disable 1591

namespace CommandCenter.Toolkit
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Imaging;
    
    /// <summary>
    /// ToolTip_Icon.xaml 的互動邏輯
    /// </summary>
    public partial class ToolTip_Icon : UserControl
    {
        public ToolTip_Icon()
        {
            this.InitializeComponent();
            tip.Width = 22;
            tip.Height = 22;
            this.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            this.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
        }

        /// <summary>
        /// Sets the idle image. Until this method or a first MouseLeave runs, this code gives tip
        /// no image.
        /// </summary>
        public void SetMotherboard()
        {
            tip.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)FindResource("Image_Path") + "Common\\tip_default.png"));
        }

        public void SetToolTip(string str)
        {
            tip.ToolTip = str;
        }

        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            // The image root is read from the Image_Path resource again on every event instead of
            // being stored.
            tip.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)FindResource("Image_Path") + "Common\\tip_default.png"));
        }

        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            tip.Source = new BitmapImage(new Uri("Pack://application:,,," + (string)FindResource("Image_Path") + "Common\\tip_over.png"));
        }
    }

}

#pragma warning restore 1591
