// AdvancedIcon_Channel: the row of icons at the bottom of the main window that opens the advanced and
// setting windows (the main window's pop_* methods), one icon per PopIconImage.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CommandCenter.MB;

namespace CommandCenter.Toolkit
{
    public class AdvancedIcon_Channel : UserControl
    {
        private readonly MainWindow main;
        private readonly StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };

        public AdvancedIcon_Channel(MainWindow _main, Mainboard _mb)
        {
            main = _main;
            Content = panel;
            foreach (PopIconImage icon in Enum.GetValues(typeof(PopIconImage)))
            {
                if (icon == PopIconImage.USB) continue;
                Image img = new Image { Width = 40, Height = 40, Margin = new Thickness(2, 0, 2, 0), Tag = icon, ToolTip = icon.ToString(), Cursor = Cursors.Hand };
                img.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "AdvancedIcon\\" + icon + ".png"));
                img.MouseLeftButtonUp += Icon_MouseLeftButtonUp;
                panel.Children.Add(img);
            }
        }

        /// <summary>Width of the row (the main window narrows it in its half size).</summary>
        public void SetWidth(int iWidth)
        {
            Width = iWidth;
        }

        private void Icon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            switch ((PopIconImage)((Image)sender).Tag)
            {
                case PopIconImage.Voltage: main.pop_Voltage(); break;
                case PopIconImage.Fan: main.pop_FAN(); break;
                case PopIconImage.DRAM: main.pop_DRAM(); break;
                case PopIconImage.Record: main.pop_Record(); break;
                case PopIconImage.Warning: main.pop_Warning(); break;
                case PopIconImage.Mobile: main.pop_Mobile(); break;
                case PopIconImage.Motherboard: main.pop_Motherboard(); break;
                case PopIconImage.CPU: main.pop_CPU(); break;
                case PopIconImage.Memory: main.pop_Memory(); break;
                case PopIconImage.HWMonitor: main.pop_HW(); break;
                case PopIconImage.LED: main.pop_LED(); break;
                case PopIconImage.SensorControl: main.pop_SensorControl(); break;
            }
        }
    }
}
