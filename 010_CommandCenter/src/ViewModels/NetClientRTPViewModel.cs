/*
 * Edits the network settings of an RTP streaming decoder module held by the base class. Routing
 * and address setters update streamerModule.Settings, raise a notification, rerun
 * UpdateHasInvalidSettings and then report the streamer to the pipeline service. Validation takes
 * the base flags and adds a base-port check plus unicast or multicast address rules. Port-style
 * members return fixed values so the module can stand in a port list. The ModuleChanged
 * subscription to the base StreamerChanged is removed in Dispose.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;

using System;
using System.Text.RegularExpressions;
using Utilities.Internal.Shared;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Model used as the view model for working with all settings of a NetClientRTP streaming decoder module.
    /// </summary>
    public class NetClientRTPViewModel : StreamerBaseViewModel<RTPSettings>, IDisposable, INetClientRTPViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        private bool isMulticastEnabled = true;

        public NetClientRTPViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base (pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            this.pipelineService.ModuleChanged += StreamerChanged;
        }
        

        public Streamer<RTPSettings> StreamerModule
        {
            get { return streamerModule; }
            set
            {
                // A true result from UpdateStreamerModule triggers a reset of the unicast address
                // to the selected interface's IPv4 address, through the setter, so validation and
                // notification follow only on a real change.
                if(UpdateStreamerModule(value, true))
                    UnicastAddress = SelectedNetworkInterface?.Ipv4Address.ToString();
            }
        }
        
        public bool IsMulticastEnabled
        {
            get { return isMulticastEnabled; }
            set { SetValue(ref isMulticastEnabled, value, nameof(IsMulticastEnabled)); }
        }

        public RoutingScheme RoutingScheme
        {
            get { return streamerModule.Settings.RoutingScheme; }
            set
            {
                // Updated before the change check; the multicast controls are disabled only for
                // Unicast.
                IsMulticastEnabled = (value != RoutingScheme.Unicast);

                if (streamerModule.Settings.RoutingScheme != value)
                {
                    streamerModule.Settings.RoutingScheme = value;

                    OnPropertyChanged("RoutingScheme");

                    UpdateHasInvalidSettings();
                    pipelineService.StreamerInformationChanged(StreamerModule);
                }
            }
        }

        public string MulticastAddress
        {
            get { return streamerModule.Settings.MulticastAddress; }
            set
            {
                if (streamerModule.Settings.MulticastAddress != value)
                {
                    streamerModule.Settings.MulticastAddress = value;

                    OnPropertyChanged("MulticastAddress");
                    
                    UpdateHasInvalidSettings();
                    pipelineService.StreamerInformationChanged(StreamerModule);
                }
            }
        }

        public string UnicastAddress
        {
            get { return streamerModule.Settings.UnicastAddress; }
            set 
            {
                if (streamerModule.Settings.UnicastAddress != value)
                {
                    streamerModule.Settings.UnicastAddress = value;

                    OnPropertyChanged("UnicastAddress");

                    UpdateHasInvalidSettings();
                    pipelineService.StreamerInformationChanged(StreamerModule);
                }
            }
        }

        public IModule Module
        {
            get { return streamerModule; }
        }

        public string PortName
        {
            get { return FriendlyName; }
            // Setter ignores its value; the name always comes from FriendlyName.
            set { }
        }

        public int PortIndex
        {
            get { throw new NotImplementedException(); }
        }

        public bool IsSignalPresent
        {
            get { return true; }
            set { }
        }

        public bool IsAudioFrequencyFullyCompatible
        {
            get { return true; }
        }

        public override void Dispose()
        {
            pipelineService.ModuleChanged -= StreamerChanged;

            base.Dispose();
        }

        public override void PropagateStreamingNetworkInterfaceChange()
        {
            // The address is read from the Ethernet table indexed by the interface ID cast to
            // uint, with no loopback case for a local interface, and a null entry gives null.
            // Writing Settings directly skips the setter's validation and notification; only the
            // pipeline service is told.
            StreamerModule.Settings.UnicastAddress = informationObserver.EthernetInterfaceInformation[(uint)streamerModule.Settings.NetworkInterface]?.Ipv4Address;

            pipelineService.StreamerInformationChanged(StreamerModule);
        }

        public override void RefreshHasInvalidSettings()
        {
        }

        protected override void UpdateHasInvalidSettings()
        {
            // The base multicast-port flag is dropped, then the base-port flag is set or cleared
            // with the backend port offset applied.
            InvalidPropertyForStreamers invalidProperties = GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.MulticastPort_AlreadyInUse;

            RTPSettings settings = streamerModule.Settings;

            // must be a valid base port 
            if (IsBasePortAlreadyUsed(StreamerModule.ModuleID, enableBackendPortOffSet: true))
                invalidProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            else
                invalidProperties &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;

            // validate multicast & unicast ip addresses
            if (settings.RoutingScheme == RoutingScheme.Multicast)
            {
                if (!IPAddressStringHelper.IsMulticastIPAddress(settings.MulticastAddress))
                    invalidProperties |= InvalidPropertyForStreamers.MulticastAddress;
            }
            else
            {
                // Non-multicast schemes take the unicast path: an address made only of digits must
                // convert into these four bytes and must not be multicast.
                byte[] ipAddressAsBytes = new byte[4];
                if (IPAddressStringHelper.IsDigitsOnly(settings.UnicastAddress))  // strict ip address?
                {
                    if (!IPAddressStringHelper.TryGetIPAddressBytes(settings.UnicastAddress, ipAddressAsBytes) || 
                            IPAddressStringHelper.IsMulticastIPAddress(settings.UnicastAddress))
                        invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
                else // RFC 1035 compliant hostname?
                {
                    // Each label needs two or more characters and must start and end alphanumeric,
                    // and the final 2–63 character label has no dot: "rx-2.local" passes, while
                    // "x.local" fails. A null address is matched as empty and fails.
                    string rfc1035Pattern = "^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\\.)+([a-zA-Z0-9]{2,63})$";
                    if (!Regex.IsMatch(settings.UnicastAddress ?? String.Empty, rfc1035Pattern))
                        invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }

            InvalidProperties = invalidProperties;

            // Passes true to the base overload when any invalid flag survives.
            UpdateHasInvalidSettings(InvalidProperties != InvalidPropertyForStreamers.None);
        }
    }
}
