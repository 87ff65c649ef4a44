using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using CommandCenter.Services;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// A unit on this machine with the web UI working on it, as README starts them: the device
    /// daemon (015) on the board stand-in, the device API host (017), the command host (004, :8081),
    /// the updater host (002, :8090), the TCP monitor responder (006, :13000), the Docker engine
    /// stand-in and the front web server stand-in giving the unit its one address, with the unit's
    /// folders in a test folder ($QUALETRO_ROOT). The web UI runs in this process (its own host, as
    /// Program builds it), so that tests reach its services; its first administrator is created
    /// through its sign-in form.
    /// </summary>
    public class WebUnit : IDisposable
    {
        public const string AdminName = "operator";
        public const string AdminPassword = "secret123";

        // bin/<Configuration>/net10.0 of the test, mapped onto a project's output folder.
        static string Configuration => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
        public static string Repository => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        internal static string OutputOf(string project, string framework) => Path.Combine(Repository, project, "bin", Configuration, framework);

        private readonly List<Process> programs = new List<Process>();
        private readonly IHost web;

        public WebUnit() : this(null)
        {
        }

        /// <param name="subsystemId">The board model the stand-in reports (XMSL_SUBSYSTEM_ID); null for its default, an encoder.</param>
        protected WebUnit(string subsystemId)
        {
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            // The appliance image's scripts, tally lines and document root (stubs/appliance), as README's unit start lays them out.
            Boot(Root);
            File.WriteAllText(Path.Combine(Root, "rw/config/DevicePersistentInfo.conf"),
                $"Urn=urn:schemas-upnp-org:device:mono-upnp-maevex2-device:1.1\nUdn=uuid:{Guid.NewGuid()}\n");

            int apiPort = FreePort(), frontPort = FreePort(), webPort = FreePort();
            Address = new Uri($"http://127.0.0.1:{frontPort}");
            Start("mono", "QUALETRODevice.exe", OutputOf("015_QUALETRODevice", "net48"), ("XMSL_STATE_FILE", StateFile), ("XMSL_SUBSYSTEM_ID", subsystemId ?? string.Empty));
            Start("mono", "QUALETRO.Device.WebServiceHost.exe", OutputOf("017_QUALETRODeviceServiceInterface/Host", "net48"), ("QUALETRO_DEVICE_API_PORT", apiPort.ToString()));
            Start("mono", "QUALETRO.Device.Command.WebServiceHost.exe", OutputOf("004_QUALETRODeviceCommandWebServiceH", "net48"));
            Start("mono", "QUALETRO.Device.Updater.WebServiceHost.exe", OutputOf("002_QUALETRODeviceUpdaterWebServiceH", "net48"));
            Start("mono", "TcpServer.exe", OutputOf("006_TcpServer", "net48"));
            Start("dotnet", "DockerEngine.dll", OutputOf("stubs/docker", "net10.0"));
            Start("sh", "frontproxy", Path.Combine(Repository, "stubs/frontproxy"),
                ("FRONTPROXY_PORT", frontPort.ToString()), ("QUALETRO_DEVICE_API_PORT", apiPort.ToString()), ("FRONTPROXY_WEB_PORT", webPort.ToString()));

            string[] settings = { "--urls", "http://127.0.0.1:" + webPort, "--DeviceApiAddress", Address.ToString().TrimEnd('/'), "--DatabasePath", Path.Combine(Root, "web.db") };
            try
            {
                Environment.SetEnvironmentVariable("QUALETRO_ROOT", Root);
                web = CommandCenter.Program.BuildHost(settings.Concat(new[] { "--contentRoot", Path.Combine(Repository, "010_CommandCenter/Web") }).ToArray());
                web.Start();

                // The web UI answers once it has found the unit; then its first administrator is made.
                using var session = NewSession();
                Stopwatch watch = Stopwatch.StartNew();
                while ((FirstLoginForm = TryGet(session, "/edge/Login")) == null)
                {
                    if (watch.Elapsed > TimeSpan.FromSeconds(90))
                        throw new TimeoutException("The web UI did not start.");
                    Thread.Sleep(500);
                }
                if (PostLogin(session, AdminName, AdminPassword, AdminPassword).StatusCode != HttpStatusCode.Redirect)
                    throw new InvalidOperationException("The first administrator was not created.");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// The unit's one address (the front web server): the web UI and the unit's APIs.
        /// </summary>
        public Uri Address { get; }

        /// <summary>
        /// The sign-in page as the web UI showed it before its first administrator was made.
        /// </summary>
        public string FirstLoginForm { get; private set; }

        // Short: the daemon's IPC channel is a unix socket in Root/tmp, whose path holds at most 107 bytes.
        public string Root { get; } = "/tmp/webunit-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// The board stand-in's state, as it wrote it last (XMSL_STATE_FILE).
        /// </summary>
        public string StateFile => Path.Combine(Root, "xmsl.state");

        /// <summary>
        /// A browser session: cookies kept, redirects not followed.
        /// </summary>
        public HttpClient NewSession()
        {
            return new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = Address };
        }

        /// <summary>
        /// A browser session signed in as the administrator.
        /// </summary>
        public HttpClient SignedInSession()
        {
            var session = NewSession();
            PostLogin(session, AdminName, AdminPassword);
            return session;
        }

        /// <summary>
        /// A circuit of the web UI (one scope of its services, as one browser tab has) that nobody
        /// signed in to, as a tab on the sign-in page has.
        /// </summary>
        public IServiceScope Circuit() => web.Services.CreateScope();

        /// <summary>
        /// A circuit of the web UI (one scope of its services, as one browser tab has) signed in as
        /// the administrator.
        /// </summary>
        public IServiceScope SignIn()
        {
            var scope = web.Services.CreateScope();
            var result = scope.ServiceProvider.GetRequiredService<ILoginService>().Login(AdminName, AdminPassword).Result;
            if (!result.IsSuccess)
                throw new InvalidOperationException("Sign-in refused: " + result);
            return scope;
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

        /// <summary>The layout's Apply: the edited settings with their extra data, then the user edits.</summary>
        public static QUALETRO.Types.Result Apply(IServiceProvider circuit)
        {
            var settingsObserver = circuit.GetRequiredService<ISettingsObserver>();
            circuit.GetRequiredService<IPipelineService>().GenerateExtraData();
            var result = circuit.GetRequiredService<IDeviceService>().SetSettingsAsync(settingsObserver.Settings, settingsObserver.ExtraData, default).Result;
            if (settingsObserver.UserModificationsToApply != null)
            {
                var users = circuit.GetRequiredService<IDeviceService>().SetUserPermissions(settingsObserver.UserModificationsToApply, default).Result;
                Assert.True(users.Item1.IsSuccess, users.Item1.ToString());
            }
            return result;
        }

        /// <summary>
        /// Waits for a condition that the unit reaches on its own (a context update, an event).
        /// </summary>
        public static bool Eventually(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(seconds))
                    return false;
                Thread.Sleep(250);
            }
            return true;
        }

        private static string TryGet(HttpClient session, string path)
        {
            try
            {
                var response = session.GetAsync(path).Result;
                return response.IsSuccessStatusCode ? response.Content.ReadAsStringAsync().Result : null;
            }
            catch (AggregateException)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs README's boot of a unit's folder (stubs/appliance/boot).
        /// </summary>
        internal static void Boot(string root)
        {
            var boot = new ProcessStartInfo("sh", Path.Combine(Repository, "stubs/appliance/boot")) { UseShellExecute = false };
            boot.EnvironmentVariables["QUALETRO_ROOT"] = root;
            using var process = Process.Start(boot);
            process.WaitForExit();
        }

        private void Start(string runner, string arguments, string folder, params (string Name, string Value)[] environment)
        {
            var startInfo = new ProcessStartInfo(runner, arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // Each program's output is a log of the unit, which its log packages hold.
            var log = new StreamWriter(Path.Combine(Root, "var/log", Path.GetFileNameWithoutExtension(arguments.Split(' ')[0]) + ".log")) { AutoFlush = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = folder;
            // Each unit has its own temp folder (the daemon's IPC socket) and the network tool stand-in.
            startInfo.EnvironmentVariables["TMPDIR"] = Path.Combine(Root, "tmp");
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(Repository, "stubs/appliance") + ":" + Path.Combine(Repository, "stubs/connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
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

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            try
            {
                if (web != null)
                {
                    web.StopAsync(TimeSpan.FromSeconds(10)).Wait();
                    web.Dispose();
                }
            }
            finally
            {
                // The unit's programs go even when the web UI fails to stop, so that no later run
                // finds their ports taken.
                foreach (Process program in Enumerable.Reverse(programs))
                {
                    if (!program.HasExited)
                    {
                        program.Kill(true);
                        program.WaitForExit(10000);
                    }
                    program.Dispose();
                }
            }
            if (Environment.GetEnvironmentVariable("WEB_TESTS_KEEP_ROOT") == null)
                Directory.Delete(Root, true);
        }
    }

    [CollectionDefinition(nameof(WebUnit))]
    public class WebUnitCollection : ICollectionFixture<WebUnit>
    {
    }
}
