/*
 * Builds an information window in code: a background image, a title, a close button with hover and
 * press images, and stacked rows for board, firmware, audio, graphics and network details. Values
 * come from the WMI service helper field and Mainboard.SystemInfor. Each row is placed by passing
 * a running Y coordinate to a Create* helper, which draws the row and a separator and returns the
 * Y for the next row. Pressing the left button on the background, icon or title drags the window.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using Microsoft.Win32;

using CommandCenter.Common;
using CommandCenter.Class;
using CommandCenter.MB;

namespace CommandCenter.Information
{
    public partial class Info_Mainboard : Window
    {
        /// <summary>
        /// Board object supplied by the caller; its SystemInfor results fill the chipset and LAN
        /// rows.
        /// </summary>
        Mainboard MB = null;
        Class_MSIWMIService Class_MSIWMIService = null;

        /// <summary>
        /// Height of section title labels.
        /// </summary>
        int iL_Height = 23;
        /// <summary>
        /// Width of the caption column; the value column starts 10 px to its right.
        /// </summary>
        int iL_Width = 100;
        /// <summary>
        /// Width of the value column: with the 23 px left margin, values start at 23+100+10 = 133
        /// and end at 343, just inside the 344 px background.
        /// </summary>
        int iLItem_Width = 210;

        /// <summary>
        /// Image folder prefix from MOTHERBOARD_VARIABLE, appended to the pack URI base so every
        /// image loads from application resources.
        /// </summary>
        string sPath;

        public Info_Mainboard(Mainboard _MB)
        {
			
            InitializeComponent();
            this.MB = _MB;
            Class_MSIWMIService = new Class_MSIWMIService();

            sPath = MOTHERBOARD_VARIABLE.Image_Path;

            System.Windows.Controls.Image main = new System.Windows.Controls.Image();
            // Background at the canvas origin, added first so later elements draw over it; it also
            // serves as a drag handle.
            main.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\bg.png"));
            main.Width = 344;
            main.Height = 649;
            main.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            canvas_InfoMainboard.Children.Add(main);
            Canvas.SetTop(main, 0);
            Canvas.SetLeft(main, 0);

            System.Windows.Controls.Image titleImg = new System.Windows.Controls.Image();
            titleImg.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\mainboard.png"));
            titleImg.Width = 42;
            titleImg.Height = 42;
            titleImg.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            canvas_InfoMainboard.Children.Add(titleImg);
            Canvas.SetTop(titleImg, 2);
            Canvas.SetLeft(titleImg, 4);

            Label TitleLabel = new Label();
            TitleLabel.Width = 150;
            TitleLabel.Height = 40;
            TitleLabel.FontSize = 18;
            TitleLabel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            TitleLabel.FontWeight = System.Windows.FontWeights.Bold;
            TitleLabel.Content = "Motherboard";
            TitleLabel.Foreground = System.Windows.Media.Brushes.White;
            TitleLabel.MouseLeftButtonDown += new MouseButtonEventHandler(main_MouseLeftButtonDown);
            Canvas.SetLeft(TitleLabel, 46);
            Canvas.SetTop(TitleLabel, 4);
            canvas_InfoMainboard.Children.Add(TitleLabel);

            System.Windows.Controls.Image imgclose = new System.Windows.Controls.Image();
            imgclose.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\close_default.png"));
            // The shared UIBtn handlers switch on this Tag to choose the button's images.
            imgclose.Tag = "Close";
            imgclose.Width = 28;
            imgclose.Height = 28;
            canvas_InfoMainboard.Children.Add(imgclose);
            Canvas.SetLeft(imgclose, 308);
            Canvas.SetTop(imgclose, 5);

            imgclose.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            imgclose.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            imgclose.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            imgclose.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            // iL_Step is the running Y coordinate: each Create* call draws at it and returns where
            // the next element begins. iSmallstep is the fixed 23 px left margin.
            int iL_Step = 0;
            int iSmallstep = 23;

            // The first section starts at Y 57, below the title. Trace: the title label spans
            // 57-80, separator lines sit at 80 and 82, so the first row starts at 82.
            iL_Step = CreateMainTitle("Motherboard", iSmallstep, 57);
            // Uses the board product name when it contains the prefix tested here, otherwise the
            // computer-system model; the product name is queried twice.
            string sModel = Class_MSIWMIService.Type2_ProductName().IndexOf("MS-") != -1 ? Class_MSIWMIService.Type2_ProductName() : Class_MSIWMIService.get_ComputerSystemModel();
            // Values longer than 30 characters get a row 18+37 = 55 px tall instead of 27, leaving
            // room for wrapped text. From Y 82 the next row then starts at 139 rather than 111.
            if (sModel.Length > 30)
                iL_Step = CreateSubTitle("model", sModel, iSmallstep, iL_Step, 18 + 37);
            else
                iL_Step = CreateSubTitle("model", sModel, iSmallstep, iL_Step); 
            // SystemInfor is called with fixed codes; the caption beside each call names the value
            // shown.
            iL_Step = CreateSubTitle("chipset", MB.SystemInfor(129, 0), iSmallstep, iL_Step);
            iL_Step = CreateSubTitle("superIO", MB.SystemInfor(133, 0), iSmallstep, iL_Step);
            iL_Step = CreateSubTitle("southbridge", MB.SystemInfor(131, 0), iSmallstep, iL_Step);

            iL_Step = CreateMainTitle("Bios", iSmallstep, iL_Step);
            iL_Step = CreateSubTitle("version", Class_MSIWMIService.Type0_BIOSVersion(), iSmallstep, iL_Step);
            iL_Step = CreateSubTitle("build date", Class_MSIWMIService.Type0_BIOSReleaseDate(), iSmallstep, iL_Step);
            string sBIOSMArufactuer = Class_MSIWMIService.get_BIOSManufacturer();
            if (sBIOSMArufactuer.Length > 30)
                iL_Step = CreateSubTitle("brand", sBIOSMArufactuer, iSmallstep, iL_Step, 18 + 37);
            else
                iL_Step = CreateSubTitle("brand", sBIOSMArufactuer, iSmallstep, iL_Step);
          
            iL_Step = CreateMainTitle("Audio", iSmallstep, iL_Step);
           
            string sAudioChipName = Class_MSIWMIService.get_AudioChipName();
            if (sAudioChipName.Length > 30)
                iL_Step = CreateSubTitle("chipset", sAudioChipName, iSmallstep, iL_Step, 18 + 37);
            else
                iL_Step = CreateSubTitle("chipset", sAudioChipName, iSmallstep, iL_Step);
            iL_Step = CreateSubTitle("driver version", Class_MSIWMIService.get_AudioDriverDate(), iSmallstep, iL_Step);

            // The graphics section is left out when the chipset string contains either name tested
            // here; SystemInfor(129, 0) is called again for each test.
            if (MB.SystemInfor(129, 0).IndexOf("X79") == -1 && MB.SystemInfor(129, 0).IndexOf("X99") == -1)
            {
                iL_Step = CreateMainTitle("VGA", iSmallstep, iL_Step);
                string sGPUChipName = Class_MSIWMIService.get_GPUChipName();
                if (sGPUChipName.Length > 30)
                    iL_Step = CreateSubTitle("chipset", sGPUChipName, iSmallstep, iL_Step, 18 + 37);
                else
                    iL_Step = CreateSubTitle("chipset", sGPUChipName, iSmallstep, iL_Step);
                iL_Step = CreateSubTitle("driver version", Class_MSIWMIService.get_GPUDriverVersion(), iSmallstep, iL_Step);
                iL_Step = CreateSubTitle("memory size", Class_MSIWMIService.get_GPUMemorySize(), iSmallstep, iL_Step);
            }

            iL_Step = CreateMainTitle("LAN", iSmallstep, iL_Step);

            // The first LAN row always appears. A second row is added only when SystemInfor(127,
            // 0) is non-empty, and its lookup also receives the first row's chipset text.
            string chipset = Class_MSIWMIService.get_EntherNetChipName(MB.SystemInfor(126, 0), "");

            if (chipset.Length > 30)
                iL_Step = CreateSubTitle("chipset", chipset, iSmallstep, iL_Step, 18 + 37);
            else
                iL_Step = CreateSubTitle("chipset", chipset, iSmallstep, iL_Step);

            if (!string.IsNullOrEmpty(MB.SystemInfor(127, 0)))
            {
                chipset = Class_MSIWMIService.get_EntherNetChipName(MB.SystemInfor(127, 0), chipset);

                if (chipset.Length > 30)
                    iL_Step = CreateSubTitle("chipset", chipset, iSmallstep, iL_Step, 18 + 37);
                else
                    iL_Step = CreateSubTitle("chipset", chipset, iSmallstep, iL_Step);
            }

            // The driver row uses only the first adapter's SystemInfor(126, 0) value.
            iL_Step = CreateSubTitle("driver version", Class_MSIWMIService.get_EntherNetDriverDate(MB.SystemInfor(126, 0)), iSmallstep, iL_Step);
        }

        /// <summary>
        /// 子Label
        /// </summary>
        /// <param name="sContent"></param>
        /// <param name="iLeft"></param>
        /// <param name="iTop"></param>
        private int CreateSubItemLabel(string sContent, int iLeft, int iTop, int iHeight = 27)
        {
            int result = 0;
            Label TextLabel = new Label();
            TextLabel.Width = iLItem_Width;
            TextLabel.Height = iHeight;
            TextLabel.FontSize = 14;
            TextLabel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            TextLabel.Content = sContent;
            TextLabel.Foreground = System.Windows.Media.Brushes.White;
            Canvas.SetLeft(TextLabel, iLeft);
            Canvas.SetTop(TextLabel, iTop);
            canvas_InfoMainboard.Children.Add(TextLabel);

            // Returns the next Y after a 2 px gap and draws no separator: top 100 and height 27
            // give 129.
            result = iTop + iHeight + 2;
            return result;
        }

        /// <summary>
        /// 主區間Label
        /// </summary>
        /// <param name="sContent"></param>
        /// <param name="iLeft"></param>
        /// <param name="iTop"></param>
        private int CreateMainTitle(string sContent, int iLeft, int iTop)
        {
            int result = 0;
            Label TextLabel = new Label();
            TextLabel.Width = iL_Width;
            TextLabel.Height = iL_Height;
            TextLabel.FontSize = 14;
            TextLabel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            TextLabel.Content = sContent;
            TextLabel.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_content_color);
            Canvas.SetLeft(TextLabel, iLeft);
            Canvas.SetTop(TextLabel, iTop);
            canvas_InfoMainboard.Children.Add(TextLabel);

            // The separator goes directly under the 23 px title, and the return value is the
            // separator's lower line: top 57 returns 82.
            result = CreateSpaceLine(iLeft, iTop + iL_Height);
            return result;
        }

        /// <summary>
        /// (副標題區間Lable, 副標題內容TextBlock), 
        /// 間隔線
        /// </summary>
        /// <param name="sTitle"></param>
        /// <param name="sContent"></param>
        /// <param name="iLeft"></param>
        /// <param name="iTop"></param>
        private int CreateSubTitle(string sTitle, string sContent, int iLeft, int iTop, int iHeight = 27)
        {
            int result = 0;

            Label TitleLabel = new Label();
            TitleLabel.Width = iL_Width;
            TitleLabel.Height = iHeight;
            TitleLabel.FontSize = 14;
            TitleLabel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            TitleLabel.Content = sTitle;
            // Captions are grey (160,160,160); values are white.
            TitleLabel.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));
            Canvas.SetLeft(TitleLabel, iLeft);
            Canvas.SetTop(TitleLabel, iTop);
            canvas_InfoMainboard.Children.Add(TitleLabel);

            TextBlock ContentLabel = new TextBlock();
            ContentLabel.Width = iLItem_Width;
            ContentLabel.Height = iHeight;
            ContentLabel.FontSize = 14;
            ContentLabel.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            ContentLabel.Text = sContent;
            // Wrapping lets text wider than 210 px continue on a second line, which only has room
            // when the caller passed the taller 55 px height.
            ContentLabel.TextWrapping = TextWrapping.Wrap;
            ContentLabel.Foreground = System.Windows.Media.Brushes.White;
            Canvas.SetLeft(ContentLabel, iL_Width + iLeft + 10);
            // Value text is drawn 5 px lower than its caption.
            Canvas.SetTop(ContentLabel, iTop + 5);
            canvas_InfoMainboard.Children.Add(ContentLabel);

            // Yields iTop + iHeight + 2 through the separator: 82 + 27 + 2 = 111.
            result = CreateSpaceLine(iLeft, iTop + iHeight);
            return result;
        }

        /// <summary>
        /// 間隔線
        /// </summary>
        /// <param name="iLeft"></param>
        /// <param name="iTop"></param>
        private int CreateSpaceLine(int iLeft, int iTop)
        {
            Line line_3 = new Line();
            line_3.Stroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 6, 6, 6));
            line_3.StrokeThickness = 1;
            line_3.X1 = iLeft;
            line_3.Y1 = iTop;
            line_3.X2 = iLeft + 304;
            line_3.Y2 = iTop;
            canvas_InfoMainboard.Children.Add(line_3);

            Line line_4 = new Line();
            line_4.Stroke = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 44, 44, 44));
            line_4.StrokeThickness = 1;
            line_4.X1 = iLeft;
            line_4.Y1 = iTop + 2;
            line_4.X2 = iLeft + 304;
            line_4.Y2 = iTop + 2;
            canvas_InfoMainboard.Children.Add(line_4);

            // The next element starts on the lower line's Y, not below it.
            return iTop + 2;
        }

        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Each UIBtn handler is attached only to the close image, whose Tag is the one string
            // matched below.
            System.Windows.Controls.Image UIBtn = sender as System.Windows.Controls.Image;
            switch (UIBtn.Tag as string)
            {
                
                case "Close":
                    // The window is closed first, then the image is reset to its default state.
                    this.Close();
                    ImageSource ImgSource = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\close_default.png"));
                    UIBtn.Source = ImgSource;
                    break;
            }
        }
        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.Image UIBtn = sender as System.Windows.Controls.Image;
            switch (UIBtn.Tag as string)
            {
               
                case "Close":
                    // Pressed image shown while the button is held; MouseUp restores the default.
                    ImageSource ImgSource = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\close_down.png"));
                    UIBtn.Source = ImgSource;
                    break;
            }
        }
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Controls.Image UIBtn = sender as System.Windows.Controls.Image;
            switch (UIBtn.Tag as string)
            {
                
                case "Close":
                    // Hover image; MouseLeave restores the default, so pressing and then leaving
                    // also ends on the default image.
                    ImageSource ImgSource = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\close_over.png"));
                    UIBtn.Source = ImgSource;
                    break;
            }
        }
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Controls.Image UIBtn = sender as System.Windows.Controls.Image;
            switch (UIBtn.Tag as string)
            {
                
                case "Close":
                    ImageSource ImgSource = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + "Information\\close_default.png"));
                    UIBtn.Source = ImgSource;
                    break;
            }
        }

        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left button to be down, which holds because this handler is
            // only attached to MouseLeftButtonDown.
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
    }
}
