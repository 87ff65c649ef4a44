using System.Diagnostics;
using System.Text.Json;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The Tally page pairs the unit with another one, a decoder (an encoder pairs with decoders only).
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class TallyJobTests
    {
        private readonly WebUnit unit;

        public TallyJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void TallyBothUnitsKeepThePairingAndInLiveModeTheUnitsInputLightsTheDecodersOutput()
        {
            using var decoder = new PartnerDecoder(unit);
            using (var circuit = unit.SignIn())
            {
                var tally = circuit.ServiceProvider.GetRequiredService<IEncoderTallyViewModel>();
                tally.RemoteAddress = decoder.Address;
                tally.CallbackAddress = unit.Address.ToString().TrimEnd('/');
                var paired = tally.RegisterTally().Result;
                Assert.True(paired.IsSuccess, paired.ToString());
                Assert.True(tally.EnableLiveMode().Result.IsSuccess);
            }

            // Each unit keeps the pairing: the other's address, the same token, live mode on.
            using var session = unit.NewSession();
            var mine = JsonDocument.Parse(session.GetStringAsync("/api/context").Result).RootElement.GetProperty("Context").GetProperty("Settings").GetProperty("TallySettings");
            var theirs = decoder.Get("/api/context").GetProperty("Context").GetProperty("Settings").GetProperty("TallySettings");
            Assert.Equal(decoder.Address + "/", mine.GetProperty("RemoteAddress").GetString());
            Assert.Equal(unit.Address.ToString().TrimEnd('/'), theirs.GetProperty("RemoteAddress").GetString());
            Assert.Equal(mine.GetProperty("Token").GetString(), theirs.GetProperty("Token").GetString());
            Assert.True(mine.GetProperty("IsLiveEnabled").GetBoolean() && theirs.GetProperty("IsLiveEnabled").GetBoolean());

            // The unit's tally input 2 goes on: the decoder's output 2 follows.
            File.WriteAllText(Path.Combine(unit.Root, "sys/class/gpio/gpio41/value"), "1");
            Assert.True(WebUnit.Eventually(() => decoder.Get("/api/v2/tally").GetProperty("OutputStates").GetProperty("1").GetBoolean()), "the decoder's output is off");
        }
    }

    /// <summary>
    /// A second unit on this machine, a decoder: the daemon (015) on the board stand-in reporting the
    /// decoder's subsystem and its device API host (017), in their own folder, with the user accounts
    /// of the web UI's unit.
    /// </summary>
    public sealed class PartnerDecoder : IDisposable
    {
        private readonly List<Process> programs = new List<Process>();
        private readonly HttpClient client = new HttpClient();

        public PartnerDecoder(WebUnit unit)
        {
            Directory.CreateDirectory(Path.Combine(Root, "tmp"));
            Directory.CreateDirectory(Path.Combine(Root, "rw/config"));
            File.Copy(Path.Combine(unit.Root, "rw/config/QUALETRO.Users.db"), Path.Combine(Root, "rw/config/QUALETRO.Users.db"));
            WebUnit.Boot(Root);

            string port = WebUnit.FreePort().ToString();
            Address = "http://127.0.0.1:" + port;
            Start("QUALETRODevice.exe", "015_QUALETRODevice", ("XMSL_SUBSYSTEM_ID", "0x0602102B"));
            Start("QUALETRO.Device.WebServiceHost.exe", "017_QUALETRODeviceServiceInterface/Host", ("QUALETRO_DEVICE_API_PORT", port));
            if (!WebUnit.Eventually(() => { try { return client.GetAsync(Address + "/api/context").Result.IsSuccessStatusCode; } catch (AggregateException) { return false; } }, 90))
            {
                Dispose();
                throw new TimeoutException("The decoder's device API did not answer.");
            }
        }

        public string Address { get; }

        // Short: the daemon's IPC channel is a unix socket in Root/tmp, whose path holds at most 107 bytes.
        public string Root { get; } = "/tmp/partner-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public JsonElement Get(string path) => JsonDocument.Parse(client.GetStringAsync(Address + path).Result).RootElement;

        private void Start(string program, string project, params (string Name, string Value)[] environment)
        {
            string folder = WebUnit.OutputOf(project, "net48");
            var startInfo = new ProcessStartInfo("mono", program) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            startInfo.EnvironmentVariables["QUALETRO_ROOT"] = Root;
            startInfo.EnvironmentVariables["LD_LIBRARY_PATH"] = folder;
            startInfo.EnvironmentVariables["TMPDIR"] = Path.Combine(Root, "tmp");
            startInfo.EnvironmentVariables["PATH"] = Path.Combine(WebUnit.Repository, "stubs/appliance") + ":" + Path.Combine(WebUnit.Repository, "stubs/connmanctl") + ":" + startInfo.EnvironmentVariables["PATH"];
            startInfo.EnvironmentVariables.Remove("NOTIFY_SOCKET");
            foreach (var (name, value) in environment)
                startInfo.EnvironmentVariables[name] = value;
            var process = Process.Start(startInfo);
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            programs.Add(process);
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
            client.Dispose();
            Directory.Delete(Root, true);
        }
    }
}
