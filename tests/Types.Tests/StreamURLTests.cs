using QUALETRO.Types;
using Xunit;

namespace Types.Tests;

public class StreamURLTests
{
    [Fact]
    public void ServerStreamsNameTheUnit()
    {
        var rtsp = new RTSPSettings { RTSPPort = 8554, PathSuffix = "live" };
        var talkback = new TalkbackStreamSettings { RTSPPort = 8554, PathSuffix = "talk" };
        var hls = new HLSSettings { HlsMaster = "master" };

        Assert.Equal("rtsp://10.0.0.5:8554/live", rtsp.GetStreamURL("10.0.0.5"));
        Assert.Equal("rtsp://[fe80::1]:8554/live", rtsp.GetStreamURL("fe80::1"));
        Assert.Equal(string.Empty, rtsp.GetStreamURL(" "));
        Assert.Equal("rtsp://10.0.0.5:8554/talk", talkback.GetStreamURL("10.0.0.5"));
        Assert.Equal("http://10.0.0.5/live/master.html", hls.GetStreamURL("10.0.0.5"));
        Assert.Equal(hls.StreamSourceAddress, hls.GetStreamURL("10.0.0.5"));
    }

    [Fact]
    public void PushedStreamsNameTheirDestination()
    {
        var rtmp = new RTMPSettings { PushLocation = "rtmp://server/app/key" };
        var rtp = new RTPSettings { RoutingScheme = RoutingScheme.Multicast, MulticastAddress = "239.1.1.1", UnicastAddress = "10.0.0.9", BasePort = 5004 };
        var ts = new MPEG2TSSettings { RoutingScheme = RoutingScheme.Unicast, UnicastAddress = "10.0.0.9", BasePort = 1234 };

        Assert.Equal("rtmp://server/app/key", rtmp.GetStreamURL("10.0.0.5"));
        Assert.Equal("rtp://239.1.1.1:5004", rtp.GetStreamURL("10.0.0.5"));
        Assert.Equal("udp://10.0.0.9:1234", ts.GetStreamURL("10.0.0.5"));

        ts.TsOverRTP = true;
        Assert.Equal("rtp://10.0.0.9:1234", ts.GetStreamURL(null));
        ts.IsNetworkInterfaceIPv6 = true;
        ts.IPv6UnicastAddress = "fd00::9";
        Assert.Equal("rtp://[fd00::9]:1234", ts.GetStreamURL(null));
        rtp.MulticastAddress = null;
        Assert.Equal(string.Empty, rtp.GetStreamURL("10.0.0.5"));
    }

    [Fact]
    public void SrtHasNoStreamURL()
    {
        Assert.Throws<NotSupportedException>(() => new SRTSettings().GetStreamURL("10.0.0.5"));
    }
}
