// Left out of the build: its other members are built from src/Built/MainWindow.9.xaml.cs; the members left here stand in MainWindow.5.cs.
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Diagnostics;
using System.Runtime;

using System.IO;
using System.Management;
using System.Windows.Threading;
using System.Windows.Interop;
using System.Windows.Documents;
using CommandCenter.Class;
using CommandCenter.Setting;
using CommandCenter.Toolkit;
using CommandCenter.MB;
using CommandCenter.Advanced;

using System.ComponentModel;
using System.Windows.Shell;
using Message=System.Windows.Forms.Message;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Windows.Resources;
using Scm = System.Management;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;

using System.Drawing;
using System.Runtime.CompilerServices;

namespace CommandCenter
{
    public partial class MainWindow : System.Windows.Window
    {

        public void pop_CPU()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            ShowWindow("Info_CPU", "", 0);
            Mouse.OverrideCursor = null;
        }

        public void pop_Memory()
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            messageboxdlg = new MessageBoxDlg("Please wait...", MOTHERBOARD_VARIABLE.Image_Path, MOTHERBOARD_VARIABLE.image_extension, 3);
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

        // ===== Information_Click - Export Function End =====
        
        private void DelayLoading(object sender, EventArgs e)
        {
            Class_LogMessage.WriteLog("Delay-start", false);
            BuildPage_DRAMFreq();
            Class_LogMessage.WriteLog("DRAMFreq-end", false);
            // Pumps pending window messages between the slow build steps so the UI keeps
            // responding. The log line after each step records how far startup has reached.
            System.Windows.Forms.Application.DoEvents();
            BuildPage_GPU();
            Class_LogMessage.WriteLog("GPU-end", false);
            System.Windows.Forms.Application.DoEvents();
            BuildPage_RAMDisk();
            Class_LogMessage.WriteLog("RAMDisk-end", false);
            System.Windows.Forms.Application.DoEvents();
            BuildPage_OCGenie();
            Class_LogMessage.WriteLog("OCGenie-end", false);
            System.Windows.Forms.Application.DoEvents();
            // The USB page is built only when bhase is true.
            if (bhase)
            {
                BuildPage_USB();
                Class_LogMessage.WriteLog("USB-end", false);
                System.Windows.Forms.Application.DoEvents();
            }
            mb.DelayLoading();
            Class_LogMessage.WriteLog("MBDelay-end", false);
            System.Windows.Forms.Application.DoEvents();

            // The tray menu offers only Exit. Double-clicking the tray icon restores the window.
            m_menu = new System.Windows.Forms.ContextMenuStrip();

            ToolStripMenuItem menuExit = new ToolStripMenuItem("Exit", null, new EventHandler(ClickExit_Menu));
            m_menu.Items.Add(menuExit);

            string BootPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            trayicon = new System.Windows.Forms.NotifyIcon();

            trayicon.Text = "PELRAVEL Command Center";
            
            // The icon is read from the resource embedded in the assembly, so no file next to the
            // executable is needed.
            Stream iconStream = System.Windows.Application.GetResourceStream(new System.Uri("pack://application:,,,/CommandCenter;component/CommandCenter.ico")).Stream;
            trayicon.Icon = new System.Drawing.Icon(iconStream);

            trayicon.ContextMenuStrip = m_menu;

            trayicon.Visible = true;
            trayicon.DoubleClick += new System.EventHandler(ClickRestore_Menu);

            CommandCenter.Class.Class_MSICPUService PELRAVELService = null;
            PELRAVELService = new CommandCenter.Class.Class_MSICPUService();
            string cpuStatus = "";
            string cpuName = "";
            string cpuBrandId = "";
            // The CPU name is filled in through ref parameters. Trim removes padding before the
            // name is shown in the top label.
            PELRAVELService.getCPUInfo_Name(ref cpuStatus, ref cpuName, ref cpuBrandId);
            Top_CPU_Label.Content = "CPU: " + cpuName.Trim();

            // The shared-memory worker starts only after the tray icon and the CPU label exist.
            bw_SharedMemory.RunWorkerAsync();
            WifiList wifi = new WifiList();
            
            // Set_Warning is created here ahead of time, so pop_Warning can show it without
            // building it first.
            Set_Warning = new CommandCenter.Setting.Set_Warning(mb);
            ReadWarningValue();
            System.Windows.Forms.Application.DoEvents();
            autofandlg = new AutoFan(mb, false, this, null);

            // OnGarbageCollection runs on its own thread so this UI handler does not wait for it.
            Thread m_Thread = new Thread(new ThreadStart(OnGarbageCollection));
            m_Thread.Start();

            Class_LogMessage.WriteLog("Delay-end", false);
            DT_DelayLoading.Stop();
        }

        /// <summary>
        /// Copies up to the first ten ratios into CurrentSetting. Each index is written only when
        /// the list has that many entries, so a shorter list leaves the higher slots unchanged, and
        /// entries past index 9 are ignored. For example, a list of 4 sets slots 0 to 3 only.
        /// </summary>
        private void SetTurboRatio_to_CurrentSetting(List<int> TurboRatio)
        {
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
        }
        /// <summary>
        /// Float version of the same copy, with the same limit of ten slots and the same handling
        /// of short lists.
        /// </summary>
        private void SetTurboRatio_to_CurrentSetting(List<float> TurboRatio)
        {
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
        }

        /// <summary>
        /// Each pipe message goes to SleepFunction first and then to SaveMessage, always in that
        /// order.
        /// </summary>
        private void PipesMessageHandler(string message)
        {
            SleepFunction(message);
            SaveMessage(message);
        }
    }
}
