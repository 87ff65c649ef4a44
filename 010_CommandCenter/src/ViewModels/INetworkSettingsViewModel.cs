using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the view-model for an object that allows the management of
    /// network interfaces.
    /// </summary>
    public interface INetworkSettingsViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the minmum MTU value
        /// </summary>
        /// <value>The minimum MTU size in bytes.</value>
        int MinMTU { get; }

        /// <summary>
        /// Gets the MTU value
        /// </summary>
        /// <value>The MTU size in bytes.</value>
        int MaxMTU { get; }

        /// <summary>
        /// Gets or sets the current Ethernet interface 1 IP address mode.
        /// </summary>
        /// <value>The Ethernet interface1 IP mode type.</value>
        IPv4Mode EthInterface1Ipv4Mode { get; set; }

        /// <summary>
        /// Gets or sets the current Ethernet interface 1 IP address.
        /// </summary>
        /// <value>The Ethernet interface1 IP address.</value>
        string EthInterface1Ipv4Address { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 1 IP net mask.
        /// </summary>
        /// <value>The Ethernet interface1 IP address.</value>
        string EthInterface1Ipv4NetMask { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 1 IP default gateway..
        /// </summary>
        /// <value>The Ethernet interface1 IP gateway.</value>
        string EthInterface1Ipv4Gateway { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 1 DNS servers list.
        /// </summary>
        /// <value>The Ethernet interface1 DNS IP address.</value>
        string EthInterface1DnsServers { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 1MTU size.
        /// </summary>
        /// <value>The Ethernet interface1 MTU size.</value>
        int EthInterface1MTU { get; set; }

        /// <summary>
        /// Gets or sets the current Ethernet interface 2 IP address mode.
        /// </summary>
        /// <value>The Ethernet interface2 IP mode type.</value>
        IPv4Mode EthInterface2Ipv4Mode { get; set; }

        /// <summary>
        /// Gets or sets the current Ethernet interface 2 IP address.
        /// </summary>
        /// <value>The Ethernet interface2 IP address.</value>
        string EthInterface2Ipv4Address { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 2 IP net mask.
        /// </summary>
        /// <value>The Ethernet interface2 IP net mask.</value>
        string EthInterface2Ipv4NetMask { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 2 IP default gateway.
        /// </summary>
        /// <value>The Ethernet interface2 IP gateway.</value>
        string EthInterface2Ipv4Gateway { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 2 DNS server list.
        /// </summary>
        /// <value>The Ethernet interface2 DNS IP address.</value>
        string EthInterface2DnsServers { get; set; }

        /// <summary>
        /// Gets or sets the Ethernet interface 2 MTU size.
        /// </summary>
        /// <value>The Ethernet interface2 MTU size.</value>
        int EthInterface2MTU { get; set; }

        /// <summary>
        /// Gets or sets the invalid properties.
        /// </summary>
        /// <value>The invalid properties.</value>
        InvalidPropertyForNetwork InvalidProperties { get; set; }
    }
}
