// MainWindow: what its buttons, canvases and menus do (the handlers the page builders attach), the
// windows it opens by name (ShowWindow), restart, tray and pipe messages.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using CommandCenter.Class;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        #region Windows opened by name

        /// <summary>
        /// Opens the window named by sName (or activates it when it is open already). "MessageBoxDlg"
        /// asks sMessage with OK/Cancel and restarts the computer on OK. Names of windows that exist
        /// nowhere in the program (Set_MobileControl, Info_Memory, Info_HWMonitor, CommandCenter_Side,
        /// Info) open nothing.
        /// </summary>
        private void ShowWindow(string sName, string sMessage, int iStyle)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                switch (sName)
                {
                    case "Ad_Fan":
                        if (Ad_Fan == null)
                        {
                            Ad_Fan = new CommandCenter.Advanced.Ad_Fan(this, mb);
                            Ad_Fan.Closed += (s, e) => { Ad_Fan = null; bPressStatus[(int)MainWindowItem.Open_Advacend_Fan] = false; };
                            bPressStatus[(int)MainWindowItem.Open_Advacend_Fan] = true;
                            Ad_Fan.Show();
                        }
                        else
                            Ad_Fan.Activate();
                        break;
                    case "Ad_DRAM":
                        if (Ad_DRAM == null)
                        {
                            Ad_DRAM = new CommandCenter.Advanced.Ad_DRAM(this, mb);
                            Ad_DRAM.Closed += (s, e) => { Ad_DRAM = null; bPressStatus[(int)MainWindowItem.Open_Advacend_DRAM] = false; };
                            bPressStatus[(int)MainWindowItem.Open_Advacend_DRAM] = true;
                            Ad_DRAM.Show();
                        }
                        else
                            Ad_DRAM.Activate();
                        break;
                    case "Ad_SensorControl":
                        if (ad_sensor == null)
                        {
                            ad_sensor = new CommandCenter.Advanced.Ad_SensorControl(this, mb);
                            ad_sensor.Closed += (s, e) => ad_sensor = null;
                            ad_sensor.Show();
                        }
                        else
                            ad_sensor.Activate();
                        break;
                    case "Set_Record":
                        OpenOnce(ref setRecord, () => new CommandCenter.Setting.Set_Record(mb));
                        break;
                    case "Set_LED":
                        OpenOnce(ref setLED, () => new CommandCenter.Setting.Set_LED(mb));
                        break;
                    case "Info_CPU":
                        OpenOnce(ref infoCPU, () => new CommandCenter.Information.Info_CPU(mb));
                        break;
                    case "Info_Mainboard":
                        OpenOnce(ref infoMainboard, () => new CommandCenter.Information.Info_Mainboard(mb));
                        break;
                    case "MessageBoxDlg":
                        messageboxdlg = new MessageBoxDlg(sMessage, MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, iStyle);
                        messageboxdlg.Owner = this;
                        messageboxdlg.ShowDialog();
                        if (messageboxdlg.ReturnValue() == 1)
                            DoExitWin(ExitWinFlags.Reboot);
                        break;
                    default:
                        Class_LogMessage.WriteLog("ShowWindow: no window " + sName, false);
                        break;
                }
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private CommandCenter.Setting.Set_Record setRecord;
        private CommandCenter.Setting.Set_LED setLED;
        private CommandCenter.Information.Info_CPU infoCPU;
        private CommandCenter.Information.Info_Mainboard infoMainboard;

        /// <summary>Shows the window kept in field (made by create when there is none) or brings it to the front.</summary>
        private void OpenOnce<T>(ref T field, Func<T> create) where T : Window
        {
            if (field != null)
            {
                field.Activate();
                return;
            }
            T window = create();
            field = window;
            window.Closed += (s, e) => ClearWindow(window);
            window.Show();
        }

        private void ClearWindow(Window window)
        {
            if (window == setRecord) setRecord = null;
            if (window == setLED) setLED = null;
            if (window == infoCPU) infoCPU = null;
            if (window == infoMainboard) infoMainboard = null;
        }

        private void Ad_Voltage_Closed(object sender, EventArgs e)
        {
            Ad_Voltage = null;
            bPressStatus[23] = false;
        }

        private void Ad_Voltage_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Ad_Voltage != null)
                Ad_Voltage.Owner = null;
        }

        private void Set_Warning_Closed(object sender, EventArgs e)
        {
            bPressStatus[27] = false;
            Set_Warning = new CommandCenter.Setting.Set_Warning(mb);
            ReadWarningValue();
        }

        private void warning_notify_Closed(object sender, EventArgs e)
        {
            warning_notify = null;
            bPressStatus[(int)MainWindowItem.Open_WarningNotify] = false;
        }

        /// <summary>Shows the advanced voltage window once its first layout pass is done.</summary>
        private void Timer_ShowScrollViewer(object sender, EventArgs e)
        {
            DT_ShowScrollViewer.Stop();
            DT_ShowScrollViewer.Tick -= Timer_ShowScrollViewer;
            if (Ad_Voltage != null)
            {
                Ad_Voltage.Visibility = Visibility.Visible;
                Ad_Voltage.Activate();
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>Closes the windows the main window opened, before it hides for the side window.</summary>
        private void Close_AllWindow_ForSideBar()
        {
            foreach (Window w in new Window[] { Ad_Voltage, Ad_Fan, Ad_DRAM, ad_sensor, setRecord, setLED, infoCPU, infoMainboard, warning_notify })
                if (w != null) w.Close();
            if (Set_Warning != null && Set_Warning.IsVisible) Set_Warning.Close();
        }

        #endregion

        #region Buttons

        /// <summary>Picture of button iButton in state iStatus (0 default, 1 over, 2 down, 3 disable).</summary>
        private void SetUIBtnStatus(int iButton, int iStatus)
        {
            Image img;
            string name;
            switch (iButton)
            {
                case 24: img = Image_CPUFan_SmartMode; name = @"CPUFan\SmartMode"; break;
                case 25: img = Image_CPUFan_ManualMode; name = @"CPUFan\ManualMode"; break;
                case 39: img = Btn_CpuFan1; name = @"CPUFan\systemfan"; break;
                case 40: img = Btn_CpuFan2; name = @"CPUFan\systemfan"; break;
                case (int)MainWindowItem.Open_Advacend_Fan: img = Btn_SystemDialog; name = @"CPUFan\systemfan"; break;
                default: return;
            }
            string[] status = { "default", "over", "down", "disable" };
            img.Source = new BitmapImage(new Uri("Pack://application:,,," + MOTHERBOARD_VARIABLE.Image_Path + name + "_" + status[Math.Max(0, Math.Min(3, iStatus))] + ".png"));
        }

        /// <summary>Swaps the state word (_default, _over, _down) in the picture of an image button.</summary>
        private static void SetImageState(object sender, string state)
        {
            Image img = sender as Image;
            BitmapImage source = img == null ? null : img.Source as BitmapImage;
            if (source == null || source.UriSource == null) return;
            string uri = source.UriSource.OriginalString;
            foreach (string s in new[] { "_default", "_over", "_down" })
            {
                int pos = uri.LastIndexOf(s, StringComparison.Ordinal);
                if (pos < 0) continue;
                string next = uri.Substring(0, pos) + "_" + state + uri.Substring(pos + s.Length);
                if (next != uri) img.Source = new BitmapImage(new Uri(next, UriKind.RelativeOrAbsolute));
                return;
            }
        }

        private void UIBtn_MouseDown(object sender, MouseButtonEventArgs e) { SetImageState(sender, "down"); }
        private void UIBtn_MouseEnter(object sender, MouseEventArgs e) { SetImageState(sender, "over"); }
        private void UIBtn_MouseLeave(object sender, MouseEventArgs e) { SetImageState(sender, "default"); }

        /// <summary>The image buttons of the frame and pages, told apart by their Tag.</summary>
        private void UIBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            SetImageState(sender, "over");
            string tag = (sender as FrameworkElement)?.Tag as string;
            switch (tag)
            {
                case "Close": Btn_Close_Click(sender, e); break;
                case "Mini": Btn_Mini_Click(sender, e); break;
                case "Info": Btn_Info_Click(sender, e); break;
                case "Sidebar": Btn_Sidebar_Click(sender, e); break;
                case "NextPage":
                case "R": Btn_NextPage_Click(sender, e); break;
                case "PrevPage":
                case "L": Btn_PrevPage_Click(sender, e); break;
                case "CpuFan1": SelectCPUFan = 1; SelectCPUFanMode(SelectCPUFan); break;
                case "CpuFan2": SelectCPUFan = 2; SelectCPUFanMode(SelectCPUFan); break;
                case "OpenSystemDialog": ShowWindow("Ad_Fan", "", 0); break;
                case "AutoFan": setMainAutoFan(); break;
                case "HowToStart": ShowHowToStart(); break;
                case "OCGenieOnOff": ToggleGameBoost(); break;
            }
        }

        private void UIBtnLabel_MouseDown(object sender, MouseButtonEventArgs e) { }
        private void UIBtnLabel_MouseEnter(object sender, MouseEventArgs e) { Mouse.OverrideCursor = Cursors.Hand; }
        private void UIBtnLabel_MouseLeave(object sender, MouseEventArgs e) { Mouse.OverrideCursor = null; }

        /// <summary>The text buttons and tick boxes of the fan and RAM disk pages, told apart by their Tag.</summary>
        private void UIBtnLabel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            string tag = (sender as FrameworkElement)?.Tag as string;
            switch (tag)
            {
                case "SmartMode":
                case "ManualMode":
                    bool manual = tag == "ManualMode";
                    bPressStatus[SelectCPUFan == 2 ? (int)MainWindowItem.Smart_ManualMode2 : (int)MainWindowItem.Smart_ManualMode] = manual;
                    SwitchSmatFanManualMode(manual);
                    apply_combine.SetApply_Disable(false);
                    break;
                case "ShowAll":
                    if (cpuFreq != null)
                    {
                        bPressStatus[(int)MainWindowItem.ShowAllCore] = !bPressStatus[(int)MainWindowItem.ShowAllCore];
                        cpuFreq.Set_ShowAll_Width(bPressStatus[(int)MainWindowItem.ShowAllCore]);
                        Btn_ShowAll_Label.Content = bPressStatus[(int)MainWindowItem.ShowAllCore] ? "Hide" : "Show all";
                    }
                    break;
                case "HowToStart": ShowHowToStart(); break;
                default: RAMDisk_LabelClick(tag); break;
            }
        }

        /// <summary>The OC Genie page's how-to text comes and goes with the How-to-start button.</summary>
        private void ShowHowToStart()
        {
            text_OCGenieDescription.Visibility = text_OCGenieDescription.Visibility == Visibility.Visible ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>Shows the smart curve or the manual dial of the selected CPU fan.</summary>
        private void SwitchSmatFanManualMode(bool bManual)
        {
            canvas_CPUFan_SmartFan.Visibility = bManual ? Visibility.Hidden : Visibility.Visible;
            canvas_CPUFan_ManualFan.Visibility = bManual ? Visibility.Visible : Visibility.Hidden;
            SetUIBtnStatus(24, bManual ? 0 : 2);
            SetUIBtnStatus(25, bManual ? 2 : 0);
        }

        /// <summary>Shows the controls of CPU fan 1 or CPU fan 2 and that fan's mode.</summary>
        private void SelectCPUFanMode(int iFan)
        {
            bool second = iFan == 2;
            SetUIBtnStatus(39, second ? 0 : 2);
            SetUIBtnStatus(40, second ? 2 : 0);
            if (sSmartFanControl != null) sSmartFanControl.Visibility = second ? Visibility.Hidden : Visibility.Visible;
            if (sSmartFanControl2 != null) sSmartFanControl2.Visibility = second ? Visibility.Visible : Visibility.Hidden;
            if (manualcircle_CPUFan != null) manualcircle_CPUFan.Visibility = second ? Visibility.Hidden : Visibility.Visible;
            if (manualcircle_CPUFan2 != null) manualcircle_CPUFan2.Visibility = second ? Visibility.Visible : Visibility.Hidden;
            label_ManualPercentage.Visibility = second ? Visibility.Hidden : Visibility.Visible;
            label_ManualPercentage2.Visibility = second ? Visibility.Visible : Visibility.Hidden;
            if (chart != null && chart.MarkerGraph != null) chart.MarkerGraph.Visibility = second ? Visibility.Hidden : Visibility.Visible;
            if (chart2 != null && chart2.MarkerGraph != null) chart2.MarkerGraph.Visibility = second ? Visibility.Visible : Visibility.Hidden;
            Label_Blue_Item_Title.Content = mb.OC_HW_Item(second ? (int)FanType.CPU2FAN : (int)FanType.CPUFAN) + string.Format(" ({0})", "rpm");
            SwitchSmatFanManualMode(bPressStatus[second ? (int)MainWindowItem.Smart_ManualMode2 : (int)MainWindowItem.Smart_ManualMode]);
        }

        private void SmartFan_MouseEnter(object sender, MouseButtonEventArgs e)
        {
            bPressStatus[(int)MainWindowItem.SmartFanControl] = true;
            apply_combine.SetApply_Disable(false);
        }

        private void SmartFan_MouseEnter2(object sender, MouseButtonEventArgs e)
        {
            bPressStatus[(int)MainWindowItem.SmartFanControl2] = true;
            apply_combine.SetApply_Disable(false);
        }

        #endregion

        #region Page canvases

        private void canvas_MouseMove(object sender, MouseEventArgs e) { bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true; }
        private void canvas_MouseEnter(object sender, MouseEventArgs e) { bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true; }
        private void Canvas_MouseDown(object sender, MouseButtonEventArgs e) { bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = true; }
        private void Canvas_MouseUp(object sender, MouseButtonEventArgs e) { CheckChangedItems(); }
        private void Canvas_MouseWheel(object sender, MouseWheelEventArgs e) { CheckChangedItems(); }

        private void Canvas_MouseLeave(object sender, MouseEventArgs e)
        {
            bPressStatus[(int)MainWindowItem.MouseMoveActionInCanvas] = false;
            CheckChangedItems();
        }

        /// <summary>Marks the values the user moved on the page's selectors and dials, and enables Apply when one moved.</summary>
        private void CheckChangedItems()
        {
            if (scrollnumber_Ratio != null && scrollnumber_Ratio.EnableApplyBtn) bPressStatus[(int)MainWindowItem.Change_Scroll_Ratio] = true;
            if (scrollnumber_Baseclk != null && scrollnumber_Baseclk.EnableApplyBtn) bPressStatus[(int)MainWindowItem.Change_Scroll_Blck] = true;
            if (manualcircle_CPUVoltage != null && manualcircle_CPUVoltage.getbMove()) bPressStatus[(int)MainWindowItem.Change_Scroll_CPUVol] = true;
            if (scrollnumber2_DRAM_Voltage != null && scrollnumber2_DRAM_Voltage.getbMove()) bPressStatus[(int)MainWindowItem.Change_Scroll_DRAMVol] = true;
            if (scrollnumber2_DRAM_2_Voltage != null && scrollnumber2_DRAM_2_Voltage.getbMove()) bPressStatus[(int)MainWindowItem.Change_Scroll_DRAMVol2] = true;
            if (scrollnumber2_GPU_Voltage != null && scrollnumber2_GPU_Voltage.getbMove()) bPressStatus[(int)MainWindowItem.Change_Scroll_GPUVol] = true;
            if (scrollnumber2_GPU_Frequency != null && scrollnumber2_GPU_Frequency.getbMove()) bPressStatus[(int)MainWindowItem.Change_Scroll_GPURatio] = true;
            if ((manualcircle_CPUFan != null && manualcircle_CPUFan.getbMove()) || (manualcircle_CPUFan2 != null && manualcircle_CPUFan2.getbMove()))
                bPressStatus[(int)MainWindowItem.SmartFanControl] = true;
            for (int i = (int)MainWindowItem.Change_Scroll_Ratio; i <= (int)MainWindowItem.Change_Scroll_GPURatio; i++)
                if (bPressStatus[i]) { apply_combine.SetApply_Disable(false); return; }
        }

        #endregion

        #region Window

        /// <summary>Drags the window by its top and bottom strips; the bottom-right thumb resizes it.</summary>
        private void thumb_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Thumb thumb = sender as Thumb;
            if (thumb != null && (thumb.Tag as string) == "SizeChange")
                return;
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            bPressStatus[(int)MainWindowItem.SizeChanged] = ActualWidth < 900;
            SizeChangeReSetPosition(bPressStatus[(int)MainWindowItem.SizeChanged]);
        }

        /// <summary>Stops the animations while minimised and starts them again when the window comes back.</summary>
        private void TransparentWindow_StateChanged(object sender, EventArgs e)
        {
            bool running = WindowState != WindowState.Minimized;
            if (cpuFreq != null && CurrentPage == TagPage.CPU1)
                cpuFreq.DT_AnimationCoreFreq_Action(running);
            if (running) DT_AnimationOtherFreq.Start(); else DT_AnimationOtherFreq.Stop();
        }

        /// <summary>Once shown: the saved page settings and the present core ratios are loaded.</summary>
        private void AP_Update(object sender, RoutedEventArgs e)
        {
            LoadFanValue(!bPressStatus[(int)MainWindowItem.Smart_ManualMode]);
            SelectCPUFanMode(SelectCPUFan);
            SetTurboRatio_to_CurrentSetting(new List<int>(Array.ConvertAll(CurrentSetting, v => (int)v)));
        }

        private void ClickExit_Menu(object sender, EventArgs e)
        {
            Btn_Close_Click(this, new RoutedEventArgs());
        }

        private void ClickRestore_Menu(object sender, EventArgs e)
        {
            Show();
            WindowState = WindowState.Normal;
            Activate();
        }

        private void HideWindow()
        {
            Hide();
        }

        [DllImport("psapi.dll")]
        private static extern int EmptyWorkingSet(IntPtr hwProc);

        /// <summary>Gives the working set of the process back to the system (the window hides afterwards).</summary>
        private void FlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try
            {
                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
            }
            catch (Exception ex)
            {
                Class_LogMessage.WriteLog("FlushMemory : " + ex.Message, false);
            }
        }

        /// <summary>Collects the memory the page builders left behind (run on its own thread after the delayed pages).</summary>
        private void OnGarbageCollection()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Tells the Command Center services whether the window is there: on leaving (bExit) the
        /// monitor state "AP" of MSICTL.cfg goes to "off", otherwise "on".
        /// </summary>
        private void ChangeServiceState(bool bExit)
        {
            Class_INI ini = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            ini.IniWriteValue("AP", "Status", bExit ? "off" : "on");
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(uint uFlags, uint dwReason);

        /// <summary>Restarts or shuts down Windows (ExitWinFlags); the shutdown privilege is taken first.</summary>
        private void DoExitWin(int flg)
        {
            UsbNotification.TokPriv1Luid tp;
            IntPtr hproc = UsbNotification.GetCurrentProcess();
            IntPtr htok = IntPtr.Zero;
            UsbNotification.OpenProcessToken(hproc, TOKEN_ADJUST_PRIVILEGES | 0x0008, ref htok);
            tp.Count = 1;
            tp.Luid = 0;
            tp.Attr = 0x00000002;
            UsbNotification.LookupPrivilegeValue(null, "SeShutdownPrivilege", ref tp.Luid);
            UsbNotification.AdjustTokenPrivileges(htok, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ExitWindowsEx((uint)flg, 0);
        }

        #endregion

        #region Pipe messages

        /// <summary>"Resume" (the service after a sleep): the saved settings go back to the board (SleepResumeLoader).</summary>
        private void SleepFunction(string message)
        {
            if (!message.Equals("Resume", StringComparison.OrdinalIgnoreCase)) return;
            SleepResumeLoader loader = new SleepResumeLoader();
            loader.owner = this;
            loader.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            Dispatcher.BeginInvoke(new Action(loader.Run));
        }

        /// <summary>"GameBoost" (the overclocking hot key): switches OC Genie / Game Boost like its button.</summary>
        private void HotkeyOverclocking(string message)
        {
            if (message.Equals("GameBoost", StringComparison.OrdinalIgnoreCase))
                Dispatcher.BeginInvoke(new Action(ToggleGameBoost));
        }

        /// <summary>"Show" brings the window back from the tray; "Exit" closes the program.</summary>
        private void SaveMessage(string message)
        {
            if (message.Equals("Show", StringComparison.OrdinalIgnoreCase))
                Dispatcher.BeginInvoke(new Action(() => ClickRestore_Menu(this, EventArgs.Empty)));
            else if (message.Equals("Exit", StringComparison.OrdinalIgnoreCase))
                Dispatcher.BeginInvoke(new Action(() => Btn_Close_Click(this, new RoutedEventArgs())));
        }

        #endregion

        /// <summary>Distance between two voltage entries (Auto counts as 0), as AddMinusControl measures it.</summary>
        private double GetVoltageDiscount(string a, string b)
        {
            if (b.Equals((string)FindResource("m_Auto")))
                b = "0";
            return Math.Abs(float.Parse(a) - float.Parse(b));
        }

        private void thumbBottomRight_MouseEnter(object sender, MouseEventArgs e) { SetImageState(Btn_SizeChange, "over"); }
        private void thumbBottomRight_MouseLeave(object sender, MouseEventArgs e) { SetImageState(Btn_SizeChange, "default"); }

        /// <summary>Fan auto-tune asked for by the advanced fan window: the board tunes its fans while the AutoFan window waits for the end.</summary>
        public void setMainAutoFan()
        {
            mb.setAutoFan();
            new AutoFan(mb, true, this).Show();
        }

        /// <summary>
        /// Cooling button of the sensor window: every fan of the board runs at full speed for 30 s,
        /// then the fans get their saved settings back (the files the resume restore also reads).
        /// </summary>
        public void StartCooling()
        {
            for (int fan = (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.CPUFan; fan <= (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SysFan8; fan++)
                if (!string.IsNullOrEmpty(mb.SystemInfor(fan, 0)))
                    mb.setFanControl(fan, (int)CPU_FAN_Speed.FULL_SPEED, 0);
            System.Windows.Threading.DispatcherTimer restore = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(30) };
            restore.Tick += (s, e) =>
            {
                restore.Stop();
                RestoreFan("CPUFanValue.mw", LoadS3FanValue);
                RestoreFan("CPU2FanValue.mw", LoadS3FanValue2);
                for (int i = 1; i <= 8; i++)
                {
                    int fan = (int)CommandCenter.MB.Mainboard.SYSTEMINFOR.SysFan1 + i - 1;
                    RestoreFan(string.Format("SysFan{0}Value.fan", i), st => LoadS3SysFan(st, fan));
                }
            };
            restore.Start();
        }

        private void RestoreFan(string file, Action<Stream> load)
        {
            if (File.Exists(SettingFile(file)))
                load(File.OpenRead(SettingFile(file)));
        }

        private string Get_sessionStatus() { return CommandCenter.Advanced.Ad_DRAM.Get_sessionStatus(); }
        private bool Share_TrendMicroSafeSync_IsInstall() { return CommandCenter.Advanced.Ad_DRAM.Share_TrendMicroSafeSync_IsInstall(); }
        private bool Share_TrendMicroSafeSync_IsLogin() { return CommandCenter.Advanced.Ad_DRAM.Share_TrendMicroSafeSync_IsLogin(); }

        public partial class PipeServer
        {
            /// <summary>Hands a received message to the PipeMessage subscribers.</summary>
            private void RaisePipeMessage(string message)
            {
                DelegateMessage handler = PipeMessageDelegate;
                if (handler != null) handler(message);
            }
        }
    }
}
