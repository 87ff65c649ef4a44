/*
 * A left- or right-pointing arrow control whose colors the owner changes by calling the enter,
 * down and leave methods, since no mouse events are wired here. The constructor makes one of two
 * arrow paths visible. Each state method gives the border and both paths new fills and a
 * zero-radius box blur.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Arrow.OtherVersion.xaml 的互動邏輯
    /// </summary>
    public partial class Arrow : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// True selects path p1, false selects p2.
        /// </summary>
        bool bLeft = false;
        public Arrow(bool _bLeft)
        {
            this.InitializeComponent();
            bLeft = _bLeft;
            // Only one path is visible; Hidden keeps the other's layout space.
            p1.Visibility = bLeft ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            p2.Visibility = bLeft ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
            // A Transparent brush, unlike no background, lets the control's empty areas receive
            // mouse hits.
            this.Background = Brushes.Transparent;
        }

        public void ArrowMouseEnter()
        {
            // A radius of 0 blurs nothing. It replaces whatever effect the paths carried before.
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;
            blur.KernelType = KernelType.Box;
            // Hover colors: mid-gray border 142 and arrow 104. Both paths are filled, so the
            // hidden one matches if it is shown later.
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 142, 142, 142));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 104, 104, 104));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 104, 104, 104));
            p2.Effect = blur;
        }

        public void ArrowMouseDown()
        {
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;
            blur.KernelType = KernelType.Box;
            // Pressed colors swap the shades: light border 229 and near-black arrow 39.
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 229, 229, 229));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 39, 39, 39));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 39, 39, 39));
            p2.Effect = blur;
        }

        public void ArrowMouseLeave()
        {
            BlurEffect blur = new BlurEffect();
            blur.Radius = 0;
            blur.KernelType = KernelType.Box;
            // Leave colors: near-black border 10 and dark-gray arrow 60.
            border.Fill = new SolidColorBrush(Color.FromArgb(255, 10, 10, 10));
            p1.Effect = blur;
            p1.Fill = new SolidColorBrush(Color.FromArgb(255, 60, 60, 60));
            p2.Fill = new SolidColorBrush(Color.FromArgb(255, 60, 60, 60));
            p2.Effect = blur;
        }
    }
}
