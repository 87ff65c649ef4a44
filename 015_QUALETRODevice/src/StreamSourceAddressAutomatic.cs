namespace QUALETRO.Device
{
    /// <summary>
    /// The values of a streamer's StreamSourceAddress that ask for the network interface's own
    /// address (IPv4, or its first IPv6 address that is not link-local) instead of a fixed one.
    /// An empty address is taken as automatic IPv4.
    /// </summary>
    internal static class StreamSourceAddressAutomatic
    {
        public const string Ipv4 = "AutomaticIPv4";
        public const string Ipv6 = "AutomaticIPv6";
    }
}
