using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using MarkMap = QUALETRO.Types.Decoder.ContextDetails.MarkMap;
using ServiceStack;
using Xunit;
using DecoderContext = QUALETRO.Types.Decoder.Context;

namespace Types.Tests;

public class EqualityTests
{
    [Fact]
    public void EqualsAndGetHashCodeDoNotThrowOnPlainInput()
    {
        Assert.False(new DecoderContext { MarkMap = new MarkMap() }.Equals(new DecoderContext()));

        Assert.True(new HLSSettings() == new HLSSettings());
        new HLSSettings().GetHashCode();

        new NetReceiverSettingsSRT { Passphrase = null, SrtStreamID = null }.GetHashCode();
        new MPEG2TSSettings { EnableSRT = true, Encryption = AES.AES128 }.GetHashCode();

        Assert.True(new Information { InputCount = 2 } == new Information { InputCount = 2 });
    }

    [Fact]
    public void EqualSettingsHashAlike()
    {
        Assert.Equal(new PlayListSettings().GetHashCode(), new PlayListSettings().GetHashCode());
        Assert.Equal(new AudioSourceSettings().GetHashCode(), new AudioSourceSettings().GetHashCode());
        Assert.Equal(new StreamSchedulerSettings().GetHashCode(), new StreamSchedulerSettings().GetHashCode());

        var hls = new HLSSettings();
        Assert.Equal(hls.GetHashCode(), hls.DeepClone().GetHashCode());
    }

    [Fact]
    public void TransportStreamSettingsHashAlikeWhateverTheDisabledCustomPids()
    {
        var first = new MPEG2TSSettings { RoutingScheme = RoutingScheme.Unicast, StreamSourceAddress = null };
        var second = new MPEG2TSSettings { RoutingScheme = RoutingScheme.Unicast, StreamSourceAddress = null, CustomPids = new CustomPids { FirstAudioTrackPid = 300 } };

        Assert.True(first == second);
        Assert.Equal(first.GetHashCode(), second.GetHashCode());
    }

    [Fact]
    public void TransportStreamSettingsTextHidesThePassphrase()
    {
        var settings = new MPEG2TSSettings { EnableSRT = true, Encryption = AES.AES128, Passphrase = "my-secret-phrase" };

        Assert.DoesNotContain("my-secret-phrase", settings.ToString());
        Assert.Contains(", Passphrase = ****", settings.ToString());
    }

    [Fact]
    public void SettingsFileLeavesOutEthernetInterfaces()
    {
        var settings = new Settings { EthernetInterface1 = new EthernetInterface() };
        settings.SetExcludePropertiesFromSerialization(true);
        Assert.DoesNotContain(nameof(Settings.EthernetInterface1), settings.ToJson());
    }
}
