/*
 * Builds the DRAM page of the main window in code: a background image and two side-by-side
 * sub-canvases, one showing the memory frequency as a read-only value and one holding voltage
 * controls. The method sizes and positions canvases, labels, scroll roulettes, key-in text boxes
 * and tip images that are fields of the partial class, then adds them as children. It wires the
 * voltage canvas to the window's shared mouse handlers and each key-in box to shared key and focus
 * handlers. A second voltage control set is laid out only when MOTHERBOARD_VARIABLE.TwoDRAMVol is
 * true; otherwise the second roulette field is replaced by a new ScrollRoulette built from an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.ServiceProcess;
using System.IO.Ports;
using System.Windows.Controls.Primitives;

using CommandCenter.MB;
using CommandCenter.Toolkit;
using System.Windows.Markup;

using System.Security.Principal;

using System.Windows.Interop;

using System.Resources;

using System.Data.SQLite;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>
		/// DRAM Frequency Page
		/// </summary>
        private void BuildPage_DRAMFreq()
        {
            // The page is 468 by 398; the background below sits at top 48 with height 349, so it
            // ends at 397 and leaves the top 48 units for the two column titles.
            canvas_DRAM.Width = 468;
            canvas_DRAM.Height = 398;

            Image Image_bg = new Image();
            // The pack URI is the application root plus the "Image_Path" resource plus a relative
            // file name; FindResource throws if the key is missing, so the page cannot be built
            // without that resource.
            Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"DRAMFrequency\DRAMFrequency_bg.png"));
            RenderOptions.SetBitmapScalingMode(Image_bg, BitmapScalingMode.LowQuality);
            Image_bg.Width = 465;
            Image_bg.Height = 349;
            Canvas.SetLeft(Image_bg, 0);
            Canvas.SetTop(Image_bg, 48);
            canvas_DRAM.Children.Add(Image_bg);


            #region Frequency
            // The frequency column spans 0 to 226 and the voltage column starts at 230, so
            // together with the 4-unit gap they span 456 of the page's 468 units.
            canvas_DRAM_Frequency.Width = 226;
            canvas_DRAM_Frequency.Height = 398;
            Canvas.SetLeft(canvas_DRAM_Frequency, 0);
            Canvas.SetTop(canvas_DRAM_Frequency, 0);
            canvas_DRAM.Children.Add(canvas_DRAM_Frequency);

            Label title_Frequency = new Label();
            title_Frequency.Width = 234;
            title_Frequency.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            title_Frequency.VerticalContentAlignment = VerticalAlignment.Center;
            title_Frequency.HorizontalContentAlignment = HorizontalAlignment.Center;
            // The "as string" cast gives null when the resource is not a string, which leaves the
            // title blank instead of throwing.
            title_Frequency.Content = FindResource("m_DRAMFreq") as string;
            title_Frequency.Foreground = FindResource("Color_Title") as SolidColorBrush;
            Canvas.SetLeft(title_Frequency, 0);
            Canvas.SetTop(title_Frequency, 0);
            canvas_DRAM_Frequency.Children.Add(title_Frequency);


            Image item_bg_Frequency = new Image();
            item_bg_Frequency.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"DRAMFrequency\DRAMFrequency_item_bg.png"));
            RenderOptions.SetBitmapScalingMode(item_bg_Frequency, BitmapScalingMode.LowQuality);
            item_bg_Frequency.Width = 226;
            item_bg_Frequency.Height = 46;
            Canvas.SetLeft(item_bg_Frequency, 2);
            Canvas.SetTop(item_bg_Frequency, 51);
            canvas_DRAM_Frequency.Children.Add(item_bg_Frequency);

            // The name label starts at 12 inside the 46-high item strip that begins at 51, sharing
            // its top so both texts centre vertically on the strip.
            Label Frequency = new Label();
            Frequency.Width = 90;
            Frequency.Height = 46;
            Frequency.FontSize = 14;
            Frequency.VerticalContentAlignment = VerticalAlignment.Center;
            Frequency.HorizontalContentAlignment = HorizontalAlignment.Left;
            Frequency.Content = FindResource("m_FREQ") as string;
            Frequency.Foreground = Brushes.White;
            Canvas.SetLeft(Frequency, 12);
            Canvas.SetTop(Frequency, 51);
            canvas_DRAM_Frequency.Children.Add(Frequency);

            // Only layout and styling are applied to this value label; its Content is not set in
            // this method. It starts at 103 with width 125, so its right edge is at 228, matching
            // the item strip's right edge (2 + 226), and right alignment keeps the value flush
            // with the strip.
            Label_DRAMFrequency_Frequency_Value.Width = 125;
            Label_DRAMFrequency_Frequency_Value.Height = 46;
            Label_DRAMFrequency_Frequency_Value.FontSize = 16;
            Label_DRAMFrequency_Frequency_Value.FontWeight = FontWeights.Bold;
            Label_DRAMFrequency_Frequency_Value.FontFamily = new FontFamily("Calibri");
            Label_DRAMFrequency_Frequency_Value.VerticalContentAlignment = VerticalAlignment.Center;
            Label_DRAMFrequency_Frequency_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
            Label_DRAMFrequency_Frequency_Value.Foreground = FindResource("Label_title_color") as SolidColorBrush;
            Canvas.SetLeft(Label_DRAMFrequency_Frequency_Value, 103);
            Canvas.SetTop(Label_DRAMFrequency_Frequency_Value, 51);
            canvas_DRAM_Frequency.Children.Add(Label_DRAMFrequency_Frequency_Value);
            #endregion //  Frequency


            #region Voltage
            canvas_DRAM_Voltage.Width = 226;
            canvas_DRAM_Voltage.Height = 398;
            Canvas.SetLeft(canvas_DRAM_Voltage, 230);
            Canvas.SetTop(canvas_DRAM_Voltage, 0);
            canvas_DRAM.Children.Add(canvas_DRAM_Voltage);


            // The handlers attach to the whole voltage column. The bubbling mouse events (move,
            // button up and down, wheel) raised on the roulettes and text boxes inside it
            // therefore also reach them, while enter and leave fire only for the canvas itself.
            canvas_DRAM_Voltage.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_DRAM_Voltage.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_DRAM_Voltage.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_DRAM_Voltage.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_DRAM_Voltage.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_DRAM_Voltage.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);


            Label title_Voltage = new Label();
            title_Voltage.Width = 234;
            title_Voltage.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            title_Voltage.VerticalContentAlignment = VerticalAlignment.Center;
            title_Voltage.HorizontalContentAlignment = HorizontalAlignment.Center;
            title_Voltage.Content = FindResource("m_DRAMVol") as string;
            title_Voltage.Foreground = FindResource("Color_Title") as SolidColorBrush;
            Canvas.SetLeft(title_Voltage, 0);
            Canvas.SetTop(title_Voltage, 0);
            canvas_DRAM_Voltage.Children.Add(title_Voltage);


            Image roulette_bg_Voltage = new Image();
            roulette_bg_Voltage.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"DRAMFrequency\scrollnumber2_bg.jpg"));
            RenderOptions.SetBitmapScalingMode(roulette_bg_Voltage, BitmapScalingMode.LowQuality);
            roulette_bg_Voltage.Width = 227;
            roulette_bg_Voltage.Height = 135;
            Canvas.SetLeft(roulette_bg_Voltage, 6);
            Canvas.SetTop(roulette_bg_Voltage, 90);
            canvas_DRAM_Voltage.Children.Add(roulette_bg_Voltage);

            #region DDR_CH_AB_Voltage

            label_DRAM_Voltage.Width = 234;
            label_DRAM_Voltage.Height = 50;
            // The Name is set and then registered in the window's name scope so the element can be
            // found by that string; RegisterName throws if the name is already registered, so this
            // method can run only once per window.
            label_DRAM_Voltage.Name = "label_DRAM_Voltage";
            RegisterName(label_DRAM_Voltage.Name, label_DRAM_Voltage);
            label_DRAM_Voltage.FontSize = 14;
            label_DRAM_Voltage.VerticalAlignment = VerticalAlignment.Bottom;
            label_DRAM_Voltage.HorizontalContentAlignment = HorizontalAlignment.Center;
            label_DRAM_Voltage.Foreground = Brushes.White;
            Canvas.SetLeft(label_DRAM_Voltage, 5);
            Canvas.SetTop(label_DRAM_Voltage, 60);
            canvas_DRAM_Voltage.Children.Add(label_DRAM_Voltage);


            // The roulette is placed at the same point (6, 90) as roulette_bg_Voltage. Because the
            // image was added first, the roulette draws on top of it.
            scrollnumber2_DRAM_Voltage.Name = "scrollnumber2_DRAM_Voltage";
            RegisterName(scrollnumber2_DRAM_Voltage.Name, scrollnumber2_DRAM_Voltage);
            Canvas.SetLeft(scrollnumber2_DRAM_Voltage, 6);
            Canvas.SetTop(scrollnumber2_DRAM_Voltage, 90);
            canvas_DRAM_Voltage.Children.Add(scrollnumber2_DRAM_Voltage);


            // The key-in frame spans 100 to 184 horizontally. The 50-wide text box at 130 (ending
            // at 180) sits inside it, and the tip image at 195 sits just to its right, all on the
            // row at 188.
            Image keyin_bg = new Image();
            keyin_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"Common\keyin.png"));
            RenderOptions.SetBitmapScalingMode(keyin_bg, BitmapScalingMode.LowQuality);
            keyin_bg.Width = 84;
            keyin_bg.Height = 23;
            Canvas.SetLeft(keyin_bg, 100);
            Canvas.SetTop(keyin_bg, 188);
            canvas_DRAM_Voltage.Children.Add(keyin_bg);


            // The Tag differs between the two key-in boxes while their handlers are the same, so
            // the Tag is what lets the shared handlers tell the boxes apart. Both boxes use
            // TabIndex 4.
            textbox_DDR_CH_AB_Voltage_keyin.TabIndex = 4;
            textbox_DDR_CH_AB_Voltage_keyin.GotFocus += new RoutedEventHandler(TabControlGotFoucus);
            textbox_DDR_CH_AB_Voltage_keyin.Foreground = Brushes.White;
            textbox_DDR_CH_AB_Voltage_keyin.Tag = "DDR_CH_AB_Voltage_keyin";
            textbox_DDR_CH_AB_Voltage_keyin.Width = 50;
            textbox_DDR_CH_AB_Voltage_keyin.Height = 21;
            textbox_DDR_CH_AB_Voltage_keyin.KeyUp += new KeyEventHandler(textbox_Key_KeyUp);
            textbox_DDR_CH_AB_Voltage_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
            textbox_DDR_CH_AB_Voltage_keyin.CaretBrush = Brushes.White;
            textbox_DDR_CH_AB_Voltage_keyin.BorderBrush = Brushes.Transparent;
            textbox_DDR_CH_AB_Voltage_keyin.Background = Brushes.Transparent;
            // With the input method disabled, keystrokes reach the box directly instead of going
            // through IME composition.
            InputMethod.SetIsInputMethodEnabled(textbox_DDR_CH_AB_Voltage_keyin, false);
            Canvas.SetLeft(textbox_DDR_CH_AB_Voltage_keyin, 130);
            Canvas.SetTop(textbox_DDR_CH_AB_Voltage_keyin, 188);
            canvas_DRAM_Voltage.Children.Add(textbox_DDR_CH_AB_Voltage_keyin);


            Image_DDR_CH_AB_Voltage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_DDR_CH_AB_Voltage_Tip, 195);
            Canvas.SetTop(Image_DDR_CH_AB_Voltage_Tip, 188);
            canvas_DRAM_Voltage.Children.Add(Image_DDR_CH_AB_Voltage_Tip);
            #endregion // #region DDR_CH_AB_Voltage

            #region DDR_CH_CD_Voltage
            // The list is created empty and is used only by the else branch below to construct the
            // replacement roulette.
            List<String> profileList = new List<string>();
            // The second set repeats the first one's geometry shifted down by 170 units: label 60
            // to 230, roulette 90 to 260, key-in row 188 to 358. The key-in frame then ends at
            // 381, inside the 398-high column.
            if (MOTHERBOARD_VARIABLE.TwoDRAMVol)
            {
                Image roulette_bg_Voltage_2 = new Image();
                roulette_bg_Voltage_2.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"DRAMFrequency\scrollnumber2_bg.jpg"));
                RenderOptions.SetBitmapScalingMode(roulette_bg_Voltage_2, BitmapScalingMode.LowQuality);
                roulette_bg_Voltage_2.Width = 227;
                roulette_bg_Voltage_2.Height = 135;
                Canvas.SetLeft(roulette_bg_Voltage_2, 6);
                Canvas.SetTop(roulette_bg_Voltage_2, 260);
                canvas_DRAM_Voltage.Children.Add(roulette_bg_Voltage_2);

                label_DRAM_2_Voltage.Width = 234;
                label_DRAM_2_Voltage.Height = 50;
                label_DRAM_2_Voltage.Name = "label_DRAM_2_Voltage";
                RegisterName(label_DRAM_2_Voltage.Name, label_DRAM_2_Voltage);
                label_DRAM_2_Voltage.FontSize = 14;
                label_DRAM_2_Voltage.VerticalAlignment = VerticalAlignment.Bottom;
                label_DRAM_2_Voltage.HorizontalContentAlignment = HorizontalAlignment.Center;
                label_DRAM_2_Voltage.Foreground = Brushes.White;
                Canvas.SetLeft(label_DRAM_2_Voltage, 5);
                Canvas.SetTop(label_DRAM_2_Voltage, 230);
                canvas_DRAM_Voltage.Children.Add(label_DRAM_2_Voltage);


                scrollnumber2_DRAM_2_Voltage.Name = "scrollnumber2_DRAM_2_Voltage";
                RegisterName(scrollnumber2_DRAM_2_Voltage.Name, scrollnumber2_DRAM_2_Voltage);
                Canvas.SetLeft(scrollnumber2_DRAM_2_Voltage, 6);
                Canvas.SetTop(scrollnumber2_DRAM_2_Voltage, 260);
                canvas_DRAM_Voltage.Children.Add(scrollnumber2_DRAM_2_Voltage);


                Image keyin_bg_2 = new Image();
                keyin_bg_2.Source = new BitmapImage(new Uri("Pack://application:,,," + FindResource("Image_Path") + @"Common\keyin.png"));
                RenderOptions.SetBitmapScalingMode(keyin_bg_2, BitmapScalingMode.LowQuality);
                keyin_bg_2.Width = 84;
                keyin_bg_2.Height = 23;
                Canvas.SetLeft(keyin_bg_2, 100);
                Canvas.SetTop(keyin_bg_2, 358);
                canvas_DRAM_Voltage.Children.Add(keyin_bg_2);


                // Unlike the first key-in box, this one is a local, so after the method returns it
                // can be reached only through the visual tree or as the sender passed to its
                // handlers.
                TextBox textbox_DDR_CH_CD_Voltage_keyin = new TextBox();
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
                InputMethod.SetIsInputMethodEnabled(textbox_DDR_CH_CD_Voltage_keyin, false);
                Canvas.SetLeft(textbox_DDR_CH_CD_Voltage_keyin, 130);
                Canvas.SetTop(textbox_DDR_CH_CD_Voltage_keyin, 358);
                canvas_DRAM_Voltage.Children.Add(textbox_DDR_CH_CD_Voltage_keyin);


                Image_DDR_CH_CD_Voltage_Tip.SetMotherboard();
                Canvas.SetLeft(Image_DDR_CH_CD_Voltage_Tip, 195);
                Canvas.SetTop(Image_DDR_CH_CD_Voltage_Tip, 358);
                canvas_DRAM_Voltage.Children.Add(Image_DDR_CH_CD_Voltage_Tip);
            }
            else
                scrollnumber2_DRAM_2_Voltage = new ScrollRoulette(profileList, 11, mb);
            #endregion // #region DDR_CH_CD_Voltage            
            #endregion // #region Voltage
        }


    }
}
