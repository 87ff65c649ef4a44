// Built part of MainWindow.5.xaml.cs: that file stays out of the build because another piece holds some of its members; this copy keeps the rest of it unchanged.
using System;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using CommandCenter.MB;
using CommandCenter.Class;
using CommandCenter.Toolkit;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {

        private void sboardNoChange_Completed_Function()
        {
    	if ( CurrentPage == TagPage.Home || CurrentPage == TagPage.CPU2 ) {
    		DT_AnimationOtherFreq.Start();
    		DT_SmartFanMode.Start();
    		DT_AutoFanStart.Start();
    	}

            if (string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_Health_Detective_Item_Found, 0)))
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }

            lock (changeLock)
            {
                isInMove = false;
            }
        }
    }
}
