using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;
using System.Runtime.InteropServices;
using CommandCenter.Advanced;
using CommandCenter.Class;
using System.ServiceProcess;

namespace CommandCenter
{
    /// <summary>
    /// AutoFan.xaml 的互動邏輯
    /// </summary>
    public partial class AutoFan : System.Windows.Window
    {
        /// <summary>
        /// Standard Win32 wait results and the infinite timeout for WaitForSingleObject, kept next
        /// to that import.
        /// </summary>
        private const uint INFINITE = 0xFFFFFFFF;
        private const uint WAIT_ABANDONED = 0x00000080;
        private const uint WAIT_OBJECT_0 = 0x00000000;
        private const uint WAIT_TIMEOUT = 0x00000102;

        /// <summary>
        /// Win32 show-window codes; SW_SHOW is the one passed as nShow when the loading page is
        /// launched.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_NORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_MAXIMIZE = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_SHOW = 5;
        private const int SW_MINIMIZE = 6;
        private const int SW_SHOWMINNOACTIVE = 7;
        private const int SW_SHOWNA = 8;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        private const int SW_FORCEMINIMIZE = 11;
        private const int SW_MAX = 11;

        /// <summary>
        /// The polling thread is created in the constructor but started only when the constructor's
        /// show argument is true.
        /// </summary>
        private ThreadStart ThreadStart_Timer;
        private Thread Thread_Timer;

        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx", CharSet = CharSet.Auto)]
        private static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject", SetLastError = true)]
        private static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("kernel32.dll", EntryPoint = "WinExec")]
        public static extern int WinExec(string exeName, int operType);

        private MainWindow App_Content = null;
        private Ad_Fan Fan_Content = null;
        private System.Windows.Threading.DispatcherTimer DT_AutoFan = new System.Windows.Threading.DispatcherTimer();
        private System.Windows.Threading.DispatcherTimer DT_Gif = new System.Windows.Threading.DispatcherTimer();
        private CommandCenter.Class.Class_INI read_INI = null;
        private CommandCenter.MB.Mainboard sMB = null;
        /// <summary>
        /// Holds the last FindWindow result, which is only compared with IntPtr.Zero to decide
        /// whether to run taskkill.
        /// </summary>
        private IntPtr ParenthWnd = new IntPtr(0);
        private System.Windows.Controls.Image img_gif = null;
        private System.Windows.Controls.Label label_title = null;
        private int count = 1;
        /// <summary>
        /// Loop flag shared by the worker thread in Timer and the UI thread; the completion paths
        /// and the Closing handler clear it to stop polling.
        /// </summary>
        private bool bTimer = true;

        /// <summary>
        /// App_Content and Fan_Content are optional windows that are reactivated when the auto fan
        /// run ends; null skips them. With show false, neither the polling thread nor the loading
        /// page is started.
        /// </summary>
        public AutoFan(CommandCenter.MB.Mainboard _MB, bool show = false, MainWindow App_Content = null, Ad_Fan Fan_Content = null)
        {
            this.App_Content = App_Content;
            this.Fan_Content = Fan_Content;
            sMB = _MB;

            InitializeComponent();
            // The window starts minimized and off the taskbar, so it does its work without
            // appearing.
            this.WindowState = System.Windows.WindowState.Minimized;
            this.ShowInTaskbar = false;

            // Hooked before the thread starts, so any close stops the polling loop and kills the
            // loading page if its window exists.
            this.Closing += new System.ComponentModel.CancelEventHandler(AutoFan_Closing);

            // This INI file holds the CPU and SYS auto fan flags that the methods below read and
            // write.
            this.read_INI = new CommandCenter.Class.Class_INI("C:\\PELRAVEL\\Command Center\\PELRAVELSuperIO.cfg");

            ThreadStart_Timer = new ThreadStart(Timer);
            Thread_Timer = new Thread(ThreadStart_Timer);
            if (show)
            {
                Thread_Timer.Start();

                SHELLEXECUTEINFO ShellInfo = new SHELLEXECUTEINFO();
                // cbSize must equal the marshaled struct size so the shell reads the layout
                // correctly.
                ShellInfo.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(
                                                     typeof(SHELLEXECUTEINFO));
                ShellInfo.lpVerb = null;
                ShellInfo.lpFile = "CC_LoadingPage.exe";
                // Gaming_Series gives " /S /Gaming", Gaming_MPower gives " /S /MPower", and any
                // other board gives "/S".
                ShellInfo.lpParameters = (MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_Series ? " /S /Gaming" : MOTHERBOARD_VARIABLE.mb_type == SPECIAL_MB_TYPE.Gaming_MPower ? " /S /MPower" : "/S");
                // NOCLOSEPROCESS asks the shell to return the started process handle in hProcess.
                ShellInfo.fMask = (uint)ShowCommands.SEE_MASK_NOCLOSEPROCESS;
                ShellInfo.nShow = SW_SHOW;

                ShellExecuteEx(ref ShellInfo);
            }
        }

        /// <summary>
        /// Runs on the worker thread and polls sMB.setAutoFanEnd every 1.5 s. When it returns true,
        /// the method waits 5 s more, clears bTimer, kills the loading page if its window is found,
        /// and hands activation and Close to the UI thread.
        /// </summary>
        private void Timer()
        {
            while (bTimer)
            {
                // Joining the current thread can never complete, so this always times out and acts
                // as a 1500 ms sleep.
                Thread.CurrentThread.Join(1500);
                if (sMB.setAutoFanEnd())
                {
                    Thread.CurrentThread.Join(5000);
                    bTimer = false;

                    // A null class name makes FindWindow match on the window title alone.
                    ParenthWnd = FindWindow(null, "Start Command Center");
                    if (ParenthWnd != IntPtr.Zero)
                        WinExec("taskkill /F /IM CC_LoadingPage.exe", 0);

                    // Window members may only be touched on the UI thread, hence BeginInvoke. The
                    // other windows are activated before Close, so focus goes back to them. Close
                    // then raises AutoFan_Closing, which clears bTimer again and repeats the
                    // loading-page check.
                    this.Dispatcher.BeginInvoke(new System.Action(() =>
                    {
                        if (App_Content != null)
                            App_Content.Activate();
                        if (Fan_Content != null)
                            Fan_Content.Activate();
                        this.Close();
                    }));

                }
            }
        }

        /// <summary>
        /// DispatcherTimer tick handler running on the UI thread. It uses the same end test, stops
        /// DT_AutoFan so the tick does not repeat, and kills AutoFan.exe if a window titled
        /// "AutoFan" exists.
        /// </summary>
        private void Timer_AutoFan(object sender, EventArgs e)
        {
            if (sMB.setAutoFanEnd())
            {

                Thread.CurrentThread.Join(5000);
                bTimer = false;
                DT_AutoFan.Stop();
                ParenthWnd = FindWindow(null, "AutoFan");
                if (ParenthWnd != IntPtr.Zero)
                    WinExec("taskkill /F /IM AutoFan.exe", 0);
                this.Close();
            }
        }

        /// <summary>
        /// Sets both flags to "on" under section hw_getnAutoValue; the End methods write an empty
        /// string, so the Start checks then return false.
        /// </summary>
        public void AutoFanStart()
        {
            this.read_INI.IniWriteValue("hw_getnAutoValue", "CPU", "on");
            this.read_INI.IniWriteValue("hw_getnAutoValue", "SYS", "on");
        }

        public bool CPUAutoFanStart()
        {
            string str = this.read_INI.IniReadValue("hw_getnAutoValue", "CPU");

            // The == comparison is exact and case-sensitive, so a missing key, an empty value or
            // "ON" all give false.
            if (str == "on")
                return true;
            return false;
        }

        public bool SYSAutoFanStart()
        {
            string str = this.read_INI.IniReadValue("hw_getnAutoValue", "SYS");

            if (str == "on")
                return true;
            return false;
        }

        public void CPUAutoFanEnd()
        {
            this.read_INI.IniWriteValue("hw_getnAutoValue", "CPU", "");
        }

        public void SYSAutoFanEnd()
        {
            this.read_INI.IniWriteValue("hw_getnAutoValue", "SYS", "");
        }

        private void main_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove is valid only while the left button is down, which holds inside this
            // handler.
            base.OnMouseLeftButtonDown(e);
            base.DragMove();
        }

        void AutoFan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The worker checks bTimer only at the top of its loop, so it first finishes its
            // current 1.5 s wait and setAutoFanEnd call.
            bTimer = false;

            ParenthWnd = FindWindow(null, "Start Command Center");
            if (ParenthWnd != IntPtr.Zero)
                WinExec("taskkill /F /IM CC_LoadingPage.exe", 0);
        }

        /// <summary>
        /// Passed by ref to ShellExecuteEx, so the field order must match the Win32 layout. LPTStr
        /// strings follow the import's CharSet.Auto.
        /// </summary>
        public struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        /// <summary>
        /// Win32 SEE_MASK bit flags for SHELLEXECUTEINFO.fMask; they can be combined with bitwise
        /// OR.
        /// </summary>
        public enum ShowCommands : uint
        {
            SEE_MASK_CLASSNAME = 0x00000001,
            SEE_MASK_CLASSKEY = 0x00000003,
            SEE_MASK_IDLIST = 0x00000004,
            SEE_MASK_INVOKEIDLIST = 0x0000000C,
            SEE_MASK_ICON = 0x00000010,
            SEE_MASK_HOTKEY = 0x00000020,
            SEE_MASK_NOCLOSEPROCESS = 0x00000040,
            SEE_MASK_CONNECTNETDRV = 0x00000080,
            SEE_MASK_FLAG_DDEWAIT = 0x00000100,
            SEE_MASK_DOENVSUBST = 0x00000200,
            SEE_MASK_FLAG_NO_UI = 0x00000400,
            SEE_MASK_UNICODE = 0x00004000,
            SEE_MASK_NO_CONSOLE = 0x00008000,
            SEE_MASK_ASYNCOK = 0x00100000,
            SEE_MASK_HMONITOR = 0x00200000,
            SEE_MASK_NOZONECHECKS = 0x00800000,
            SEE_MASK_NOQUERYCLASSSTORE = 0x01000000,
            SEE_MASK_WAITFORINPUTIDLE = 0x02000000,
            SEE_MASK_FLAG_LOG_USAGE = 0x04000000
        }
    }
}
