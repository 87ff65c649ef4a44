namespace Utilities.Device
{
    /// <summary>
    /// One network service as the connection manager (connman) reports it.
    /// </summary>
    public class DeviceNetworkInterface
    {
        /// <summary>
        /// Name of the service, e.g. "Wired".
        /// </summary>
        public string InterfaceName { get; set; } = string.Empty;

        /// <summary>
        /// Identifier of the service, e.g. "ethernet_00aabbccddee_cable".
        /// </summary>
        public string ServiceName { get; set; } = string.Empty;

        public string InterfaceType { get; set; } = string.Empty;

        public bool InterfaceAutoConnect { get; set; }

        public string InterfaceState { get; set; } = string.Empty;

        public EthernetSettings Ethernet { get; } = new EthernetSettings();

        public IPv4Settings IPV4 { get; } = new IPv4Settings();

        public IPv6Settings IPV6 { get; } = new IPv6Settings();

        public ProxySettings Proxy { get; } = new ProxySettings();

        public TimeserverSettings Timeserversettings { get; } = new TimeserverSettings();

        public DomainSettings Domainsettings { get; } = new DomainSettings();

        public NameserverSettings Nameserversettings { get; } = new NameserverSettings();

        public class EthernetSettings
        {
            public string Method { get; set; } = string.Empty;

            /// <summary>
            /// Kernel name of the interface, e.g. "enp3s0".
            /// </summary>
            public string Interface { get; set; } = string.Empty;

            /// <summary>
            /// MAC address.
            /// </summary>
            public string Address { get; set; } = string.Empty;

            public string MTU { get; set; } = string.Empty;
        }

        public class IPv4Settings
        {
            /// <summary>
            /// "dhcp", "manual" or "off".
            /// </summary>
            public string Method { get; set; } = string.Empty;

            public string Address { get; set; } = string.Empty;

            public string Netmask { get; set; } = string.Empty;

            public string Gateway { get; set; } = string.Empty;
        }

        public class IPv6Settings
        {
            /// <summary>
            /// "auto", "manual" or "off".
            /// </summary>
            public string Method { get; set; } = string.Empty;

            public string Address { get; set; } = string.Empty;

            public string PrefixLength { get; set; } = string.Empty;

            public string Gateway { get; set; } = string.Empty;

            public string Privacy { get; set; } = string.Empty;
        }

        public class ProxySettings
        {
            public string Method { get; set; } = string.Empty;

            public string URL { get; set; } = string.Empty;
        }

        public class TimeserverSettings
        {
            /// <summary>
            /// Space-separated list.
            /// </summary>
            public string Timeservers { get; set; } = string.Empty;
        }

        public class DomainSettings
        {
            /// <summary>
            /// Space-separated list.
            /// </summary>
            public string Domains { get; set; } = string.Empty;
        }

        public class NameserverSettings
        {
            /// <summary>
            /// Space-separated list of IPv4 and IPv6 addresses.
            /// </summary>
            public string Nameservers { get; set; } = string.Empty;
        }
    }
}
