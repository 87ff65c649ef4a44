// MessageBoxDlg: the shorter constructors the callers use; they take the skin's image folder.
namespace CommandCenter
{
    public partial class MessageBoxDlg
    {
        public MessageBoxDlg(string _sMSG)
            : this(_sMSG, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 0)
        {
        }

        public MessageBoxDlg(string _sMSG, int _style)
            : this(_sMSG, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, _style)
        {
        }
    }
}
