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
    /// folders and scripts in a test folder that $QUALETRO_ROOT points at.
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
            Directory.CreateDirectory(FilesFolder);
            // The appliance's scripts, as small stand-ins that leave a trace in the test folder.
            WriteScript("MtxReboot", "touch \"$QUALETRO_ROOT/rebooted\"");
            WriteScript("configdebug.sh", "echo \"$@\" > \"$QUALETRO_ROOT/debug-options\"");
            WriteScript("clean_logs.sh",
                "[ \"$1\" = delete_all ] || [ \"$1\" = delete_expired ] || exit 2\n" +
                "rm -rf \"$QUALETRO_ROOT/usr/share/apache2/htdocs/files/logs\" \"$QUALETRO_ROOT/usr/share/apache2/htdocs/files/audits\"");
            // Packs the log type's folder name and the password it was given; prints the package's name.
            WriteScript("compress_logs.sh",
                "mkdir -p \"$QUALETRO_ROOT/usr/share/apache2/htdocs/files/$1\"\n" +
                "printf '%s' \"$2\" > \"$QUALETRO_ROOT/usr/share/apache2/htdocs/files/$1/$1-package.tar.gz\"\n" +
                "echo \"$1-package.tar.gz\"");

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

        private void WriteScript(string name, string body)
        {
            string path = Path.Combine(Root, "usr/local/bin", name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Syscall.chmod(path, FilePermissions.S_IRWXU);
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
