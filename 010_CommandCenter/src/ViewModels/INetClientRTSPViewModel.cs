/*
 * Adds to the streamer base contract a module typed by RTSPSettings, a client URL and routing.
 */
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface INetClientRTSPViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<RTSPSettings> StreamerModule { get; set; }
        string ClientStreamURL { get; set; }
        RoutingScheme RoutingScheme { get; set; }
    }
}
