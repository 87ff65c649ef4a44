/*
 * Adds to the streamer base contract a module typed by HLSSettings and a settable StreamURL.
 */
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface IStreamerHLSViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<HLSSettings> StreamerModule { get; set; }
        string StreamURL { get; set; }
    }
}
