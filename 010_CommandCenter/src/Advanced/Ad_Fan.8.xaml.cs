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
            /// Later members count up by one from 61, so SystemFan8 is 68.
            /// </summary>
            SystemFan1 = 61,
            SystemFan2,
            SystemFan3,
            SystemFan4,
            SystemFan5,
            SystemFan6,
            SystemFan7,
            SystemFan8,
        }

    }
}
