/*
 * Drives horizontal page swiping on the main canvas and applies the current page's settings. A
 * mouse press records the start point and stops the periodic timers. Mouse moves drag
 * wrapPanel_MainPages with the pointer. Releasing the button, or leaving the canvas, calls
 * changePos. It either snaps back to the current page or slides one or two half-canvas widths to
 * the next or previous page, and a storyboard completion handler then updates CurrentPage, the tag
 * buttons, the page bar and the icons, and clears isInMove under changeLock. Apply pushes changed
 * values for the current page, saves them, and may write BIOS settings and offer a reboot.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using CommandCenter.MB;
using CommandCenter.Class;
using CommandCenter.Toolkit;

namespace CommandCenter
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    /// 
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs when a forward slide (towards higher indexes in l_CurrentPage) finishes: it
        /// advances CurrentPage, syncs the tag buttons, page bar and icon, restarts the Home/CPU2
        /// timers, stops the storyboard and sets Canvas.Left to the new page's resting position.
        /// </summary>
        private void sboardRight_Completed(object sender, EventArgs e)
        {
            // Both branches of the health-detective check call StopTimer(false); changePos calls
            // it with true when a move starts.
            if (string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_Health_Detective_Item_Found, 0)))
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }

            // The flag at index 2 of bPressStatus picks between a plain one-step page order and
            // one where some pages are skipped and the page bar and icons use the expansion
            // variants.
            if (bPressStatus[2])
            {
                // With OC Genie support, landing from the GPU or OCGenie page disables the
                // Default, Load and Save buttons; sboardLeft_Completed turns them back on.
                if (!string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0)) && (CurrentPage == TagPage.GPU || CurrentPage == TagPage.OCGenie))
                {
                    apply_combine.SetDefault_Disable(true);
                    apply_combine.SetLoad_Disable(true);
                    apply_combine.SetSave_Disable(true);
                }

                // Moves one entry forward in l_CurrentPage; changePos only starts this slide when
                // CurrentPage is not treated as the last page, so the index stays in range.
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];
                tagButton_combine.SetPress(CurrentPage);

                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);

                ChangePageIcon(CurrentPage);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0)) && (CurrentPage == TagPage.DRAM || CurrentPage == TagPage.GPU || CurrentPage == TagPage.OCGenie))
                {
                    apply_combine.SetDefault_Disable(true);
                    apply_combine.SetLoad_Disable(true);
                    apply_combine.SetSave_Disable(true);
                }

                // With OC Genie support, the page third from the end of l_CurrentPage jumps two
                // entries forward, matching the full-width slide (endPos = -StackPanelWidth) that
                // changePos used for that page.
                if (!string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0)))
                    CurrentPage = CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3] ? l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 2] : l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];
                else
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];

                tagButton_combine.SetPress(CurrentPage);

                // The page bar takes the list index plus one, except on OCGenie (with Genie
                // support) or GPU (without), where the plain index is passed, so those pages share
                // a page-bar slot with the one before.
                if (!string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0)))
                    pagebar.SelectPage(CurrentPage == TagPage.OCGenie ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);
                else
                    pagebar.SelectPage(CurrentPage == TagPage.GPU ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);

                ChangePageIconForExpansion(CurrentPage);
            }

    	// The frequency, smart-fan and auto-fan timers are stopped on every press and move, and
    	// they restart only when the new page is Home or CPU2.
    	if ( CurrentPage == TagPage.Home || CurrentPage == TagPage.CPU2 ) {
    		DT_AnimationOtherFreq.Start();
    		DT_SmartFanMode.Start();
    		DT_AutoFanStart.Start();
    	}

            // Once the storyboard is stopped, the explicit Canvas.Left below becomes the position
            // of the panel: index times half the canvas width, to the left. For example, index 2
            // on an 800 px canvas gives -800.
            sboard.Stop();

            Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(CurrentPage) * (canvas_MainPage.ActualWidth / 2d));

            // isInMove is cleared under changeLock so other code guarded by the same lock sees the
            // move end only after the page state is updated.
            lock (changeLock)
            {
                isInMove = false;
            }
        }

        /// <summary>
        /// Runs when a backward slide finishes; it mirrors sboardRight_Completed but moves
        /// CurrentPage towards lower indexes.
        /// </summary>
        private void sboardLeft_Completed(object sender, EventArgs e)
        {
            // Going back re-enables the Default, Load and Save buttons, whatever page is reached.
            apply_combine.SetDefault_Disable(false);
            apply_combine.SetLoad_Disable(false);
            apply_combine.SetSave_Disable(false);

            if (string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_Health_Detective_Item_Found, 0)))
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }
            
            if (bPressStatus[2])
            {
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 1];
                tagButton_combine.SetPress(CurrentPage);

                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);

                ChangePageIcon(CurrentPage);
            }
            else
            {
                // Leaving OCGenie steps back two entries, matching the full-width slide changePos
                // starts from the last page when CPU3 is not supported.
                CurrentPage = CurrentPage == TagPage.OCGenie ? l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 2] : l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 1];
                tagButton_combine.SetPress(CurrentPage);

                // OCGenie gets its plain list index on the page bar, the same offset rule as in
                // sboardRight_Completed.
                pagebar.SelectPage(CurrentPage == TagPage.OCGenie ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);

                ChangePageIconForExpansion(CurrentPage);
            }

    	if ( CurrentPage == TagPage.Home || CurrentPage == TagPage.CPU2 ) {
    		DT_AnimationOtherFreq.Start();
    		DT_SmartFanMode.Start();
    		DT_AutoFanStart.Start();
    	}

            sboard.Stop();

            Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(CurrentPage) * (canvas_MainPage.ActualWidth / 2d));

            lock (changeLock)
            {
                isInMove = false;
            }
        }

        /// <summary>
        /// Shared cleanup for a snap-back: it restarts the Home/CPU2 timers, stops the temperature
        /// timer and clears isInMove, but leaves CurrentPage and Canvas.Left as they are. changePos
        /// calls it directly when an animation would have zero duration.
        /// </summary>
        private void sboardNoChange_Completed_Function()
        {
    	if ( CurrentPage == TagPage.Home || CurrentPage == TagPage.CPU2 ) {
    		DT_AnimationOtherFreq.Start();
    		DT_SmartFanMode.Start();
    		DT_AutoFanStart.Start();
    	}

            if (string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_Health_Detective_Item_Found, 0)))
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(false);
            }

            lock (changeLock)
            {
                isInMove = false;
            }
        }

        /// <summary>
        /// Storyboard Completed adapter for the snap-back animation.
        /// </summary>
        private void sboardNoChange_Completed(object sender, EventArgs e)
        {
            sboardNoChange_Completed_Function();
        }

        /// <summary>
        /// Starts a drag unless the CPU ratio/base clock deny flag is set; in that state isDown
        /// stays false, so moves and releases do nothing.
        /// </summary>
        private void canvas_MainPage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!bPressStatus[(int)PressStatus.IsAdjustedCPURatioOrBaseClkAndDeny])
            {
                // OnGarbageCollection runs on every press, before any dragging work.
                OnGarbageCollection();
                bPressStatus[(int)PressStatus.IsPageMouseDown] = true;

                // An expanded CPU frequency canvas is collapsed first and its button label reset
                // to the m_ShowAll resource, so the page is dragged at its normal layout.
                if (bPressStatus[(int)PressStatus.IsExpandCPUFreqCanvas])
                {
                    bPressStatus[(int)PressStatus.IsExpandCPUFreqCanvas] = !bPressStatus[(int)PressStatus.IsExpandCPUFreqCanvas];
                    Btn_ShowAll_Label.Content = this.FindResource("m_ShowAll") as string;
                    ResetCanvas_CPUFrequency(bPressStatus[(int)PressStatus.IsExpandCPUFreqCanvas]);
                }

                // Timers are paused for the whole drag; a completion handler restarts them.
                DT_AnimationOtherFreq.Stop();
                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();

                isDown = true;

                // down_pX stays fixed for the 150 px swipe test, while oldX follows the pointer so
                // each move adds only its own step.
                Point point = e.GetPosition(canvas_MainPage);

                down_pX = point.X;
                down_pY = point.Y;
                oldX = down_pX;
            }
        }

        /// <summary>
        /// Ends a drag that began on the canvas.
        /// </summary>
        private void canvas_MainPage_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!bPressStatus[(int)PressStatus.IsAdjustedCPURatioOrBaseClkAndDeny])
            {
                if (isDown)
                {
                    bPressStatus[(int)PressStatus.IsPageMouseDown] = true;
                    // Marking the preview event handled when the drag passed 150 px keeps child
                    // controls from seeing the release as a click. This must be read before
                    // changePos resets isMoveSure.
                    e.Handled = isMoveSure;
                    changePos();
                }
            }
        }

        /// <summary>
        /// Drags the page panel by the pointer's horizontal change since the last move. For
        /// example, oldX 300 and a new X of 280 move Canvas.Left 20 px left.
        /// </summary>
        private void canvas_MainPage_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (isDown)
            {
                Point point = e.GetPosition(canvas_MainPage);
                Canvas.SetLeft(wrapPanel_MainPages, Canvas.GetLeft(wrapPanel_MainPages) + (point.X - oldX));
                oldX = point.X;

                // isMoveSure latches once the pointer is more than 150 px from the press point and
                // stays set until changePos clears it, even if the pointer comes back.
                if (Math.Abs(down_pX - point.X) > 150)
                {
                    isMoveSure = true;
                }
            }
        }

        /// <summary>
        /// Leaving the canvas mid-drag finishes the gesture as if released, so the panel is not
        /// left between pages.
        /// </summary>
        private void canvas_MainPage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!bPressStatus[(int)PressStatus.IsAdjustedCPURatioOrBaseClkAndDeny])
            {
                if (isDown)
                {
                    bPressStatus[(int)PressStatus.IsPageMouseDown] = false;
                    changePos();
                }
            }
        }

        /// <summary>
        /// Decides the outcome of a drag from the panel's offset to the current page's resting
        /// position. It snaps back, slides forward or slides back, and the matching completion
        /// handler finishes the change.
        /// </summary>
        private void changePos()
        {
            DT_AnimationOtherFreq.Stop();
            DT_SmartFanMode.Stop();
            DT_AutoFanStart.Stop();

            if (string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_Health_Detective_Item_Found, 0)))
            {
                // changePos passes true to StopTimer in both branches, unlike the false used by
                // the completion handlers.
                if (tTemperature != null) tTemperature.StopTimer(true);
            }
            else
            {
                if (tTemperature != null) tTemperature.StopTimer(true);
            }

            // pageCount counts all entries of l_CurrentPage when CPU3 is supported and one fewer
            // otherwise.
            if (bPressStatus[(int)PressStatus.IsSupportCPU3]) pageCount = l_CurrentPage.Count;
            else pageCount = l_CurrentPage.Count - 1;

            // Each page is half the canvas width wide, so page i rests at -i * StackPanelWidth /
            // 2.
            double StackPanelWidth = canvas_MainPage.ActualWidth;

            isDown = false;
            isMoveSure = false;

            double pX = Canvas.GetLeft(wrapPanel_MainPages);
            double tempPX = -l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
            // A Canvas.Left below the resting position means the panel was dragged left, towards
            // the next page.
            if (pX < tempPX)
            {
                bool bSupportGenie = !string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0));
                // These are the cases where CurrentPage counts as the last page: OCGenie with
                // Genie support, GPU with CPU3 and no Genie, and DRAM or GPU with neither. A
                // leftward drag there can only snap back.
                if (CurrentPage == TagPage.OCGenie && bSupportGenie || !bSupportGenie && bPressStatus[(int)PressStatus.IsSupportCPU3] && CurrentPage == TagPage.GPU || !bSupportGenie && !bPressStatus[(int)PressStatus.IsSupportCPU3] && (CurrentPage == TagPage.DRAM || CurrentPage == TagPage.GPU))
                {
                    isInMove = true;

                    // startPos is the drag offset from the resting position; the animation runs
                    // from it to endPos, where 0 is the resting position.
                    double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                    double endPos = 0d;
                    // Snap-back time is in proportion to the offset, 500 ms per half-width. For
                    // example, a 100 px drag on an 800 px canvas takes 500 * 100 / 400 = 125 ms;
                    // the cap keeps longer drags at 500 ms.
                    double duration = 500 * Math.Abs(startPos) / (StackPanelWidth / 2d);

                    if (duration > 500) duration = 500;

                    if (duration == 0) sboardNoChange_Completed_Function();
                    else
                    {
                        // Canvas.Left is put back to the resting position before the storyboard
                        // starts, since the offset is carried by startPos.
                        Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                        sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                        sboard.Completed += new EventHandler(sboardNoChange_Completed);
                        sboard.Begin();
                    }
                }
                else
                {
                    // A forward slide needs a drag of at least 150 px, or 300 px when CPU3 is not
                    // supported and CurrentPage has an enum value of 3 or more.
                    const double distance = 150;
                    bool bSlideRight = false;

                    double tempPos = Math.Abs(pX - tempPX);
                    if (!bPressStatus[(int)PressStatus.IsSupportCPU3] && (int)CurrentPage >= 3)
                    {
                        if (tempPos >= 2 * distance) bSlideRight = true;
                    }
                    else
                    {
                        if (tempPos >= distance) bSlideRight = true;
                    }

                    if (bSlideRight)
                    {
                        isInMove = true;

                        double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                        double endPos = 0d;
                        double duration;

                        if (!string.IsNullOrWhiteSpace(mb.SystemInfor(Constant.System_Infor_Entry.Is_Support_OC_Genie, 0)))
                        {
                            // With Genie support, no CPU3, and the page third from the end of
                            // l_CurrentPage, the target is a full canvas width (two pages);
                            // otherwise it is one half-width.
                            endPos = !bPressStatus[(int)PressStatus.IsSupportCPU3] && CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3] ? -StackPanelWidth : -(StackPanelWidth / 2);
                            // Slide time is 500 ms per full canvas width of distance still left.
                            // For example, on an 800 px canvas with startPos -200 and endPos -400,
                            // it is 500 * 200 / 800 = 125 ms.
                            duration = !bPressStatus[(int)PressStatus.IsSupportCPU3] && CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3] ? 500 * Math.Abs(Math.Abs(endPos) - Math.Abs(startPos)) / StackPanelWidth : 500 * Math.Abs(Math.Abs(endPos) - Math.Abs(startPos)) / StackPanelWidth;

                            if (duration == 0) sboardNoChange_Completed_Function();
                            else
                            {
                                Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                                sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                                sboard.Completed += new EventHandler(sboardRight_Completed);
                                sboard.Begin();
                            }
                        }
                        else
                        {
                            // Without Genie support the forward slide is always one page.
                            endPos = -(StackPanelWidth / 2);
                            duration = 500 * Math.Abs(Math.Abs(endPos) - Math.Abs(startPos)) / StackPanelWidth;

                            if (duration == 0) sboardNoChange_Completed_Function();
                            else
                            {
                                Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                                sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                                sboard.Completed += new EventHandler(sboardRight_Completed);
                                sboard.Begin();
                            }
                        }
                    }
                    else
                    {
                        // A drag shorter than the threshold slides back to the current page.
                        isInMove = true;

                        double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                        double endPos = 0d;
                        double duration = 500 * Math.Abs(startPos) / (StackPanelWidth / 2d);

                        if (duration > 500) duration = 500;

                        if (duration == 0) sboardNoChange_Completed_Function();
                        else
                        {
                            Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                            sboard.Completed += new EventHandler(sboardNoChange_Completed);
                            sboard.Begin();
                        }
                    }
                }
            }
            else
            {
                // On the first page of l_CurrentPage a rightward drag can only snap back; this
                // path has no 500 ms cap.
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == 1)
                {
                    isInMove = true;

                    double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                    double endPos = 0d;
                    double duration = 500 * Math.Abs(startPos) / (StackPanelWidth / 2d);

                    if (duration == 0) sboardNoChange_Completed_Function();
                    else
                    {
                        Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                        sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                        sboard.Completed += new EventHandler(sboardNoChange_Completed);
                        sboard.Begin();
                    }
                }
                else
                {
                    const double distance = 150;
                    bool bSlideLeft = false;

                    double tempPos = Math.Abs(pX - tempPX);
                    // A backward slide needs at least 150 px, or 300 px when CPU3 is not supported
                    // and CurrentPage has an enum value of 5 or more.
                    if (!bPressStatus[(int)PressStatus.IsSupportCPU3] && (int)CurrentPage >= 5)
                    {
                        if (tempPos >= 2 * distance) bSlideLeft = true;
                    }
                    else
                    {
                        if (tempPos >= distance) bSlideLeft = true;
                    }

                    if (bSlideLeft)
                    {
                        isInMove = true;

                        double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                        // Without CPU3, leaving the last entry of l_CurrentPage slides a full
                        // width, and sboardLeft_Completed then steps back two entries when that
                        // page is OCGenie.
                        double endPos = !bPressStatus[(int)PressStatus.IsSupportCPU3] && CurrentPage == l_CurrentPage.Last() ? StackPanelWidth : StackPanelWidth / 2;
                        double duration = !bPressStatus[(int)PressStatus.IsSupportCPU3] && CurrentPage == l_CurrentPage.Last() ? 500 * Math.Abs(Math.Abs(endPos) - Math.Abs(startPos)) / StackPanelWidth : 500 * Math.Abs(Math.Abs(endPos) - Math.Abs(startPos)) / StackPanelWidth;

                        if (duration == 0) sboardNoChange_Completed_Function();
                        else
                        {
                            Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                            sboard.Completed += new EventHandler(sboardLeft_Completed);
                            sboard.Begin();
                        }
                    }
                    else
                    {
                        isInMove = true;

                        double startPos = pX + l_CurrentPage.IndexOf(CurrentPage) * (StackPanelWidth / 2d);
                        double endPos = 0d;
                        double duration = 500 * Math.Abs(startPos) / (StackPanelWidth / 2d);

                        if (duration == 0) sboardNoChange_Completed_Function();
                        else
                        {
                            Canvas.SetLeft(wrapPanel_MainPages, tempPX);
                            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, startPos, endPos, duration, 0);
                            sboard.Completed += new EventHandler(sboardNoChange_Completed);
                            sboard.Begin();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the values for the current page, then handles any pending BIOS write and reboot
        /// prompt.
        /// </summary>
        public void Apply()
        {
            // On the OCGenie page, both game-boost controls that exist are applied before the OC
            // Genie settings.
            if (CurrentPage == TagPage.OCGenie)
            {
                if (gameboost_1st != null)
                    gameboost_1st.Apply_ForGameBoost();

                if (gameboost_8st != null)
                    gameboost_8st.Apply_ForGameBoost();

                Apply_ForOCGenie();
            }

            string strReturn = "";
            Class_INI ini = null;

            // Reads the OCGenie Status entry from PELRAVELComm.cfg under the Windows directory
            // into strReturn.
            ini = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\PELRAVELComm.cfg");
            strReturn = ini.IniReadValue("OCGenie", "Status");

            // Hardware values are written only if a page-level flag is set or one of the dial or
            // scroll controls reports that it was moved.
            if (bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs1] || bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs2] || bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs3] || bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyToDefault] || bPressStatus[(int)PressStatus.IsDRAMProfileEnable] || bPressStatus[(int)PressStatus.IsCPUCoreSameRatioOnOff] || bCPURatioDefault || manualcircle_CPUFan.getbMove() || manualcircle_CPUFan2.getbMove() || manualcircle_CPUVoltage.getbMove() || scrollnumber2_DRAM_Voltage.getbMove() || scrollnumber2_DRAM_2_Voltage.getbMove() || scrollnumber_Ratio.getbMove() || scrollnumber_Baseclk.getbMove() || scrollnumber2_GPU_Frequency.getbMove() || scrollnumber2_GPU_Voltage.getbMove() || bChangeRatioBlck)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // Each page applies its own values and then saves them; CPU2 saves both the CPU1
                // and CPU3 data. Pages not listed here apply nothing in this switch, but the flags
                // below are still cleared.
                switch (CurrentPage)
                {
                    case TagPage.CPU1:

                        Apply_ForCPU1();
                        SaveCPU1();

                        // The saved .mw file is marked Hidden if it exists.
                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw"))
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw", FileAttributes.Hidden);

                        break;

                    case TagPage.CPU2:

                        Apply_ForCPU2();
                        SaveCPU1();
                        SaveCPU3();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw"))
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU1.mw", FileAttributes.Hidden);

                        break;

                    case TagPage.CPU3:

                        Apply_ForCPU3();
                        SaveCPU3();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw"))
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\CPU3.mw", FileAttributes.Hidden);

                        break;

                    case TagPage.DRAM:

                        Apply_ForDRAM();
                        SaveDRAM();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw"))
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\DRAM.mw", FileAttributes.Hidden);

                        break;

                    case TagPage.GPU:

                        Apply_ForGPU();
                        // Blocks the calling thread for about 50 ms between applying and saving
                        // the GPU values.
                        Thread.CurrentThread.Join(50);
                        SaveGPU();

                        if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw"))
                            File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\GPU.mw", FileAttributes.Hidden);

                        break;
                }

                // All change flags and moved states are cleared after applying, so the next Apply
                // writes only later changes.
                Mouse.OverrideCursor = null;

                bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs1] = false;
                bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs2] = false;
                bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyAs3] = false;
                bPressStatus[(int)PressStatus.IsAdjustedCPUFrequencyToDefault] = false;
                bPressStatus[(int)PressStatus.IsDRAMProfileEnable] = false;
                bPressStatus[(int)PressStatus.IsCPUCoreSameRatioOnOff] = false;
                bCPURatioDefault = false;
                bChangeRatioBlck = false;
                manualcircle_CPUFan.setbMove(false);
                manualcircle_CPUFan2.setbMove(false);
                manualcircle_CPUVoltage.setbMove(false);
                scrollnumber2_DRAM_Voltage.setbMove(false);
                scrollnumber2_DRAM_2_Voltage.setbMove(false);
                scrollnumber2_GPU_Frequency.setbMove(false);
                manualcircle_CPUFan.IsEnableApply(false);
                scrollnumber2_GPU_Voltage.setbMove(false);
                scrollnumber_Ratio.setbMove(false);
                scrollnumber_Baseclk.setbMove(false);
            }

            // Any of the reset, reboot, ratio-reboot or HPET flags leads to the BIOS and reboot
            // steps.
            if (bresetPC || brebootPC || brebootPCforRatio || bHPET)
            {
                // A ratio change that needs a reboot first sets the BIOS option "Adjust CPU Ratio
                // in OS" to Enabled.
                if (brebootPCforRatio)
                    mb.SetBIOS("Adjust CPU Ratio in OS", "Enabled", "1");

                // Unless brebootPC is set, the BIOS values are written while a wait message and
                // wait cursor are shown.
                if (!brebootPC)
                {
                    messageboxdlg = new MessageBoxDlg(this.FindResource("m_msg15") as string, MyIcon.Icon_Information);
                    messageboxdlg.Show();
                    Mouse.OverrideCursor = Cursors.Wait;

                    mb.WriteBIOS();

                    // Polls SCEWinSetValue every 100 ms on the calling thread, with no limit,
                    // until it returns true.
                    while (true)
                    {
                        if (mb.SCEWinSetValue())
                        {
                            break;
                        }

                        Thread.CurrentThread.Join(100);
                    }

                    messageboxdlg.Close();
                }

                Mouse.OverrideCursor = null;
                // The HPET case shows message m_msg44; every other case shows m_msg21.
                if (bHPET)
                    ShowWindow("MessageBoxDlg", this.FindResource("m_msg44") as string, (int)MyIcon.Icon_Information);
                else
                    ShowWindow("MessageBoxDlg", this.FindResource("m_msg21") as string, (int)MyIcon.Icon_Information);

                // Pressing OK reboots Windows through DoExitWin with EWX_REBOOT.
                if (messageboxdlg.ReturnValue() == (int)ISend.Button_OK)
                {
                    DoExitWin((int)ExitWindows.EWX_REBOOT);
                }
                else
                {
                    // If the reboot is declined, all four flags are cleared so the prompt does not
                    // return on the next Apply.
                    bHPET = false;
                    bresetPC = false;
                    brebootPCforRatio = false;
                    brebootPC = false;
                }
            }
        }
    }
}
