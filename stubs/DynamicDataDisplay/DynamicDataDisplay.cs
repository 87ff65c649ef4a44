// Stand-in for the DynamicDataDisplay (D3) WPF chart library, which no registry serves. It holds only
// the members the Command Center calls: a Plotter that maps data coordinates onto its area
// through Viewport.Visible, line graphs drawn as polylines, point markers drawn as circles, a
// data-follow label and a cursor line. Written from the callers; build-only here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>A rectangle in data coordinates.</summary>
    public struct DataRect
    {
        public double XMin, YMin, Width, Height;
        public DataRect(double xMin, double yMin, double width, double height) { XMin = xMin; YMin = yMin; Width = width; Height = height; }
        public DataRect(Rect rect) : this(rect.X, rect.Y, rect.Width, rect.Height) { }
        public static implicit operator DataRect(Rect rect) { return new DataRect(rect); }
        public double XMax { get { return XMin + Width; } }
        public double YMax { get { return YMin + Height; } }
    }

    /// <summary>The part of the data plane the plotter shows.</summary>
    public class Viewport2D
    {
        private readonly Plotter plotter;
        private DataRect visible = new DataRect(0, 0, 1, 1);
        internal Viewport2D(Plotter plotter) { this.plotter = plotter; }
        public bool AutoFitToView { get; set; } = true;
        public DataRect Visible { get { return visible; } set { visible = value; plotter.Redraw(); } }

        /// <summary>Maps a data point onto the plotter's area (y grows upwards).</summary>
        public Point DataToScreen(Point p)
        {
            double w = plotter.ActualWidth > 0 ? plotter.ActualWidth : plotter.Width;
            double h = plotter.ActualHeight > 0 ? plotter.ActualHeight : plotter.Height;
            if (double.IsNaN(w)) w = 0;
            if (double.IsNaN(h)) h = 0;
            double x = visible.Width == 0 ? 0 : (p.X - visible.XMin) / visible.Width * w;
            double y = visible.Height == 0 ? 0 : h - (p.Y - visible.YMin) / visible.Height * h;
            return new Point(x, y);
        }

        /// <summary>Maps a point of the plotter's area back onto the data plane.</summary>
        public Point ScreenToData(Point p)
        {
            double w = plotter.ActualWidth, h = plotter.ActualHeight;
            return new Point(w == 0 ? visible.XMin : visible.XMin + p.X / w * visible.Width,
                             h == 0 ? visible.YMin : visible.YMin + (h - p.Y) / h * visible.Height);
        }

        /// <summary>Sets Visible to the bounds of every graph's data.</summary>
        public void FitToView()
        {
            List<Point> all = plotter.Children.OfType<IPlotterGraph>().SelectMany(g => g.Points()).ToList();
            if (all.Count == 0) return;
            double x0 = all.Min(p => p.X), x1 = all.Max(p => p.X), y0 = all.Min(p => p.Y), y1 = all.Max(p => p.Y);
            Visible = new DataRect(x0, y0, Math.Max(x1 - x0, 1e-9), Math.Max(y1 - y0, 1e-9));
        }
    }

    /// <summary>A plotter child that draws data points.</summary>
    public interface IPlotterGraph
    {
        IEnumerable<Point> Points();
        void Render(Plotter plotter);
    }

    /// <summary>The plotter's context menu; Remove takes it off the plotter.</summary>
    public class DefaultContextMenu
    {
        private readonly Plotter plotter;
        internal DefaultContextMenu(Plotter plotter) { this.plotter = plotter; }
        public void Remove() { plotter.ContextMenu = null; }
    }

    /// <summary>A chart area: its Children (graphs, lines, cursor) are drawn on an inner canvas.</summary>
    public class Plotter : ContentControl
    {
        private readonly Canvas canvas = new Canvas { ClipToBounds = true };

        public Plotter()
        {
            Content = canvas;
            Viewport = new Viewport2D(this);
            MouseNavigation = new Canvas();
            DefaultContextMenu = new DefaultContextMenu(this);
            ContextMenu = new ContextMenu();
            MainHorizontalAxis = new Canvas();
            MainVerticalAxis = new Canvas();
            Children.CollectionChanged += Children_CollectionChanged;
            Children.Add(MouseNavigation);
            SizeChanged += (s, e) => Redraw();
        }

        public ObservableCollection<UIElement> Children { get; } = new ObservableCollection<UIElement>();
        public Viewport2D Viewport { get; private set; }
        public UIElement MouseNavigation { get; private set; }
        public DefaultContextMenu DefaultContextMenu { get; private set; }
        public UIElement MainHorizontalAxis { get; set; }
        public UIElement MainVerticalAxis { get; set; }
        public bool LegendVisible { get; set; }

        internal Canvas Canvas { get { return canvas; } }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null) foreach (UIElement u in e.OldItems) { canvas.Children.Remove(u); if (u is PlotterChild c) c.Plotter = null; }
            if (e.Action == NotifyCollectionChangedAction.Reset) canvas.Children.Clear();
            if (e.NewItems != null) foreach (UIElement u in e.NewItems) { canvas.Children.Add(u); if (u is PlotterChild c) c.Plotter = this; }
            Redraw();
        }

        /// <summary>Draws every graph again from its data.</summary>
        public void Redraw()
        {
            if (Viewport == null) return;
            if (Viewport.AutoFitToView && Children.OfType<IPlotterGraph>().Any()) { Viewport.AutoFitToView = false; Viewport.FitToView(); Viewport.AutoFitToView = true; }
            foreach (IPlotterGraph g in Children.OfType<IPlotterGraph>().ToList()) g.Render(this);
        }
    }

    /// <summary>The chart control the pages create.</summary>
    public class ChartPlotter : Plotter
    {
    }

    /// <summary>Base of the elements that live on a plotter.</summary>
    public abstract class PlotterChild : Canvas
    {
        private Plotter plotter;
        public Plotter Plotter { get { return plotter; } internal set { plotter = value; OnPlotterChanged(); } }
        protected virtual void OnPlotterChanged() { }
    }

    /// <summary>A polyline through the points of its data source.</summary>
    public class LineGraph : PlotterChild, IPlotterGraph
    {
        private readonly Polyline line = new Polyline();
        private IPointDataSource dataSource;

        public LineGraph() { Children.Add(line); }
        public LineGraph(IPointDataSource dataSource) : this() { DataSource = dataSource; }

        public IPointDataSource DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource != null) dataSource.DataChanged -= OnDataChanged;
                dataSource = value;
                if (dataSource != null) dataSource.DataChanged += OnDataChanged;
                OnDataChanged(this, EventArgs.Empty);
            }
        }

        public Pen LinePen
        {
            get { return new Pen(line.Stroke, line.StrokeThickness); }
            set { line.Stroke = value.Brush; line.StrokeThickness = value.Thickness; }
        }
        public Brush Stroke { get { return line.Stroke; } set { line.Stroke = value; } }
        public double StrokeThickness { get { return line.StrokeThickness; } set { line.StrokeThickness = value; } }
        public string Description { get; set; }

        private void OnDataChanged(object sender, EventArgs e) { if (Plotter != null) Render(Plotter); }
        protected override void OnPlotterChanged() { if (Plotter != null) Render(Plotter); }

        public IEnumerable<Point> Points() { return dataSource == null ? Enumerable.Empty<Point>() : dataSource.GetPoints(); }

        public void Render(Plotter plotter)
        {
            line.Points = new PointCollection(Points().Select(plotter.Viewport.DataToScreen));
        }
    }

    /// <summary>Draws a marker at each point of its data source.</summary>
    public class MarkerPointsGraph : PlotterChild, IPlotterGraph
    {
        private IPointDataSource dataSource;

        public MarkerPointsGraph() { }
        public MarkerPointsGraph(IPointDataSource dataSource) { DataSource = dataSource; }

        public ElementPointMarker Marker { get; set; }
        public IPointDataSource DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource != null) dataSource.DataChanged -= OnDataChanged;
                dataSource = value;
                if (dataSource != null) dataSource.DataChanged += OnDataChanged;
                OnDataChanged(this, EventArgs.Empty);
            }
        }

        private void OnDataChanged(object sender, EventArgs e) { if (Plotter != null) Render(Plotter); }
        protected override void OnPlotterChanged() { if (Plotter != null) Render(Plotter); }

        public IEnumerable<Point> Points() { return dataSource == null ? Enumerable.Empty<Point>() : dataSource.GetPoints(); }

        public void Render(Plotter plotter)
        {
            Children.Clear();
            if (Marker == null) return;
            foreach (Point p in Points())
            {
                UIElement e = Marker.CreateMarker();
                Point s = plotter.Viewport.DataToScreen(p);
                Canvas.SetLeft(e, s.X - Marker.Size / 2);
                Canvas.SetTop(e, s.Y - Marker.Size / 2);
                Children.Add(e);
            }
        }
    }

    /// <summary>What AddLineGraph returns when a marker is given.</summary>
    public class LineAndMarker<T>
    {
        public LineGraph LineGraph { get; set; }
        public T MarkerGraph { get; set; }
    }

    /// <summary>A label that follows the graph point nearest to the mouse.</summary>
    public class DataFollowChart : PlotterChild
    {
        private readonly TextBlock label = new TextBlock();
        private readonly LineGraph graph;

        public DataFollowChart(LineGraph graph)
        {
            this.graph = graph;
            Children.Add(label);
            IsHitTestVisible = false;
        }

        public int ClosestPointIndex { get; private set; } = -1;
        public Func<object> CustomDataContextCallback { get; set; }

        protected override void OnPlotterChanged()
        {
            if (Plotter != null) Plotter.MouseMove += Plotter_MouseMove;
        }

        private void Plotter_MouseMove(object sender, MouseEventArgs e)
        {
            List<Point> points = graph.Points().ToList();
            if (points.Count == 0) { ClosestPointIndex = -1; return; }
            double x = Plotter.Viewport.ScreenToData(e.GetPosition(Plotter)).X;
            int best = 0;
            for (int i = 1; i < points.Count; i++)
                if (Math.Abs(points[i].X - x) < Math.Abs(points[best].X - x)) best = i;
            ClosestPointIndex = best;
            object text = CustomDataContextCallback != null ? CustomDataContextCallback() : points[best];
            label.Text = Convert.ToString(text);
            Point s = Plotter.Viewport.DataToScreen(points[best]);
            Canvas.SetLeft(label, s.X);
            Canvas.SetTop(label, s.Y);
        }
    }

    public static class Plotter2DExtensions
    {
        /// <summary>Adds a line of the given color and thickness.</summary>
        public static LineGraph AddLineGraph(this Plotter plotter, IPointDataSource dataSource, Color color, double thickness)
        {
            LineGraph graph = new LineGraph(dataSource) { Stroke = new SolidColorBrush(color), StrokeThickness = thickness };
            plotter.Children.Add(graph);
            return graph;
        }

        /// <summary>Adds a line drawn with the pen and, when a marker is given, a marker at each point.</summary>
        public static LineAndMarker<MarkerPointsGraph> AddLineGraph(this Plotter plotter, IPointDataSource dataSource, Pen linePen, ElementPointMarker marker, string description)
        {
            LineAndMarker<MarkerPointsGraph> result = new LineAndMarker<MarkerPointsGraph>();
            result.LineGraph = new LineGraph(dataSource) { LinePen = linePen, Description = description };
            plotter.Children.Add(result.LineGraph);
            if (marker != null)
            {
                result.MarkerGraph = new MarkerPointsGraph(dataSource) { Marker = marker };
                plotter.Children.Add(result.MarkerGraph);
            }
            return result;
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    /// <summary>A source of points for a graph.</summary>
    public interface IPointDataSource
    {
        IEnumerable<Point> GetPoints();
        event EventHandler DataChanged;
    }

    /// <summary>Points taken from a sequence of T through the X/Y mappings; raises DataChanged when an observable collection changes.</summary>
    public class EnumerableDataSource<T> : IPointDataSource
    {
        private Func<T, double> xMapping;
        private Func<T, double> yMapping;
        private Func<T, Point> xyMapping;

        public EnumerableDataSource(IEnumerable<T> data)
        {
            Data = data;
            if (data is INotifyCollectionChanged n) n.CollectionChanged += (s, e) => RaiseDataChanged();
        }

        public IEnumerable<T> Data { get; private set; }
        public event EventHandler DataChanged;

        public void SetXMapping(Func<T, double> mapping) { xMapping = mapping; }
        public void SetYMapping(Func<T, double> mapping) { yMapping = mapping; }
        public void SetXYMapping(Func<T, Point> mapping) { xyMapping = mapping; }
        public void RaiseDataChanged() { DataChanged?.Invoke(this, EventArgs.Empty); }

        public IEnumerable<Point> GetPoints()
        {
            foreach (T item in Data.ToList())
            {
                if (xyMapping != null) yield return xyMapping(item);
                else if (item is Point p && xMapping == null && yMapping == null) yield return p;
                else yield return new Point(xMapping != null ? xMapping(item) : 0, yMapping != null ? yMapping(item) : 0);
            }
        }
    }

    public static class DataSourceExtensions
    {
        public static EnumerableDataSource<Point> AsDataSource(this IEnumerable<Point> points)
        {
            EnumerableDataSource<Point> source = new EnumerableDataSource<Point>(points);
            source.SetXYMapping(p => p);
            return source;
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.PointMarkers
{
    /// <summary>Makes the element drawn at each marked point.</summary>
    public abstract class ElementPointMarker
    {
        public double Size { get; set; } = 5;
        public Brush Brush { get; set; } = Brushes.Black;
        public Brush Fill { get; set; } = Brushes.Black;
        public abstract UIElement CreateMarker();
    }

    /// <summary>A circle; BallColorType names the ball's colour ("red" or "white") and overrides Fill.</summary>
    public class CircleElementPointMarker : ElementPointMarker
    {
        public string BallColorType { get; set; }

        public override UIElement CreateMarker()
        {
            Brush fill = Fill;
            if (BallColorType == "red") fill = Brushes.Red;
            else if (BallColorType == "white") fill = Brushes.White;
            return new Ellipse { Width = Size, Height = Size, Fill = fill, Stroke = Brush };
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.Charts
{
    /// <summary>A horizontal line across the plotter at Value (data y).</summary>
    public class HorizontalLine : PlotterChild, IPlotterGraph
    {
        private readonly Line line = new Line();
        public HorizontalLine() { Children.Add(line); }
        public double Value { get; set; }
        public Brush Stroke { get { return line.Stroke; } set { line.Stroke = value; } }
        public double StrokeThickness { get { return line.StrokeThickness; } set { line.StrokeThickness = value; } }
        public DoubleCollection StrokeDashArray { get { return line.StrokeDashArray; } set { line.StrokeDashArray = value; } }
        protected override void OnPlotterChanged() { if (Plotter != null) Render(Plotter); }
        public IEnumerable<Point> Points() { return Enumerable.Empty<Point>(); }
        public void Render(Plotter plotter)
        {
            double y = plotter.Viewport.DataToScreen(new Point(0, Value)).Y;
            line.X1 = 0; line.X2 = plotter.ActualWidth; line.Y1 = y; line.Y2 = y;
        }
    }
}

namespace Microsoft.Research.DynamicDataDisplay.Charts.Navigation
{
    /// <summary>A vertical (and optionally horizontal) line that follows the mouse over the plotter.</summary>
    public class CursorCoordinateGraph : PlotterChild
    {
        private readonly Line vertical = new Line();
        private readonly Line horizontal = new Line();

        public CursorCoordinateGraph()
        {
            Children.Add(vertical);
            Children.Add(horizontal);
            IsHitTestVisible = false;
            LineStroke = Brushes.Gray;
        }

        public bool ShowHorizontalLine { get; set; } = true;
        public bool ShowVerticalLine { get; set; } = true;
        public Brush LineStroke { get { return vertical.Stroke; } set { vertical.Stroke = value; horizontal.Stroke = value; } }

        protected override void OnPlotterChanged()
        {
            if (Plotter != null) Plotter.MouseMove += Plotter_MouseMove;
        }

        private void Plotter_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.GetPosition(Plotter);
            vertical.Visibility = ShowVerticalLine ? Visibility.Visible : Visibility.Hidden;
            horizontal.Visibility = ShowHorizontalLine ? Visibility.Visible : Visibility.Hidden;
            vertical.X1 = vertical.X2 = p.X; vertical.Y1 = 0; vertical.Y2 = Plotter.ActualHeight;
            horizontal.Y1 = horizontal.Y2 = p.Y; horizontal.X1 = 0; horizontal.X2 = Plotter.ActualWidth;
        }
    }
}
