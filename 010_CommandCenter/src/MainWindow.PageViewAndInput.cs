/*
 * Drives the main window's paging and layout, the keyboard entry of tuning values, the CPU
 * frequency panel width and the push of fan-curve points to `mb`. `SizeChangeReSetPosition`
 * switches between a 500-pixel-wide compact layout and a 1000-pixel-wide full layout. It rebuilds
 * the page bar and then hands off to `ChangePageIcon` or `ChangePageIconForExpansion` to fix
 * arrows, buttons and timers for `CurrentPage`. A text field does two things. Focusing it scrolls
 * `wrapPanel_MainPages` to the page that holds it. Pressing Enter validates the text with
 * `textbox_CheckValue`, then clamps and applies it with `change_ScrollNumValue`. The
 * `bPressStatus` flags, shared across these methods, record show-all, layout and which values were
 * edited.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.ServiceProcess;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Data.SQLite;
using System.Globalization;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Brings the tab buttons, page-bar dot, fan timers, page arrows and CPU frequency
        /// animation in line with `pPageNow`. The page-bar dot is chosen from the enum's integer
        /// value plus one, so an enum value of 2 selects dot 3.
        /// </summary>
        private void ChangePageIcon(TagPage pPageNow)
        {
            tagButton_combine.SetPress(pPageNow);

            pagebar.SelectPage(System.Convert.ToInt32(pPageNow) + 1);

            // The smart-fan and auto-fan timers run only while CPU1 or CPU2 is shown; every other
            // page stops them. The other-frequency animation timer is started here but not stopped
            // in the else branch.
            if (pPageNow == TagPage.CPU1 || pPageNow == TagPage.CPU2)
            {
                //回到初始化畫面，動畫重起
                DT_AnimationOtherFreq.Start();

                DT_SmartFanMode.Start();
                DT_AutoFanStart.Start();
            }
            else
            {

                DT_SmartFanMode.Stop();
                DT_AutoFanStart.Stop();
            }

            switch (pPageNow)
            {
                // CPU1 is treated as the first page: Previous is disabled and its arrow hidden. It
                // is the only case that passes true to the core-frequency animation; each
                // `cpuFreq` call is skipped while `cpuFreq` is null.
                case TagPage.CPU1:
                    Btn_PrevPage.IsEnabled = false;
                    Btn_NextPage.IsEnabled = true;
                    arrow_prev.Visibility = Visibility.Hidden;
                    arrow_next.Visibility = Visibility.Visible;
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(true); // update CPU Freq（Mouse boost Out）
                    break;
                // The middle pages, CPU2, CPU3 and DRAM, enable both navigation buttons and show
                // both arrows.
                case TagPage.CPU2:
                    Btn_NextPage.IsEnabled = true;
                    Btn_PrevPage.IsEnabled = true;
                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;
                    //儀表版閒置動畫判斷
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false); 		// update CPU Freq
                    break;
                case TagPage.CPU3:
                    Btn_NextPage.IsEnabled = true;
                    Btn_PrevPage.IsEnabled = true;
                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;
                    //儀表版閒置動畫判斷
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false); // update CPU Freq
                    break;
                case TagPage.DRAM:
                    Btn_NextPage.IsEnabled = true;

                    Btn_PrevPage.IsEnabled = true;
                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Visible;
                    //儀表版閒置動畫判斷
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false); // update CPU Freq
                    break;
                case TagPage.GPU:
                    Btn_NextPage.IsEnabled = true;


                    Btn_PrevPage.IsEnabled = true;
                    arrow_prev.Visibility = Visibility.Visible;
                    // The next arrow shows only when `mb.SystemInfor(77)` returns non-blank text.
                    // `Btn_NextPage` itself stays enabled either way.
                    arrow_next.Visibility = !string.IsNullOrWhiteSpace(mb.SystemInfor(77)) ? Visibility.Visible : Visibility.Hidden;
                    //儀表版閒置動畫判斷
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false); // update CPU Freq
                    break;
                // OCGenie is treated as the last page: Next is disabled and its arrow hidden.
                case TagPage.OCGenie: //OCGenie
                    Btn_PrevPage.IsEnabled = true;
                    Btn_NextPage.IsEnabled = false;

                    arrow_prev.Visibility = Visibility.Visible;
                    arrow_next.Visibility = Visibility.Hidden;
                    //儀表版閒置動畫判斷
                    if (cpuFreq != null) cpuFreq.DT_AnimationCoreFreq_Action(false); // update CPU Freq
                    break;
            }
        }

        /// <summary>
        /// A true `bSizeChanged` applies the compact layout (500-wide images, 468-wide page
        /// rectangle, page arrows shown, Prev/Next buttons and top info labels hidden). False
        /// applies the full layout (1000-wide images, 936-wide page rectangle), with the page
        /// arrows hidden.
        /// </summary>
        private void SizeChangeReSetPosition(bool bSizeChanged)
        {
            // In compact mode the next arrow also depends on `SystemInfor(77)`, matching the GPU
            // case in `ChangePageIcon`.
            arrow_prev.Visibility = bSizeChanged ? Visibility.Visible : Visibility.Hidden;
            arrow_next.Visibility = bSizeChanged && !string.IsNullOrWhiteSpace(mb.SystemInfor(77)) ? Visibility.Visible
            : Visibility.Hidden;

            if (bSizeChanged)
            {
                // Show-all (`bPressStatus[7]`) can't stay on in compact mode. If it is on, the
                // flag is cleared, the label reverts to the `m_ShowAll` text and the frequency
                // canvas shrinks back through `ResetCanvas_CPUFrequency`.
                if (bPressStatus[7])
                {
                    bPressStatus[7] = !bPressStatus[7];
                    Btn_ShowAll_Label.Content = this.FindResource("m_ShowAll") as string;
                    ResetCanvas_CPUFrequency(bPressStatus[7]);
                }
                // Compact mode gets one dot per page in `l_CurrentPage`. Full mode gets one fewer
                // because each step shows two half-width pages; with 6 pages, full mode draws 5
                // dots. Selection is the 1-based position of `CurrentPage` in the list.
                pagebar.CreatePageEllipse(l_CurrentPage.Count);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);

                //arrows
                ChangePageIcon(CurrentPage);

                // Show-all is hidden in compact mode. With more than four cores, the core paging
                // buttons appear at x 5 and 430 instead, starting with Previous disabled on the
                // first group.
                Btn_ShowAll_Label.Visibility = Visibility.Hidden;
                Btn_ShowAll.Visibility = Visibility.Hidden;
                if (CoreNo > 4)
                {
                    Btn_CorePrevPage.Visibility = Visibility.Visible;
                    Btn_CorePrevPage.IsEnabled = false;
                    Canvas.SetLeft(Btn_CorePrevPage, 5);
                    Canvas.SetTop(Btn_CorePrevPage, 178);

                    Btn_CoreNextPage.Visibility = Visibility.Visible;
                    Btn_CoreNextPage.IsEnabled = true;
                    Canvas.SetLeft(Btn_CoreNextPage, 430);
                    Canvas.SetTop(Btn_CoreNextPage, 178);
                }
                else
                {
                    Btn_CorePrevPage.Visibility = Visibility.Hidden;
                    Btn_CoreNextPage.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // Fewer dots than pages in full mode: `l_CurrentPage.Count` minus one.
                pagebar.CreatePageEllipse(l_CurrentPage.Count - 1);
                pagebar.SelectPage(l_CurrentPage.IndexOf(CurrentPage) + 1);

                //arrows
                ChangePageIconForExpansion(CurrentPage);

                // In full mode with more than four cores, Show All is offered and the core list
                // scrolls back to its start. The core paging buttons are hidden but moved to x 5
                // and 880; `ResetCanvas_CPUFrequency` shows them again later when there are more
                // than eight cores.
                if (CoreNo > 4)
                {
                    Btn_ShowAll_Label.Visibility = Visibility.Visible;
                    Btn_ShowAll.Visibility = Visibility.Visible;
                    cpuFreq.Set_ScrollToHorizontaltoHome();

                    Btn_CorePrevPage.Visibility = Visibility.Hidden;
                    Canvas.SetLeft(Btn_CorePrevPage, 5);
                    Canvas.SetTop(Btn_CorePrevPage, 178);

                    Btn_CoreNextPage.Visibility = Visibility.Hidden;
                    Canvas.SetLeft(Btn_CoreNextPage, 880);
                    Canvas.SetTop(Btn_CoreNextPage, 178);
                }
            }

            // Prev/Next buttons and the top OS, BIOS, CPU and model labels appear only in the full
            // layout.
            Btn_NextPage.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Btn_PrevPage.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;

            Top_OS_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_BIOS_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_CPU_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            Top_Model_Label.Visibility = bSizeChanged ? Visibility.Hidden : Visibility.Visible;
            if (bSizeChanged)
            {
                // Compact-layout coordinates for the apply group, window buttons and temperature
                // display.
                Canvas.SetLeft(apply_combine, 138);
                Canvas.SetTop(apply_combine, 74);

                Canvas.SetRight(Btn_SizeChange, 1);
                Panel.SetZIndex(Btn_SizeChange, 10);

                Canvas.SetLeft(Btn_Info, 392);
                Canvas.SetTop(Btn_Info, 4);

                Canvas.SetLeft(Btn_Sidebar, 419);
                Canvas.SetTop(Btn_Sidebar, 4);

                Canvas.SetLeft(Btn_Mini, 446);
                Canvas.SetTop(Btn_Mini, 4);

                Canvas.SetLeft(Btn_Close, 473);
                Canvas.SetTop(Btn_Close, 4);

                // `SystemInfor(93)` picks the temperature control: blank text positions
                // `tTemperature`, anything else `tTemperature2`. The same test picks the plain or
                // "2" top image further down.
                if (string.IsNullOrWhiteSpace(mb.SystemInfor(93)))
                {
                    Canvas.SetLeft(tTemperature, 364);
                    Canvas.SetTop(tTemperature, 53);
                }
                else
                {
                    Canvas.SetLeft(tTemperature2, 208);
                    Canvas.SetTop(tTemperature2, 53);
                }


                // The advanced group and the page clipping rectangle shrink to the half-width
                // layout.
                advaned_combine.SetWidth(3);

                canvasPageRectangle.Rect = new Rect(0, 0, 468, 398);

                Canvas.SetLeft(canvas_MainPage, 18);

                canvas_OCGenie.Width = 468;

                Image_Middle.Width = 500;
                // Image paths are pack URIs built from the `Image_Path` resource, and a new
                // `BitmapImage` is created on every layout switch. The game-boost backgrounds get
                // false here and true in the full layout.
                Image_Middle.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "half_middle.png"));
                if (gameboost_1st != null) gameboost_1st.SetBackground_Expand_Half(false);
                if (gameboost_8st != null) gameboost_8st.SetBackground_Expand_Half(false);

                Image_Top.Width = 500;
                if (string.IsNullOrWhiteSpace(mb.SystemInfor(93)))
                    Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_top_half.png"));
                else
                    Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_top_half2.png"));
                // Low-quality scaling keeps resizing of the top image cheap.
                RenderOptions.SetBitmapScalingMode(Image_Top, BitmapScalingMode.LowQuality);

                Canvas.SetLeft(pagebar, 160);

                Image_BottomU.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_bottomU_half.png"));
                Image_BottomU.Width = 500;
            }
            else
            {
                // Full-layout coordinates, roughly double the compact ones horizontally.
                Canvas.SetLeft(apply_combine, 621);
                Canvas.SetTop(apply_combine, 116);

                Canvas.SetRight(Btn_SizeChange, 1);
                Panel.SetZIndex(Btn_SizeChange, 11);

                Canvas.SetLeft(Btn_Info, 876);
                Canvas.SetTop(Btn_Info, 22);

                Canvas.SetLeft(Btn_Mini, 936);
                Canvas.SetTop(Btn_Mini, 22);

                Canvas.SetLeft(Btn_Sidebar, 906);
                Canvas.SetTop(Btn_Sidebar, 22);

                Canvas.SetLeft(Btn_Close, 966);
                Canvas.SetTop(Btn_Close, 22);

                if (string.IsNullOrWhiteSpace(mb.SystemInfor(93)))
                {
                    Canvas.SetLeft(tTemperature, 869);
                    Canvas.SetTop(tTemperature, 75);
                }
                else
                {
                    Canvas.SetLeft(tTemperature2, 708);
                    Canvas.SetTop(tTemperature2, 75);
                }

                // The advanced group, page rectangle and OCGenie canvas widen to the full layout.
                advaned_combine.SetWidth(4);

				canvasPageRectangle.Rect = new Rect(0, 0, 936, 398);

                Canvas.SetLeft(canvas_MainPage, 32);

                canvas_OCGenie.Width = 936;

                Image_Middle.Width = 1000;
                Image_Middle.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_middle.png"));
                if (gameboost_1st != null) gameboost_1st.SetBackground_Expand_Half(true);
                if (gameboost_8st != null) gameboost_8st.SetBackground_Expand_Half(true);

                Image_Top.Width = 1000;
                if (string.IsNullOrWhiteSpace(mb.SystemInfor(93)))
                    Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_top.png"));
                else
                    Image_Top.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_top2.png"));
                RenderOptions.SetBitmapScalingMode(Image_Top, BitmapScalingMode.LowQuality);

                Canvas.SetLeft(pagebar, 410);

                Image_BottomU.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + "main page_bottomU.png"));
                Image_BottomU.Width = 1000;

            }
        }

        /// <summary>
        /// Makes the box focusable again once it loses focus. The sender is cast with `as`, so a
        /// non-TextBox sender would fail at the next line.
        /// </summary>
        void textbox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            tb.Focusable = true;
        }

        //外部鍵盤輸入判斷
        private void textbox_Key_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Only the Return key acts. Text that parses is clamped and applied; text that doesn't
            // clears the edited flag of the matching field.
            if (e.Key == Key.Return)
            {
                if (textbox_CheckValue(tb))
                {
                    change_ScrollNumValue(tb);
                }
                else
                {
                    // Edited flags by tag: 10 Ratio, 11 BaseClk, 12 CPU voltage, 13 DRAM A/B
                    // voltage, 15 GPU voltage, 16 GPU ratio. Flag 14, DRAM C/D voltage, has no
                    // branch here.
                    if (tb.Tag as string == "Ratio_keyin")
                        bPressStatus[10] = false;
                    else if (tb.Tag as string == "BaseClk_keyin")
                        bPressStatus[11] = false;
                    else if (tb.Tag as string == "CPUVoltage_keyin")
                        bPressStatus[12] = false;
                    else if (tb.Tag as string == "DDR_CH_AB_Voltage_keyin")
                        bPressStatus[13] = false;
                    else if (tb.Tag as string == "GPU_Ratio_keyin")
                        bPressStatus[16] = false;
                    else if (tb.Tag as string == "GPU_Voltage_keyin")
                        bPressStatus[15] = false;
                }
            }
        }

        private bool textbox_CheckValue(object sender)
        {
            TextBox tb = sender as TextBox;
            double dValue = -1;

            double dud;
            try { dValue = double.TryParse(tb.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dud) ? dud : Convert.ToDouble(tb.Text); }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        private void change_ScrollNumValue(object sender)
        {
            TextBox tb = sender as TextBox;
            double _dummydValue; 
            var dValue = double.TryParse(tb.Text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out _dummydValue) ? _dummydValue : Convert.ToDouble(tb.Text);
            ScrollRoulette scrn = null;
            // Tags with no branch below, such as `Ratio_keyin` and `BaseClk_keyin`, leave every
            // value and flag unchanged.
            if (tb.Tag as string == "CPUVoltage_keyin")
            {


                // The CPU voltage dial's limits are scaled integers, divided by 10 to the power of
                // its dot value. With min 600 and dot value 3 the floor is 0.6, so an entry of 0.5
                // becomes 0.6. Values equal to a limit are simply reassigned unchanged.
                if (dValue <= manualcircle_CPUVoltage.GetMinValue() / Math.Pow(10, manualcircle_CPUVoltage.GetDotValue()))
                    dValue = manualcircle_CPUVoltage.GetMinValue() / Math.Pow(10, manualcircle_CPUVoltage.GetDotValue());
                if (dValue >= manualcircle_CPUVoltage.GetMaxValue() / Math.Pow(10, manualcircle_CPUVoltage.GetDotValue()))
                    dValue = manualcircle_CPUVoltage.GetMaxValue() / Math.Pow(10, manualcircle_CPUVoltage.GetDotValue());

                // After applying the value, flag 12 marks CPU voltage as edited and the Apply
                // button is enabled.
                manualcircle_CPUVoltage.SetValue(Convert.ToDouble(dValue), true);
                bPressStatus[12] = true;
                apply_combine.SetApply_Disable(false);
            }
            else if (tb.Tag as string == "DDR_CH_AB_Voltage_keyin")
            {
                // The roulette is found by name and its min and max strings are parsed with
                // `float.Parse` under the current culture. A clamped limit widens from float to
                // double, so a limit of 1.1 lands as float-rounded 1.1000000238…
                scrn = FindName("scrollnumber2_DRAM_Voltage") as ScrollRoulette;
                if (dValue <= float.Parse(scrn.GetMinValue()))
                    dValue = float.Parse(scrn.GetMinValue());
                if (dValue >= float.Parse(scrn.GetMaxValue()))
                    dValue = float.Parse(scrn.GetMaxValue());

                // `SettingValue` takes the clamped value. Flag 13 and the Apply button mark the
                // A/B DRAM voltage as pending.
                scrn.SettingValue(dValue);
                bPressStatus[13] = true;
                apply_combine.SetApply_Disable(false);
            }
            else if (tb.Tag as string == "DDR_CH_CD_Voltage_keyin")
            {
                // Same clamp for the C/D DRAM voltage roulette, recorded in flag 14.
                scrn = FindName("scrollnumber2_DRAM_2_Voltage") as ScrollRoulette;
                if (dValue <= float.Parse(scrn.GetMinValue()))
                    dValue = float.Parse(scrn.GetMinValue());
                if (dValue >= float.Parse(scrn.GetMaxValue()))
                    dValue = float.Parse(scrn.GetMaxValue());

                scrn.SettingValue(dValue);
                bPressStatus[14] = true;
                apply_combine.SetApply_Disable(false);
            }
            else if (tb.Tag as string == "GPU_Ratio_keyin")
            {
                // Same clamp for the GPU frequency roulette, recorded in flag 16.
                scrn = FindName("scrollnumber2_GPU_Frequency") as ScrollRoulette;
                if (dValue <= float.Parse(scrn.GetMinValue()))
                    dValue = float.Parse(scrn.GetMinValue());
                if (dValue >= float.Parse(scrn.GetMaxValue()))
                    dValue = float.Parse(scrn.GetMaxValue());

                scrn.SettingValue(dValue);

                bPressStatus[16] = true;
                apply_combine.SetApply_Disable(false);
            }
            else if (tb.Tag as string == "GPU_Voltage_keyin")
            {
                // Same clamp for the GPU voltage roulette, recorded in flag 15.
                scrn = FindName("scrollnumber2_GPU_Voltage") as ScrollRoulette;
                if (dValue <= float.Parse(scrn.GetMinValue()))
                    dValue = float.Parse(scrn.GetMinValue());
                if (dValue >= float.Parse(scrn.GetMaxValue()))
                    dValue = float.Parse(scrn.GetMaxValue());

                scrn.SettingValue(dValue);
                bPressStatus[15] = true;
                apply_combine.SetApply_Disable(false);
            }
        }

        //按鍵2(input) Event
        void TabControlGotFoucus(object sender, RoutedEventArgs e)
        {
            // On focus, the caret turns opaque white and the page strip scrolls to the page
            // holding the field. `bPressStatus[2]` decides whether the compact (`ChangePageIcon`)
            // or full (`ChangePageIconForExpansion`) arrow logic runs.
            TextBox tb = sender as TextBox;
            tb.CaretBrush = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

            if (tb.Tag as string == "Ratio_keyin")
            {
                // Indexing by `IndexOf` yields the same page when it is in `l_CurrentPage`. If it
                // is missing, `IndexOf` returns -1 and the indexer throws.
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];

                if (bPressStatus[2])
                {
                    ChangePageIcon(CurrentPage);
                }
                else
                {
                    ChangePageIconForExpansion(CurrentPage);
                }

                // The strip moves left by the page index times half the visible canvas width. With
                // `ActualWidth` 936, CPU1 at index 0 gives offset 0 and CPU3 at index 2 gives
                // -936.
                Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU1) * (canvas_MainPage.ActualWidth / 2));
            }
            else if (tb.Tag as string == "BaseClk_keyin")
            {
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU1)];

                if (bPressStatus[2])
                {
                    ChangePageIcon(CurrentPage);
                }
                else
                {
                    ChangePageIconForExpansion(CurrentPage);
                }

                Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU1) * (canvas_MainPage.ActualWidth / 2));
            }
            else if (tb.Tag as string == "CPUVoltage_keyin")
            {
                // CPU voltage lives on the CPU3 page.
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.CPU3)];

                if (bPressStatus[2])
                {
                    ChangePageIcon(CurrentPage);
                }
                else
                {
                    ChangePageIconForExpansion(CurrentPage);
                }

                Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU3) * (canvas_MainPage.ActualWidth / 2));
            }
            else if (tb.Tag as string == "DDR_CH_AB_Voltage_keyin")
            {
                // A/B DRAM voltage lives on the DRAM page.
                CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];

                if (bPressStatus[2])
                    ChangePageIcon(CurrentPage);
                else
                    ChangePageIconForExpansion(CurrentPage);

                Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
            }
            else if (tb.Tag as string == "GPU_Ratio_keyin")
            {
                // GPU fields target the GPU page only under `bPressStatus[2]`. Otherwise the strip
                // stops at DRAM, and the two-page view starting there is used for them.
                if (bPressStatus[2])
                {
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)];
                    ChangePageIcon(CurrentPage);
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.GPU) * (canvas_MainPage.ActualWidth / 2));
                }
                else
                {
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                    ChangePageIconForExpansion(CurrentPage);
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                }
            }
            else if (tb.Tag as string == "GPU_Voltage_keyin")
            {
                // Same page choice as the GPU ratio field.
                if (bPressStatus[2])
                {
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.GPU)];
                    ChangePageIcon(CurrentPage);
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.GPU) * (canvas_MainPage.ActualWidth / 2));
                }
                else
                {
                    CurrentPage = l_CurrentPage[l_CurrentPage.IndexOf(TagPage.DRAM)];
                    ChangePageIconForExpansion(CurrentPage);
                    Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.DRAM) * (canvas_MainPage.ActualWidth / 2));
                }
            }
        }


        /// <summary>
        /// Runs when the core-canvas width animation completes. Passing null to `BeginAnimation`
        /// removes the animation from Width; without this the animated value would override the
        /// fixed widths set next.
        /// </summary>
        private void EventCompletedCPUCoreCanvasAnimation(object sender, EventArgs e)
        {
            // Show-all ends at 936/900 wide with the fan panel hidden. Otherwise the panel ends at
            // 468/425, the fan panel returns and the small background is loaded.
            if (bPressStatus[7])
            {
                canvas_CPUFrequency.BeginAnimation(FrameworkElement.WidthProperty, null);
                scrollviewer_CPUFrequery.BeginAnimation(FrameworkElement.WidthProperty, null);

                canvas_CPUFan.Visibility = Visibility.Hidden;

                canvas_CPUFrequency.ClipToBounds = true;
                canvas_CPUFrequency.Width = 936;
                scrollviewer_CPUFrequery.Width = 900;
                scrollviewer_CPUFrequery.ScrollToHorizontalOffset(0);

            }
            else
            {
                canvas_CPUFrequency.BeginAnimation(FrameworkElement.WidthProperty, null);
                scrollviewer_CPUFrequery.BeginAnimation(FrameworkElement.WidthProperty, null);

                canvas_CPUFan.Visibility = Visibility.Visible;

                canvas_CPUFrequency.Width = 468;
                canvas_CPUFrequency.ClipToBounds = true;
                scrollviewer_CPUFrequery.Width = 425;
                scrollviewer_CPUFrequery.ScrollToHorizontalOffset(0);
                Image_CPUFrequery_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + @"CPU Frequency\" + "bg_s.png"));
                RenderOptions.SetBitmapScalingMode(Image_CPUFrequery_bg, BitmapScalingMode.LowQuality);
                Image_CPUFrequery_bg.Width = 465;
                Image_CPUFrequery_bg.Height = 349;
            }
        }

        /// <summary>
        /// Sets the frequency panel to show-all or normal size at once, without waiting for an
        /// animation. The normal branch also animates `cpuFreq` down from 880.
        /// </summary>
        private void ResetCanvas_CPUFrequency(bool bShowAllContent)
        {
            if (bShowAllContent)
            {
                canvas_CPUFan.Visibility = Visibility.Hidden;

                canvas_CPUFrequency.ClipToBounds = true;
                canvas_CPUFrequency.Width = 936;
                scrollviewer_CPUFrequery.Width = 880;
                scrollviewer_CPUFrequery.ScrollToHorizontalOffset(0);
                // Show-all uses the wide `bg_b` background at 936×349; the normal branch uses
                // `bg_s` at 465×349.
                Image_CPUFrequery_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + @"CPU Frequency\" + "bg_b.png"));
                RenderOptions.SetBitmapScalingMode(Image_CPUFrequery_bg, BitmapScalingMode.LowQuality);
                Image_CPUFrequery_bg.Width = 936;
                Image_CPUFrequery_bg.Height = 349;

            }
            else
            {
                canvas_CPUFan.Visibility = Visibility.Visible;

                canvas_CPUFrequency.Width = 468;
                canvas_CPUFrequency.ClipToBounds = true;
                scrollviewer_CPUFrequery.Width = 425;
                scrollviewer_CPUFrequery.ScrollToHorizontalOffset(0);
                Image_CPUFrequery_bg.Source = new BitmapImage(new Uri("Pack://application:,,," + this.FindResource("Image_Path") + @"CPU Frequency\" + "bg_s.png"));
                RenderOptions.SetBitmapScalingMode(Image_CPUFrequery_bg, BitmapScalingMode.LowQuality);
                Image_CPUFrequery_bg.Width = 465;
                Image_CPUFrequery_bg.Height = 349;

                // The animation target depends on two flags: `bSmallFreqSelectAll` gives 395,
                // otherwise `bMaxSmallFreqSelectAll` gives 410, else 380.
                DA_CoreCanvasAnimation.To = MOTHERBOARD_VARIABLE.bSmallFreqSelectAll ? 395 : (MOTHERBOARD_VARIABLE.bMaxSmallFreqSelectAll ? 410 : 380);
                DA_CoreCanvasAnimation.From = 880;

                cpuFreq.Set_ShowAll_Width(false);
                cpuFreq.BeginAnimation(FrameworkElement.WidthProperty, DA_CoreCanvasAnimation);

                // The core paging buttons reappear only with more than eight cores; this method
                // never hides them.
                if (CoreNo > 8)
                {
                    Btn_CorePrevPage.Visibility = Visibility.Visible;
                    Btn_CoreNextPage.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Shifts every point 0.01 left. `Point` is a struct, so each element is replaced through
        /// the indexer, which raises a replace notification per point; for example (0.5, 40)
        /// becomes (0.49, 40).
        /// </summary>
        private void MoveCPUFanRecordKnot(ObservableCollection<Point> data)
        {
            for (int i = 0; i < data.Count; i++)
            {
                data[i] = new Point(data[i].X - .01, data[i].Y);
            }
        }

        /// <summary>
        /// Overwrites the first point with the current reading; an empty collection makes the
        /// indexer throw.
        /// </summary>
        private void UpdateCPUFanCurrentRecordKnot(ObservableCollection<Point> data, double iCurrentX, double iCurrentY)
        {
            data[0] = new Point(iCurrentX, iCurrentY);
        }

        /// <summary>
        /// Reads two temperature/percentage pairs from `sSmartFanControl`: a plain set and a "_2"
        /// set. The "_2" set is stored in the `Fans*` fields and the plain set in the `Fan*`
        /// fields. All eight values go to `mb.setFanTempControl2` in the order plain min, _2 min,
        /// _2 max, plain max for speed, then the same order for temperature.
        /// </summary>
        private void SetSmartFanControl()
        {
            int iCPUFan1Min = 0;
            int iCPUFan1Min_ = 0;
            int iCPUFan1Max = 0;
            int iCPUFan1Max_ = 0;
            int iCPUFan1LowTemp = 0;
            int iCPUFan1LowTemp_ = 0;
            int iCPUFan1HighTemp = 0;
            int iCPUFan1HighTemp_ = 0;

            // The zero initial values above are all overwritten here.
            iCPUFan1LowTemp = sSmartFanControl.GetCurrentMinDegree();
            iCPUFan1Min = sSmartFanControl.GetCurrentMinPercentage("CPU");
            iCPUFan1HighTemp = sSmartFanControl.GetCurrentMaxDegree();
            iCPUFan1Max = sSmartFanControl.GetCurrentMaxPercentage("CPU");

            iCPUFan1LowTemp_ = sSmartFanControl.GetCurrentMin_2Degree();
            iCPUFan1Min_ = sSmartFanControl.GetCurrentMin_2Percentage("CPU");
            iCPUFan1HighTemp_ = sSmartFanControl.GetCurrentMax_2Degree();
            iCPUFan1Max_ = sSmartFanControl.GetCurrentMax_2Percentage("CPU");

            FansMinSpeedValue = iCPUFan1Min_;
            FansMaxSpeedValue = iCPUFan1Max_;
            FansLowTempValue = iCPUFan1LowTemp_;
            FansHighTempValue = iCPUFan1HighTemp_;

            // The call is identical to the one in `SetSmartFanControl2` except for the first
            // argument, 59 here and 60 there. The plain-set fields are assigned only after the
            // call.
            mb.setFanTempControl2(59, iCPUFan1Min, iCPUFan1Min_, iCPUFan1Max_, iCPUFan1Max, iCPUFan1LowTemp, iCPUFan1LowTemp_, iCPUFan1HighTemp_,
                                  iCPUFan1HighTemp, false);

            FanMinSpeedValue = iCPUFan1Min;
            FanMaxSpeedValue = iCPUFan1Max;
            FanLowTempValue = iCPUFan1LowTemp;
            FanHighTempValue = iCPUFan1HighTemp;
        }
        /// <summary>
        /// Same flow as `SetSmartFanControl`, reading `sSmartFanControl2`, filling the "2"-suffixed
        /// fields and passing 60 as the first argument.
        /// </summary>
        private void SetSmartFanControl2()
        {
            int iCPUFan1Min = 0;
            int iCPUFan1Min_ = 0;
            int iCPUFan1Max = 0;
            int iCPUFan1Max_ = 0;
            int iCPUFan1LowTemp = 0;
            int iCPUFan1LowTemp_ = 0;
            int iCPUFan1HighTemp = 0;
            int iCPUFan1HighTemp_ = 0;

            iCPUFan1LowTemp = sSmartFanControl2.GetCurrentMinDegree();
            iCPUFan1Min = sSmartFanControl2.GetCurrentMinPercentage("CPU");
            iCPUFan1HighTemp = sSmartFanControl2.GetCurrentMaxDegree();
            iCPUFan1Max = sSmartFanControl2.GetCurrentMaxPercentage("CPU");

            iCPUFan1LowTemp_ = sSmartFanControl2.GetCurrentMin_2Degree();
            iCPUFan1Min_ = sSmartFanControl2.GetCurrentMin_2Percentage("CPU");
            iCPUFan1HighTemp_ = sSmartFanControl2.GetCurrentMax_2Degree();
            iCPUFan1Max_ = sSmartFanControl2.GetCurrentMax_2Percentage("CPU");

            FansMinSpeedValue2 = iCPUFan1Min_;
            FansMaxSpeedValue2 = iCPUFan1Max_;
            FansLowTempValue2 = iCPUFan1LowTemp_;
            FansHighTempValue2 = iCPUFan1HighTemp_;

            // Argument order matches `SetSmartFanControl`: the "_2" values sit between the plain
            // minimum and maximum for both speed and temperature.
            mb.setFanTempControl2(60, iCPUFan1Min, iCPUFan1Min_, iCPUFan1Max_, iCPUFan1Max, iCPUFan1LowTemp, iCPUFan1LowTemp_, iCPUFan1HighTemp_,
                                  iCPUFan1HighTemp, false);

            FanMinSpeedValue2 = iCPUFan1Min;
            FanMaxSpeedValue2 = iCPUFan1Max;
            FanLowTempValue2 = iCPUFan1LowTemp;
            FanHighTempValue2 = iCPUFan1HighTemp;
        }
    }
}
