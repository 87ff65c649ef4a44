/*
 * Implements part of the main window: the fields for its code-built frame, wait-cursor launchers
 * for pop-up windows, and a one-shot delayed start-up that builds extra pages, the tray icon and
 * the shared-memory worker. It also holds the window buttons that page through the main views,
 * minimize, close, or switch to the side window, plus a small named-pipe listener type.
 * Fan-to-disk assignments are read from a hidden file by LoadStorageValue and written back by
 * SaveStorageValue. bw_Storage_DoWork reads those assignments every three seconds and sets each
 * assigned fan through SetStorageFan. The page, focus and fan-curve handlers share CurrentPage,
 * bPressStatus and apply_combine with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Input;

using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Resources;

using System.Threading;


using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;

using System.Text;

using System.IO.Pipes;


using CommandCenter.Setting;



using System.Reflection.Emit;

using Microsoft.Win32;
using CommandCenter.Class;
using System.Runtime.CompilerServices;

namespace CommandCenter
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Frame elements created in code by InitializeComponent, which adds them to the BG canvas
        /// in this order. The canvas draws later children above earlier ones, so Image_Hidden is
        /// topmost.
        /// </summary>
        internal System.Windows.Controls.Grid BG_grid;
        internal System.Windows.Controls.Canvas BG;
        internal System.Windows.Controls.Image Image_Top;
        internal System.Windows.Shapes.Rectangle Rect_Center;
        internal System.Windows.Controls.Image Image_Middle;
        internal System.Windows.Controls.Image Image_BottomU;
        internal System.Windows.Controls.Primitives.Thumb thumbTopMove;
        internal System.Windows.Controls.Primitives.Thumb thumbBottomMove;
        internal System.Windows.Controls.Image Image_Hidden;

        /// <summary>
        /// Each pop_ method shows the wait cursor while ShowWindow opens the named window. It then
        /// sets the override back to null, which returns control of the cursor to the elements
        /// under the mouse.
        /// </summary>
        public void pop_CPU()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Info_CPU", "", 0);
            Mouse.OverrideCursor = null;
        }

        public void pop_Memory()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            // The message dialog is shown without blocking and stays up while ShowWindow builds
            // the memory window. It is closed as soon as that call returns.
            messageboxdlg = new MessageBoxDlg((string)FindResource("m_msg15"), 3);

            messageboxdlg.Show();
            ShowWindow("Info_Memory", "", 0);
            messageboxdlg.Close();
            Mouse.OverrideCursor = null;
        }

        public void pop_HW()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Info_HWMonitor", "", 0);
            Mouse.OverrideCursor = null;
        }

        public void pop_LED()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            ShowWindow("Set_LED", "", 0);
            Mouse.OverrideCursor = null;
        }
        public void pop_SensorControl()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Ad_SensorControl", "", 0);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Attribute that attaches a text description to enum fields; GetEnumDescription reads it
        /// back through reflection.
        /// </summary>
        public class MainItemAttribute : Attribute
        {
            private String desc;

            public MainItemAttribute(String desc)
            {
                this.desc = desc;
            }

            public String Description { get { return desc; } }

            public static String GetEnumDescription(Object enumObj)
            {
                // Finds the enum field whose name matches the value's ToString() text, so a value
                // like Foo.Bar looks up the field named "Bar".
                FieldInfo fieldInfo = enumObj.GetType().GetField(enumObj.ToString());

                Object[] attribArray = fieldInfo.GetCustomAttributes(false);
                // A field with no custom attributes yields an empty string; otherwise only the
                // first attribute in the array is read.
                if (attribArray.Length == 0)
                    return String.Empty;
                else
                {
                    MainItemAttribute attrib = attribArray[0] as MainItemAttribute;
                    return attrib.Description;
                }
            }
        }

        /// <summary>
        /// Timer tick handler that finishes start-up after the window is shown. It stops
        /// DT_DelayLoading at the end, so the work runs once. DoEvents between steps lets the
        /// window process pending messages while each page is built.
        /// </summary>
        private void DelayLoading(object sender, EventArgs e)
        {
            Class_LogMessage.WriteLog("Delay timer start", false);

            BuildPage_DRAMFreq();
            Class_LogMessage.WriteLog("create dram page", false);
            System.Windows.Forms.Application.DoEvents();

            BuildPage_GPU();
            Class_LogMessage.WriteLog("create GPU page", false);
            System.Windows.Forms.Application.DoEvents();

            // The BuildPage_GameBoost page is built only when mb.SystemInfor(77, 0) returns a
            // non-blank string. The same test decides which page is last in Btn_NextPage_Click.
            if (!string.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)))
            {
                BuildPage_GameBoost();
                Class_LogMessage.WriteLog("create OCGenie page", false);
                System.Windows.Forms.Application.DoEvents();
            }

            mb.DelayLoading();
            Class_LogMessage.WriteLog("MB Delay function", false);
            System.Windows.Forms.Application.DoEvents();


            //add TrayMenu
            m_menu = new System.Windows.Forms.ContextMenuStrip();
            // The tray menu's only item is Exit, wired to ClickExit_Menu.
            ToolStripMenuItem m_menuExit = new ToolStripMenuItem("Exit", null, new EventHandler(ClickExit_Menu));
            m_menu.Items.Add(m_menuExit);

            string exePath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);

            // add trayicon
            trayicon = new System.Windows.Forms.NotifyIcon();
            trayicon.Text = "PELRAVEL Command Center";
            // The icon is loaded from the application's embedded resource through a pack URI.
            // Double-clicking the tray icon calls ClickRestore_Menu.
            StreamResourceInfo streamInfo = System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/CommandCenter;component/CommandCenter.ico"));
            trayicon.Icon = new System.Drawing.Icon(streamInfo.Stream);
            trayicon.ContextMenuStrip = m_menu;
            trayicon.Visible = true;
            trayicon.DoubleClick += new System.EventHandler(this.ClickRestore_Menu);

            Class_MSICPUService m_MSICPUService = null;
            m_MSICPUService = new Class_MSICPUService();
            String sbrand_string = "";
            String sCPUName = "";
            String sCPUClass = "";
            // getCPUInfo_Name fills the three strings through ref parameters; only the CPU name is
            // shown in the label.
            m_MSICPUService.getCPUInfo_Name(ref sbrand_string, ref sCPUName, ref sCPUClass);
            Top_CPU_Label.Content = (string)FindResource("m_CPU") + ": " + sCPUName.Trim();
            // Names longer than 40 characters get a 12-point font so the label text fits.
            if (sCPUName.Length > 40)
                Top_CPU_Label.FontSize = 12;

            // The flag is set before the shared-memory worker starts, so the worker sees start-up
            // as finished.
            MOTHERBOARD_VARIABLE.bCreateAPEnd = true;

            bw_SharedMemory.RunWorkerAsync();

            WifiList m_Wifilist = new Class.WifiList();

            //create warning page
            Set_Warning = new CommandCenter.Setting.Set_Warning(mb);

            // ReadWarningValue runs after Set_Warning is created from mb.
            ReadWarningValue();
            System.Windows.Forms.Application.DoEvents();

            //執行不需要等待，GC處理優化
            Thread thread = new Thread(OnGarbageCollection);
            // The collection runs on its own thread, so this handler does not wait for it.
            thread.Start();

            Class_LogMessage.WriteLog("Delay timer end", false);
            DT_DelayLoading.Stop();
        }
               
        /// <summary>
        /// Set TurboRatio list[int] to CurrentSetting
        /// </summary>
        /// <param name="TurboRatio"></param>
        private void SetTurboRatio_to_CurrentSetting(List<int> TurboRatio)
        {
            // Copies element by element, up to the first 18 entries. A list of 4 writes
            // CurrentSetting[0] to [3] and leaves [4] to [17] as they were. Entries after index 17
            // are ignored, and an empty list changes nothing.
            if (TurboRatio.Count > 0)
            {
                CurrentSetting[0] = TurboRatio[0];
            }
            if (TurboRatio.Count > 1)
            {
                CurrentSetting[1] = TurboRatio[1];
            }
            if (TurboRatio.Count > 2)
            {
                CurrentSetting[2] = TurboRatio[2];
            }
            if (TurboRatio.Count > 3)
            {
                CurrentSetting[3] = TurboRatio[3];
            }
            if (TurboRatio.Count > 4)
            {
                CurrentSetting[4] = TurboRatio[4];
            }
            if (TurboRatio.Count > 5)
            {
                CurrentSetting[5] = TurboRatio[5];
            }
            if (TurboRatio.Count > 6)
            {
                CurrentSetting[6] = TurboRatio[6];
            }
            if (TurboRatio.Count > 7)
            {
                CurrentSetting[7] = TurboRatio[7];
            }
            if (TurboRatio.Count > 8)
            {
                CurrentSetting[8] = TurboRatio[8];
            }
            if (TurboRatio.Count > 9)
            {
                CurrentSetting[9] = TurboRatio[9];
            }
            if (TurboRatio.Count > 10)
            {
                CurrentSetting[10] = TurboRatio[10];
            }
            if (TurboRatio.Count > 11)
            {
                CurrentSetting[11] = TurboRatio[11];
            }
            if (TurboRatio.Count > 12)
            {
                CurrentSetting[12] = TurboRatio[12];
            }
            if (TurboRatio.Count > 13)
            {
                CurrentSetting[13] = TurboRatio[13];
            }
            if (TurboRatio.Count > 14)
            {
                CurrentSetting[14] = TurboRatio[14];
            }
            if (TurboRatio.Count > 15)
            {
                CurrentSetting[15] = TurboRatio[15];
            }
            if (TurboRatio.Count > 16)
            {
                CurrentSetting[16] = TurboRatio[16];
            }
            if (TurboRatio.Count > 17)
            {
                CurrentSetting[17] = TurboRatio[17];
            }
        }
        /// <summary>
        /// Set TurboRatio list[int] to CurrentSetting
        /// </summary>
        /// <param name="TurboRatio"></param>
        private void SetTurboRatio_to_CurrentSetting(List<Single> TurboRatio)
        {
            // Same copy as the List<int> overload, for Single values: at most 18 entries, and
            // shorter lists leave the remaining slots unchanged.
            if (TurboRatio.Count > 0)
            {
                CurrentSetting[0] = TurboRatio[0];
            }
            if (TurboRatio.Count > 1)
            {
                CurrentSetting[1] = TurboRatio[1];
            }
            if (TurboRatio.Count > 2)
            {
                CurrentSetting[2] = TurboRatio[2];
            }
            if (TurboRatio.Count > 3)
            {
                CurrentSetting[3] = TurboRatio[3];
            }
            if (TurboRatio.Count > 4)
            {
                CurrentSetting[4] = TurboRatio[4];
            }
            if (TurboRatio.Count > 5)
            {
                CurrentSetting[5] = TurboRatio[5];
            }
            if (TurboRatio.Count > 6)
            {
                CurrentSetting[6] = TurboRatio[6];
            }
            if (TurboRatio.Count > 7)
            {
                CurrentSetting[7] = TurboRatio[7];
            }
            if (TurboRatio.Count > 8)
            {
                CurrentSetting[8] = TurboRatio[8];
            }
            if (TurboRatio.Count > 9)
            {
                CurrentSetting[9] = TurboRatio[9];
            }
            if (TurboRatio.Count > 10)
            {
                CurrentSetting[10] = TurboRatio[10];
            }
            if (TurboRatio.Count > 11)
            {
                CurrentSetting[11] = TurboRatio[11];
            }
            if (TurboRatio.Count > 12)
            {
                CurrentSetting[12] = TurboRatio[12];
            }
            if (TurboRatio.Count > 13)
            {
                CurrentSetting[13] = TurboRatio[13];
            }
            if (TurboRatio.Count > 14)
            {
                CurrentSetting[14] = TurboRatio[14];
            }
            if (TurboRatio.Count > 15)
            {
                CurrentSetting[15] = TurboRatio[15];
            }
            if (TurboRatio.Count > 16)
            {
                CurrentSetting[16] = TurboRatio[16];
            }
            if (TurboRatio.Count > 17)
            {
                CurrentSetting[17] = TurboRatio[17];
            }
        }

        public partial class PipeServer
        {
            /// <summary>
            /// Backing delegate for PipeMessage, changed only through the compare-exchange loops
            /// below.
            /// </summary>
            private DelegateMessage PipeMessageDelegate;

            public event DelegateMessage PipeMessage
            {
                // Lock-free subscribe. The loop builds the combined delegate from a snapshot and
                // stores it only if the field still holds that snapshot. If another thread changed
                // the field in between, CompareExchange returns the newer value and the loop
                // retries with it, so no concurrent subscription is lost.
                add
                {
                    DelegateMessage handler = PipeMessageDelegate;
                    DelegateMessage comparand;
                    do
                    {
                        comparand = handler;
                        DelegateMessage combined = (DelegateMessage)Delegate.Combine(comparand, value);
                        handler = Interlocked.CompareExchange(ref PipeMessageDelegate, combined, comparand);
                    }
                    while ((object)handler != comparand);
                }
                // Lock-free unsubscribe, using the same retry loop as add but with
                // Delegate.Remove.
                remove
                {
                    DelegateMessage handler = PipeMessageDelegate;
                    DelegateMessage comparand;
                    do
                    {
                        comparand = handler;
                        DelegateMessage remaining = (DelegateMessage)Delegate.Remove(comparand, value);
                        handler = Interlocked.CompareExchange(ref PipeMessageDelegate, remaining, comparand);
                    }
                    while ((object)handler != comparand);
                }
            }
            /// <summary>
            /// Opens an inbound, byte-mode pipe with at most one server instance and asynchronous
            /// I/O. It then waits for a client without blocking, and WaitForConnectionCallBack
            /// receives the stream as its state. Any exception is swallowed, so on failure nothing
            /// listens and no error reaches the caller.
            /// </summary>
            public void Listen(string PipeName)
            {
                try
                {
                    _pipeName = PipeName;
                    pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                    pipeServer.BeginWaitForConnection(new AsyncCallback(WaitForConnectionCallBack), pipeServer);
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Closes and disposes the pipe, then clears the field. A second call finds null and
            /// does nothing, and a later Listen call creates a new stream.
            /// </summary>
            public void Relese()
            {
                if (pipeServer != null)
                {
                    pipeServer.Close();
                    pipeServer.Dispose();
                    pipeServer = null;
                }
            }
            private string _pipeName;
        }

        /// <summary>
        /// handler message from tray 
        /// </summary>
        /// <param name="message"></param>
        private void PipesMessageHandler(string message)
        {
            // Every message is passed in turn to the sleep, hotkey-overclocking and save handlers.
            SleepFunction(message);
            HotkeyOverclocking(message);
            SaveMessage(message);
        }

        /// <summary>
        /// Packs two 16-bit values into one int, with HiWord in the upper half. For example, LoWord
        /// 0x0010 and HiWord 0x0020 give 0x00200010. LoWord is masked to 16 bits, so -1 contributes
        /// 0xFFFF. A HiWord of 0x8000 or more sets the sign bit and makes the result negative.
        /// </summary>
        private int MakeLParam(int LoWord, int HiWord)
        {
            return ((HiWord << 16) | (LoWord & 0xffff));
        }

        /// <summary>
        /// Shutdown path: disposes the tray menu and icon so the icon leaves the notification area,
        /// calls ChangeServiceState(true), and closes shared memory. Errors are logged, and
        /// Environment.Exit(0) still ends the process.
        /// </summary>
        private void Btn_Close_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //flush icon
                if (m_menu != null)
                    m_menu.Dispose();
                if (trayicon != null)
                    trayicon.Dispose();

                ChangeServiceState(true);



                if (sharedmemory != null)
                {
                    // The timer is stopped before the shared memory is closed, so none of its
                    // ticks run after the close.
                    DT_SharedMemory.Stop();
                    sharedmemory.CloseSharedMemory();
                }
            }
            catch (Exception ex)
            {
                Class_LogMessage.WriteLog("Close Windows Error : " + ex.ToString(), false);
            }


            Environment.Exit(0);
        }

        private void Btn_Mini_Click(object sender, RoutedEventArgs e)
        {
            // Memory is flushed before the window is hidden.
            FlushMemory();
            HideWindow();
        }
        
        private void Btn_Info_Click(object sender, RoutedEventArgs e)
        {
            ShowWindow("Info", "", 0);
        }

        /// <summary>
        /// Switches to the side window. It sets bsidewindow, stops the core-frequency animation
        /// (CPU1 page only) and the temperature, fan and animation timers. It then closes shared
        /// memory, removes the tray items, closes other windows and releases the pipe before hiding
        /// this window and showing CommandCenter_Side.
        /// </summary>
        private void Btn_Sidebar_Click(object sender, RoutedEventArgs e)
        {
            MOTHERBOARD_VARIABLE.bsidewindow = true;
            if (CurrentPage == TagPage.CPU1 && cpuFreq != null)
                cpuFreq.DT_AnimationCoreFreq_Action(false);

            if (string.IsNullOrWhiteSpace(mb.SystemInfor(93, 0)))
            {
                if (tTemperature != null)
                    tTemperature.StopTimer(true);
            }
            else
            {
                if (tTemperature != null)
                    tTemperature.StopTimer(true);
            }
            
            DT_AnimationOtherFreq.Stop();
            DT_SmartFanMode.Stop();
            DT_AutoFanStart.Stop();


            DT_SharedMemory.Stop();
            if (sharedmemory != null)
                sharedmemory.CloseSharedMemory();

            if (m_menu != null)
                m_menu.Dispose();
            if (trayicon != null)
                trayicon.Dispose();
            Close_AllWindow_ForSideBar();

            _pipeServer.Relese();

            FlushMemory();
            HideWindow();
            ShowWindow("CommandCenter_Side", "", 0);
        }
        private void Btn_NextPage_Click(object sender, RoutedEventArgs e)
        {
            // The last page is OCGenie when mb.SystemInfor(77, 0) is non-blank and GPU when it is
            // blank. On the last page the button is disabled and nothing else changes.
            if (CurrentPage == TagPage.OCGenie || (string.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)) && CurrentPage == TagPage.GPU))
                Btn_NextPage.IsEnabled = false;
            
            // With the extra page present, leaving DRAM, GPU or OCGenie turns off default, load
            // and save in apply_combine. The test uses CurrentPage before ChangePage moves it.
            if (!string.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)) && (CurrentPage == TagPage.DRAM || CurrentPage == TagPage.GPU || CurrentPage == TagPage.OCGenie))
            {
                apply_combine.SetDefault_Disable(true);
                apply_combine.SetLoad_Disable(true);
                apply_combine.SetSave_Disable(true);
            }


            if (!(CurrentPage == TagPage.OCGenie || (string.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)) && CurrentPage == TagPage.GPU)))
            {
                OnGarbageCollection();

                // If bPressStatus[7] is set, it is cleared and the CPU-frequency canvas is reset
                // before the page changes, and the button label goes back to m_ShowAll.
                if (bPressStatus[7])
                {
                    bPressStatus[7] = !bPressStatus[7];
                    Btn_ShowAll_Label.Content = FindResource("m_ShowAll") as string;
                    ResetCanvas_CPUFrequency(bPressStatus[7]);
                }

                Btn_NextPage.IsEnabled = true;
                ChangePage(true);
                ChangePageIconForExpansion(CurrentPage);
            }
        }
        private void Btn_PrevPage_Click(object sender, RoutedEventArgs e)
        {
            // CPU1 is the first page, so Previous is disabled there and no page change happens.
            if (CurrentPage == TagPage.CPU1)
                Btn_PrevPage.IsEnabled = false;

            // Going back always re-enables default, load and save, undoing what Btn_NextPage_Click
            // turned off.
            apply_combine.SetDefault_Disable(false);
            apply_combine.SetLoad_Disable(false);
            apply_combine.SetSave_Disable(false);
            
            
            

            if (!(CurrentPage == TagPage.CPU1))
            {
                Btn_PrevPage.IsEnabled = true;
                ChangePage(false);
                ChangePageIconForExpansion(CurrentPage);
            }
        }

        private void Btn_CoreNextPage_Click(object sender, RoutedEventArgs e)
        {
            // Scrolls the core-frequency view by 87 units to the right; the Prev button uses -87.
            cpuFreq.Set_ScrollToHorizontalOffset(87);
        }

        private void Btn_CorePrevPage_Click(object sender, RoutedEventArgs e)
        {
            cpuFreq.Set_ScrollToHorizontalOffset(-87);
        }

        /// <summary>
        /// Disables Prev when the view is at its start and Next when it is at its end, so each
        /// button is enabled only while there is room to scroll that way.
        /// </summary>
        public void CoreFreq_ScrollChange()
        {
            Btn_CorePrevPage.IsEnabled = cpuFreq.Get_ScrollToHorizontalHead() ? false : true;
            Btn_CoreNextPage.IsEnabled = cpuFreq.Get_ScrollToHorizontalEnd() ? false : true;
        }

        /// <summary>
        /// Reads lines of the form "System Fan N = value" for N from 1 to 8 and stores each value
        /// as a 16-bit int. Lines without a key, such as the blank lines SaveStorageValue writes,
        /// are skipped. A missing file or an unparsable value lands in the empty catch, which ends
        /// reading at that point.
        /// </summary>
        private void LoadStorageValue()
        {
            string buf = "";
            string res = "";


            try
            {
                StreamReader sr = new StreamReader(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto", Encoding.Default);
                while ((buf = sr.ReadLine()) != null)
                {
                    // The key includes " =", so "System Fan 1 =" does not match a line for "System
                    // Fan 10".
                    if (buf.IndexOf("System Fan 1 =") > -1)
                    {
                        res = buf.Replace("System Fan 1 =", "").Trim();
                        CheckStorage.SysfanDisk1 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 2 =") > -1)
                    {
                        res = buf.Replace("System Fan 2 =", "").Trim();
                        CheckStorage.SysfanDisk2 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 3 =") > -1)
                    {
                        res = buf.Replace("System Fan 3 =", "").Trim();
                        CheckStorage.SysfanDisk3 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 4 =") > -1)
                    {
                        res = buf.Replace("System Fan 4 =", "").Trim();
                        CheckStorage.SysfanDisk4 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 5 =") > -1)
                    {
                        res = buf.Replace("System Fan 5 =", "").Trim();
                        CheckStorage.SysfanDisk5 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 6 =") > -1)
                    {
                        res = buf.Replace("System Fan 6 =", "").Trim();
                        CheckStorage.SysfanDisk6 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 7 =") > -1)
                    {
                        res = buf.Replace("System Fan 7 =", "").Trim();
                        CheckStorage.SysfanDisk7 = System.Convert.ToInt16(res);
                    }
                    else if (buf.IndexOf("System Fan 8 =") > -1)
                    {
                        res = buf.Replace("System Fan 8 =", "").Trim();
                        CheckStorage.SysfanDisk8 = System.Convert.ToInt16(res);
                    }



                }
                sr.Close();


            }
            catch (Exception)
            {

            }

            // For each fan where mb.getSYSFanN(true) returns 0, the assignment becomes -1,
            // whatever the file held. bw_Storage_DoWork skips negative entries.
            if (mb.getSYSFan1(true) == 0)
            {
                CheckStorage.SysfanDisk1 = -1;
            }
            if (mb.getSYSFan2(true) == 0)
            {
                CheckStorage.SysfanDisk2 = -1;
            }
            if (mb.getSYSFan3(true) == 0)
            {
                CheckStorage.SysfanDisk3 = -1;
            }
            if (mb.getSYSFan4(true) == 0)
            {
                CheckStorage.SysfanDisk4 = -1;
            }
            if (mb.getSYSFan5(true) == 0)
            {
                CheckStorage.SysfanDisk5 = -1;
            }
            if (mb.getSYSFan6(true) == 0)
            {
                CheckStorage.SysfanDisk6 = -1;
            }
            if (mb.getSYSFan7(true) == 0)
            {
                CheckStorage.SysfanDisk7 = -1;
            }
            if (mb.getSYSFan8(true) == 0)
            {
                CheckStorage.SysfanDisk8 = -1;
            }
        }

        private void SaveStorageValue()
        {
            try
            {
                // The old file is deleted first because File.Create fails on an existing hidden
                // file, and the file is marked hidden after writing.
                if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto"))
                    File.Delete(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto");
                FileStream stream = File.Create(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto");
                StreamWriter Writer = new StreamWriter(stream, Encoding.Default);
                // Each format string ends in "\n" and WriteLine adds another line break, so a
                // blank line follows every entry.
                Writer.WriteLine(string.Format("System Fan 1 = {0}\n", CheckStorage.SysfanDisk1));
                Writer.WriteLine(string.Format("System Fan 2 = {0}\n", CheckStorage.SysfanDisk2));
                Writer.WriteLine(string.Format("System Fan 3 = {0}\n", CheckStorage.SysfanDisk3));
                Writer.WriteLine(string.Format("System Fan 4 = {0}\n", CheckStorage.SysfanDisk4));
                Writer.WriteLine(string.Format("System Fan 5 = {0}\n", CheckStorage.SysfanDisk5));
                Writer.WriteLine(string.Format("System Fan 6 = {0}\n", CheckStorage.SysfanDisk6));
                Writer.WriteLine(string.Format("System Fan 7 = {0}\n", CheckStorage.SysfanDisk7));
                Writer.WriteLine(string.Format("System Fan 8 = {0}\n", CheckStorage.SysfanDisk8));
                Writer.Close();
                stream.Close();
            }
            catch
            {
                // Any failure while writing shows the m_msg3 message and clears the wait cursor.
                // The hidden attribute is still applied if a file exists.
                System.Windows.MessageBox.Show((string)FindResource("m_msg3"), "PELRAVEL Command Center");
                Mouse.OverrideCursor = null;
            }
            if (File.Exists(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto"))
                File.SetAttributes(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\SaveStorageValue.sto", FileAttributes.Hidden);
        }

        /// <summary>
        /// Background loop that never exits. Every 3000 ms it reads the temperature of each
        /// assigned disk (index 0 or more) and drives the matching fan, with SysfanDisk1 to 8
        /// mapped to fan ids 61 to 68.
        /// </summary>
        private void bw_Storage_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (CheckStorage.SysfanDisk1 >= 0)
                    SetStorageFan(61, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk1));
                if (CheckStorage.SysfanDisk2 >= 0)
                    SetStorageFan(62, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk2));
                if (CheckStorage.SysfanDisk3 >= 0)
                    SetStorageFan(63, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk3));
                if (CheckStorage.SysfanDisk4 >= 0)
                    SetStorageFan(64, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk4));
                if (CheckStorage.SysfanDisk5 >= 0)
                    SetStorageFan(65, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk5));
                if (CheckStorage.SysfanDisk6 >= 0)
                    SetStorageFan(66, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk6));
                if (CheckStorage.SysfanDisk7 >= 0)
                    SetStorageFan(67, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk7));
                if (CheckStorage.SysfanDisk8 >= 0)
                    SetStorageFan(68, CheckStorage.GetDiskTemperature(CheckStorage.SysfanDisk8));
                // Joining the current thread can never complete early, so this call simply blocks
                // for the full 3000 ms timeout.
                Thread.CurrentThread.Join(3000);
            }
        }

        /// <summary>
        /// Maps a temperature to the third argument of setFanControl in steps of 5: below 55 gives
        /// 50, 55 to 59 gives 60, 60 to 64 gives 70, 65 to 69 gives 80, and 70 or more gives 100.
        /// For example, 62 falls in the 60 to 64 band and sends 70.
        /// </summary>
        private void SetStorageFan(int fan, int temp)
        {
            if (temp >= 55 && temp < 60)
                mb.setFanControl(fan, 0, 60);
            else if (temp >= 60 && temp < 65)
                mb.setFanControl(fan, 0, 70);
            else if (temp >= 65 && temp < 70)
                mb.setFanControl(fan, 0, 80);
            else if (temp >= 70)
                mb.setFanControl(fan, 0, 100);
            else
                mb.setFanControl(fan, 0, 50);
        }

        /// <summary>
        /// Both refresh methods do nothing when their window object has not been created.
        /// </summary>
        public void SetAd_FanToStorage()
        {
            if (Ad_Fan != null)
                Ad_Fan.UpdateStorageLock();
        }
        public void SetAd_SensorToStorage()
        {
            if (ad_sensor != null)
                ad_sensor.UpdateSorage();
        }

        /// <summary>
        /// Build the window frame and hook its events
        /// </summary>
        public void InitializeComponent()
        {
            SizeChanged += new SizeChangedEventHandler(Window_SizeChanged);
            StateChanged += new EventHandler(TransparentWindow_StateChanged);
            Loaded += new RoutedEventHandler(AP_Update);

            BG_grid = new System.Windows.Controls.Grid();
            BG = new System.Windows.Controls.Canvas();
            Image_Top = new System.Windows.Controls.Image();
            Rect_Center = new System.Windows.Shapes.Rectangle();
            Image_Middle = new System.Windows.Controls.Image();
            Image_BottomU = new System.Windows.Controls.Image();

            thumbTopMove = new System.Windows.Controls.Primitives.Thumb();
            thumbTopMove.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(thumb_PreviewMouseLeftButtonDown);

            thumbBottomMove = new System.Windows.Controls.Primitives.Thumb();
            thumbBottomMove.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(thumb_PreviewMouseLeftButtonDown);

            Image_Hidden = new System.Windows.Controls.Image();

            BG.Children.Add(Image_Top);
            BG.Children.Add(Rect_Center);
            BG.Children.Add(Image_Middle);
            BG.Children.Add(Image_BottomU);
            BG.Children.Add(thumbTopMove);
            BG.Children.Add(thumbBottomMove);
            BG.Children.Add(Image_Hidden);

            BG_grid.Children.Add(BG);
            Content = BG_grid;
        }

        /// <summary>
        /// Toggle OC Genie / Game Boost and ask for a restart
        /// </summary>
        private void ToggleGameBoost()
        {
            // Runs only when mb.SystemInfor(77, 0) is non-blank. bPressStatus[5] holds the on/off
            // state, and the two branches differ by stage: Stage_1 writes setCMOSFunc item 5,
            // while other stages also clear bPressStatus[6] and write item 6.
            if (!string.IsNullOrWhiteSpace(mb.SystemInfor(77, 0)))
            {
                Class_INI m_ini = null;
                m_ini = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\PELRAVELComm.cfg");

                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                if (MOTHERBOARD_VARIABLE.Gameboost_Stage == GameBoost_Stage.Stage_1)
                {
                    bPressStatus[5] = !bPressStatus[5];
                    gameboost_1st.OC_Status = bPressStatus[5];
                    bool bvalue = bPressStatus[5];
                    mb.setCMOSFunc(5, bvalue ? (byte)1 : (byte)0, false);

                    Mouse.OverrideCursor = null;

                    // The fixed name in the m_msg20 text is replaced with GameBoost_Name before
                    // the dialog is shown.
                    string sMsg = ((string)FindResource("m_msg20")).Replace("OC Genie", MOTHERBOARD_VARIABLE.GameBoost_Name);
                    ShowWindow("MessageBoxDlg", sMsg, 0);
                    // A return value of 1 calls DoExitWin(2). Any other answer saves the new
                    // on/off state to the OCGenie Status key of the cfg file instead.
                    if (messageboxdlg.ReturnValue() == 1)//OK
                    {
                        DoExitWin(2);
                    }
                    else
                    {
                        m_ini.IniWriteValue("OCGenie", "Status", bvalue ? "on" : "off");
                    }
                }
                else
                {
                    bPressStatus[5] = !bPressStatus[5];
                    bPressStatus[6] = false;
                    bool bvalue = bPressStatus[5];

                    // The switch dot goes to position 1 when turning on and 0 when turning off,
                    // and the hardware status indicator is cleared.
                    gameboost_8st.Set_SWDotPosition(bvalue ? 1 : 0);
                    gameboost_8st.Set_HWStatus(false);

                    mb.setCMOSFunc(6, bvalue ? (byte)1 : (byte)0, false);

                    Mouse.OverrideCursor = null;

                    string sMsg = ((string)FindResource("m_msg20")).Replace("OC Genie", MOTHERBOARD_VARIABLE.GameBoost_Name);
                    ShowWindow("MessageBoxDlg", sMsg, 0);
                    if (messageboxdlg.ReturnValue() == 1)//OK
                    {
                        DoExitWin(2);
                    }
                    else
                    {
                        m_ini.IniWriteValue("OCGenie", "Status", bvalue ? "on" : "off");
                    }
                }

            }
        }
        /// <summary>
        /// Baseclk scroll textedit get focus change
        /// </summary>
        private object ScrollNumberBaseclk_FocusChanged()
        {
            // While the text box has focus, the view jumps to the CPU1 page. Indexing
            // l_CurrentPage with the position of CPU1 yields CPU1 itself.
            if (scrollnumber_Baseclk.GetFocusTextEdit)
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

                // Each page takes half the canvas width. If CPU1 is at index 2 and the canvas is
                // 800 wide, the panel moves to -800.
                Canvas.SetLeft(wrapPanel_MainPages, -l_CurrentPage.IndexOf(TagPage.CPU1) * (canvas_MainPage.ActualWidth / 2));
            }

            // Apply is enabled only while the control reports that its value can be applied. The
            // method always returns null.
            bChangeRatioBlck = scrollnumber_Baseclk.EnableApplyBtn;

            apply_combine.SetApply_Disable(!bChangeRatioBlck);
            return null;
        }

        /// <summary>
        /// Ratio scroll textedit get focus change
        /// </summary>
        private object ScrollNumberRatio_FocusChanged()
        {
            // Same flow as the base-clock handler, driven by the ratio scroll control.
            if (scrollnumber_Ratio.GetFocusTextEdit)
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

            bChangeRatioBlck = scrollnumber_Ratio.EnableApplyBtn;

            apply_combine.SetApply_Disable(!bChangeRatioBlck);

            return null;
        }
        /// <summary>
        /// SmartFanControl double click
        /// </summary>
        private void SmartFanControl_DoubleClick()
        {
            // Double-clicking resets the four curve points to temperatures 35, 50, 65 and 80, each
            // with its stored speed value.
            sSmartFanControl.SetPositionForMinValue(35, FanMinSpeedValue, "CPU", false, false);
            sSmartFanControl.SetPositionForMin_2Value(50, FansMinSpeedValue, "CPU", false, false);
            sSmartFanControl.SetPositionForMax_2Value(65, FansMaxSpeedValue, "CPU", false, false);
            sSmartFanControl.SetPositionForMaxValue(80, FanMaxSpeedValue, "CPU", false, false);

            // Marks the fan settings as changed and turns off manual mode for fan 1. The visible
            // mode and button change only when CPU fan 1 is the selected fan.
            bPressStatus[4] = true;
            bPressStatus[8] = false;

            if (SelectCPUFan == 1)
            {
                SwitchSmatFanManualMode(bPressStatus[8]);
                SetUIBtnStatus((int)UIList.SW_Fan_4W1, 1);
            }
        }

        /// <summary>
        /// SmartFan2Control double click
        /// </summary>
        private void SmartFanControl2_DoubleClick()
        {
            // Same reset as SmartFanControl_DoubleClick, applied to the second fan curve and its
            // own speed values.
            sSmartFanControl2.SetPositionForMinValue(35, FanMinSpeedValue2, "CPU", false, false);
            sSmartFanControl2.SetPositionForMin_2Value(50, FansMinSpeedValue2, "CPU", false, false);
            sSmartFanControl2.SetPositionForMax_2Value(65, FansMaxSpeedValue2, "CPU", false, false);
            sSmartFanControl2.SetPositionForMaxValue(80, FanMaxSpeedValue2, "CPU", false, false);

            // Marks the fan settings as changed and turns off manual mode for fan 2. The visible
            // mode and button change only when CPU fan 2 is the selected fan.
            bPressStatus[4] = true;
            bPressStatus[9] = false;

            if (SelectCPUFan == 2)
            {
                SwitchSmatFanManualMode(bPressStatus[9]);
                SetUIBtnStatus((int)UIList.SW_Fan_4W1, 1);
            }
        }

        /// <summary>
        /// mouse down on SmartFanContol
        /// </summary>
        private object SmartFanControl_MouseDown()
        {
            // Marks the first curve as being dragged. SmartFanMove is set only when
            // bPressStatus[8] is false.
            bSmartFan1Move = true;

            if (!bPressStatus[8])
                SmartFanMove = true;

            // Empties cpufan_data by removing from the end, so no remaining items have to shift
            // down after each removal.
            for (int i = cpufan_data.Count - 1; i >= 0; i--)
                cpufan_data.RemoveAt(i);

            return null;
        }

        /// <summary>
        /// mouse down on SmartFan2Control
        /// </summary>
        private object SmartFanControl2_MouseDown()
        {
            // Second-curve version of SmartFanControl_MouseDown, using bPressStatus[9],
            // SmartFanMove2 and cpufan2_data.
            bSmartFan2Move = true;

            if (!bPressStatus[9])
                SmartFanMove2 = true;

            for (int i = cpufan2_data.Count - 1; i >= 0; i--)
                cpufan2_data.RemoveAt(i);

            return null;
        }      
    }
}
