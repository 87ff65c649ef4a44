/*
 * Declares the RTSP streamer view model. It covers the typed RTSP streamer module, port bounds and
 * granularity next to the settable port, path suffix and stream URL, multicast routing with time
 * to live, and eight audio-pair switches.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels;

public interface IStreamerRTSPViewModel : IStreamerBaseViewModel
{
    /// <summary>
    /// Both attributes give StreamerModule the JSON key "streamer".
    /// </summary>
    [JsonPropertyName("streamer")] // => ServiceStack Serialization
    [JsonProperty("streamer")] // => Newtonsoft Serialization
    Streamer<RTSPSettings> StreamerModule { get; set; }
    int MinRTSPPort { get; }
    int MaxRTSPPort { get; }
    /// <summary>
    /// This is a double, unlike the int port and its int bounds, and the interface declares no
    /// conversion between them.
    /// </summary>
    double RTSPPortGranularity { get; }
    int RTSPPort { get; set; }
    string PathSuffix { get; set; }
    bool IsTimeToLiveEnabled { get; set; }
    RoutingScheme RoutingScheme { get; set; }
    string MulticastAddress { get; set; }
    bool HasUnicastAddress { get; }
    int TimeToLive { get; set; }
    bool IsMulticastExclusive { get; set; }
    string StreamURL { get; set; }

    #region Audio Pair Selection

    bool FirstAudioPairSelected { get; set; }
    bool SecondAudioPairSelected { get; set; }
    bool ThirdAudioPairSelected { get; set; }
    bool FourthAudioPairSelected { get; set; }
    bool FifthAudioPairSelected { get; set; }
    bool SixthAudioPairSelected { get; set; }
    bool SeventhAudioPairSelected { get; set; }
    bool EightAudioPairSelected { get; set; }

    #endregion
}
