// Stand-in for the StickyWindow library (Blue.Windows.StickyWindow), which no registry serves:
// it snaps a WPF window to the edges of the screen's work area when it is moved close to one.
using System.Windows;

namespace Blue.Windows
{
    public class StickyWindow
    {
        private readonly Window window;

        /// <summary>Distance in pixels at which an edge pulls the window onto it.</summary>
        public int StickGap { get; set; } = 20;

        public StickyWindow(Window window)
        {
            this.window = window;
            window.LocationChanged += (s, e) => Stick();
        }

        private void Stick()
        {
            Rect area = SystemParameters.WorkArea;
            double left = window.Left, top = window.Top;
            if (System.Math.Abs(left - area.Left) < StickGap) left = area.Left;
            else if (System.Math.Abs(area.Right - (left + window.ActualWidth)) < StickGap) left = area.Right - window.ActualWidth;
            if (System.Math.Abs(top - area.Top) < StickGap) top = area.Top;
            else if (System.Math.Abs(area.Bottom - (top + window.ActualHeight)) < StickGap) top = area.Bottom - window.ActualHeight;
            if (left != window.Left) window.Left = left;
            if (top != window.Top) window.Top = top;
        }
    }
}
