namespace QUALETRO.Types
{
    /// <summary>
    /// IPv4 mode for ethernet interface.
    /// </summary>
    public enum IPv4Mode
    {
        /// <summary>
        /// Unknown is the default value, before a mode has been read or set.
        /// </summary>
        Unknown,
        
        DHCP,
        
        Manual
    }
}
