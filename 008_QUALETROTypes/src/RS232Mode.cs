namespace QUALETRO.Types
{
    /// <summary>
    /// Operating mode of the RS232 port
    /// </summary>
    public enum RS232Mode
    {
        /// <summary>
        /// NotSpecified is the default value, before a mode has been chosen.
        /// </summary>
        NotSpecified,

        /// <summary>
        /// RS232 port set up in direct operating mode.
        /// </summary>
        Conduit,

        /// <summary>
        /// RS232 port set up in transmission control protocol (TCP) mode.
        /// </summary>
        Tcp,

        /// <summary>
        /// RS232 port forwarded as is by the device process itself.
        /// </summary>
        Transparent
    }
}
