// Left out of the build: its constructor is built from src/Built/Toolkit/Tagbutton_combine.xaml.cs; the fields, SetPress and the click handlers left here stand in Toolkit/TagButton_Combine.2.xaml.cs.
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommandCenter.Toolkit
{
    /// <summary>
    /// Tagbutton_combine.xaml 的互動邏輯
    /// </summary>
    public partial class TagButton_Combine : UserControl
    {
        /// <summary>
        /// Kept as object and cast on each click; when it is not a MainWindow, a click moves only
        /// the highlight and no page changes.
        /// </summary>
        private object main;

        private TagPage pagenow;

        private TagButton t1 = null;

        private TagButton t2 = null;

        private TagButton t3 = null;

        private TagButton t4 = null;

        /// <summary>
        /// Marks one tab as selected and clears the others. All three CPU pages light the first
        /// tab; a TagPage value not listed leaves every tab unchanged.
        /// </summary>
        public void SetPress(TagPage page) {
            switch (page)
            {
                case TagPage.CPU1:
                    t1.SetPressed(true);
                    t2.SetPressed(false);
                    t3.SetPressed(false);
                    if (t4 != null) t4.SetPressed(false);
                    break;
                case TagPage.CPU2:
                t1.SetPressed(true);
                    t2.SetPressed(false);
                    t3.SetPressed(false);
                    if (t4 != null) t4.SetPressed(false);
                    break;
                case TagPage.CPU3:
                t1.SetPressed(true);
                    t2.SetPressed(false);
                    t3.SetPressed(false);
                    if (t4 != null) t4.SetPressed(false);
                    break;
                case TagPage.DRAM:
                t1.SetPressed(false);
                    t2.SetPressed(true);
                    t3.SetPressed(false);
                    if (t4 != null) t4.SetPressed(false);
                    break;
                case TagPage.GPU:
                t1.SetPressed(false);
                    t2.SetPressed(false);
                    t3.SetPressed(true);
                    if (t4 != null) t4.SetPressed(false);
                    break;
                case TagPage.OCGenie:
                t1.SetPressed(false);
                    t2.SetPressed(false);
                    t3.SetPressed(false);
                    t4.SetPressed(true);
                    break;
            }
        }

        /// <summary>
        /// Attached to the TagButton, so it runs after the TextBlock's own mouse-up handler and its
        /// SetPress overrides that look. The page switch is requested before the highlight moves.
        /// </summary>
        private void t1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow _main = main as MainWindow;
            if (_main != null) _main.TageButton_ChangePage(TagPage.CPU1);
            this.SetPress(TagPage.CPU1);
        }

        private void t2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow _main = main as MainWindow;
            if (_main != null) _main.TageButton_ChangePage(TagPage.DRAM);
            this.SetPress(TagPage.DRAM);
        }

        private void t3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow _main = main as MainWindow;
            if (_main != null) _main.TageButton_ChangePage(TagPage.GPU);
            this.SetPress(TagPage.GPU);
        }

        private void t4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow _main = main as MainWindow;
            if (_main != null) _main.TageButton_ChangePage(TagPage.OCGenie);
            this.SetPress(TagPage.OCGenie);
        }
    }
}
