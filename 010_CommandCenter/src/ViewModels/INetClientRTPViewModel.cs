/*
 * Adds to the streamer base contract a module typed by RTPSettings, with routing and addresses.
 */
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface INetClientRTPViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<RTPSettings> StreamerModule { get; set; }
        RoutingScheme RoutingScheme { get; set; }
        string MulticastAddress { get; set; }
        string UnicastAddress { get; }
    }
}
