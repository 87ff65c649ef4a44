/*
 * Runs the command web service as a self-hosted process under a watchdog. Main reports
 * initialization steps, starts the host on the loopback address, marks initialization complete,
 * then blocks in the watchdog listener. The listener asks OnIsAlive for liveness, which only pings
 * the service once initialization has finished.
 */
using QUALETRO.Device.Command.ServiceInterface;
using ServiceStack;
using QUALETRO.WebServiceModel;
using System;
using System.Threading;
using Utilities.Device;
using NLog;

using System.Timers;

namespace QUALETRO.Device.Command.WebServiceHost

{
    class Program
    {
        private static readonly LoggerExt Log = new LoggerExt(NLog.LogManager.GetCurrentClassLogger());
        private static WatchdogProcessInit initProcess = new WatchdogProcessInit();
        
        public static bool OnIsAlive()
        {
            // Before initialization completes, liveness comes from the init tracker; afterwards it
            // needs a real round trip to the hosted service, so any failed GET reports not alive.
            if (initProcess.InitCompleted)
            {
                using (var client = new JsonServiceClient("http://127.0.0.1:8081/"))
                {
                    var request = new AliveRequest { };
                    try
                    {
                        client.Get(request);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
            else
                return initProcess.IsAlive;
        }

        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            initProcess.StartStep(new TimeSpan(0, 0, 2));
            var listener = new WatchdogListener(OnIsAlive);

            // Periodic memory cleanup
            using (var timer = new System.Timers.Timer(60 * 60 * 1000))
            {
                // Forces a full garbage collection once an hour (60 × 60 × 1000 ms).
                timer.Elapsed += (sender, e) => {
                    GC.Collect();
                };

                timer.Start();

                initProcess.StartStep(new TimeSpan(0, 0, 5));
                // This address must match the one OnIsAlive queries, or every liveness check after
                // initialization fails.
                new AppHost().Init().Start("http://127.0.0.1:8081/");
                initProcess.Complete();

                // Blocks here; the timer stops only after the listener returns.
                listener.Run(System.Threading.CancellationToken.None, null);
                timer.Stop();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
                Log.Fatal("Unhandled exception - process crash", ex);
            else
                Log.Fatal("Unhandled exception, not an exception type: " + e.ToString());

            // Ends the process with exit code -1 once the crash is logged.
            Environment.Exit(-1);
        }
    }
}
