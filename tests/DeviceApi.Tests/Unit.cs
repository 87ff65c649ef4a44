using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using Mono.Unix.Native;
using ServiceStack.Text;

namespace DeviceApi.Tests
{
    /// <summary>
    /// A unit as its README starts it: the device daemon (015) on the board stand-in, and the device
    /// API host (017) on a free loopback port, both with the appliance's folders in a test folder
    /// ($QUALETRO_ROOT) and their IPC socket in a test temp folder ($TMPDIR).
    /// </summary>
    public abstract class Unit : IDisposable
    {
        // bin/<Configuration>/net48 of the test, mapped onto a part's output folder.
        static string OutputOf(string part) => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../" + part + "/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        public const string DefaultAdmin = "defaultAdmin";
        public const string DefaultPassword = "Qwerty!&";

        private readonly List<Process> processes = new List<Process>();
        private readonly StringBuilder errors = new StringBuilder();

        protected Unit(bool startDevice, string subsystemId = null)
        {
            string layouts = Path.Combine(Root, "usr/local/QUALETRO/CommandCenter/wwwroot/edge");
            Directory.CreateDirectory(layouts);
            File.Copy(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../010_CommandCenter/Web/wwwroot/edge/LayoutList.xml")),
                Path.Combine(layouts, "LayoutList.xml"));
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            Directory.CreateDirectory(TempFolder);
            // The appliance image's tally lines and system commands (stubs/appliance), as README's unit start lays them out.
            var boot = new ProcessStartInfo("sh", Path.Combine(Stubs, "appliance/boot")) { UseShellExecute = false };
            boot.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            Process.Start(boot).WaitForExit();

            if (startDevice)
            {
                // 005's program, where the appliance installs it, and a removable drive mounted under the media folder.
                Directory.CreateDirectory(Path.Combine(Root, "usr/local/QUALETRO"));
                foreach (string file in new[] { "GetDriveInfo.exe", "libGetDriveInfo.so" })
                    File.Copy(Path.Combine(OutputOf("005_GetDriveInfo"), file), Path.Combine(Root, "usr/local/QUALETRO", file));
                Directory.CreateDirectory(DrivePath);
                DriveMounted = Run("mount", "-t tmpfs -o size=64m /deviceapi-usb " + DrivePath) == 0;
                string device = OutputOf("015_QUALETRODevice");
                Start(device, "QUALETRODevice.exe", e =>
                {
                    e["LD_LIBRARY_PATH"] = device;
                    e["XMSL_STATE_FILE"] = Path.Combine(Root, "xmsl.state");
                    if (subsystemId != null)
                        e["XMSL_SUBSYSTEM_ID"] = subsystemId;
                });
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Start(OutputOf("017_QUALETRODeviceServiceInterface/Host"), "QUALETRO.Device.WebServiceHost.exe",
                e => e["QUALETRO_DEVICE_API_PORT"] = BaseUrl.Substring(BaseUrl.LastIndexOf(':') + 1));
            ApiHost = processes[0];

            // The host answers once it has the unit's context from the daemon.
            string readyPath = startDevice ? "/api/context" : "/api/v2/users";
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        if (client.GetAsync(BaseUrl + readyPath).Result.IsSuccessStatusCode)
                            break;
                    }
                }
                catch (AggregateException)
                {
                }
                if (attempt == 600 || processes.Any(p => p.HasExited))
                {
                    string exits = string.Join(",", processes.Select(p => p.HasExited ? p.ExitCode.ToString() : "running"));
                    Dispose();
                    throw new InvalidOperationException("The device API did not answer on " + BaseUrl + " (" + exits + "):\n" + errors);
                }
                Thread.Sleep(100);
            }
        }

        // Short: the IPC channels are unix sockets in the temp folder, whose paths hold at most 107 bytes.
        public string Root { get; } = "/tmp/deviceapi-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public string TempFolder => Path.Combine(Root, "t");

        public string BaseUrl { get; }

        /// <summary>The device API host's process.</summary>
        public Process ApiHost { get; }

        /// <summary>The board stand-in's state, as it wrote it last.</summary>
        public string[] BoardState => File.Exists(Path.Combine(Root, "xmsl.state")) ? File.ReadAllLines(Path.Combine(Root, "xmsl.state")) : new string[0];

        /// <summary>The removable drive's mount folder; its id is its name.</summary>
        public string DrivePath => Path.Combine(Root, "media/USBKEY");

        public bool DriveMounted { get; }

        /// <summary>True when the drive is in the system's mount table.</summary>
        public bool IsDriveInMounts => File.ReadAllLines("/proc/mounts").Any(l => l.Split(' ')[1] == DrivePath);

        public static int Run(string program, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true }))
            {
                process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        static string Stubs => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));

        private void Start(string folder, string program, Action<System.Collections.Specialized.StringDictionary> environment)
        {
            var startInfo = new ProcessStartInfo("mono", program) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["TMPDIR"] = TempFolder;
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(Stubs, "appliance") + ":" + Path.Combine(Stubs, "connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            environment(startInfo.EnvironmentVariables);
            var process = Process.Start(startInfo);
            // The logs are read so that the process never blocks on them; the errors are kept for the report.
            process.OutputDataReceived += (sender, e) => { lock (errors) errors.AppendLine(e.Data); };
            process.ErrorDataReceived += (sender, e) => { lock (errors) errors.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            processes.Insert(0, process);
        }

        /// <summary>Starts the device daemon on the board stand-in, as the constructor does (later than the host, for a host-only unit).</summary>
        public Process StartDevice()
        {
            string device = OutputOf("015_QUALETRODevice");
            Start(device, "QUALETRODevice.exe", e =>
            {
                e["LD_LIBRARY_PATH"] = device;
                e["XMSL_STATE_FILE"] = Path.Combine(Root, "xmsl.state");
            });
            return processes[0];
        }

        /// <summary>Sends the request with the given basic credentials (none when user is null).</summary>
        public (HttpStatusCode Status, JsonObject Body) Send(HttpMethod method, string path, string json = null, string user = DefaultAdmin, string password = DefaultPassword)
        {
            using (var client = new HttpClient())
            {
                var request = new HttpRequestMessage(method, BaseUrl + path);
                if (user != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
                if (json != null)
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = client.SendAsync(request).Result;
                string body = response.Content.ReadAsStringAsync().Result;
                return (response.StatusCode, string.IsNullOrEmpty(body) ? null : JsonObject.Parse(body));
            }
        }

        public JsonObject Get(string path) => Send(HttpMethod.Get, path).Body;

        /// <summary>The daemon's statistics, once the host has received some (the daemon sends them every second).</summary>
        public List<JsonObject> WaitForStatistics()
        {
            List<JsonObject> statistics = null;
            for (int attempt = 0; attempt < 50 && statistics == null; attempt++, Thread.Sleep(100))
                statistics = Get("/api/v2/statistics").ArrayObjects("DeviceStatistics");
            return statistics;
        }

        public void Dispose()
        {
            // The host first, then the daemon it is subscribed to.
            foreach (var process in processes)
            {
                if (!process.HasExited)
                {
                    Syscall.kill(process.Id, Signum.SIGTERM);
                    if (!process.WaitForExit(10000))
                        process.Kill();
                }
                process.Dispose();
            }
            processes.Clear();
            if (DriveMounted && IsDriveInMounts)
                Run("umount", DrivePath);
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }
    }

    /// <summary>The stand-in board as it reports itself: an encoder.</summary>
    public sealed class EncoderUnit : Unit
    {
        public EncoderUnit() : base(true) { }
    }

    /// <summary>The stand-in board reporting the decoder's subsystem.</summary>
    public sealed class DecoderUnit : Unit
    {
        public DecoderUnit() : base(true, "0x0602102B") { }
    }

    /// <summary>The device API host alone: its user accounts need no daemon.</summary>
    public sealed class HostOnly : Unit
    {
        public HostOnly() : base(false) { }
    }
}
