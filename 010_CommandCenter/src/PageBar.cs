// PageBar: the row of dots under the main pages; the dot of the page on view is filled with the
// colour given to the constructor.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CommandCenter
{
    public class PageBar : StackPanel
    {
        private readonly List<Ellipse> dots = new List<Ellipse>();
        private readonly Brush nowBrush;

        public PageBar(Color nowColor)
        {
            nowBrush = new SolidColorBrush(nowColor);
            Orientation = Orientation.Horizontal;
        }

        /// <summary>Makes count dots (one per page position).</summary>
        public void CreatePageEllipse(int count)
        {
            Children.Clear();
            dots.Clear();
            for (int i = 0; i < count; i++)
            {
                Ellipse dot = new Ellipse { Width = 8, Height = 8, Margin = new System.Windows.Thickness(4, 0, 4, 0), Fill = Brushes.Gray };
                dots.Add(dot);
                Children.Add(dot);
            }
        }

        /// <summary>Fills the dot of page number page (1 for the first).</summary>
        public void SelectPage(int page)
        {
            for (int i = 0; i < dots.Count; i++)
                dots[i].Fill = i == page - 1 ? nowBrush : Brushes.Gray;
        }
    }
}
