/*
 * Declares a talkback settings contract with no base interface: input and output URLs, an enable
 * switch, the LAN choice, and base and RTSP ports.
 */
using Newtonsoft.Json;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface ITaklbackViewModel
    {
        string TalkbackInputUrl { get; set; }
        bool IsTalkbackEnabled { get; set; }
        NetworkInterfaceId SelectedLan { get; set; }
        int BasePort { get; set; }
        int RtspPort { get; set; }
        string OutputUrl { get; set; }
    }
}
