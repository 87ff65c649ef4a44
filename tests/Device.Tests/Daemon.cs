using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Threading;
using Mono.Unix.Native;
using QUALETRO.Device.Remoting.Types;
using QUALETRO.Device.Remoting.Utils;

namespace Device.Tests
{
    /// <summary>
    /// The device daemon started as README starts it (mono QUALETRODevice.exe on the board
    /// stand-in), with the appliance's folders in a test folder ($QUALETRO_ROOT). Its IPC socket,
    /// pid and ready files go to this process's temp folder, where the IPC client looks for them
    /// (Mono reads $TMPDIR once per process).
    /// </summary>
    public sealed class Daemon : IDisposable
    {
        // bin/<Configuration>/net48 of the test, mapped onto a part's output folder.
        public static string OutputOf(string part) => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../" + part + "/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        /// <summary>The repository's stand-ins (stubs/).</summary>
        public static string Stubs => Path.GetFullPath(Path.Combine(OutputOf("015_QUALETRODevice"), "../../../../stubs"));

        static IpcChannel callbackChannel;
        readonly StringBuilder output = new StringBuilder();

        /// <param name="prepare">Sets up the test folder before the start (files the daemon reads).</param>
        public Daemon(Action<Daemon> prepare = null)
        {
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            File.WriteAllText(ButtonsFile, string.Empty);
            string device = OutputOf("015_QUALETRODevice");
            // The appliance image's scripts, tally lines and zone files, as README's unit start lays them out.
            var boot = new ProcessStartInfo("sh", Path.Combine(Stubs, "appliance/boot")) { UseShellExecute = false };
            boot.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            Process.Start(boot).WaitForExit();
            prepare?.Invoke(this);

            var startInfo = new ProcessStartInfo("mono", "QUALETRODevice.exe")
                { WorkingDirectory = device, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["TMPDIR"] = TempFolder;
            startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = device;
            startInfo.EnvironmentVariables["XMSL_STATE_FILE"] = StateFile;
            startInfo.EnvironmentVariables["XMSL_BUTTONS"] = ButtonsFile;
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(Stubs, "appliance") + ":" + Path.Combine(Stubs, "connmanctl") + ":" + Path.Combine(Stubs, "cifs") + ":"
                + startInfo.EnvironmentVariables["PATH"];
            startInfo.EnvironmentVariables["LD_PRELOAD"] = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libptyline.so");
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            Process = Process.Start(startInfo);
            Process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            Process.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();

            if (!WaitFor(() => File.Exists(ReadyFile), TimeSpan.FromSeconds(90)))
            {
                Dispose();
                throw new InvalidOperationException("The daemon did not get ready:\n" + Output);
            }
        }

        // Short: the IPC channel is a unix socket in the temp folder, whose path holds at most 107 bytes.
        public string Root { get; } = "/tmp/devtest-" + Guid.NewGuid().ToString("N").Substring(0, 8);
        public string TempFolder { get; } = Path.GetTempPath();
        public string StateFile => Path.Combine(Root, "xmsl.state");
        public string ButtonsFile => Path.Combine(Root, "buttons");
        public string PidFile => Path.Combine(TempFolder, "Device_pid");
        public string ReadyFile => Path.Combine(TempFolder, "DeviceRemotingReady." + Process.Id);
        public Process Process { get; }
        public string Output { get { lock (output) return output.ToString(); } }

        /// <summary>The board stand-in's state, as it wrote it last.</summary>
        public string[] State => File.Exists(StateFile) ? File.ReadAllLines(StateFile) : new string[0];

        /// <summary>The two lines of the front panel's LCD.</summary>
        public string[] Lcd => new[] { "lcd0 ", "lcd1 " }.Select(p => State.FirstOrDefault(l => l.StartsWith(p))?.Substring(p.Length)).ToArray();

        /// <summary>Presses and releases a front-panel button (0-5) on the stand-in.</summary>
        public void Press(int button)
        {
            File.AppendAllText(ButtonsFile, button + "\n");
        }

        /// <summary>
        /// The daemon's remote API over IPC, as the device services reach it (011), with a channel of
        /// this process on which the daemon calls the event handlers back.
        /// </summary>
        public IRemoteDeviceServer Connect()
        {
            if (callbackChannel == null)
            {
                var properties = new Hashtable() { ["portName"] = "DeviceTests." + Process.GetCurrentProcess().Id, ["name"] = "DeviceTestsCallbacks" };
                callbackChannel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(),
                    new BinaryServerFormatterSinkProvider() { TypeFilterLevel = TypeFilterLevel.Full });
                ChannelServices.RegisterChannel(callbackChannel, false);
            }
            WebServiceUtils.ResetRemoting();
            Assert(WebServiceUtils.EnsureInitDone(), "The daemon's remote API could not be reached");
            return WebServiceUtils.RemoteDevice;
        }

        public static bool WaitFor(Func<bool> condition, TimeSpan timeout)
        {
            var stopwatch = Stopwatch.StartNew();
            while (!condition())
            {
                if (stopwatch.Elapsed > timeout)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        static void Assert(bool condition, string message)
        {
            if (!condition)
                throw new InvalidOperationException(message);
        }

        /// <summary>SIGTERM, as the service manager stops the daemon; true when it exited in time.</summary>
        public bool Stop()
        {
            if (Process.HasExited)
                return true;
            Syscall.kill(Process.Id, Signum.SIGTERM);
            return Process.WaitForExit(30000);
        }

        public void Dispose()
        {
            if (!Stop())
                Process.Kill();
            Process.Dispose();
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// Receives the daemon's events in this process. The daemon calls back a RemotingFriendlyEvent
    /// of this process (its type is one the daemon has), which hands the event to this sink.
    /// </summary>
    public sealed class EventSink<T> where T : EventArgs
    {
        readonly BlockingCollectionOf<T> received = new BlockingCollectionOf<T>();
        readonly Utilities.Device.RemotingFriendlyEvent<T> relay = new Utilities.Device.RemotingFriendlyEvent<T>();
        readonly Utilities.Device.RemotingFriendlyEvent<T> source;

        public EventSink(Utilities.Device.RemotingFriendlyEvent<T> source)
        {
            this.source = source;
            relay.Register((sender, e) => received.Add(e));
            source.Register(relay.Signal);
        }

        /// <summary>The first event that matches, or null when none came in time.</summary>
        public T WaitFor(Func<T, bool> match, TimeSpan timeout) => received.Take(match, timeout);

        public void Unregister() => source.Unregister(relay.Signal);
    }

    sealed class BlockingCollectionOf<T> where T : class
    {
        readonly System.Collections.Generic.List<T> items = new System.Collections.Generic.List<T>();

        public void Add(T item)
        {
            lock (items)
            {
                items.Add(item);
                Monitor.PulseAll(items);
            }
        }

        public T Take(Func<T, bool> match, TimeSpan timeout)
        {
            var stopwatch = Stopwatch.StartNew();
            lock (items)
            {
                while (true)
                {
                    T item = items.FirstOrDefault(match);
                    if (item != null || stopwatch.Elapsed > timeout)
                        return item;
                    Monitor.Wait(items, TimeSpan.FromMilliseconds(200));
                }
            }
        }
    }
}
