/*
 * Starts the device host process. It checks the native XMSL library version, hooks crash logging,
 * starts a watchdog listener and writes a PID file. It then initializes the device and publishes
 * it over an IPC remoting channel. Each start-up phase is announced to the shared initProcess with
 * a time span. OnIsAlive answers the watchdog from initProcess until InitCompleted is true, and
 * from the device after that. The remoting-ready file is written only after the channel and
 * service are registered, and Main then hands control to watchdog.Run while an hourly timer forces
 * garbage collection.
 */
using log4net;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using QUALETRO.Types;
using QUALETRO.Device.Remoting;
using System.Timers;
using Timer = System.Timers.Timer;
using QUALETRO.Device.Remoting.Utils;
using Utilities.Device;
using Nito.AsyncEx;

// The log4net section of QUALETRODevice.exe.config (App.config).
[assembly: log4net.Config.XmlConfigurator]

namespace QUALETRO.Device
{
    class Program
    {
        static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// Shared by Main, which advances its steps, and by OnIsAlive, which reads it from the
        /// watchdog callback.
        /// </summary>
        static WatchdogProcessInit initProcess = new WatchdogProcessInit();

        /// <summary>
        /// Set once in Main before the remoting channel is registered, so it is already in place
        /// when the channel opens to clients.
        /// </summary>
        public static RemoteDeviceServer RemoteDevice { private set; get; }

        static void Main(string[] args)
        {
            NativeMethods.Xmsl_Version libVersion = NativeMethods.Xmsl_GetVersion();
            // A mismatch is only logged, and start-up continues with whatever version is loaded.
            if (libVersion.m_uiMajor != 1 || libVersion.m_uiMinor != 74)
            {
                Log.Warn($"XMSL library version mismatch: v{libVersion.m_uiMajor}.{libVersion.m_uiMinor}, "
                    + "expected 1.74.");
            }
            // Hooked before any other start-up work, so a crash in any later step is logged and
            // ends the process with exit code -1.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            initProcess.StartStep(TimeSpan.FromSeconds(2));
            var watchdog = new WatchdogListener(OnIsAlive);

            initProcess.StartStep(TimeSpan.FromSeconds(2));
            InitHandShake.CreatePidFile();

            initProcess.StartStep(TimeSpan.FromSeconds(1));
            // The interval is 3,600,000 ms. GC.Collect fires on a thread-pool thread from Start
            // until Stop, which runs after watchdog.Run returns.
            using (Timer gcTimer = new Timer(TimeSpan.FromMinutes(60).TotalMilliseconds))
            {
                gcTimer.Elapsed += (sender, e) => { GC.Collect(); };
                gcTimer.Start();

                // AsyncContext.Run blocks Main until the async delegate finishes and rethrows its
                // exception here, so all remoting setup is done before the watchdog runs.
                AsyncContext.Run(async () =>
                {
                    try
                    {
                        initProcess.StartStep(TimeSpan.FromSeconds(30));
                        // A false result is only logged as fatal; the remoting server is still
                        // created and published below.
                        if (!(await Device.Instance.InitAsync().ConfigureAwait(false)))
                        {
                            Log.Fatal("Device.Instance.InitAsync failed");
                        }

                        initProcess.StartStep(TimeSpan.FromSeconds(1));
                        RemoteDevice = new RemoteDeviceServer();
                        RemoteDevice.Attach();

                        initProcess.StartStep(TimeSpan.FromSeconds(1));
                        // Full type filtering lets clients hand in their event handlers (RemotingFriendlyEvent.Register).
                        var serverFormatter = new BinaryServerFormatterSinkProvider() { TypeFilterLevel = TypeFilterLevel.Full };
                        var channelProperties = new Hashtable() { ["portName"] = RemoteDeviceServerFactory.ServerChannelName };
                        ChannelServices.RegisterChannel(new IpcChannel(channelProperties, new BinaryClientFormatterSinkProvider(), serverFormatter), false);
                        // Singleton mode makes one RemoteDeviceServerFactory instance serve every
                        // client call at RemoteObjectIdentifier.
                        RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteDeviceServerFactory), RemoteDeviceServerFactory.RemoteObjectIdentifier, WellKnownObjectMode.Singleton);

                        initProcess.StartStep(TimeSpan.FromSeconds(5));
                        QUALETRO.Device.Remoting.Utils.InitHandShake.CreateRemotingReadyFile();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("\n" + ex.ToString());

                        // Rethrown after printing, so AsyncContext.Run passes it to Main. There it
                        // goes unhandled and reaches CurrentDomain_UnhandledException.
                        throw;
                    }
                });

                initProcess.Complete();
                watchdog.Run();
                gcTimer.Stop();
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject can be any object, so a non-Exception value is logged through the
            // event args' text instead.
            var exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                Log.Fatal("Unhandled exception - process crash", exception);
            }
            else
            {
                Log.Fatal("Unhandled exception, not an exception type: " + e.ToString());
            }
            Environment.Exit(-1);
        }

        public static bool OnIsAlive()
        {
            // Until start-up completes, the watchdog is answered from initProcess, so the device
            // is not probed before it is initialized.
            if (initProcess.InitCompleted)
            {
                return Device.Instance.IsAlive();
            }
            else
            {
                return initProcess.IsAlive;
            }
        }
    }
}
