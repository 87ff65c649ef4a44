// ApplyBtn: the Default/Apply/Save/Load buttons of the setting windows: a caption over the button
// picture; Tag is the caption (the windows tell the buttons apart by it); SetDisable greys it out
// and takes the clicks away.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace CommandCenter
{
    public class ApplyBtn : UserControl
    {
        private readonly Image image = new Image { Stretch = Stretch.Fill };
        private readonly TextBlock caption = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center, Foreground = Brushes.White };

        public ApplyBtn(string sCaption, int iWidth)
        {
            Width = iWidth;
            Tag = sCaption;
            caption.Text = sCaption;
            Grid grid = new Grid();
            grid.Children.Add(image);
            grid.Children.Add(caption);
            Content = grid;
            SetPicture("default");
            MouseEnter += (s, e) => SetPicture("over");
            MouseLeave += (s, e) => SetPicture("default");
            MouseLeftButtonDown += (s, e) => SetPicture("down");
        }

        private void SetPicture(string state)
        {
            if (!IsEnabled) state = "disable";
            image.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + "Setting\\button_" + state + ".png"));
        }

        public void SetDisable(bool bDisable)
        {
            IsEnabled = !bDisable;
            caption.Foreground = bDisable ? Brushes.Gray : Brushes.White;
            SetPicture("default");
        }
    }
}
