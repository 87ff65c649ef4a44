/*
 * Exposes the device's Ethernet interfaces from the settings observer and resolves the IPv4
 * address of the interface whose ID is selected.
 */
using CommandCenter.Services;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.ViewModels
{
    public class NetworkInterfaceViewModel : BaseViewModel, INetworkInterfaceViewModel
    {
        private int selectedInterfaceId;

        public NetworkInterfaceViewModel(ISettingsObserver settingsObserver) : base(settingsObserver)
        {
        }

        #region Properties
        public int SelectedInterfaceId
        {
            get => selectedInterfaceId;
            // Stores the value without raising a change notification; `Ipv4Address` is recomputed
            // each time it is read.
            set => selectedInterfaceId = value;
        }

        public string Ipv4Address
        {
            get 
            {
                // An ID of 0 is treated as no selection and yields an empty address.
                if (this.selectedInterfaceId != 0)
                {
                    var selectedItem = this.AvailableInterfaces.FirstOrDefault(m => (int)m.InterfaceID == selectedInterfaceId);

                    // If no interface matches the selected ID, selectedItem is null and an
                    // empty address is returned.
                    return selectedItem?.Ipv4Address ?? string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }


        public List<QUALETRO.Types.EthernetInterface> AvailableInterfaces
        {
            get
            {
                // Builds a new list from the settings dictionary's values on every read, so
                // callers always see the current interfaces.
                return SettingsObserver.EthernetInterfaceSetting.Values.ToList();

            }
        }

        #endregion
    }
}
