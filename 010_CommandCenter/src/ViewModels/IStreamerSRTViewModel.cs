/*
 * Declares the SRT streamer view model. It covers the typed SRT streamer module and a selected
 * transcoding input, limits for latency, passphrase and stream ID, protocol type and unicast
 * addresses, AES encryption with passphrase fields, audio-pair and ancillary switches, and
 * connection bonding.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IStreamerSRTViewModel : IStreamerBaseViewModel
    {
        /// <summary>
        /// Both attributes give StreamerModule the JSON key "streamer".
        /// </summary>
        [JsonPropertyName("streamer")] // => ServiceStack Serialization
        [JsonProperty("streamer")] // => Newtonsoft Serialization
        Streamer<SRTSettings> StreamerModule { get; set; }
        IModule SelectedTranscodingInput { get; set; }
        /// <summary>
        /// Read-only bounds that sit beside the settable Latency, Passphrase and SRTStreamID
        /// members; the interface itself holds no check against them.
        /// </summary>
        int MinLatency { get; }
        int MaxLatency { get; }
        int MinPassphrase { get; }
        int MaxPassphrase { get; }
        int MaxStreamIDLength { get; }
        bool CredentialsExist { get; set; }
        bool AreCredentialsDirty { get; set; }
        SrtProtocolType ProtocolType { get; set; }
        string UnicastAddress { get; set; }
        int TimeToLive { get; set; }
        AES Encryption { get; set; }
        int Latency { get; set; }
        string PassphraseKey { get; set; }
        string Passphrase { get; set; }
        bool EnableEncryptionControls { get; set; }

        #region Audio Pair Selection

        /// <summary>
        /// Besides the eight pair switches, this region also holds MaxChannelCount, the ancillary
        /// switches and SRTStreamID.
        /// </summary>
        bool FirstAudioPairSelected { get; set; }
        bool SecondAudioPairSelected { get; set; }
        bool ThirdAudioPairSelected { get; set; }
        bool FourthAudioPairSelected { get; set; }
        bool FifthAudioPairSelected { get; set; }
        bool SixthAudioPairSelected { get; set; }
        bool SeventhAudioPairSelected { get; set; }
        bool EightAudioPairSelected { get; set; }
        bool MaxChannelCount { get; set; }
        bool EnableAncillary { get; set; }
        bool AncillaryNotAvailable { get; set; }
        string SRTStreamID { get; set; }

        #endregion
        bool Enable104to35 { get; set; }
        bool EnableCustomPIDs { get; set; }
        string UnicastSecondAddress { get; set; }
        bool ConnectionBondingEnabled { get; set; }
    }
}
