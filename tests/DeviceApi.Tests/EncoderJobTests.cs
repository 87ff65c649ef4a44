using System.Diagnostics;
using System.Net;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using Xunit;

namespace DeviceApi.Tests
{
    /// <summary>One test per job of the device API on the encoder board, over HTTP; the values come from the daemon.</summary>
    public class EncoderJobTests : IClassFixture<EncoderUnit>
    {
        private readonly EncoderUnit unit;

        public EncoderJobTests(EncoderUnit unit)
        {
            this.unit = unit;
        }

        private static void AssertSuccess(JsonObject body) => Assert.True(body.Object("Result").Get("Value") == "Success",
            string.Join("; ", (body.Object("Result").ArrayObjects("Results") ?? new List<JsonObject> { body.Object("Result") })
                .Where(r => r.Get("Value") != "Success").Select(r => r.Get("Source") + ": " + r.Get("Value") + " " + r.Get("Details"))));

        [Fact]
        public void ContextCarriesTheBoardAndAppliedSettingsComeBack()
        {
            var context = unit.Get("/api/context").Object("Context");
            Assert.Equal("STANDIN0001", context.Object("Info").Get("SerialNumber"));
            var settings = context.Object("Settings");
            settings["FriendlyName"] = "Unit-42";
            string request = "{\"Settings\":" + settings.ToJson() + "}";

            Assert.Equal(HttpStatusCode.Unauthorized, unit.Send(HttpMethod.Put, "/api/context/settings", request, user: null).Status);
            var (status, applied) = unit.Send(HttpMethod.Put, "/api/context/settings", request);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Unit-42", applied.Object("Context").Object("Settings").Get("FriendlyName"));

            Assert.Equal("Unit-42", unit.Get("/api/context/settings/friendly_name").Get("FriendlyName"));
            Assert.Equal("Unit-42", unit.Get("/api/boardInformation/friendly_name").Get("FriendlyName"));
        }

        [Fact]
        public void TimeIsSetThroughTheSystemClock()
        {
            var result = unit.Send(HttpMethod.Put, "/api/time", "{\"Time\":{\"Year\":2030,\"Month\":1,\"Day\":2,\"Hour\":3,\"Minute\":4,\"Second\":5}}").Body;

            Assert.Equal("Success", result.Get("Value"));
            string local = new DateTime(2030, 1, 2, 3, 4, 5, DateTimeKind.Utc).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            // The clock stand-in keeps the time it was asked to set.
            Assert.Equal(local, File.ReadAllText(Path.Combine(unit.Root, "var/lib/timedatectl/time")).Trim());
        }

        [Fact]
        public void AudioGainMuteAndVolumeReachTheBoard()
        {
            var dynamicSettings = unit.Get("/api/context").Object("Context").Object("DynamicSettings");
            string input = dynamicSettings.ArrayObjects("InputsSettings")[0].Get("PortIndex");
            string output = dynamicSettings.ArrayObjects("OutputsSettings")[0].Get("PortIndex");

            var gain = unit.Send(HttpMethod.Put, $"/api/context/dynamicsettings/input/{input}/gain", "{\"Gain\":12}").Body;
            AssertSuccess(gain);
            Assert.Equal("12", gain.Get("Gain"));
            AssertSuccess(unit.Send(HttpMethod.Put, $"/api/context/dynamicsettings/input/{input}/mute", "{\"Mute\":true}").Body);
            AssertSuccess(unit.Send(HttpMethod.Put, $"/api/context/dynamicsettings/output/{output}/volume", "{\"Volume\":40}").Body);
            AssertSuccess(unit.Send(HttpMethod.Put, $"/api/context/dynamicsettings/output/{output}/mute", "{\"Mute\":true}").Body);

            dynamicSettings = unit.Get("/api/context").Object("Context").Object("DynamicSettings");
            Assert.Equal("12", dynamicSettings.ArrayObjects("InputsSettings")[0].Get("Gain"));
            Assert.Equal("true", dynamicSettings.ArrayObjects("InputsSettings")[0].Get("Mute"));
            Assert.Equal("40", dynamicSettings.ArrayObjects("OutputsSettings")[0].Get("Volume"));
            Assert.Equal("true", dynamicSettings.ArrayObjects("OutputsSettings")[0].Get("Mute"));

            // A video connector has no gain: the daemon refuses the port.
            Assert.Equal("InvalidParameters", unit.Send(HttpMethod.Put, "/api/context/dynamicsettings/input/0/gain", "{\"Gain\":12}").Body.Object("Result").Get("Value"));
            Assert.Equal(HttpStatusCode.Unauthorized, unit.Send(HttpMethod.Put, $"/api/context/dynamicsettings/output/{output}/volume", "{\"Volume\":40}", user: null).Status);
        }

        [Fact]
        public void StatusStatisticsAndFriendlyName()
        {
            Assert.Equal("XMSL stand-in board", unit.Get("/api/v2/status").Object("Information").Get("ProductName"));
            var statistics = unit.WaitForStatistics();
            Assert.NotEmpty(statistics);
            Assert.Contains("Codec", statistics.Last().ArrayObjects("Thermometers").Select(t => t.Get("Name")));

            var named = unit.Send(HttpMethod.Put, "/api/v2/status/friendlyname", "{\"FriendlyName\":\"Studio-A\"}").Body;
            Assert.Equal("Studio-A", named.Get("FriendlyName"));
            Assert.Equal("Studio-A", unit.Get("/api/v2/status/friendlyname").Get("FriendlyName"));
        }

        [Fact]
        public void ModuleStatisticsOfEveryModule()
        {
            unit.WaitForStatistics();
            var (status, body) = unit.Send(HttpMethod.Get, "/api/v2/moduleStatistics");
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.NotEmpty(body.ArrayObjects("ModuleStatistics"));
        }

        [Fact]
        public void BoardInformation()
        {
            Assert.Equal("STANDIN0001", unit.Get("/api/boardInformation/serial").Get("SerialNumber"));
            Assert.Equal("XMSL stand-in board", unit.Get("/api/boardInformation/product_name").Get("ProductName"));
            Assert.Equal("Success", unit.Get("/api/boardInformation/build_version").Object("Result").Get("Value"));
        }

        [Fact]
        public void ConnectorsAreListedAndSet()
        {
            var connectors = unit.Get("/api/v2/connectors");
            Assert.Equal("[0,1]", connectors.GetUnescaped("SdiInputIndex"));
            // The board's analog audio input follows its video inputs.
            Assert.Equal("[2]", connectors.GetUnescaped("AnalogAudioInputIndex"));
            Assert.Equal("AnalogAudio", unit.Get("/api/v2/connectors/input/analogAudio/2").ArrayObjects("Connectors").Single().Get("Type"));

            var sdi = unit.Get("/api/v2/connectors/input/sdi/0").ArrayObjects("Connectors").Single();
            sdi["FriendlyName"] = "Camera 1";
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/connectors/input/sdi/0", "{\"Connector\":" + sdi.ToJson() + "}").Body);
            Assert.Equal("Camera 1", unit.Get("/api/v2/connectors/input/sdi/0").ArrayObjects("Connectors").Single().Get("FriendlyName"));
            sdi["FriendlyName"] = "Camera/1";
            Assert.Equal(HttpStatusCode.Gone, unit.Send(HttpMethod.Put, "/api/v2/connectors/input/sdi/0", "{\"Connector\":" + sdi.ToJson() + "}").Status);

            // The second analog audio output is the one the board's default pipeline drives.
            string output = connectors.GetUnescaped("AnalogAudioOutputIndex").Trim('[', ']').Split(',').Last();
            var analog = unit.Get("/api/v2/connectors/output/analogAudio/" + output).ArrayObjects("Connectors").Single();
            Assert.Equal("AnalogAudio", analog.Get("Type"));
            // It plays the first input's audio, muted.
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/connectors/output/analogAudio/" + output,
                "{\"Connector\":" + analog.ToJson().Replace("\"IsAudioMute\":false", "\"IsAudioMute\":true") + "}").Body);
            var context = unit.Get("/api/context").Object("Context");
            Assert.Equal("true", context.Object("DynamicSettings").ArrayObjects("OutputsSettings").Single(o => o.Get("PortIndex") == output).Get("Mute"));
            var module = context.Object("Settings").Object("Pipeline").ArrayObjects("Modules").Single(m => m.Get("__type").StartsWith("QUALETRO.Types.AnalogAudioOutput,"));
            Assert.Equal("AudioCapture", module.Object("In").Get("ModuleType"));

            // The board has no DisplayPort output.
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, "/api/v2/connectors/output/displayPort").Status);
        }

        [Fact]
        public void APendingAnalogAudioInputChangeIsKeptApart()
        {
            var analog = unit.Get("/api/v2/connectors/input/analogAudio/2").ArrayObjects("Connectors").Single();
            Assert.Equal(HttpStatusCode.OK, unit.Send(HttpMethod.Put, "/api/v2/connectors/input/analogAudio/2?PendingChanges=true",
                "{\"Connector\":" + analog.ToJson().Replace("\"IsEnabled\":true", "\"IsEnabled\":false") + "}").Status);
            var capture = unit.Get("/api/context").Object("Context").Object("Settings").Object("Pipeline").ArrayObjects("Modules")
                .Single(m => m.Get("__type").StartsWith("QUALETRO.Types.AnalogAudioCapture,"));
            Assert.Equal("Start", capture.Object("Settings").Get("UserAction"));
        }

        [Fact]
        public void APreviewedInputsPictureIsWrittenUnderItsPreviewUrl()
        {
            DateTime asked = DateTime.UtcNow.AddSeconds(-1);
            var sdi = unit.Get("/api/v2/connectors/input/sdi/1").ArrayObjects("Connectors").Single();
            sdi["FriendlyName"] = "Camera 2";
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/connectors/input/sdi/1",
                "{\"Connector\":" + sdi.ToJson().Replace("\"EnablePreviews\":false", "\"EnablePreviews\":true") + "}").Body);
            // The web UI reads the same name (FullSizeSnapshot{PortIndex - 1}.png of its one-based port) in /tmp/previews,
            // which the front server serves as /files/previews.
            string url = unit.Get("/api/v2/connectors/input/sdi/1").ArrayObjects("Connectors").Single().Object("InputInfo").Get("PreviewURL");
            Assert.Equal("/files/previews/FullSizeSnapshot1.png", url);
            string picture = "/tmp/previews/" + Path.GetFileName(url);
            for (int attempt = 0; attempt < 100 && !(File.Exists(picture) && File.GetLastWriteTimeUtc(picture) > asked); attempt++)
                Thread.Sleep(100);
            Assert.True(File.Exists(picture) && File.GetLastWriteTimeUtc(picture) > asked, picture + " was not written");
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(picture).Take(4).ToArray());
        }

        [Fact]
        public void TallyPairingIsAppliedAndItsTokenChecked()
        {
            // The unit is paired with itself: the tally inputs it sends to the other unit come back on its own outputs.
            string register = "{\"IPAddress\":\"" + unit.BaseUrl + "\",\"CallbackAddress\":\"" + unit.BaseUrl + "\",\"AuthToken\":\"t0k3n\",\"DeviceType\":\"Decoder\"}";
            // An encoder pairs with a decoder only.
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Post, "/api/v2/tally", register.Replace("Decoder", "Encoder")).Status);
            AssertSuccess(unit.Send(HttpMethod.Post, "/api/v2/tally", register).Body);
            Assert.Equal("t0k3n", unit.Get("/api/context").Object("Context").Object("Settings").Object("TallySettings").Get("Token"));
            Assert.Equal(HttpStatusCode.Unauthorized, unit.Send(HttpMethod.Put, "/api/v2/tally/live", "{\"IsEnabled\":true,\"AuthToken\":\"wrong\"}").Status);
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/tally/live", "{\"IsEnabled\":true,\"AuthToken\":\"t0k3n\"}").Body);

            // The board's kernel turns tally input 1 on.
            File.WriteAllText(Path.Combine(unit.Root, "sys/class/gpio/gpio41/value"), "1");
            JsonObject tally = null;
            for (int attempt = 0; attempt < 50 && tally?.Object("OutputStates").Get("1") != "true"; attempt++, Thread.Sleep(100))
                tally = unit.Get("/api/v2/tally");
            Assert.Equal("true", tally.Object("InputStates").Get("1"));
            Assert.Equal("true", tally.Object("OutputStates").Get("1"));
            Assert.Equal("false", tally.Object("OutputStates").Get("0"));

            // Unpairing waits for the live mode to end.
            Assert.Equal(HttpStatusCode.Forbidden, unit.Send(HttpMethod.Delete, "/api/v2/tally?AuthToken=t0k3n").Status);
        }

        [Fact]
        public void TheDaemonsErrorsAreInTheDeviceLog()
        {
            // The board's kernel has not exported the last tally output's GPIO line: the daemon logs an error.
            Directory.Delete(Path.Combine(unit.Root, "sys/class/gpio/gpio51"), true);
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Put, "/api/v2/tally/7?Enabled=true&AuthToken=t0k3n").Status);

            // It is among the unit's messages, as the web UI asks for them; the daemon's routine information is not.
            List<JsonObject> logs = null;
            for (int attempt = 0; attempt < 50 && logs?.Any(l => l.Get("Message").Contains("GPIO 51 could not be set")) != true; attempt++, Thread.Sleep(100))
                logs = unit.Get("/api/getInfoLogs").ArrayObjects("InfoLogs");
            var entry = logs.Single(l => l.Get("Message").Contains("GPIO 51 could not be set"));
            Assert.StartsWith("ERROR ", entry.Get("Message"));
            Assert.True(DateTime.TryParse(entry.Get("Time"), out _), entry.Get("Time"));
            Assert.All(logs, l => Assert.DoesNotMatch("^(INFO|DEBUG) ", l.Get("Message")));
        }

        [Fact]
        public void EjectUnmountsTheDrive()
        {
            Assert.True(unit.DriveMounted, "A tmpfs could not be mounted (the test needs root)");
            Assert.Equal(HttpStatusCode.Unauthorized, unit.Send(HttpMethod.Post, "/api/usb/USBKEY/eject", "{}", user: null).Status);
            AssertSuccess(unit.Send(HttpMethod.Post, "/api/usb/USBKEY/eject", "{}").Body);
            Assert.False(unit.IsDriveInMounts);
            // The host has the daemon's new information once it has sent it.
            List<JsonObject> storages = null;
            for (int attempt = 0; attempt < 50 && storages?.Count != 0; attempt++, Thread.Sleep(100))
                storages = unit.Get("/api/context").Object("Context").Object("Info").ArrayObjects("StoragesInformation");
            Assert.Empty(storages);

            // The drive is gone: a second eject finds none.
            var body = unit.Send(HttpMethod.Post, "/api/usb/USBKEY/eject", "{}").Body;
            Assert.Equal("OperationInvalid", body.Object("Result").Get("Value"));
            Assert.Equal("No drive USBKEY", body.Object("Result").Get("Details"));
        }
    }

    /// <summary>The device API host started before its daemon, which then drops and starts again.</summary>
    public class DaemonRestartJobTests : IClassFixture<HostOnly>
    {
        private readonly HostOnly host;

        public DaemonRestartJobTests(HostOnly host)
        {
            this.host = host;
        }

        [Fact]
        public void TheHostOutlivesADaemonDroppingWhileItAttachesAndAttachesToTheNextStart()
        {
            // The host tries to attach every 5 seconds. The daemon is killed just after the host has
            // connected to its channel (the socket in the temp folder other than the host's event
            // channel), while the host subscribes to its events and reads its context.
            Process device = host.StartDevice();
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed < TimeSpan.FromMinutes(2) && !File.ReadLines("/proc/net/unix")
                .Select(l => l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Any(f => f.Length == 8 && f[5] == "03" && f[7].StartsWith(host.TempFolder + "/") && !f[7].Contains("DeviceContextHelperChannel")))
                Thread.Sleep(1);
            Thread.Sleep(20);
            device.Kill();
            Thread.Sleep(7000);
            Assert.False(host.ApiHost.HasExited, "The device API host ended");

            host.StartDevice();
            List<JsonObject> statistics = null;
            for (int attempt = 0; attempt < 600 && !(statistics?.Count > 0); attempt++, Thread.Sleep(100))
                statistics = host.Get("/api/v2/statistics").ArrayObjects("DeviceStatistics");
            Assert.NotEmpty(statistics);
        }
    }
}
