/*
 * A tab-style button: a caption text block whose background image and text brush switch among
 * tag_default, tag_over and tag_down. SetPressed stores the selection in bPressed and redraws. The
 * four mouse handlers on the text block read that flag to choose the look for each event. A
 * selected tag returns to tag_down when the mouse leaves, and an unselected one returns to
 * tag_default. Image paths come from the "Image_Path" resource and the text colors from TagColor_*
 * resources.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// TagButton.OtherVersion.xaml 的互動邏輯
    /// </summary>
    public partial class TagButton : UserControl
    {
        /// <summary>
        /// Selection state. Only SetPressed writes it; the mouse handlers only read it.
        /// </summary>
        bool bPressed = false;
        public TagButton(string sCaption)
        {
            this.InitializeComponent();
            bPressed = false;
            this.textblock.Text = sCaption;
            this.textblock.TextAlignment = TextAlignment.Center;
            // A top padding of 10 pushes the centered caption down inside the tag image.
            this.textblock.Padding = new Thickness(0, 10, 0, 0);
            this.textblock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // Handlers go on the text block, not on the UserControl. Owners such as
            // TagButton_Combine subscribe to the control's own MouseLeftButtonUp separately.
            this.textblock.MouseLeftButtonUp += new MouseButtonEventHandler(textblock_MouseLeftButtonUp);
            this.textblock.MouseLeftButtonDown += new MouseButtonEventHandler(textblock_MouseLeftButtonDown);
            this.textblock.MouseEnter += new MouseEventHandler(textblock_MouseEnter);
            this.textblock.MouseLeave += new MouseEventHandler(textblock_MouseLeave);
            // Starts unselected with the default image; FindResource throws if "Image_Path" is
            // missing.
            this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_default.png")));
        }

        /// <summary>
        /// Replaces the text block's style. The Text, padding and alignment set locally in the
        /// constructor take precedence over any setters in that style.
        /// </summary>
        public void SetStyle(Style style)
        {
            this.textblock.Style = style;
        }

        /// <summary>
        /// On release the background follows the selection state: tag_down if selected, tag_default
        /// if not.
        /// </summary>
        private void textblock_MouseLeftButtonUp(object send, MouseButtonEventArgs e)
        {
            ImageSource image = null;

            if (bPressed)
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_down.png"));
                this.textblock.Background = new ImageBrush(image);
            }
            else {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_default.png"));
                this.textblock.Background = new ImageBrush(image);
            }
        }

        /// <summary>
        /// Both branches are the same, so a press always shows tag_down and the down color whatever
        /// the selection state.
        /// </summary>
        private void textblock_MouseLeftButtonDown(object send, MouseButtonEventArgs e)
        {
            ImageSource image = null;

            if (bPressed)
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_down.png"));
                this.textblock.Background = new ImageBrush(image);
            }
            else
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_down.png"));
                this.textblock.Background = new ImageBrush(image);
            }
        }

        /// <summary>
        /// Hover always shows tag_over. The text uses TagColor_default when selected and
        /// TagColor_over when not.
        /// </summary>
        private void textblock_MouseEnter(object send, MouseEventArgs e)
        {
            ImageSource image = null;

            if (bPressed)
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_default");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_over.png"));
                this.textblock.Background = new ImageBrush(image);
            }
            else
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_over");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_over.png"));
                this.textblock.Background = new ImageBrush(image);
            }
        }

        /// <summary>
        /// Restores the state's resting look: down image and color if selected, default image and
        /// color otherwise.
        /// </summary>
        private void textblock_MouseLeave(object send, MouseEventArgs e)
        {
            ImageSource image = null;

            if (bPressed)
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_down.png"));
                this.textblock.Background = new ImageBrush(image);
            }
            else
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_default");
                this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_default.png")));
            }
        }

        /// <summary>
        /// 設定是不是被選取了
        /// </summary>
        public void SetPressed(bool bRer)
        {
            ImageSource image = null;
            // Stored before redrawing so later mouse events see the new state. The redraw below
            // makes the change visible without waiting for mouse movement.
            bPressed = bRer;
            if (bRer)
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_down");
                image = new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_down.png"));
                this.textblock.Background = new ImageBrush(image);
            }
            else
            {
                this.textblock.Foreground = (Brush)this.FindResource("TagColor_default");
                this.textblock.Background = new ImageBrush(new BitmapImage(new Uri("Pack://application:,,," + (string)this.FindResource("Image_Path") + "MainPageBtn\\tag_default.png")));
            }
        }
    }
}
