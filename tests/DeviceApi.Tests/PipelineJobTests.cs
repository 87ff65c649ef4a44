using System.Net;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using Xunit;

namespace DeviceApi.Tests
{
    /// <summary>
    /// The pipeline jobs on the encoder board: processors, their encoders, streamers and recorders,
    /// each applied to the daemon and read back from it.
    /// </summary>
    public class PipelineJobTests : IClassFixture<EncoderUnit>
    {
        private const string Processor = "{\"VideoPortIndex\":0,\"AudioPortIndex\":0,\"ProcessorSettings\":"
            + "{\"PixelFormat\":\"YUV420_8bits\",\"FrameSize\":{\"Width\":1920,\"Height\":1080},\"FrameRate\":{\"Numerator\":30,\"Denominator\":1}}}";

        private readonly EncoderUnit unit;

        public PipelineJobTests(EncoderUnit unit)
        {
            this.unit = unit;
        }

        private static void AssertSuccess(JsonObject body) => Assert.True(body.Object("Result").Get("Value") == "Success",
            string.Join("; ", (body.Object("Result").ArrayObjects("Results") ?? new List<JsonObject> { body.Object("Result") })
                .Where(r => r.Get("Value") != "Success").Select(r => r.Get("Source") + ": " + r.Get("Value") + " " + r.Get("Details"))));

        /// <summary>A new processor on the first input, with the encoder the service gives it.</summary>
        private (string Processor, string Encoder) AddProcessor()
        {
            var (status, added) = unit.Send(HttpMethod.Post, "/api/v2/processors", Processor);
            Assert.Equal(HttpStatusCode.Created, status);
            string processor = added.Object("Processor").Get("ProcessorGUID");
            return (processor, unit.Get($"/api/v2/processors/{processor}/encoders").ArrayObjects("Encoders").Single().Get("EncoderGUID"));
        }

        [Fact]
        public void ProcessorsAreAddedReadSetAndDeleted()
        {
            Assert.Equal(HttpStatusCode.Unauthorized, unit.Send(HttpMethod.Post, "/api/v2/processors", Processor, user: null).Status);
            // The audio port is one of the fields the service checks.
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Post, "/api/v2/processors", Processor.Replace("\"AudioPortIndex\":0,", "")).Status);

            string id = AddProcessor().Processor;
            var processor = unit.Get("/api/v2/processors/" + id).ArrayObjects("Processors").Single();
            Assert.Equal("1920", processor.Object("ProcessorInfo").Object("Settings").Object("FrameSize").Get("Width"));

            string resized = processor.ToJson().Replace("\"FrameSize\":{\"Width\":1920,\"Height\":1080}", "\"FrameSize\":{\"Width\":1280,\"Height\":720}");
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/processors/" + id, "{\"VideoPortIndex\":0,\"AudioPortIndex\":0,\"Processor\":" + resized + "}").Body);
            Assert.Equal("1280", unit.Get("/api/v2/processors/" + id).ArrayObjects("Processors").Single()
                .Object("ProcessorInfo").Object("Settings").Object("FrameSize").Get("Width"));

            AssertSuccess(unit.Send(HttpMethod.Delete, "/api/v2/processors/" + id).Body);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, "/api/v2/processors/" + id).Status);
        }

        [Fact]
        public void PendingChangesAreKeptApartUntilTheAppliedSettingsChange()
        {
            var (status, added) = unit.Send(HttpMethod.Post, "/api/v2/processors?PendingChanges=true", Processor);
            Assert.Equal(HttpStatusCode.Created, status);
            string pending = added.Object("Processor").Get("ProcessorGUID");
            var (encoderStatus, _) = unit.Send(HttpMethod.Post, $"/api/v2/processors/{pending}/encoders?PendingChanges=true", "{\"EncoderSettings\":{}}");
            Assert.Equal(HttpStatusCode.Created, encoderStatus);

            Assert.Contains(pending, unit.Get("/api/v2/processors?PendingChanges=true").ArrayObjects("Processors").Select(p => p.Get("ProcessorGUID")));
            Assert.Single(unit.Get($"/api/v2/processors/{pending}/encoders?PendingChanges=true").ArrayObjects("Encoders"));
            Assert.DoesNotContain(pending, unit.Get("/api/v2/processors").ArrayObjects("Processors").Select(p => p.Get("ProcessorGUID")));

            // Settings applied meanwhile replace the pending copy.
            AddProcessor();
            Assert.DoesNotContain(pending, unit.Get("/api/v2/processors?PendingChanges=true").ArrayObjects("Processors").Select(p => p.Get("ProcessorGUID")));
        }

        [Fact]
        public void EncodersAreAddedSetAndDeleted()
        {
            string processor = AddProcessor().Processor;
            string encoders = $"/api/v2/processors/{processor}/encoders";

            // Settings without their video section are refused, on adding and on setting.
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Post, encoders, "{\"EncoderSettings\":{\"Video\":null}}").Status);
            var (status, added) = unit.Send(HttpMethod.Post, encoders, "{\"EncoderSettings\":{\"Video\":{\"TargetBitrate\":8000}}}");
            Assert.Equal(HttpStatusCode.Created, status);
            string id = added.Object("Encoder").Get("EncoderGUID");
            var encoder = unit.Get(encoders + "/" + id).ArrayObjects("Encoders").Single();
            Assert.Contains("\"TargetBitrate\":8000", encoder.ToJson());
            // Neither another module nor another processor's encoder is an encoder of this processor.
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, encoders + "/" + processor).Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, encoders + "/" + AddProcessor().Encoder).Status);

            // A route naming the processor, a module of several inputs, names no encoder.
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Put, encoders + "/" + processor, "{\"Encoder\":" + encoder.ToJson() + "}").Status);
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Put, encoders + "/" + id + "?PendingChanges=true", "{\"Encoder\":{\"EncoderInfo\":{\"Settings\":{\"Video\":null}}}}").Status);
            AssertSuccess(unit.Send(HttpMethod.Put, encoders + "/" + id, "{\"Encoder\":" + encoder.ToJson().Replace("\"TargetBitrate\":8000", "\"TargetBitrate\":4000") + "}").Body);
            Assert.Contains("\"TargetBitrate\":4000", unit.Get(encoders + "/" + id).ArrayObjects("Encoders").Single().ToJson());

            AssertSuccess(unit.Send(HttpMethod.Delete, encoders + "/" + id).Body);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, encoders + "/" + id).Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, $"/api/v2/processors/{Guid.NewGuid():N}/encoders").Status);
        }

        [Fact]
        public void StreamersOfEveryProtocolAreAddedReadSetAndDeleted()
        {
            var (processor, encoder) = AddProcessor();
            string streamers = $"/api/v2/processors/{processor}/encoders/{encoder}/streamers";
            var settings = new Dictionary<string, string>
            {
                ["rtsp"] = "\"PathSuffix\":\"S9\"",
                ["rtmp"] = "\"PushLocation\":\"rtmp://127.0.0.1/live/key\",\"StreamSourceAddress\":\"AutomaticIPv4\"",
                ["mpeg2ts"] = "\"BasePort\":17000",
                ["rtp"] = "\"BasePort\":18000",
                ["srt"] = "\"BasePort\":19000",
            };
            // A route naming the processor, a module of several inputs, names no streamer.
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Put, $"{streamers}/rtsp/{processor}", "{\"Stream\":{\"StreamerInfo\":{\"FriendlyName\":\"x\"}}}").Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Delete, $"{streamers}/{processor}").Status);
            foreach (var protocol in settings)
            {
                var (status, added) = unit.Send(HttpMethod.Post, $"{streamers}/{protocol.Key}",
                    "{\"StreamerSettings\":{\"FriendlyName\":\"" + protocol.Key + "-1\"," + protocol.Value + "}}");
                Assert.True(status == HttpStatusCode.Created, protocol.Key + ": " + added.ToJson());
                var streamer = unit.Get($"{streamers}/{protocol.Key}").ArrayObjects("Streamers").Single(s => s.Object("StreamerInfo").Get("FriendlyName") == protocol.Key + "-1");
                string id = streamer.Get("StreamerGUID");

                string renamed = streamer.ToJson().Replace("\"FriendlyName\":\"" + protocol.Key + "-1\"", "\"FriendlyName\":\"" + protocol.Key + "-2\"");
                AssertSuccess(unit.Send(HttpMethod.Put, $"{streamers}/{protocol.Key}/{id}", "{\"Stream\":" + renamed + "}").Body);
                Assert.Equal(protocol.Key + "-2", unit.Get($"{streamers}/{protocol.Key}/{id}").ArrayObjects("Streamers").Single().Object("StreamerInfo").Get("FriendlyName"));
                Assert.Contains(id, unit.Get(streamers).ArrayObjects("Streamers").Select(s => s.Get("StreamerGUID")));

                AssertSuccess(unit.Send(HttpMethod.Delete, $"{streamers}/{id}").Body);
                Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, $"{streamers}/{protocol.Key}/{id}").Status);
            }
        }

        [Fact]
        public void SrtStatisticsAreAskedOfAnSrtStreamer()
        {
            var (processor, encoder) = AddProcessor();
            string streamers = $"/api/v2/processors/{processor}/encoders/{encoder}/streamers";
            string rtsp = unit.Get(streamers + "/rtsp").ArrayObjects("Streamers").First().Get("StreamerGUID");
            Assert.Equal(HttpStatusCode.Created, unit.Send(HttpMethod.Post, streamers + "/srt",
                "{\"StreamerSettings\":{\"FriendlyName\":\"srt-stats\",\"BasePort\":19100,\"Latency\":250}}").Status);
            string srt = unit.Get(streamers + "/srt").ArrayObjects("Streamers").Single(s => s.Object("StreamerInfo").Get("FriendlyName") == "srt-stats").Get("StreamerGUID");

            // The link's counters come with the daemon's statistics, once a second; until then the answer has no content.
            JsonObject link = null;
            for (int attempt = 0; attempt < 50 && link == null; attempt++, Thread.Sleep(100))
                link = unit.Send(HttpMethod.Get, $"{streamers}/srt/{srt}/stats").Body?.Object("Statistics").Object(srt);
            Assert.True(link != null, "No statistics of the SRT streamer");
            Assert.Equal("250", link.Get("InstantaneousSendTsbPdDelayMs"));
            Assert.True(long.Parse(link.Get("AccumulatedTotalPackets")) > 0);
            Assert.Contains(srt, unit.Get($"{streamers}/srt/stats").Object("Statistics").Keys);

            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Get, $"{streamers}/srt/{rtsp}/stats").Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, $"{streamers}/srt/{Guid.NewGuid():N}/stats").Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, $"{streamers}/rtsp/{Guid.NewGuid():N}").Status);

            // An SRT update of the RTSP streamer replaces it, as the other protocols' updates do.
            Assert.Equal(HttpStatusCode.OK, unit.Send(HttpMethod.Put, $"{streamers}/srt/{rtsp}", "{\"Stream\":{\"StreamerInfo\":{\"FriendlyName\":\"srt-rtsp\",\"BasePort\":19300}}}").Status);
        }

        [Fact]
        public void ModulesAreStoppedAndStartedByUserAction()
        {
            AddProcessor();
            string streamer = unit.Get("/api/modules/startable").ArrayObjects("StartableModulesInfo").First().Get("ModuleID");
            Assert.Contains(streamer, unit.Get("/api/modules").ArrayObjects("Modules").Select(m => m.Get("ModuleID")));
            Assert.NotEmpty(unit.Get("/api/streams").ArrayObjects("Streams"));

            Assert.Equal("Success", unit.Send(HttpMethod.Put, $"/api/modules/{streamer}/useraction", "{\"UserAction\":\"Stop\"}").Body.Object("Result").Get("Value"));
            Assert.Equal("true", unit.Get($"/api/modules/{streamer}/stopped").Get("Stopped"));
            Assert.Equal("Success", unit.Send(HttpMethod.Put, $"/api/modules/{streamer}/useraction", "{\"UserAction\":\"Start\"}").Body.Object("Result").Get("Value"));
            Assert.Equal("true", unit.Get($"/api/modules/{streamer}/started").Get("Started"));
            Assert.Equal("Start", unit.Get($"/api/modules/{streamer}/useraction").Get("UserAction"));
        }

        /// <summary>True once the unit's information reports the recorder's recording state as expected.</summary>
        private bool WaitForRecording(string recorder, bool recording)
        {
            for (int attempt = 0; attempt < 100; attempt++, Thread.Sleep(100))
            {
                var information = unit.Get("/api/context").Object("Context").Object("Info").Object("RecordersInformation");
                if ((information?.Object(recorder)?.Get("IsRecording") == "true") == recording)
                    return true;
            }
            return false;
        }

        [Fact]
        public void RecordersAreAddedStartedAndStopped()
        {
            Assert.True(unit.DriveMounted, "A tmpfs could not be mounted (the test needs root)");
            var (processor, encoder) = AddProcessor();
            string recorders = $"/api/v2/processors/{processor}/encoders/{encoder}/recorders";

            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Post, recorders, "{}").Status);
            var (status, added) = unit.Send(HttpMethod.Post, recorders, "{\"RecorderSettings\":{\"RecordingPath\":\"USBKEY\",\"FileNamePrefix\":\"rec\"}}");
            Assert.Equal(HttpStatusCode.Created, status);
            string id = added.Object("Recorder").Get("ModuleID");
            Assert.Equal("rec", unit.Get(recorders + "/" + id).ArrayObjects("Recorders").Single().Object("Settings").Get("FileNamePrefix"));
            // A route naming the processor as the recorder or the encoder finds no recorder.
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, recorders + "/" + processor).Status);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Delete, recorders + "/" + processor).Status);
            Assert.Empty(unit.Get($"/api/v2/processors/{processor}/encoders/{processor}/recorders").ArrayObjects("Recorders"));
            // A recording share the device cannot reach is refused with an error status; credentials without a user name forget it.
            const string share = "{\"Path\":\"//share.invalid/recordings\",\"Credentials\":";
            Assert.Equal(HttpStatusCode.InternalServerError, unit.Send(HttpMethod.Put, "/api/v2/networkshare", share + "{\"UserName\":\"recorder\",\"Password\":\"secret\"}}").Status);
            AssertSuccess(unit.Send(HttpMethod.Put, "/api/v2/networkshare", share + "{}}").Body);

            AssertSuccess(unit.Send(HttpMethod.Put, recorders + "/" + id + "/start", "{}").Body);
            // The board's file writer is created on the drive and fed by the running capture of the processor's input.
            string writer = unit.BoardState.Single(l => l.Contains(" Dst_WriteFile ")).Split(' ')[1];
            string capture = unit.BoardState.Single(l => l.StartsWith("link ") && l.EndsWith(" " + writer + " input=0 video")).Split(' ')[1];
            Assert.StartsWith($"module {capture} Src_Capture port=0 started=1 ", unit.BoardState.Single(l => l.StartsWith($"module {capture} ")));
            // The unit reports the recorder recording once the board has opened its file on the drive.
            Assert.True(WaitForRecording(id, true), "The recorder is not reported as recording");
            Assert.Single(Directory.GetFiles(unit.DrivePath, "rec_*.mp4"));

            AssertSuccess(unit.Send(HttpMethod.Put, recorders + "/" + id + "/stop", "{}").Body);
            Assert.Equal("Stop", unit.Get(recorders + "/" + id).ArrayObjects("Recorders").Single().Object("Settings").Get("UserAction"));
            Assert.DoesNotContain(unit.BoardState, l => l.Contains(" Dst_WriteFile "));
            // Once the file is closed the recorder is no longer recording; a file of 5 seconds or less is deleted.
            Assert.True(WaitForRecording(id, false), "The stopped recorder is still reported as recording");
            Assert.Empty(Directory.GetFiles(unit.DrivePath));
            AssertSuccess(unit.Send(HttpMethod.Delete, recorders + "/" + id).Body);
            Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, recorders + "/" + id).Status);
        }
    }
}
