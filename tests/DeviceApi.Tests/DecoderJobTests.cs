using System.Net;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using Xunit;

namespace DeviceApi.Tests
{
    /// <summary>The input streams a decoder receives, on the board stand-in reporting the decoder's subsystem.</summary>
    public class DecoderJobTests : IClassFixture<DecoderUnit>
    {
        private readonly DecoderUnit unit;

        public DecoderJobTests(DecoderUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void InputStreamsOfEveryProtocolAreAddedReadSetAndDeleted()
        {
            // The encoder's jobs are refused on a decoder.
            Assert.Equal(HttpStatusCode.BadRequest, unit.Send(HttpMethod.Get, "/api/v2/processors").Status);

            foreach (string protocol in new[] { "srt", "rtsp", "rtp", "mpeg2ts" })
            {
                var (status, added) = unit.Send(HttpMethod.Post, "/api/v2/inputStreams/" + protocol, "{\"InputStreamSettings\":{\"FriendlyName\":\"" + protocol + "-1\"}}");
                Assert.True(status == HttpStatusCode.Created, protocol + ": " + added.ToJson());
                var stream = unit.Get("/api/v2/inputStreams/" + protocol).ArrayObjects("InputStreams").Single(s => s.Object("StreamerInfo").Get("FriendlyName") == protocol + "-1");
                string id = stream.Get("StreamerGUID");
                Assert.Contains(id, unit.Get("/api/v2/inputStreams").ArrayObjects("InputStreams").Select(s => s.Get("StreamerGUID")));

                string renamed = stream.ToJson().Replace("\"FriendlyName\":\"" + protocol + "-1\"", "\"FriendlyName\":\"" + protocol + "-2\"");
                var set = unit.Send(HttpMethod.Put, $"/api/v2/inputStreams/{protocol}/{id}", "{\"InputStream\":" + renamed + "}").Body;
                Assert.True(set.Object("Result").Get("Value") == "Success", set.ToJson());
                Assert.Equal(protocol + "-2", unit.Get($"/api/v2/inputStreams/{protocol}/{id}").ArrayObjects("InputStreams").Single().Object("StreamerInfo").Get("FriendlyName"));

                if (protocol == "srt")
                {
                    // A receiver with no live SRT link has no statistics.
                    unit.WaitForStatistics();
                    var stats = unit.Send(HttpMethod.Get, $"/api/v2/inputStreams/srt/{id}/stats");
                    Assert.True(stats.Status == HttpStatusCode.NoContent, stats.Status + " " + stats.Body?.ToJson());
                }

                Assert.Equal("Success", unit.Send(HttpMethod.Delete, "/api/v2/inputStreams/" + id).Body.Object("Result").Get("Value"));
                Assert.Equal(HttpStatusCode.NotFound, unit.Send(HttpMethod.Get, $"/api/v2/inputStreams/{protocol}/{id}").Status);
            }
        }
    }
}
