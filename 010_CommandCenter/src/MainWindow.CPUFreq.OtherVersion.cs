/*
 * Builds the CPU frequency page by sizing canvas_CPUFrequency, attaching its mouse handlers and
 * adding children at fixed absolute coordinates: a title, a background image, the ratio and base
 * clock rows (label, tip image, keyin backdrop and scrollnumber input), and, only when CoreNo
 * exceeds 4, a ShowAll button made of an image with a label over it. Several children are fields
 * such as Image_CPUFrequery_bg and scrollnumber_Ratio, not locals created here. The method is
 * meant to run once per window: a second call would add elements that already have a parent, which
 * WPF rejects with an exception, and would attach every handler twice.
 */
using CommandCenter.Toolkit;
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;


namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Coordinates fall into two rows: the ratio row sits near y 330 and the base clock row
        /// near y 360, both in the lower part of the background image.
        /// </summary>
        private void BuildPage_CPUFreq()
        {

            // The 468 by 398 canvas holds the 465 by 349 background placed at top 48, whose bottom
            // edge lands at 48 + 349 = 397, just inside the canvas height.
            canvas_CPUFrequency.Width = 468;
            canvas_CPUFrequency.Height = 398;
            // The canvas handlers are subscribed here with +=, so each call to this method adds
            // another subscription.
            canvas_CPUFrequency.MouseMove += new System.Windows.Input.MouseEventHandler(canvas_MouseMove);
            canvas_CPUFrequency.MouseEnter += new System.Windows.Input.MouseEventHandler(canvas_MouseEnter);
            canvas_CPUFrequency.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(Canvas_MouseUp);
            canvas_CPUFrequency.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(Canvas_MouseDown);
            canvas_CPUFrequency.MouseLeave += new System.Windows.Input.MouseEventHandler(Canvas_MouseLeave);
            canvas_CPUFrequency.MouseWheel += new System.Windows.Input.MouseWheelEventHandler(Canvas_MouseWheel);
            //-----------------------------Title---------------------
            System.Windows.Controls.Label label_CPUFrequency_Title = new System.Windows.Controls.Label();
            // The style comes from application resources, while the brush and text come from this
            // window's resources; FindResource throws if a key is missing, and the as cast yields
            // null if the resource has a different type.
            label_CPUFrequency_Title.Style = System.Windows.Application.Current.FindResource("Label_Mainpage_Title") as System.Windows.Style;
            label_CPUFrequency_Title.Foreground = this.FindResource("Color_Title") as System.Windows.Media.SolidColorBrush;
            label_CPUFrequency_Title.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_CPUFrequency_Title.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            label_CPUFrequency_Title.Content = this.FindResource("m_CPUFreq") as string;
            System.Windows.Controls.Canvas.SetLeft(label_CPUFrequency_Title, 0);
            System.Windows.Controls.Canvas.SetTop(label_CPUFrequency_Title, 0);
            canvas_CPUFrequency.Children.Add(label_CPUFrequency_Title);
            //------------------------bg_S-------------
            Image_CPUFrequery_bg.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "CPU Frequency\\bg_s.png"));
            // LowQuality scaling is used when WPF stretches the background to 465 by 349.
            RenderOptions.SetBitmapScalingMode(Image_CPUFrequery_bg, BitmapScalingMode.LowQuality);
            Image_CPUFrequery_bg.Width = 465;
            Image_CPUFrequery_bg.Height = 349;
            System.Windows.Controls.Canvas.SetLeft(Image_CPUFrequery_bg, 0);
            System.Windows.Controls.Canvas.SetTop(Image_CPUFrequery_bg, 48);
            canvas_CPUFrequency.Children.Add(Image_CPUFrequery_bg);
            //--------------------Ratio------------
            System.Windows.Controls.Label label_CPUFrequency_Ratio = new System.Windows.Controls.Label();
            label_CPUFrequency_Ratio.Width = 80;
            label_CPUFrequency_Ratio.Height = 30;
            label_CPUFrequency_Ratio.FontSize = 12;
            label_CPUFrequency_Ratio.FontWeight = FontWeights.Bold;
            label_CPUFrequency_Ratio.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            label_CPUFrequency_Ratio.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_CPUFrequency_Ratio.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            // The ratio label is 80 wide, so its tip image at x 52 and its input at x 77 sit
            // inside or just past the label's span.
            label_CPUFrequency_Ratio.Content = this.FindResource("m_ratio2") as string;
            label_CPUFrequency_Ratio.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
            System.Windows.Controls.Canvas.SetLeft(label_CPUFrequency_Ratio, 4);
            System.Windows.Controls.Canvas.SetTop(label_CPUFrequency_Ratio, 330);
            canvas_CPUFrequency.Children.Add(label_CPUFrequency_Ratio);
            //-------------- Base CLK---------------
            System.Windows.Controls.Label label_CPUFrequency_BaseCLK = new System.Windows.Controls.Label();
            label_CPUFrequency_BaseCLK.Width = 120;
            label_CPUFrequency_BaseCLK.Height = 30;
            // The base clock text is drawn at size 10 when bSmallBCLK is set and at 12 otherwise;
            // the label is also wider than the ratio label (120 against 80).
            label_CPUFrequency_BaseCLK.FontSize = (MOTHERBOARD_VARIABLE.bSmallBCLK ? 10 : 12);
            label_CPUFrequency_BaseCLK.FontWeight = FontWeights.Bold;
            label_CPUFrequency_BaseCLK.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            label_CPUFrequency_BaseCLK.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            label_CPUFrequency_BaseCLK.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            label_CPUFrequency_BaseCLK.Content = this.FindResource("m_BaseClock") as string;
            label_CPUFrequency_BaseCLK.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 158, 158, 158));
            System.Windows.Controls.Canvas.SetLeft(label_CPUFrequency_BaseCLK, 4);
            System.Windows.Controls.Canvas.SetTop(label_CPUFrequency_BaseCLK, 360);
            canvas_CPUFrequency.Children.Add(label_CPUFrequency_BaseCLK);
            // SetMotherboard is called on each tip before it is positioned and added to the
            // canvas.
            Image_Ratio_Tip.SetMotherboard();
            System.Windows.Controls.Canvas.SetLeft(Image_Ratio_Tip, 52);
            System.Windows.Controls.Canvas.SetTop(Image_Ratio_Tip, 334);
            canvas_CPUFrequency.Children.Add(Image_Ratio_Tip);
            Image_BaseClk_Tip.SetMotherboard();
            // This tip is placed at x 122, further right than the ratio tip at x 52, which matches
            // the wider base clock label.
            System.Windows.Controls.Canvas.SetLeft(Image_BaseClk_Tip, 122);
            System.Windows.Controls.Canvas.SetTop(Image_BaseClk_Tip, 365);
            canvas_CPUFrequency.Children.Add(Image_BaseClk_Tip);
            //----------------- keyin----------
            System.Windows.Controls.Image keyin1 = new System.Windows.Controls.Image();
            // The image URI joins the pack application prefix, the Image_Path resource and a
            // relative file name; the same keyin image is loaded again for keyin2.
            keyin1.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "Common\\keyin.png"));
            keyin1.Width = 84;
            keyin1.Height = 23;
            // Top 333 lines this backdrop up with the ratio row (label at 330, input at 332).
            System.Windows.Controls.Canvas.SetLeft(keyin1, 308);
            System.Windows.Controls.Canvas.SetTop(keyin1, 333);

            canvas_CPUFrequency.Children.Add(keyin1);
            //----------- Ratio ----------
            System.Windows.Controls.Canvas.SetLeft(scrollnumber_Ratio, 77);
            System.Windows.Controls.Canvas.SetTop(scrollnumber_Ratio, 332);
            // Tab indices 1 and 2 make Tab move from the ratio input to the base clock input.
            scrollnumber_Ratio.SetTextEdit_TabIndex(1);
            canvas_CPUFrequency.Children.Add(scrollnumber_Ratio);
            //-------Base CLK ----
            System.Windows.Controls.Image keyin2 = new System.Windows.Controls.Image();
            keyin2.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "Common\\keyin.png"));
            keyin2.Width = 84;
            keyin2.Height = 23;
            // Top 365 lines this backdrop up with the base clock row (label at 360, input at 363).
            System.Windows.Controls.Canvas.SetLeft(keyin2, 372);
            System.Windows.Controls.Canvas.SetTop(keyin2, 365);
            canvas_CPUFrequency.Children.Add(keyin2);
            System.Windows.Controls.Canvas.SetLeft(scrollnumber_Baseclk, 146);
            System.Windows.Controls.Canvas.SetTop(scrollnumber_Baseclk, 363);
            scrollnumber_Baseclk.SetTextEdit_TabIndex(2);
            canvas_CPUFrequency.Children.Add(scrollnumber_Baseclk);


            // The ShowAll button is built only above four cores: with CoreNo 4 nothing is added,
            // with 6 both the image and the label appear.
            if (CoreNo > 4)
            {
                Btn_ShowAll.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri("Pack://application:,,," + this.FindResource("Image_Path") as string + "MainPageBtn\\apply-save-load_default.png"));
                RenderOptions.SetBitmapScalingMode(Btn_ShowAll, BitmapScalingMode.LowQuality);
                Btn_ShowAll.Width = 88;
                Btn_ShowAll.Height = 20;
                canvas_CPUFrequency.Children.Add(Btn_ShowAll);
                // Z-index 10 puts the button above children left at the default 0 regardless of
                // the order they were added in.
                Canvas.SetZIndex(Btn_ShowAll, 10);
                System.Windows.Controls.Canvas.SetLeft(Btn_ShowAll, 377);
                System.Windows.Controls.Canvas.SetTop(Btn_ShowAll, 18);

                // Tag is set to the string ShowAll on the label, which is the element that gets
                // the mouse handlers below.
                Btn_ShowAll_Label.Tag = "ShowAll";
                Btn_ShowAll_Label.Content = this.FindResource("m_ShowAll") as string;
                Btn_ShowAll_Label.Width = 88;
                Btn_ShowAll_Label.Height = 26;

                // The label text uses size 12 if either bSmallFreqSelectAll or
                // bMaxSmallFreqSelectAll is set, and 14 if neither is.
                Btn_ShowAll_Label.FontSize = MOTHERBOARD_VARIABLE.bSmallFreqSelectAll || MOTHERBOARD_VARIABLE.bMaxSmallFreqSelectAll ? 12 : 14;
                Btn_ShowAll_Label.VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                Btn_ShowAll_Label.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                Btn_ShowAll_Label.FontFamily = new System.Windows.Media.FontFamily("Calibri");
                // A new opaque white brush is built on each call rather than fetched from
                // resources.
                SolidColorBrush temp = new SolidColorBrush();
                temp.Color = System.Windows.Media.Color.FromArgb(255, 255, 255, 255);
                Btn_ShowAll_Label.Foreground = temp;

                canvas_CPUFrequency.Children.Add(Btn_ShowAll_Label);
                // Image and label share Z-index 10, so the label, added later, draws above the
                // image.
                Canvas.SetZIndex(Btn_ShowAll_Label, 10);
                System.Windows.Controls.Canvas.SetLeft(Btn_ShowAll_Label, 377);
                System.Windows.Controls.Canvas.SetTop(Btn_ShowAll_Label, 13);
                // The label spans x 377 to 465 and y 13 to 39, covering the image area of y 18 to
                // 38, so the label rather than the image receives the mouse input.
                Btn_ShowAll_Label.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(UIBtnLabel_MouseUp);
                Btn_ShowAll_Label.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(UIBtnLabel_MouseDown);
                Btn_ShowAll_Label.MouseEnter += new System.Windows.Input.MouseEventHandler(UIBtnLabel_MouseEnter);
                Btn_ShowAll_Label.MouseLeave += new System.Windows.Input.MouseEventHandler(UIBtnLabel_MouseLeave);


            }


        }


    }
}
