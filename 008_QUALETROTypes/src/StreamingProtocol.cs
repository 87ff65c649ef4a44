/*
 * Each protocol's ProtocolSettings attribute ties it to a Streamer type closed over that
 * protocol's own settings class.
 */
using QUALETRO.Types.Extensions;

namespace QUALETRO.Types
{
    /// <summary>
    /// Supported streaming protocols.
    /// </summary>
    public enum StreamingProtocol
    {
        [ProtocolSettings(typeof(Streamer<RTSPSettings>))]
        RTSP = 0,

        [ProtocolSettings(typeof(Streamer<RTMPSettings>))]
        RTMP = 1,

        [ProtocolSettings(typeof(Streamer<RTPSettings>))]
        RTP = 2,

        [ProtocolSettings(typeof(Streamer<MPEG2TSSettings>))]
        MPEG2TS = 3,

        [ProtocolSettings(typeof(Streamer<SRTSettings>))]
        SRT = 4,

        [ProtocolSettings(typeof(Streamer<HLSSettings>))]
        HLS = 5
    }
}
