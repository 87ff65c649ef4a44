using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// What every streamer, net client and talkback view model shares: the streamer module it
    /// edits, the settings common to all protocols (base port, friendly name, user action, action
    /// button, network interface), their limits and checks, and the audio pairs.
    /// </summary>
    /// <typeparam name="TSettings">The protocol settings of the streamer.</typeparam>
    public abstract class StreamerBaseViewModel<TSettings> : BaseViewModel, IStreamerBaseViewModel where TSettings : StreamingProtocolSettingsBase, new()
    {
        /// <summary>
        /// The AudioPairSelected value of each pair (two adjacent bits a pair).
        /// </summary>
        protected static class AudioPair
        {
            public const int First = (int)AudioPairFlags.AudioPair1;
            public const int Second = (int)AudioPairFlags.AudioPair2;
            public const int Third = (int)AudioPairFlags.AudioPair3;
            public const int Fourth = (int)AudioPairFlags.AudioPair4;
            public const int Fifth = (int)AudioPairFlags.AudioPair5;
            public const int Sixth = (int)AudioPairFlags.AudioPair6;
            public const int Seventh = (int)AudioPairFlags.AudioPair7;
            public const int Eight = (int)AudioPairFlags.AudioPair8;
        }

        /// <summary>
        /// The PIDs a user may give to an MPEG-2 TS elementary stream.
        /// </summary>
        protected const int MinPID = 0x0010;
        protected const int MaxPID = 0x1FFE;

        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        protected Streamer<TSettings> streamerModule;

        private StreamingProtocolSettingsBase settingsBase;
        private NetworkInterfaceViewModel selectedNetworkInterface;
        private InvalidPropertyForStreamers invalidProperties;
        private bool enableRoutingSchemeControl = true;
        private bool isAudioPCM;

        protected StreamerBaseViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.selectedNetworkInterface = new NetworkInterfaceViewModel(settingsObserver) { SelectedInterfaceId = (int)NetworkInterfaceId.Lan1 };
            this.pipelineService.AudioCapturePCMChanged += AudioCapturePCMChanged;
        }

        public int MinTimeToLive => 1;
        public int MaxTimeToLive => 255;
        public int MinStreamingBasePort => 1024;
        public int MinRTPStreamingBasePort => 1024;
        public int MinTalkbackBasePort => 1024;
        public int MaxStreamingBasePort => 65535;
        public int MaxRTPStreamingBasePort => 65534;
        public int StreamingBasePortGranularity => 1;
        public int StreamingRTSPBasePortGranularity => 2;
        public int StreamingRTPBasePortGranularity => 2;
        public int PathSuffixMaxLength => 64;
        public int PathSuffixRTMPMaxLength => 256;

        public StreamingProtocolSettingsBase SettingsBase
        {
            get => settingsBase;
            set => SetValue(ref settingsBase, value);
        }

        public StreamingProtocol Protocol => settingsBase?.Protocol ?? default;

        public List<ActionButtonID> AvailableActionButtons => Enum.GetValues(typeof(ActionButtonID)).Cast<ActionButtonID>().ToList();

        public int BasePort
        {
            get => settingsBase?.BasePort ?? 0;
            set
            {
                if (settingsBase != null && settingsBase.BasePort != value)
                {
                    settingsBase.BasePort = value;
                    OnPropertyChanged(nameof(BasePort));
                    UpdateHasInvalidSettings();
                }
            }
        }

        public string FriendlyName
        {
            get => settingsBase?.FriendlyName;
            set
            {
                if (settingsBase != null && settingsBase.FriendlyName != value)
                {
                    settingsBase.FriendlyName = value;
                    OnPropertyChanged(nameof(FriendlyName));
                    UpdateHasInvalidSettings();
                }
            }
        }

        public UserAction UserAction
        {
            get => settingsBase?.UserAction ?? UserAction.Stop;
            set
            {
                if (settingsBase != null && settingsBase.UserAction != value)
                {
                    settingsBase.UserAction = value;
                    OnPropertyChanged(nameof(UserAction));
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        public ActionButtonID ActionButton
        {
            get => settingsBase?.ActionButtonID ?? ActionButtonID.None;
            set
            {
                if (settingsBase != null && settingsBase.ActionButtonID != value)
                {
                    settingsBase.ActionButtonID = value;
                    OnPropertyChanged(nameof(ActionButton));
                }
            }
        }

        public InvalidPropertyForStreamers InvalidProperties
        {
            get => invalidProperties;
            set => SetValue(ref invalidProperties, value);
        }

        public bool EnableRoutingSchemeControl
        {
            get => enableRoutingSchemeControl;
            set => SetValue(ref enableRoutingSchemeControl, value);
        }

        /// <summary>
        /// A streamer runs while its user action is Start.
        /// </summary>
        public bool IsEnabled
        {
            get => UserAction == UserAction.Start;
            set => UserAction = value ? UserAction.Start : UserAction.Stop;
        }

        /// <summary>
        /// True when the audio of the streamer comes from the analog audio input.
        /// </summary>
        public bool AnalogAudioEnabled => streamerModule != null && pipelineService.GetUpstreamModuleOfType<AnalogAudioCapture>(streamerModule.ModuleID) != Guid.Empty;

        /// <summary>
        /// True when the audio of the streamer is raw PCM from its capture.
        /// </summary>
        public bool IsAudioPCM
        {
            get => isAudioPCM;
            protected set => SetValue(ref isAudioPCM, value);
        }

        /// <summary>
        /// The interface the streamer sends on (or the net client receives on).
        /// </summary>
        public NetworkInterfaceViewModel SelectedNetworkInterface
        {
            get => selectedNetworkInterface;
            set
            {
                if (value == null)
                {
                    return;
                }
                selectedNetworkInterface = value;
                if (settingsBase != null)
                {
                    settingsBase.NetworkInterface = (NetworkInterfaceId)value.SelectedInterfaceId;
                }
                OnPropertyChanged(nameof(SelectedNetworkInterface));
                PropagateStreamingNetworkInterfaceChange();
                UpdateHasInvalidSettings();
            }
        }

        public bool IsDummyStreamer => streamerModule is DummyStreamer;

        /// <summary>
        /// The address the streams of the unit are reached at.
        /// </summary>
        protected string UnitAddress => selectedNetworkInterface?.Ipv4Address;

        public virtual void PropagateStreamingNetworkInterfaceChange()
        {
        }

        public virtual void RefreshHasInvalidSettings()
        {
            UpdateHasInvalidSettings();
        }

        public virtual string GetDefaultFriendlyName()
        {
            return streamerModule?.ModuleID.ToString("N") ?? string.Empty;
        }

        public override void Dispose()
        {
            pipelineService.AudioCapturePCMChanged -= AudioCapturePCMChanged;
            base.Dispose();
        }

        protected virtual void UpdateHasInvalidSettings()
        {
            InvalidProperties = GetBaseInvalidProperties();
            UpdateHasInvalidSettings(InvalidProperties != InvalidPropertyForStreamers.None);
        }

        protected virtual void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
            if (streamerModule != null && streamer?.ModuleID == streamerModule.ModuleID)
            {
                OnPropertyChanged(nameof(StreamerChanged));
            }
        }

        /// <summary>
        /// True when another streamer of the pipeline already uses the path suffix of this one.
        /// </summary>
        protected virtual bool IsPathSuffixAlreadyUsed()
        {
            return false;
        }

        /// <summary>
        /// Takes a new streamer module: its settings become the edited ones and its interface the
        /// selected one. Returns false when the module is null or already the edited one.
        /// </summary>
        /// <param name="value">The streamer module.</param>
        /// <param name="validate">Whether the settings are checked at once.</param>
        protected bool UpdateStreamerModule(Streamer<TSettings> value, bool validate = true)
        {
            if (value == null || ReferenceEquals(value, streamerModule))
            {
                if (value == null)
                {
                    streamerModule = null;
                }
                return false;
            }

            streamerModule = value;
            SettingsBase = value.Settings;
            if (value.Settings.NetworkInterface == NetworkInterfaceId.Lan1 || value.Settings.NetworkInterface == NetworkInterfaceId.Lan2)
            {
                selectedNetworkInterface = new NetworkInterfaceViewModel(SettingsObserver) { SelectedInterfaceId = (int)value.Settings.NetworkInterface };
            }
            IsAudioPCM = IsFedByPCMAudio();
            OnPropertyChanged(nameof(streamerModule));
            if (validate)
            {
                UpdateHasInvalidSettings();
            }
            return true;
        }

        /// <summary>
        /// The checks common to every streamer: base port range, granularity and use, friendly
        /// name, network interface, path suffix and audio pairs.
        /// </summary>
        protected InvalidPropertyForStreamers GetBaseInvalidProperties()
        {
            var newInvalidProperties = InvalidPropertyForStreamers.None;
            if (settingsBase == null)
            {
                return newInvalidProperties;
            }

            int minPort = Protocol == StreamingProtocol.RTP ? MinRTPStreamingBasePort : MinStreamingBasePort;
            int maxPort = Protocol == StreamingProtocol.RTP ? MaxRTPStreamingBasePort : MaxStreamingBasePort;
            if (settingsBase.BasePort < minPort || settingsBase.BasePort > maxPort)
                newInvalidProperties |= InvalidPropertyForStreamers.BasePort_OutOfRange;
            if (settingsBase.BasePort % StreamingBasePortGranularity != 0)
                newInvalidProperties |= InvalidPropertyForStreamers.BasePort_BadGranularity;
            if (Protocol == StreamingProtocol.RTP && settingsBase.BasePort % StreamingRTPBasePortGranularity != 0)
                newInvalidProperties |= InvalidPropertyForStreamers.BasePort_RTPBadGranularity;
            if (streamerModule != null && IsBasePortAlreadyUsed(streamerModule.ModuleID))
                newInvalidProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;

            if (string.IsNullOrWhiteSpace(settingsBase.FriendlyName))
                newInvalidProperties |= InvalidPropertyForStreamers.FriendlyName_Empty;
            else if (settingsBase.FriendlyName.IndexOfAny(":<>|*?/\\\"".ToCharArray()) != -1)
                newInvalidProperties |= InvalidPropertyForStreamers.FriendlyName_InvalidChar;

            if (string.IsNullOrEmpty(UnitAddress))
                newInvalidProperties |= InvalidPropertyForStreamers.StreamingNetworkInterface;

            if (IsPathSuffixAlreadyUsed())
                newInvalidProperties |= InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;

            if (CountSelectedPair() == 0)
                newInvalidProperties |= InvalidPropertyForStreamers.NoSelectedPair;

            return newInvalidProperties;
        }

        /// <summary>
        /// True when the ports of another streamer on the same interface overlap the ports of the
        /// streamer with this ID. A receiver also holds the port after its range.
        /// </summary>
        protected bool IsBasePortAlreadyUsed(Guid moduleID, bool enableBackendPortOffSet = false)
        {
            var module = pipelineService.GetModuleByID(moduleID);
            var settings = StreamingProtocolSettingsBase.GetStreamBaseSettings(module);
            if (module == null || settings == null)
            {
                return false;
            }

            int minPort = 0, maxPort = 0;
            StreamerHelper.GetStreamingPortRange(module, ref minPort, ref maxPort);
            if (enableBackendPortOffSet)
            {
                maxPort++;
            }

            foreach (var other in pipelineService.Pipeline.Modules.Where(m => m.ModuleID != moduleID && StreamerHelper.IsAStreamerModule(m)))
            {
                var otherSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(other);
                if (otherSettings == null || otherSettings.NetworkInterface != settings.NetworkInterface)
                {
                    continue;
                }
                int otherMin = 0, otherMax = 0;
                StreamerHelper.GetStreamingPortRange(other, ref otherMin, ref otherMax);
                if (otherMin != 0 && minPort != 0 && otherMin <= maxPort && minPort <= otherMax)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when another streamer than the one with this ID already transcodes this source.
        /// </summary>
        protected bool IsTranscodingSourceAlreadyUsed(Guid moduleID, IModule source)
        {
            return pipelineService.Pipeline.Modules.Any(m => m.ModuleID != moduleID
                && StreamerHelper.IsAStreamerModule(m)
                && (m as IInModule)?.In?.ModuleID == source.ModuleID);
        }

        /// <summary>
        /// The number of audio pairs the streamer carries.
        /// </summary>
        protected int CountSelectedPair()
        {
            int selected = settingsBase?.AudioPairSelected ?? 0;
            int count = 0;
            foreach (AudioPairFlags pair in Enum.GetValues(typeof(AudioPairFlags)))
            {
                if ((selected & (int)pair) == (int)pair)
                {
                    count++;
                }
            }
            return count;
        }

        private bool IsFedByPCMAudio()
        {
            if (streamerModule == null)
            {
                return false;
            }
            var processor = pipelineService.GetModuleByID(pipelineService.GetUpstreamModuleOfType<AVProcessor>(streamerModule.ModuleID)) as AVProcessor;
            return processor?.Ins.OfType<AudioProcessorSource>().Any(source => (source.In as AudioCapture)?.Settings?.EnablePCMMode == true) == true;
        }

        private void AudioCapturePCMChanged(Guid processorID, bool isRawCapture)
        {
            if (streamerModule != null && pipelineService.GetUpstreamModuleOfType<AVProcessor>(streamerModule.ModuleID) == processorID)
            {
                IsAudioPCM = isRawCapture;
                UpdateHasInvalidSettings();
            }
        }
    }
}
