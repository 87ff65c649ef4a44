/*
 * Backs an editor for an RTP streamer's settings: each property reads and writes the current
 * streamer module's RTPSettings, raises its change notification, and then revalidates the whole
 * settings object. UpdateHasInvalidSettings rebuilds a flag set of invalid fields. It starts from
 * the base class's flags, then checks the port, time-to-live and address against the chosen
 * routing scheme. The pipeline service is told only when that flag set actually changes. The view
 * model listens to the pipeline's ModuleChanged event from construction until Dispose, which must
 * be called to detach it.
 */
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Extensions;

namespace CommandCenter.ViewModels
{
    public class StreamerRTPViewModel : StreamerBaseViewModel<RTPSettings>, IStreamerRTPViewModel
    {
        #region members
        readonly IPipelineService pipelineService;
        readonly IInformationObserver informationObserver;
        /// <summary>
        /// Both flags start true and only change through the RoutingScheme setter, so a view bound
        /// to them shows TTL and multicast inputs as editable until a scheme is set.
        /// </summary>
        bool isTimeToLiveEnabled = true;
        bool isMulticastEnabled = true;
        #endregion members

        #region constructor
        public StreamerRTPViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            // The handler stays attached for the object's lifetime; without the matching removal
            // in Dispose, the pipeline service would keep this view model alive and keep calling
            // it.
            this.pipelineService.ModuleChanged += StreamerChanged;
        }
        #endregion constructor

        #region properties
        public Streamer<RTPSettings> StreamerModule
        {
            get => streamerModule;
            // Replacement goes through the base class's UpdateStreamerModule rather than a plain
            // field write, so every settings-backed property below reads from the new module
            // afterwards.
            set => UpdateStreamerModule(value);
        }

        public bool IsTimeToLiveEnabled
        {
            get => isTimeToLiveEnabled;
            set => SetValue(ref isTimeToLiveEnabled, value, nameof(IsTimeToLiveEnabled));
        }

        public bool IsMulticastEnabled
        {
            get => isMulticastEnabled;
            set => SetValue(ref isMulticastEnabled, value, nameof(IsMulticastEnabled));
        }

        public RoutingScheme RoutingScheme
        {
            get => streamerModule.Settings.RoutingScheme;

            set
            {
                // The enabled flags are updated on every assignment, even when the scheme is
                // unchanged, so they always match the latest value the view sent.
                if (value == RoutingScheme.Unicast)
                {
                    IsTimeToLiveEnabled = false;
                    IsMulticastEnabled = false;
                }
                else
                {
                    IsTimeToLiveEnabled = true;
                    IsMulticastEnabled = true;
                }

                // Settings are written and revalidated only on a real change; this also avoids a
                // redundant pipeline notification when a binding writes back the same scheme.
                if (streamerModule.Settings.RoutingScheme != value)
                {
                    streamerModule.Settings.RoutingScheme = value;
                    OnPropertyChanged(nameof(RoutingScheme));

                    UpdateHasInvalidSettings();
                }
            }
        }

        public string? MulticastAddress
        {
            get => streamerModule.Settings.MulticastAddress;
            set
            {
                if (streamerModule.Settings.MulticastAddress != value)
                {
                    streamerModule.Settings.MulticastAddress = value;
                    OnPropertyChanged(nameof(MulticastAddress));

                    UpdateHasInvalidSettings();
                }
            }
        }

        public string? UnicastAddress
        {
            get => streamerModule.Settings.UnicastAddress;
            set
            {
                if (streamerModule.Settings.UnicastAddress != value)
                {
                    streamerModule.Settings.UnicastAddress = value;
                    OnPropertyChanged(nameof(UnicastAddress));

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// No clamping happens here: any integer is stored, and a value outside
        /// MinTimeToLive..MaxTimeToLive is only flagged as invalid by UpdateHasInvalidSettings.
        /// </summary>
        public int TimeToLive
        {
            get => streamerModule.Settings.TimeToLive;
            set
            {
                if (streamerModule.Settings.TimeToLive != value)
                {
                    streamerModule.Settings.TimeToLive = value;
                    OnPropertyChanged(nameof(TimeToLive));

                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool FirstAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled();
            set
            {
                // Only a transition to true acts. Setting false is ignored, so a pair cannot be
                // cleared directly, only replaced by selecting another pair. The fixed value
                // assigned below overwrites the whole AudioPairSelected field rather than
                // combining with the existing one; the same holds for the seven setters that
                // follow.
                if (value != streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 3;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(FirstAudioPairSelected));
                }
            }
        }

        public bool SecondAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 12;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(SecondAudioPairSelected));
                }
            }
        }

        public bool ThirdAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 48;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(ThirdAudioPairSelected));
                }
            }
        }
        public bool FourthAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is4thPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is4thPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 192;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(FourthAudioPairSelected));
                }
            }
        }

        public bool FifthAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is5thPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is5thPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 768;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(FifthAudioPairSelected));
                }
            }
        }
        public bool SixthAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is6thPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is6thPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 3072;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(SixthAudioPairSelected));
                }
            }
        }

        public bool SeventhAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is7thPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is7thPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 12288;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(SeventhAudioPairSelected));
                }
            }
        }

        public bool EightAudioPairSelected
        {
            get => streamerModule.Settings.AudioPairSelected.Is8thPairEnabled();
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is8thPairEnabled() && value)
                {
                    streamerModule.Settings.AudioPairSelected = 49152;
                    UpdateHasInvalidSettings();

                    OnPropertyChanged(nameof(EightAudioPairSelected));
                }
            }
        }
        #endregion properties

        #region public functions
        /// <summary>
        /// Unsubscribes before the base cleanup so no ModuleChanged callback can reach a
        /// half-disposed object.
        /// </summary>
        public override void Dispose()
        {
            pipelineService.ModuleChanged -= StreamerChanged;

            base.Dispose();
        }

        public override void PropagateStreamingNetworkInterfaceChange()
        {
        }

        public override void RefreshHasInvalidSettings()
        {
        }
        #endregion public functions

        #region private functions
        protected override void UpdateHasInvalidSettings()
        {
            // The streaming network interface flag is always cleared here, so that base-class
            // check never marks an RTP streamer invalid.
            InvalidPropertyForStreamers newProperties = GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.StreamingNetworkInterface;
            var settings = streamerModule.Settings;

            // The port flag is set or cleared explicitly, in case the base flags already carried
            // it; every other flag below is only ever added.
            if (IsBasePortAlreadyUsed(StreamerModule.ModuleID, false))
                newProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            else
                newProperties &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;

            // Range check is inclusive at both ends: a value equal to MinTimeToLive or
            // MaxTimeToLive passes.
            if (settings.TimeToLive < MinTimeToLive || settings.TimeToLive > MaxTimeToLive)
                newProperties |= InvalidPropertyForStreamers.TimeToLive;

            // Only the address matching the active scheme is checked; a bad multicast address is
            // ignored while unicast is selected, and vice versa. Any scheme other than Multicast
            // takes the unicast branch.
            if (settings.RoutingScheme == RoutingScheme.Multicast)
            {
                if (!Utilities.Internal.Shared.IPAddressStringHelper.IsMulticastIPAddress(settings.MulticastAddress))
                    newProperties |= InvalidPropertyForStreamers.MulticastAddress;
            }
            else
            {
                byte[] addressBytes = new byte[4];
                // When the helper reports the text as digits-only, it is treated as a numeric IP.
                // It fails if its bytes cannot be parsed into the four-byte buffer, or if it falls
                // in the multicast range.
                if (Utilities.Internal.Shared.IPAddressStringHelper.IsDigitsOnly(settings.UnicastAddress))
                {
                    if (!Utilities.Internal.Shared.IPAddressStringHelper.TryGetIPAddressBytes(settings.UnicastAddress, addressBytes)
                        || Utilities.Internal.Shared.IPAddressStringHelper.IsMulticastIPAddress(settings.UnicastAddress))
                        newProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
                else
                {
#pragma warning disable SYSLIB1045
                    // Otherwise the text must look like a host name: at least one dot-terminated
                    // label of two or more characters, each starting and ending with a letter or
                    // digit, then a 2–63 character alphanumeric top level. For example
                    // "cam.example.com" passes, while "a.com" (one-character label) and
                    // "localhost" (no dot) fail.
                    const string domainRegex = @"^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\.)+([a-zA-Z0-9]{2,63})$";
#pragma warning restore SYSLIB1045

                    // A null address is matched as an empty string, which the pattern rejects, so
                    // a missing unicast host is flagged rather than throwing.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(settings.UnicastAddress ?? string.Empty, domainRegex))
                        newProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }

            // The comparison uses the previous flags, so the pipeline is notified before
            // InvalidProperties is overwritten; swapping these steps would suppress every
            // notification.
            if (newProperties != InvalidProperties)
                pipelineService.StreamerInformationChanged(StreamerModule);

            InvalidProperties = newProperties;
            // Passes a single boolean to the base overload, which is true whenever any invalid
            // flag remains.
            UpdateHasInvalidSettings(InvalidProperties != InvalidPropertyForStreamers.None);
        }
        #endregion private functions
    }
}
