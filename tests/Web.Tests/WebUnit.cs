using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace Web.Tests
{
    /// <summary>
    /// The web UI as its README command starts it, on a free loopback port, working on a unit on
    /// this machine: the device daemon (015) on the board stand-in, the device API host (017) and
    /// the TCP monitor responder (006), with the unit's folders in a test folder ($QUALETRO_ROOT).
    /// </summary>
    public sealed class WebUnit : IDisposable
    {
        // bin/<Configuration>/net10.0 of the test, mapped onto a project's output folder.
        static string Configuration => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
        static string Repository => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        static string OutputOf(string project, string framework) => Path.Combine(Repository, project, "bin", Configuration, framework);

        private readonly List<Process> programs = new List<Process>();

        public WebUnit()
        {
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            Directory.CreateDirectory(Path.Combine(Root, "tmp"));
            // The service manager the daemon asks about its serial service: none runs here.
            Directory.CreateDirectory(Path.Combine(Root, "bin"));
            File.WriteAllText(Path.Combine(Root, "bin/systemctl"), "#!/bin/sh\nexit 0\n");
            File.SetUnixFileMode(Path.Combine(Root, "bin/systemctl"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            File.WriteAllText(Path.Combine(Root, "rw/config/DevicePersistentInfo.conf"),
                $"Urn=urn:schemas-upnp-org:device:mono-upnp-maevex2-device:1.1\nUdn=uuid:{Guid.NewGuid()}\n");

            int apiPort = FreePort();
            Start("mono", "QUALETRODevice.exe", OutputOf("015_QUALETRODevice", "net48"));
            Start("mono", "QUALETRO.Device.WebServiceHost.exe", OutputOf("017_QUALETRODeviceServiceInterface/Host", "net48"), ("QUALETRO_DEVICE_API_PORT", apiPort.ToString()));
            Start("mono", "TcpServer.exe", OutputOf("006_TcpServer", "net48"));

            int webPort = FreePort();
            Address = new Uri($"http://127.0.0.1:{webPort}");
            Start("dotnet", $"{Path.Combine(OutputOf("010_CommandCenter/Web", "net10.0"), "CommandCenter.dll")} --urls {Address}",
                Path.Combine(Repository, "010_CommandCenter/Web"),
                ("DeviceApiAddress", "http://127.0.0.1:" + apiPort), ("DatabasePath", Path.Combine(Root, "web.db")));

            // The web UI listens once it has found the unit.
            using var client = new HttpClient();
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromSeconds(90))
            {
                try
                {
                    if (client.GetAsync(new Uri(Address, "/edge/Login")).Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(500);
            }
            Dispose();
            throw new TimeoutException("The web UI did not start.");
        }

        public Uri Address { get; }

        // Short: the daemon's IPC channel is a unix socket in Root/tmp, whose path holds at most 107 bytes.
        public string Root { get; } = "/tmp/webunit-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// A browser session: cookies kept, redirects not followed.
        /// </summary>
        public HttpClient NewSession()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = Address };
        }

        /// <summary>
        /// Posts the sign-in form as a browser does (with its antiforgery token).
        /// </summary>
        public static HttpResponseMessage PostLogin(HttpClient session, string userName, string password, string confirmPassword = null)
        {
            string form = session.GetStringAsync("/edge/Login").Result;
            string token = Regex.Match(form, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            var fields = new Dictionary<string, string> { ["__RequestVerificationToken"] = token, ["UserName"] = userName, ["Password"] = password };
            if (confirmPassword != null)
                fields["ConfirmPassword"] = confirmPassword;
            return session.PostAsync("/edge/Login", new FormUrlEncodedContent(fields)).Result;
        }

        private void Start(string runner, string arguments, string folder, params (string Name, string Value)[] environment)
        {
            var startInfo = new ProcessStartInfo(runner, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var log = new StreamWriter(Path.Combine(Root, Path.GetFileNameWithoutExtension(arguments.Split(' ')[0]) + ".log")) { AutoFlush = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = folder;
            // Each unit has its own temp folder (the daemon's IPC socket) and the network tool stand-in.
            startInfo.EnvironmentVariables["TMPDIR"] = Path.Combine(Root, "tmp");
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(Root, "bin") + ":" + Path.Combine(Repository, "stubs/connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            foreach (var (name, value) in environment)
                startInfo.EnvironmentVariables[name] = value;
            var process = Process.Start(startInfo);
            process.OutputDataReceived += (_, e) => { lock (log) log.WriteLine(e.Data); };
            process.ErrorDataReceived += (_, e) => { lock (log) log.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            programs.Add(process);
            Thread.Sleep(2000);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            foreach (Process program in Enumerable.Reverse(programs))
            {
                if (!program.HasExited)
                {
                    program.Kill(true);
                    program.WaitForExit(10000);
                }
                program.Dispose();
            }
            if (Environment.GetEnvironmentVariable("WEB_TESTS_KEEP_ROOT") == null)
                Directory.Delete(Root, true);
        }
    }
}
