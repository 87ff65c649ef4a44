/*
 * A WPF user control that draws a captioned button as a text block whose background image is
 * swapped by mouse events and by a pressed flag set from outside. The constructor fixes the
 * caption, size and font, colors the text by board type, wires four mouse handlers and shows the
 * default image. Each handler and SetBtn_Pressed rebuild a pack URI from
 * MOTHERBOARD_VARIABLE.Image_Path plus a file under MainPageBtn, so those images must exist at
 * that path. While the flag is true every mouse event keeps the down image; while false, enter
 * shows over, press shows down, and release or leave return to default.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Interaction logic for AdvancedBtn.OtherVersion.xaml
    /// </summary>
    public partial class AdvancedBtn : UserControl
    {
        /// <summary>
        /// Latched pressed state: only SetBtn_Pressed writes it, and the mouse handlers only read
        /// it to pick an image.
        /// </summary>
        private bool bPressed = false;

        public AdvancedBtn(string sCaption)
        {
            this.InitializeComponent();

            // The caption also becomes Tag and Name; WPF rejects a Name that is not a valid
            // identifier, so a caption with spaces or a leading digit throws here.
            this.Tag = sCaption;
            this.Name = sCaption;

            this.textblock.Text = sCaption;
            this.textblock.Width = 145;
            this.textblock.Height = 30;
            this.textblock.FontSize = 16;
            this.textblock.Padding = new Thickness(5);
            this.textblock.TextAlignment = TextAlignment.Center;
            this.textblock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this.textblock.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            // All three listed board types give white text; any other value leaves the foreground
            // as XAML or inheritance set it.
            switch (MOTHERBOARD_VARIABLE.mb_type)
            {
                case SPECIAL_MB_TYPE.Common:
                    this.textblock.Foreground = Brushes.White;
                    break;
                case SPECIAL_MB_TYPE.Gaming_MPower:
                    this.textblock.Foreground = Brushes.White;
                    break;
                case SPECIAL_MB_TYPE.Gaming_Series:
                    this.textblock.Foreground = Brushes.White;
                    break;
            }

            // Handlers hang on the text block rather than the control, so only its 145 by 30 area
            // reacts to the mouse.
            this.textblock.MouseLeftButtonUp += new MouseButtonEventHandler(textblock_MouseLeftButtonUp);
            this.textblock.MouseLeftButtonDown += new MouseButtonEventHandler(textblock_MouseLeftButtonDown);
            this.textblock.MouseEnter += new System.Windows.Input.MouseEventHandler(textblock_MouseEnter);
            this.textblock.MouseLeave += new System.Windows.Input.MouseEventHandler(textblock_MouseLeave);
            this.textblock.Background = new ImageBrush(new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_default.png")));
        }

        /// <summary>
        /// Releasing the button never sets bPressed, so a click alone does not latch the down look;
        /// the owner must call SetBtn_Pressed for that.
        /// </summary>
        private void textblock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.ImageSource bas = null;

            if (bPressed == true)
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
            else
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_default.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
        }
        /// <summary>
        /// Both branches load the down image, so pressing shows it whatever the flag holds.
        /// </summary>
        private void textblock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Media.ImageSource bas = null;

            if (bPressed == true)
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
            else
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
        }

        /// <summary>
        /// Hover shows the over image only when not latched, so a latched button keeps its down
        /// look.
        /// </summary>
        private void textblock_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Media.ImageSource bas = null;

            if (bPressed == true)
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
            else
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_over.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
        }

        /// <summary>
        /// Leaving restores default unless latched; this also undoes a down image left by pressing
        /// and dragging out.
        /// </summary>
        private void textblock_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Media.ImageSource bas = null;
            if (bPressed == true)
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
            else
            {
                bas = new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_default.png"));
                this.textblock.Background = new ImageBrush(bas);
            }
        }

        /// <summary>
        /// Stores the flag and redraws at once, so the look matches the new state without waiting
        /// for a mouse event.
        /// </summary>
        public void SetBtn_Pressed(bool _bPressed)
        {
            bPressed = _bPressed;
            
            if (bPressed == true)
            {
                this.textblock.Background = new ImageBrush(new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_down.png")));
            }
            else
                this.textblock.Background = new ImageBrush(new BitmapImage(new System.Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"MainPageBtn\AdvancedBtn_default.png")));
        }
    }
}
