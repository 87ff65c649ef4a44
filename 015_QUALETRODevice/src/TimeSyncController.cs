/*
 * Runs the external LTimeSync process, either as time master or as client of a remote address, and
 * turns the status lines it writes to a named pipe into NotifyTimeSync events. A single instance
 * holds the role, address, process, pipe reader and cancellation source. SetSettings restarts the
 * process only when the role or address changes. StartProcess launches the process and a listener
 * thread that keeps the pipe reader running. StopProcess cancels that thread, asks the process to
 * quit and kills it after a timeout. Every notification carries a TimeSyncEvent stamped with local
 * time.
 */
#region Preamble

#region Using Directives

using System;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using Utilities.Device;

#endregion

#endregion Preamble

namespace QUALETRO.Device
{
    public class TimeSyncController
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(Device)));

        //event is used to signal listeners when time has been synced
        public static event EventHandler<TimeSyncEvent> NotifyTimeSync;

        private delegate void Receive(string message);

        private static Thread listenThread;

        private Process timeSync;
        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static TimeSyncController instance = null;
        CancellationTokenSource tokenSource;

        private NamedPipeReader pipeReader;
        /// <summary>
        /// With these defaults, client role and no address, StartProcess returns at once until a
        /// master role or an address is set.
        /// </summary>
        bool isMaster = false;
        string remoteAddress = string.Empty;

        private TimeSyncController()
        {
        }

        public static TimeSyncController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TimeSyncController();
                }

                return instance;
            }
        }

        /// <summary>
        /// Sets the settings of LTimeSync, isMaster and remote ip address.
        /// Stop the process and restart it if ipaddress or isMaster change.
        /// </summary>
        /// <param name="isMaster"></param>
        /// <param name="ipAddress"></param>
        public void SetSettings(bool isMaster, string ipAddress)
        {
            Log.Info($"Settings to set : is master {isMaster}, ip {ipAddress}");
            // Example: a client of address A that is called with (false, A) changes nothing and
            // nothing restarts. A call with (true, A) stops the process, sends ResetCounter and
            // starts again as master.
            bool changeResult = false;
            if (isMaster != this.isMaster)
            {
                changeResult = true;
                this.isMaster = isMaster;
            }

            if (ipAddress != remoteAddress)
            {
                changeResult = true;
                remoteAddress = ipAddress;
            }

            if (changeResult)
            {
                StopProcess();
                // Listeners see ProcessStopped (if a process was running), then ResetCounter, then
                // ProcessRunning from the restart.
                NotifyTimeSync.Invoke(null, new TimeSyncEvent(isMaster, ipAddress, SyncEventNotificationType.ResetCounter));
                StartProcess();
            }
        }

        public void StartProcess()
        {
            try
            {
                // A client cannot start without an address; a master needs none.
                if (!isMaster && remoteAddress == string.Empty)
                    return;

                tokenSource = new CancellationTokenSource();
                timeSync = new Process();
                timeSync.StartInfo.UseShellExecute = false;
                timeSync.StartInfo.CreateNoWindow = true;
                timeSync.StartInfo.FileName = "/usr/local/bin/LTimeSync";

                // A client runs "-c" followed by the address, and a master runs "-s".
                if (!isMaster)
                {
                    timeSync.StartInfo.Arguments = "-c " + remoteAddress;
                }
                else
                {
                    timeSync.StartInfo.Arguments = "-s";
                }

                // Standard input is redirected so StopProcess can send "q" to ask the process to
                // exit.
                timeSync.StartInfo.RedirectStandardInput = true;
                bool processStarted = timeSync.Start();
                Log.Info($"Is process up ? {processStarted}");

                // An immediate exit returns before the pipe reader and listener thread are
                // created, so no status messages are read.
                if (timeSync.HasExited)
                {
                    Log.Info($"Process has already exited");
                    return;
                }

                if (processStarted)
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(isMaster, remoteAddress, SyncEventNotificationType.ProcessRunning));
                }

                // The reader and token source exist before the thread starts, because Listen
                // copies both when it begins.
                pipeReader = new NamedPipeReader("/rw/TimeSyncMessages");
                pipeReader.ReceiveCallback += TimeSync_OnReceive;

                listenThread = new Thread(Listen);
                listenThread.Start();
            }
            catch (Exception ex)
            {
                Log.Info("Process has failed to start " + ex.ToString());
            }           
        }

        /// <summary>
        /// Only lines starting with "TimeSync:" are handled, so splitting on ':' always yields a
        /// second field. That field is tested by substring in the order below, and the first match
        /// wins. For example, "TimeSync:SlaveConnected" raises SlaveConnected with the master role
        /// and an empty address. Events about the master carry the client role and the stored
        /// address. The ERROR/error check runs independently, so such a line can both raise an
        /// event and be logged as an error.
        /// </summary>
        private static void TimeSync_OnReceive(string message)
        {
            if (message.StartsWith("TimeSync:"))
            {
                string[] results = message.Split(':');

                if (results[1].Contains("SlaveLost"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(true, string.Empty, SyncEventNotificationType.SlaveLost));
                    Log.Error(message);

                }
                else if (results[1].Contains("SlaveConnected"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(true, string.Empty, SyncEventNotificationType.SlaveConnected));
                    Log.Info(message);

                }
                else if (results[1].Contains("ConnectedToMaster"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(false, Instance.remoteAddress, SyncEventNotificationType.ConnectedToMaster));
                    Log.Info(message);

                }
                else if (results[1].Contains("KeepAlive"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(false, Instance.remoteAddress, SyncEventNotificationType.KeepAlive));
                }
                else if (results[1].Contains("SyncOccured"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(false, Instance.remoteAddress, SyncEventNotificationType.SyncOccured));
                }
                else if (results[1].Contains("LostConnectionToMaster"))
                {
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(false, Instance.remoteAddress, SyncEventNotificationType.LostConnectionToMaster));
                }

                if (results[1].Contains("ERROR") || results[1].Contains("error"))
                {
                    Log.Error(message);
                }
            }
        }

        /// <summary>
        /// Does nothing when no process is held. Otherwise the order is: cancel the listener, join
        /// it, send "q", wait up to two seconds, kill and wait again if needed, unhook the
        /// callback, raise ProcessStopped and drop the references. Any exception is logged at Info
        /// level.
        /// </summary>
        public void StopProcess()
        {
            try
            {
                if (timeSync != null)
                {
                    tokenSource.Cancel();
                    // Blocks until Listen has left its loop and called Stop on the reader.
                    listenThread.Join();

                    timeSync.StandardInput.Write("q");
                    bool result = timeSync.WaitForExit(2000);

                    Log.Info($"Result of operation {result}");

                    if (!result)
                    {
                        timeSync.Kill();
                        timeSync.WaitForExit(2000);
                    }

                    pipeReader.ReceiveCallback -= TimeSync_OnReceive;
                    NotifyTimeSync.Invoke(null, new TimeSyncEvent(isMaster, remoteAddress, SyncEventNotificationType.ProcessStopped));
                    pipeReader = null;
                    timeSync = null;
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception while stopping LTimeSync " + ex.ToString());
            }
        }

        /// <summary>
        /// Starts the reader on the first pass, then waits up to one second per pass on the token's
        /// wait handle, so a cancel wakes the thread at once. It works on local copies, so clearing
        /// pipeReader later does not affect the final Stop.
        /// </summary>
        private void Listen()
        {
            Log.Info("Starting listen thread.");
            bool isStarted = false;
            CancellationToken token = tokenSource.Token;
            NamedPipeReader reader = pipeReader;

            while (!token.IsCancellationRequested)
            {
                if (!isStarted)
                {
                    reader?.Start();
                    isStarted = true;
                }
                else
                {
                    token.WaitHandle.WaitOne(1000);
                }
            }

            Log.Info("Stopping listen thread.");
            reader?.Stop();
        }
    }

    /// <summary>
    /// Values are set only in the constructor; EventTime is the local time when the event was
    /// created.
    /// </summary>
    public class TimeSyncEvent : EventArgs
    {
        public TimeSyncEvent(bool isMaster, string masterIPAddress, SyncEventNotificationType type)
        {
            IsMaster = isMaster;
            MasterIPAddress     = masterIPAddress;
            Type                = type;
            EventTime           = DateTime.Now;
        }

        public bool IsMaster { get; private set; }

        public string MasterIPAddress { get; private set; }

        public SyncEventNotificationType Type { get; private set; }

        public DateTime EventTime { get; private set; }
    }

}
