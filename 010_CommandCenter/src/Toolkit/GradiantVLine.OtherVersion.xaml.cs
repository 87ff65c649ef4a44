/*
 * WPF user control whose constructor loads its XAML-defined content.
 */
using System.Windows.Controls;
namespace CommandCenter.Toolkit
{
  public partial class GradiantVLine : UserControl
  {
    public GradiantVLine()
    {
      // Builds the markup's elements; they don't exist before this call.
      InitializeComponent();
    }
  }
}
