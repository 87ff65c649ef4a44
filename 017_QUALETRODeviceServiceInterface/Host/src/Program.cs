using System;
using ServiceStack;
using QUALETRO.Device.ServiceInterface;
using QUALETRO.WebServiceModel;
using Utilities.Device;
using log4net;

// The log4net section of QUALETRO.Device.WebServiceHost.exe.config (App.config).
[assembly: log4net.Config.XmlConfigurator]

namespace QUALETRO.Device.WebServiceHost
{
    class Program
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Program));
        private static WatchdogProcessInit initProcess = new WatchdogProcessInit();

        /// <summary>
        /// The port of the device API, on loopback: $QUALETRO_DEVICE_API_PORT, else 80 (the port clients try on a unit).
        /// </summary>
        private static readonly string ListenUrl =
            "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("QUALETRO_DEVICE_API_PORT") ?? "80") + "/";

        public static bool OnIsAlive()
        {
            if (initProcess.InitCompleted)
            {
                using (var client = new JsonServiceClient(ListenUrl))
                {
                    try
                    {
                        client.Get(new ContextRequest());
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
            initProcess.StartStep(TimeSpan.FromSeconds(2));
            using (var listener = new WatchdogListener(OnIsAlive))
            {
                DeviceContextHelper.Instance.Init();
                initProcess.StartStep(TimeSpan.FromSeconds(5));

                new AppHost().Init().Start(ListenUrl);
                initProcess.Complete();
                Log.Info("Device API listening on " + ListenUrl);

                listener.Run();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
                Console.WriteLine("Unhandled exception - process crash: " + ex.ToString());
            else
                Console.WriteLine("Unhandled exception, not an exception type: " + e.ToString());
            Environment.Exit(-1);
        }
    }
}
