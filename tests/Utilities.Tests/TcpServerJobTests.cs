using System.Diagnostics;
using Mono.Unix.Native;
using System.Net.Sockets;
using System.Text;
using TcpMonitorProtocol;
using Xunit;

namespace Utilities.Tests
{
    /// <summary>
    /// The discovery responder (006) as its program starts it, with the unit's identity in a test
    /// folder that $QUALETRO_ROOT points at.
    /// </summary>
    public class TcpServerJobTests : IDisposable
    {
        // bin/<Configuration>/net48 of the test, mapped onto 006's output folder.
        static readonly string ExeDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "../../../../../006_TcpServer/bin", new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name, "net48"));

        private const string Urn = "urn:example-org:device:encoder:1";
        private const string Udn = "uuid:6d1f0a52-2c55-4a8e-9a57-0c1b2e3f4a5b";

        private readonly string root = Path.Combine(Path.GetTempPath(), "tcpserver-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public TcpServerJobTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "rw/config"));
            File.WriteAllText(Path.Combine(root, "rw/config/DevicePersistentInfo.conf"), $"Urn={Urn}\nUdn={Udn}\n");

            var startInfo = new ProcessStartInfo("mono", "TcpServer.exe") { WorkingDirectory = ExeDir, UseShellExecute = false };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = root;
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            server = Process.Start(startInfo);
        }

        public void Dispose()
        {
            if (!server.HasExited)
            {
                Syscall.kill(server.Id, Signum.SIGTERM);
                if (!server.WaitForExit(10000))
                    server.Kill();
            }
            server.Dispose();
            Directory.Delete(root, true);
        }

        private TcpClient Connect()
        {
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    return new TcpClient("127.0.0.1", TcpMonitorDefinitions.PortNumber) { ReceiveTimeout = 5000 };
                }
                catch (SocketException) when (attempt < 100 && !server.HasExited)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static byte[] ReadToEnd(NetworkStream stream)
        {
            var data = new MemoryStream();
            var buffer = new byte[TcpMonitorDefinitions.MaxResponseSize];
            int length;
            while ((length = stream.Read(buffer, 0, buffer.Length)) > 0)
                data.Write(buffer, 0, length);
            return data.ToArray();
        }

        [Fact]
        public void AClientThatAsksGetsTheUnitsUrnAndUdnAndTheServerClosesAfterTheAck()
        {
            using (var client = Connect())
            {
                NetworkStream stream = client.GetStream();
                stream.Write(TcpMonitorDefinitions.ExpectedReq, 0, TcpMonitorDefinitions.ExpectedReq.Length);

                var response = new byte[TcpMonitorDefinitions.MaxResponseSize];
                int received = 0;
                while (received < 4 || received < 4 + BitConverter.ToInt32(response, 0))
                    received += stream.Read(response, received, response.Length - received);

                int length = BitConverter.ToInt32(response, 0);
                Assert.Equal($"{Urn}\r\n{Udn}\r\n\r\n", Encoding.UTF8.GetString(response, 4, length));
                Assert.True(TcpMonitorDefinitions.ParseResponse(response.Skip(4).Take(length).ToArray(), out string urn, out string uuid));
                Assert.Equal(Urn.Substring(4), urn);
                Assert.Equal(Udn.Substring(5), uuid);

                stream.Write(TcpMonitorDefinitions.ExpectedAck, 0, TcpMonitorDefinitions.ExpectedAck.Length);
                Assert.Empty(ReadToEnd(stream));
            }

            // The server goes on serving until SIGTERM.
            using (var client = Connect())
            {
                client.GetStream().Write(TcpMonitorDefinitions.ExpectedReq, 0, TcpMonitorDefinitions.ExpectedReq.Length);
                var prefix = new byte[4];
                Assert.Equal(4, client.GetStream().Read(prefix, 0, 4));
            }

            Syscall.kill(server.Id, Signum.SIGTERM);
            Assert.True(server.WaitForExit(10000));
        }

        [Theory]
        [InlineData("AreYouSv3Device")]
        [InlineData("AreYouSv2Device, anyone there?")]
        public void AWrongGreetingIsAnsweredByClosingTheConnection(string greeting)
        {
            using (var client = Connect())
            {
                byte[] request = Encoding.UTF8.GetBytes(greeting);
                client.GetStream().Write(request, 0, request.Length);
                Assert.Empty(ReadToEnd(client.GetStream()));
            }
        }
    }
}
