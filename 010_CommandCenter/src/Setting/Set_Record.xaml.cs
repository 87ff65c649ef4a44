// Left out of the build: its other members are built from src/Built/Setting/Set_Record.xaml.cs; RecordItem, left here, stands in Setting/set_record.10.xaml.cs.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Charts.Navigation;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using System.Windows.Media.Animation;


namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window
    {
        enum RecordItem { Page_Voltage, Page_FanSpeed, Page_Temperature, Page_History };
    }
}
