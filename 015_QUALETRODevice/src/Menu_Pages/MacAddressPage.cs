/*
 * Shows an Ethernet interface's MAC address on the page's two screen lines, with colons inserted
 * into the raw address string on every refresh.
 */
using QUALETRO.Types;
using System;

namespace QUALETRO.Device.Menu_Pages
{
    internal class MacAddressPage : MenuPage
    {
        #region private data members
        private EthernetInterfaceInformation ethernetInfo = new EthernetInterfaceInformation();
        #endregion

        public MacAddressPage(string name, EthernetInterfaceInformation ethInfo) :
            base(name, false)
        {
            ethernetInfo = ethInfo;
        }

        #region public methods
        public override void RefreshInformation()
        {
            string macAddress = ethernetInfo.PhysicalAddress;
            String delimeter = ":";
            // Inserts from the highest position down, so earlier inserts do not shift later ones:
            // "001122AABBCC" becomes "00:11:22:AA:BB:CC". A string shorter than 10 characters
            // makes Insert throw.
            macAddress = macAddress.Insert(10, delimeter);
            macAddress = macAddress.Insert(8, delimeter);
            macAddress = macAddress.Insert(6, delimeter);
            macAddress = macAddress.Insert(4, delimeter);
            macAddress = macAddress.Insert(2, delimeter);
            // The first line shows the interface id in upper case, followed by " MAC Address:".
            ScreenInformation[0] = ethernetInfo.InterfaceId.ToString().ToUpper() + " MAC Address:";
            ScreenInformation[1] = macAddress;
        }
        #endregion Public methods
  }
}
