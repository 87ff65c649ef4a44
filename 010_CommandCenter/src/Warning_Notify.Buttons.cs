// Warning_Notify: the button and picture-state numbers its SetUIBtnStatus uses.
using System.Windows;

namespace CommandCenter
{
    public partial class Warning_Notify : Window
    {
        private enum UIBtn { Exit }
        private enum UIBtnStatus { Default, Over, Down, Disable }
    }
}
