/*
 * Shows one network interface's IPv4 address and keeps it current by listening to the interface
 * monitor's IPChanged events. Event interface names are matched to the page's interface id, the
 * information object gets the new address and status, and the second screen line is rebuilt.
 */
using QUALETRO.Types;
using System;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    class IPAddressPage : MenuPage
    {
        EthernetInterfaceInformation ethernetInformation;

        public IPAddressPage(string name, EthernetInterfaceInformation ethInfo, NetInterfaceMonitor netInterfaceMonitor)
            : base(name)
        {
            // Get notified when IP changes
            netInterfaceMonitor.IPChanged += OnIPChange;

            this.ethernetInformation = ethInfo;
            this.ScreenInformation[0] = ethernetInformation.InterfaceId.ToString().ToUpper() + " IPv4 Address:";

            // An empty address string shows "Not Connected." instead.
            this.ScreenInformation[1] = ethernetInformation.Ipv4Address.Length > 0 ? ethernetInformation.Ipv4Address : "Not Connected.";
        }

        public override void RefreshInformation()
        {
            this.ScreenInformation[1] = ethernetInformation.Ipv4Address.Length > 0 ? ethernetInformation.Ipv4Address : "Not Connected.";
        }

        public void OnIPChange(object source, IPChangedEventArgs ipData)
        {
            // enp2s0 events update only the Lan2 page and enp3s0 events only the Lan1 page; every
            // page receives every event and ignores the ones for the other interface.
            if (ipData.InterfaceName == "enp2s0")
            {
                if (ethernetInformation.InterfaceId == NetworkInterfaceId.Lan2)
                {
                    // The address is stored for removals as well; Operation "ADD" sets Up and any
                    // other value sets Down.
                    ethernetInformation.Ipv4Address = ipData.IPAddress;

                    if (ipData.Operation == "ADD")
                    {
                        this.ethernetInformation.OperationalStatus = OperationalStatus.Up;
                    }
                    else
                    {
                        this.ethernetInformation.OperationalStatus = OperationalStatus.Down;
                    }
                    RefreshInformation();
                }
            }
            if (ipData.InterfaceName == "enp3s0")
            {
                if (ethernetInformation.InterfaceId == NetworkInterfaceId.Lan1)
                {
                    ethernetInformation.Ipv4Address = ipData.IPAddress;

                    if (ipData.Operation == "ADD")
                    {
                        this.ethernetInformation.OperationalStatus = OperationalStatus.Up;
                    }
                    else
                    {
                        this.ethernetInformation.OperationalStatus = OperationalStatus.Down;
                    }
                    RefreshInformation();
                }
            }
        }
    }
}
