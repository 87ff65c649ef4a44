/*
 * Builds a fixed-size caption button from a TextBlock whose background is an image brush,
 * switching between default, hover and down images as the mouse moves and clicks. bPressed is a
 * latched state that only SetBtn_Pressed changes. While it is true, every mouse handler keeps the
 * down image; while it is false, the images follow the pointer. Clicks alone never latch the
 * button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// AdvancedBtn.xaml 的互動邏輯
    /// </summary>
    public partial class AdvancedBtn : UserControl
    {
        // 按鈕是否為按下的狀態
        private bool bPressed;
        
        /// <summary>
        /// The caption is the visible text and is also used as both Tag and Name, so it has to be
        /// acceptable as a WPF element name. The TextBlock gets a 145 by 30 size, centred Calibri
        /// text and 5-unit padding on every side, and then its four mouse handlers are attached.
        /// </summary>
        public AdvancedBtn(String sCaption)
        {
            InitializeComponent();
            
            this.Tag = sCaption;
            this.Name = sCaption;
            
            textblock.Text = sCaption;
            textblock.Width = 145;
            textblock.Height = 30;
            textblock.FontSize = 16;
            textblock.Padding = (new Thickness() { Left = 5, Top = 5, Right = 5, Bottom = 5
            });
            textblock.TextAlignment = TextAlignment.Center;
            textblock.VerticalAlignment = VerticalAlignment.Center;
            textblock.FontFamily = new FontFamily("Calibri");

            // 事件 - 滑鼠點下並放開
            textblock.MouseLeftButtonUp += new MouseButtonEventHandler(textblock_MouseLeftButtonUp);
            // 事件 - 滑鼠點下
            textblock.MouseLeftButtonDown += new MouseButtonEventHandler(textblock_MouseLeftButtonDown);
            // 事件 - 滑鼠移進
            textblock.MouseEnter += new MouseEventHandler(textblock_MouseEnter);
            // 事件 - 滑鼠移離
            textblock.MouseLeave += new MouseEventHandler(textblock_MouseLeave);

            // Every image lookup goes through FindResource for Image_Path, which throws if that
            // resource cannot be found.
            textblock.Background = new ImageBrush((new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_default.png"))));
            textblock.Foreground = Brushes.White;
        }

        /// <summary>
        /// 事件 - 滑鼠點下
        /// </summary>
        private void textblock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Both branches show the down image, so pressing looks the same whether or not the
            // button is latched.
            ImageSource img = null;
            if (bPressed)
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png"));
                textblock.Background = new ImageBrush(img);
            }
            else
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png"));
                textblock.Background = new ImageBrush(img);
            }
        }
        /// <summary>
        /// 事件 - 滑鼠移進
        /// </summary>
        private void textblock_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover image appears only when the button is not latched.
            ImageSource img = null;
            if (bPressed)
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png"));
                textblock.Background = new ImageBrush(img);
            }
            else
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_over.png"));
                textblock.Background = new ImageBrush(img);
            }
        }
        /// <summary>
        /// 事件 - 滑鼠移離
        /// </summary>
        private void textblock_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving returns to the default image unless the button is latched.
            ImageSource img = null;
            if (bPressed)
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png"));
                textblock.Background = new ImageBrush(img);
            }
            else
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_default.png"));
                textblock.Background = new ImageBrush(img);
            }
        }

        /// <summary>
        /// 事件 - 滑鼠點下並放開
        /// </summary>
        private void textblock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // On release, an unlatched button goes back to the default image rather than the hover
            // image, even though the pointer is still over it; the click does not change bPressed.
            ImageSource img = null;
            if (bPressed)
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png"));
                textblock.Background = new ImageBrush(img);
            }
            else
            {
                img = new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_default.png"));
                textblock.Background = new ImageBrush(img);
            }
        }

        /// <summary>
        /// 設定按鈕是否下陷狀態
        /// </summary>
        public void SetBtn_Pressed(bool _bPressed)
        {
            // Stores the latch first so later mouse events use it, then repaints at once instead
            // of waiting for the next mouse event. For example, SetBtn_Pressed(true) shows the
            // down image, and a following MouseLeave keeps it.
            this.bPressed = _bPressed;
            if (bPressed)
            {
                textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_down.png")));
            }
            else
                textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + (this.FindResource("Image_Path") as String) + @"MainPageBtn\AdvancedBtn_default.png")));
        }
    }
}
