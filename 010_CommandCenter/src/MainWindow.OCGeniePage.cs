/*
 * Fills canvas_OCGenie, 936 by 396, with the OC Genie page: a background image under a 48-high
 * title band, and a "How to start?" image button with an underlined text overlay. It adds an
 * on/off image whose picture follows bOCGenieDown, and a wrapped description with a flowchart
 * below it. The elements are window fields. This method adds them to the canvas and wires them to
 * the shared UIBtn_* and UIBtnLabel_* mouse handlers. It must therefore run only once per window:
 * adding the same element to Children again, or registering "HowToStart" a second time, makes WPF
 * throw.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using CommandCenter.MB;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.ServiceProcess;
using System.Windows.Threading;
using CommandCenter.Toolkit;
namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        private void BuildPage_OCGenie()
        {
            this.canvas_OCGenie.Width = 936;
            this.canvas_OCGenie.Height = 396;

            /*1.背景*/
            // Add Background
            Image_OCGenie_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\OCGenie_bg.png"));
            // LowQuality picks the faster bitmap resampling mode for each image, which is drawn at
            // the fixed size set right after it.
            RenderOptions.SetBitmapScalingMode(Image_OCGenie_bg, BitmapScalingMode.LowQuality);
            Image_OCGenie_bg.Width = 936;
            Image_OCGenie_bg.Height = 349;
            Canvas.SetLeft(Image_OCGenie_bg, 0);
            // Top 48 leaves the strip above free for the 48-high title label, so the background
            // fills the rest of the canvas.
            Canvas.SetTop(Image_OCGenie_bg, 48);
            this.canvas_OCGenie.Children.Add(Image_OCGenie_bg);

            // Add Title
            Label Btn_Technology = new Label();
            // Width 468 is half of the 936-wide canvas, so the centred title sits over the left
            // half of the page.
            Btn_Technology.Width = 468;
            Btn_Technology.Height = 48;
            Btn_Technology.FontSize = 16;
            Btn_Technology.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Btn_Technology.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Btn_Technology.Content = "OC Genie";
            Btn_Technology.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            Canvas.SetLeft(Btn_Technology, 0);
            Canvas.SetTop(Btn_Technology, 0);
            this.canvas_OCGenie.Children.Add(Btn_Technology);

            /*2.START*/
            // Add HowToStart Picture
            Image_HowToStart.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\howtostart_default.png"));
            RenderOptions.SetBitmapScalingMode(Image_HowToStart, BitmapScalingMode.LowQuality);
            // The image and its overlay label carry the same Tag, "HowToStart", while their Names
            // differ.
            Image_HowToStart.Tag = "HowToStart";
            Image_HowToStart.Name = "HowToStart_btn";
            Image_HowToStart.Width = 180;
            Image_HowToStart.Height = 40;
            Canvas.SetLeft(Image_HowToStart, 35);
            Canvas.SetTop(Image_HowToStart, 347);
            this.canvas_OCGenie.Children.Add(Image_HowToStart);
            // The picture is wired to the UIBtn_* handlers and the text on top of it to the
            // UIBtnLabel_* handlers, so each element needs its own four subscriptions.
            Image_HowToStart.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_HowToStart.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_HowToStart.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);
            Image_HowToStart.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            //Add Label On Picture
            textbox_HowToStart.Text = "How to start?";
            textbox_HowToStart.Tag = "HowToStart";
            textbox_HowToStart.Name = "HowToStart";
            // RegisterName puts the label into the window's name scope under "HowToStart";
            // registering that name a second time throws ArgumentException.
            RegisterName(textbox_HowToStart.Name, textbox_HowToStart);
            textbox_HowToStart.FontSize = 16;
            textbox_HowToStart.Width = 110;
            textbox_HowToStart.Height = 40;
            textbox_HowToStart.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textbox_HowToStart.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textbox_HowToStart.Background = Brushes.Transparent;
            textbox_HowToStart.Foreground = textbox_HowToStart.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.RAMDisk_Button_Color);
            // Left 60 and top 356 put the text 25 px right of and 9 px below the image's corner at
            // 35, 347, so it lies inside the image's 180 by 40 area.
            Canvas.SetLeft(textbox_HowToStart, 60);
            Canvas.SetTop(textbox_HowToStart, 356);
            this.canvas_OCGenie.Children.Add(textbox_HowToStart);
            textbox_HowToStart.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtnLabel_MouseUp);
            textbox_HowToStart.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtnLabel_MouseDown);
            textbox_HowToStart.MouseEnter += new MouseEventHandler(UIBtnLabel_MouseEnter);
            textbox_HowToStart.MouseLeave += new MouseEventHandler(UIBtnLabel_MouseLeave);
            // The underline is built by hand so it is drawn in the button colour at half opacity,
            // instead of the text decoration's default pen.
            System.Windows.TextDecoration myUnderline = new System.Windows.TextDecoration();
            Pen myPen = new Pen();
            myPen.Brush = new SolidColorBrush(MOTHERBOARD_VARIABLE.RAMDisk_Button_Color);
            myPen.Brush.Opacity = 0.5;
            myPen.Thickness = 1.5;
            myUnderline.Pen = myPen;
            // FontRecommended makes the 1.5 a multiple of the font's recommended underline
            // thickness, so the line scales with the font rather than being a fixed width.
            myUnderline.PenThicknessUnit = TextDecorationUnit.FontRecommended;
            TextDecorationCollection myCollection = new TextDecorationCollection();
            myCollection.Add(myUnderline);
            textbox_HowToStart.TextDecorations = myCollection;

            /*3.ON/OFF*/
            string str_down = "";
            // True selects onoff_down.png and false selects onoff_default.png. The picture is
            // chosen only here, when the page is built.
            str_down = bOCGenieDown ? "down" : "default";

            // Add OCGenie ON/OFF Picture
            Image_OCGenieOnOff.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\onoff_" + str_down + ".png"));
            RenderOptions.SetBitmapScalingMode(Image_OCGenieOnOff, BitmapScalingMode.LowQuality);
            // Only the on/off image gets the hand cursor in this method.
            Image_OCGenieOnOff.Cursor = System.Windows.Input.Cursors.Hand;
            Image_OCGenieOnOff.Tag = "OCGenieOnOff";
            Image_OCGenieOnOff.Width = 120;
            Image_OCGenieOnOff.Height = 120;
            Canvas.SetLeft(Image_OCGenieOnOff, 270);
            Canvas.SetTop(Image_OCGenieOnOff, 170);
            this.canvas_OCGenie.Children.Add(Image_OCGenieOnOff);
            Image_OCGenieOnOff.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            Image_OCGenieOnOff.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            Image_OCGenieOnOff.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            Image_OCGenieOnOff.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            /*4.TEXT*/
            //Add OCGenie Description
            string str_Description;
            // The five leading spaces give the first line a visual indent.
            str_Description = "     Countless complicated processes take place within the OC Genie Processor, the process to find " +
                              "the best memory settings alone is tremendously complicated. This diagram only outlines the most basic OC Genie workflow. " +
                              "OC Genie simulates Overclocking procedures and through direct communication with the CPU and memory it is able to detect and implement a stable Overclock within a few seconds. " +
                              "With different hardware configurations times may vary." +
                              "OC Genie is presently the world's most advanced overclocking technology. " +
                              "Since the P55 platform, PELRAVEL have provided this exclusive OC Genie processor, so everyone can share the excitement of a free system upgrade.";

            text_OCGenieDescription.Text = str_Description;
            text_OCGenieDescription.FontFamily = new FontFamily("Calibri");
            text_OCGenieDescription.TextWrapping = System.Windows.TextWrapping.Wrap;
  
            text_OCGenieDescription.FontSize = 13;
            // A fixed LineHeight of 20 makes the 165-high box hold about eight lines (165 / 20 =
            // 8.25), whatever the font's natural spacing is.
            text_OCGenieDescription.LineHeight = 20;

            text_OCGenieDescription.Width = 490;
            text_OCGenieDescription.Height = 165;
            text_OCGenieDescription.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            text_OCGenieDescription.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            text_OCGenieDescription.Background = Brushes.Transparent;
            text_OCGenieDescription.Foreground = Brushes.White;
            Canvas.SetLeft(text_OCGenieDescription, 431);
            // Top 62 plus height 165 ends at 227, where the flowchart starts, so the text and the
            // chart stack in the same 490-wide column at left 431 without overlap.
            Canvas.SetTop(text_OCGenieDescription, 62);
            this.canvas_OCGenie.Children.Add(text_OCGenieDescription);

            /*5.FlowChart*/
            // Add FlowChart
            Image_OCGenieFlowChart.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "OCGenie\\flowchart.png"));
            RenderOptions.SetBitmapScalingMode(Image_OCGenieFlowChart, BitmapScalingMode.LowQuality);
            Image_OCGenieFlowChart.Tag = "HowToStart_chart";
            Image_OCGenieFlowChart.Width = 490;
            Image_OCGenieFlowChart.Height = 150;
            // 431 + 490 = 921, which keeps the column 15 px inside the 936-wide canvas.
            Canvas.SetLeft(Image_OCGenieFlowChart, 431);
            Canvas.SetTop(Image_OCGenieFlowChart, 227);
            this.canvas_OCGenie.Children.Add(Image_OCGenieFlowChart);
        }
    }
}
