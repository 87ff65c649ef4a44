/*
 * Adds to the streamer base contract a module typed by SRTSettings, with latency, encryption,
 * credential, stream ID and bonding settings.
 */
using CommandCenter.Data;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public interface INetClientSRTViewModel : IStreamerBaseViewModel, IBaseViewModel
    {
        Streamer<SRTSettings> StreamerModule { get; set; }
        /// <summary>
        /// Min and Max values have only getters, so callers read them beside the settable Latency,
        /// Passphrase and SRTStreamID members.
        /// </summary>
        int MinLatency { get; }
        int MaxLatency { get; }
        int MinPassphrase { get; }
        int MaxPassphrase { get; }
        int MaxStreamIDLength { get; }
        SrtProtocolType ProtocolType { get; set; }
        string UnicastAddress { get; set; }
        int Latency { get; set; }
        string PassphraseKey { get; set; }
        string Passphrase { get; set; }
        bool EnableEncryption { get; set; }
        bool CredentialsExist { get; set; }
        bool AreCredentialsDirty { get; set; }
        string SRTStreamID { get; set; }
        bool ConnectionBondingEnabled { get; set; }
    }
}
