// Left out of the build: its other fields are built from src/Built/BuildPage_DRAMFreqPage.xaml.cs; the members left here stand in MainWindow.8.xaml.cs and MainWindow.2.3.cs (the fields; the latter built from src/Built/MainWindow.2.3.cs) and MainWindow_DRAM.cs (BuildPage_DRAMFreq).
using CommandCenter.MB;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        ScrollRoulette scrollnumber2_DRAM_Voltage;
        ScrollRoulette scrollnumber2_DRAM_2_Voltage;
        Mainboard mb;
        Canvas canvas_DRAM, canvas_DRAM_Frequency, canvas_DRAM_Voltage;
        void BuildPage_DRAMFreq()
        {
            canvas_DRAM.Width = 468;
            canvas_DRAM.Height = 398;

            //BackImage
            Image mybackimage2 = new Image();
            mybackimage2.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"DRAMFrequency\" + "DRAMFrequency_bg.png"));
            RenderOptions.SetBitmapScalingMode(mybackimage2, BitmapScalingMode.LowQuality);
            mybackimage2.Width = 465;
            mybackimage2.Height = 349;
            Canvas.SetLeft(mybackimage2, 0);
            // The background starts 48 below the top, under the 48-high title strip. 48 + 349 =
            // 397 stays within the page height of 398.
            Canvas.SetTop(mybackimage2, 48);
            canvas_DRAM.Children.Add(mybackimage2);
            #region //Frequency
            canvas_DRAM_Frequency.Width = 226;
            canvas_DRAM_Frequency.Height = 398;
            Canvas.SetLeft(canvas_DRAM_Frequency, 0);
            Canvas.SetTop(canvas_DRAM_Frequency, 0);
            canvas_DRAM.Children.Add(canvas_DRAM_Frequency);

            //Label Title
            Label NewTitle2 = new Label();
            // The title is 234 wide, wider than its 226-wide canvas, so it can overhang the right
            // edge. Canvas does not clip children unless ClipToBounds is set.
            NewTitle2.Width = 234;
            NewTitle2.Style = Application.Current.FindResource("Label_Mainpage_Title") as System.Windows.Style;
            NewTitle2.VerticalContentAlignment = VerticalAlignment.Center;
            NewTitle2.HorizontalContentAlignment = HorizontalAlignment.Center;
            NewTitle2.Content = "DRAM frequency";
            NewTitle2.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            Canvas.SetLeft(NewTitle2, 0);
            Canvas.SetTop(NewTitle2, 0);
            canvas_DRAM_Frequency.Children.Add(NewTitle2);
            //Label Title BackImage
            Image Image_DRAMFrequency_item_bg = new Image();
            Image_DRAMFrequency_item_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"DRAMFrequency\" + "DRAMFrequency_item_bg.png"));
            RenderOptions.SetBitmapScalingMode(Image_DRAMFrequency_item_bg, BitmapScalingMode.LowQuality);
            Image_DRAMFrequency_item_bg.Width = 226;
            Image_DRAMFrequency_item_bg.Height = 46;
            Canvas.SetLeft(Image_DRAMFrequency_item_bg, 2);
            Canvas.SetTop(Image_DRAMFrequency_item_bg, 51);
            canvas_DRAM_Frequency.Children.Add(Image_DRAMFrequency_item_bg);
            //Label Frequency name
            Label Label_DRAMFrequency_Frequency = new Label();
            Label_DRAMFrequency_Frequency.Width = 90;
            Label_DRAMFrequency_Frequency.Height = 46;
            Label_DRAMFrequency_Frequency.FontSize = 14;
            Label_DRAMFrequency_Frequency.VerticalContentAlignment = VerticalAlignment.Center;
            Label_DRAMFrequency_Frequency.HorizontalContentAlignment = HorizontalAlignment.Left;
            Label_DRAMFrequency_Frequency.Content = "Frequency";
            Label_DRAMFrequency_Frequency.Foreground = Brushes.White;
            Canvas.SetLeft(Label_DRAMFrequency_Frequency, 12);
            Canvas.SetTop(Label_DRAMFrequency_Frequency, 51);
            canvas_DRAM_Frequency.Children.Add(Label_DRAMFrequency_Frequency);
            //Label Frequency value
            Label_DRAMFrequency_Frequency_Value.Width = 125;
            Label_DRAMFrequency_Frequency_Value.Height = 46;
            Label_DRAMFrequency_Frequency_Value.FontSize = 16;
            Label_DRAMFrequency_Frequency_Value.FontWeight = FontWeights.Bold;
            Label_DRAMFrequency_Frequency_Value.FontFamily = new FontFamily("Calibri");
            Label_DRAMFrequency_Frequency_Value.VerticalContentAlignment = VerticalAlignment.Center;
            Label_DRAMFrequency_Frequency_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
            Label_DRAMFrequency_Frequency_Value.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            // Placing it at x 103 with width 125 ends at 228, and right alignment keeps the number
            // flush against the end of the 226-wide item background.
            Canvas.SetLeft(Label_DRAMFrequency_Frequency_Value, 103);
            Canvas.SetTop(Label_DRAMFrequency_Frequency_Value, 51);
            canvas_DRAM_Frequency.Children.Add(Label_DRAMFrequency_Frequency_Value);
            #endregion
            #region//DRAM_Voltage_Canvas
            canvas_DRAM_Voltage.Width = 226;
            canvas_DRAM_Voltage.Height = 398;
            // The right panel starts at x 230. The left panel is 226 wide, which leaves a 4 pixel
            // gap, and 230 + 226 = 456 fits inside the 468-wide page.
            Canvas.SetLeft(canvas_DRAM_Voltage, 230);
            Canvas.SetTop(canvas_DRAM_Voltage, 0);
            canvas_DRAM.Children.Add(canvas_DRAM_Voltage);

            // The mouse handlers sit on the whole voltage canvas rather than on each roulette, so
            // drag and wheel input anywhere in the right panel reaches the shared canvas handlers.
            canvas_DRAM_Voltage.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_DRAM_Voltage.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_DRAM_Voltage.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_DRAM_Voltage.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_DRAM_Voltage.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_DRAM_Voltage.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);

            //Label Title
            Label NewTitle3 = new Label();
            NewTitle3.Width = 234;
            NewTitle3.Style = Application.Current.FindResource("Label_Mainpage_Title") as System.Windows.Style;
            NewTitle3.VerticalContentAlignment = VerticalAlignment.Center;
            NewTitle3.HorizontalContentAlignment = HorizontalAlignment.Center;
            NewTitle3.Content = "DRAM voltage";
            NewTitle3.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
            Canvas.SetLeft(NewTitle3, 0);
            Canvas.SetTop(NewTitle3, 0);
            canvas_DRAM_Voltage.Children.Add(NewTitle3);
            //Label Title BackImage
            Image Image_scrollnumber2_bg = new Image();
            Image_scrollnumber2_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"DRAMFrequency\" + "scrollnumber2_bg.jpg"));
            RenderOptions.SetBitmapScalingMode(Image_scrollnumber2_bg, BitmapScalingMode.LowQuality);
            Image_scrollnumber2_bg.Width = 227;
            Image_scrollnumber2_bg.Height = 135;
            Canvas.SetLeft(Image_scrollnumber2_bg, 6);
            Canvas.SetTop(Image_scrollnumber2_bg, 90);
            canvas_DRAM_Voltage.Children.Add(Image_scrollnumber2_bg);

            label_DRAM_Voltage.Width = 234;
            label_DRAM_Voltage.Height = 40;
            label_DRAM_Voltage.Name = "label_DRAM_Voltage";
            // RegisterName throws if the name is already registered in this window's name scope,
            // so this method can run only once per window unless the names are unregistered first.
            this.RegisterName(label_DRAM_Voltage.Name, label_DRAM_Voltage);
            label_DRAM_Voltage.FontSize = 14;
            label_DRAM_Voltage.VerticalContentAlignment = VerticalAlignment.Center;
            label_DRAM_Voltage.HorizontalContentAlignment = HorizontalAlignment.Center;
            label_DRAM_Voltage.Foreground = Brushes.White;
            Canvas.SetLeft(label_DRAM_Voltage, 0);
            // The value label at top 48, height 40, sits just above the roulette frame at 90. The
            // second one at 218 sits above the frame at 260 the same way.
            Canvas.SetTop(label_DRAM_Voltage, 48);
            canvas_DRAM_Voltage.Children.Add(label_DRAM_Voltage);

            scrollnumber2_DRAM_Voltage.Name = "scrollnumber2_DRAM_Voltage";
            // The roulette gets the same top-left corner as its background image at (6, 90), so it
            // sits inside that 227 by 135 frame. The second pair uses (6, 260) the same way.
            this.RegisterName(scrollnumber2_DRAM_Voltage.Name, scrollnumber2_DRAM_Voltage);
            Canvas.SetLeft(scrollnumber2_DRAM_Voltage, 6);
            Canvas.SetTop(scrollnumber2_DRAM_Voltage, 90);
            canvas_DRAM_Voltage.Children.Add(scrollnumber2_DRAM_Voltage);

            //KEY IN + Tip
            Image Image_keyin1 = new Image();
            Image_keyin1.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\" + "keyin.png"));
            RenderOptions.SetBitmapScalingMode(Image_keyin1, BitmapScalingMode.LowQuality);
            Image_keyin1.Width = 84;
            Image_keyin1.Height = 23;
            Canvas.SetLeft(Image_keyin1, 100);
            Canvas.SetTop(Image_keyin1, 188);
            canvas_DRAM_Voltage.Children.Add(Image_keyin1);

            textbox_DDR_CH_AB_Voltage_keyin.TabIndex = 4;
            textbox_DDR_CH_AB_Voltage_keyin.GotFocus += new RoutedEventHandler(TabControlGotFoucus);
            textbox_DDR_CH_AB_Voltage_keyin.Foreground = Brushes.White;
            // The Tag is the only thing that tells the shared textbox_Key_KeyUp and
            // textbox_LostFocus handlers which voltage is being typed. Renaming it here would
            // break that lookup.
            textbox_DDR_CH_AB_Voltage_keyin.Tag = "DDR_CH_AB_Voltage_keyin";
            textbox_DDR_CH_AB_Voltage_keyin.Width = 50;
            textbox_DDR_CH_AB_Voltage_keyin.Height = 21;
            textbox_DDR_CH_AB_Voltage_keyin.KeyUp += new KeyEventHandler(textbox_Key_KeyUp);
            textbox_DDR_CH_AB_Voltage_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
            textbox_DDR_CH_AB_Voltage_keyin.CaretBrush = Brushes.White;
            textbox_DDR_CH_AB_Voltage_keyin.BorderBrush = Brushes.Transparent;
            textbox_DDR_CH_AB_Voltage_keyin.Background = Brushes.Transparent;
            // The input method editor is switched off so only plain keystrokes reach the box, with
            // no composed text.
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(textbox_DDR_CH_AB_Voltage_keyin, false);
            Canvas.SetLeft(textbox_DDR_CH_AB_Voltage_keyin, 130);
            Canvas.SetTop(textbox_DDR_CH_AB_Voltage_keyin, 188);
            canvas_DRAM_Voltage.Children.Add(textbox_DDR_CH_AB_Voltage_keyin);

            // SetMotherboard is called before the tip icon is placed, so the icon is configured
            // before it joins the canvas.
            Image_DDR_CH_AB_Voltage_Tip.SetMotherboard();
            // The key-in image spans x 100 to 184 and the text box starts at 130, so the typed
            // digits land inside the image. The tip at 195 sits just to the right of it.
            Canvas.SetLeft(Image_DDR_CH_AB_Voltage_Tip, 195);
            Canvas.SetTop(Image_DDR_CH_AB_Voltage_Tip, 188);
            canvas_DRAM_Voltage.Children.Add(Image_DDR_CH_AB_Voltage_Tip);
            #endregion
            #region //DRAM2
            // This list stays empty on every path. It is only passed to the ScrollRoulette built
            // in the else branch.
            System.Collections.Generic.List<string> DRAM_2_Volatge_Table = new System.Collections.Generic.List<string>();
            // Only X79 or X99 boards get the second voltage panel, detected by a substring test on
            // the chipset string from SystemInfor. A chipset name containing neither keeps the
            // page at one voltage control, and everything below the second background at top 260
            // is skipped.
            if ((mb.SystemInfor((int)SIV.Chipset, 0).IndexOf("X79") != -1) || (mb.SystemInfor((int)SIV.Chipset, 0).IndexOf("X99") != -1))
            {
                Image Image_scrollnumber3_bg = new Image();
                Image_scrollnumber3_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"DRAMFrequency\" + "scrollnumber2_bg.jpg"));
                RenderOptions.SetBitmapScalingMode(Image_scrollnumber3_bg, BitmapScalingMode.LowQuality);
                Image_scrollnumber3_bg.Width = 227;
                Image_scrollnumber3_bg.Height = 135;
                Canvas.SetLeft(Image_scrollnumber3_bg, 6);
                Canvas.SetTop(Image_scrollnumber3_bg, 260);
                canvas_DRAM_Voltage.Children.Add(Image_scrollnumber3_bg);

                label_DRAM_2_Voltage.Width = 234;
                label_DRAM_2_Voltage.Height = 40;
                label_DRAM_2_Voltage.Name = "label_DRAM_2_Voltage";
                this.RegisterName(label_DRAM_2_Voltage.Name, label_DRAM_2_Voltage);
                label_DRAM_2_Voltage.FontSize = 14;
                label_DRAM_2_Voltage.VerticalContentAlignment = VerticalAlignment.Center;
                label_DRAM_2_Voltage.HorizontalContentAlignment = HorizontalAlignment.Center;
                label_DRAM_2_Voltage.Foreground = Brushes.White;
                Canvas.SetLeft(label_DRAM_2_Voltage, 0);
                // The second label at 218 overlaps the bottom of the first frame, which ends at
                // 225. 90 + 135 = 225.
                Canvas.SetTop(label_DRAM_2_Voltage, 218);
                canvas_DRAM_Voltage.Children.Add(label_DRAM_2_Voltage);

                scrollnumber2_DRAM_2_Voltage.Name = "scrollnumber2_DRAM_2_Voltage";
                this.RegisterName(scrollnumber2_DRAM_2_Voltage.Name, scrollnumber2_DRAM_2_Voltage);
                Canvas.SetLeft(scrollnumber2_DRAM_2_Voltage, 6);
                Canvas.SetTop(scrollnumber2_DRAM_2_Voltage, 260);
                canvas_DRAM_Voltage.Children.Add(scrollnumber2_DRAM_2_Voltage);

                //KEY IN + Tip
                Image Image_keyin2 = new Image();
                Image_keyin2.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\" + "keyin.png"));
                RenderOptions.SetBitmapScalingMode(Image_keyin2, BitmapScalingMode.LowQuality);
                Image_keyin2.Width = 84;
                Image_keyin2.Height = 23;
                Canvas.SetLeft(Image_keyin2, 100);
                Canvas.SetTop(Image_keyin2, 358);
                canvas_DRAM_Voltage.Children.Add(Image_keyin2);

                // This box is a local, so the page keeps no field reference to it. Code that reads
                // it has to find it by its Tag, "DDR_CH_CD_Voltage_keyin", and the shared key-up
                // and lost-focus handlers see only the Tag.
                TextBox textbox_DDR_CH_CD_Voltage_keyin = new TextBox();
                // This box shares TabIndex 4 with the first voltage box, so the order between the
                // two follows their order in the visual tree.
                textbox_DDR_CH_CD_Voltage_keyin.TabIndex = 4;
                textbox_DDR_CH_CD_Voltage_keyin.GotFocus += new RoutedEventHandler(TabControlGotFoucus);
                textbox_DDR_CH_CD_Voltage_keyin.Foreground = Brushes.White;
                textbox_DDR_CH_CD_Voltage_keyin.Tag = "DDR_CH_CD_Voltage_keyin";
                textbox_DDR_CH_CD_Voltage_keyin.Width = 50;
                textbox_DDR_CH_CD_Voltage_keyin.Height = 21;
                textbox_DDR_CH_CD_Voltage_keyin.KeyUp += new KeyEventHandler(textbox_Key_KeyUp);
                textbox_DDR_CH_CD_Voltage_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
                textbox_DDR_CH_CD_Voltage_keyin.CaretBrush = Brushes.White;
                textbox_DDR_CH_CD_Voltage_keyin.BorderBrush = Brushes.Transparent;
                textbox_DDR_CH_CD_Voltage_keyin.Background = Brushes.Transparent;
                System.Windows.Input.InputMethod.SetIsInputMethodEnabled(textbox_DDR_CH_CD_Voltage_keyin, false);
                Canvas.SetLeft(textbox_DDR_CH_CD_Voltage_keyin, 130);
                Canvas.SetTop(textbox_DDR_CH_CD_Voltage_keyin, 358);
                canvas_DRAM_Voltage.Children.Add(textbox_DDR_CH_CD_Voltage_keyin);

                Image_DDR_CH_CD_Voltage_Tip.SetMotherboard();
                Canvas.SetLeft(Image_DDR_CH_CD_Voltage_Tip, 195);
                Canvas.SetTop(Image_DDR_CH_CD_Voltage_Tip, 358);
                canvas_DRAM_Voltage.Children.Add(Image_DDR_CH_CD_Voltage_Tip);
            }
            else
                scrollnumber2_DRAM_2_Voltage = new ScrollRoulette(DRAM_2_Volatge_Table, 12, mb);
            #endregion
        }
    }
}
