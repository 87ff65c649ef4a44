/*
 * Builds the CPU Voltage page of the main window entirely in code: a titled canvas with a
 * background image, and a manual-adjust sub-canvas with a dial image, min/middle/max labels, a
 * large readout with a unit label, a key-in text box over its image, a tip image and
 * manualcircle_CPUVoltage. Mouse events on the sub-canvas go to handlers shared through
 * MainWindow. After layout it asks mb.SystemInfor which feature index reports the CPU voltage,
 * choosing the name to look for by vendor. If none matches, the manual controls are disabled and
 * greyed; otherwise the current voltage is read with mb.getVol, its LEDV value kept in
 * CurrentSetting[11], and the dial set to the reading.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Interop;
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System.Collections.Generic;


namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Adds the window's field elements to canvas_CPUVoltage and canvas_CPUVoltage_Manual, so
        /// it is meant to run once; calling it again would add the same elements a second time,
        /// which WPF rejects for an element that already has a parent.
        /// </summary>
        private void BuildPage_CPUVol()
        {
            canvas_CPUVoltage.Width = 468;
            canvas_CPUVoltage.Height = 398;
            Label label = new Label();
            // FindResource throws if the key is missing from the application resources, and the
            // as-cast yields null if the resource is not a Style.
            label.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
            label.VerticalContentAlignment = VerticalAlignment.Center;
            label.HorizontalContentAlignment = HorizontalAlignment.Center;
            label.Content = "CPU Voltage";
            label.Foreground = (Brush)(new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color));
            Canvas.SetLeft(label, 0);
            Canvas.SetTop(label, 0);
            canvas_CPUVoltage.Children.Add(label);

            // The pack URI is formed by plain concatenation, so Image_Path must begin and end with
            // the separators needed to join "Common\\page_bg.png".
            Image_CPUVoltage_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "Common\\page_bg.png"));
            RenderOptions.SetBitmapScalingMode(Image_CPUVoltage_bg, BitmapScalingMode.LowQuality);
            Image_CPUVoltage_bg.Width = 465;
            Image_CPUVoltage_bg.Height = 349;
            Canvas.SetLeft(Image_CPUVoltage_bg, 0);
            // Top 48 puts the background below the title label; 48 + 349 = 397 stays inside the
            // 398-high page canvas.
            Canvas.SetTop(Image_CPUVoltage_bg, 48);
            canvas_CPUVoltage.Children.Add(Image_CPUVoltage_bg);

            canvas_CPUVoltage_Manual.Width = 468;
            canvas_CPUVoltage_Manual.Height = 350;
            Canvas.SetLeft(canvas_CPUVoltage_Manual, 0);
            // The manual sub-canvas uses the same offset, and 48 + 350 = 398 fills the page canvas
            // exactly.
            Canvas.SetTop(canvas_CPUVoltage_Manual, 48);
            canvas_CPUVoltage.Children.Add(canvas_CPUVoltage_Manual);
            // The handlers are on the sub-canvas, not on the dial, so they fire for pointer
            // activity anywhere in its 468x350 area, including over the dial and labels.
            canvas_CPUVoltage_Manual.MouseMove += new MouseEventHandler(canvas_MouseMove);
            canvas_CPUVoltage_Manual.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
            canvas_CPUVoltage_Manual.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
            canvas_CPUVoltage_Manual.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
            canvas_CPUVoltage_Manual.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
            canvas_CPUVoltage_Manual.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);

            // The 210x210 dial image at (130,70) is drawn under manualcircle_CPUVoltage, which is
            // added later at (144,85) and so renders on top with the same z-index.
            Image image = new Image();
            image.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "CPUVoltage\\VoltageManual.png"));
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.LowQuality);
            image.Width = 210;
            image.Height = 210;
            Canvas.SetLeft(image, 130);
            Canvas.SetTop(image, 70);
            canvas_CPUVoltage_Manual.Children.Add(image);

            //Label Min
            label_CPUVoltage_Min.Width = 70;
            label_CPUVoltage_Min.Height = 30;
            label_CPUVoltage_Min.FontSize = 14;
            label_CPUVoltage_Min.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Min.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_Min.Foreground = (Brush)(new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color));
            Canvas.SetLeft(label_CPUVoltage_Min, 90);
            Canvas.SetTop(label_CPUVoltage_Min, 220);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Min);

            //Label Middle
            label_CPUVoltage_Middle.Width = 70;
            label_CPUVoltage_Middle.Height = 30;
            label_CPUVoltage_Middle.FontSize = 11;
            label_CPUVoltage_Middle.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Middle.HorizontalContentAlignment = HorizontalAlignment.Left;
            // The middle label keeps a fixed dark grey and a smaller font, unlike the min and max
            // labels that use the motherboard title colour.
            label_CPUVoltage_Middle.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 84, 84, 84)));
            Canvas.SetLeft(label_CPUVoltage_Middle, 210);
            Canvas.SetTop(label_CPUVoltage_Middle, 50);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Middle);

            //Label Max
            label_CPUVoltage_Max.Width = 70;
            label_CPUVoltage_Max.Height = 30;
            label_CPUVoltage_Max.FontSize = 14;
            label_CPUVoltage_Max.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_Max.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_Max.Foreground = (Brush)(new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color));
            Canvas.SetLeft(label_CPUVoltage_Max, 320);
            Canvas.SetTop(label_CPUVoltage_Max, 220);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_Max);

            label_ManualCPUVoltage.Width = 94;
            label_ManualCPUVoltage.Height = 50;
            label_ManualCPUVoltage.FontSize = 26;
            label_ManualCPUVoltage.FontWeight = System.Windows.FontWeights.Bold;
            label_ManualCPUVoltage.FontFamily = new FontFamily("Calibri");
            label_ManualCPUVoltage.VerticalContentAlignment = VerticalAlignment.Center;
            label_ManualCPUVoltage.HorizontalContentAlignment = HorizontalAlignment.Left;
            // Four-decimal text sized for a reading in volts; the "v" unit label sits to its right
            // at x=280.
            label_ManualCPUVoltage.Content = "0.8000";
            label_ManualCPUVoltage.Foreground = (Brush)(new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color));
            Canvas.SetLeft(label_ManualCPUVoltage, 190);
            Canvas.SetTop(label_ManualCPUVoltage, 260);
            canvas_CPUVoltage_Manual.Children.Add(label_ManualCPUVoltage);

            //Label CPUVoltage_unit
            Label label_CPUVoltage_unit = new Label();
            label_CPUVoltage_unit.Width = 50;
            label_CPUVoltage_unit.Height = 30;
            label_CPUVoltage_unit.FontWeight = System.Windows.FontWeights.Bold;
            label_CPUVoltage_unit.FontFamily = new FontFamily("Calibri");
            label_CPUVoltage_unit.FontSize = 14;
            label_CPUVoltage_unit.VerticalContentAlignment = VerticalAlignment.Center;
            label_CPUVoltage_unit.HorizontalContentAlignment = HorizontalAlignment.Left;
            label_CPUVoltage_unit.Content = "v";
            label_CPUVoltage_unit.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 160, 160, 160)));
            Canvas.SetLeft(label_CPUVoltage_unit, 280);
            Canvas.SetTop(label_CPUVoltage_unit, 275);
            canvas_CPUVoltage_Manual.Children.Add(label_CPUVoltage_unit);

            //keyin
            Image image_keyin = new Image();
            image_keyin.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "Common\\keyin.png"));
            RenderOptions.SetBitmapScalingMode(image_keyin, BitmapScalingMode.LowQuality);
            image_keyin.Width = 84;
            image_keyin.Height = 23;
            Canvas.SetLeft(image_keyin, 180);
            Canvas.SetTop(image_keyin, 162);
            canvas_CPUVoltage_Manual.Children.Add(image_keyin);

            Image_CPUVoltage_Tip.SetMotherboard();
            Canvas.SetLeft(Image_CPUVoltage_Tip, 320);
            Canvas.SetTop(Image_CPUVoltage_Tip, 280);
            canvas_CPUVoltage_Manual.Children.Add(Image_CPUVoltage_Tip);

            // The text box is a local, not a field, so shared handlers can tell it apart only by
            // its Tag "CPUVoltage_keyin"; this method keeps the local reference to disable it
            // below.
            TextBox textbox_CPUVoltage_keyin = new TextBox();
            textbox_CPUVoltage_keyin.TabIndex = 3;
            textbox_CPUVoltage_keyin.GotFocus += TabControlGotFoucus;
            textbox_CPUVoltage_keyin.Tag = "CPUVoltage_keyin";
            textbox_CPUVoltage_keyin.Foreground = Brushes.White;
            textbox_CPUVoltage_keyin.Width = 50;
            textbox_CPUVoltage_keyin.Height = 21;
            textbox_CPUVoltage_keyin.CaretBrush = Brushes.White;
            textbox_CPUVoltage_keyin.BorderBrush = Brushes.Transparent;
            textbox_CPUVoltage_keyin.Background = Brushes.Transparent;
            textbox_CPUVoltage_keyin.KeyUp += new KeyEventHandler(textbox_Key_KeyUp);
            textbox_CPUVoltage_keyin.LostFocus += new RoutedEventHandler(textbox_LostFocus);
            // Turning off the input method stops an IME from composing text in the box, so
            // keystrokes reach textbox_Key_KeyUp directly.
            InputMethod.SetIsInputMethodEnabled(textbox_CPUVoltage_keyin, false);
            Canvas.SetLeft(textbox_CPUVoltage_keyin, 212);
            Canvas.SetTop(textbox_CPUVoltage_keyin, 163);
            // Z-index 10 keeps the transparent box above keyin.png at (180,162) so clicks on the
            // key-in area reach the box.
            Panel.SetZIndex(textbox_CPUVoltage_keyin, 10);
            canvas_CPUVoltage_Manual.Children.Add(textbox_CPUVoltage_keyin);

            // The step1 and step2 log markers bracket the hardware queries below.
            Class_LogMessage.WriteLog("CPUVol-step1", false);
            Canvas.SetLeft(manualcircle_CPUVoltage, 144);
            Canvas.SetTop(manualcircle_CPUVoltage, 85);
            canvas_CPUVoltage_Manual.Children.Add(manualcircle_CPUVoltage);

            // Get Features
            List<string> Features = new List<string>();
            string CPUVol_finds = "CPU Core Voltage";
            // Only an exact "AMD" result switches the feature name to look for; every other result
            // keeps "CPU Core Voltage".
            if (mb.SystemInfor(0x80, 0x0) == "AMD") CPUVol_finds = "CPU Voltage";
                        
            int CPUVol_Feature = -1;
            int LEDV = 0;
            // Scans 17 indices, 0x7 through 0x17 inclusive, and the break keeps the lowest
            // matching index if several report the same name; Equals is called on the literal, so
            // a null result just fails to match.
            for (int i = 0x7; i <= 0x17; i++)
            {
                if (CPUVol_finds.Equals(mb.SystemInfor(i, 0x0)))
                {
                    CPUVol_Feature = i;
                    break;
                }
            }

            // -1 means no index in the range matched, so the dial and key-in box are disabled and
            // the readout and limit labels are greyed; the unit label and tip image keep their
            // colours.
            if (CPUVol_Feature == -1)
            {
                manualcircle_CPUVoltage.IsEnabled = false;
                textbox_CPUVoltage_keyin.IsEnabled = false;
                label_ManualCPUVoltage.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 63, 63, 63)));
                label_CPUVoltage_Max.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 63, 63, 63)));
                label_CPUVoltage_Middle.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 63, 63, 63)));
                label_CPUVoltage_Min.Foreground = (Brush)(new SolidColorBrush(Color.FromArgb(255, 63, 63, 63)));
            }
            else
            {
                Single CurrentValue = mb.getVol(CPUVol_Feature, ref LEDV, true);
                // The scaled value equals -1f only when the reading times 100000 is exactly -1;
                // that reading is replaced with 0 before it reaches the dial.
                float CPUVol_Temp = CurrentValue * 100000f;
                if (CPUVol_Temp == -1f) CurrentValue = 0;
                // LEDV is filled by getVol through its ref argument and stored only on this path;
                // when no feature is found, CurrentSetting[11] keeps whatever it held before.
                CurrentSetting[11] = LEDV;

                // The Single reading is widened to double for the dial's SetValue, with true
                // passed as its second argument.
                manualcircle_CPUVoltage.SetValue(System.Convert.ToDouble(CurrentValue), true);
            }
            Class_LogMessage.WriteLog("CPUVol-step2", false);
        }
    }
}
