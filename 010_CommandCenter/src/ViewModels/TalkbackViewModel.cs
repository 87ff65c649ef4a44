/*
 * Binds talkback streaming settings to the pipeline service, so edits to the enable state,
 * incoming URL, network interface or RTSP port regenerate the talkback in and out pipelines. At
 * construction the streamer and receiver modules are read from the pipeline; without a streamer, a
 * default module is used. The outgoing URL is rebuilt from the interface's IPv4 address and the
 * RTSP port whenever talkback is on. Changes raised by the pipeline service flow back through
 * IsTalkbackEnabled, and every setter finishes by recomputing validation flags.
 */
using CommandCenter.Services;
using System;
using System.Linq;
using System.Text;
using QUALETRO.Types;
using Microsoft.Extensions.Logging;

namespace CommandCenter.ViewModels
{
    public class TalkbackViewModel : StreamerBaseViewModel<TalkbackStreamSettings>, ITalkbackViewModel
    {
        private readonly IInformationObserver informationObserver;
        private readonly IPipelineService pipelineService;
        private bool isTalkbackEnabled;
        /// <summary>
        /// Defaults used whenever a fresh streamer module is built, both at startup without a
        /// pipeline streamer and when talkback is turned off.
        /// </summary>
        private readonly int defaultBasePort = 1020;
        private readonly int defaultRtspPort = 3049;

        public TalkbackViewModel(IInformationObserver informationObserver, ISettingsObserver settingsObserver, IPipelineService pipelineService) : base(pipelineService, informationObserver, settingsObserver)
        {
            this.informationObserver = informationObserver;
            this.pipelineService = pipelineService;
            this.pipelineService.TalkbackChanged += TalkbackChangedHandler;

            // Runs after subscribing, so state read from the pipeline here is later kept in sync
            // by TalkbackChangedHandler.
            InitializeTalkbackSettings();
        }

        public Streamer<TalkbackStreamSettings> StreamerModule
        {
            get => streamerModule;
            set
            {
                if (SetValue(ref streamerModule, value))
                {
                    // SettingsBase must follow the module so base-class validation and SelectedLan
                    // read the same settings object.
                    SettingsBase = streamerModule.Settings;
                }
            }
        }

        private void InitializeTalkbackSettings()
        {
            var streamerModule = pipelineService.GetModules(typeof(Streamer<TalkbackStreamSettings>)).FirstOrDefault() as Streamer<TalkbackStreamSettings>;
            var receiverModule = pipelineService.GetModules(typeof(QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsTalkback>)).FirstOrDefault() as QUALETRO.Types.Decoder.NetReceiver<QUALETRO.Types.Decoder.NetReceiverSettingsTalkback>;

           // Fields are written directly here so no pipeline is regenerated while loading existing
           // state.
           if (receiverModule != null)
            {
                talkbackInStream = receiverModule.Settings.URL;
            }

            if (streamerModule != null)
            {
                this.streamerModule = streamerModule;
                SettingsBase = streamerModule.Settings;
                isTalkbackEnabled = true;
                talkbackOutStream = string.Format("rtsp://{0}:{1}/S0", informationObserver.GetIpv4Address(this.streamerModule.Settings.NetworkInterface), this.streamerModule.Settings.RTSPPort);
                rtspPort = this.streamerModule.Settings.RTSPPort;
                // Unlike the lines above, this goes through the setter, which regenerates both
                // pipelines when the interface differs from the default Lan1.
                SelectedLan = this.streamerModule.Settings.NetworkInterface;
            }
            else if (StreamerModule == null)
            {
                StreamerModule = new Streamer<TalkbackStreamSettings>
                {
                    Settings =
                    {
                        PathSuffix = "S0",
                        BasePort = defaultBasePort,
                        RTSPPort = defaultRtspPort,
                        NetworkInterface = NetworkInterfaceId.Lan1,
                        RoutingScheme = RoutingScheme.Destination,
                    }
                };
                SettingsBase = StreamerModule.Settings;
            }
        }

        private string talkbackInStream = "rtsp://";
        public string TalkbackInStream
        {
            get => talkbackInStream;
            set
            {
                if (talkbackInStream != value)
                {
                    SetValue(ref talkbackInStream, value);
                    // Only the incoming pipeline depends on this URL, so the outgoing one is left
                    // alone.
                    pipelineService.GenerateTalkbackInPipeline(isTalkbackEnabled, talkbackInStream, selectedLan);
                    OnPropertyChanged(nameof(TalkbackInStream));
                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool IsTalkbackEnabled
        {
            get { return isTalkbackEnabled; }
            set
            {
                if (isTalkbackEnabled != value)
                {
                    SetValue(ref isTalkbackEnabled, value);
                    // Both pipelines are regenerated with the new state before the local fields
                    // are reset or reloaded below.
                    pipelineService.GenerateTalkbackOutPipeline(value, RtspPort, SelectedLan);
                    pipelineService.GenerateTalkbackInPipeline(value, TalkbackInStream, SelectedLan);

                    if (value == false)
                    {
                        // Written through the field so the TalkbackInStream setter does not
                        // regenerate the incoming pipeline a second time.
                        talkbackInStream = "rtsp://";
                        OnPropertyChanged(nameof(TalkbackInStream));
                        TalkbackOutStream = "rtsp://";
                        streamerModule = new Streamer<TalkbackStreamSettings>
                        {
                            Settings =
                            {
                                PathSuffix = "S0",
                                BasePort = defaultBasePort,
                                RTSPPort = defaultRtspPort,
                                NetworkInterface = NetworkInterfaceId.Lan1,
                                RoutingScheme = RoutingScheme.Destination,
                            }
                        };
                    }
                    else
                    {
                        // The module is read back from the pipeline after
                        // GenerateTalkbackOutPipeline has run above, so its settings supply the
                        // new outgoing URL.
                        streamerModule = pipelineService.GetModules(typeof(Streamer<TalkbackStreamSettings>)).FirstOrDefault() as Streamer<TalkbackStreamSettings>;
                        SettingsBase = streamerModule.Settings;
                        TalkbackOutStream = string.Format("rtsp://{0}:{1}/S0", informationObserver.GetIpv4Address(this.streamerModule.Settings.NetworkInterface), this.streamerModule.Settings.RTSPPort);
                    }

                    UpdateHasInvalidSettings();
                }
            }
        }

        private NetworkInterfaceId selectedLan = NetworkInterfaceId.Lan1;
        public NetworkInterfaceId SelectedLan
        {
            // The getter reads the settings object, while the setter compares against the
            // selectedLan field; the setter writes both to keep them equal.
            get => SettingsBase.NetworkInterface;
            set
            {
                if (selectedLan != value)
                {
                    SettingsBase.NetworkInterface = value;
                    selectedLan = value;
                    pipelineService.GenerateTalkbackInPipeline(IsTalkbackEnabled, TalkbackInStream, value);
                    pipelineService.GenerateTalkbackOutPipeline(IsTalkbackEnabled, RtspPort, value);
                    // The outgoing URL contains the interface's IPv4 address, so it is rebuilt
                    // after the interface changes.
                    RefreshTalkbackOut();
                    OnPropertyChanged(nameof(SelectedLan));
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// These bounds match the range checked in UpdateHasInvalidSettings.
        /// </summary>
        public int MinRTSPPort => 1024;
        public int MaxRTSPPort => 65535;

        private int rtspPort = 3049;
        public int RtspPort
        {
            get { return rtspPort; }
            set
            {
                if (rtspPort != value)
                {
                    SetValue(ref rtspPort, value);
                    // The port only affects the outgoing stream, so only that pipeline is
                    // regenerated.
                    pipelineService.GenerateTalkbackOutPipeline(isTalkbackEnabled, rtspPort, SelectedLan);
                    OnPropertyChanged(nameof(RtspPort));
                    UpdateHasInvalidSettings();
                }
            }
        }

        private string talkbackOutStream = "rtsp://";
        public string TalkbackOutStream { 
            get => talkbackOutStream; 
            set
            {
                if (talkbackOutStream != value)
                {
                    SetValue(ref talkbackOutStream, value);
                    OnPropertyChanged(nameof(TalkbackOutStream));
                }
            }
        }

        public override void Dispose()
        {
            pipelineService.TalkbackChanged -= TalkbackChangedHandler;
        }

        public override void PropagateStreamingNetworkInterfaceChange()
        {
        }

        public override void RefreshHasInvalidSettings()
        {
        }

        public void RefreshTalkbackOut()
        {
            if (isTalkbackEnabled)
            {
                // This goes through the property, so a change notification is raised for
                // TalkbackOutStream.
                TalkbackOutStream = string.Format("rtsp://{0}:{1}/S0", informationObserver.GetIpv4Address(this.streamerModule.Settings.NetworkInterface), this.streamerModule.Settings.RTSPPort);
            }
        }

        protected override void UpdateHasInvalidSettings()
        {
            // Flags are first cleared; when no streamer module exists, nothing else is checked and
            // the settings stay valid.
            UpdateHasInvalidSettings(false);
            if (streamerModule != null)
            {
                // Username and password flags from the base checks are masked out and never count
                // against talkback.
                var invalidProperties = GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.Username_EmptyOrOutOfRange & ~InvalidPropertyForStreamers.Password_EmptyOrOutOfRange;
                // Identical in and out URLs while enabled are reported with the MulticastAddress
                // flag.
                if (TalkbackInStream == TalkbackOutStream && IsTalkbackEnabled)
                {
                    invalidProperties |= InvalidPropertyForStreamers.MulticastAddress;
                }

                if (BasePort < MinTalkbackBasePort || BasePort > MaxStreamingBasePort)
                {
                    invalidProperties |= InvalidPropertyForStreamers.BasePort_OutOfRange;
                }

                if (!TalkbackInStream.StartsWith("rtsp://") && !TalkbackInStream.Equals(string.Empty))
                {
                    invalidProperties |= InvalidPropertyForStreamers.MissingRTSPPrefix;
                }

                // For example, port 80 is below 1024 and sets the RTSPPort flag.
                if (RtspPort < 1024 || RtspPort > 65535)
                {
                    invalidProperties |= InvalidPropertyForStreamers.RTSPPort;
                }

                InvalidProperties = invalidProperties;
                // The settings count as invalid when any flag remains set.
                UpdateHasInvalidSettings(InvalidProperties != 0UL);
            }
        }

        private void TalkbackChangedHandler()
        {
            // Syncing only on a difference means a repeated event with an unchanged state does
            // nothing; otherwise the property setter regenerates both pipelines to match.
            if (IsTalkbackEnabled != pipelineService.IsTalkbackEnabled)
            {
                IsTalkbackEnabled = pipelineService.IsTalkbackEnabled;
                OnPropertyChanged(nameof(TalkbackChangedHandler));
            }
        }
    }
}
