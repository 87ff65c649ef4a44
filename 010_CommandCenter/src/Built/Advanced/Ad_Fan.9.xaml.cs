// Built part of Advanced/Ad_Fan.9.xaml.cs: that file stays out of the build because another piece holds some of its members; this copy keeps the rest of it unchanged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using CommandCenter;
using CommandCenter.Toolkit;
using CommandCenter.Class;


using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;

using System.Xml.Serialization;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {

        #region Class Global Variable
        MessageBoxDlg messageboxdlg = null;

        #endregion
        #region 3D Chart
        #endregion
        #region Chart Point and Fan Device
        #endregion
        #region Points Data ForFanDevice
        #endregion

        #region Auto Fan
        bool bAutoFan = false;

        #endregion
        #region Constructor
        #endregion
    }
}
