/*
 * Drives the fan page of the Ad_Fan window: it switches between a smart-curve view and a manual
 * view, shows the right per-fan control, and marks the selected fan tab. Fans 1 to 5 are matched
 * to sMB.SystemInfor indexes 55 to 59, and a fan is only touched when its SystemInfor text is
 * non-empty. ChangeFanModeVisible stores the mode in bSmart_ManualMode, rearranges the buttons,
 * swaps the background and then calls ShowCurrentSmartFanControl, which reads that flag.
 * Ad_AutoFan reads auto-tuned speed points from sMB for each fan, saves them, moves the curve
 * handles and restarts the DT_ShowFanSpeed and DT_AutoFanStart timers. Timer_AutoFanStart stops
 * both timers when a config value reads "on".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CommandCenter.MB;
using CommandCenter.Class;
namespace CommandCenter.Advanced
{
    public partial class Ad_Fan : Window
    {
        #region 宣告區域

		#region 風扇圖
        /// <summary>
        /// Shows one control for the selected fan and hides both controls of every other fan, so at
        /// most one fan panel is visible. For the selected fan, the manual circle is shown when
        /// bSmart_ManualMode is true, and the smart-curve control otherwise. A fan whose
        /// SystemInfor text is empty is left as it is in every branch. The five cases are the same
        /// logic, each with a different fan treated as selected.
        /// </summary>
        private void ShowCurrentSmartFanControl(SystemFanID fanID)
        {
            switch (fanID)
            {
                // Example: with SystemFan1 selected and bSmart_ManualMode false,
                // sSmartFanControl_sys1 becomes Visible and manualcircle_Fan1 becomes Hidden. Fans
                // 2 to 5 get both controls Hidden, provided they report a name.
                case SystemFanID.SystemFan1:
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        if (bSmart_ManualMode)
                        {
                            sSmartFanControl_sys1.Visibility = Visibility.Hidden;
                            manualcircle_Fan1.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            sSmartFanControl_sys1.Visibility = Visibility.Visible;
                            manualcircle_Fan1.Visibility = Visibility.Hidden;
                        }
                    }

                    // The other fans are hidden whatever the mode is, so their controls cannot
                    // overlap the selected fan's panel.
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                        manualcircle_Fan2.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                        manualcircle_Fan3.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                        manualcircle_Fan4.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                        manualcircle_Fan5.Visibility = Visibility.Hidden;
                    }
                    break;
                // Same pattern as the SystemFan1 case, with fan 2 (index 56) as the selected one.
                case SystemFanID.SystemFan2:
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        if (bSmart_ManualMode)
                        {
                            sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                            manualcircle_Fan2.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            sSmartFanControl_sys2.Visibility = Visibility.Visible;
                            manualcircle_Fan2.Visibility = Visibility.Hidden;
                        }
                    }
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        sSmartFanControl_sys1.Visibility = Visibility.Hidden;
                        manualcircle_Fan1.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                        manualcircle_Fan3.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                        manualcircle_Fan4.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                        manualcircle_Fan5.Visibility = Visibility.Hidden;
                    }
                    break;
                // Same pattern, with fan 3 (index 57) as the selected one.
                case SystemFanID.SystemFan3:
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        if (bSmart_ManualMode)
                        {
                            sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                            manualcircle_Fan3.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            sSmartFanControl_sys3.Visibility = Visibility.Visible;
                            manualcircle_Fan3.Visibility = Visibility.Hidden;
                        }
                    }
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        sSmartFanControl_sys1.Visibility = Visibility.Hidden;
                        manualcircle_Fan1.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                        manualcircle_Fan2.Visibility = Visibility.Hidden;
                    }

                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                        manualcircle_Fan4.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                        manualcircle_Fan5.Visibility = Visibility.Hidden;
                    }
                    break;
                // Same pattern, with fan 4 (index 58) as the selected one.
                case SystemFanID.SystemFan4:
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        if (bSmart_ManualMode)
                        {
                            sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                            manualcircle_Fan4.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            sSmartFanControl_sys4.Visibility = Visibility.Visible;
                            manualcircle_Fan4.Visibility = Visibility.Hidden;
                        }
                    }
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        sSmartFanControl_sys1.Visibility = Visibility.Hidden;
                        manualcircle_Fan1.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                        manualcircle_Fan2.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                        manualcircle_Fan3.Visibility = Visibility.Hidden;
                    }
                   
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                        manualcircle_Fan5.Visibility = Visibility.Hidden;
                    }
                    break;
                // Same pattern, with fan 5 (index 59) as the selected one.
                case SystemFanID.SystemFan5:
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        if (bSmart_ManualMode)
                        {
                            sSmartFanControl_sys5.Visibility = Visibility.Hidden;
                            manualcircle_Fan5.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            sSmartFanControl_sys5.Visibility = Visibility.Visible;
                            manualcircle_Fan5.Visibility = Visibility.Hidden;
                        }
                    }
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        sSmartFanControl_sys1.Visibility = Visibility.Hidden;
                        manualcircle_Fan1.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        sSmartFanControl_sys2.Visibility = Visibility.Hidden;
                        manualcircle_Fan2.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        sSmartFanControl_sys3.Visibility = Visibility.Hidden;
                        manualcircle_Fan3.Visibility = Visibility.Hidden;
                    }
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        sSmartFanControl_sys4.Visibility = Visibility.Hidden;
                        manualcircle_Fan4.Visibility = Visibility.Hidden;
                    }

                    break;
                // Any other fan id changes no visibility.
                default:
                    break;
            }
        }
		/// <summary>
		/// Fills the shared title labels and the manual-speed readout for the chosen fan. Both
		/// title labels get the SystemInfor text looked up by the fan id's integer value. The
		/// labels are found by name on canvas_fan and used without a null check, so renaming them
		/// in the XAML would throw here.
		/// </summary>
		private void ChangeSysFanItemContent(SystemFanID fanID)
        {
            Label l = null;
            switch (fanID)
            {
                case SystemFanID.SystemFan1:
                    {
                        l = canvas_fan.FindName("Label_Blue_Item_Title") as Label;
                        // The same text goes into the smart-view title and the manual-view title,
                        // so both views name the same fan.
                        l.Content = sMB.SystemInfor((int)fanID,0);

                        l = canvas_fan.FindName("Label_manual_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);



                        l = canvas_fan.FindName("label_manualFanSpeed") as Label;
                        // A reading above 32767 is shown as "0", so 40000 displays "0" and 1200
                        // displays "1200". The getter is called twice, so the value tested and the
                        // value shown come from separate reads.
                        l.Content = sMB.getSYSFan1(false)>32767?"0":sMB.getSYSFan1(false).ToString();
                        // label_manual is indexed from 0, so fan 1 uses element 0 and fan 5 uses
                        // element 4; the array needs at least five entries.
                        label_Advanced_ManualPercentage.Content = label_manual[0];

                        break;
                    }
                case SystemFanID.SystemFan2:
                    {
                        l = canvas_fan.FindName("Label_Blue_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        if (bSmart_ManualMode)
                            sSmartFanControl_sys2.Visibility = Visibility.Visible;
                        else
                            sSmartFanControl_sys2.Visibility = Visibility.Visible;

                        l = canvas_fan.FindName("Label_manual_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);


                        l = canvas_fan.FindName("label_manualFanSpeed") as Label;
                        l.Content = sMB.getSYSFan2(false) > 32767 ? "0" : sMB.getSYSFan2(false).ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[1];
                        break;
                    }
                case SystemFanID.SystemFan3:
                    {
                        l = canvas_fan.FindName("Label_Blue_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        l = canvas_fan.FindName("Label_manual_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);


                        l = canvas_fan.FindName("label_manualFanSpeed") as Label;
                        l.Content = sMB.getSYSFan3(false) > 32767 ? "0" : sMB.getSYSFan3(false).ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[2];
                        break;
                    }
                case SystemFanID.SystemFan4:
                    {
                        l = canvas_fan.FindName("Label_Blue_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        l = canvas_fan.FindName("Label_manual_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        l = canvas_fan.FindName("label_manualFanSpeed") as Label;
                        l.Content = sMB.getSYSFan4(false) > 32767 ? "0" : sMB.getSYSFan4(false).ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[3];
                        break;
                    }
                case SystemFanID.SystemFan5:
                    {
                        l = canvas_fan.FindName("Label_Blue_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        l = canvas_fan.FindName("Label_manual_Item_Title") as Label;
                        l.Content = sMB.SystemInfor((int)fanID, 0);

                        l = canvas_fan.FindName("label_manualFanSpeed") as Label;
                        l.Content = sMB.getSYSFan5(false) > 32767 ? "0" : sMB.getSYSFan5(false).ToString();
                        label_Advanced_ManualPercentage.Content = label_manual[4];
                        break;
                    }
                default:
                    break;
            }
        }
		/// <summary>
		/// The parameter is true for manual mode and false for smart mode. Moves the Default, Save
		/// and Load buttons to match the chosen layout. The mode is stored before anything else so
		/// that the ShowCurrentSmartFanControl call at the end reads the new value.
		/// </summary>
		private void ChangeFanModeVisible(bool bSmartOrManaul)
        {
            Image I = null;
			Label l = null;
            bSmart_ManualMode = bSmartOrManaul;
            if(bSmartOrManaul)
            {    
                // Manual layout: the three buttons sit in one row at top 445, at lefts 253, 445
                // and 541. Each caption label sits 4 pixels higher, at 441, so the text lines up
                // over its image.
                canvas_manual.Visibility = Visibility.Visible;
                canvas_smart.Visibility = Visibility.Hidden;
				
                I = canvas_fan.FindName("Btn_Default") as Image;
                Canvas.SetLeft(I, 253);
                Canvas.SetTop(I, 445);

                l = canvas_fan.FindName("Default") as Label;
                Canvas.SetLeft(l, 253);
                Canvas.SetTop(l, 441);

                I = canvas_fan.FindName("Btn_Save") as Image;
                Canvas.SetLeft(I, 445);
                Canvas.SetTop(I, 445);

                l = canvas_fan.FindName("Save") as Label;
                Canvas.SetLeft(l, 445);
                Canvas.SetTop(l, 441);

                I = canvas_fan.FindName("Btn_Load") as Image;
                Canvas.SetLeft(I, 541);
                Canvas.SetTop(I, 445);

                l = canvas_fan.FindName("Load") as Label;
                Canvas.SetLeft(l, 541);
                Canvas.SetTop(l, 441);

                // The third SetUIBtnStatus argument marks the active mode tab with 2 and the
                // inactive one with 0, the same scheme ChangeSystemFanTagButton uses for fan tabs.
                I = canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                SetUIBtnStatus(I, 2, 0);

                I = canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                SetUIBtnStatus(I, 3, 2);

				l = canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
				
				l = canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
				
                // The background image comes from a pack URI built from sPath. The image file must
                // exist at that application resource path, or the BitmapImage constructor fails.
                Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\Manual Fan_bg.png"));

                
            }
            else
            {

                // Smart layout: the three buttons are stacked in one column at left 493, with tops
                // 405, 435 and 465. The labels are again 4 pixels higher.
                canvas_manual.Visibility = Visibility.Hidden;
                canvas_smart.Visibility = Visibility.Visible;

                I = canvas_fan.FindName("Btn_Default") as Image;
                Canvas.SetLeft(I, 493);
                Canvas.SetTop(I, 405);

                l = canvas_fan.FindName("Default") as Label;
                Canvas.SetLeft(l, 493);
                Canvas.SetTop(l, 401);

                I = canvas_fan.FindName("Btn_Save") as Image;
                Canvas.SetLeft(I, 493);
                Canvas.SetTop(I, 435);

                l = canvas_fan.FindName("Save") as Label;
                Canvas.SetLeft(l, 493);
                Canvas.SetTop(l, 431);

                I = canvas_fan.FindName("Btn_Load") as Image;
                Canvas.SetLeft(I, 493);
                Canvas.SetTop(I, 465);

                l = canvas_fan.FindName("Load") as Label;
                Canvas.SetLeft(l, 493);
                Canvas.SetTop(l, 461);

                // The smart tab is now marked active (2) and the manual tab inactive (0), the
                // reverse of the manual branch.
                I = canvas_fan.FindName("Image_Fan_SmartMode") as Image;
                SetUIBtnStatus(I, 2, 2);

                I = canvas_fan.FindName("Image_Fan_ManualMode") as Image;
                SetUIBtnStatus(I, 3, 0);
				
				l = canvas_fan.FindName("Image_Fan_SmartMode_Label") as Label;
				
				l = canvas_fan.FindName("Image_Fan_ManualMode_Label") as Label;
				
                Image_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + sPath + "Advanced\\Smart Fan_bg.png"));
                
            }

            // Refreshes the per-fan panels for defaultSystemFan so that the smart or manual
            // control matches the mode just set.
            ShowCurrentSmartFanControl(defaultSystemFan);
        }
        /// <summary>
        /// On mouse release over the canvas, updates the Apply button for the fan page shown in
        /// CurrentPage. It gets state 0 when that fan's manual circle getbMove() returns true, and
        /// state 3 otherwise.
        /// </summary>
        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Image l = null;
            // Each block compares CurrentPage with one fan id, so in practice only the block for
            // the current page changes the Apply button.
            if (CurrentPage == (int)SystemFanID.SystemFan1)
            {
                l = null;
                l = canvas_fan.FindName("Btn_Apply") as Image;
                SetUIBtnStatus(l, 4, manualcircle_Fan1.getbMove() ? 0 : 3);
            }
            if (CurrentPage == (int)SystemFanID.SystemFan2)
            {
                l = null;
                l = canvas_fan.FindName("Btn_Apply") as Image;
                SetUIBtnStatus(l, 4, manualcircle_Fan2.getbMove() ? 0 : 3);
            }
            if (CurrentPage == (int)SystemFanID.SystemFan3)
            {
                l = null;
                l = canvas_fan.FindName("Btn_Apply") as Image;
                SetUIBtnStatus(l, 4, manualcircle_Fan3.getbMove() ? 0 : 3);
            }
            if (CurrentPage == (int)SystemFanID.SystemFan4)
            {
                l = null;
                l = canvas_fan.FindName("Btn_Apply") as Image;
                SetUIBtnStatus(l, 4, manualcircle_Fan4.getbMove() ? 0 : 3);
            }
            if (CurrentPage == (int)SystemFanID.SystemFan5)
            {
                l = null;
                l = canvas_fan.FindName("Btn_Apply") as Image;
                SetUIBtnStatus(l, 4, manualcircle_Fan5.getbMove() ? 0 : 3);
            }
        }
		/// <summary>
		/// Highlights the tab of the selected fan with state 2 and sets the tabs of the other
		/// present fans to 0. Passing bMouseLeave as true only repaints the tabs. Otherwise the
		/// mode layout is reapplied first.
		/// </summary>
		private void ChangeSystemFanTagButton(SystemFanID fanID, bool bMouseLeave = false)
        {
            if (!bMouseLeave)
            {
                // Calls ChangeFanModeVisible with the mode it already has. This relays out the
                // buttons and background and refreshes the fan panels without changing the mode.
                ChangeFanModeVisible(bSmart_ManualMode);
            }
            switch (fanID)
            {
                case SystemFanID.SystemFan1:
                    // A fan tab is only updated when its SystemInfor text is non-empty, so tabs of
                    // absent fans keep their current look.
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan1, 1, 2);
                    }

                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan2, 1, 0);
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan3, 1, 0);
                    }
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan4, 1, 0);
                    }
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan5, 1, 0);
                    }
                    break;
                case SystemFanID.SystemFan2:
                    if (sMB.SystemInfor(55, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan1, 1, 0);
                    }

                    if (sMB.SystemInfor(56, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan2, 1, 2);
                    }
                    if (sMB.SystemInfor(57, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan3, 1, 0);
                    }
                    if (sMB.SystemInfor(58, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan4, 1, 0);
                    }
                    if (sMB.SystemInfor(59, 0) != "")
                    {
                        SetUIBtnStatus(I_sysfan5, 1, 0);
                    }
                    break;
                // Cases 3 to 5 follow the same rule without braces: the selected fan gets 2 and
                // every other present fan gets 0.
                case SystemFanID.SystemFan3:
                    if (sMB.SystemInfor(55, 0) != "")
                        SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(56, 0) != "")
                        SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(57, 0) != "")
                        SetUIBtnStatus(I_sysfan3, 1, 2);

                    if (sMB.SystemInfor(58, 0) != "")
                        SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(59, 0) != "")
                        SetUIBtnStatus(I_sysfan5, 1, 0);
                    break;
                case SystemFanID.SystemFan4:
                   if (sMB.SystemInfor(55, 0) != "")
                        SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(56, 0) != "")
                        SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(57, 0) != "")
                        SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(58, 0) != "")
                        SetUIBtnStatus(I_sysfan4, 1, 2);
                    if (sMB.SystemInfor(59, 0) != "")
                        SetUIBtnStatus(I_sysfan5, 1, 0);
                    break;
                case SystemFanID.SystemFan5:
                    if (sMB.SystemInfor(55, 0) != "")
                        SetUIBtnStatus(I_sysfan1, 1, 0);
                    if (sMB.SystemInfor(56, 0) != "")
                        SetUIBtnStatus(I_sysfan2, 1, 0);
                    if (sMB.SystemInfor(57, 0) != "")
                        SetUIBtnStatus(I_sysfan3, 1, 0);
                    if (sMB.SystemInfor(58, 0) != "")
                        SetUIBtnStatus(I_sysfan4, 1, 0);
                    if (sMB.SystemInfor(59, 0) != "")
                        SetUIBtnStatus(I_sysfan5, 1, 2);
                    break;
                default:
                    break;
            }
        }
		#endregion

        /// <summary>
        /// Timer tick handler that polls the config file on each tick. When the value read for
        /// "hw_getnAutoValue" and "SYS" is exactly "on", it stops both the auto-fan timer and the
        /// fan-speed timer. Any other value, including an empty one, leaves both timers running.
        /// Ad_AutoFan starts them again when it finishes.
        /// </summary>
        private void Timer_AutoFanStart(object sender, EventArgs e)
        {
            
            // A new Class_INI is created on every tick, so the file is read again each time and a
            // change made by another process is picked up.
            Class_INI ini = new Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");
            string temp = ini.IniReadValue("hw_getnAutoValue", "SYS");
            if (temp == "on")
            {
                DT_AutoFanStart.Stop();
                DT_ShowFanSpeed.Stop();
            }
        }

        /// <summary>
        /// Does its work only when sMB.setAutoFanEnd() returns true. In that case, after a 5-second
        /// wait, it processes each present fan in the same steps: zero the speed values, read the
        /// fan, and, if the reading is above 0, fetch the auto points, save them and move the curve
        /// handles. Then it closes the dialog, restores the cursor and restarts the timers. When
        /// setAutoFanEnd returns false, nothing here runs, so the cursor override, the dialog and
        /// the stopped timers stay as they were.
        /// </summary>
        public void Ad_AutoFan()
        {

            if (sMB.setAutoFanEnd())
            {
                // A thread joining itself can only return by timeout, so this blocks the calling
                // thread for 5000 ms before the fans are read.
                System.Threading.Thread.CurrentThread.Join(5000);
                // Makes sure ChangeFanModeVisible(false) runs at most once, even when more than
                // one fan block matches the current page.
                bool bShowMessage = false;
                if (sMB.SystemInfor(55, 0) != "")
                {

                    // The values are zeroed before the speed check. A fan that reads 0 therefore
                    // keeps all four values at 0, and nothing is saved or moved for it.
                    Fan1MinSpeedValue = 0;
                    Fan1sMinSpeedValue = 0;
                    Fan1sMaxSpeedValue = 0;
                    Fan1MaxSpeedValue = 0;
                    int temp = sMB.getSYSFan1(false);
                    if (temp > 0)
                    {
                        // In 4-point mode, getAutoFan2 fills all four values. Otherwise getAutoFan
                        // fills only the minimum and maximum, and the two middle values stay 0.
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                            sMB.getAutoFan2(55, ref Fan1MinSpeedValue, ref Fan1sMinSpeedValue, ref Fan1sMaxSpeedValue, ref Fan1MaxSpeedValue);
                        else
                           sMB.getAutoFan(55, ref Fan1MinSpeedValue, ref Fan1MaxSpeedValue);
                        // The values are saved before the handles move, so the stored values match
                        // what the curve shows.
                        SaveFan1Value();
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        {
                            // In 4-point mode the handles get first arguments 40, 50, 70 and 80.
                            // In 2-point mode they get 40 and 70. Only the last call of each group
                            // passes true as its final argument.
                            sSmartFanControl_sys1.SetPositionForMinValue(40, Fan1MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys1.SetPositionForMin_2Value(50, Fan1sMinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys1.SetPositionForMax_2Value(70, Fan1sMaxSpeedValue, "SYS", true, false);

                            sSmartFanControl_sys1.SetPositionForMaxValue(80, Fan1MaxSpeedValue, "SYS", true, true);
                        }
                        else
                        {
                            sSmartFanControl_sys1.SetPositionForMinValue(40, Fan1MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys1.SetPositionForMaxValue(70, Fan1MaxSpeedValue, "SYS", true, true);
                        }

                        // If the fan just tuned is on the visible page, its bsmart flag is set and
                        // the view switches to smart mode so the new curve is shown.
                        if (CurrentPage == (int)SystemFanID.SystemFan1)
                        {
                            // Fan 1 is handled first, so bShowMessage is still false here, and
                            // this block sets it without checking it.
                            bsmart1page = true;
                            bShowMessage = true;
                            ChangeFanModeVisible(false);
                        }
                    }
                }

                if (sMB.SystemInfor(56, 0) != "")
                {

                    Fan2MinSpeedValue = 0;
                    Fan2sMinSpeedValue = 0;
                    Fan2sMaxSpeedValue = 0;
                    Fan2MaxSpeedValue = 0;
                    int temp = sMB.getSYSFan2(false);
                    if (temp > 0)
                    {
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                            sMB.getAutoFan2(56, ref Fan2MinSpeedValue, ref Fan2sMinSpeedValue, ref Fan2sMaxSpeedValue, ref Fan2MaxSpeedValue);
                        else
                            sMB.getAutoFan(56, ref Fan2MinSpeedValue, ref Fan2MaxSpeedValue);
                        SaveFan2Value();
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        {
                            sSmartFanControl_sys2.SetPositionForMinValue(40, Fan2MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys2.SetPositionForMin_2Value(50, Fan2sMinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys2.SetPositionForMax_2Value(70, Fan2sMaxSpeedValue, "SYS", true, false);

                            sSmartFanControl_sys2.SetPositionForMaxValue(80, Fan2MaxSpeedValue, "SYS", true, true);
                        }
                        else
                        {
                            sSmartFanControl_sys2.SetPositionForMinValue(40, Fan2MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys2.SetPositionForMaxValue(70, Fan2MaxSpeedValue, "SYS", true, true);
                        }

                        if (CurrentPage == (int)SystemFanID.SystemFan2)
                        {
                            bsmart2page = true;
                            // Skips the mode switch if an earlier fan block already made it.
                            if (!bShowMessage)
                            {
                                bShowMessage = true;
                                ChangeFanModeVisible(false);
                            }
                        }
                    }
                }

                if (sMB.SystemInfor(57, 0) != "")
                {
                    Fan3MinSpeedValue = 0;
                    Fan3sMinSpeedValue = 0;
                    Fan3sMaxSpeedValue = 0;
                    Fan3MaxSpeedValue = 0;
                    int temp = sMB.getSYSFan3(false);
                    if (temp > 0)
                    {
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                            sMB.getAutoFan2(57, ref Fan3MinSpeedValue, ref Fan3sMinSpeedValue, ref Fan3sMaxSpeedValue, ref Fan3MaxSpeedValue);
                        else
                            sMB.getAutoFan(57, ref Fan3MinSpeedValue, ref Fan3MaxSpeedValue);
                        SaveFan3Value();
                        if (MOTHERBOARD_VARIABLE.bSmartFanControl_4_Points)
                        {
                            sSmartFanControl_sys3.SetPositionForMinValue(40, Fan3MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys3.SetPositionForMin_2Value(50, Fan3sMinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys3.SetPositionForMax_2Value(70, Fan3sMaxSpeedValue, "SYS", true, false);

                            sSmartFanControl_sys3.SetPositionForMaxValue(80, Fan3MaxSpeedValue, "SYS", true, true);
                        }
                        else
                        {
                            sSmartFanControl_sys3.SetPositionForMinValue(40, Fan3MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys3.SetPositionForMaxValue(70, Fan3MaxSpeedValue, "SYS", true, true);
                        }

                        if (CurrentPage == (int)SystemFanID.SystemFan3)
                        {
                            bsmart3page = true;
                            if (!bShowMessage)
                            {
                                bShowMessage = true;
                                ChangeFanModeVisible(false);
                            }
                        }

                    }
                }

                // Fans 4 and 5 always use the 2-point getAutoFan and 2-point handles, whatever
                // bSmartFanControl_4_Points says.
                if (sMB.SystemInfor(58, 0) != "")
                {
                    // A fan 4 whose name is exactly "OPT Fan 1" is skipped: its values are neither
                    // reset, read nor saved.
                    if (sMB.SystemInfor(58, 0) != "OPT Fan 1")
                    {
                        Fan4MinSpeedValue = 0;
                        Fan4MaxSpeedValue = 0;
                        int temp = sMB.getSYSFan4(false);
                        if (temp > 0)
                        {
                            sMB.getAutoFan(58, ref Fan4MinSpeedValue, ref Fan4MaxSpeedValue);
                            SaveFan4Value();
                            sSmartFanControl_sys4.SetPositionForMinValue(40, Fan4MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys4.SetPositionForMaxValue(70, Fan4MaxSpeedValue, "SYS", true, true);

                            if (CurrentPage == (int)SystemFanID.SystemFan4)
                            {
                                bsmart4page = true;
                                if (!bShowMessage)
                                {
                                    bShowMessage = true;
                                    ChangeFanModeVisible(false);
                                }
                            }
                        }
                    }
             
                }

                if (sMB.SystemInfor(59, 0) != "")
                {
                    // Likewise, a fan 5 named exactly "OPT Fan 2" is skipped entirely.
                    if (sMB.SystemInfor(59, 0) != "OPT Fan 2")
                    {
                        Fan5MinSpeedValue = 0;
                        Fan5MaxSpeedValue = 0;
                        int temp = sMB.getSYSFan5(false);
                        if (temp > 0)
                        {
                            sMB.getAutoFan(59, ref Fan5MinSpeedValue, ref Fan5MaxSpeedValue);
                            SaveFan5Value();
                            sSmartFanControl_sys5.SetPositionForMinValue(40, Fan5MinSpeedValue, "SYS", true, false);
                            sSmartFanControl_sys5.SetPositionForMaxValue(70, Fan5MaxSpeedValue, "SYS", true, true);

                            if (CurrentPage == (int)SystemFanID.SystemFan5)
                            {
                                bsmart5page = true;
                                if (!bShowMessage)
                                {
                                    bShowMessage = true;
                                    ChangeFanModeVisible(false);
                                }
                            }
                        }
                    }
                }

                // Cleanup runs after every fan block, including when no fan reported a speed above
                // 0.
                if (autofandlg != null)
                    autofandlg.Close();
                Image_Hidden.Visibility = Visibility.Hidden;



                // Clearing the override returns the cursor to each element's own setting.
                Mouse.OverrideCursor = null;
                // Restarts the two timers that Timer_AutoFanStart stops when the config value
                // reads "on".
                DT_ShowFanSpeed.Start();
                DT_AutoFanStart.Start();
                bAutoFan = false;
            }


        }
        #endregion

    }
}
