// ShareClass: helpers the main window shares; CeaterAnimation_Xmove makes the storyboard that slides
// the page strip along X.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace CommandCenter
{
    public static class ShareClass
    {
        /// <summary>
        /// A storyboard that shifts target along X from fromX to toX (offsets from where its Canvas.Left
        /// already puts it, so toX 0 ends at that place) in time milliseconds after delay milliseconds.
        /// </summary>
        public static Storyboard CeaterAnimation_Xmove(UIElement target, double fromX, double toX, double time, double delay)
        {
            if (!(target.RenderTransform is TranslateTransform)) target.RenderTransform = new TranslateTransform();
            DoubleAnimation move = new DoubleAnimation(fromX, toX, new Duration(TimeSpan.FromMilliseconds(time)));
            move.BeginTime = TimeSpan.FromMilliseconds(delay);
            Storyboard.SetTarget(move, target);
            Storyboard.SetTargetProperty(move, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            Storyboard sboard = new Storyboard();
            sboard.Children.Add(move);
            return sboard;
        }
    }
}
