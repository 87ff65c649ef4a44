/*
 * Drives the network configuration submenu for one Ethernet interface. The selected child's name
 * (DHCP, Static, From USB, or one of two fixed addresses) decides what Enter applies. Static
 * values are held in zero-padded form. They are filled by the editor chain through
 * SetStaticIPAddress, or by LoadStaticIPFromFile from a staticInformation.net file on a USB drive.
 * They are stripped of zeros when written through DeviceSettingsHelper. Up/Down and
 * RefreshInformation skip USB options whose drive lacks that file. currentSetting starts as
 * INVALID and is filled from the interface's mode by IsCurrentOption or set by a successful apply.
 */
using System;
using System.Linq;
using QUALETRO.Types;
using Utilities.Storage;
using QUALETRO.Device.Remoting.Utils;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    class NetworkSettingsPage : MenuPage
    {
        private DeviceSettingsHelper settingsHelper = null;
        private IExternalStorage externalStorage = null;
        private string staticIPAddress = string.Empty;
        private string staticSubnetAddress = string.Empty;
        private string staticGatewayAddress = string.Empty;
        private string staticDNSAddress = string.Empty;
        /// <summary>
        /// Sent with every apply, including DHCP, and stays 1500 until SetStaticIPAddress or a file
        /// load replaces it.
        /// </summary>
        private int mtu = 1500;
        private EthernetInterfaceID ethernetInterfaceID = EthernetInterfaceID.LAN1;
        /// <summary>
        /// INVALID means no setting has been recorded yet, which makes IsCurrentOption read the
        /// interface's configuration instead.
        /// </summary>
        private IPSetting currentSetting = IPSetting.INVALID;

        private static string lan1NameInterface = "LAN 1";

        public NetworkSettingsPage(string name, 
                                   DeviceSettingsHelper deviceSettingsHelper,
                                   IExternalStorage storage,
                                   RefreshScreenDelegate refreshScreenDelegate) :
                                   base(name, false)
        {
            settingsHelper = deviceSettingsHelper;
            externalStorage = storage;
            // Giving the base class this delegate lets DisplayStatusInformation redraw the error
            // and "No information found" messages.
            refreshScreen = refreshScreenDelegate;
            // The interface choice rests on the page name only: any name without "LAN 1"
            // configures LAN2.
            if(!Name.Contains(lan1NameInterface))
            {
                ethernetInterfaceID = EthernetInterfaceID.LAN2;
            }
        }

        public override bool ShowCheckBoxOption()
        {
            return showCheckBox;
        }

        public override MenuPage EnterButton()
        {
            // The file is loaded before the base Enter descends, so the editors below already show
            // the file's values.
            if(currentChildNode.Name.Contains("From USB"))
            {
                bool succeed = LoadStaticIPFromFile();
                if(succeed)
                {
                    string[] addresses = GetStaticIPAddress();

                    // Each call is made on the node just reached, so the values go one level
                    // deeper each step. The From USB node's child gets the IP, that child's child
                    // the subnet, and so on through gateway, DNS and MTU. The walk stops early
                    // when a level has no child.
                    MenuPage nextNode = (MenuPage)currentChildNode.GetNextChild();
                    for (int i = 0; nextNode != null && i < 5; ++i){ nextNode.ScreenInformation[1] = addresses[i]; nextNode = (MenuPage)nextNode.GetNextChild(); }
                }
                else
                {
                    // The check box is hidden before the message, and DisplayStatusInformation
                    // turns it back on after two seconds.
                    showCheckBox = false;
                    DisplayStatusInformation("No information found");
                    return this;
                }
            }

            return base.EnterButton();
        }

        public override MenuPage DownButton()
        {
            // Cycles through the children from the current one until an available option is found.
            // If none is, the loop ends back at the current child and the selection is unchanged.
            for (MenuPage nextOption = (MenuPage)GetNextChild(); nextOption != currentChildNode; nextOption = (MenuPage)GetNextChild())
            {
                if(IsOptionAvailable(nextOption) == true)
                {
                    currentChildNode = nextOption;
                    ScreenInformation[1] = currentChildNode.Name;
                    break;
                }
            }

            return this;
        }

        public override MenuPage UpButton()
        {
            // Same search as DownButton, in the other direction.
            for (MenuPage nextOption = (MenuPage)GetPreviousChild(); nextOption != currentChildNode; nextOption = (MenuPage)GetPreviousChild())
            {
                if (IsOptionAvailable(nextOption) == true)
                {
                    currentChildNode = nextOption;
                    ScreenInformation[1] = currentChildNode.Name;
                    break;
                }
            }

            return this;
        }

        public override bool ApplyCurrentOption()
        {
            // The initial value is only a placeholder; GetSelectedOption overwrites it, or returns
            // false for an unrecognised child name.
            IPSetting newSetting = IPSetting.DHCP;
            if (GetSelectedOption(ref newSetting) == false)
            {
                return false;
            }

            bool succeed = false;
            switch(newSetting)
            {
                case IPSetting.DHCP:
                    {
                        succeed = SetDHCP();
                        break;
                    }

                // STATIC and FROM_FILE both write the stored fields; they differ only in how those
                // fields were filled.
                case IPSetting.STATIC:
                case IPSetting.FROM_FILE:
                    {
                        succeed = SetStaticIP();
                        break;
                    }

                // The full child name is used as the address, so a fixed-address option's name
                // must be just the address text.
                case IPSetting.TECH_SUPPORT:
                    {
                        succeed = SetTechSupportStaticIP();
                        break;
                    }
            }

            // currentSetting changes only on success. A failure leaves the previous setting and
            // shows errorString for two seconds.
            if(succeed)
            {
                currentSetting = newSetting;
            }
            else
            {
                DisplayStatusInformation();
            }

            return succeed;
        }

        public override bool IsCurrentOption()
        {
            // Before any apply, this compares against the interface's configured mode.
            // IsCurrentIpSetting may also record currentSetting, after which calls take the else
            // branch.
            if(IPSetting.INVALID == currentSetting)
            {
                EthernetInterface settings = settingsHelper.GetEthernetInterfaceCopy(ethernetInterfaceID);
                return IsCurrentIpSetting(settings);
            }
            else
            {
                IPSetting setting = IPSetting.DHCP;
                if (GetSelectedOption(ref setting) == false)
                {
                    return false;
                }

                return (setting == currentSetting);
            }
        }

        public override void RefreshInformation()
        {
            // A USB option whose drive was removed or lacks the file is replaced by the next
            // available option; an available selection is left alone.
            if (IsOptionAvailable(currentChildNode) == false)
            { 
                for (MenuPage nextOption = (MenuPage)GetNextChild(); nextOption != currentChildNode; nextOption = (MenuPage)GetNextChild())
                {
                    if (IsOptionAvailable(nextOption) == true)
                    {
                        currentChildNode = nextOption;
                        ScreenInformation[1] = currentChildNode.Name;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The page name picks the drive: "USB 1" matches port Bus1Port1 and "USB 2" matches
        /// Bus1Port2 in the storage cache. The result is true only if that drive's mount folder
        /// holds staticInformation.net.
        /// </summary>
        public bool DoesDriveContainsIPInformation(MenuPage page)
        {
            StorageInformation sInformation = GetStorageInfoBasedOnMenuEntry(page);
            if (sInformation != null)
            {
                String mountedPath = "/media/storage/" + sInformation.Id + "/staticInformation.net";
                if (System.IO.File.Exists(mountedPath))
                {
                    return true;
                }
            }

            return false;
        }

        public void SetStaticIPAddress(string[] address)
        {
            // Expects IP, subnet, gateway, DNS and MTU in that order. Any other length is ignored
            // and leaves every stored value as it was.
            if(address.Length != 5)
            {
                return;
            }

            staticIPAddress = string.IsNullOrEmpty(address[0]) ? string.Empty : address[0];
            staticSubnetAddress = string.IsNullOrEmpty(address[1]) ? string.Empty : address[1];
            staticGatewayAddress = string.IsNullOrEmpty(address[2]) ? string.Empty : address[2];
            staticDNSAddress = string.IsNullOrEmpty(address[3]) ? string.Empty : address[3];
            Int32.TryParse(address[4], out mtu);
        }

        //----------------------------------------------------------------------------
        public bool LoadStaticIPFromFile()
        {
            try
            {
                // An empty path means no drive matched the selected child's name.
                string partitionPath = GetFilePath();
                if(string.IsNullOrEmpty(partitionPath) == true)
                {
                    return false;
                }

                System.IO.StreamReader stream = new System.IO.StreamReader(partitionPath);
                IPParser parser = new IPParser(stream);

                // Fails unless the parser finds entries for this device's serial number.
                if(parser.FindIPInformationBasedOnSerialNumber(settingsHelper.GetSerialNumber()) == false)
                {
                    return false;
                }

                string[] staticIpSettings = null;
                if(parser.GetStaticIPAddresses(ref staticIpSettings) == false)
                {
                    return false;
                }

                // Stored with leading zeros so the values match the padded form the editors
                // display.
                this.staticIPAddress = NetworkSettingsHelper.AddLeadingZerosInIPAddress(staticIpSettings[0]);
                this.staticSubnetAddress = NetworkSettingsHelper.AddLeadingZerosInIPAddress(staticIpSettings[1]);
                this.staticGatewayAddress = NetworkSettingsHelper.AddLeadingZerosInIPAddress(staticIpSettings[2]);
                this.staticDNSAddress = NetworkSettingsHelper.AddLeadingZerosInIPAddress(staticIpSettings[3]);
                Int32.TryParse(staticIpSettings[4], out mtu);

                return true;
            }
            catch (Exception)
            {

            }

            // Any exception while opening or parsing the file ends here as a plain failure.
            return false;
        }
        //----------------------------------------------------------------------------

        private StorageInformation GetStorageInfoBasedOnMenuEntry(MenuPage page)
        {
            // The first cache entry whose port matches the name wins. The result is null when the
            // name carries neither USB label or no drive sits on that port.
            foreach(StorageInformation sInformation in externalStorage.GetStorageInfoCache())
            {
                if (((sInformation.PortNumber == "Bus1Port1") && (page.Name.Contains("USB 1"))) || 
                    ((sInformation.PortNumber == "Bus1Port2") && (page.Name.Contains("USB 2"))))
                {
                    return sInformation;
                }
            }

            return null;
        }

        private bool IsOptionAvailable(MenuPage page)
        {
            // DHCP, static and the two fixed-address options are always selectable. Any other name
            // is treated as a USB option and needs the file on its drive.
            if(page.Name.Contains("DHCP") || page.Name.Contains("Static") || page.Name.Contains("169.254.1.11")|| page.Name.Contains("169.254.1.12"))
            {
                return true;
            }

            return DoesDriveContainsIPInformation(page);
        }

        private string[] GetStaticIPAddress()
        {
            // This order matches SetStaticIPAddress and the values pushed into the editor chain in
            // EnterButton.
            string []addresses = new string[]{staticIPAddress, 
                                        staticSubnetAddress, 
                                        staticGatewayAddress, 
                                        staticDNSAddress,
                                        this.mtu.ToString()};
            return addresses;
        }

        private bool GetSelectedOption(ref IPSetting setting)
        {
            // Checks run in this order, so a name containing both DHCP and Static is taken as
            // DHCP.
            if(currentChildNode.Name.Contains("DHCP"))
            {
                setting = IPSetting.DHCP;
            }
            else if(currentChildNode.Name.Contains("Static"))
            {
                setting = IPSetting.STATIC;
            }
            else if (currentChildNode.Name.Contains("From USB"))
            {
                setting = IPSetting.FROM_FILE;
            }
            else if(currentChildNode.Name.Contains("169.254.1.11") || currentChildNode.Name.Contains("169.254.1.12"))
            {
                setting = IPSetting.TECH_SUPPORT;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps the configured IPv4 mode onto currentSetting. DHCP counts only when the selected
        /// child is a DHCP option, and is recorded only then. Manual records STATIC and any other
        /// mode records DHCP, both returning true.
        /// </summary>
        private bool IsCurrentIpSetting(EthernetInterface setting)
        {
            bool success = false;
            switch(setting.IPv4Mode)
            {
                case IPv4Mode.DHCP:
                {
                    if (currentChildNode.Name.Contains("DHCP"))
                    {
                        currentSetting = IPSetting.DHCP;
                        success = true;
                    }
                    break;
                }

                case IPv4Mode.Manual:
                {
                    currentSetting = IPSetting.STATIC;
                    success = true;
                    break;
                }

                default:
                {
                    currentSetting = IPSetting.DHCP;
                    success = true;
                    break;
                }
            }

            return success;
        }

        private bool SetDHCP()
        {
            EthernetInterface settings = settingsHelper.GetEthernetInterfaceCopy(ethernetInterfaceID);
            settings.IPv4Mode = IPv4Mode.DHCP;
            // DHCP clears the static fields on the copy but keeps the page's MTU.
            settings.Ipv4Address = string.Empty;
            settings.Ipv4NetMask = string.Empty;
            settings.Ipv4Gateway = string.Empty;
            settings.DnsServers = string.Empty;
            settings.Mtu = this.mtu;

            return settingsHelper.ApplyNewEthernetSettings(settings, ethernetInterfaceID);
        }

        private bool SetStaticIP()
        {
            EthernetInterface settings = settingsHelper.GetEthernetInterfaceCopy(ethernetInterfaceID);
            settings.IPv4Mode = IPv4Mode.Manual;
            settings.Ipv4Address = NetworkSettingsHelper.RemoveLeadingZeros(this.staticIPAddress);
            settings.Ipv4NetMask = NetworkSettingsHelper.RemoveLeadingZeros(this.staticSubnetAddress);
            settings.Ipv4Gateway = NetworkSettingsHelper.RemoveLeadingZeros(this.staticGatewayAddress);
            settings.DnsServers = NetworkSettingsHelper.RemoveLeadingZeros(this.staticDNSAddress);
            settings.Mtu = this.mtu;

            return settingsHelper.ApplyNewEthernetSettings(settings, ethernetInterfaceID);
        }

        private bool SetTechSupportStaticIP()
        {
            EthernetInterface settings = settingsHelper.GetEthernetInterfaceCopy(ethernetInterfaceID);
            settings.IPv4Mode = IPv4Mode.Manual;
            settings.Ipv4Address = this.currentChildNode.Name;
            settings.Ipv4NetMask = "255.255.0.0";
            settings.Ipv4Gateway = string.Empty;
            settings.DnsServers = "1.1.1.1";
            settings.Mtu = this.mtu;

            return settingsHelper.ApplyNewEthernetSettings(settings, ethernetInterfaceID);
        }

        private string GetFilePath()
        {
            // Construct partition path
            string pathOnPartion = string.Empty;
            StorageInformation sInformation = GetStorageInfoBasedOnMenuEntry(currentChildNode);
            if (sInformation != null)
            {
                // This is the same location DoesDriveContainsIPInformation checks, built for the
                // selected child rather than a given page.
                pathOnPartion = "/media/storage/" + sInformation.Id + "/staticInformation.net";
            }

            return pathOnPartion;
        }
    }
}
