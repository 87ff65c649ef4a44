using System.Runtime.CompilerServices;
using Utilities.Device;
using TcpMonitorProtocol;

namespace TcpServer
{
    /// <summary>
    /// Runs the discovery server in the background and blocks on the watchdog until shutdown.
    /// </summary>
    class Program
    {
        #region Members
        // Log4net
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(Program)));

        // Initialisation method
        private static WatchdogProcessInit initProcess = new WatchdogProcessInit();
        #endregion

        #region Methods

        #region Entry Point

        /// <summary>
        /// WatchdogProcess Method that indicates if the process/task is IsAlive
        /// </summary>
        public static bool OnIsAlive()
        {
            // This application will stop running, so we don't need to maintain an IsAlive flag
            if (initProcess.InitCompleted)
            {
                // After start-up, health reports always say alive; only start-up progress is
                // tracked.
                return true;
            }

            return initProcess.IsAlive;
        }
        #endregion

        /// <summary>
        /// Toplevel method to implement a blocking TCP server
        /// </summary>
        /// <param name="args"></param>
        public static void Main(string[] args)
        {
            // Registered first so any fault during start-up is logged before the process exits.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Each StartStep gives the watchdog a time limit for the next start-up phase.
            initProcess.StartStep(TimeSpan.FromSeconds(1));

            // Forces a full collection every hour (3600 × 1000 ms).
            using (System.Timers.Timer timer = new System.Timers.Timer(3600 * 1000))
            {
                timer.Elapsed += delegate
                {
                    GC.Collect();
                };
                timer.Start();

                initProcess.StartStep(TimeSpan.FromSeconds(2));

                using (AsynchronousServer threadedListener = new AsynchronousServer(TcpMonitorDefinitions.PortNumber))
                {
                    // Run the listener async, this thread blocks
                    // while it is waiting for a new connection
                    // start the serverstate in a new thread
                    // StartListening only returns when the listener failed (it logs why) or was closed.
                    bool closing = false;
                    Task.Run(() => threadedListener.StartListening()).ContinueWith(t =>
                    {
                        if (!closing)
                        {
                            Log.Fatal("Listener failed - process exits", t.Exception);
                            System.Environment.Exit(-1);
                        }
                    });

                    initProcess.StartStep(TimeSpan.FromSeconds(2));

                    // Create the Watchdog Listener
                    // (this returns when the application is shutting down)
                    WatchdogListener watchdog = new WatchdogListener(OnIsAlive);

                    // From here on, OnIsAlive always reports true.
                    initProcess.Complete();

                    // Blocks until shutdown, and that keeps the server and timer alive.
                    watchdog.Run();

                    // Close before Dispose so the pending accept ends while the process still
                    // runs.
                    closing = true;
                    threadedListener.Close();
                }

                timer.Stop();
            }
        }

        /// <summary>
        /// Function call when an application domain reports an UnhandledException.
        /// Just displays some Info on the exception and exits.
        /// </summary>
        /// <param name="sender">the object that delivers this event</param>
        /// <param name="e">UnhandledExceptionEventArgs which contains info about the exception</param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception dex = e.ExceptionObject as Exception;

            if (dex != null)
            {
                Log.Fatal("Unhandled exception - process crash", dex);
            }
            else
            {
                // The event args are logged, since the thrown object is not an Exception.
                Log.Fatal("Unhandled exception, not an exception type: " + e.ToString());
            }
            // Exits with a non-zero code so the crash can be seen by whatever starts the process.
            System.Environment.Exit(-1);
        }

        #endregion
    }

    #region Types
    /// <summary>
    /// The different messages the serverstate expects to be receiving from clients
    /// </summary>
    internal enum ExpectedClientMessage
    {
        /// <summary>
        /// Default value; a connection left in this state is closed by the server.
        /// </summary>
        Undefined,
        DeviceInfo,
        Ack
    };
    #endregion
}
