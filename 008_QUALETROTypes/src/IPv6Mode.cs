namespace QUALETRO.Types
{
    /// <summary>
    /// IPv6 mode for ethernet interface. DHCP stands for an automatically configured address.
    /// </summary>
    public enum IPv6Mode
    {
        /// <summary>
        /// Unknown is the default value, before a mode has been read or set.
        /// </summary>
        Unknown,

        DHCP,

        Manual
    }
}
