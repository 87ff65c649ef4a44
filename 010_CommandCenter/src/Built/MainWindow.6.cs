// Built part of MainWindow.6.cs: that file stays out of the build because another piece holds some of its members; this copy keeps the rest of it unchanged. Timer_UpDate, empty in that file, gets its body here: the sensor refresh.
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

                    #region Command Center Add parameter
                    #endregion

        //畫面更新
        private void Timer_UpDate(object sender, EventArgs e)
        {
            RefreshMonitor();
        }

        #region UI change
        #endregion
        #region Common textbox events
        #endregion
    }
}
