/*
 * Shows a caption on a text block whose background image follows the mouse and an on/off flag.
 * Each mouse handler and SetDisable build a pack URI from MOTHERBOARD_VARIABLE.Image_Path plus a
 * fixed file name, then paint that image as the text block's background. Hover, press and release
 * each pick their own image. While the flag is set, every path shows the disable image instead.
 * The flag changes only the image: the handlers never mark events handled, so clicks still bubble
 * to a parent, which must check GetDisableStatus itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Interaction logic for ApplyBtn_MainWindow.xaml
    /// </summary>
    public partial class ApplyBtn_MainWindow : UserControl
    {
        /// <summary>
        /// When true, every handler and SetDisable paint the disable image in place of the hover,
        /// press or default image. GetDisableStatus reads it.
        /// </summary>
        private bool bDisable;

        public ApplyBtn_MainWindow(string sCaption)
        {
            InitializeComponent();

            bDisable = false;

            // Tag carries the caption so that a parent handling events from several instances can
            // tell which one raised them.
            this.Tag = sCaption;
            textblock.Text = sCaption;

            // Default size is 88 by 20. SetWidth and SetHeight can override it later.
            textblock.Width = 88;
            textblock.Height = 20;
            textblock.TextAlignment = TextAlignment.Center;
            textblock.VerticalAlignment = VerticalAlignment.Bottom;
            // FindResource throws if the key is not found, and the "as" cast gives null if the
            // resource is not a Style.
            textblock.Style = App.Current.FindResource("TextBlock_DASL_Title") as Style;

            textblock.MouseLeftButtonUp += new MouseButtonEventHandler(textblock_MouseLeftButtonUp);
            textblock.MouseLeftButtonDown += new MouseButtonEventHandler(textblock_MouseLeftButtonDown);
            textblock.MouseEnter += new MouseEventHandler(textblock_MouseEnter);
            textblock.MouseLeave += new MouseEventHandler(textblock_MouseLeave);

            // This both clears the flag and paints the default image. Without it the background
            // stays empty until the first mouse event.
            SetDisable(false);

        }

        /// <summary>
        /// On release the image goes back to default, not hover, even though the pointer is still
        /// over the control.
        /// </summary>
        private void textblock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ImageSource imgSource = null;

            if (bDisable)
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_disable.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
            else
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_default.png"));
                textblock.Background = new ImageBrush(imgSource);
            }


        }

        /// <summary>
        /// While enabled, a press shows the down image until release or leave replaces it.
        /// </summary>
        private void textblock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ImageSource imgSource = null;

            if (bDisable)
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_disable.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
            else
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_down.png"));
                textblock.Background = new ImageBrush(imgSource);
            }



        }

        /***************** textblock_MouseEnter, Mouse Hover Action **********/
        #region    optimize touch button
        private void textblock_MouseEnter(object sender, MouseEventArgs e)
        {
            // While enabled, hovering shows the over image.
            ImageSource imgSource = null;

            if (bDisable)
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_disable.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
            else
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_over.png"));
                textblock.Background = new ImageBrush(imgSource);
            }

        }

        /// <summary>
        /// Leaving restores the default image, which also clears a press image if the button is
        /// released outside the control.
        /// </summary>
        private void textblock_MouseLeave(object sender, MouseEventArgs e)
        {
            ImageSource imgSource = null;

            if (bDisable)
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_disable.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
            else
            {
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_default.png"));
                textblock.Background = new ImageBrush(imgSource);
            }

        }

        #endregion optimize touch button

        /// <summary>
        /// Writes only the shared global, setting it to the same prefix these image file names use.
        /// This control's own background is left unchanged.
        /// </summary>
        public void SetMainWindow_ApplyStyle()
        {
            MOTHERBOARD_VARIABLE.ApplyButton = "apply-save-load";
        }

        public void SetWidth(int iValue)
        {
            textblock.Width = iValue;
        }

        public void SetHeight(int iValue)
        {
            textblock.Height = iValue;
        }

        /// <summary>
        /// Parents read this before acting on a click, because disabling does not stop mouse
        /// events.
        /// </summary>
        public bool GetDisableStatus
        {
            get
            {
                return bDisable;
            }
        }

        /***************** SetForeground  ****************/
        public void SetForeground(System.Windows.Media.Brush brush)
        {
            textblock.Foreground = brush;
        }

        /***************** SetDisable  ****************/
        public void SetDisable(bool bRer)
        {
            // The flag is stored before the image is painted. The new state is visible at once and
            // is also used by the next mouse event.
            bDisable = bRer;

            if (bRer)
            {
                ImageSource imgSource = null;


                imgSource = null;
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_disable.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
            else
            {
                ImageSource imgSource = null;
                imgSource = null;
                imgSource = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "MainPageBtn\\apply-save-load_default.png"));
                textblock.Background = new ImageBrush(imgSource);
            }
        }

        /***************** SetStyle  ****************/
        public void SetStyle(Style style)
        {
            // Replaces the style set in the constructor. Width and Height already set on the text
            // block are local values, so they still win over any style setters.
            textblock.Style = style;
        }
    }
}
