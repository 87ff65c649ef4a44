using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using QUALETRO.Types;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The settings pages (network, transmuxing, genlock, local preview): a value set in the page's view model is
    /// the unit's after the layout's Apply, as another circuit then reads it.
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class PanelJobTests
    {
        private readonly WebUnit unit;

        public PanelJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        private Settings ApplyAndReadBack(Action<IServiceProvider> edit)
        {
            using (var circuit = unit.SignIn())
            {
                edit(circuit.ServiceProvider);
                var result = WebUnit.Apply(circuit.ServiceProvider);
                Assert.True(result.IsSuccess, result.ToString());
            }
            using var other = unit.SignIn();
            return other.ServiceProvider.GetRequiredService<ISettingsObserver>().Settings;
        }

        [Fact]
        public void NetworkTheNameServersOfTheFirstInterfaceAreTheUnits()
        {
            var settings = ApplyAndReadBack(circuit => circuit.GetRequiredService<INetworkSettingsViewModel>().EthInterface1DnsServers = "9.9.9.9");
            Assert.Equal("9.9.9.9", settings.EthernetInterface1.DnsServers);
        }

        [Fact]
        public void NetworkTheNameServersOfTheFirstInterfaceClearedAreNoneToApply()
        {
            ApplyAndReadBack(circuit => circuit.GetRequiredService<INetworkSettingsViewModel>().EthInterface1DnsServers = "9.9.9.9");
            using var other = unit.SignIn();
            other.ServiceProvider.GetRequiredService<INetworkSettingsViewModel>().EthInterface1DnsServers = string.Empty;
            Assert.Equal(string.Empty, other.ServiceProvider.GetRequiredService<ISettingsObserver>().Settings.EthernetInterface1.DnsServers);
        }

        [Fact]
        public void TransmuxingAnSrtOutputIsTheUnits()
        {
            var settings = ApplyAndReadBack(circuit => circuit.GetRequiredService<IPipelineService>().AddTranscoding(StreamingProtocol.SRT, true));
            Assert.Contains(settings.Pipeline.Modules, module => module is Streamer<SRTSettings> srt && srt.Settings.IsTranscodingOutput);
        }

        [Fact]
        public void GenlockTheBlackBurstOutputIsTheUnitsOnceEnabled()
        {
            var settings = ApplyAndReadBack(circuit =>
            {
                var genlock = circuit.GetRequiredService<IGenlockViewModel>();
                genlock.IsGenlockEnabled = true;
                genlock.GenlockSource = BlackBurstResolution.RESOLUTION_PAL;
            });
            Assert.True(settings.GenlockSettings.IsEnabled);
            Assert.Equal(BlackBurstResolution.RESOLUTION_PAL, settings.GenlockSettings.GenlockResolution);
        }

        [Fact]
        public void LocalPreviewTheUnitShowsThePreviewOnceEnabled()
        {
            var settings = ApplyAndReadBack(circuit => circuit.GetRequiredService<ILocalPreviewViewModel>().IsEnabled = true);
            Assert.True(settings.LocalPreview.IsEnabled);
        }
    }
}
