// Ad_SensorControl: the state its pieces share and none declares: which temperature sensor each fan
// follows (bcpu, bnb, bsys..bsys10), the start of a fan drag, the window handle for dragging the
// window, and the snapping helper.
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace CommandCenter.Advanced
{
    public partial class Ad_SensorControl : Window
    {
        private bool bcpu, bnb, bsys, bsys2, bsys3, bsys4, bsys5, bsys6, bsys7, bsys8, bsys9, bsys10;
        private double canvasLeft, canvasTop;
        private Point mouseClick;
        private HwndSource hwndSource;
        private Blue.Windows.StickyWindow _stickyWindow;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
    }
}
