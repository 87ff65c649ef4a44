using QUALETRO.Types;
using System.Collections.Generic;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Describes the view-model for a network interface.
    /// </summary>
    public interface INetworkInterfaceViewModel
    {
        /// <summary>
        /// Gets or sets the identifier of the selected interface.
        /// </summary>
        /// <value>The identifier of the selected interface.</value>
        int SelectedInterfaceId { get; set; }

        /// <summary>
        /// Gets the IPV4 address of the module corresponding of the currently selected interfaces.
        /// If the interface ID is zero, IPMode is executed, otherwise the module settings are used.
        /// </summary>
        /// <value>The IPv4 address.</value>
        string Ipv4Address { get; }

        /// <summary>
        /// Gets the available network interfaces.
        /// </summary>
        /// <value>The available interfaces.</value>
        List<EthernetInterface> AvailableInterfaces { get; }
    }
}
