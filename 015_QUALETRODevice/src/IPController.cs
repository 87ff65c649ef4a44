/*
 * Applies DHCP or static IPv4 settings to a network interface, resolving the adapter name from the
 * device's interface-ID map before each DeviceNetworkSettings call.
 */
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device;

/// <summary>
/// Responsable of the IP Addresss configuration of NC2-E
/// </summary>
internal class IPController
{
    /// <summary>
    /// The device supplies the ID-to-name map and the fallback netmask.
    /// </summary>
    private Device localReferenceToDevice;
    public IPController( Device localDevice )
    {
        localReferenceToDevice = localDevice;
    }

    /// <summary>
    /// Set the DHCP mode to the IP address indicated
    /// </summary>
    public void SetDHCP( EthernetInterface interfaceToUpdate )
    {
        Dictionary<NetworkInterfaceId, string> interfacePairs = localReferenceToDevice.GetNetworkInterfaceId();
        string tempServers = interfaceToUpdate.DnsServers;
        string interfaceName = string.Empty;
        // If the ID is missing, TryGetValue sets interfaceName to null, and that null is passed on
        // unchanged.
        interfacePairs.TryGetValue( interfaceToUpdate.InterfaceID, out interfaceName );

        // DNS servers are cleared before the switch to DHCP; if SetDHCP returns false, the list
        // saved in tempServers is restored.
        DeviceNetworkSettings.SetDNSServerNames( interfaceName, string.Empty );
        if ( !DeviceNetworkSettings.SetDHCP( interfaceName ) )
        {
            DeviceNetworkSettings.SetDNSServerNames( interfaceName, tempServers );
        }
    }

    /// <summary>
    /// Set the Ip address as an static assigned one.
    /// </summary>
    public void SetStaticIpAddress( EthernetInterface interfaceToUpdate )
    {
        Dictionary<NetworkInterfaceId, string> interfacePairs = localReferenceToDevice.GetNetworkInterfaceId();
        string interfaceName = string.Empty;
        interfacePairs.TryGetValue( interfaceToUpdate.InterfaceID, out interfaceName );

        // A null netmask is filled from EthernetInterface1 and written back into the caller's
        // object.
        interfaceToUpdate.Ipv4NetMask ??= localReferenceToDevice.Settings.EthernetInterface1.Ipv4NetMask;

        DeviceNetworkSettings.SetStaticIP( interfaceName,
                                interfaceToUpdate.Ipv4Address,
                                interfaceToUpdate.Ipv4NetMask,
                                interfaceToUpdate.Ipv4Gateway );
    }
}
