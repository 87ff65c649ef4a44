using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Mono.Unix.Native;
using ServiceStack.Text;

namespace CommandHost.Tests
{
    /// <summary>
    /// The command host (004) as its program starts it on 127.0.0.1:8081, with the appliance's
    /// folders and scripts (the stand-ins of stubs/appliance) in a test folder that $QUALETRO_ROOT points at.
    /// </summary>
    public sealed class CommandHost : IDisposable
    {
        // bin/<Configuration>/net48 of the test, mapped onto 004's output folder.
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../004_QUALETRODeviceCommandWebServiceH/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        public const string BaseUrl = "http://127.0.0.1:8081";
        public const string DefaultAdmin = "defaultAdmin";
        public const string DefaultPassword = "Qwerty!&";

        private readonly Process host;

        public CommandHost()
        {
            // The appliance image's scripts (stubs/appliance), laid out as README's unit start does.
            var boot = new ProcessStartInfo("sh", Path.Combine(ExeDir, "../../../../stubs/appliance/boot")) { UseShellExecute = false };
            boot.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            Process.Start(boot).WaitForExit();

            var startInfo = new ProcessStartInfo("mono", "QUALETRO.Device.Command.WebServiceHost.exe") { WorkingDirectory = ExeDir, UseShellExecute = false };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            host = Process.Start(startInfo);

            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    using (var client = new HttpClient())
                    {
                        if (client.GetAsync(BaseUrl + "/api/command/alive").Result.IsSuccessStatusCode)
                            break;
                    }
                }
                catch (AggregateException)
                {
                }
                if (attempt == 100 || host.HasExited)
                {
                    Dispose();
                    throw new InvalidOperationException("The command host did not answer on " + BaseUrl);
                }
                Thread.Sleep(100);
            }
        }

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "commandhost-" + Guid.NewGuid().ToString("N"));

        public string FilesFolder => Path.Combine(Root, "usr/share/apache2/htdocs/files");

        /// <summary>The unit's log folder, which the log scripts pack and empty.</summary>
        public string LogFolder => Path.Combine(Root, "var/log");

        /// <summary>Runs a program of this machine and returns its exit code and output.</summary>
        public static (int ExitCode, string Output) Run(string program, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output);
            }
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

        public void Dispose()
        {
            if (!host.HasExited)
            {
                Syscall.kill(host.Id, Signum.SIGTERM);
                if (!host.WaitForExit(10000))
                    host.Kill();
            }
            host.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
