/*
 * Adds to the main window a timer-event handler whose only job is to call RefreshMonitor on each
 * tick.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Management;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Input;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {

        //畫面更新
        private void Timer_UpDate(object sender, EventArgs e)
        {
            // The sender and event arguments are ignored, so every tick triggers the same refresh.
            RefreshMonitor();
        }

    }
}
