using System.Net;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The unit as a decoder: the board stand-in reports the decoder's subsystem, so the web UI
    /// offers the Decode page. (Its own test process: the encoder unit of Web.Tests is another.)
    /// </summary>
    public sealed class DecoderWebUnit : WebUnit
    {
        public DecoderWebUnit() : base("0x0602102B")
        {
        }
    }

    [CollectionDefinition(nameof(DecoderWebUnit))]
    public class DecoderWebUnitCollection : ICollectionFixture<DecoderWebUnit>
    {
    }

    /// <summary>
    /// The Decode page's job, through its services and view models as a signed-in circuit has
    /// them: an input stream added, given its address and chosen on an SDI output, applied as the
    /// layout's Apply does; the unit's board receives it on that output.
    /// </summary>
    [Collection(nameof(DecoderWebUnit))]
    public class DecodeJobTests
    {
        private readonly DecoderWebUnit unit;

        public DecodeJobTests(DecoderWebUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void DecodeAnInputStreamChosenOnAnOutputIsReceivedOnTheUnitAfterApply()
        {
            using (var session = unit.SignedInSession())
            {
                var page = session.GetAsync("/edge/Decode").Result;
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                Assert.Contains("Genlock", page.Content.ReadAsStringAsync().Result);
            }

            using (var circuit = unit.SignIn())
            {
                var services = circuit.ServiceProvider;
                var pipeline = services.GetRequiredService<IPipelineService>();
                // The page's add button, then the stream's settings panel.
                pipeline.AddStreamer(null, StreamingProtocol.RTSP);
                var stream = pipeline.GetModules(typeof(Streamer<RTSPSettings>)).Cast<Streamer<RTSPSettings>>().Single(s => s.In == null);
                var client = services.GetRequiredService<INetClientRTSPViewModel>();
                client.StreamerModule = stream;
                client.ClientStreamURL = "rtsp://127.0.0.1:8554/webtest";
                // The output's panel: the stream chosen as its input.
                var output = (IOutputViewModel)services.GetRequiredService<IViewModelFactory>().GetViewModel(pipeline.GetModules(typeof(LocalVideoOut)).First());
                output.SelectedStream = stream;

                var result = WebUnit.Apply(services);
                Assert.True(result.IsSuccess, result.ToString());
            }

            // The board: a started net client on the stream's address, linked to the output's display.
            Assert.True(WebUnit.Eventually(() => File.ReadAllLines(unit.StateFile).Any(l => l.Contains(" Src_NetClient ") && l.Contains("started=1 ")
                && l.EndsWith("text=\"rtsp://127.0.0.1:8554/webtest\""))), string.Join("\n", File.ReadAllLines(unit.StateFile)));
            string[] state = File.ReadAllLines(unit.StateFile);
            string netClient = state.Single(l => l.Contains(" Src_NetClient ") && l.EndsWith("/webtest\"")).Split(' ')[1];
            string display = state.Single(l => l.StartsWith("module ") && l.Contains(" Dst_Display port=0 ")).Split(' ')[1];
            Assert.Contains($"link {netClient} {display} input=0 video", state);
        }
    }
}
