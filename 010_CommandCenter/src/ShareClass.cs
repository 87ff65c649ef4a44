// ShareClass: helpers the main window shares; CeaterAnimation_Xmove makes the storyboard that slides
// the page strip along X.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CommandCenter
{
    public static class ShareClass
    {
        /// <summary>A storyboard moving target's Canvas.Left from fromX to toX in time milliseconds after delay milliseconds.</summary>
        public static Storyboard CeaterAnimation_Xmove(UIElement target, double fromX, double toX, double time, double delay)
        {
            DoubleAnimation move = new DoubleAnimation(fromX, toX, new Duration(TimeSpan.FromMilliseconds(time)));
            move.BeginTime = TimeSpan.FromMilliseconds(delay);
            Storyboard.SetTarget(move, target);
            Storyboard.SetTargetProperty(move, new PropertyPath(Canvas.LeftProperty));
            Storyboard sboard = new Storyboard();
            sboard.Children.Add(move);
            return sboard;
        }
    }
}
