/*
 * A 22×22 info icon that shows caller-set tooltip text. It swaps between the default and hover
 * images from the shared image path as the mouse enters and leaves.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommandCenter.Toolkit
{
    public partial class ToolTip_Icon : UserControl
    {
        public ToolTip_Icon()
        {
            InitializeComponent();
            tip.Width = 22;
            tip.Height = 22;

            //Add Event
            this.MouseLeave +=new MouseEventHandler(UIBtn_MouseLeave);
            this.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
        }

        public void SetMotherboard()
        {
            // Loads the default image. The mouse handlers only swap images on hover, so this sets
            // the initial picture.
            tip.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\tip_default.png"));
        }

        public void SetToolTip(string str)
        {
            tip.ToolTip = str;
        }

        private void UIBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            tip.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\tip_default.png"));
        }

        private void UIBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            // Enter shows the hover image and leave restores the default. Both build pack URIs
            // from MOTHERBOARD_VARIABLE.Image_Path.
            tip.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + @"Common\tip_over.png"));
        }
    }
}
