/*
 * Builds the front-panel menu tree for one board. GenerateMenu picks a MenuAttributes set from the
 * board's subsystem ID and returns null for unknown IDs. PopulateMenu then builds a "Main Menu"
 * with "Device Info." and "Device Config." branches, adding each page only where the attribute set
 * allows it. Each page gets the dependencies given to the constructor, and the constructor only
 * stores them. menuAttributes is assigned only in GenerateMenu, so PopulateMenu must run after it.
 * Init is called after the whole tree has been built.
 */
using QUALETRO.Types;
using System.Linq;
using Utilities.Device;

namespace QUALETRO.Device.Menu_Pages
{
    internal class MenuFactory
    {
        #region helpers
        /// <summary>
        /// Counts the outputs of Sdi type. With none, the loops that use this count add no pages.
        /// </summary>
        public static int GetNumberOfSDIOutputConnector(Information boardInfo)
        {
            return boardInfo.OutputsInformation.Where(o => o.Type == ConnectorsType.Sdi).Count();
        }

        public static int GetNumberOfSDIInputConnector(Information boardInfo)
        {
            return boardInfo.InputsInformation.Where(o => o.Type == ConnectorsType.Sdi).Count();
        }
        #endregion helpers

        #region private data members
        private IExternalStorage externalStorage = null;
        private RefreshScreenDelegate refreshScreen = null;
        private IDeviceSettings boardSettings = null;
        private Information boardInformation = null;
        private IDevicePersistentInfo persistentInfo = null;
        private PipelineController pipelineController = null;
        private LowLevelFrontEnd lowLevelFrontEnd = null;
        /// <summary>
        /// Null until GenerateMenu picks a set for the board's subsystem ID.
        /// </summary>
        private MenuAttributes menuAttributes = null;
        private IDevice device = null;
        #endregion private data member

        #region constructors
        public MenuFactory(IDeviceSettings settings, Information information, IExternalStorage storage,
            RefreshScreenDelegate refreshScreenDelegate, IDevicePersistentInfo persistentInfo, PipelineController pipelineController,
            LowLevelFrontEnd lowLevel, IDevice device)
        {
            boardSettings = settings;
            boardInformation = information;
            externalStorage = storage;
            refreshScreen = refreshScreenDelegate;
            this.persistentInfo = persistentInfo;
            this.pipelineController = pipelineController;
            this.lowLevelFrontEnd = lowLevel;
            this.device = device;
        }

        #endregion constructors

        #region Public methods
        public MenuPage GenerateMenu(NetInterfaceMonitor netInterfaceMonitor)
        {
            switch ((Device.SubSystemID)boardInformation.SubsystemID)
            {
                case Device.SubSystemID.MonarchEdgeDecoder:
                    {
                        menuAttributes = new MenuAttributesDecoder();
                        break;
                    }
                case Device.SubSystemID.MonarchEdgeEncoder8Bit:
                    {
                        menuAttributes = new MenuAttributesEncoder8Bits();
                        break;
                    }
                case Device.SubSystemID.MonarchEdgeEncoder10Bit:
                    {
                        menuAttributes = new MenuAttributesEncoder10Bits();
                        break;
                    }
                case Device.SubSystemID.MonarchEdgeEncoderDecoder:
                    {
                        menuAttributes = new MenuAttributesEncoderDecoder();
                        break;
                    }
                default:
                    // An unrecognised product gets no menu at all, and menuAttributes stays unset.
                    return null;
            }

            return PopulateMenu(netInterfaceMonitor);
        }
        #endregion Public methods

        #region private methods
        private MenuPage PopulateMenu(NetInterfaceMonitor netInterfaceMonitor)
        {
            // A single helper instance is shared by the network, stream and audio pages built
            // below.
            DeviceSettingsHelper boardSettingsHelper = new DeviceSettingsHelper(boardSettings,
                boardInformation, device, pipelineController);

            MenuPage mainMenu = new MenuPage("Main Menu", false);
            MenuPage deviceInformation = new MenuPage("Device Info.", true);
            mainMenu.AddChild(deviceInformation);
            
            TitlePage title = new TitlePage("Title", persistentInfo, boardInformation);
            deviceInformation.AddChild(title);

            if (menuAttributes.ShowSerialNumber())
            {
                SerialPage board1SN = new SerialPage("Serial Page", persistentInfo);
                deviceInformation.AddChild(board1SN);
            }
            if (menuAttributes.ShowMacAddress())
            {
                // When enabled, both Ethernet interfaces always get a page, whatever their state.
                MacAddressPage eth1Mac = new MacAddressPage("Ethernet 1 MAC", boardInformation.EthernetInterface1);
                MacAddressPage eth2Mac = new MacAddressPage("Ethernet 2 MAC", boardInformation.EthernetInterface2);
                deviceInformation.AddChild(eth1Mac);
                deviceInformation.AddChild(eth2Mac);
            }
            if (menuAttributes.ShowIpAddress())
            {
                IPAddressPage eth1Ip = new IPAddressPage("Ethernet 1 IP", boardInformation.EthernetInterface1, netInterfaceMonitor);
                IPAddressPage eth2Ip = new IPAddressPage("Ethernet 2 IP", boardInformation.EthernetInterface2, netInterfaceMonitor);
               deviceInformation.AddChild(eth1Ip);
                deviceInformation.AddChild(eth2Ip);
            }
            if (menuAttributes.ShowIOInformation())
            {
                // Labels count from 1, while the connector index passed on counts from 0. With two
                // SDI inputs this gives "SDI 1 Information" with index 0 and "SDI 2 Information"
                // with index 1. The count is recomputed on each pass.
                for (int index = 1; index <= GetNumberOfSDIInputConnector(boardInformation); index++)
                {
                    InputPage sdiInput = new InputPage("SDI " + index.ToString() + " Information", pipelineController, index - 1);
                    deviceInformation.AddChild(sdiInput);
                }
                for (int index = 1; index <= GetNumberOfSDIOutputConnector(boardInformation); index++)
                {
                    OutputInformationPage sdiOutput = new OutputInformationPage("SDI Output " + index.ToString(), pipelineController, index - 1);
                    deviceInformation.AddChild(sdiOutput);
                }
            }
            if (menuAttributes.ShowTemperature())
            {
                TempPage temperature = new TempPage("Temperature Page", lowLevelFrontEnd);
                deviceInformation.AddChild(temperature);
            }

            MenuPage deviceConfiguration = new MenuPage("Device Config.", false);
            mainMenu.AddChild(deviceConfiguration);
            if (menuAttributes.ShowNetworkSettings())
            {
                MenuPage networkSettings = new MenuPage("Network Settings", false);
                deviceConfiguration.AddChild(networkSettings);
                // Both LAN pages are created up front. LAN 2 is attached only after LAN 1's
                // children, so the order under "Network Settings" is LAN 1, then LAN 2.
                NetworkSettingsPage eth1NetConfig = new NetworkSettingsPage("LAN 1", boardSettingsHelper, externalStorage, refreshScreen);
                NetworkSettingsPage eth2NetConfig = new NetworkSettingsPage("LAN 2", boardSettingsHelper, externalStorage, refreshScreen);
                networkSettings.AddChild(eth1NetConfig);
       
                // The DHCP branch holds only an MTU field, since the addresses come from DHCP.
                MenuPage MenuEth1Dhcp = new MenuPage("DHCP", false);
                {
                    MtuInteractive Eth1Dhcp_MTU = new MtuInteractive("MTU");
                    MenuEth1Dhcp.AddChild(Eth1Dhcp_MTU);
                }

                MenuPage MenuEth1Static = new MenuPage("Static", false);
                {
                    // Each field is added as the child of the previous field, not as siblings,
                    // forming the single chain IP, Subnet, Gateway, DNS, MTU.
                    StaticIPInteractive Eth1Static_IP = new StaticIPInteractive("IP Address");
                    MenuEth1Static.AddChild(Eth1Static_IP);

                    StaticIPInteractive Eth1Static_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth1Static_IP.AddChild(Eth1Static_Subnet);

                    StaticIPInteractive Eth1Static_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth1Static_Subnet.AddChild(Eth1Static_Gateway);

                    StaticIPInteractive Eth1Static_DNS = new StaticIPInteractive("DNS Address");
                    Eth1Static_Gateway.AddChild(Eth1Static_DNS);

                    MtuInteractive Eth1Static_MTU = new MtuInteractive("MTU");
                    Eth1Static_DNS.AddChild(Eth1Static_MTU);
                }

                // Both USB branches use the same chain of fields as Static, built from separate
                // page objects for each branch.
                MenuPage MenuEth1UsbPort1 = new MenuPage("From USB 1", false);
                {
                    StaticIPInteractive Eth1USB1_IP = new StaticIPInteractive("IP Address");
                    MenuEth1UsbPort1.AddChild(Eth1USB1_IP);

                    StaticIPInteractive Eth1USB1_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth1USB1_IP.AddChild(Eth1USB1_Subnet);

                    StaticIPInteractive Eth1USB1_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth1USB1_Subnet.AddChild(Eth1USB1_Gateway);

                    StaticIPInteractive Eth1USB1_DNS = new StaticIPInteractive("DNS Address");
                    Eth1USB1_Gateway.AddChild(Eth1USB1_DNS);

                    MtuInteractive Eth1USB1_MTU = new MtuInteractive("MTU");
                    Eth1USB1_DNS.AddChild(Eth1USB1_MTU);
                }

                MenuPage MenuEth1UsbPort2 = new MenuPage("From USB 2", false);
                {
                    StaticIPInteractive Eth1USB2_IP = new StaticIPInteractive("IP Address");
                    MenuEth1UsbPort2.AddChild(Eth1USB2_IP);

                    StaticIPInteractive Eth1USB2_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth1USB2_IP.AddChild(Eth1USB2_Subnet);

                    StaticIPInteractive Eth1USB2_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth1USB2_Subnet.AddChild(Eth1USB2_Gateway);

                    StaticIPInteractive Eth1USB2_DNS = new StaticIPInteractive("DNS Address");
                    Eth1USB2_Gateway.AddChild(Eth1USB2_DNS);

                    MtuInteractive Eth1USB2_MTU = new MtuInteractive("MTU");
                    Eth1USB2_DNS.AddChild(Eth1USB2_MTU);
                }

                // The title of this entry is the fixed address itself, and it has no children.
                MenuPage MenuEth1DedicatedIP = new MenuPage("169.254.1.11", false);

                // The branches are always built but attached only when the attribute set allows.
                // When all are allowed, the child order is DHCP, Static, fixed address, USB 1, USB
                // 2.
                if (menuAttributes.ShowDHCP())
                    eth1NetConfig.AddChild(MenuEth1Dhcp);
                if (menuAttributes.ShowStatic())
                    eth1NetConfig.AddChild(MenuEth1Static);
                if (menuAttributes.ShowTechSupport())
                    eth1NetConfig.AddChild(MenuEth1DedicatedIP);
                if (menuAttributes.ShowFromUSB1())
                    eth1NetConfig.AddChild(MenuEth1UsbPort1);
                if (menuAttributes.ShowFromUSB2())
                    eth1NetConfig.AddChild(MenuEth1UsbPort2);
                networkSettings.AddChild(eth2NetConfig);

                // LAN 2 repeats LAN 1's structure with its own page objects. Only its fixed
                // address differs.
                MenuPage MenuEth2Dhcp = new MenuPage("DHCP", false);
                {
                    MtuInteractive Eth2Dhcp_MTU = new MtuInteractive("MTU");
                    MenuEth2Dhcp.AddChild(Eth2Dhcp_MTU);
                }

                MenuPage MenuEth2Static = new MenuPage("Static", false);
                {
                    StaticIPInteractive Eth2Static_IP = new StaticIPInteractive("IP Address");
                    MenuEth2Static.AddChild(Eth2Static_IP);

                    StaticIPInteractive Eth2Static_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth2Static_IP.AddChild(Eth2Static_Subnet);

                    StaticIPInteractive Eth2Static_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth2Static_Subnet.AddChild(Eth2Static_Gateway);

                    StaticIPInteractive Eth2Static_DNS = new StaticIPInteractive("DNS Address");
                    Eth2Static_Gateway.AddChild(Eth2Static_DNS);

                    MtuInteractive Eth2Static_MTU = new MtuInteractive("MTU");
                    Eth2Static_DNS.AddChild(Eth2Static_MTU);
                }

                MenuPage MenuEth2UsbPort1 = new MenuPage("From USB 1", false);
                {
                    StaticIPInteractive Eth2USB1_IP = new StaticIPInteractive("IP Address");
                    MenuEth2UsbPort1.AddChild(Eth2USB1_IP);

                    StaticIPInteractive Eth2USB1_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth2USB1_IP.AddChild(Eth2USB1_Subnet);

                    StaticIPInteractive Eth2USB1_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth2USB1_Subnet.AddChild(Eth2USB1_Gateway);

                    StaticIPInteractive Eth2USB1_DNS = new StaticIPInteractive("DNS Address");
                    Eth2USB1_Gateway.AddChild(Eth2USB1_DNS);

                    MtuInteractive Eth2USB1_MTU = new MtuInteractive("MTU");
                    Eth2USB1_DNS.AddChild(Eth2USB1_MTU);
                }

                MenuPage MenuEth2UsbPort2 = new MenuPage("From USB 2", false);
                {
                    StaticIPInteractive Eth2USB2_IP = new StaticIPInteractive("IP Address");
                    MenuEth2UsbPort2.AddChild(Eth2USB2_IP);

                    StaticIPInteractive Eth2USB2_Subnet = new StaticIPInteractive("Subnet Address");
                    Eth2USB2_IP.AddChild(Eth2USB2_Subnet);

                    StaticIPInteractive Eth2USB2_Gateway = new StaticIPInteractive("Gateway Address");
                    Eth2USB2_Subnet.AddChild(Eth2USB2_Gateway);

                    StaticIPInteractive Eth2USB2_DNS = new StaticIPInteractive("DNS Address");
                    Eth2USB2_Gateway.AddChild(Eth2USB2_DNS);

                    MtuInteractive Eth2USB2_MTU = new MtuInteractive("MTU");
                    Eth2USB2_DNS.AddChild(Eth2USB2_MTU);
                }

                MenuPage MenuEth2DedicatedIP = new MenuPage("169.254.1.12", false);

                if (menuAttributes.ShowDHCP())
                    eth2NetConfig.AddChild(MenuEth2Dhcp);
                if (menuAttributes.ShowStatic())
                    eth2NetConfig.AddChild(MenuEth2Static);
                if (menuAttributes.ShowTechSupport())
                    eth2NetConfig.AddChild(MenuEth2DedicatedIP);
                if (menuAttributes.ShowFromUSB1())
                    eth2NetConfig.AddChild(MenuEth2UsbPort1);
                if (menuAttributes.ShowFromUSB2())
                    eth2NetConfig.AddChild(MenuEth2UsbPort2);
            }

            if (menuAttributes.ShowSDIOutSource())
            {
                // One "(None)" streamer with an empty Guid is shared by every output's "(None)"
                // entry, so changing it affects all of them.
                Streamer<RTSPSettings> noneRTSPSettings = new Streamer<RTSPSettings>();
                noneRTSPSettings.ModuleID = System.Guid.Empty;
                noneRTSPSettings.Settings.FriendlyName = "(None)";
                noneRTSPSettings.Settings.StreamSourceAddress = "rtsp://";

                MenuPage audioOutput = new MenuPage("SDI Out Source", false);
                deviceConfiguration.AddChild(audioOutput);

                // Here the index starts at 0 and the label adds 1: two outputs give "SDI 1" with
                // index 0 and "SDI 2" with index 1. Each output page ends with a "(None)" choice.
                for (int index = 0; index < GetNumberOfSDIOutputConnector(boardInformation); index++)
                {
                    StreamSettingsPage streamPage = new StreamSettingsPage("SDI " + (index + 1).ToString(), (uint)index,
                        boardSettingsHelper, refreshScreen, pipelineController);
                    audioOutput.AddChild(streamPage);
                    MenuPage noStreamerPage = new MenuPage("(None)", false);
                    noStreamerPage.PageModule = noneRTSPSettings;
                    streamPage.AddChild(noStreamerPage);
                }
            }

            if (menuAttributes.ShowAudioSettings())
            {
                MenuPage audioSources = new MenuPage("Audio Settings", false);
                deviceConfiguration.AddChild(audioSources);

                if (menuAttributes.ShowXLROutSource())
                {
                    AudioPage audioOutput = new AudioPage("XLR Out Source", boardSettingsHelper, refreshScreen, ConnectorTypeInfo.XLR);
                    audioSources.AddChild(audioOutput);

                    // Input and output entries share the label "SDI n" and differ only in the bool
                    // passed. The entries are created on every pass but attached only when the
                    // matching switch is on.
                    for (int index = 1; index <= GetNumberOfSDIInputConnector(boardInformation); index++)
                    {
                        AudioSourcePage sdiInput = new AudioSourcePage("SDI " + index.ToString(), true);
                        if (menuAttributes.ShowSDIInputConnector())
                            audioOutput.AddChild(sdiInput);
                    }
                    for (int index = 1; index <= GetNumberOfSDIOutputConnector(boardInformation); index++)
                    {
                        AudioSourcePage sdiOutput = new AudioSourcePage("SDI " + index.ToString(), false);
                        if (menuAttributes.ShowSDIOutputConnector())
                            audioOutput.AddChild(sdiOutput);
                    }
                    // "None" is always attached, and it comes last, after any SDI entries.
                    MenuPage noneInput = new MenuPage("None", false);
                    audioOutput.AddChild(noneInput);
                }

                if (menuAttributes.ShowLineOutSource())
                {
                    AudioPage lineOutput = new AudioPage("Line Out Source", boardSettingsHelper, refreshScreen, ConnectorTypeInfo.TRS);
                    audioSources.AddChild(lineOutput);

                    for (int index = 1; index <= GetNumberOfSDIInputConnector(boardInformation); index++)
                    {
                        AudioSourcePage sdiInput = new AudioSourcePage("SDI " + index.ToString(), true);
                        if (menuAttributes.ShowSDIInputConnector())
                            lineOutput.AddChild(sdiInput);
                    }
                    for (int index = 1; index <= GetNumberOfSDIOutputConnector(boardInformation); index++)
                    {
                        AudioSourcePage sdiOutput = new AudioSourcePage("SDI " + index.ToString(), false);
                        if (menuAttributes.ShowSDIOutputConnector())
                            lineOutput.AddChild(sdiOutput);
                    }

                    // "Analog" is attached only when ShowAnalog is on. "None" is always added
                    // last.
                    AudioSourcePage analogInput = new AudioSourcePage("Analog", true);
                    AudioSourcePage noInput = new AudioSourcePage("None", false);
                    if (menuAttributes.ShowAnalog())
                        lineOutput.AddChild(analogInput);
                    lineOutput.AddChild(noInput);
                }
            }

            if (menuAttributes.ShowMaintenance())
            {
                MenuPage maintenance = new MenuPage("Maintenance", false);
                deviceConfiguration.AddChild(maintenance);

                // Reboot and Factory reset each get "No" as their first child and "Yes" as their
                // second.
                RebootPage reboot = new RebootPage("Reboot");
                maintenance.AddChild(reboot);
                MenuPage NoReboot = new MenuPage("No", false);
                MenuPage YesReboot = new MenuPage("Yes", false);
                reboot.AddChild(NoReboot);
                reboot.AddChild(YesReboot);

                FactoryResetPage resetToFactorySetting = new FactoryResetPage("Factory reset");
                maintenance.AddChild(resetToFactorySetting);
                MenuPage NoReset = new MenuPage("No", false);
                MenuPage YesReset = new MenuPage("Yes", false);
                resetToFactorySetting.AddChild(NoReset);
                resetToFactorySetting.AddChild(YesReset);

                LoggingPage logging = new LoggingPage("Manage logs", externalStorage, refreshScreen);
                maintenance.AddChild(logging);

                // LoggingPage chooses its action by matching "Clear logs", "USB 1" and "USB 2"
                // inside these names, so renaming these entries changes what it does.
                MenuPage clearLogsPage = new MenuPage("Clear logs", false);
                logging.AddChild(clearLogsPage);

                MenuPage savePortOne = new MenuPage("Save on USB 1", false);
                MenuPage savePortTwo = new MenuPage("Save on USB 2", false);
                logging.AddChild(savePortOne);
                logging.AddChild(savePortTwo);
            }

            // Init runs only after the whole tree is complete, on each page that the main menu
            // enumerates.
            foreach (MenuPage info in mainMenu)
                info.Init();
            return mainMenu;
        }
        #endregion
    }
}
