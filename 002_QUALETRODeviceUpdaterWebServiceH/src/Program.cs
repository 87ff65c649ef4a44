using System;
using System.Diagnostics;
using System.Threading;
using System.Timers;
using Funq;
using ServiceStack.Text;
using QUALETRO.Device.Updater.ServiceInterface;
using QUALETRO.Device.ServiceInterface;
using log4net;
using Utilities.Device;
using System.Net;

namespace QUALETRO.Device.Updater.WebServiceHost
{
    internal class Program
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Program));
        private static WatchdogProcessInit initProcess = new WatchdogProcessInit();

        /// <summary>
        /// Returns true only when a GET to the local alive endpoint gets a response; a refused
        /// connection, a non-success status or any other exception leaves the result false.
        /// </summary>
        public static bool OnIsAlive()
        {
            bool result = false;
            try
            {
                // A request is answered once (later calls return that first answer): each check sends a new one.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:8090//api/updater/alive");
                // A null proxy sends the loopback request directly instead of through any
                // configured proxy.
                request.Proxy = null;
                request.Accept = "application/json";
                request.ContentType = "application/json";
                request.Method = "GET";

                using (WebResponse response = request.GetResponse())
                {

                    // If the response status code is not a 200 (e.g. 404), or the
                    // response stream is empty, a .NET exception is thrown.
                    if (response != null)
                    {
                        response.Close();
                        result = true;
                    }
                }
            }
            catch (Exception) { }
            return result;
        }
        static void Main(string[] args)
        {
            Log.Debug("[Memory]|Elapsed (seconds)|Managed|Total");
            Log.Debug("[Memory]|Starting application...|0|0");

            //Register Unhandled Exception handler
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            initProcess.StartStep(TimeSpan.FromSeconds(2));
            var sw = Stopwatch.StartNew();
            // Fires every 60000 ms, so one memory sample per minute.
            using (System.Timers.Timer memoryMonitor = new System.Timers.Timer(60000))
            using (Process currentProccess = Process.GetCurrentProcess())
            using (WatchdogListener wd = new WatchdogListener(OnIsAlive))
            {
                memoryMonitor.Elapsed += (sender, e) =>
                {
                    // Refresh makes WorkingSet64 current; GetTotalMemory(true) then forces a
                    // collection, which the CompactOnce setting makes compact the large object
                    // heap.
                    currentProccess.Refresh();
                    GC.WaitForPendingFinalizers();
                    System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
                    long memoryTotal = GC.GetTotalMemory(true);

                    // Columns follow the header logged at startup: elapsed seconds, managed bytes,
                    // working set bytes.
                    Log.Debug($"[Memory]|{sw.Elapsed.TotalSeconds}|{memoryTotal}|{currentProccess.WorkingSet64}");
                };
                memoryMonitor.Start();

                DeviceContextHelper.Instance.Init();
                initProcess.StartStep(TimeSpan.FromSeconds(5));

                //Create Host

                Thread appHostLoadThread = new Thread(() =>
                {
                    // Runs off the main thread so Main can keep notifying the watchdog; as a
                    // background thread it does not keep the process alive.
                    new AppHost().Init().Start("http://127.0.0.1:8090/");
                });

                appHostLoadThread.IsBackground = true;
                appHostLoadThread.Start();

                int timeout = 60;
                // Ends when the host thread exits or after 60 passes; when timeout is 0 the test
                // fails, so initialization completes even if the thread is still running.
                while (appHostLoadThread.IsAlive && timeout-- > 0)
                {
                    Thread.Sleep(1000);
                    wd.NotifySd(0, "WATCHDOG=1");
                }
                initProcess.Complete();

                //Run watchdog
                wd.Run();

                memoryMonitor.Stop();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                Console.WriteLine("Unhandled exception - process crash: " + ex.ToString());
            }
            else
            {
                Console.WriteLine("Unhandled exception, not an exception type: " + e.ToString());
            }
            // Exit code -1 ends the process at once after the message is written.
            Environment.Exit(-1);
        }
    }
}
