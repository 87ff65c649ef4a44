/*
 * Fills canvas_USB, 936 by 396, with a new USB_Speed_Control built from mb and placed under a
 * 48-high title band, plus a white "USB 3.1 SPEED UP" title. Each call replaces the
 * usb_speed_control field with the control created here.
 */
using System.Windows.Controls;
using System.Windows.Media;
using CommandCenter.MB;
using System.Windows;
using System.Windows.Media.Animation;
using System.ServiceProcess;
using System.Windows.Threading;
using CommandCenter.Toolkit;
namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        private void BuildPage_USB()
        {
            this.canvas_USB.Width = 936;
            this.canvas_USB.Height = 396;

            // Add USB Speed Control
            usb_speed_control = new USB_Speed_Control(mb);
            Canvas.SetLeft(usb_speed_control, 0);
            Canvas.SetTop(usb_speed_control, 48);
            this.canvas_USB.Children.Add(usb_speed_control);

            // Add Title
            Label Label_Title = new Label();
            // Width 468 is half the canvas, so the centred title sits over the left half, as on
            // the OC Genie page.
            Label_Title.Width = 468;
            Label_Title.Height = 48;
            Label_Title.FontSize = 16;
            Label_Title.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            Label_Title.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            Label_Title.Content = "USB 3.1 SPEED UP";
            Label_Title.Foreground = Brushes.White;
            Canvas.SetLeft(Label_Title, 0);
            Canvas.SetTop(Label_Title, 0);
            this.canvas_USB.Children.Add(Label_Title);
        }
    }
}
