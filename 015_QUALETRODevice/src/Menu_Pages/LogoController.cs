using System.Net.Sockets;
using System.Net.NetworkInformation;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    /// <summary>
    /// Ethernet interfaces of the device
    /// </summary>
    public enum EthernetInterfaceID
    {
        LAN1,
        LAN2,
    }

    /// <summary>
    /// Ways of assigning the IP settings of an interface
    /// </summary>
    internal enum IPSetting
    {
        DHCP,
        STATIC,
        FROM_FILE,
        TECH_SUPPORT,
        INVALID,
    }

    /// <summary>
    /// Passed into StreamSettingsPage, which stores it in refreshScreen.
    /// </summary>
    public delegate void RefreshScreenDelegate();
}
