using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using Mono.Unix;
using Mono.Unix.Native;
using Xunit;

namespace UpdaterHost.Tests
{
    /// <summary>
    /// The updater host (002) as its program starts it on 127.0.0.1:8090, beside the device daemon (015),
    /// with the appliance's folders and the daemon's IPC socket in a test folder ($QUALETRO_ROOT, $TMPDIR).
    /// </summary>
    public class UpdaterHostJobTests
    {
        // bin/<Configuration>/net48 of the test, mapped onto the programs' output folders.
        static readonly string Configuration = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name;
        static readonly string RepoRoot = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));

        [Fact]
        public void HostAnswersAliveAndItsWatchdogFollowsIt()
        {
            // Short: the IPC sockets' paths in it must fit a socket address.
            string root = Path.Combine(Path.GetTempPath(), "uh-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string tmp = Path.Combine(root, "tmp");
            Directory.CreateDirectory(Path.Combine(root, "rw/config"));
            Directory.CreateDirectory(tmp);
            string notifyPath = Path.Combine(root, "notify");
            Process daemon = null, host = null;
            try
            {
                using (var notify = new Socket(AddressFamily.Unix, SocketType.Dgram, ProtocolType.Unspecified))
                {
                    notify.Bind(new UnixEndPoint(notifyPath));
                    notify.ReceiveTimeout = 1000;

                    daemon = Start(Path.Combine(RepoRoot, "015_QUALETRODevice/bin", Configuration, "net48"), "QUALETRODevice.exe", root, null);
                    // The daemon publishes its remoting server on this socket.
                    WaitFor(() => File.Exists(Path.Combine(tmp, "MatroxSv2RemoteDeviceServerIpc")), daemon, "the device daemon's IPC");

                    host = Start(Path.Combine(RepoRoot, "002_QUALETRODeviceUpdaterWebServiceH/bin", Configuration, "net48"),
                        "QUALETRO.Device.Updater.WebServiceHost.exe", root, notifyPath);
                    WaitFor(() => Received(notify) == "READY=1", host, "the updater host's start");

                    using (var client = new HttpClient())
                    {
                        var response = client.GetAsync("http://127.0.0.1:8090/api/updater/alive").Result;
                        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                        Assert.Contains("\"Value\":\"Success\"", response.Content.ReadAsStringAsync().Result);
                    }
                    // After READY the watchdog is fed only when the liveness check gets an answer.
                    Assert.Equal("WATCHDOG=1", Received(notify) ?? Received(notify));
                    Assert.True(IsAlive());

                    Syscall.kill(host.Id, Signum.SIGTERM);
                    Assert.True(host.WaitForExit(10000));
                    Assert.False(IsAlive());
                }
            }
            finally
            {
                Stop(host);
                Stop(daemon);
                Directory.Delete(root, true);
            }
        }

        /// <summary>The liveness check the host's watchdog runs (Program.OnIsAlive).</summary>
        private static bool IsAlive()
        {
            var program = Type.GetType("QUALETRO.Device.Updater.WebServiceHost.Program, QUALETRO.Device.Updater.WebServiceHost", true);
            return (bool)program.GetMethod("OnIsAlive").Invoke(null, null);
        }

        private static Process Start(string folder, string exe, string root, string notifySocket)
        {
            var startInfo = new ProcessStartInfo("mono", exe) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = root;
            startInfo.EnvironmentVariables["TMPDIR"] = Path.Combine(root, "tmp");
            startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = folder;
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(RepoRoot, "stubs/connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
            if (notifySocket == null)
                startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            else
                startInfo.EnvironmentVariables["NOTIFY_SOCKET"] = notifySocket;
            var process = Process.Start(startInfo);
            process.OutputDataReceived += (s, e) => Console.Error.WriteLine(exe + ": " + e.Data);
            process.BeginOutputReadLine();
            return process;
        }

        private static string Received(Socket notify)
        {
            var buffer = new byte[256];
            try
            {
                return Encoding.UTF8.GetString(buffer, 0, notify.Receive(buffer));
            }
            catch (SocketException)
            {
                return null;
            }
        }

        private static void WaitFor(Func<bool> condition, Process process, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (process.HasExited || clock.Elapsed > TimeSpan.FromSeconds(90))
                    throw new InvalidOperationException("No sign of " + what);
                Thread.Sleep(100);
            }
        }

        private static void Stop(Process process)
        {
            if (process == null)
                return;
            if (!process.HasExited)
            {
                Syscall.kill(process.Id, Signum.SIGTERM);
                if (!process.WaitForExit(10000))
                    process.Kill();
            }
            process.Dispose();
        }
    }
}
