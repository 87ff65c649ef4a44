// Left out of the build: its other members are built from src/Built/Setting/Set_Record.9.xaml.cs; RecordItem, left here, stands in Setting/set_record.10.xaml.cs.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using CommandCenter.MB;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Set_Record.xaml 的互動邏輯
    /// </summary>
    public partial class Set_Record : Window
    {
        /// <summary>
        /// Page numbers start at 1 and are compared against directRecordPage to pick which
        /// recording flag governs the Play button.
        /// </summary>
        public enum RecordItem
        {
            Page_Voltage = 1,
            Page_FanSpeed = 2,
            Page_Temperature = 3
        }
    }
}
