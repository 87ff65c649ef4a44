/*
 * Attaches a Win32 message hook once the window's handle exists and creates a sticky-window helper
 * on load, and adds integer helpers for packing lParam values and for scaled multiply-divide. The
 * hook passes every message through unhandled.
 */
using System;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

using System.Drawing;
using Blue.Windows;

using System.ServiceProcess;//For XP

//My Class
using CommandCenter.MB;
using CommandCenter.DDR.Timing;

namespace CommandCenter.Advanced
{
    public partial class Ad_DRAM : Window
    {

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            hwndSource = PresentationSource.FromVisual(sender as Visual) as HwndSource;
            hwndSource.AddHook(WndProc);
        }
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }
        private int MakeLParam(int LoWord, int HiWord)
        {
            // The low word is masked so a negative LoWord cannot spill into the high half; LoWord
            // 0x10, HiWord 2 gives 0x00020010.
            return (HiWord << 16) | (LoWord & 0xFFFF);
        }

        private void window1Loaded(object sender, RoutedEventArgs e)
        {
            _stickyWindow = new Blue.Windows.StickyWindow(this);
        }
        public static int MulDiv(int number, int numerator, int denominator)
        {
            // Widening to long keeps the product from overflowing before dividing: 100000 * 100000
            // / 1000 gives 10000000.
            return (int)((long)number * numerator / denominator);
        }
    }
}
