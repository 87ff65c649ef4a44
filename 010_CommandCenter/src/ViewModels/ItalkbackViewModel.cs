/*
 * Declares the talkback view model on the streamer base: an RTSP port with read-only bounds, input
 * and output stream strings, an enable switch and the LAN choice.
 */
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface ITalkbackViewModel : IStreamerBaseViewModel
    {
        int MinRTSPPort { get; }
        int MaxRTSPPort { get; }
        string TalkbackInStream { get; set; }
        bool IsTalkbackEnabled { get; set; }
        NetworkInterfaceId SelectedLan { get; set; }
        int RtspPort { get; set; }
        string TalkbackOutStream { get; set ; }

    }
}
