namespace QUALETRO.Types
{
    /// <summary>
    /// TCP operating mode of the RS232 port, client(from Monarch Edge point of view) or server.
    /// </summary>
    public enum RS232TcpMode
    {
        /// <summary>
        /// NotSpecified is the default value and applies when the port is not in Tcp mode.
        /// </summary>
        NotSpecified,

        /// <summary>
        /// TCP mode used in client configuration.
        /// </summary>
        Client,

        /// <summary>
        /// TCP mode used in server configuration.
        /// </summary>
        Server
    }
}
