using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
#if NETFRAMEWORK
using Mono.Unix;
using Mono.Unix.Native;
#else
using System.Runtime.InteropServices;
#endif

namespace Utilities.Device
{
    /// <summary>
    /// Reports the process to the systemd service manager (sd_notify over $NOTIFY_SOCKET): READY
    /// when it runs, then WATCHDOG each period while the liveness callback says the process is
    /// alive, STOPPING at the end. Without $NOTIFY_SOCKET nothing is sent, and the process still
    /// runs until it is told to stop.
    /// </summary>
    public class WatchdogListener : IDisposable
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(WatchdogListener)));

        private const string NotifySocketVariable = "NOTIFY_SOCKET";
        private static readonly TimeSpan DefaultPeriod = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan PollSlice = TimeSpan.FromMilliseconds(200);

        private readonly Func<bool> isAlive;
        private readonly object sync = new object();
        private Socket notifySocket;

        public WatchdogListener(Func<bool> isAlive)
        {
            this.isAlive = isAlive;
        }

        /// <summary>
        /// Sends <paramref name="state"/> (such as "READY=1" or "WATCHDOG=1") to the service
        /// manager. Returns 1 when sent, 0 when no service manager listens, and -1 when sending
        /// failed. A non-zero <paramref name="unsetEnvironment"/> removes $NOTIFY_SOCKET afterwards.
        /// </summary>
        public int NotifySd(int unsetEnvironment, string state)
        {
            string socketPath = Environment.GetEnvironmentVariable(NotifySocketVariable);
            if (unsetEnvironment != 0)
                Environment.SetEnvironmentVariable(NotifySocketVariable, null);
            if (string.IsNullOrEmpty(socketPath))
                return 0;

            // A leading '@' names a socket in the abstract namespace.
            if (socketPath[0] == '@')
                socketPath = "\0" + socketPath.Substring(1);

            try
            {
                lock (sync)
                {
                    if (notifySocket == null)
                        notifySocket = new Socket(AddressFamily.Unix, SocketType.Dgram, ProtocolType.Unspecified);
                    notifySocket.SendTo(Encoding.UTF8.GetBytes(state), CreateEndPoint(socketPath));
                }
                return 1;
            }
            catch (SocketException ex)
            {
                Log.Warn($"sd_notify \"{state}\" failed: {ex.Message}");
                return -1;
            }
        }

        /// <summary>
        /// Blocks until SIGTERM or SIGINT.
        /// </summary>
        public void Run()
        {
            Run(CancellationToken.None, null);
        }

        /// <summary>
        /// Blocks until SIGTERM, SIGINT or <paramref name="cancellationToken"/>, feeding the
        /// watchdog while the liveness callback returns true. <paramref name="stopping"/>, when
        /// given, runs before returning.
        /// </summary>
        public void Run(CancellationToken cancellationToken, Action stopping)
        {
            TimeSpan period = GetWatchdogPeriod();
            NotifySd(0, "READY=1");

            using (var shutdown = new ShutdownSignal())
            {
                Stopwatch sinceFeed = Stopwatch.StartNew();
                while (!cancellationToken.IsCancellationRequested && !shutdown.Wait(PollSlice))
                {
                    if (sinceFeed.Elapsed < period)
                        continue;
                    sinceFeed.Restart();

                    if (isAlive())
                        NotifySd(0, "WATCHDOG=1");
                    else
                        Log.Warn("Process is not alive, the watchdog is not fed.");
                }
            }

            NotifySd(0, "STOPPING=1");
            stopping?.Invoke();
        }

        public void Dispose()
        {
            lock (sync)
            {
                notifySocket?.Close();
                notifySocket = null;
            }
        }

        /// <summary>
        /// Half of the watchdog timeout the service manager sets in $WATCHDOG_USEC.
        /// </summary>
        private static TimeSpan GetWatchdogPeriod()
        {
            if (long.TryParse(Environment.GetEnvironmentVariable("WATCHDOG_USEC"), out long microseconds) && microseconds > 0)
                return TimeSpan.FromTicks(microseconds * 10 / 2);
            return DefaultPeriod;
        }

        private static EndPoint CreateEndPoint(string socketPath)
        {
#if NETFRAMEWORK
            return new UnixEndPoint(socketPath);
#else
            return new UnixDomainSocketEndPoint(socketPath);
#endif
        }

        /// <summary>
        /// Set when the process receives SIGTERM or SIGINT.
        /// </summary>
        private sealed class ShutdownSignal : IDisposable
        {
#if NETFRAMEWORK
            private readonly UnixSignal[] signals = { new UnixSignal(Signum.SIGTERM), new UnixSignal(Signum.SIGINT) };

            public bool Wait(TimeSpan timeout)
            {
                UnixSignal.WaitAny(signals, timeout);
                return Array.Exists(signals, s => s.IsSet);
            }

            public void Dispose()
            {
                foreach (var signal in signals)
                    signal.Close();
            }
#else
            private readonly ManualResetEventSlim received = new ManualResetEventSlim();
            private readonly PosixSignalRegistration[] registrations;

            public ShutdownSignal()
            {
                registrations = new[]
                {
                    PosixSignalRegistration.Create(PosixSignal.SIGTERM, OnSignal),
                    PosixSignalRegistration.Create(PosixSignal.SIGINT, OnSignal)
                };
            }

            private void OnSignal(PosixSignalContext context)
            {
                context.Cancel = true;
                received.Set();
            }

            public bool Wait(TimeSpan timeout) => received.Wait(timeout);

            public void Dispose()
            {
                foreach (var registration in registrations)
                    registration.Dispose();
                received.Dispose();
            }
#endif
        }
    }
}
