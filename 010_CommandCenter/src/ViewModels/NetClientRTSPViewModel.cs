/*
 * Exposes an RTSP client streamer's settings for binding, and writes every edit straight into the
 * streamer module's settings object. Setters that change a value notify the pipeline service,
 * raise a property change and then re-run validation, in that order. The constructor subscribes to
 * the pipeline service's module-changed event, and Dispose removes that subscription. Validation
 * starts from the base class's flags and adds RTSP checks on the source address.
 */
using CommandCenter.Services;
using Microsoft.Extensions.Configuration;
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Represents NetClientRTSPViewModel: A Client ViewModel for streaming NetClientRTSP.
    /// </summary>
    /// <seealso cref="CommandCenter.ViewModels.StreamerBaseViewModel{QUALETRO.Types.RTSPSettings}" />
    /// <seealso cref="CommandCenter.ViewModels.Interfaces.INetClientRTSPViewModel" />
    public class NetClientRTSPViewModel : StreamerBaseViewModel<RTSPSettings>, INetClientRTSPViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetClientRTSPViewModel" /> class.
        /// </summary>
        /// <param name="pipelineService">The pipeline service.</param>
        /// <param name="informationObserver">The information observer.</param>
        /// <param name="settingsObserver">The settings observer.</param>
        public NetClientRTSPViewModel(
            IPipelineService pipelineService,
            IInformationObserver informationObserver,
            ISettingsObserver settingsObserver) : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;

            // The pipeline service holds a reference to this handler until Dispose removes it, so
            // this instance stays reachable until then.
            this.pipelineService.ModuleChanged += StreamerChanged;
        }

        /// <summary>
        /// Gets or sets the streamer.
        /// </summary>
        /// <value>
        /// The streamer.
        /// </value>
        public Streamer<RTSPSettings> StreamerModule
        {
            get => this.streamerModule;
            set
            {
                // The module is not assigned directly; the base class's UpdateStreamerModule
                // handles the assignment.
                this.UpdateStreamerModule(value);
            }
        }

        /// <summary>
        /// Gets or sets the client URL for streaming.
        /// </summary>
        /// <value>
        /// The client URL for streaming.
        /// </value>
        public string ClientStreamURL
        {
            get => this.streamerModule.Settings.StreamSourceAddress;
            set
            {
                // This equality guard means that assigning the same URL again sends no pipeline
                // update, no notification and no revalidation.
                if (this.streamerModule.Settings.StreamSourceAddress != value)
                {
                    this.streamerModule.Settings.StreamSourceAddress = value;
                    // The pipeline is told about the new address before the UI is notified and the
                    // flags are recomputed.
                    this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                    this.OnPropertyChanged(nameof(this.ClientStreamURL));
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        /// <inheritdoc />
        public IModule Module => this.streamerModule;

        /// <inheritdoc />
        public string PortName
        {
            // PortName mirrors FriendlyName, and the empty setter discards any assignment.
            get { return this.FriendlyName; }
            set { }
        }

        /// <inheritdoc />
        public int PortIndex => throw new NotImplementedException();

        /// <inheritdoc />
        public bool IsSignalPresent
        {
            // A signal is always reported as present, whatever is assigned.
            get => true;
            set { }
        }

        /// <inheritdoc />
        public bool IsAudioFrequencyFullyCompatible => true;

        /// <inheritdoc />
        public RoutingScheme RoutingScheme
        {
            get => this.streamerModule.Settings.RoutingScheme;
            set
            {
                // This uses the same guard and notification order as ClientStreamURL, so an
                // unchanged scheme triggers nothing.
                if (this.streamerModule.Settings.RoutingScheme != value)
                {
                    this.streamerModule.Settings.RoutingScheme = value;
                    this.pipelineService.StreamerInformationChanged(this.StreamerModule);
                    this.OnPropertyChanged(nameof(this.RoutingScheme));
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Dispose()
        {
            // The handler is detached before the base class releases its own resources.
            this.pipelineService.ModuleChanged -= this.StreamerChanged;
            base.Dispose();
        }

        /// <inheritdoc />
        public override void PropagateStreamingNetworkInterfaceChange()
        {
        }

        /// <inheritdoc />
        public override void RefreshHasInvalidSettings()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Updates the has invalid settings.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            // The base class's flags are kept, and the RTSP checks below only add bits on top of
            // them.
            InvalidPropertyForStreamers invalidProperties = this.GetBaseInvalidProperties();
            RTSPSettings rtspSettings = this.streamerModule.Settings;
            
            // An empty address sets only SourceURLEmpty and skips the prefix check. For example,
            // "" gives SourceURLEmpty, and "cam.local/live" gives MissingRTSPPrefix.
            if(rtspSettings.StreamSourceAddress.Length == 0)
            {
                invalidProperties |= InvalidPropertyForStreamers.SourceURLEmpty;
            }
            else if(!this.ClientStreamURL.Contains("rtsp://"))
            {
                invalidProperties |= InvalidPropertyForStreamers.MissingRTSPPrefix;
            }

            this.InvalidProperties = invalidProperties;
            // The settings are reported invalid when the combined flags compare above None.
            this.UpdateHasInvalidSettings(this.InvalidProperties > InvalidPropertyForStreamers.None);
        }
    }
}
