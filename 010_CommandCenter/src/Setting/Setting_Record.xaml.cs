/*
 * Builds the record window's legend ticks and resets its history chart data.
 * CreateTickImageAndTitle lays out one legend entry on a canvas from a single anchor point: a
 * 21x21 tick image wired to the shared UIBtn mouse handlers, a 6x6 colour swatch, a title label
 * and an empty value label. ClearHistoryData empties every history point list and seeds it with
 * one point. It then re-applies the identity XY mapping and rebuilds bPressStatus entries 39 to 66
 * from sMB.SystemInfor. Finally it repaints the ticks through SetUIBtnStatus, resets paging, and
 * re-locates points only when the recorder page is current. The SetChartLineVisibility overloads
 * show or hide LineGraph children by position, using bPressStatus as the per-line gate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Linq;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace CommandCenter.Setting
{
    /// <summary>
    /// Interaction logic for Set_Record.xaml
    /// </summary>
    public partial class Set_Record : Window
    {
        #region Chart
        /// <summary>
        /// Places one legend entry relative to (ileft, itop). With ileft = 10 and itop = 20, the
        /// image sits at (10,20), the swatch at (42,27), the title at (53,18) and the value label
        /// at (125,20). bHave picks both the tick picture and the title colour, so an unavailable
        /// item shows a disabled tick with gray text.
        /// </summary>
        void CreateTickImageAndTitle(Canvas canvas, Image image, Rectangle rect, System.Windows.Media.Brush color, Label label_title, ref Label label_value, string sStitle, string sTag, int ileft, int itop, bool bHave = true)
        {
            // The pack URI is built from sPath plus the Setting folder, so both tick images must
            // exist as application resources under that path or BitmapImage fails at load.
            if (bHave)
                image.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_down.png"));
            else            
                image.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + @"Setting\tick_disable.png"));

            image.Width = 21;
            image.Height = 21;
            // Apart from source and position, the Tag is the only value set here that tells one
            // tick image from another inside the shared mouse handlers attached below.
            image.Tag = sTag;
            Canvas.SetLeft(image, ileft);
            Canvas.SetTop(image, itop);
            canvas.Children.Add(image);
            // Each call adds a fresh set of four handlers, so calling this twice with the same
            // Image would make every click run the handlers twice.
            image.MouseLeftButtonUp += new MouseButtonEventHandler(UIBtn_MouseUp);
            image.MouseLeftButtonDown += new MouseButtonEventHandler(UIBtn_MouseDown);
            image.MouseEnter += new MouseEventHandler(UIBtn_MouseEnter);
            image.MouseLeave += new MouseEventHandler(UIBtn_MouseLeave);

            rect.Width = 6;
            rect.Height = 6;
            rect.Fill = color;
            // The swatch starts 32 pixels right of the image, past its 21-pixel width. The 7-pixel
            // drop roughly centres the 6-pixel square against the 21-pixel image: (21 - 6) / 2 =
            // 7.5, truncated to 7.
            Canvas.SetLeft(rect, (ileft + 32));
            Canvas.SetTop(rect, (itop + 7));            
            canvas.Children.Add(rect);

            if (bHave)
                label_title.Foreground = Brushes.White;
            else
                label_title.Foreground = Brushes.Gray;
            
            label_title.Width = 100;
            label_title.Height = 25;
            label_title.FontSize= 13;
            label_title.VerticalContentAlignment = VerticalAlignment.Center;
            label_title.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            label_title.Content = sStitle;
            Canvas.SetLeft(label_title, (ileft + 43));
            // The title is 25 pixels tall against the 21-pixel image, so raising it by 2 pixels,
            // (25 - 21) / 2, centres its text on the tick.
            Canvas.SetTop(label_title, (itop - 2));
            canvas.Children.Add(label_title);

            label_value.Width = 65;
            label_value.Height = 25;
            label_value.FontSize = 13;
            // The value label is always gray and empty here, whatever bHave is; only its position
            // and style are fixed by this method.
            label_value.Foreground = Brushes.Gray;
            label_value.VerticalContentAlignment = VerticalAlignment.Center;
            label_value.FontFamily = new System.Windows.Media.FontFamily("Calibri");
            label_value.Content = "";
            Canvas.SetLeft(label_value, (ileft + 115));
            Canvas.SetTop(label_value, (itop ));
            canvas.Children.Add(label_value);
        }

        /// <summary>
        /// Returns the chart to its starting state: data cleared, availability recomputed, tick
        /// buttons repainted and paging reset to a single page. It must run after the history
        /// lists, data sources and tick controls exist, because it touches all of them.
        /// </summary>
        void ClearHistoryData()
        {
            history_3v.Clear();
            history_5v.Clear();
            history_12v.Clear();
            history_vcore.Clear();
            history_cpufan.Clear();
            history_cpufan2.Clear();

            history_sys1.Clear();
            history_sys2.Clear();
            history_sys3.Clear();
            history_sys4.Clear();
            history_sys5.Clear();
            history_sys6.Clear();
            history_sys7.Clear();
            history_sys8.Clear();
            history_wflow.Clear();
            history_cputemp.Clear();
            history_cputemp2.Clear();
            history_systemp.Clear();
            history_nbtemp.Clear();

            history_systemp2.Clear();
            history_systemp3.Clear();
            history_systemp4.Clear();
            history_systemp5.Clear();
            history_systemp6.Clear();
            history_systemp7.Clear();
            history_systemp8.Clear();
            history_systemp9.Clear();
            history_systemp10.Clear();            

            // Each list gets one point at x = -0.01, just left of zero, so no series is left empty
            // after clearing. Only the first four series use distinct y values (0.5, 0.2, 0.3,
            // 0.4); the rest all use 0.2.
            history_3v.Add(new Point(-0.01, 0.5));
            history_5v.Add(new Point(-0.01, 0.2));
            history_12v.Add(new Point(-0.01, 0.3));
            history_vcore.Add(new Point(-0.01, 0.4));
            history_cpufan.Add(new Point(-0.01, 0.2));
            history_cpufan2.Add(new Point(-0.01, 0.2));

            history_sys1.Add(new Point(-0.01, 0.2));
            history_sys2.Add(new Point(-0.01, 0.2));
            history_sys3.Add(new Point(-0.01, 0.2));
            history_sys4.Add(new Point(-0.01, 0.2));
            history_sys5.Add(new Point(-0.01, 0.2));
            history_sys6.Add(new Point(-0.01, 0.2));
            history_sys7.Add(new Point(-0.01, 0.2));
            history_sys8.Add(new Point(-0.01, 0.2));
            history_wflow.Add(new Point(-0.01, 0.2));
            history_cputemp.Add(new Point(-0.01, 0.2));
            history_cputemp2.Add(new Point(-0.01, 0.2));
            history_systemp.Add(new Point(-0.01, 0.2));
            history_nbtemp.Add(new Point(-0.01, 0.2));

            history_systemp2.Add(new Point(-0.01, 0.2));
            history_systemp3.Add(new Point(-0.01, 0.2));
            history_systemp4.Add(new Point(-0.01, 0.2));
            history_systemp5.Add(new Point(-0.01, 0.2));
            history_systemp6.Add(new Point(-0.01, 0.2));
            history_systemp7.Add(new Point(-0.01, 0.2));
            history_systemp8.Add(new Point(-0.01, 0.2));
            history_systemp9.Add(new Point(-0.01, 0.2));
            history_systemp10.Add(new Point(-0.01, 0.2));
            
            // The identity mapping is set again on every enumerable source, so each stored Point
            // is plotted with its own X and Y unchanged.
            enum_history_3v.SetXYMapping(p => p);
            enum_history_5v.SetXYMapping(p => p);
            enum_history_12v.SetXYMapping(p => p);
            enum_history_vcore.SetXYMapping(p => p);
            enum_history_cpufan.SetXYMapping(p => p);
            enum_history_cpufan2.SetXYMapping(p => p);

            enum_history_sys1.SetXYMapping(p => p);
            enum_history_sys2.SetXYMapping(p => p);
            enum_history_sys3.SetXYMapping(p => p);
            enum_history_sys4.SetXYMapping(p => p);
            enum_history_sys5.SetXYMapping(p => p);
            enum_history_sys6.SetXYMapping(p => p);
            enum_history_sys7.SetXYMapping(p => p);
            enum_history_sys8.SetXYMapping(p => p);
            enum_history_wflow.SetXYMapping(p => p);
            enum_history_cputemp.SetXYMapping(p => p);
            enum_history_cputemp2.SetXYMapping(p => p);
            enum_history_systemp.SetXYMapping(p => p);
            enum_history_nbtemp.SetXYMapping(p => p);

            enum_history_systemp2.SetXYMapping(p => p);
            enum_history_systemp3.SetXYMapping(p => p);
            enum_history_systemp4.SetXYMapping(p => p);
            enum_history_systemp5.SetXYMapping(p => p);
            enum_history_systemp6.SetXYMapping(p => p);
            enum_history_systemp7.SetXYMapping(p => p);
            enum_history_systemp8.SetXYMapping(p => p);
            enum_history_systemp9.SetXYMapping(p => p);
            enum_history_systemp10.SetXYMapping(p => p);

            // Marks 28 entries, 39 through 66, as present. Entries 43 to 66 are overwritten just
            // below, so only 39 to 42 keep this value; they match the first four ticks, which are
            // always painted as available.
            for (int i = 39; i <= 66; i++)
                bPressStatus[i] = true;

            bool tmpB = false;
            // An item counts as present when SystemInfor returns a non-empty string. Indices 59 to
            // 68 map in order onto entries 43 to 52, so index 59 controls entry 43 and index 68
            // controls entry 52.
            tmpB = sMB.SystemInfor(59) != "";
            bPressStatus[43] = tmpB;
            tmpB = sMB.SystemInfor(60) != "";
            bPressStatus[44] = tmpB;
            tmpB = sMB.SystemInfor(61) != "";
            bPressStatus[45] = tmpB;
            tmpB = sMB.SystemInfor(62) != "";
            bPressStatus[46] = tmpB;
            tmpB = sMB.SystemInfor(63) != "";
            bPressStatus[47] = tmpB;
            tmpB = sMB.SystemInfor(64) != "";
            bPressStatus[48] = tmpB;
            tmpB = sMB.SystemInfor(65) != "";
            bPressStatus[49] = tmpB;
            tmpB = sMB.SystemInfor(66) != "";
            bPressStatus[50] = tmpB;
            tmpB = sMB.SystemInfor(67) != "";
            bPressStatus[51] = tmpB;

            tmpB = sMB.SystemInfor(68) != "";
            bPressStatus[52] = tmpB;
            // Entry 53 is forced to false with no SystemInfor check, so the wflow tick below
            // always receives notHaveColor.
            tmpB = false;
            bPressStatus[53] = tmpB;

            // Index 81 maps to entry 54 and index 93 to entry 55. Indices 82 to 92 then map in
            // order onto entries 56 to 66, so index 93 is placed out of numeric sequence.
            tmpB = sMB.SystemInfor(81) != "";
            bPressStatus[54] = tmpB;
            tmpB = sMB.SystemInfor(93) != "";
            bPressStatus[55] = tmpB;
            tmpB = sMB.SystemInfor(82) != "";
            bPressStatus[56] = tmpB;
            tmpB = sMB.SystemInfor(83) != "";
            bPressStatus[57] = tmpB;
            tmpB = sMB.SystemInfor(84) != "";
            bPressStatus[58] = tmpB;
            tmpB = sMB.SystemInfor(85) != "";
            bPressStatus[59] = tmpB;
            tmpB = sMB.SystemInfor(86) != "";
            bPressStatus[60] = tmpB;
            tmpB = sMB.SystemInfor(87) != "";
            bPressStatus[61] = tmpB;
            tmpB = sMB.SystemInfor(88) != "";
            bPressStatus[62] = tmpB;
            tmpB = sMB.SystemInfor(89) != "";
            bPressStatus[63] = tmpB;
            tmpB = sMB.SystemInfor(90) != "";
            bPressStatus[64] = tmpB;
            tmpB = sMB.SystemInfor(91) != "";
            bPressStatus[65] = tmpB;
            tmpB = sMB.SystemInfor(92) != "";
            bPressStatus[66] = tmpB;

            // The first argument passed to SetUIBtnStatus is always haveColor for the sensor
            // ticks. Only the second argument changes, chosen by the bPressStatus entry computed
            // above.
            int notHaveColor = 3;
            int haveColor = 2;
            SetUIBtnStatus(tick_history_3v, haveColor, haveColor);
            SetUIBtnStatus(tick_history_5v, haveColor, haveColor);
            SetUIBtnStatus(tick_history_12v, haveColor, haveColor);
            SetUIBtnStatus(tick_history_vcore, haveColor, haveColor);

            // Each line pairs one tick with one bPressStatus entry, from 43 for cpufan through 66
            // for systemp10. This entry order has to match the order in which the entries were
            // filled above.
            if (bPressStatus[43]) SetUIBtnStatus(tick_history_cpufan, haveColor, haveColor); else SetUIBtnStatus(tick_history_cpufan, haveColor, notHaveColor);
            if (bPressStatus[44]) SetUIBtnStatus(tick_history_cpufan2, haveColor, haveColor); else SetUIBtnStatus(tick_history_cpufan2, haveColor, notHaveColor);

            if (bPressStatus[45]) SetUIBtnStatus(tick_history_sys1, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys1, haveColor, notHaveColor);
            if (bPressStatus[46]) SetUIBtnStatus(tick_history_sys2, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys2, haveColor, notHaveColor);
            if (bPressStatus[47]) SetUIBtnStatus(tick_history_sys3, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys3, haveColor, notHaveColor);
            if (bPressStatus[48]) SetUIBtnStatus(tick_history_sys4, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys4, haveColor, notHaveColor);
            if (bPressStatus[49]) SetUIBtnStatus(tick_history_sys5, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys5, haveColor, notHaveColor);
            if (bPressStatus[50]) SetUIBtnStatus(tick_history_sys6, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys6, haveColor, notHaveColor);
            if (bPressStatus[51]) SetUIBtnStatus(tick_history_sys7, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys7, haveColor, notHaveColor);
            if (bPressStatus[52]) SetUIBtnStatus(tick_history_sys8, haveColor, haveColor); else SetUIBtnStatus(tick_history_sys8, haveColor, notHaveColor);
            if (bPressStatus[53]) SetUIBtnStatus(tick_history_wflow, haveColor, haveColor); else SetUIBtnStatus(tick_history_wflow, haveColor, notHaveColor);
            if (bPressStatus[54]) SetUIBtnStatus(tick_history_cputem, haveColor, haveColor); else SetUIBtnStatus(tick_history_cputem, haveColor, notHaveColor);
            if (bPressStatus[55]) SetUIBtnStatus(tick_history_cputem2, haveColor, haveColor); else SetUIBtnStatus(tick_history_cputem2, haveColor, notHaveColor); 
            if (bPressStatus[56]) SetUIBtnStatus(tick_history_systemp, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp, haveColor, notHaveColor); 
            if (bPressStatus[57]) SetUIBtnStatus(tick_history_nbtemp, haveColor, haveColor); else SetUIBtnStatus(tick_history_nbtemp, haveColor, notHaveColor); 
            if (bPressStatus[58]) SetUIBtnStatus(tick_history_systemp2, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp2, haveColor, notHaveColor); 
            if (bPressStatus[59]) SetUIBtnStatus(tick_history_systemp3, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp3, haveColor, notHaveColor); 
            if (bPressStatus[60]) SetUIBtnStatus(tick_history_systemp4, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp4, haveColor, notHaveColor); 
            if (bPressStatus[61]) SetUIBtnStatus(tick_history_systemp5, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp5, haveColor, notHaveColor); 
            if (bPressStatus[62]) SetUIBtnStatus(tick_history_systemp6, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp6, haveColor, notHaveColor); 
            if (bPressStatus[63]) SetUIBtnStatus(tick_history_systemp7, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp7, haveColor, notHaveColor); 
            if (bPressStatus[64]) SetUIBtnStatus(tick_history_systemp8, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp8, haveColor, notHaveColor); 
            if (bPressStatus[65]) SetUIBtnStatus(tick_history_systemp9, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp9, haveColor, notHaveColor);
            if (bPressStatus[66]) SetUIBtnStatus(tick_history_systemp10, haveColor, haveColor); else SetUIBtnStatus(tick_history_systemp10, haveColor, notHaveColor);  

            // The two paging arrows are given their own first values (9 and 10) and notHaveColor,
            // right before the page counters below are reset to one page.
            SetUIBtnStatus(Btn_Left, 9, notHaveColor);
            SetUIBtnStatus(Btn_Right, 10, notHaveColor);

            // Paging restarts at page 1 of 1, and the recorder page's x offset and point count are
            // zeroed so that the next relocation starts from the origin.
            iTotalPage = 1;
            iCurrentPage = 1;
            iCurrentX[(int)RecordItem.Page_Recorder] = 0;
            m_cnt[(int)RecordItem.Page_Recorder] = 0;

            // Points are only re-located when the recorder page is the one shown; otherwise the
            // zeroed counters wait until that page is chosen.
            if (directRecordPage == RecordItem.Page_Recorder)
                SetPointslocate(iCurrentX[(int)RecordItem.Page_Recorder], m_cnt[(int)RecordItem.Page_Recorder], chart_record);
        }
        /// <summary>
        /// iLineIndex selects the nth LineGraph among the chart's children in child order, and
        /// recorditem indexes bPressStatus. For example, index 4 with recorditem 45 and
        /// bPressStatus[45] false hides the fifth line. ElementAt throws
        /// ArgumentOutOfRangeException if the chart has no LineGraph at that position.
        /// </summary>
        void SetChartLineVisibility(ChartPlotter chart, int iLineIndex,int recorditem, bool bShow = true)
        {
            if (bShow)
            {
                // With bShow true, the stored availability decides the result, so a line for an
                // item marked absent stays hidden even when asked to show.
                chart.Children.OfType<LineGraph>().ElementAt(iLineIndex).Visibility = (bPressStatus[recorditem]) ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                chart.Children.OfType<LineGraph>().ElementAt(iLineIndex).Visibility = Visibility.Hidden;
            }                          
        }

        void SetChartLineVisibility(ChartPlotter chart, bool showAll)
        {
            for (int i = 0; i < 17; i++)
            {
                // The loop covers indices 0 to 16, so the chart needs at least 17 LineGraph
                // children or ElementAt throws. The OfType query is re-enumerated on every pass,
                // and showAll ignores bPressStatus entirely.
                chart.Children.OfType<LineGraph>().ElementAt(i).Visibility = (showAll) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        #endregion

        /// <summary>
        /// Wraps a string as the Content of a new ComboBoxItem, giving a ready-made item for a
        /// combo box's item list.
        /// </summary>
        ComboBoxItem Create_ComboBoxItem(string sContent)
        {
            return new ComboBoxItem() { Content = sContent };
        }
    }
}
