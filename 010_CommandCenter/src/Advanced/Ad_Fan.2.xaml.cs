// Left out of the build: its other members are built from src/Built/Advanced/Ad_Fan.2.xaml.cs; the members left here stand in Advanced/Ad_Fan.4.cs.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Media;
using System.Windows.Controls;
using CommandCenter.MB;
using System.Windows.Markup;
using CommandCenter.Class;
using System.Threading;

namespace CommandCenter.Advanced
{
    /// <summary>
    /// Interaction logic for Ad_Fan.xaml
    /// </summary>
    public partial class Ad_Fan : Window
    {
        /// <summary>
        /// for switch  smart fan  or manual fan
        /// </summary>
        /// <param name="bSmartOrManaul">if true, change to manual fan, or change to smart fan</param>
        void ChangeFanModeVisible(bool bSmartOrManaul)
        {
            Image sImage = null;
            Label sLabel = null;
            // Stored first so the rest of the window reads the new mode even if a later lookup
            // fails.
            bSmart_ManualMode = bSmartOrManaul;
            if (bSmartOrManaul)
            {
                canvas_manual.Visibility = Visibility.Visible;
                canvas_smart.Visibility = Visibility.Hidden;

                //change button location
                sImage = canvas_fan.FindName("Btn_Default") as Image;
                // In manual mode Default, Save and Load sit in one row at top 445, at left 253,
                // 445 and 541. Each label sits 4 px above its image (441) so its text lines up
                // with the button art.
                Canvas.SetLeft(sImage, 253);
                Canvas.SetTop(sImage, 445);
                sLabel = canvas_fan.FindName("Default") as Label;
                Canvas.SetLeft(sLabel, 253);
                Canvas.SetTop(sLabel, 441);
                sImage = canvas_fan.FindName("Btn_Save") as Image;
                Canvas.SetLeft(sImage, 445);
                Canvas.SetTop(sImage, 445);
                sLabel = canvas_fan.FindName("Save") as Label;
                Canvas.SetLeft(sLabel, 445);
                Canvas.SetTop(sLabel, 441);
                sImage = canvas_fan.FindName("Btn_Load") as Image;
                Canvas.SetLeft(sImage, 541);
                Canvas.SetTop(sImage, 445);
                sLabel = canvas_fan.FindName("Load") as Label;
                Canvas.SetLeft(sLabel, 541);
                Canvas.SetTop(sLabel, 441);
                sImage = canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                // Mode buttons: the third argument 2 marks the active mode and 0 the inactive one,
                // so here Manual is highlighted.
                SetUIBtnStatus(sImage, 2, 0);
                sImage = canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                SetUIBtnStatus(sImage, 3, 2);
                sLabel = canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                sLabel = canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                // The background image must change together with the canvas, because each
                // background is drawn for that layout.
                Image_bg.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + @"Advanced\Manual Fan_bg.png"));
                
            }
            else //smart fan
            {
                canvas_manual.Visibility = Visibility.Hidden;
                canvas_smart.Visibility = Visibility.Visible;

                //change button location
                sImage = canvas_fan.FindName("Btn_Default") as Image;
                // In smart mode the three buttons stack in one column at left 493, 30 px apart
                // (405, 435, 465). Labels again sit 4 px higher.
                Canvas.SetLeft(sImage, 493);
                Canvas.SetTop(sImage, 405);
                sLabel = canvas_fan.FindName("Default") as Label;
                Canvas.SetLeft(sLabel, 493);
                Canvas.SetTop(sLabel, 401);
                sImage = canvas_fan.FindName("Btn_Save") as Image;
                Canvas.SetLeft(sImage, 493);
                Canvas.SetTop(sImage, 435);
                sLabel = canvas_fan.FindName("Save") as Label;
                Canvas.SetLeft(sLabel, 493);
                Canvas.SetTop(sLabel, 431);
                sImage = canvas_fan.FindName("Btn_Load") as Image;
                Canvas.SetLeft(sImage, 493);
                Canvas.SetTop(sImage, 465);
                sLabel = canvas_fan.FindName("Load") as Label;
                Canvas.SetLeft(sLabel, 493);
                Canvas.SetTop(sLabel, 461);

                sImage = canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                SetUIBtnStatus(sImage, 2, 2);
                sImage = canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                SetUIBtnStatus(sImage, 3, 0);

                sLabel = canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
                sLabel = canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
                Image_bg.Source = new BitmapImage(new Uri(@"Pack://application:,,," + sPath + @"Advanced\Smart Fan_bg.png"));
            }
            // Runs in both modes so the control for defaultSystemFan always matches the mode just
            // chosen.
            ShowCurrentSmartFanControl(defaultSystemFan);
        }

        /// <summary>
        /// Pages 61 to 68 are the manual pages of fans 1 to 8, numbered the same as the SystemInfor
        /// entries. On any other page Apply is left as it was.
        /// </summary>
        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
       {
            Image sImage;
            if (CurrentPage == 61)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                // Apply is enabled only after the current fan's manual point has been moved. The
                // image shows state 0 when enabled and 3 when not; the label and image must stay
                // in step.
                Btn_Apply_Label.IsEnabled = manualcircle_Fan1.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan1.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 62)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan2.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan2.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 63)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan3.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan3.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 64)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan4.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan4.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 65)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan5.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan5.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 66)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan6.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan6.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 67)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan7.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan7.getbMove() ? 0 : 3);
            }
            if (CurrentPage == 68)
            {
                sImage = null;
                sImage = canvas_fan.FindName("Btn_Apply") as Image;
                Btn_Apply_Label.IsEnabled = manualcircle_Fan8.getbMove();
                SetUIBtnStatus(sImage, 4, manualcircle_Fan8.getbMove() ? 0 : 3);
            }
        }

        /// <summary>
        /// Highlights the tab of fanID and resets the other tabs. When bMouseLeave is false, the
        /// current mode layout is applied again first, which also refreshes the visible smart-fan
        /// control.
        /// </summary>
        void ChangeSystemFanTagButton(SystemFanID fanID, bool bMouseLeave=false)
        {
            if (!bMouseLeave)
            {
                ChangeFanModeVisible(bSmart_ManualMode);
            }
            switch (fanID)
            {
                // A tab is only touched when its fan is reported present (non-empty name). Fans 5
                // to 8 also need their 55 to 58 entry to be empty. State 2 marks the selected tab
                // and 0 the others. A fanID outside these cases leaves every tab as it was.
                case SystemFanID.SystemFan1:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 2);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan2:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 2);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan3:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 2);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan4:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 2);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan5:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 2);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan6:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 2);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan7:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 2);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 0);
                    break;
                case SystemFanID.SystemFan8:
                    if (sMB.SystemInfor(61, 0) != "") SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(62, 0) != "") SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(63, 0) != "") SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(64, 0) != "") SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(65, 0) != "" && sMB.SystemInfor(55, 0) == "") SetUIBtnStatus(I_sysfan5, 1, 0);
                    if (sMB.SystemInfor(66, 0) != "" && sMB.SystemInfor(56, 0) == "") SetUIBtnStatus(I_sysfan6, 1, 0);
                    if (sMB.SystemInfor(67, 0) != "" && sMB.SystemInfor(57, 0) == "") SetUIBtnStatus(I_sysfan7, 1, 0);
                    if (sMB.SystemInfor(68, 0) != "" && sMB.SystemInfor(58, 0) == "") SetUIBtnStatus(I_sysfan8, 1, 2);
                    break;
            }
        }

        /// <summary>
        /// Tick handler of DT_AutoFanStart. It waits for calibration to report that it has started.
        /// </summary>
        private void Timer_AutoFanStart ( object sender, EventArgs e )
        {
            Class_INI ini = new Class_INI(@MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            // Polls on every tick until SYSAutoFanStart returns true. Only then are both timers
            // stopped, so fan speed display and this poll stay paused while calibration runs.
            if (autofandlg.SYSAutoFanStart())
            {
                DT_AutoFanStart.Stop();
                DT_ShowFanSpeed.Stop();
            }
        }

        /// <summary>
        /// Finishes automatic calibration: waits, loads the results into every fan's curve, closes
        /// the dialog and restores the cursor, then resumes the timers and clears bSetAutoFan.
        /// </summary>
        public void Ad_AutoFan()
        {
            // Runs only when setAutoFanEnd reports true. Otherwise nothing here changes: the
            // calibration dialog stays open, the cursor override stays, the timers stay stopped
            // and bSetAutoFan keeps its value.
            if( sMB.setAutoFanEnd())
            {
                // Blocks the calling thread for 5000 ms before the calibration results are read;
                // Join on the current thread with a timeout only waits out the timeout and returns
                // false.
                System.Threading.Thread.CurrentThread.Join(5000);
                // Loads the measured points before the dialog is closed and the cursor is
                // restored, so the curves already hold the new values when the window becomes
                // usable again.
                Ad_LoadAutoFan();
                if(autofandlg != null) autofandlg.Close();
                Image_Hidden.Visibility = Visibility.Hidden;
                Mouse.OverrideCursor = null;
                // Restarts both timers that Timer_AutoFanStart stopped when calibration began.
                DT_ShowFanSpeed.Start();
                DT_AutoFanStart.Start();
                MOTHERBOARD_VARIABLE.bSetAutoFan = false;
            }
        }
    }
}
