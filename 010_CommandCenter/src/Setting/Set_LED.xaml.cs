/*
 * Shows an LED settings window over a background image that can be dragged to move the window,
 * with a close button whose picture follows the mouse. The constructor takes a mainboard object,
 * counts how many of eight LED name entries it reports as non-empty, and places three LedLight
 * controls on the canvas. The close button's four mouse handlers all pass through SetUIBtnStatus,
 * which picks the packaged image for the button's current state. Releasing the mouse on the close
 * button closes the window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Windows.Threading;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_LED.xaml
    /// </summary>
    public partial class Set_LED : Window
    {
        /// <summary>
        /// Mainboard handle passed to the constructor and read through SystemInfor to get the LED
        /// names.
        /// </summary>
        private MB.Mainboard sMB = null;
        private int iTextYStart = 192;
        private int iTextX = 749;
        private int iTextYSpace = 40;
        private int iButtonX = 863;
        private int iButtonYStart = 186;
        private int iButtonYSpace = 40;
        /// <summary>
        /// Number of LED slots, out of eight, whose name string from the mainboard is non-empty; it
        /// is counted in the constructor.
        /// </summary>
        private int iCountItem = 0;
        private Label label1 = null;
        private Label label2 = null;
        private Label label3 = null;
        private Label label4 = null;
        private Label label5 = null;
        private Label label6 = null;
        private Label label7 = null;
        private Label label8 = null;

        private Image image1 = null;
        private Image image2 = null;
        private Image image3 = null;
        private Image image4 = null;
        private Image image5 = null;
        private Image image6 = null;
        private Image image7 = null;
        private Image image8 = null;

        /// <summary>
        /// constructor
        /// </summary>
        public Set_LED(MB.Mainboard _MB)
        {
            InitializeComponent();

            sMB = _MB;

            // Gives the window its own WPF name scope so that elements can be registered and
            // looked up by name within it.
            NameScope.SetNameScope(this, new NameScope()); 

            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,,/Image\\Setting\\LED\\led_bg.png"));
            // Pressing the left button anywhere on the background starts a window drag through
            // main_MouseLeftButtonDown.
            Image_bg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);

            Image_close.Source = new BitmapImage(new Uri("Pack://application:,,,/Image\\Information\\close_default.png"));
            // The mouse handlers compare this Tag against "Close" to recognize the image as the
            // close button.
            Image_close.Tag = "Close";
            Image_close.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_close.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_close.MouseEnter += new System.Windows.Input.MouseEventHandler(UIBtn_MouseEnter);
            Image_close.MouseLeave += new System.Windows.Input.MouseEventHandler(UIBtn_MouseLeave);

            // A slot counts only when its name is not the empty string; the second argument is 0
            // for all eight queries.
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_1_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_2_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_3_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_4_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_5_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_6_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_7_NAME, 0) != "")
                iCountItem++;
            if (sMB.SystemInfor((int)MB.Mainboard.SYSTEM_INFO.LED_8_NAME, 0) != "")
                iCountItem++;

            // Three LedLight controls sit in a row 10 units apart, at x 250, 260 and 270 and y
            // 250; the first keeps its default color, and the other two get SetColor 1 and 2.
            Toolkit.LedLight ll = new Toolkit.LedLight();
            System.Windows.Controls.Canvas.SetLeft(ll, 250);
            System.Windows.Controls.Canvas.SetTop(ll, 250);
            canvas_led.Children.Add(ll);

            Toolkit.LedLight ll2 = new Toolkit.LedLight();
            System.Windows.Controls.Canvas.SetLeft(ll2, 260);
            System.Windows.Controls.Canvas.SetTop(ll2, 250);
            canvas_led.Children.Add(ll2);

            Toolkit.LedLight ll3 = new Toolkit.LedLight();
            System.Windows.Controls.Canvas.SetLeft(ll3, 270);
            System.Windows.Controls.Canvas.SetTop(ll3, 250);
            canvas_led.Children.Add(ll3);
            ll2.SetColor(1);
            ll3.SetColor(2);
        }

        #region 按鈕相關函數

        /// <summary>
        /// 滑鼠放開按鈕
        /// </summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image imgReceiver = sender as Image;
            Label labelReceiver = sender as Label;

            // A Label sender does nothing; any other sender is treated as an Image and checked for
            // the close Tag.
            if (labelReceiver != null)
            {

            }

            else if (imgReceiver.Tag as string == "Close")
            {
                // Restores the default picture before the window closes.
                SetUIBtnStatus(sender, 0, 0);
                this.Close();
            }
        }

        /// <summary>
        /// 滑鼠按下按鈕
        /// </summary>
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image imgReceiver = sender as Image;
            Label labelReceiver = sender as Label;

            if (labelReceiver != null)
            {

            }

            else if (imgReceiver.Tag as string == "Close")
            {
                // Status 2 shows the pressed picture while the button is held down.
                SetUIBtnStatus(sender, 0, 2);
            }
        }

        /// <summary>
        /// 滑鼠移到按鈕
        /// </summary>
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            Image imgReceiver = sender as Image;
            Label labelReceiver = sender as Label;

            if (labelReceiver != null)
            {

            }

            else if (imgReceiver.Tag as string == "Close")
            {
                // Status 1 swaps in the hover picture.
                SetUIBtnStatus(sender, 0, 1);
            }
        }

        /// <summary>
        /// 滑鼠離開按鈕
        /// </summary>
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            Image imgReceiver = sender as Image;
            Label labelReceiver = sender as Label;

            if (labelReceiver != null)
            {

            }

            else if (imgReceiver.Tag as string == "Close")
            {
                // Leaving the button resets it to the default picture, which undoes the hover or
                // pressed look.
                SetUIBtnStatus(sender, 0, 0);
            }
        }

        /// <summary>
        /// Builds a packaged resource path from the button kind and the state, then assigns it to
        /// the sender Image; for example, iButton 0 with iStatus 1 gives
        /// Image\Information\close_over.png.
        /// </summary>
        private void SetUIBtnStatus(object sender, int iButton, int iStatus)
        {
            string UIBtn = "";
            string sPicSize = "";
            string sPicFolder = "Information";
            string sPicExten = ".png";

            Image imgReceiver = sender as Image;

            #region 按鈕種類

            switch (iButton)
            {
                case 0:
                    UIBtn = "close";
                    break;
                // Kind 1 only switches the folder to MainPageBtn and the extension to .jpg; the
                // button-name part of the path stays empty.
                case 1:
                    sPicFolder = "MainPageBtn";
                    sPicExten = ".jpg";
                    break;
                default:
                    break;
            }

            #endregion

            #region 設定按鈕型態
            // States 0 to 3 map to the file-name suffixes default, over, down and disable; any
            // other value leaves the suffix empty.
            switch (iStatus)
            {
                case 0:
                    sPicSize = "default";
                    imgReceiver.IsEnabled = true;
                    break;
                case 1:
                    sPicSize = "over";
                    imgReceiver.IsEnabled = true;
                    break;
                case 2:
                    sPicSize = "down";
                    imgReceiver.IsEnabled = true;
                    break;
                case 3:
                    sPicSize = "disable";
                    imgReceiver.IsEnabled = true;
                    break;
                default:
                    break;
            }
            ImageSource sourceTa = new BitmapImage(new Uri("Pack://application:,,,/Image\\" + sPicFolder + "\\" + UIBtn + "_" + sPicSize + sPicExten));
            imgReceiver.Source = sourceTa;
            #endregion
        }

        #endregion

        /// <summary>
        /// 視窗移動
        /// </summary>
        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Runs the base left-button handling first; DragMove needs the left button to be down,
            // and that holds here because this handler runs on a left-button press.
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
