/*
 * Declares the RTMP streamer view model on the shared streamer base. It covers the typed RTMP
 * streamer module, the push location, stream URL and path suffix, optional credentials with dirty
 * and existence flags, and eight audio-pair switches.
 */
using System.Text.Json.Serialization;
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels;

public interface IStreamerRTMPViewModel : IStreamerBaseViewModel
{
    /// <summary>
    /// Both attributes give StreamerModule the JSON key "streamer", so either serializer reads and
    /// writes the same name.
    /// </summary>
    [JsonPropertyName("streamer")] // => ServiceStack Serialization
    [JsonProperty("streamer")] // => Newtonsoft Serialization
    Streamer<RTMPSettings> StreamerModule { get; set; }
    /// <summary>
    /// Read-only length limits for the user name, password and push location strings declared
    /// below.
    /// </summary>
    int UsernameMaxLength { get; }
    int PasswordMaxLength { get; }
    int LocationMaxLength { get; }
    string PathSuffix { get; set; }
    string RTMPState { get; set; }
    string PushLocation { get; set; }
    string StreamURL { get; set; }
    string UserName { get; set; }
    string Password { get; set; }
    bool UseAuthentication { get; set; }
    bool AreCredentialsDirty { get; set; }
    bool CredentialsExist { get; set; }
    bool MultipleStreamsWithSamePushLocationExist { get; set; }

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
