/*
 * Code-behind for a XAML user control whose only logic loads its markup content.
 */
#region Using Directives

using System.Windows;
using System.Windows.Controls;
#endregion Using Directives


namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Interaction logic for GradiantVLine.xaml
    /// </summary>
    public partial class GradiantVLine : UserControl
    {
        public GradiantVLine()
        {

            // Skipping this call leaves the control empty.
            InitializeComponent();

        }
    }
}
