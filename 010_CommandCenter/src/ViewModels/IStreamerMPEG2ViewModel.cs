/*
 * Declares an MPEG2 transport stream streamer view-model: a typed module, a transcoding input,
 * routing, addresses, time to live, RTP wrapping, audio pair selection and ancillary and PID
 * options.
 */
using CommandCenter.Data;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IStreamerMPEG2ViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<MPEG2TSSettings> StreamerModule { get; set; }
        IModule SelectedTranscodingInput { get; set; }
        RoutingScheme RoutingScheme { get; set; }
        string MulticastAddress { get; set; }
        string UnicastAddress { get; set; }
        /// <summary>
        /// The base contract exposes MinTimeToLive and MaxTimeToLive beside this settable value.
        /// </summary>
        int TimeToLive { get; set; }
        bool TsOverRTP { get; set; }
        /// <summary>
        /// Each of the eight audio pairs has its own flag, from FirstAudioPairSelected to
        /// EightAudioPairSelected, and MaxChannelCount is also a bool.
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
        bool Enable104to35 { get; set; }
        bool EnableCustomPIDs { get; set; }

    }
}
