namespace QUALETRO.Types
{
    /// <summary>
    /// Supported SRT protocol types.
    /// </summary>
    public enum SrtProtocolType
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 is not a valid protocol.
        /// </summary>
        Listener = 1,

        Caller = 2,

        Rendezvous = 3
    }
}
