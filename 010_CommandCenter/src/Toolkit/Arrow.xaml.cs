/*
 * An arrow control that shows one of two paths depending on direction. Its owner calls the enter,
 * down and leave methods to recolor its border and arrow. Each call sets new fills on the border
 * and on both paths, plus a zero-radius box blur, so any of the three states can follow any other.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Arrow.xaml 的互動邏輯
    /// </summary>
    public partial class Arrow : UserControl
    {
        /// <summary>
        /// Direction flag from the constructor; true shows p1 and hides p2.
        /// </summary>
        Boolean bLeft = false;
        public Arrow(Boolean _bLeft)
        {
          
            InitializeComponent();
            bLeft = _bLeft;
            // Hidden rather than Collapsed keeps the unused path's layout space, so both
            // directions take the same size.
            if (bLeft == true)
            {
                this.p1.Visibility = System.Windows.Visibility.Visible;
                this.p2.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                this.p1.Visibility = System.Windows.Visibility.Hidden;
                this.p2.Visibility = System.Windows.Visibility.Visible;
            }
            // A Transparent background is hit-testable where a missing one is not, so clicks
            // anywhere in the control reach it.
            this.Background = Brushes.Transparent;
        }

        public void ArrowMouseEnter()
        {
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;//模糊半徑  
            blur.KernelType = KernelType.Box;
            // Hover state: border 0x8E (142 gray) and arrow 0x68 (104 gray). Both paths are filled
            // whichever is visible.
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 0x8E, 0x8E, 0x8E));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x68, 0x68, 0x68));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 0x68, 0x68, 0x68));
            p2.Effect = blur;
        }

        public void ArrowMouseDown()
        {
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;//模糊半徑  
            blur.KernelType = KernelType.Box;
            // Pressed state: light border 0xE5 (229) with dark arrow 0x27 (39).
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 0xE5, 0xE5, 0xE5));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x27, 0x27, 0x27));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 0x27, 0x27, 0x27));
            p2.Effect = blur;
        }

        public void ArrowMouseLeave()
        {
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;//模糊半徑  
            blur.KernelType = KernelType.Box;
            // Leave state: border 0x0A (10) and arrow 0x3C (60).
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 0x0A, 0x0A, 0x0A));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 0x3C, 0x3C, 0x3C));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 0x3C, 0x3C, 0x3C));
            p2.Effect = blur;
        }

    }
}
