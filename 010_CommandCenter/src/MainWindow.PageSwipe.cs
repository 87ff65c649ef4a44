/*
 * Moves the main page strip, wrapPanel_MainPages, between pages in two ways: one step at a time
 * through ChangePage, or by mouse drag through the canvas_MainPage preview handlers and changePos.
 * Both paths pause the fan-mode and temperature timers. When a move starts, they build a
 * storyboard with ShareClass.CeaterAnimation_Xmove, keep it in the shared sboard field, and hand
 * off to one of three Completed handlers. The forward and backward handlers update CurrentPage,
 * the tag buttons, the page bar and the icon, and then set Canvas.Left to the new rest position.
 * The no-change handler only ends a snap-back. Each handler restarts the timers and clears
 * isInMove.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        #region 背景轉跳.
        //页面切换

        private void Create_MainPageEffect()
        {
            //主画面手势缩放
            ScaleTransform st = new ScaleTransform();
            RotateTransform rt = new RotateTransform();
            TranslateTransform tt = new TranslateTransform();
            SkewTransform skewTransform = new SkewTransform();
            TransformGroup tf = new TransformGroup();

            tf.Children.Add(st);
            tf.Children.Add(skewTransform);
            tf.Children.Add(rt);
            tf.Children.Add(tt);
            wrapPanel_MainPages.RenderTransform = tf;
        }
        /// <summary>
        /// Slides the page strip by one half-width step in the given direction. Monitoring timers
        /// stop here and restart from the animation's Completed handler, or at once when no slide
        /// starts, so they stay paused while the strip moves.
        /// </summary>
        private void ChangePage(bool isRight)
        {
            DT_SmartFanMode.Stop();
            DT_AutoFanStart.Stop();

            if (tTemperature != null) tTemperature.StopTimer(true);

            // Outside combined mode (bPressStatus[2] false) and without bhase, the last list entry
            // is not a landing page, so the reachable count is one less: for example, 6 entries
            // give a pageCount of 5.
            if (bhase)
                pageCount = l_CurrentPage.Count;
            else
            {
               if (bPressStatus[2])
                    pageCount = l_CurrentPage.Count;
               else
                    pageCount = l_CurrentPage.Count - 1;

            }

            // ActualWidth is read once here; each page step in this method is half of it.
            double mainPageWidth = canvas_MainPage.ActualWidth;
            // This test-and-set under changeLock lets only one slide run at a time. A call that
            // arrives while isInMove is set returns here, before the strip is touched.
            lock (changeLock)
            {
                if (!isInMove)
                    isInMove = true;
                else
                    return;
            }



            #region 右邊切換
            if (isRight)
            {
                double pageWidth;

                // Already at the last reachable page, so no slide starts; the timers restart and
                // the move flag is released.
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == pageCount)
                {
                    if (CurrentPage == TagPage.CPU1 || CurrentPage == TagPage.CPU2)
                    {
                        DT_SmartFanMode.Start();
                        DT_AutoFanStart.Start();
                    }
                    if (tTemperature != null) tTemperature.StopTimer(false);
                    lock (changeLock)
                    {
                        isInMove = false;
                    }
                }
                else
                {
                    #region bhase

                    if (bhase)
                    {
                        isInMove = true;

                        double formX = Canvas.GetLeft(wrapPanel_MainPages);
                        pageWidth = (-l_CurrentPage.IndexOf(CurrentPage)) * (mainPageWidth / 2);

                        // left turns the strip's Canvas.Left into an offset from the current
                        // page's rest position, -index × w/2, so it is 0 when the strip is at
                        // rest. The storyboard is given these offsets, not absolute positions.
                        double left = (formX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2)); ;
                        // From RAMDisk on in the combined mode, the step is a full width, so one slide
                        // passes a page the user never lands on.
                        double to = !bPressStatus[2] && CurrentPage >= TagPage.RAMDisk ? -mainPageWidth : -(mainPageWidth / 2);
                        // Duration is 500 ms per full canvas width of remaining travel. With w =
                        // 936 and left = 0, a half step to -468 takes 250 ms and a full step to
                        // -936 takes 500 ms.
                        double time = 500d * Math.Abs(Math.Abs(to) - Math.Abs(left)) / mainPageWidth;
                        sboardRightBegin(left, to, time);
                    }
                    #endregion bhase
                    else
                    {
                        #region fk it

                        isInMove = true;

                        double formX = Canvas.GetLeft(wrapPanel_MainPages);
                        pageWidth = (-l_CurrentPage.IndexOf(CurrentPage)) * (mainPageWidth / 2);

                        double left = (formX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2)); ;

                        double to;
                        double time;
                        // Without bhase, the full-width step starts from the third-last list entry
                        // instead of from RAMDisk. sboardRight_Completed skips two entries from
                        // that same page.
                        if (!bPressStatus[2] && CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3])
                        {

                            to = -mainPageWidth;
                            time = 500d * Math.Abs(Math.Abs(to) - Math.Abs(left)) / mainPageWidth;
                        }
                        else
                        {
                            to = -mainPageWidth / 2;
                            time = 500d * Math.Abs(Math.Abs(to) - Math.Abs(left)) / mainPageWidth;
                        }
                        sboardRightBegin(left, to, time);
                        #endregion fk it
                    }
                }
            }
            #endregion 右邊切換
            #region 左邊切換
            else
            {

                // At the first page there is nothing to the left, so the timers restart and the
                // flag is cleared.
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == 1)
                {
                    if (CurrentPage == TagPage.CPU1 || CurrentPage == TagPage.CPU2)
                    {
                        DT_SmartFanMode.Start();
                        DT_AutoFanStart.Start();
                    }
                    if (tTemperature != null) tTemperature.StopTimer(false);
                    lock (changeLock)
                    {
                        isInMove = false;
                    }
                }
                else
                {
                    #region fk it

                    isInMove = true;
                    double formX = Canvas.GetLeft(wrapPanel_MainPages);
                    // In non-combined mode, USB rests one half step further left than its index
                    // gives, hence the extra 1 in its offset.
                    double pageWidth = (-(l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1))) * (mainPageWidth / 2);

                    double left = (formX + (l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1)) * (mainPageWidth / 2)); ;
                    // From OCGenie, the full-width slide pairs with the two-entry step back in
                    // sboardLeft_Completed.
                    double to = !bPressStatus[2] && CurrentPage >= TagPage.OCGenie ? mainPageWidth : mainPageWidth / 2;
                    double time = 500d * Math.Abs(Math.Abs(to) - Math.Abs(left)) / mainPageWidth;
                    sboardLeftBegin(left, to, time);

                    #endregion fk it
                }

            }
            #endregion 左邊切換
        }



        /// <summary>
        /// Both Begin helpers replace sboard with a new storyboard. Because of this, the Completed
        /// handlers and changePos act on the latest one. The handler is attached before Begin.
        /// </summary>
        private void sboardLeftBegin(double formX, double toX, double time)
        {
            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, toX, time, 0);
            sboard.Completed += new EventHandler(sboardLeft_Completed);
            sboard.Begin();
        }
        private void sboardRightBegin(double formX, double toX, double time)
        {
            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, toX, time, 0);
            sboard.Completed += new EventHandler(sboardRight_Completed);
            sboard.Begin();
        }
        private void sboardRight_Completed(object sender, EventArgs e)
        {
            DT_AnimationOtherFreq.Start();

            if (tTemperature != null) tTemperature.StopTimer(false);

            if (bPressStatus[2])
            {
                // In combined mode the list is walked one entry at a time, and the page bar is
                // 1-based, so the page at index 2 selects bar item 3.
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];
                tagButton_combine.SetPress(CurrentPage);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);
                ChangePageIcon(CurrentPage);
            }
            else
            {

                if (bhase)
                {
                    // With bhase, leaving DRAM jumps over the next entry. After that, USB maps to
                    // bar item index rather than index + 1, which is one lower than the other
                    // pages.
                    CurrentPage = CurrentPage == TagPage.DRAM ? l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 2] : l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];
                    tagButton_combine.SetPress(CurrentPage);
                    pagebar.SelectPage(CurrentPage == TagPage.USB ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);
                    ChangePageIconForExpansion(CurrentPage);
                }
                else
                {
                    // Without bhase, the jump over an entry happens from the third-last page, and
                    // it is OCGenie that maps to bar item index.
                    CurrentPage = CurrentPage == l_CurrentPage[l_CurrentPage.Count - 3] ? l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 2] : l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) + 1];
                    tagButton_combine.SetPress(CurrentPage);
                    pagebar.SelectPage(CurrentPage == TagPage.OCGenie ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);
                    ChangePageIconForExpansion(CurrentPage);
                }

            }
            // Fan-mode timers run only on the CPU pages, so the test is on the page just entered.
            if (CurrentPage == TagPage.CPU1 || CurrentPage == TagPage.CPU2)
            {
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            // Stopping the storyboard releases the animated offset. The Left set right after
            // places the strip at the new page's rest position, including USB's extra half step
            // outside combined mode. For example, w = 936 and a new index of 3 give a Left of
            // -1404.
            sboard.Stop();
            Canvas.SetLeft(wrapPanel_MainPages, -(l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1)) * (canvas_MainPage.ActualWidth / 2));

            // isInMove is cleared last, so ChangePage cannot start a new slide while CurrentPage
            // and Left are still being updated.
            lock (changeLock)
            {
                isInMove = false;
            }
        }
        private void sboardLeft_Completed(object sender, EventArgs e)
        {
            DT_AnimationOtherFreq.Start();

            if (tTemperature != null) tTemperature.StopTimer(false);

            if (bPressStatus[2])
            {
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 1];
                tagButton_combine.SetPress(CurrentPage);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);
                ChangePageIcon(CurrentPage);
            }
            else
            {
                // Outside combined mode, stepping back from OCGenie jumps over one entry,
                // mirroring the forward jump. This handler has no separate bhase case.
                CurrentPage = CurrentPage == TagPage.OCGenie ? l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 2] : l_CurrentPage[l_CurrentPage.IndexOf(CurrentPage) - 1];
                tagButton_combine.SetPress(CurrentPage);
                pagebar.SelectPage(CurrentPage == TagPage.OCGenie ? l_CurrentPage.IndexOf(CurrentPage) : l_CurrentPage.IndexOf(CurrentPage) + 1);
                ChangePageIconForExpansion(CurrentPage);
            }
            if (CurrentPage == TagPage.CPU1 || CurrentPage == TagPage.CPU2)
            {
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            sboard.Stop();
            // Unlike the forward handler, this rest position has no USB adjustment.
            Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(CurrentPage) * (canvas_MainPage.ActualWidth / 2));

            lock (changeLock)
            {
                isInMove = false;
            }
        }
        /// <summary>
        /// Ends a snap-back: CurrentPage and Canvas.Left stay as they are, and only the timers and
        /// the move flag are restored.
        /// </summary>
        private void sboardNoChange_Completed(object sender, EventArgs e)
        {
            DT_AnimationOtherFreq.Start();

            if (CurrentPage == TagPage.CPU1 || CurrentPage == TagPage.CPU2)
            {
                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }

            if (tTemperature != null) tTemperature.StopTimer(false);


            lock (changeLock)
            {
                isInMove = false;
            }
        }
        private void canvas_MainPage_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // When bPressStatus[5] is true, dragging is off: presses, releases and leaves are all
            // ignored, and isDown never gets set.
            if (bPressStatus[5] == false)
            {
                OnGarbageCollection();
                bPressStatus[4] = true;
                // An open Show-all state is turned off, and its label reset, before the drag
                // begins.
                if (bPressStatus[11])
                {
                    bPressStatus[11] = !bPressStatus[11];
                    Btn_ShowAll_Label.Content = "Show all";
                    ResetCanvas_CPUFrequency(bPressStatus[11]);
                }

                // The timers stay stopped through the drag. A Completed handler restarts them
                // after changePos settles the strip.
                DT_AnimationOtherFreq.Stop();
                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();

                isDown = true;
                var p = e.GetPosition(canvas_MainPage);
                down_pX = p.X;
                down_pY = p.Y;
                // down_pX keeps the press point for the 150 px test in the move handler, while
                // oldX tracks the last point so each move shifts the strip by its own delta.
                oldX = down_pX;
            }
        }
        private void canvas_MainPage_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (bPressStatus[5] == false)
            {
                if (isDown)
                {
                    bPressStatus[4] = true;
                    // Handled is read from isMoveSure before changePos clears it. After a drag of
                    // more than 150 px, the release is marked handled in the preview phase, so
                    // controls on the page do not receive it as a normal button-up.
                    e.Handled = isMoveSure;
                    changePos();
            
                }
            }
          

        }
        private void canvas_MainPage_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (isDown)
            {
                var x = e.GetPosition(canvas_MainPage);
                // The strip follows the pointer by each move's delta. Canvas.Left therefore drifts
                // from its rest position, and changePos measures that drift.
                Canvas.SetLeft(wrapPanel_MainPages, Canvas.GetLeft(wrapPanel_MainPages) + (x.X - oldX));
                oldX = x.X;
                // For example, pressing at x = 400 and moving to 240 gives 160, which is past 150
                // and marks the gesture as a drag.
                if (Math.Abs(down_pX - x.X) > 150)
                {
                    isMoveSure = true;
                }
            }
        }
        private void canvas_MainPage_MouseLeave(object sender, MouseEventArgs e)
        {
            if (bPressStatus[5] == false)
            {
                if (isDown)
                {
                    // Leaving the canvas mid-drag settles the strip as a release would, but it
                    // clears bPressStatus[4] instead of setting it and leaves the event unhandled.
                    bPressStatus[4] = false;
                    changePos();

                }
            }
           
        }
        /// <summary>
        /// Settles the strip after a drag. A pull of at least 150 px from the rest position goes to
        /// the next or previous page. A shorter pull, or a pull past an end, slides back to the
        /// current page.
        /// </summary>
        private void changePos()
        {
            DT_AnimationOtherFreq.Stop();
            DT_SmartFanMode.Stop();
            DT_AutoFanStart.Stop();

            if (tTemperature != null) tTemperature.StopTimer(true);
                

            if (bhase)
                pageCount = l_CurrentPage.Count;
            else
            {
                if (bPressStatus[2])
                    pageCount = l_CurrentPage.Count;
                else
                    pageCount = l_CurrentPage.Count - 1;

            }

            double mainPageWidth = canvas_MainPage.ActualWidth;

            // The drag state is cleared first, so later mouse moves no longer shift the strip.
            isDown = false;
            isMoveSure = false;


            double currentX = Canvas.GetLeft(wrapPanel_MainPages);
            // pageWidth is the current page's rest Left: -(index, plus one for USB outside
            // combined mode) × w/2. A currentX below it means the strip was pulled left, toward
            // the next page.
            double pageWidth = (-(l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1))) * (mainPageWidth / 2);
            if (currentX < pageWidth)
            {
                // USB, and OCGenie when bhase is false, never advance by drag in this direction;
                // they always slide back.
                if (CurrentPage == TagPage.USB)
                {

                    isInMove = true;

                    double formX = currentX + (l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] ? 0 : 1)) * (mainPageWidth / 2); ;
                    double to = 0;
                    // The snap-back takes 500 ms per half width of offset, capped at 500 only on
                    // this branch. For example, a 100 px drag with w = 936 gives 500 × 100 / 468 ≈
                    // 107 ms.
                    double time = 500d * Math.Abs(formX) / (mainPageWidth / 2);
                    if (time > 500)
                        time = 500;

                    // Left goes back to the rest position before the storyboard starts. The
                    // storyboard is given the drag offset formX rather than an absolute Left.
                    Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                    sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                    sboard.Completed += new EventHandler(sboardNoChange_Completed);
                    sboard.Begin();
                }
                else if (CurrentPage == TagPage.OCGenie && !bhase)
                {

                    isInMove = true;

                    double formX = currentX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2);
                    double to = 0;
                    double time = 500d * Math.Abs(formX) / (mainPageWidth / 2);

                    Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                    sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                    sboard.Completed += new EventHandler(sboardNoChange_Completed);
                    sboard.Begin();
                }
                else
                {
                    double formPoint = Math.Abs(currentX - pageWidth);

                    bool moveMode = false;
                    // 150 px is the same threshold that the move handler uses to mark a drag.
                    if (formPoint >= 150d)
                        moveMode = true;

                    if (moveMode)
                    {
                        isInMove = true;

                        double formX = currentX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2);
                        // Outside combined mode, the forward slide is a full width from the
                        // third-last entry onward, matching the jump in sboardRight_Completed.
                        double to = !bPressStatus[2] && CurrentPage >= l_CurrentPage[l_CurrentPage.Count - 3] ? -mainPageWidth : -mainPageWidth / 2;
                        // For example, with w = 936 at index 2 (rest -936), a pull to -1136 gives
                        // formX -200, a half step to -468, and 500 × 268 / 936 ≈ 143 ms.
                        double time = 500d * Math.Abs(Math.Abs(to) - Math.Abs(formX)) / mainPageWidth;
                        Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                        sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                        sboard.Completed += new EventHandler(sboardRight_Completed);
                        sboard.Begin();
                    }
                    else
                    {

                        isInMove = true;

                        double formX = currentX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2);
                        double to = 0;
                        double time = 500d * Math.Abs(formX) / (mainPageWidth / 2);

                        Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                        sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                        sboard.Completed += new EventHandler(sboardNoChange_Completed);
                        sboard.Begin();
                    }
                }

            }
            else
            {

                // At the first page, a pull to the right has nowhere to go, so the strip slides
                // back.
                if (l_CurrentPage.IndexOf(CurrentPage) + 1 == 1)
                {
                    isInMove = true;

                    double formX = currentX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2);
                    double to = 0;
                    double time = 500d * Math.Abs(formX) / (mainPageWidth / 2);

                    Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                    sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                    sboard.Completed += new EventHandler(sboardNoChange_Completed);
                    sboard.Begin();
                }
                else
                {
                    bool moveMode = false;
                    double formPoint = Math.Abs(currentX - pageWidth);
                    if (formPoint >= 150d)
                        moveMode = true;

                    if (moveMode)
                    {
                        isInMove = true;

                        if (bhase)
                        {
                            double formX = currentX + (l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1)) * (mainPageWidth / 2);
                            // With bhase, outside combined mode, a page whose enum value is at or
                            // above one less than the last entry's value goes back by a full
                            // width.
                            double to = !bPressStatus[2] && CurrentPage >= l_CurrentPage.Last() - 1 ? mainPageWidth : mainPageWidth / 2;
                            double time = !bPressStatus[2] && CurrentPage >= l_CurrentPage.Last() - 1 ? 500d * Math.Abs(Math.Abs(to) - Math.Abs(formX)) / mainPageWidth : 500d * Math.Abs(Math.Abs(to) - Math.Abs(formX)) / mainPageWidth;

                            Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                            sboard.Completed += new EventHandler(sboardLeft_Completed);
                            sboard.Begin();
                        }
                        else
                        {
                            double formX = currentX + l_CurrentPage.IndexOf(CurrentPage) * (mainPageWidth / 2);
                            // Without bhase, only the last entry itself takes the full-width step
                            // back.
                            double to = !bPressStatus[2] && CurrentPage == l_CurrentPage.Last() ? mainPageWidth : mainPageWidth / 2;
                            double time = !bPressStatus[2] && CurrentPage == l_CurrentPage.Last() ? 500d * Math.Abs(Math.Abs(to) - Math.Abs(formX)) / mainPageWidth : 500d * Math.Abs(Math.Abs(to) - Math.Abs(formX)) / mainPageWidth;

                            Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                            sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                            sboard.Completed += new EventHandler(sboardLeft_Completed);
                            sboard.Begin();
                        }
                    }
                    else
                    {
                        isInMove = true;

                        // A short pull to the right snaps back from the same USB-shifted offset
                        // that the rest position uses.
                        double formX = currentX + (l_CurrentPage.IndexOf(CurrentPage) + (bPressStatus[2] || CurrentPage != TagPage.USB ? 0 : 1)) * (mainPageWidth / 2);
                        double to = 0;
                        double time = 500d * Math.Abs(formX) / (mainPageWidth / 2);

                        Canvas.SetLeft(wrapPanel_MainPages, pageWidth);
                        sboard = ShareClass.CeaterAnimation_Xmove(wrapPanel_MainPages, formX, to, time, 0);
                        sboard.Completed += new EventHandler(sboardNoChange_Completed);
                        sboard.Begin();
                    }
                }
            }
        }
    }
        #endregion 背景轉跳.
}
