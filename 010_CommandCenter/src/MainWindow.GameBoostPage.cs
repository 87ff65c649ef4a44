/*
 * Builds the game boost page on canvas_OCGenie, a fixed 936 by 396 area. It picks the control from
 * the configured stage: stage 1 adds GameBoost_1st and stage 8 adds GameBoost_8st, each placed 48
 * pixels down. It syncs that control with the shared bPressStatus flags, index 5 for stage 1 and
 * index 6 for stage 8. Stage_None adds no control, but the title label is added in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Threading;

using CommandCenter.MB;
using CommandCenter;
using CommandCenter.Toolkit;
using CommandCenter.Class;
using Button = System.Windows.Controls.Button;
using Brushes = System.Windows.Media.Brushes;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {

        /*************************************************/
        //創造OCGenie頁面
        private void BuildPage_GameBoost()
        {
            canvas_OCGenie.Width = 936;
            canvas_OCGenie.Height = 396;
            switch (MOTHERBOARD_VARIABLE.Gameboost_Stage)
            {
                case GameBoost_Stage.Stage_1:
                    gameboost_1st = new GameBoost_1st(apply_combine,mb);
                    Canvas.SetLeft(gameboost_1st, 0);
                    Canvas.SetTop(gameboost_1st, 48);
                    canvas_OCGenie.Children.Add(gameboost_1st);
                    // The control gets the flag before the board check below, which may then clear
                    // the flag and disable the control.
                    gameboost_1st.Set_OCStatus(bPressStatus[5]);
                    string mystrisB9 = Class_MSIWMIService.Type1_ProductName();
                    Class.Class_MSICPUService CPU_TDP90abc = new Class.Class_MSICPUService();
                    // Stage 1 is turned off only when the product name contains "B916" and the
                    // reported TDP is below 70; for example, a TDP of 65 disables it and 70 does
                    // not.
                    if (mystrisB9.Contains("B916")&& CPU_TDP90abc.getTDP()<70)
                    {
                        bPressStatus[5] = false;
                        gameboost_1st.IsEnabled = false;
                    }
                    break;
                case GameBoost_Stage.Stage_8:
                    gameboost_8st = new GameBoost_8st(apply_combine);
                    Canvas.SetLeft(gameboost_8st, 0);
                    Canvas.SetTop(gameboost_8st, 48);
                    canvas_OCGenie.Children.Add(gameboost_8st);
                    // Board ID 31316 forces the hardware flag off and disables the hardware button
                    // before the dots are placed, so the branch below always takes the software
                    // path for that board.
                    if (mb.getMBID() == 31316)
                    {
                        bPressStatus[6]             = false;
                        gameboost_8st.Enable_HWButton(false);
                    }

                    // Exactly one dot shows OCGenieProfile and the other is set to None, chosen by
                    // whether hardware mode is on.
                    if (bPressStatus[6])
                    {
                        gameboost_8st.Set_HWDotPosition((int)OCGenieProfile);
                        gameboost_8st.Set_SWDotPosition((int)OCGenieStause.None);
                    }
                    else
                    {
                        gameboost_8st.Set_HWDotPosition((int)OCGenieStause.None);
                        gameboost_8st.Set_SWDotPosition((int)OCGenieProfile);
                    }
                    gameboost_8st.Set_HWStatus(bPressStatus[6]);
                    gameboost_8st.Set_Apply2Disable();
                    break;
                case GameBoost_Stage.Stage_None:
                    break;
            }
            // The 48-pixel label height matches the top offset of the stage controls, so the title
            // sits directly above them. FindResource throws if "Color_Title" is not defined.
            Label OCgenieName = new Label();
            OCgenieName.Width = 468;
            OCgenieName.Height = 48;
            OCgenieName.FontSize = 16;
            OCgenieName.VerticalContentAlignment = VerticalAlignment.Center;
            OCgenieName.HorizontalContentAlignment = HorizontalAlignment.Center;
            OCgenieName.Content = MOTHERBOARD_VARIABLE.GameBoost_Name;
            OCgenieName.Foreground = (SolidColorBrush)this.FindResource("Color_Title");
            Canvas.SetLeft(OCgenieName, 0);
            Canvas.SetTop(OCgenieName, 0);
            canvas_OCGenie.Children.Add(OCgenieName);
        }
    }
}
