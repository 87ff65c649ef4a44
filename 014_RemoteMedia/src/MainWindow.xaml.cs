/*
 * Runs as a hidden, single-instance background window that launches a media application whenever a
 * registry timestamp is within two seconds of the clock. The constructor resolves the Media Center
 * and Windows Media Player paths, starts a timer, hides the window and ends its own process if a
 * copy from the same executable path is already running. The first timer tick starts one
 * background thread that polls the registry every 250 ms until Window_Closing clears Running.
 */
using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Media;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Win32;
using System.ComponentModel;

namespace RemoteMedia
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        [DllImport("kernel32.dll")]
        public static extern int WinExec(string exeName, int operType);

        private DispatcherTimer DT_RemoteMedia = new DispatcherTimer();
        private ThreadStart ThreadStart_DetectRegistry;
        private Thread Thread_DetectRegistry;
        private String Directorypath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Chooses the Program Files variable below: on a 64-bit OS the player path is built from
        /// ProgramFiles(x86).
        /// </summary>
        private Boolean bOS = Environment.Is64BitOperatingSystem;
        private String MediaCenter = "";
        private String MediaPlayer = "";
        /// <summary>
        /// Set when a launch happens and cleared only once the timestamp is two seconds or more
        /// away, so one fresh stamp gives one launch.
        /// </summary>
        private Boolean Run_Media = false;
        /// <summary>
        /// Read by the polling thread on each pass and cleared by Window_Closing to end that loop.
        /// </summary>
        private Boolean Running = true;

        public MainWindow()
        {
            InitializeComponent();

            MediaCenter = (Environment.GetEnvironmentVariable("WinDir") + "\\ehome\\ehshell.exe");
            MediaPlayer = (!bOS ? Environment.GetEnvironmentVariable("ProgramFiles") : Environment.GetEnvironmentVariable("ProgramFiles(x86)")) + "\\Windows Media Player\\wmplayer.exe";

            // Later ticks keep firing but do nothing once the thread has left the Unstarted state.
            DT_RemoteMedia.Interval = new TimeSpan(0, 0, 0, 0, 250);
            DT_RemoteMedia.Tick += new EventHandler(Timer_RemoteMedia);
            DT_RemoteMedia.Start();

            this.Hide();
            this.ShowInTaskbar = false;

            // A second copy of the same executable kills itself here, leaving the first one
            // running.
            Process otherProcess = checkRunning();
            if (otherProcess != null)
            {
                Process CurrectProcess = Process.GetCurrentProcess();
                CurrectProcess.Kill();
            }
        }

        /// <summary>
        /// Matches by process name first, then by full module path, so a same-named program in
        /// another folder is not counted; returns the first other match, or null.
        /// </summary>
        public static Process checkRunning()
        {
            Process currentProcess = Process.GetCurrentProcess();
            string currentProcessPath = currentProcess.MainModule.FileName;

            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process process in processes)
            {
                if (process.MainModule.FileName == currentProcessPath)
                {
                    if (process.Id != currentProcess.Id)
                    {
                        return process;
                    }
                }
            }
            return null;
        }

        private void Timer_RemoteMedia(object sender, EventArgs e)
        {
            if (this.ThreadStart_DetectRegistry == null)
            {
                this.ThreadStart_DetectRegistry = new ThreadStart(this.DetectRegistry);
            }
            if (this.Thread_DetectRegistry == null)
            {
                this.Thread_DetectRegistry = new Thread(this.ThreadStart_DetectRegistry);
            }
            // Only an Unstarted thread is started, so the polling thread runs once and is not
            // recreated after it exits.
            if ((this.ThreadStart_DetectRegistry != null) && (this.Thread_DetectRegistry != null) && (this.Thread_DetectRegistry.ThreadState == System.Threading.ThreadState.Unstarted))
            {
                this.Thread_DetectRegistry.Start();
            }
        }

        private void DetectRegistry()
        {
            while (this.Running)
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PELRAVEL\\CommandCenter");
                if ((rk != null) && (rk.GetValue("DateTime") != null))
                {
                    try
                    {
                        DateTime DT_Now = DateTime.Now;
                        // Duration makes the gap absolute: a stamp 1.5 s in the past or 1.5 s
                        // ahead both give 1.5 and count as fresh, while 3 s either way resets
                        // Run_Media.
                        TimeSpan DT_Diff = Convert.ToDateTime(rk.GetValue("DateTime")).Subtract(DT_Now).Duration();

                        if ((DT_Diff.TotalSeconds < 2) && (this.Run_Media == false))
                        {
                            this.Run_Media = true;
                            this.StartMedia();
                        }
                        else if (DT_Diff.TotalSeconds >= 2)
                        {
                            // The stamp has gone stale, so the next fresh one launches again.
                            this.Run_Media = false;
                        }
                    }
                    catch (System.FormatException)
                    {
                    }
                    catch (System.InvalidCastException)
                    {
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                    }
                }
                if (rk != null)
                {
                    rk.Close();
                }

                // Joining the current thread with a timeout simply waits 250 ms between polls.
                Thread.CurrentThread.Join(250);
            }
        }

        /// <summary>
        /// Prefers Media Center; if neither file exists nothing starts, yet the method still
        /// returns true.
        /// </summary>
        private Boolean StartMedia()
        {
            try
            {
                if (File.Exists(this.MediaCenter))
                {
                    WinExec("\"" + MediaCenter + "\"", 3);
                }
                else if (File.Exists(this.MediaPlayer))
                {
                    WinExec("\"" + MediaPlayer + "\"", 3);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Lets the polling thread leave its loop after its current pass.
            this.Running = false;
        }


    }
}
