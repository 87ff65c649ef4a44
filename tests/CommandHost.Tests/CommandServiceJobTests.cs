using System.Net;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using Xunit;

namespace CommandHost.Tests
{
    /// <summary>One test per job of the command host, over HTTP, signed in as the default admin.</summary>
    public class CommandServiceJobTests : IClassFixture<CommandHost>
    {
        private readonly CommandHost host;

        public CommandServiceJobTests(CommandHost host)
        {
            this.host = host;
        }

        [Fact]
        public void AliveAnswersWithoutCredentials()
        {
            var (status, body) = host.Send(HttpMethod.Get, "/api/command/alive", user: null);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Success", body.Object("Result").Get("Value"));
        }

        [Fact]
        public void OnlyTheSignedInAdminGetsThrough()
        {
            const string path = "/api/command/syslog/local?Process=Device";

            Assert.Equal(HttpStatusCode.Unauthorized, host.Send(HttpMethod.Get, path, user: null).Status);
            Assert.Equal(HttpStatusCode.Unauthorized, host.Send(HttpMethod.Get, path, password: "wrong").Status);
            // A directory account: the directory refuses the bind.
            Assert.Equal(HttpStatusCode.Unauthorized, host.Send(HttpMethod.Get, path, user: "admin@localhost").Status);
            Assert.Equal(HttpStatusCode.OK, host.Send(HttpMethod.Get, path).Status);
        }

        [Fact]
        public void LocalSyslogConfigurationIsReadAndSetForOneAndAllProcesses()
        {
            var (status, one) = host.Send(HttpMethod.Get, "/api/command/syslog/local?Process=Device");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Device", one.Get("Process"));
            Assert.Equal("Off", one.Get("Level"));

            var all = host.Send(HttpMethod.Get, "/api/command/syslog/local/processes").Body.ArrayObjects("Configurations");
            Assert.Equal(new[] { "DeviceWebService", "Device", "UpdaterWebService", "Upnp", "CommandWebService", "TcpServer" },
                all.Select(c => c.Get("Process")));

            var set = host.Send(HttpMethod.Put, "/api/command/syslog/local", "{\"Configuration\":{\"Process\":\"Device\",\"Level\":\"Info\"}}").Body;
            Assert.Equal("Success", set.Object("Result").Get("Value"));

            var setAll = host.Send(HttpMethod.Put, "/api/command/syslog/local/processes",
                "{\"Configurations\":[{\"Process\":\"Device\",\"Level\":\"Info\"},{\"Process\":\"Upnp\",\"Level\":\"Info\"}]}").Body;
            Assert.Equal(2, setAll.Object("AggregateResult").ArrayObjects("Results").Count);
            Assert.Equal("Success", setAll.Object("AggregateResult").Get("Value"));
        }

        [Fact]
        public void RemoteSyslogConfigurationIsReadAndSetForOneAndAllProcesses()
        {
            var one = host.Send(HttpMethod.Get, "/api/command/syslog/remote?Process=Upnp").Body;
            Assert.Equal("Upnp", one.Get("Process"));
            Assert.Equal("514", one.Get("Port"));

            var all = host.Send(HttpMethod.Get, "/api/command/syslog/remote/processes").Body.ArrayObjects("Configurations");
            Assert.Equal(6, all.Count);
            Assert.All(all, c => Assert.Equal("http://127.0.0.1/", c.Get("Host")));

            var set = host.Send(HttpMethod.Put, "/api/command/syslog/remote",
                "{\"Configuration\":{\"Process\":\"Upnp\",\"Host\":\"http://10.0.0.1\",\"Port\":601}}").Body;
            Assert.Equal("Success", set.Object("Result").Get("Value"));

            var setAll = host.Send(HttpMethod.Put, "/api/command/syslog/remote/processes",
                "{\"Configurations\":[{\"Process\":\"Upnp\",\"Port\":601}]}").Body;
            Assert.Single(setAll.Object("AggregateResult").ArrayObjects("Results"));
        }

        [Fact]
        public void FileListHoldsTheFilesOfTheFolderAndItsSubfolders()
        {
            string folder = Path.Combine(host.FilesFolder, "listed");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "abc");
            File.WriteAllText(Path.Combine(folder, "sub", "b.txt"), "de");

            var (status, body) = host.Send(HttpMethod.Get, "/api/command/files/listed");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("files/listed", body.Get("SubPath"));
            var files = body.ArrayObjects("Files").ToDictionary(f => f.Get("Item1"), f => f.Get("Item3"));
            Assert.Equal("3", files["/a.txt"]);
            Assert.Equal("2", files["/sub/b.txt"]);
        }

        [Fact]
        public void DeleteLogFilesRunsTheCleanScript()
        {
            string package = Path.Combine(host.FilesFolder, "logs", "old.zip");
            File.WriteAllText(package, "x");
            File.WriteAllText(Path.Combine(host.LogFolder, "QUALETRODevice.log"), "a line\n");

            var (status, body) = host.Send(HttpMethod.Delete, "/api/command/files/log_files", "{\"Criteria\":\"DeleteAllPackagesAndLogs\"}");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Success", body.Object("Result").Get("Value"));
            Assert.False(File.Exists(package));
            Assert.Equal(string.Empty, File.ReadAllText(Path.Combine(host.LogFolder, "QUALETRODevice.log")));
        }

        [Fact]
        public void DeleteLogFilesRefusesAnUnknownCriteriaWithoutRunningTheScript()
        {
            string package = Path.Combine(host.FilesFolder, "logs", "kept.zip");
            File.WriteAllText(package, "x");

            var body = host.Send(HttpMethod.Delete, "/api/command/files/log_files", "{\"Criteria\":\"Uninitialized\"}").Body;

            Assert.Equal("InvalidParameters", body.Object("Result").Get("Value"));
            Assert.True(File.Exists(package));
        }

        [Fact]
        public void CreateLogPackageBuildsALogsAndAPasswordProtectedAuditsPackage()
        {
            File.WriteAllText(Path.Combine(host.LogFolder, "QUALETRODevice.log"),
                "2026-01-01 INFO [1] QUALETRO.Device - started\n2026-01-01 INFO [1] AuditLogger - settings changed by defaultAdmin\n");

            var (status, body) = host.Send(HttpMethod.Post, "/api/command/create_log_package",
                "{\"PackageType\":\"Log, Audit\",\"PackagePassword\":\"it's secret\"}");

            Assert.Equal(HttpStatusCode.OK, status);
            var packages = body.ArrayObjects("PackagesDetails");
            Assert.All(packages, p => Assert.Equal("Success", p.Object("Result").Get("Value")));
            Assert.Equal(new[] { "/files/logs/", "/files/audits/" }, packages.Select(p => p.Get("FilePath").Substring(0, p.Get("FilePath").LastIndexOf('/') + 1)));
            string logs = Path.Combine(host.Root, "usr/share/apache2/htdocs" + packages[0].Get("FilePath"));
            string audits = Path.Combine(host.Root, "usr/share/apache2/htdocs" + packages[1].Get("FilePath"));
            Assert.Equal(new FileInfo(audits).Length.ToString(), packages[1].Get("Size"));
            Assert.Contains("log/QUALETRODevice.log", CommandHost.Run("unzip", "-l " + logs).Output);
            // The password reaches the script as one argument, quotes and spaces kept: it opens the audits package.
            Assert.Equal("2026-01-01 INFO [1] AuditLogger - settings changed by defaultAdmin\n",
                CommandHost.Run("unzip", "-p -P \"it's secret\" " + audits + " audits.log").Output);
            Assert.NotEqual(0, CommandHost.Run("unzip", "-p -P secret " + audits + " audits.log").ExitCode);
        }

        [Fact]
        public void CreateLogPackageRefusesAPasswordForLogsAloneAndABlankOneForAudits()
        {
            var logs = host.Send(HttpMethod.Post, "/api/command/create_log_package", "{\"PackageType\":\"Log\",\"PackagePassword\":\"secret\"}").Body;
            Assert.Equal("InvalidParameters", logs.Get("Value"));

            var audits = host.Send(HttpMethod.Post, "/api/command/create_log_package", "{\"PackageType\":\"Audit\",\"PackagePassword\":\" \"}").Body;
            Assert.Equal("InvalidParameters", audits.Get("Value"));

            var none = host.Send(HttpMethod.Post, "/api/command/create_log_package", "{\"PackageType\":\"Uninitialized\"}").Body;
            Assert.Equal("InvalidParameters", none.Get("Value"));
        }

        [Fact]
        public void DebugControlStringReachesTheScriptWithOnlyTheAllowedCharacters()
        {
            var (status, body) = host.Send(HttpMethod.Post, "/api/command/DebugControlString", "{\"ControlString\":\"net=4; rm -rf /\"}");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("net=4; rm -rf /", body.Object("Result").Get("Details"));
            Assert.Equal("net4 rm -rf", File.ReadAllText(Path.Combine(host.Root, "rw/config/DebugControl")).TrimEnd('\n'));
        }

        [Fact]
        public void RebootRunsTheRebootCommandAfterAnswering()
        {
            var (status, body) = host.Send(HttpMethod.Post, "/api/command/reboot", "{}");

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Success", body.Object("Result").Get("Value"));
            string requests = Path.Combine(host.Root, "var/lib/appliance/requests");
            for (int i = 0; i < 100 && !File.Exists(requests); i++)
                Thread.Sleep(100);
            Assert.Contains(" MtxReboot", File.ReadAllText(requests));
        }
    }
}
