/*
 * Declares two instance fields for the partial Ad_Fan window: a MessageBoxDlg reference and a
 * boolean flag, both starting at their default values.
 */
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
        /// <summary>
        /// Starts as null, so code reading it must check for null before using the dialog.
        /// </summary>
        MessageBoxDlg messageboxdlg = null;

        #endregion

        #region Auto Fan
        /// <summary>
        /// Instance field, so each Ad_Fan window keeps its own value, starting false.
        /// </summary>
        bool bAutoFan = false;

        #endregion
    }
}
