/*
 * Declares the RTP streamer view model on the shared streamer base. It covers the typed RTP
 * streamer module, the routing scheme with multicast and unicast addresses, the time to live, and
 * eight audio-pair switches.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels;

public interface IStreamerRTPViewModel : IStreamerBaseViewModel
{

    /// <summary>
    /// Both attribute sets serialize StreamerModule under the key "streamer".
    /// </summary>
    [JsonPropertyName("streamer")] // => ServiceStack Serialization
    [JsonProperty("streamer")] // => Newtonsoft Serialization
    Streamer<RTPSettings> StreamerModule { get; set; }

    RoutingScheme RoutingScheme { get; set; }
    string MulticastAddress { get; set; }
    string UnicastAddress { get; set; }
    int TimeToLive { get; set; }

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
