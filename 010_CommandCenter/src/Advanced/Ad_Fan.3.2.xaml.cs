// Left out of the build: its other members are built from src/Built/Advanced/Ad_Fan.3.2.xaml.cs; the element fields and InitializeComponent left here stand in the code the markup compiler makes from Ad_Fan.xaml, SystemFanID in Advanced/Ad_Fan.8.xaml.cs.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Management;
using System.ServiceProcess;
using System.Security.Principal;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Ad_Fan.xaml 的互動邏輯
    /// </summary>
    public partial class Ad_Fan : Window
    {
        #region layout
        internal Canvas canvas_fan;
        internal Image Image_bg;
        internal Image Image_Icon;
        internal Image Image_close;
        internal Image Image_Hidden;

        public void InitializeComponent()
        {
            NameScope.SetNameScope(this, new NameScope());

            this.canvas_fan = new Canvas();
            this.Image_bg = new Image();
            this.Image_Icon = new Image();
            this.Image_close = new Image();
            this.Image_Hidden = new Image();

            this.canvas_fan.Children.Add(this.Image_bg);
            this.canvas_fan.Children.Add(this.Image_Icon);
            this.canvas_fan.Children.Add(this.Image_close);
            this.canvas_fan.Children.Add(this.Image_Hidden);

            this.RegisterName("canvas_fan", this.canvas_fan);
            this.RegisterName("Image_bg", this.Image_bg);
            this.RegisterName("Image_Icon", this.Image_Icon);
            this.RegisterName("Image_close", this.Image_close);
            this.RegisterName("Image_Hidden", this.Image_Hidden);

            this.Content = this.canvas_fan;
        }
        #endregion
        #region protect
        /// <summary>
        /// These numbers serve as fan IDs for the sMB calls. The same values are stored in
        /// CurrentPage and passed as FanContol, so all three must stay in step.
        /// </summary>
        enum SystemFanID
        {
            SystemFan1 = 0x37,
            SystemFan2 = 0x38,
            SystemFan3 = 0x39,
            SystemFan4 = 0x3A,
            SystemFan5 = 0x3B
        }
        #endregion
    }
}
