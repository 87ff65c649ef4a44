using System.Windows;
using System.Windows.Controls;



namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {
        private enum SystemFanID
        {
            /// <summary>
            /// Members count up from 0: the window's per-fan arrays are indexed by them, and
            /// MAXSystemFan is their length.
            /// </summary>
            SystemFan1,
            SystemFan2,
            SystemFan3,
            SystemFan4,
            SystemFan5,
            SystemFan6,
            SystemFan7,
            SystemFan8,
            MAXSystemFan
        }

    }
}
