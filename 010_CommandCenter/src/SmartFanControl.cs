// SmartFanControl: the smart-fan curve editor of the CPU fan page and the advanced fan window. Four
// knots (Min, Min_2, Max_2, Max) on a temperature (x, 0..100 °C) by speed (y, 0..100 %) plane,
// joined by a line; a knot is dragged with the mouse and stays between its neighbours.
// CustomDataContextCallback runs on every move and once more when the mouse is released
// (MouseStatus false then); MoveSYSPointMin/Max describe the first and last knot.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CommandCenter
{
    public class SmartFanControl : UserControl
    {
        private const int MIN = 0, MIN_2 = 1, MAX_2 = 2, MAX = 3;
        private readonly Canvas canvas = new Canvas { Background = Brushes.Transparent, ClipToBounds = true };
        private readonly Polyline line = new Polyline { Stroke = Brushes.White, StrokeThickness = 2 };
        private readonly Ellipse[] knots = new Ellipse[4];
        private readonly int[] degree = { 40, 50, 70, 80 };
        private readonly int[] percentage = { 20, 40, 60, 100 };
        private readonly bool[] used = new bool[4];
        private int dragged = -1;

        /// <summary>"CPU" or "SYS": which kind of fan the curve is for.</summary>
        public string FanKind { get; private set; }
        public Func<object> CustomDataContextCallback { get; set; }
        public int iChartType { get; set; }
        public object iDataContext { get; set; }
        /// <summary>True while a knot is held with the mouse.</summary>
        public bool MouseStatus { get; private set; }
        /// <summary>Set by the owner while it loads a saved curve and when the load is done.</summary>
        public bool SmartFanLoad { get; set; }
        public bool SmartFanLoadEnd { get; set; }
        public string MoveSYSPointMin { get { return Describe(MIN); } }
        public string MoveSYSPointMax { get { return Describe(MAX); } }

        public SmartFanControl(string fanKind)
        {
            FanKind = fanKind;
            Content = canvas;
            canvas.Children.Add(line);
            for (int i = 0; i < knots.Length; i++)
            {
                int index = i;
                knots[i] = new Ellipse { Width = 14, Height = 14, Fill = Brushes.White, Cursor = Cursors.Hand, Visibility = Visibility.Hidden };
                knots[i].MouseLeftButtonDown += (s, e) => { dragged = index; MouseStatus = true; canvas.CaptureMouse(); e.Handled = true; };
                canvas.Children.Add(knots[i]);
            }
            canvas.MouseMove += Canvas_MouseMove;
            canvas.MouseLeftButtonUp += (s, e) => EndDrag();
            canvas.LostMouseCapture += (s, e) => EndDrag();
            SizeChanged += (s, e) => Redraw();
        }

        private string Describe(int knot) { return string.Format("{0}℃ / {1}%", degree[knot], percentage[knot]); }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragged < 0) return;
            Point p = e.GetPosition(canvas);
            double w = Math.Max(ActualWidth, 1), h = Math.Max(ActualHeight, 1);
            int lowLimit = 0, highLimit = 100;
            for (int i = dragged - 1; i >= 0; i--) if (used[i]) { lowLimit = degree[i] + 1; break; }
            for (int i = dragged + 1; i < 4; i++) if (used[i]) { highLimit = degree[i] - 1; break; }
            degree[dragged] = Math.Max(lowLimit, Math.Min(highLimit, (int)Math.Round(p.X / w * 100)));
            percentage[dragged] = Math.Max(0, Math.Min(100, (int)Math.Round((h - p.Y) / h * 100)));
            Redraw();
            CustomDataContextCallback?.Invoke();
        }

        private void EndDrag()
        {
            if (dragged < 0) return;
            dragged = -1;
            MouseStatus = false;
            if (canvas.IsMouseCaptured) canvas.ReleaseMouseCapture();
            CustomDataContextCallback?.Invoke();
        }

        private void SetPosition(int knot, int temp, int speed, bool raiseCallback)
        {
            degree[knot] = Math.Max(0, Math.Min(100, temp));
            percentage[knot] = Math.Max(0, Math.Min(100, speed));
            used[knot] = true;
            knots[knot].Visibility = Visibility.Visible;
            Redraw();
            if (raiseCallback) CustomDataContextCallback?.Invoke();
        }

        private void Redraw()
        {
            double w = ActualWidth > 0 ? ActualWidth : Width, h = ActualHeight > 0 ? ActualHeight : Height;
            if (double.IsNaN(w) || double.IsNaN(h)) return;
            PointCollection points = new PointCollection();
            for (int i = 0; i < 4; i++)
            {
                if (!used[i]) continue;
                Point p = new Point(degree[i] / 100.0 * w, h - percentage[i] / 100.0 * h);
                points.Add(p);
                Canvas.SetLeft(knots[i], p.X - knots[i].Width / 2);
                Canvas.SetTop(knots[i], p.Y - knots[i].Height / 2);
            }
            line.Points = points;
        }

        public void SetPositionForMinValue(int temp, int speed, string fanKind, bool raiseCallback = false, bool unused = false) { SetPosition(MIN, temp, speed, raiseCallback); }
        public void SetPositionForMin_2Value(int temp, int speed, string fanKind, bool raiseCallback = false, bool unused = false) { SetPosition(MIN_2, temp, speed, raiseCallback); }
        public void SetPositionForMax_2Value(int temp, int speed, string fanKind, bool raiseCallback = false, bool unused = false) { SetPosition(MAX_2, temp, speed, raiseCallback); }
        public void SetPositionForMaxValue(int temp, int speed, string fanKind, bool raiseCallback = false, bool unused = false) { SetPosition(MAX, temp, speed, raiseCallback); }

        public int GetCurrentMinDegree() { return degree[MIN]; }
        public int GetCurrentMin_2Degree() { return degree[MIN_2]; }
        public int GetCurrentMax_2Degree() { return degree[MAX_2]; }
        public int GetCurrentMaxDegree() { return degree[MAX]; }
        public int GetCurrentMinPercentage(string fanKind) { return percentage[MIN]; }
        public int GetCurrentMin_2Percentage(string fanKind) { return percentage[MIN_2]; }
        public int GetCurrentMax_2Percentage(string fanKind) { return percentage[MAX_2]; }
        public int GetCurrentMaxPercentage(string fanKind) { return percentage[MAX]; }
    }
}
