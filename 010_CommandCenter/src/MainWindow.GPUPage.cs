/*
 * Builds the GPU page as two side-by-side columns on canvas_GPU: a left column for the
 * integrated-graphics ratio, with its clock, ratio and frequency read-outs, and a right column
 * with a GT voltage roulette. All layout work, including adding existing fields such as
 * scrollnumber2_GPU_Frequency and the value labels, runs only while bhase is false. The voltage
 * roulette, its tooltip and the disabled states are rebuilt on every call. The voltage entry index
 * is found by scanning SystemInfor results for "GT Voltage". That index then drives the value
 * list, the current value stored in CurrentSetting[14] and the tooltip ranges, and GPUFreq == 0
 * greys out or disables the GPU controls at the end.
 */
using CommandCenter.MB;
using CommandCenter.Toolkit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    /// <summary>
    ///  MainWindow.xaml 之互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds or refreshes the GPU page in one pass: the ratio column first, then the voltage
        /// roulette, its tooltip, and finally the GPUFreq special case. The steps are ordered so
        /// that later tooltip and enable settings overwrite earlier ones.
        /// </summary>
        private void BuildPage_GPU()
        {
            // Shared by both columns: it first receives the ratio entries for the ratio tooltip,
            // then is cleared and refilled with the voltage entries.
            List<string> VolList = new List<string>();
            //=== [GPU Frequency] ===//

            if (!bhase)
            {
                //=== [GPU] ===//           
                canvas_GPU.Width = 468;
                // The page is 468 wide. The two 226-wide column canvases sit at left 0 and 230,
                // ending at 456.
                canvas_GPU.Height = 398;

                //=== [GPU Background] ===//
                Image Image_GPU = new Image();
                // Pack URI built from MOTHERBOARD_VARIABLE.Image_Path plus a path relative to it.
                // The GPU page reuses the DRAMFrequency artwork.
                Image_GPU.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\DRAMFrequency_bg.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU, BitmapScalingMode.LowQuality);
                Image_GPU.Width = 465;
                Image_GPU.Height = 349;
                Canvas.SetLeft(Image_GPU, 0);
                Canvas.SetTop(Image_GPU, 48);
                canvas_GPU.Children.Add(Image_GPU);

                //=== [GPU canvas] ===//
                canvas_GPU_Frequency.Width = 226;
                canvas_GPU_Frequency.Height = 398;
                Canvas.SetLeft(canvas_GPU_Frequency, 0);
                Canvas.SetTop(canvas_GPU_Frequency, 0);
                canvas_GPU.Children.Add(canvas_GPU_Frequency);
                // The frequency column and the voltage column are wired to the same six mouse
                // handlers. A change to one wiring should be mirrored on the other canvas.
                canvas_GPU_Frequency.MouseMove += new MouseEventHandler(canvas_MouseMove);
                canvas_GPU_Frequency.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
                canvas_GPU_Frequency.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
                canvas_GPU_Frequency.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
                canvas_GPU_Frequency.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
                canvas_GPU_Frequency.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);

                //=== [GPU title] ===//
                Label Label_GPUFrequency = new Label();
                Label_GPUFrequency.Width = 234;
                // Application.FindResource throws when the key is not in the application
                // resources, so the "Label_Mainpage_Title" style must exist.
                Label_GPUFrequency.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
                Label_GPUFrequency.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency.HorizontalContentAlignment = HorizontalAlignment.Center;
                Label_GPUFrequency.Content = "IGP frequency";
                Label_GPUFrequency.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
                Canvas.SetLeft(Label_GPUFrequency, 0);
                Canvas.SetTop(Label_GPUFrequency, 0);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency);

                // Despite the _bg suffix, this is a text label: the "Ratio" caption placed just
                // under the title at top 46.
                Label Label_GPUFrequency_Item1_bg = new Label();
                Label_GPUFrequency_Item1_bg.Width = 234;
                Label_GPUFrequency_Item1_bg.Height = 48;
                Label_GPUFrequency_Item1_bg.FontSize = 14;
                Label_GPUFrequency_Item1_bg.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Item1_bg.HorizontalContentAlignment = HorizontalAlignment.Center;
                Label_GPUFrequency_Item1_bg.Content = "Ratio";
                Label_GPUFrequency_Item1_bg.Foreground = Brushes.White;
                Canvas.SetLeft(Label_GPUFrequency_Item1_bg, 0);
                Canvas.SetTop(Label_GPUFrequency_Item1_bg, 46);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Item1_bg);

                //=== [GPU contorller] ===//
                Image Image_GPU_Number = new Image();
                // Backdrop for the roulette. It is placed at the same left 1, top 90 as
                // scrollnumber2_GPU_Frequency, which is added after it and therefore draws on top.
                Image_GPU_Number.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\scrollnumber2_bg.jpg", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Number, BitmapScalingMode.LowQuality);
                Image_GPU_Number.Width = 227;
                Image_GPU_Number.Height = 135;
                Canvas.SetLeft(Image_GPU_Number, 1);
                Canvas.SetTop(Image_GPU_Number, 90);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Number);
                //=== [GPU scrollnumber2] ===//                

                scrollnumber2_GPU_Frequency.Name = "scrollnumber2_GPU_Frequency";
                // RegisterName makes the control findable by this name in the window's namescope.
                // WPF throws if the name is already registered, so this only runs on the !bhase
                // path.
                this.RegisterName(scrollnumber2_GPU_Frequency.Name, scrollnumber2_GPU_Frequency);
                Canvas.SetLeft(scrollnumber2_GPU_Frequency, 1);
                Canvas.SetTop(scrollnumber2_GPU_Frequency, 90);
                canvas_GPU_Frequency.Children.Add(scrollnumber2_GPU_Frequency);

                //=== [GPU Ratio] ===//
                Image Image_GPU_Ratio_keyin = new Image();
                // Input-box artwork at left 100. The textbox at left 130 and the tip icon at left
                // 195 sit on the same top 188 row.
                Image_GPU_Ratio_keyin.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "Common\\keyin.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Ratio_keyin, BitmapScalingMode.LowQuality);
                Image_GPU_Ratio_keyin.Width = 84;
                Image_GPU_Ratio_keyin.Height = 23;
                Canvas.SetLeft(Image_GPU_Ratio_keyin, 100);
                Canvas.SetTop(Image_GPU_Ratio_keyin, 188);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Ratio_keyin);

                // Tab order: the ratio box is 5 and the voltage box is 6.
                textbox_GPU_Ratio_keyin.TabIndex = 5;
                // The ratio textbox shares the GotFocus, KeyUp and LostFocus handlers with the
                // voltage textbox. Only the Tag string differs between the two.
                textbox_GPU_Ratio_keyin.GotFocus += TabControlGotFoucus;
                textbox_GPU_Ratio_keyin.Foreground = Brushes.White;
                textbox_GPU_Ratio_keyin.Tag = "GPU_Ratio_keyin";
                textbox_GPU_Ratio_keyin.Width = 50;
                textbox_GPU_Ratio_keyin.Height = 21;
                textbox_GPU_Ratio_keyin.KeyUp += new System.Windows.Input.KeyEventHandler(textbox_Key_KeyUp);
                textbox_GPU_Ratio_keyin.LostFocus += new System.Windows.RoutedEventHandler(textbox_LostFocus);
                textbox_GPU_Ratio_keyin.CaretBrush = Brushes.White;
                textbox_GPU_Ratio_keyin.BorderBrush = Brushes.Transparent;
                textbox_GPU_Ratio_keyin.Background = Brushes.Transparent;
                // Turns off the input method editor, so typed characters reach the box directly
                // instead of going through composition.
                InputMethod.SetIsInputMethodEnabled(textbox_GPU_Ratio_keyin, false);
                Canvas.SetLeft(textbox_GPU_Ratio_keyin, 130);
                Canvas.SetTop(textbox_GPU_Ratio_keyin, 188);
                canvas_GPU_Frequency.Children.Add(textbox_GPU_Ratio_keyin);

                // Entry 0 fills VolList by ref. Its first and last items become the ratio range
                // shown in the tooltip below.
                mb.getVolCount(0, ref VolList);
                Image_GPU_Ratio_Tip.SetMotherboard();
                Canvas.SetLeft(Image_GPU_Ratio_Tip, 195);
                Canvas.SetTop(Image_GPU_Ratio_Tip, 188);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Ratio_Tip);
                // A negative default index is clamped to 0. For example, -1 becomes 0, so
                // VolList[volIndex] shows the first entry. An index at or above the list count is
                // not clamped here.
                int volIndex = (int)mb.getVolDefault(0);
                volIndex = volIndex >= 0 ? volIndex : 0;
                // The tooltip is picked in order. If the SystemInfor string for 128 is "AMD", or
                // the one for 129 contains "X79" or "X99", the board message wins. Otherwise
                // GPUFreq == 0 gives the HD Graphics message. Only in the remaining case is
                // VolList indexed, e.g. entries "16".."60" with volIndex 2 show "Ratio Range : 16
                // ~ 60" and "Default : 18".
                if (((mb.SystemInfor(128, 0) == "AMD") || (mb.SystemInfor(129, 0).IndexOf("X79") != -1) || (mb.SystemInfor(129, 0).IndexOf("X99") != -1)))
                    Image_GPU_Ratio_Tip.ToolTip = "This motherboard does not support GPU Ratio adjusting.";
                else if (GPUFreq == 0)
                    Image_GPU_Ratio_Tip.ToolTip = "The GT Ratio is only for Intel(R) HD Graphics.";
                else
                    Image_GPU_Ratio_Tip.ToolTip = "Ratio Range : " + VolList[0] + " ~ " + VolList[VolList.Count() - 1] +
                                                         "\nDefault : " + VolList[volIndex];
                // Three 46-tall row backgrounds stacked at top 249, 295 and 341 (249 + 46 = 295,
                // 295 + 46 = 341), one for each read-out row.
                Image Image_GPU_Frequency_Label1_bg = new Image();
                Image_GPU_Frequency_Label1_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\DRAMFrequency_item_bg.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Frequency_Label1_bg, BitmapScalingMode.LowQuality);
                Image_GPU_Frequency_Label1_bg.Width = 226;
                Image_GPU_Frequency_Label1_bg.Height = 46;
                Canvas.SetLeft(Image_GPU_Frequency_Label1_bg, 2);
                Canvas.SetTop(Image_GPU_Frequency_Label1_bg, 249);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Frequency_Label1_bg);

                Image Image_GPU_Frequency_Label2_bg = new Image();
                Image_GPU_Frequency_Label2_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\DRAMFrequency_item_bg.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Frequency_Label2_bg, BitmapScalingMode.LowQuality);
                Image_GPU_Frequency_Label2_bg.Width = 226;
                Image_GPU_Frequency_Label2_bg.Height = 46;
                Canvas.SetLeft(Image_GPU_Frequency_Label2_bg, 2);
                Canvas.SetTop(Image_GPU_Frequency_Label2_bg, 295);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Frequency_Label2_bg);

                Image Image_GPU_Frequency_Label3_bg = new Image();
                Image_GPU_Frequency_Label3_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\DRAMFrequency_item_bg.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Frequency_Label3_bg, BitmapScalingMode.LowQuality);
                Image_GPU_Frequency_Label3_bg.Width = 226;
                Image_GPU_Frequency_Label3_bg.Height = 46;
                Canvas.SetLeft(Image_GPU_Frequency_Label3_bg, 2);
                Canvas.SetTop(Image_GPU_Frequency_Label3_bg, 341);
                canvas_GPU_Frequency.Children.Add(Image_GPU_Frequency_Label3_bg);

                // Each read-out row pairs a left-aligned caption at left 12 (width 90) with a
                // right-aligned value label at left 103 (width 125).
                Label Label_GPUFrequency_Item1 = new Label();
                Label_GPUFrequency_Item1.Width = 90;
                Label_GPUFrequency_Item1.Height = 46;
                Label_GPUFrequency_Item1.FontSize = 16;
                Label_GPUFrequency_Item1.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Item1.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_GPUFrequency_Item1.Content = "Clock";
                Label_GPUFrequency_Item1.Foreground = Brushes.White;
                Canvas.SetLeft(Label_GPUFrequency_Item1, 12);
                Canvas.SetTop(Label_GPUFrequency_Item1, 249);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Item1);

                // The value label is a field, so other code can update its content. Only its look
                // and position are set here, and its foreground is replaced with grey at the end
                // when GPUFreq is 0.
                Label_GPUFrequency_Clock_Value.Width = 125;
                Label_GPUFrequency_Clock_Value.Height = 46;
                Label_GPUFrequency_Clock_Value.FontSize = 16;
                Label_GPUFrequency_Clock_Value.FontWeight = FontWeights.Bold;
                Label_GPUFrequency_Clock_Value.FontFamily = new FontFamily("Calibri");
                Label_GPUFrequency_Clock_Value.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Clock_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
                Label_GPUFrequency_Clock_Value.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
                Canvas.SetLeft(Label_GPUFrequency_Clock_Value, 103);
                Canvas.SetTop(Label_GPUFrequency_Clock_Value, 249);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Clock_Value);

                Label Label_GPUFrequency_Item2 = new Label();
                Label_GPUFrequency_Item2.Width = 90;
                Label_GPUFrequency_Item2.Height = 46;
                Label_GPUFrequency_Item2.FontSize = 16;
                Label_GPUFrequency_Item2.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Item2.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_GPUFrequency_Item2.Content = "Ratio";
                Label_GPUFrequency_Item2.Foreground = Brushes.White;
                Canvas.SetLeft(Label_GPUFrequency_Item2, 12);
                Canvas.SetTop(Label_GPUFrequency_Item2, 295);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Item2);


                Label_GPUFrequency_Ratio_Value.Width = 125;
                Label_GPUFrequency_Ratio_Value.Height = 46;
                Label_GPUFrequency_Ratio_Value.FontSize = 16;
                Label_GPUFrequency_Ratio_Value.FontWeight = FontWeights.Bold;
                Label_GPUFrequency_Ratio_Value.FontFamily = new FontFamily("Calibri");
                Label_GPUFrequency_Ratio_Value.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Ratio_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
                Label_GPUFrequency_Ratio_Value.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
                Canvas.SetLeft(Label_GPUFrequency_Ratio_Value, 103);
                Canvas.SetTop(Label_GPUFrequency_Ratio_Value, 295);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Ratio_Value);

                // The "Frequency" caption uses font size 14 rather than 16, unlike the other two
                // captions.
                Label Label_GPUFrequency_Item3 = new Label();
                Label_GPUFrequency_Item3.Width = 90;
                Label_GPUFrequency_Item3.Height = 46;
                Label_GPUFrequency_Item3.FontSize = 14;
                Label_GPUFrequency_Item3.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Item3.HorizontalContentAlignment = HorizontalAlignment.Left;
                Label_GPUFrequency_Item3.Content = "Frequency";
                Label_GPUFrequency_Item3.Foreground = Brushes.White;
                Canvas.SetLeft(Label_GPUFrequency_Item3, 12);
                Canvas.SetTop(Label_GPUFrequency_Item3, 341);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Item3);


                Label_GPUFrequency_Frequency_Value.Width = 125;
                Label_GPUFrequency_Frequency_Value.Height = 46;
                Label_GPUFrequency_Frequency_Value.FontSize = 16;
                Label_GPUFrequency_Frequency_Value.FontWeight = FontWeights.Bold;
                Label_GPUFrequency_Frequency_Value.FontFamily = new FontFamily("Calibri");
                Label_GPUFrequency_Frequency_Value.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUFrequency_Frequency_Value.HorizontalContentAlignment = HorizontalAlignment.Right;
                Label_GPUFrequency_Frequency_Value.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
                Canvas.SetLeft(Label_GPUFrequency_Frequency_Value, 103);
                Canvas.SetTop(Label_GPUFrequency_Frequency_Value, 341);
                canvas_GPU_Frequency.Children.Add(Label_GPUFrequency_Frequency_Value);

                //=== [GPU Voltage canvas] ===//
                canvas_GPU_Voltage.Width = 226;
                canvas_GPU_Voltage.Height = 398;
                // The voltage column starts at left 230: 4 pixels right of the 226-wide frequency
                // column.
                Canvas.SetLeft(canvas_GPU_Voltage, 230);
                Canvas.SetTop(canvas_GPU_Voltage, 0);
                canvas_GPU.Children.Add(canvas_GPU_Voltage);
                canvas_GPU_Voltage.MouseMove += new MouseEventHandler(canvas_MouseMove);
                canvas_GPU_Voltage.MouseEnter += new MouseEventHandler(canvas_MouseEnter);
                canvas_GPU_Voltage.MouseLeftButtonUp += new MouseButtonEventHandler(Canvas_MouseUp);
                canvas_GPU_Voltage.MouseLeftButtonDown += new MouseButtonEventHandler(Canvas_MouseDown);
                canvas_GPU_Voltage.MouseLeave += new MouseEventHandler(Canvas_MouseLeave);
                canvas_GPU_Voltage.MouseWheel += new MouseWheelEventHandler(Canvas_MouseWheel);

                //=== [GPU Voltage title] ===//
                Label Label_GPUVoltage = new Label();
                Label_GPUVoltage.Width = 234;
                Label_GPUVoltage.Style = Application.Current.FindResource("Label_Mainpage_Title") as Style;
                Label_GPUVoltage.VerticalContentAlignment = VerticalAlignment.Center;
                Label_GPUVoltage.HorizontalContentAlignment = HorizontalAlignment.Center;
                Label_GPUVoltage.Content = "GT voltage";
                Label_GPUVoltage.Foreground = new SolidColorBrush(MOTHERBOARD_VARIABLE.Label_title_color);
                Canvas.SetLeft(Label_GPUVoltage, 0);
                Canvas.SetTop(Label_GPUVoltage, 0);
                canvas_GPU_Voltage.Children.Add(Label_GPUVoltage);

                //=== [GPU Voltage contorller] ===//
                Image Image_GPU_Voltage_Number = new Image();
                Image_GPU_Voltage_Number.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "DRAMFrequency\\scrollnumber2_bg.jpg", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Voltage_Number, BitmapScalingMode.LowQuality);
                Image_GPU_Voltage_Number.Width = 227;
                Image_GPU_Voltage_Number.Height = 135;
                // The voltage roulette backdrop sits at left 6, not 1 like the ratio backdrop.
                // scrollnumber2_GPU_Voltage is placed at the same 6, 90 later.
                Canvas.SetLeft(Image_GPU_Voltage_Number, 6);
                Canvas.SetTop(Image_GPU_Voltage_Number, 90);
                canvas_GPU_Voltage.Children.Add(Image_GPU_Voltage_Number);
            }
            //=== [GPU Voltage scroll number] ===//
            VolList.Clear();
            // VolList has just been cleared, so the voltage entries do not append to the ratio
            // entries. The loop checks SystemInfor(j, 0) for j = 7 to 23 and keeps the first j
            // that returns exactly "GT Voltage". i stays -1 when none matches. For example, a
            // match at j = 12 makes 12 the index used by every later voltage call.
            string railLabel = "GT Voltage";
            int i = -1;
            for (Byte j = 7; j <= 23; j++)
            {
                if (railLabel == mb.SystemInfor(j, 0))
                {
                    i = j;
                    break;
                }
            }
            // Stays 0 when no matching index is found, and that 0 is what reaches
            // CurrentSetting[14].
            int CurrentVol = 0;
            if (i != -1)
            {
                mb.getVolCount(i, ref VolList);
                List<string> VIDTableStringList = new List<string>();
                mb.getVolCount(i, ref VolList);
                // A new ScrollRoulette replaces the field on every call, built from the entries
                // left in VolList for index i.
                scrollnumber2_GPU_Voltage = new ScrollRoulette(VolList, i, mb);
                // The value returned through CurrentVol is used directly as the roulette's
                // selected index.
                mb.getVol(i, ref CurrentVol, true);
                scrollnumber2_GPU_Voltage.SetIndexValue(CurrentVol);
            }
            else
            {
                // With no matching index, a fixed four-entry list gives the roulette something to
                // show. The control is then reset to index 0 and disabled in the else branch
                // further down.
                List<string> VIDTableStringList = new List<string>();
                VIDTableStringList.Add("0.8000");
                VIDTableStringList.Add("0.8050");
                VIDTableStringList.Add("0.8100");
                VIDTableStringList.Add("2.1000");
                scrollnumber2_GPU_Voltage = new ScrollRoulette(VIDTableStringList, i, mb);
            }
            
            // Created before the bhase check so both paths can disable it further down. It is only
            // added to the canvas when bhase is false.
            TextBox textbox_GPU_Voltage_keyin = new TextBox();
            if (!bhase)
            {
                // Records the starting voltage index in slot 14 of CurrentSetting.
                CurrentSetting[14] = CurrentVol;
                // The name is registered only on the !bhase path. A roulette created on a later
                // call with bhase true replaces the field without being registered or added here.
                scrollnumber2_GPU_Voltage.Name = "scrollnumber2_GPU_Voltage";
                this.RegisterName(scrollnumber2_GPU_Voltage.Name, scrollnumber2_GPU_Voltage);
                Canvas.SetLeft(scrollnumber2_GPU_Voltage, 6);
                Canvas.SetTop(scrollnumber2_GPU_Voltage, 90);
                canvas_GPU_Voltage.Children.Add(scrollnumber2_GPU_Voltage);

                Image Image_GPU_Voltage_keyin = new Image();
                Image_GPU_Voltage_keyin.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "Common\\keyin.png", UriKind.RelativeOrAbsolute));
                RenderOptions.SetBitmapScalingMode(Image_GPU_Voltage_keyin, BitmapScalingMode.LowQuality);
                Image_GPU_Voltage_keyin.Width = 84;
                Image_GPU_Voltage_keyin.Height = 23;
                Canvas.SetLeft(Image_GPU_Voltage_keyin, 100);
                Canvas.SetTop(Image_GPU_Voltage_keyin, 188);
                canvas_GPU_Voltage.Children.Add(Image_GPU_Voltage_keyin);

                // The voltage box mirrors the ratio box's look, handlers and 130, 188 placement,
                // with tab index 6 and its own Tag string.
                textbox_GPU_Voltage_keyin.TabIndex = 6;
                textbox_GPU_Voltage_keyin.GotFocus += TabControlGotFoucus;
                textbox_GPU_Voltage_keyin.Foreground = Brushes.White;
                textbox_GPU_Voltage_keyin.Tag = "GPU_Voltage_keyin";
                textbox_GPU_Voltage_keyin.Width = 50;
                textbox_GPU_Voltage_keyin.Height = 21;
                textbox_GPU_Voltage_keyin.KeyUp += new System.Windows.Input.KeyEventHandler(textbox_Key_KeyUp);
                textbox_GPU_Voltage_keyin.LostFocus += new System.Windows.RoutedEventHandler(textbox_LostFocus);
                textbox_GPU_Voltage_keyin.CaretBrush = Brushes.White;
                textbox_GPU_Voltage_keyin.BorderBrush = Brushes.Transparent;
                textbox_GPU_Voltage_keyin.Background = Brushes.Transparent;
                InputMethod.SetIsInputMethodEnabled(textbox_GPU_Voltage_keyin, false);
                Canvas.SetLeft(textbox_GPU_Voltage_keyin, 130);
                Canvas.SetTop(textbox_GPU_Voltage_keyin, 188);
                canvas_GPU_Voltage.Children.Add(textbox_GPU_Voltage_keyin);

                // The tip icon is added here, but its ToolTip is set below, after the voltage
                // index lookup has decided which message applies.
                Image_GPU_Voltage_Tip.SetMotherboard();
                Canvas.SetLeft(Image_GPU_Voltage_Tip, 195);
                Canvas.SetTop(Image_GPU_Voltage_Tip, 188);
                canvas_GPU_Voltage.Children.Add(Image_GPU_Voltage_Tip);
            }

            if (i != -1)
            {
                // Level2 comes back by ref from getWarningLevel and is read as an index into
                // VolList. A value of 0 means no warning level is shown.
                int Level1 =0, Level2 = 0, acc = 0;
                mb.getWarningLevel(i, ref Level1, ref Level2);

                // Skips a leading "Auto" entry when showing the lower end of the range. For
                // example, entries "Auto", "0.8000" … "1.5200" give acc = 1 and "Voltage Range :
                // 0.8000 ~ 1.5200".
                acc = VolList[0] == "Auto" ? 1 : 0;
                // Unlike the ratio default, this default is clamped at both ends. With 10 entries,
                // a default of 12 or -1 becomes 0.
                int defIndex = (int)mb.getVolDefault(i);
                defIndex = (defIndex >= 0 && defIndex < VolList.Count) ? defIndex : 0;
                if (Level2 == 0)
                {
                    // The default is clamped to the first entry when it falls outside VolList,
                    // like the ratio default above.
                    Image_GPU_Voltage_Tip.ToolTip = "Voltage Range : " + VolList[acc] + " ~ " + VolList[VolList.Count - 1] +
                                                           "\nWarning Level : null" +
                                                           "\nDefault : " + VolList[defIndex];
                }
                else
                {
                    // The warning range runs from entry Level2 to the last entry. For example,
                    // with Level2 = 40 the tooltip shows VolList[40] through the final value.
                    Image_GPU_Voltage_Tip.ToolTip = "Voltage Range : " + VolList[acc] + " ~ " + VolList[VolList.Count - 1] +
                                                           "\nWarning Level : " + VolList[Level2] + " ~ " + VolList[VolList.Count - 1] +
                                                           "\nDefault : " + VolList[defIndex];
                }
            }
            else
            {
                // No matching index: the roulette is set back to index 0 and both voltage inputs
                // are disabled, so the fixed list can't be edited.
                scrollnumber2_GPU_Voltage.SetIndexValue(0);
                scrollnumber2_GPU_Voltage.IsEnabled = false;
                textbox_GPU_Voltage_keyin.IsEnabled = false;
                Image_GPU_Voltage_Tip.ToolTip = "This motherboard does not support GPU Voltage adjusting.";
            }

            //=== Special Case ===//   
            if (GPUFreq == 0)
            { //不開啟GPU時，GPU的電壓設定停用，Frequency顯示為灰色。         
                // Runs after the tooltip above, so when a voltage index exists its range tooltip
                // is replaced by the HD Graphics message.
                if (i != -1)
                {
                    scrollnumber2_GPU_Voltage.SetIndexValue(0);
                    scrollnumber2_GPU_Voltage.IsEnabled = false;
                    textbox_GPU_Voltage_keyin.IsEnabled = false;
                    Image_GPU_Voltage_Tip.ToolTip = "The GPU Voltage is only for Intel(R) HD Graphics.";
                }
                // All three read-out values turn dark grey, whether or not a voltage index was
                // found.
                Label_GPUFrequency_Ratio_Value.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x3F, 0x3F, 0x3F));
                Label_GPUFrequency_Clock_Value.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x3F, 0x3F, 0x3F));
                Label_GPUFrequency_Frequency_Value.Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x3F, 0x3F, 0x3F));
            }
        }
    } 
    
}
