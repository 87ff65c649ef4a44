using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TcpMonitorProtocol;

namespace TallaBex.Tests
{
    /// <summary>
    /// A unit on this machine as its programs start it: the device daemon (015) on the board
    /// stand-in, the device API host (017) on a free loopback port and the TCP monitor responder
    /// (006), with the unit's folders in a test folder ($QUALETRO_ROOT) and their IPC sockets in a
    /// test temp folder ($TMPDIR). UnitAccess monitors the host's address.
    /// </summary>
    public sealed class LocalUnit : IDisposable
    {
        // bin/<Configuration>/net10.0 of the test, mapped onto a part's bin/<Configuration>/net48.
        static string OutputOf(string part) => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../..", part, "bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        public const string DefaultAdmin = "defaultAdmin";
        public const string DefaultPassword = "Qwerty!&";

        private static readonly TimeSpan StartTimeout = TimeSpan.FromMinutes(3);

        private readonly List<Process> processes = new List<Process>();
        private readonly StringBuilder output = new StringBuilder();
        private bool isMonitoring;

        public LocalUnit()
        {
            string layouts = Path.Combine(Root, "usr/local/QUALETRO/CommandCenter/wwwroot/edge");
            Directory.CreateDirectory(layouts);
            File.Copy(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../010_CommandCenter/Web/wwwroot/edge/LayoutList.xml")),
                Path.Combine(layouts, "LayoutList.xml"));
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            File.WriteAllText(Path.Combine(Root, "rw/config/DevicePersistentInfo.conf"), $"Urn={UnitURN.QUALETRO}\nUdn=uuid:{Uuid}\n");
            Directory.CreateDirectory(TempFolder);
            // The appliance image's scripts and tally lines (stubs/appliance), as README's unit start lays them out.
            var boot = new ProcessStartInfo("sh", Path.Combine(Stubs, "appliance/boot")) { UseShellExecute = false };
            boot.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            Process.Start(boot).WaitForExit();

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string port = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            listener.Stop();

            try
            {
                string device = OutputOf("015_QUALETRODevice");
                Start(device, "QUALETRODevice.exe", ("LD_LIBRARY_PATH", device));
                Start(OutputOf("017_QUALETRODeviceServiceInterface/Host"), "QUALETRO.Device.WebServiceHost.exe", ("QUALETRO_DEVICE_API_PORT", port));
                StartMonitorResponder();
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }

            UnitAccess.MonitoredAddresses = "http://127.0.0.1:" + port;
        }

        public string Uuid { get; } = Guid.NewGuid().ToString();

        // Short: the IPC channels are unix sockets in the temp folder, whose paths hold at most 107 bytes.
        public string Root { get; } = "/tmp/tallabex-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public string TempFolder => Path.Combine(Root, "t");

        static string Stubs => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

        /// <summary>
        /// The unit as the monitor sees it once it has a context and meets the condition, or null
        /// after the timeout.
        /// </summary>
        public UnitSnapshot WaitForUnit(Func<UnitSnapshot, bool> condition, TimeSpan timeout)
        {
            isMonitoring = true;
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < timeout)
            {
                UnitSnapshot unit = UnitAccess.Instance.Monitor.Units.FirstOrDefault(u => u.Uuid == Uuid && u.Context != null && condition(u));
                if (unit != null)
                    return unit;
                Thread.Sleep(200);
            }
            return null;
        }

        /// <summary>
        /// The responder takes the fixed port of its protocol, which another run may hold for a
        /// while: it is started again until it answers with this unit's uuid.
        /// </summary>
        private void StartMonitorResponder()
        {
            Stopwatch watch = Stopwatch.StartNew();
            Process responder = Start(OutputOf("006_TcpServer"), "TcpServer.exe");
            while (ReadMonitorUuid() != Uuid)
            {
                if (watch.Elapsed > StartTimeout)
                    throw new InvalidOperationException("The TCP monitor responder did not answer:\n" + output);
                if (responder.HasExited)
                {
                    processes.Remove(responder);
                    responder = Start(OutputOf("006_TcpServer"), "TcpServer.exe");
                }
                Thread.Sleep(200);
            }
        }

        private static string ReadMonitorUuid()
        {
            try
            {
                using (var client = new TcpClient("127.0.0.1", TcpMonitorDefinitions.PortNumber) { ReceiveTimeout = 2000 })
                {
                    NetworkStream stream = client.GetStream();
                    stream.Write(TcpMonitorDefinitions.ExpectedReq, 0, TcpMonitorDefinitions.ExpectedReq.Length);
                    var response = new byte[TcpMonitorDefinitions.MaxResponseSize + 4];
                    int received = 0, read;
                    while ((received < 4 || received < 4 + BitConverter.ToInt32(response, 0)) && (read = stream.Read(response, received, response.Length - received)) > 0)
                        received += read;
                    stream.Write(TcpMonitorDefinitions.ExpectedAck, 0, TcpMonitorDefinitions.ExpectedAck.Length);
                    return TcpMonitorDefinitions.ParseResponse(response.Skip(4).Take(received - 4).ToArray(), out _, out string uuid) ? uuid : null;
                }
            }
            catch (Exception e) when (e is SocketException || e is IOException)
            {
                return null;
            }
        }

        private Process Start(string folder, string program, params (string Name, string Value)[] environment)
        {
            var startInfo = new ProcessStartInfo("mono", program) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["TMPDIR"] = TempFolder;
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(Stubs, "appliance") + ":" + Path.Combine(Stubs, "connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            foreach (var (name, value) in environment)
                startInfo.EnvironmentVariables[name] = value;
            Process process = Process.Start(startInfo);
            // The logs are read so that the process never blocks on them; they are kept for the report.
            process.OutputDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (sender, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Insert(0, process);
            return process;
        }

        public void Dispose()
        {
            if (isMonitoring)
                UnitAccess.Instance.Monitor.Dispose();
            // The responder and the host first, then the daemon they are subscribed to.
            foreach (Process process in processes)
            {
                if (!process.HasExited)
                {
                    Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                    if (!process.WaitForExit(10000))
                        process.Kill();
                }
                process.Dispose();
            }
            processes.Clear();
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }
    }
}
