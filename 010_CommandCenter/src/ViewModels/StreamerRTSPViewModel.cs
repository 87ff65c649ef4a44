/*
 * Exposes the settings of one RTSP streamer module for binding, and writes each edit straight into
 * streamerModule.Settings, which the base class holds. Setters skip unchanged values, raise a
 * change notification, rebuild StreamURL when the port, path suffix, module or network interface
 * changes, and then call UpdateHasInvalidSettings. That method builds a set of invalid-property
 * flags, tells pipelineService when the set differs from the stored one, and compares the path
 * suffix against the other RTSP streamers in the pipeline. The constructor subscribes to
 * pipelineService.ModuleChanged and Dispose unsubscribes.
 */
using CommandCenter.Services;
using ServiceStack;
using QUALETRO.Types;
using QUALETRO.Types.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Utilities.Internal.Shared;

namespace CommandCenter.ViewModels
{
    public class StreamerRTSPViewModel : StreamerBaseViewModel<RTSPSettings>, IStreamerRTSPViewModel
    {
        /// <summary>
        /// Kept as well as being passed to the base, because this class also subscribes to it,
        /// reports validity changes to it and scans its pipeline for clashing path suffixes.
        /// </summary>
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        /// <summary>
        /// Holds the URL built from the settings and the selected interface's IPv4 address; it is
        /// not stored in the settings, so each input that feeds it has to rebuild it.
        /// </summary>
        private string streamURL;

        /// <summary>
        /// Both flags default to true and are set only by the RoutingScheme setter: false for
        /// Unicast, true for any other scheme.
        /// </summary>
        private bool isTimeToLiveEnabled = true;
        private bool isMulticastEnabled = true;

        public StreamerRTSPViewModel(IPipelineService pipelineService, IInformationObserver informationObserver,
                                     ISettingsObserver settingsObserver) : base(pipelineService, informationObserver,
                                                                                settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            // Must be matched by the unsubscribe in Dispose, or the service keeps a reference to
            // this view model.
            this.pipelineService.ModuleChanged += StreamerChanged;
        }

        public Streamer<RTSPSettings> StreamerModule
        {
            get { return streamerModule; }
            set
            {
                // The URL and the validity flags are recomputed only when the base's
                // UpdateStreamerModule returns true.
                if (UpdateStreamerModule(value))
                {
                    StreamURL = streamerModule.Settings.GetStreamURL(SelectedNetworkInterface.Ipv4Address);
                    UpdateHasInvalidSettings();
                }
            }
        }

        #region RTSP STREAMER SETTINGS

        // RTSP Port Settings
        public int MinRTSPPort => 1024;
        /// <summary>
        /// Validation checks RTSPPort against this inclusive range, so a port of 554 sets the
        /// RTSPPort invalid flag because it is below 1024.
        /// </summary>
        public int MaxRTSPPort => 65535;
        public double RTSPPortGranularity => 1.0;

        public int RTSPPort
        {
            get { return streamerModule.Settings.RTSPPort; }
            set
            {
                // Skips writes of the same value, so a binding that writes the value back raises
                // no notification and causes no revalidation.
                if (streamerModule.Settings.RTSPPort != value)
                {
                    streamerModule.Settings.RTSPPort = value;
                    OnPropertyChanged("RTSPPort");
                    // The port is part of the stream URL, so the URL is rebuilt after the new
                    // value is stored.
                    StreamURL = streamerModule.Settings.GetStreamURL(SelectedNetworkInterface.Ipv4Address);
                    UpdateHasInvalidSettings();
                }
            }
        }

        // Path Suffix Settings
        public string PathSuffix
        {
            get { return streamerModule.Settings.PathSuffix; }
            set
            {
                // The != test is an ordinal string comparison, so null and the empty string count
                // as different values.
                if (streamerModule.Settings.PathSuffix != value)
                {
                    streamerModule.Settings.PathSuffix = value;
                    OnPropertyChanged("PathSuffix");
                    StreamURL = streamerModule.Settings.GetStreamURL(SelectedNetworkInterface.Ipv4Address);
                    UpdateHasInvalidSettings();
                }
            }
        }

        // Routing Scheme Settings

        /// <summary>
        /// By default Multicast TTL is enabled.
        /// </summary>
        public bool IsTimeToLiveEnabled
        {
            get => isTimeToLiveEnabled;
            set => SetValue(ref isTimeToLiveEnabled, value);
        }

        /// <summary>
        /// By default Multicast Address is enabled.
        /// </summary>
        public bool IsMulticastEnabled
        {
            get => isMulticastEnabled;
            set => SetValue(ref isMulticastEnabled, value);
        }

        public RoutingScheme RoutingScheme
        {
            get { return streamerModule.Settings.RoutingScheme; }
            set
            {
                // The enable flags are set before the equality check, so they are refreshed even
                // when the scheme does not change.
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

                // Unlike the port and suffix setters, this one leaves StreamURL unchanged.
                if (streamerModule.Settings.RoutingScheme != value)
                {
                    streamerModule.Settings.RoutingScheme = value;
                    OnPropertyChanged("RoutingScheme");
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string MulticastAddress
        {
            get { return streamerModule.Settings.MulticastAddress; }
            set
            {
                // The address is validated only while RoutingScheme is Multicast, so under Unicast
                // any value is accepted.
                if (streamerModule.Settings.MulticastAddress != value)
                {
                    streamerModule.Settings.MulticastAddress = value;
                    OnPropertyChanged("MulticastAddress");
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Always returns <c>false</c> for RTSP Streaming Protocol (Unicast address not supported).
        /// </summary>
        public bool HasUnicastAddress => false;

        public int TimeToLive
        {
            get { return streamerModule.Settings.MulticastTimeToLive; }
            set
            {
                // The value is checked against the base's MinTimeToLive and MaxTimeToLive only
                // while the scheme is Multicast.
                if (streamerModule.Settings.MulticastTimeToLive != value)
                {
                    streamerModule.Settings.MulticastTimeToLive = value;
                    OnPropertyChanged("TimeToLive");
                    UpdateHasInvalidSettings();
                }
            }
        }

        // Advanced Settings
        public bool IsMulticastExclusive
        {
            get { return streamerModule.Settings.IsMulticastExclusive; }
            set
            {
                // No validation reads this flag, so the setter only stores it and raises the
                // change notification.
                if (streamerModule.Settings.IsMulticastExclusive != value)
                {
                    streamerModule.Settings.IsMulticastExclusive = value;
                    OnPropertyChanged("IsMulticastExclusive");
                }
            }
        }

        public string StreamURL
        {
            get => streamURL;
            set => SetValue(ref streamURL, value);
        }

        // Streaming Settings
        public string ClientStreamURL
        {
            // Bound as ClientStreamURL but backed by the StreamSourceAddress setting.
            get { return streamerModule.Settings.StreamSourceAddress; }
            set
            {
                if (streamerModule.Settings.StreamSourceAddress != value)
                {
                    streamerModule.Settings.StreamSourceAddress = value;
                    OnPropertyChanged("ClientStreamURL");
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// The setters from here to EightAudioPairSelected work like radio buttons over the single
        /// AudioPairSelected value. Setting true selects that pair and replaces the previous one;
        /// setting false is ignored, so the only way to clear a pair is to select another.
        /// </summary>
        public bool FirstAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled())
                {
                    // Unlike the other setters, revalidation runs before the notification here.
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.First;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("FirstAudioPairSelected");
                    }
                }
            }
        }

        public bool SecondAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Second;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("SecondAudioPairSelected");
                    }
                }
            }
        }

        public bool ThirdAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Third;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("ThirdAudioPairSelected");
                    }
                }
            }
        }

        public bool FourthAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is4thPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is4thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Fourth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("FourthAudioPairSelected");
                    }
                }
            }
        }

        public bool FifthAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is5thPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is5thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Fifth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("FifthAudioPairSelected");
                    }
                }
            }
        }

        public bool SixthAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is6thPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is6thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Sixth;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("SixthAudioPairSelected");
                    }
                }
            }
        }

        public bool SeventhAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is7thPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is7thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Seventh;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("SeventhAudioPairSelected");
                    }
                }
            }
        }

        /// <summary>
        /// The member spelling Eight and the enum value AudioPair.Eight are used as they stand.
        /// </summary>
        public bool EightAudioPairSelected
        {
            get { return streamerModule.Settings.AudioPairSelected.Is8thPairEnabled(); }
            set
            {
                if (value != streamerModule.Settings.AudioPairSelected.Is8thPairEnabled())
                {
                    if (value)
                    {
                        streamerModule.Settings.AudioPairSelected = AudioPair.Eight;
                        UpdateHasInvalidSettings();
                        OnPropertyChanged("EightAudioPairSelected");
                    }
                }
            }
        }

        #endregion

        public override void Dispose()
        {
            // Detaches from the service before the base releases its own resources.
            pipelineService.ModuleChanged -= StreamerChanged;

            base.Dispose();
        }

        public override void PropagateStreamingNetworkInterfaceChange()
        {
            // A different interface gives a different host in the URL, so the URL is rebuilt from
            // the current Ipv4Address.
            StreamURL = streamerModule.Settings.GetStreamURL(SelectedNetworkInterface.Ipv4Address);
            OnPropertyChanged("PropagateStreamingNetworkInterfaceChange");
        }

        protected override void UpdateHasInvalidSettings()
        {
            // Accepts one or more ASCII letters, digits, underscores, hyphens or dots, so
            // "cam_1.main" matches and "cam 1" fails on the space.
            string pathSuffixRegEx = @"^[a-zA-Z0-9_\-\.]+$";

            // Starts from the base's flags and then sets or clears the RTSP-specific bits.
            InvalidPropertyForStreamers temp = GetBaseInvalidProperties();
            RTSPSettings streamerSettings = streamerModule.Settings;

            // Both branches are present so the bit follows the current port state whatever the
            // base returned.
            if (IsBasePortAlreadyUsed(StreamerModule.ModuleID, false))
            {
                temp |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }
            else
            {
                temp &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }

            // The range check is inclusive: 1024 and 65535 are both valid, and 1023 and 65536 both
            // set the flag.
            if (streamerSettings.RTSPPort < MinRTSPPort || streamerSettings.RTSPPort > MaxRTSPPort)
            {
                temp |= InvalidPropertyForStreamers.RTSPPort;
            }

            // All suffix checks are skipped when the suffix is null.
            if (streamerSettings.PathSuffix != null)
            {
                // A suffix longer than PathSuffixMaxLength is reported through the same
                // InvalidChar bit as a bad character.
                if (streamerSettings.PathSuffix.Length > PathSuffixMaxLength)
                {
                    temp |= InvalidPropertyForStreamers.PathSuffix_InvalidChar;
                }

                // The empty-string test means an empty suffix fails the regex but still sets no
                // flag.
                if (!Regex.IsMatch(streamerSettings.PathSuffix ?? string.Empty, pathSuffixRegEx) &&
                    !streamerSettings.PathSuffix.IsNullOrEmpty())
                {
                    temp |= InvalidPropertyForStreamers.PathSuffix_InvalidChar;
                }

                if (IsPathSuffixAlreadyUsed())
                {
                    temp |= InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
                }
                else
                {
                    temp &= ~InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
                }
            }

            // The multicast checks apply only to the Multicast scheme, so under Unicast neither
            // bit is added here.
            if (streamerSettings.RoutingScheme == RoutingScheme.Multicast)
            {
                if (!IPAddressStringHelper.IsMulticastIPAddress(streamerSettings.MulticastAddress))
                {
                    temp |= InvalidPropertyForStreamers.MulticastAddress;
                }

                if (streamerSettings.MulticastTimeToLive < MinTimeToLive ||
                    streamerSettings.MulticastTimeToLive > MaxTimeToLive)
                {
                    temp |= InvalidPropertyForStreamers.TimeToLive;
                }
            }

            // Compares with the previous flags before overwriting them, so the pipeline is told
            // only on a real change. For example, going from 0 to PathSuffix_AlreadyInUse sends a
            // notification, and repeating the same result does not.
            if (temp != InvalidProperties)
            {
                pipelineService.StreamerInformationChanged(StreamerModule);
            }

            InvalidProperties = temp;
            // Passes true to the base overload whenever any bit is set.
            UpdateHasInvalidSettings(InvalidProperties != 0);
        }

        protected override bool IsPathSuffixAlreadyUsed()
        {
            bool alreadyUsed = false;

            // Keeps modules whose runtime type is Streamer<T> for any T. The type test below
            // narrows this to RTSP streamers, so streamers of other protocols never count as a
            // clash.
            List<IModule> streamerList = pipelineService.Pipeline
                .Modules.Where(m => m.GetType().IsConstructedGenericType &&
                                    (m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))).ToList();

            foreach (IModule module in streamerList)
            {
                // Leaves out this view model's own module, whose suffix would otherwise always
                // match itself.
                if (module.ModuleID != StreamerModule.ModuleID)
                {
                    if (module as Streamer<RTSPSettings> is Streamer<RTSPSettings> streamerRTSP)
                    {
                        // string.Equals is ordinal and case-sensitive, so "Cam" and "cam" do not
                        // clash. If this module's suffix is null, Equals returns false, so nothing
                        // matches. The loop stops at the first match.
                        if (streamerRTSP.Settings.PathSuffix != null
                            && streamerRTSP.Settings.PathSuffix.Equals(PathSuffix))
                        {
                            alreadyUsed = true;
                            break;
                        }
                    }
                }
            }

            return alreadyUsed;
        }
    }
}
