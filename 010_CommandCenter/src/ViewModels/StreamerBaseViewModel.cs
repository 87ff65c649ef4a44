using System.Collections.Generic;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    public abstract class StreamerBaseViewModel<TSettings> : BaseViewModel, IStreamerBaseViewModel where TSettings : StreamingProtocolSettingsBase, new()
    {
        protected Streamer<TSettings> streamerModule;

        protected StreamerBaseViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {
        }

        public int MinTimeToLive => 1;
        public int MaxTimeToLive => 255;
        public int MinStreamingBasePort => 1024;
        public int MinRTPStreamingBasePort => 1024;
        public int MinTalkbackBasePort => 1024;
        public int MaxStreamingBasePort => 65535;
        public int MaxRTPStreamingBasePort => 65535;
        public int StreamingBasePortGranularity => 4;
        public int StreamingRTSPBasePortGranularity => 4;
        public int StreamingRTPBasePortGranularity => 2;
        public int PathSuffixMaxLength => 64;
        public int PathSuffixRTMPMaxLength => 256;
        public StreamingProtocolSettingsBase SettingsBase { get; set; }
        public StreamingProtocol Protocol { get; }
        public List<ActionButtonID> AvailableActionButtons { get; }
        public int BasePort { get; set; }
        public string FriendlyName { get; set; }
        public UserAction UserAction { get; set; }
        public ActionButtonID ActionButton { get; set; }
        public InvalidPropertyForStreamers InvalidProperties { get; set; }
        public bool EnableRoutingSchemeControl { get; set; }
        public bool IsEnabled { get; set; }
        public bool AnalogAudioEnabled { get; }
        public NetworkInterfaceViewModel SelectedNetworkInterface { get; set; }
        public bool IsDummyStreamer { get; }

        public virtual void PropagateStreamingNetworkInterfaceChange()
        {
        }

        public virtual void RefreshHasInvalidSettings()
        {
        }

        public virtual string GetDefaultFriendlyName()
        {
            return string.Empty;
        }

        protected virtual void UpdateHasInvalidSettings()
        {
        }

        protected virtual void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
        }

        protected virtual bool IsPathSuffixAlreadyUsed()
        {
            return false;
        }
    }
}
