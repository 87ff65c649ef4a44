/*
 * Adds to the streamer base contract a module typed by MPEG2TSSettings, with routing and
 * addresses.
 */
using CommandCenter.Data;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface INetClientMPEG2ViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<MPEG2TSSettings> StreamerModule { get; set; }
        RoutingScheme RoutingScheme { get; set; }
        string MulticastAddress { get; set; }
        /// <summary>
        /// UnicastAddress is read-only here, while MulticastAddress can be set.
        /// </summary>
        string UnicastAddress { get; }
    }
}
