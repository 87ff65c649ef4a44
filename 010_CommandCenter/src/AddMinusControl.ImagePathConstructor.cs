/*
 * Builds a plus/minus stepper from a list of value strings: it derives the range and step from the
 * list, loads the two button images and wires two 50 ms timers to their tick handlers.
 */
using CommandCenter.MB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Globalization;

namespace CommandCenter
    {
    /// <summary>
    /// AddMinusControl.xaml 的交互逻辑
    /// </summary>
    public partial class AddMinusControl : UserControl
        {
        private Boolean bIsEnabled = true;

        public AddMinusControl(List<string> _csItem, Int32 _Vol, Mainboard _MB, String _sPath = "/Image\\")
            {
            InitializeComponent();

            // The list needs at least three entries, because index 2 is read below.
            csItem.AddRange(_csItem);
            Vol = _Vol;
            sPath = _sPath;
            sMB = _MB;
            // A leading "AUTO" in any case shifts the numbers to start at index 1; e.g.
            // {"AUTO","1.0","1.5","2.0"} gives min 1.0, max 2.0, degree 0.5.
            if (csItem[0].ToUpper() == "AUTO")
                {
                bAuto = true;
                min = float.Parse(csItem[1]);
                max = float.Parse(csItem[csItem.Count - 1]);
                degree = float.Parse(csItem[2]) - float.Parse(csItem[1]);
                }
            else
                {
                bAuto = false;
                min = float.Parse(csItem[0]);
                max = float.Parse(csItem[csItem.Count - 1]);
                // The step always comes from entries 1 and 2, even without AUTO.
                degree = float.Parse(csItem[2]) - float.Parse(csItem[1]);
                }
            // Both images load from the "CPU Frequency" folder under sPath.
            add.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "add_default.png", UriKind.RelativeOrAbsolute));
            minus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Pack://application:,,," + sPath + "CPU Frequency\\" + "minus_default.png", UriKind.RelativeOrAbsolute));
            #region 判斷是否增加 & 是否減少
            dt_ScrollNumber.Tick += new EventHandler(Timer_ScrollNumber);
            dt_ScrollNumber.Interval = new TimeSpan(0, 0, 0, 0, 50);

            dt_ScrollNumber_CountTime.Tick += new EventHandler(Timer_ScrollNumber_CountTime);
            dt_ScrollNumber_CountTime.Interval = new TimeSpan(0, 0, 0, 0, 50);
            #endregion
            }

        }
    }
