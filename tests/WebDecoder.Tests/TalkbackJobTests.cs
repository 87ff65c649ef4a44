using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using QUALETRO.Types.Decoder;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The Tally page's talkback on a decoder unit, through its view model as the page binds it:
    /// talkback switched on, the incoming stream's address entered, applied as the layout's Apply
    /// does; the unit's board plays the incoming stream and serves its analog audio input.
    /// </summary>
    [Collection(nameof(DecoderWebUnit))]
    public class TalkbackJobTests
    {
        private readonly DecoderWebUnit unit;

        public TalkbackJobTests(DecoderWebUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void TalkbackEnabledWithAnIncomingStreamIsPlayedAndTheAnalogInputServedOnTheUnitAfterApply()
        {
            using (var circuit = unit.SignIn())
            {
                var services = circuit.ServiceProvider;
                // The Decode page, where the web UI lands, shows the outputs: the headphone goes after them.
                var pipeline = services.GetRequiredService<IPipelineService>();
                foreach (var output in pipeline.GetModules(typeof(LocalVideoOut)))
                    services.GetRequiredService<IViewModelFactory>().GetViewModel(output);
                var talkback = services.GetRequiredService<ITalkbackViewModel>();
                talkback.IsTalkbackEnabled = true;
                talkback.TalkbackInStream = "rtsp://127.0.0.1:8554/talkback";

                var result = WebUnit.Apply(services);
                Assert.True(result.IsSuccess, result.ToString());
            }

            // The board: a started net client on the talkback address linked to an audio playback,
            // and a net server fed by a started analog audio capture (a board's net server runs
            // while its source does).
            Assert.True(WebUnit.Eventually(() => File.ReadAllLines(unit.StateFile).Any(l => l.Contains(" Src_NetClient ") && l.Contains("started=1 ")
                && l.EndsWith("text=\"rtsp://127.0.0.1:8554/talkback\""))), string.Join("\n", File.ReadAllLines(unit.StateFile)));
            string[] state = File.ReadAllLines(unit.StateFile);
            string Handle(string line) => line.Split(' ')[1];
            string netClient = Handle(state.Single(l => l.Contains(" Src_NetClient ") && l.EndsWith("/talkback\"")));
            var playbacks = state.Where(l => l.StartsWith("module ") && l.Contains(" Dst_AudioPlayback ")).Select(Handle);
            Assert.Contains(playbacks, p => state.Any(l => l.StartsWith($"link {netClient} {p} ")));
            string capture = Handle(state.Single(l => l.StartsWith("module ") && l.Contains(" Src_AudioCapture ") && l.Contains("started=1 ")));
            var servers = state.Where(l => l.StartsWith("module ") && l.Contains(" Dst_NetServer ")).Select(Handle);
            Assert.Contains(servers, s => state.Any(l => l.StartsWith($"link {capture} {s} ") && l.EndsWith(" audio")));
        }
    }
}
