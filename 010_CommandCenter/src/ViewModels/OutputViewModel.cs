/*
 * Presents one local SDI video output as a bindable view model that mirrors and edits the settings
 * of its LocalVideoOut module and of the network receiver feeding it. Assigning Module, which the
 * constructor does, derives the port number, the supported resolutions, the selected streamer and
 * the current resolution. The setters then write changes back: a resolution or frame rate family
 * choice becomes a ForcedVideoOutMode string such as "1080p59", and a stream choice reconfigures
 * or replaces the upstream NetReceiver to match the streamer's protocol. Events from the settings
 * observer, the information observer and the pipeline service keep the signal, audio, HDR, VANC
 * and preview state current. After most edits UpdateHasInvalidSettings recomputes the validation
 * flags, including conflicts with other outputs over 12G exclusivity and shared unicast ports.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// This class will give us an highlevel view of Video Output settings.
    /// </summary>
    public class OutputViewModel
        : BaseViewModel,
        IIOPortInfo,
        IOutputViewModel
    {
        /// <summary>
        /// Holds the stream information reported for the current net receiver. It is replaced on
        /// every StreamInformationChanged event and set to null when the dictionary has no entry
        /// for that receiver.
        /// </summary>
        public StreamInformation ReferenceStreamInformation { get; set; } = null;
        /// <summary>
        /// Optional callback invoked at the end of every ManageTimerAsync call, whether or not the
        /// timer state changed.
        /// </summary>
        public Action OnStateChangeRequested { get; set; } = null;

        /// <summary>
        /// Compared with the 1-based PortIndex, so the value 4 selects the output whose module
        /// PortIndex is 3 (named "SDI 4"). Only that output is offered the 2160p resolution.
        /// </summary>
        private const int Output12GPortIndex = 4;

        #region Fields
        private readonly IInformationObserver informationObserver;
        private readonly IPipelineService pipelineService;

        /// <summary>
        /// The bound output module. Most properties read and write its Settings directly, so it
        /// must be set before they are used. The Module setter and UpdateVideoOutModule assign it.
        /// </summary>
        private LocalVideoOut videoOutputModule;
        /// <summary>
        /// First upstream root of the output, found by UpdateSelectedStream.
        /// UpdateNetReceiverSettings may swap it for a receiver of another protocol type, and
        /// stream information lookups are keyed by its ModuleID.
        /// </summary>
        private IModule netReceiver;
        private VideoMode videoMode;

        /// <summary>
        /// Connector names used to name the port when no stream is selected. The field is refreshed
        /// whenever the working-copy settings change.
        /// </summary>
        private ConnectorIdentifiers connectorIdentifiers = null;
        private ConnectorIdentifiers referenceConnectorIdentifiers = null;

        private double frameRateNumber = default;
        /// <summary>
        /// Scan letter shown alongside FrameRateNumber. It starts as "p" and follows
        /// VideoMode.IsInterlaced once a mode is reported.
        /// </summary>
        private string scanTypeLetter = "p";

        /// <summary>
        /// The audio fields are filled by UpdateInformation and fall back to zero or false when the
        /// port reports no audio parameters.
        /// </summary>
        private bool isAudioPresent = default;
        private double audioSamplingRate = default;
        private int audioSampleSize = default;
        private bool audioIsPCM = default;
        private int audioChannelCount = default;
        /// <summary>
        /// Shared by all instances. It holds the single pixel format offered, the same value the
        /// PixelFormat property returns.
        /// </summary>
        private static readonly List<PixelFormat> StaticAvailablePixelFormats = new List<PixelFormat>() { PixelFormat.YUV422_10bits };
        private static readonly List<OutputCombination> StaticAvailableContentTypeUsages = new List<OutputCombination> { OutputCombination.Video, OutputCombination.VideoAndAnc };
        /// <summary>
        /// Set from the selected streamer in UpdateNetReceiverSettings and cleared when the module
        /// is rebound after a settings change.
        /// </summary>
        private string inputStreamURL = string.Empty;
        private string fixedName = default;
        private string portName = default; // get the port name, whether it will be an user given name, or just a combination of protocol and port number.
        /// <summary>
        /// Resolutions are display strings made of the height, the scan letter and the rates of a
        /// family group, for example "1080p50/59.94/60". ConvertSettingToModule and the two parsing
        /// getters depend on this exact form.
        /// </summary>
        private string outputResolution = "1080p50/59.94/60";
        private bool isInterlaced = default;
        /// <summary>
        /// Family that picks one rate out of the resolution string. It defaults to the 30/60 family
        /// until the pipeline reports a family through FamilyChangedHandler.
        /// </summary>
        private FramerateFamilyForOutput selectedFamily = FramerateFamilyForOutput.Family30;
        private List<IModule> streamers = new List<IModule>();
        /// <summary>
        /// Placeholder kept at index 0 of Streamers to stand for "no network stream". Its ModuleID
        /// is used to skip the port conflict checks.
        /// </summary>
        private DummyStreamer dummyStreamer = new DummyStreamer();
        private bool isSignalPresent = default;
        private bool isAudioFrequencyFullyCompatible = default;
        /// <summary>
        /// Bit flags rebuilt by UpdateHasInvalidSettings on each call.
        /// </summary>
        private InvalidPropertyForOutput invalidProperties = default;

        private List<string> supportedOutputResolutions = default;

        private bool isEnabled = default;

        /// <summary>
        /// Copy of the module's output mode, used for the VANC decision and for the MPEG-2 TS and
        /// SRT ancillary flags. The OutputMode getter reads the module rather than this field.
        /// </summary>
        private OutputCombination outputMode = default;

        private IModule selectedStream;

        /// <summary>
        /// Replaced from the module settings at bind time and by VideoCharacteristicsChanged events
        /// for this module.
        /// </summary>
        private VideoCharacteristics videoCharacteristics = new VideoCharacteristics();

        private bool isVancDisabled = default;

        private bool isPreviewEnabled = default;
        private bool isReferencePreviewEnabled = default;
        /// <summary>
        /// Empty means PreviewURL uses a root-relative path.
        /// </summary>
        private string proxySubPath = string.Empty;

        #endregion Fields

        /// <summary>
        /// Services and Settings are stored before Module is assigned, because the Module setter
        /// immediately queries the pipeline service, the settings observer and
        /// Settings.ConnectorIdentifiers. The event subscriptions come afterwards, so handlers that
        /// read the module or the net receiver cannot be invoked through them before both are set.
        /// </summary>
        public OutputViewModel(IInformationObserver informationObserver, ISettingsObserver settingsObserver, IPipelineService pipelineService, IModule module)
            : base(settingsObserver)
        {
            this.informationObserver = informationObserver;
            this.Settings = settingsObserver.Settings;
            this.pipelineService = pipelineService;
            this.Module = module;

            this.SettingsObserver.VideoCharacteristicsChanged += this.UpdateHDRStatus;
            this.SettingsObserver.EnablePreviewModeChanged += this.UpdateReferenceEnablePreview;
            this.SettingsObserver.FollowInputResolutionChange += this.UpdateInputResolution;

            this.informationObserver.OutputInformationChanged += this.UpdateInformation;
            // StreamInformationChanged gets two handlers: this one recomputes VANC status, and the
            // one added below caches the reference stream information.
            this.informationObserver.StreamInformationChanged += this.UpdateVancStatus;
            this.pipelineService.ModuleChanged += this.StreamerChanged;
            this.pipelineService.FramerateFamilyChanged += this.FamilyChangedHandler;
            this.pipelineService.PortInfoChanged += this.PortInfoChanged;
            this.informationObserver.StreamInformationChanged += this.UpdateReferenceStreamInformation;
        }

        /// <summary>
        /// Looks up the entry for the current net receiver's ModuleID in the reported dictionary.
        /// netReceiver must already be set, which the Module setter ensures by calling
        /// UpdateSelectedStream.
        /// </summary>
        public void UpdateReferenceStreamInformation(Dictionary<Guid, StreamInformation> dictionnary)
        {
            StreamInformation streamInformation;
            if (dictionnary.TryGetValue(netReceiver.ModuleID, out streamInformation))
            {
                ReferenceStreamInformation = streamInformation;
            }
            else
            {
                ReferenceStreamInformation = null;
            }
        }

        /// <summary>
        /// Both lists return the same static instances to every caller, so any change made through
        /// one output view model would show in all of them.
        /// </summary>
        public List<PixelFormat> AvailablePixelFormats => StaticAvailablePixelFormats;

        public List<OutputCombination> AvailableContentTypeUsages => StaticAvailableContentTypeUsages;

        public int PreviewIndex { get; set; }

        /// <summary>
        /// Created lazily by ManageTimerAsync with a 5000 ms interval. TimerStarted records whether
        /// Start has been called, so Start and Stop are not repeated.
        /// </summary>
        public System.Timers.Timer Timer { get; set; }

        public bool TimerStarted { get; set; }

        /// <summary>
        /// Builds the snapshot path from the module's 0-based PortIndex, not the 1-based property.
        /// For example, port index 1 gives "/files/previews/FullSizeSnapshotOutput1.png". A
        /// non-empty proxy sub-path takes the place of the leading slash exactly as given, so "/p/"
        /// gives "/p/files/previews/FullSizeSnapshotOutput1.png".
        /// </summary>
        public string PreviewURL
        {
            get
            {
                if (proxySubPath != string.Empty)
                {
                    return $"{proxySubPath}files/previews/FullSizeSnapshotOutput{((LocalVideoOut)Module).PortIndex}.png";
                }
                else
                {
                    return $"/files/previews/FullSizeSnapshotOutput{((LocalVideoOut)Module).PortIndex}.png";
                }
            }
        }

        /// <summary>
        /// Fixed 128 by 72 thumbnail size, a 16:9 ratio.
        /// </summary>
        public uint SnapshotWidth => 128;

        public uint SnapshotHeight => 72;

        /// <summary>
        /// Gets the module ID.
        /// </summary>
        public Guid ModuleId => Module.ModuleID;

        /// <summary>
        /// PreviewURL reads the same field, so changing the proxy path changes the URL it builds.
        /// </summary>
        public string ProxyPath
        {
            get => proxySubPath;
            set => SetValue(ref proxySubPath, value);
        }

        /// <summary>
        /// Sets or gets whether the preview is enabled.
        /// </summary>
        public bool ReferenceEnablePreview
        {
            // Reflects the periodic snapshot setting of the reference copy of this module. It is
            // set at bind time and by EnablePreviewModeChanged events for this module's ID.
            get => isReferencePreviewEnabled;
            private set => SetValue(ref isReferencePreviewEnabled, value);
        }

        /// <summary>
        /// The module setting is the source of truth. The field written by the setter serves only
        /// the change notification, and the getter never reads it.
        /// </summary>
        public bool EnablePreview
        {
            get
            {
                return videoOutputModule.Settings.EnablePeriodicSnapshot;
            }

            set
            {
                videoOutputModule.Settings.EnablePeriodicSnapshot = value;
                SetValue(ref isPreviewEnabled, value);
            }
        }

        /// <summary>
        /// Inclusive bounds that UpdateHasInvalidSettings checks only while fixed latency is in
        /// use: 1 and 500000 pass, while 0 or 500001 set FixedLatencyRange.
        /// </summary>
        public int MinFixedLatency => 1;

        public int MaxFixedLatency => 500000;

        /// <summary>
        /// Gets the input index.
        /// </summary>
        public int PortIndex { get; private set; }

        /// <summary>
        /// Set true by UpdateInformation when either a video mode or audio parameters are reported
        /// for this port.
        /// </summary>
        public bool IsSignalPresent
        {
            get
            {
                return isSignalPresent;
            }
            set
            {
                SetValue(ref isSignalPresent, value);
            }
        }

        public InvalidPropertyForOutput InvalidProperties
        {
            get
            {
                return invalidProperties;
            }
            set
            {
                SetValue(ref invalidProperties, value);
            }
        }

        /// <summary>
        /// Gets or sets the port name.
        /// </summary>
        public string FixedName
        {
            // Holds "SDI n", where n is the 1-based port number assigned when a module is bound.
            get
            {
                return fixedName;
            }
            set
            {
                SetValue(ref fixedName, value);
            }
        }

        public string InputStreamURL
        {
            get
            {
                return inputStreamURL;
            }
            set
            {
                SetValue(ref inputStreamURL, value);
            }
        }

        /// <summary>
        /// Gets or sets the video output resolution.
        /// </summary>
        public string OutputResolution
        {
            get => outputResolution;
            // Null and unchanged values are ignored. Otherwise the setter derives IsInterlaced,
            // writes the matching ForcedVideoOutMode to the module, rechecks VANC, revalidates and
            // notifies. The field is assigned first because ConvertSettingToModule and the parsing
            // getters read the new value.
            set
            {
                if (outputResolution != value
                    && value != null)
                {
                    outputResolution = value;
                    // Of the offered resolutions, only the 1080i group is interlaced; every other
                    // string sets IsInterlaced to false.
                    if (outputResolution == "1080i25/29.97/30")
                    {
                        IsInterlaced = true;
                    }
                    else
                    {
                        IsInterlaced = false;
                    }

                    ConvertSettingToModule();
                    UpdateVancStatus(null);
                    UpdateHasInvalidSettings();
                    OnPropertyChanged(nameof(OutputResolution));
                }
            }
        }

        /// <summary>
        /// Sets whether the current format is interlaced or progressive.
        /// </summary>
        public bool IsInterlaced
        {
            // Derived from OutputResolution rather than chosen independently.
            get => isInterlaced;
            set => SetValue(ref isInterlaced, value);
        }

        /// <summary>
        /// Gets the list of supported modes for current output.
        /// </summary>
        public List<string> SupportedOuputResolutions => supportedOutputResolutions;

        /// <summary>
        /// Gets or sets the video output framerate. This is just an intermediary property
        /// that calls OutpouResolution change.
        /// </summary>
        public string OutputFramerateModule
        {
            // Splits the resolution at its scan letter. "1080p50/59.94/60" split on "p" gives
            // "1080" and "50/59.94/60". When there is no "p", the first part equals the whole
            // string, so it is split on "i" instead. The rate list is then split on "/", and the
            // family picks one entry: with that list, Family30 gives "60" and Family30M gives
            // "59.94". If nothing matches, the result is empty.
            get
            {
                var aPartOfResolution = outputResolution.Split("p");
                if (aPartOfResolution[0].Length == outputResolution.Length)
                {
                    aPartOfResolution = outputResolution.Split("i");
                }
                
                var frameRatePart = aPartOfResolution[1].Split("/");
                var frameRate = string.Empty;
                // Contains here is the LINQ element test on the array, so "60" matches only a
                // whole "60" entry and never part of "59.94".
                if (selectedFamily == FramerateFamilyForOutput.Family30)
                {
                    if (frameRatePart.Contains("60"))
                    {
                        frameRate = "60";
                    }
                    else if (frameRatePart.Contains("30"))
                    {
                        frameRate = "30";
                    }
                    else if (frameRatePart.Contains("24"))
                    {
                        frameRate = "24";
                    }

                }
                else if (selectedFamily == FramerateFamilyForOutput.Family30M)
                {
                    if (frameRatePart.Contains("59.94"))
                    {
                        frameRate = "59.94";
                    }
                    else if (frameRatePart.Contains("29.97"))
                    {
                        frameRate = "29.97";
                    }
                    else if (frameRatePart.Contains("23.98"))
                    {
                        frameRate = "23.98";
                    }
                }
                else if (selectedFamily == FramerateFamilyForOutput.Family25)
                {
                    if (frameRatePart.Contains("50"))
                    {
                        frameRate = "50";
                    }
                    else if (frameRatePart.Contains("25"))
                    {
                        frameRate = "25";
                    }
                    else if (frameRatePart.Contains("23.98"))
                    {
                        frameRate = "25";
                    }
                }

                return frameRate;
            }

            // The assigned value is ignored. Any assignment only revalidates and raises the change
            // notification, which ConvertSettingToModule uses to refresh bindings after writing
            // the mode.
            set
            {
                UpdateHasInvalidSettings();
                OnPropertyChanged(nameof(OutputFramerateModule));
            }
        }

        /// <summary>
        /// Gets or sets the video output resolution. This is just an intermediary property
        /// that calls OutpouResolution change.
        /// </summary>
        public string OutputResolutionModule
        {
            // Returns the height plus scan letter. "1080i25/29.97/30" contains no "p", so it is
            // split on "i" and yields "1080i"; "2160p50/59.94/60" yields "2160p".
            get
            {
                var aPartOfResolution = outputResolution.Split("p");
                if (aPartOfResolution[0].Length == outputResolution.Length)
                {
                    aPartOfResolution = outputResolution.Split("i");
                    return aPartOfResolution[0] + "i";
                }

                return aPartOfResolution[0] + "p";
            }
            // As with OutputFramerateModule, the value is discarded and only the notification is
            // raised.
            set
            {
                OnPropertyChanged(nameof(OutputResolutionModule));
            }
        }

        /// <summary>
        /// Gets or sets the video output framerate.
        /// </summary>
        public FramerateFamilyForOutput SelectedFramerateFamily
        {
            get => selectedFamily;
            // A new family rewrites ForcedVideoOutMode for the same resolution string. For
            // example, "1080p50/59.94/60" becomes "1080p50" under Family25 and "1080p59" under
            // Family30M. Assigning the current family does nothing.
            set
            {
                if (selectedFamily != value)
                {
                    selectedFamily = value;
                    ConvertSettingToModule();
                    UpdateVancStatus(null);
                    OnPropertyChanged(nameof(SelectedFramerateFamily));
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the output is enabled.
        /// </summary>
        public bool IsEnabled
        {
            // Reads the module's UserAction rather than the isEnabled field, so the result is true
            // exactly when UserAction is Start. The private setter is used to trigger revalidation
            // when the bound state changes.
            get => UserAction == UserAction.Start;
            private set
            {
                if (SetValue(ref isEnabled, value))
                {
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets the pixel format.
        /// </summary>
        public PixelFormat PixelFormat => PixelFormat.YUV422_10bits;

        /// <summary>
        /// Gets or sets the output mode.
        /// </summary>
        public OutputCombination OutputMode
        {
            // The getter reads the module. The setter stores the field, writes the module and
            // re-syncs the net receiver, so ancillary data routing follows the new mode.
            get
            {
                return videoOutputModule.Settings.OutputMode;
            }

            set
            {
                SetValue(ref outputMode, value);
                videoOutputModule.Settings.OutputMode = value;
                this.UpdateNetReceiverSettings();
            }
        }

        /// <summary>
        /// Gets the available streamers.
        /// </summary>
        public List<IModule> Streamers => streamers;

        /// <summary>
        /// Gets the availablenet receiver.
        /// </summary>
        public IModule RootNetReceiver => netReceiver;

        /// <summary>
        /// Gets or sets the selected streamer.
        /// </summary>
        public IModule SelectedStream
        {
            get => selectedStream;
            // On a change, PortName comes from the streamer's friendly name. When the selection is
            // cleared to null, it comes instead from the connector identifier for the 0-based port
            // index 0 to 3, and any other index leaves PortName as it was. The net receiver is
            // then reconfigured for the new selection, and the pipeline service is told that this
            // port's information changed.
            set
            {
                if (this.selectedStream != value)
                {
                    this.selectedStream = value;

                    if (value != null)
                    {
                        // A null base settings result leaves PortName unchanged.
                        StreamingProtocolSettingsBase streamBaseSettings = StreamingProtocolSettingsBase.GetStreamBaseSettings(value);
                        if (streamBaseSettings != null)
                        {
                            PortName = streamBaseSettings.FriendlyName;
                        }
                    }
                    else
                    {
                        // Requires connectorIdentifiers, which the Module setter assigns before it
                        // calls UpdateSelectedStream.
                        switch (videoOutputModule.PortIndex)
                        {
                            case 0:
                                this.PortName = this.connectorIdentifiers.VideoOutput1; break;
                            case 1:
                                this.PortName = this.connectorIdentifiers.VideoOutput2; break;
                            case 2:
                                this.PortName = this.connectorIdentifiers.VideoOutput3; break;
                            case 3:
                                this.PortName = this.connectorIdentifiers.VideoOutput4; break;
                        }
                    }

                    this.UpdateNetReceiverSettings();
                    this.pipelineService.PortInformationChanged(this);
                    this.OnPropertyChanged(nameof(SelectedStream));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the output is enabled.
        /// </summary>
        public UserAction UserAction
        {
            get
            {
                return videoOutputModule.Settings.UserAction;
            }

            set
            {
                // A change also switches the audio output and the ancillary output that share this
                // output's 0-based port index. The audio output is enabled only for Start, and the
                // ancillary output receives the same UserAction. A missing companion module is
                // simply skipped.
                if (videoOutputModule.Settings.UserAction != value)
                {
                    videoOutputModule.Settings.UserAction = value;
                    // FirstOrDefault yields null when no audio output matches, and the type
                    // pattern then fails, so the branch is skipped.
                    if (this.pipelineService.GetModules(typeof(LocalAudioOut))
                        .Where(m => ((LocalAudioOut)m).PortIndex == this.videoOutputModule.PortIndex).FirstOrDefault() is LocalAudioOut audioOut)
                    {
                        audioOut.Settings.Enable = value == UserAction.Start ? true : false;
                    }

                    if (this.pipelineService.GetModules(typeof(LocalAncillaryOut))
                        .Where(m => ((LocalAncillaryOut)m).PortIndex == this.videoOutputModule.PortIndex).FirstOrDefault() is LocalAncillaryOut ancOut)
                    {
                        ancOut.Settings.UserAction = value;
                    }

                    this.UpdateHasInvalidSettings();
                    this.pipelineService.PortInformationChanged(this);
                    this.OnPropertyChanged(nameof(UserAction));
                }
            }
        }

        /// <summary>
        /// Gets or sets the port name.
        /// </summary>
        public string PortName
        {
            // Set from the selected streamer's friendly name, from the connector identifiers, or
            // cleared to empty on rebind.
            get
            {
                return portName;
            }
            set
            {
                if (this.portName != value)
                {
                    SetValue(ref this.portName, value);
                }
            }
        }

        /// <summary>
        /// Sets or gets the video mode.
        /// </summary>
        public VideoMode VideoMode
        {
            get
            {
                return videoMode;
            }

            // A non-null mode updates FrameRateNumber as numerator over denominator, for example
            // 60000/1001 gives about 59.94, and sets ScanTypeLetter to "i" or "p". A null mode
            // keeps the previous rate and letter but still notifies.
            set
            {
                if (this.videoMode != value)
                {
                    this.videoMode = value;
                    if (this.videoMode != null)
                    {
                        // Casting the numerator to double makes the division fractional, which
                        // keeps rates such as 59.94.
                        this.FrameRateNumber = (double)this.videoMode.FrameRate.Numerator / this.videoMode.FrameRate.Denominator;
                        this.ScanTypeLetter = this.videoMode.IsInterlaced ? "i" : "p";
                    }
                    this.OnPropertyChanged(nameof(VideoMode));
                }
            }
        }

        /// <summary>
        /// Sets or gets the video mode frame rate.
        /// </summary>
        public double FrameRateNumber
        {
            get => this.frameRateNumber;
            set => SetValue(ref this.frameRateNumber, value);
        }

        /// <summary>
        /// Sets or gets the video mode scan type letter.
        /// </summary>
        public string ScanTypeLetter
        {
            get => this.scanTypeLetter;
            set => SetValue(ref this.scanTypeLetter, value);
        }

        /// <summary>
        /// Sets or gets whether audio data is present.
        /// </summary>
        public bool IsAudioPresent
        {
            get => this.isAudioPresent;
            set => SetValue(ref this.isAudioPresent, value);
        }

        /// <summary>
        /// Sets or gets audio sampling rate.
        /// </summary>
        public double AudioSamplingRate
        {
            get => this.audioSamplingRate;
            set => SetValue(ref this.audioSamplingRate, value);
        }

        /// <summary>
        /// Sets or gets audio sample size.
        /// </summary>
        public int AudioSampleSize
        {
            get => this.audioSampleSize;
            set => SetValue(ref this.audioSampleSize, value);
        }

        /// <summary>
        /// Sets or gets whether the audio samples are PCM.
        /// </summary>
        public bool AudioIsPCM
        {
            get => this.audioIsPCM;
            set => SetValue(ref this.audioIsPCM, value);
        }

        /// <summary>
        /// Sets or gets audio channel count.
        /// </summary>
        public int AudioChannelCount
        {
            get => this.audioChannelCount;
            set => SetValue(ref this.audioChannelCount, value);
        }

        /// <summary>
        /// Sets or gets whether the audio frequency is fully compatible with the editor.
        /// </summary>
        public bool IsAudioFrequencyFullyCompatible
        {
            // Set to true when a module is bound, then recomputed from the sampling rate by
            // UpdateInformation.
            get => this.isAudioFrequencyFullyCompatible;
            set => SetValue(ref this.isAudioFrequencyFullyCompatible, value);
        }

        /// <summary>
        /// Requires a LocalVideoOut; any other value becomes null through the cast, and the next
        /// dereference throws. Binding runs in this order: connector names and port data, then the
        /// supported resolutions, then the upstream stream (which needs connectorIdentifiers), the
        /// port name and the streamer list. Next the resolution is read from the module's forced
        /// mode, and finally the pipeline's frame rate family is applied, which can rewrite the
        /// forced mode for that family.
        /// </summary>
        public IModule Module
        {
            get
            {
                return this.videoOutputModule;
            }
            set
            {
                if (this.videoOutputModule != value as LocalVideoOut)
                {
                    this.videoOutputModule = value as LocalVideoOut;
                    this.connectorIdentifiers = Settings.ConnectorIdentifiers;
                    // Keeps an independent deep copy of the connector identifiers taken at bind
                    // time, so later edits to Settings do not change it.
                    referenceConnectorIdentifiers = Settings.ConnectorIdentifiers.DeepClone() as ConnectorIdentifiers;
                    // PortIndex is 1-based: module port index 0 becomes 1.
                    // WorkingCopySettingsChanged subtracts one again to find the module.
                    this.PortIndex = this.videoOutputModule.PortIndex + 1;

                    // IsEnabled goes through its private setter. outputMode and isPreviewEnabled
                    // are assigned to the fields directly, so the module settings are not written
                    // back.
                    this.IsEnabled = this.videoOutputModule.Settings.UserAction == UserAction.Start;
                    this.outputMode = this.videoOutputModule.Settings.OutputMode;
                    this.isPreviewEnabled = this.videoOutputModule.Settings.EnablePeriodicSnapshot;
                    this.IsAudioFrequencyFullyCompatible = true; // By default we put these property at true.

                    // For example, module port index 0 gives "SDI 1".
                    this.fixedName = $@"SDI {this.PortIndex}";

                    this.FollowInputSource = this.videoOutputModule.Settings.FollowInputSource;
                    this.ReferenceEnablePreview = (SettingsObserver.GetReferenceSettingsModuleByID(this.videoOutputModule.ModuleID) as LocalVideoOut)?.Settings.EnablePeriodicSnapshot == true;

                    // Only the 12G output gets the 2160p entry; the other outputs are offered the
                    // five HD resolutions.
                    if (PortIndex == Output12GPortIndex)
                    {
                        this.supportedOutputResolutions = new List<string> {
                            {"720p50/59.94/60"}, {"1080p25/23.98/24"}, {"1080p25/29.97/30"},
                            {"1080p50/59.94/60"}, {"1080i25/29.97/30"}, {"2160p50/59.94/60"}
                        };
                    }
                    else
                    {
                        this.supportedOutputResolutions = new List<string> {
                            {"720p50/59.94/60"}, {"1080p25/23.98/24"}, {"1080p25/29.97/30"},
                            {"1080p50/59.94/60"}, {"1080i25/29.97/30"}
                        };
                    }

                    this.UpdateSelectedStream();
                    this.VideoCharacteristics = this.videoOutputModule.Settings.VideoCharacteristics;
                    this.SetPortNameFromStream();
                    this.PopulateStreamers();

                    // SetSettingsFromPipeline runs first so that a resolution string exists.
                    // FamilyChangedHandler then converts it using the pipeline's current family.
                    this.SetSettingsFromPipeline();
                    this.FamilyChangedHandler(this.pipelineService.SelectedFramerateFamily);
                    this.pipelineService.PortInformationChanged(this);
                    OnPropertyChanged(nameof(Module));
                }
            }
        }

        public bool IsVancDisabled
        {
            get => isVancDisabled;
            set => SetValue(ref isVancDisabled, value);
        }

        public VideoCharacteristics VideoCharacteristics
        {
            get => videoCharacteristics;
            set => SetValue(ref videoCharacteristics, value);
        }

        /// <summary>
        /// UseFixedLatency, FixedLatency and FollowInputSource read and write the module settings
        /// directly, and revalidate after every assignment even when the value is unchanged.
        /// </summary>
        public bool UseFixedLatency
        {
            get => videoOutputModule.Settings.UseFixedLatency;
            set
            {
                videoOutputModule.Settings.UseFixedLatency = value;
                UpdateHasInvalidSettings();
                OnPropertyChanged(nameof(UseFixedLatency));
            }
        }

        public int FixedLatency
        {
            get => videoOutputModule.Settings.FixedLatency;
            set
            {
                videoOutputModule.Settings.FixedLatency = value;
                UpdateHasInvalidSettings();
                OnPropertyChanged(nameof(FixedLatency));
            }
        }

        public bool FollowInputSource
        {
            get => videoOutputModule.Settings.FollowInputSource;
            set
            {
                videoOutputModule.Settings.FollowInputSource = value;
                UpdateHasInvalidSettings();
                OnPropertyChanged(nameof(FollowInputSource));
            }
        }

        /// <summary>
        /// Detaches the handlers listed here from the settings observer, the information observer
        /// and the pipeline service before base disposal.
        /// </summary>
        public override void Dispose()
        {
            this.SettingsObserver.VideoCharacteristicsChanged -= this.UpdateHDRStatus;
            this.SettingsObserver.FollowInputResolutionChange -= this.UpdateInputResolution;
            this.informationObserver.OutputInformationChanged -= this.UpdateInformation;
            this.informationObserver.StreamInformationChanged -= this.UpdateVancStatus;
            this.SettingsObserver.EnablePreviewModeChanged -= this.UpdateReferenceEnablePreview;

            this.pipelineService.ModuleChanged -= this.StreamerChanged;
            this.pipelineService.PortInfoChanged -= this.PortInfoChanged;
            this.pipelineService.FramerateFamilyChanged -= this.FamilyChangedHandler;
            base.Dispose();
        }

        #region Timer Management

        /// <summary>
        /// Starts or stops the preview timer according to the periodic snapshot setting
        /// of the output.
        /// </summary>
        public void ManageTimerAsync()
        {
            // Creates the timer on first use. It then starts the timer when the module's
            // EnablePeriodicSnapshot is set and stops it when it is cleared. TimerStarted makes
            // repeated calls with the same setting leave the timer alone.
            if (Timer == null)
            {
                Timer = new System.Timers.Timer(5000);
            }

            {
                // Reads this module's own setting, not ReferenceEnablePreview.
                if (((LocalVideoOut)Module).Settings.EnablePeriodicSnapshot)
                {
                    if (TimerStarted == false)
                    {
                        Timer.Start();
                        TimerStarted = true;
                    }
                }
                else if (TimerStarted == true)
                {
                    Timer.Stop();
                    TimerStarted = false;
                }
            }
            // Invoked on every call, whether or not the timer changed.
            OnStateChangeRequested?.Invoke();
        }
        #endregion Timer Management

        /// <summary>
        /// Refreshes the connector names first, then lets the base class handle the settings. It
        /// then rebinds to the output module whose 0-based index is PortIndex - 1. If no such
        /// module is found, the current module stays bound.
        /// </summary>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            this.connectorIdentifiers = settings.ConnectorIdentifiers;
            base.WorkingCopySettingsChanged(settings);
            if (this.pipelineService.GetModules(typeof(LocalVideoOut))
                .Where(m => ((LocalVideoOut)m).PortIndex == this.PortIndex - 1).FirstOrDefault() is IModule module)
            {
                this.UpdateVideoOutModule(module as LocalVideoOut);
            }
        }

        /// <summary>
        /// Rebuilds the flags from None on each call, so a resolved condition clears its flag.
        /// Exclusive12G is set when this output uses a 2160p resolution while at least one other
        /// output, told apart by ModuleID, is enabled; for example, two other enabled outputs give
        /// a count of 2 and set the flag. The result is stored in InvalidProperties and also
        /// reported as a single true or false.
        /// </summary>
        private void UpdateHasInvalidSettings()
        {
            var invalidProperty = InvalidPropertyForOutput.None;

            // The null-conditional on videoOutputModule means that, with no module bound, every
            // enabled output in the list is counted, because no ModuleID equals null.
            var nbActiveOutput = this.pipelineService.Outputs.Where(m => m.Module.ModuleID != this.videoOutputModule?.ModuleID && m.IsEnabled).Count();

            if(nbActiveOutput > 0 && outputResolution.Contains("2160p"))
            {
                invalidProperty |= InvalidPropertyForOutput.Exclusive12G;
            }

            if (IsBasePortAlreadyUsed())
            {
                invalidProperty |= InvalidPropertyForOutput.UnicastInUse;
            }

            // The range check applies only while fixed latency is enabled, so an out-of-range
            // value is tolerated otherwise.
            if (this.UseFixedLatency)
            {
                if (this.FixedLatency < this.MinFixedLatency || this.FixedLatency > this.MaxFixedLatency)
                {
                    invalidProperty |= InvalidPropertyForOutput.FixedLatencyRange;
                }
            }

            this.InvalidProperties = invalidProperty;
            this.UpdateHasInvalidSettings(this.InvalidProperties != InvalidPropertyForOutput.None);
        }

        /// <summary>
        /// Reacts only to streamers of the four supported protocols. On removal, when the streamer
        /// paired with the current net receiver no longer exists, the selection falls back to the
        /// dummy. The streamer list is then rebuilt and the receiver re-synced.
        /// </summary>
        private void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
            if (streamer is Streamer<RTSPSettings> ||
                streamer is Streamer<MPEG2TSSettings> ||
                streamer is Streamer<SRTSettings> ||
                streamer is Streamer<RTPSettings>)
            {
                if (changeType == ModuleChangedType.Remove && this.SelectedStream != null)
                {
                    // When no paired streamer is found, the lookup uses Guid.Empty. Assigning the
                    // field directly bypasses the SelectedStream setter, so PortName and the
                    // pipeline notification are not updated at this point.
                    if (this.pipelineService.GetModuleByID(NetReceiverHelper.GetCorrespondingStreamerModule(this.netReceiver, this.pipelineService.Pipeline)?.ModuleID ?? Guid.Empty) == null)
                    {
                        this.selectedStream = this.dummyStreamer;
                    }
                }

                this.PopulateStreamers();
                this.UpdateNetReceiverSettings();
                this.OnPropertyChanged(nameof(StreamerChanged));
            }
        }

        /// <summary>
        /// Any port change anywhere re-evaluates this output, because 12G exclusivity and unicast
        /// port conflicts depend on the other outputs.
        /// </summary>
        private void PortInfoChanged(IIOPortInfo info)
        {
            this.UpdateHasInvalidSettings();
        }

        /// <summary>
        /// A null array leaves every displayed value as it was. Otherwise each value is recomputed
        /// from the entry for this port, or reset when there is none.
        /// </summary>
        private void UpdateInformation(OutputInformation[] info)
        {
            if (info == null)
            {
                return;
            }

            // Matches on the 0-based port index. An entry of a type other than
            // SdiOutputInformation is treated as absent, which resets video and audio.
            var correspondingInfo = info.FirstOrDefault(i => i.PortIndex == this.videoOutputModule.PortIndex) as SdiOutputInformation;

            var samplingRate = correspondingInfo?.AudioParameters?.SamplingRate ?? 0;

            this.VideoMode = correspondingInfo?.VideoParameters?.Mode;

            this.IsAudioPresent = correspondingInfo?.AudioParameters != null;

            this.IsSignalPresent = this.VideoMode != null || this.IsAudioPresent;

            // Converts Hz to kHz: 48000 becomes 48.
            this.AudioSamplingRate = samplingRate / 1000d;
            this.AudioSampleSize = correspondingInfo?.AudioParameters?.SampleSize ?? 0;
            this.AudioIsPCM = correspondingInfo?.AudioParameters?.IsPCM ?? false;
            this.AudioChannelCount = correspondingInfo?.AudioParameters?.ChannelCount ?? 0;
            // Only 0 (no audio), 44100 and 48000 count as fully compatible; 32000 or 96000 give
            // false.
            this.IsAudioFrequencyFullyCompatible = samplingRate is 0 or 44100 or 48000;
        }

        /// <summary>
        /// Ignores its argument and reads the observer's current dictionary, which lets setters
        /// call it with null. Status is computed only when the receiver's info FriendlyName equals
        /// the selected streamer's ID in "N" format, the same form UpdateNetReceiverSettings writes
        /// to the receiver. Otherwise it is cleared. IsVancDisabled is true only in VideoAndAnc
        /// mode with an incompatible input.
        /// </summary>
        private void UpdateVancStatus(Dictionary<Guid, StreamInformation> obj)
        {
            if (this.informationObserver.StreamInformation.TryGetValue(this.netReceiver.ModuleID, out var info) == true &&
                    info.FriendlyName == this.selectedStream?.ModuleID.ToString("N"))
            {
                this.IsVancDisabled = this.CheckIfInputIsVancCompatible(info, videoOutputModule.Settings.ForcedVideoOutMode) == false && this.outputMode == OutputCombination.VideoAndAnc;
            }
            else
            {
                this.IsVancDisabled = false;
            }
        }

        /// <summary>
        /// Compares the received stream with the forced mode text. For the mode "1080p59", the rate
        /// is the last two characters, "59", and the height is everything before the last three,
        /// "1080". The received side uses the first two characters of the frame rate's text and the
        /// frame height. Both must match: a 1080-line input whose rate text starts with "59"
        /// passes, while a 720-line input fails. Any exception, for example from a short string, a
        /// null mode or non-numeric text, yields false.
        /// </summary>
        private bool CheckIfInputIsVancCompatible(StreamInformation videoInfo, string videoParamsOutputSettings)
        {
            bool isInputAncCompatible = false;

            try
            {
                var frameRateReceived = videoInfo?.FrameRate?.ToString()?.Substring(0, 2);
                var FPS = videoParamsOutputSettings.Substring(videoParamsOutputSettings.Length - 2);
                // An empty rate on either side counts as incompatible.
                if (string.IsNullOrEmpty(FPS) || string.IsNullOrEmpty(frameRateReceived))
                {
                    return false;
                }

                int frameRateReceivedNumber = int.Parse(frameRateReceived);
                int FPSNumber = int.Parse(FPS);

                var resolutionHeightString = videoInfo.FrameSize.Height.ToString();
                var videoParamsString = videoParamsOutputSettings.Substring(0, videoParamsOutputSettings.Length - 3);

                if (resolutionHeightString == videoParamsString && frameRateReceivedNumber == FPSNumber)
                {
                    isInputAncCompatible = true;
                }
            }
            catch
            {
                isInputAncCompatible = false;
            }

            return isInputAncCompatible;
        }

        /// <summary>
        /// Rebinds to a module found after a settings change, without repeating the Module setter's
        /// one-time work on PortIndex, fixedName or the supported resolutions. The input URL and
        /// port name are cleared. They are refilled only when UpdateSelectedStream selects a
        /// different stream, because the SelectedStream setter does nothing for an unchanged value.
        /// The resolution is reloaded only when FollowInputSource is set.
        /// </summary>
        private void UpdateVideoOutModule(LocalVideoOut videoOutModule)
        {
            this.videoOutputModule = videoOutModule;

            this.IsEnabled = this.videoOutputModule.Settings.UserAction == UserAction.Start;
            this.outputMode = this.videoOutputModule.Settings.OutputMode;
            this.VideoCharacteristics = this.videoOutputModule.Settings.VideoCharacteristics;

            this.InputStreamURL = string.Empty;
            this.PortName = string.Empty;

            if (this.FollowInputSource)
            {
                this.SetSettingsFromPipeline();
            }

            this.PopulateStreamers();
            this.UpdateSelectedStream();
            OnPropertyChanged(nameof(UpdateVideoOutModule));
        }

        /// <summary>
        /// Takes the first upstream root of the output as the net receiver, so the output must have
        /// at least one upstream root or the indexing throws. The streamer paired with that
        /// receiver, possibly null, becomes SelectedStream.
        /// </summary>
        private void UpdateSelectedStream()
        {
            List<IModule> upstreamRootModules = new List<IModule>();

            this.pipelineService.GetUpstreamRootModules(this.videoOutputModule, upstreamRootModules);
            this.netReceiver = upstreamRootModules[0];
            var streamer = NetReceiverHelper.GetCorrespondingStreamerModule(this.netReceiver, this.pipelineService.Pipeline);
            SelectedStream = streamer;
        }

        /// <summary>
        /// For each of the four protocols, makes sure the net receiver has the matching generic
        /// type. If it does not, the old receiver is disconnected from its downstream module and
        /// removed, and a new receiver of the right type is added and connected to that same
        /// downstream module. The streamer's settings are then copied onto the receiver. With the
        /// dummy or a null selection no branch applies and the receiver is left as it is.
        /// </summary>
        private void UpdateNetReceiverSettings()
        {
            if (this.selectedStream is Streamer<RTSPSettings> staticRTSP)
            {
                var staticRTSPSettings = staticRTSP.Settings;
                var netReceiverRTSP = this.netReceiver as NetReceiver<NetReceiverSettingsRTSP>;
                if (netReceiverRTSP == null)
                {
                    // The old receiver must implement IOutModule. Out is captured before
                    // Disconnect so the replacement can be connected to the same target.
                    var oldOut = (this.netReceiver as IOutModule).Out;
                    this.pipelineService.Pipeline.Disconnect(this.netReceiver, oldOut);
                    this.pipelineService.Pipeline.Modules.Remove(this.netReceiver);
                    netReceiverRTSP = new NetReceiver<NetReceiverSettingsRTSP>();
                    this.pipelineService.AddModule(netReceiverRTSP);
                    this.pipelineService.ConnectModules(netReceiverRTSP, oldOut);
                    this.netReceiver = netReceiverRTSP;
                }

                // Stores the streamer's ID in "N" format; UpdateVancStatus compares stream info
                // against this name.
                netReceiverRTSP.FriendlyName = staticRTSP.ModuleID.ToString("N");
                try
                {
                    netReceiverRTSP.Settings.Uri = new Uri(staticRTSP.Settings.StreamSourceAddress);
                    netReceiverRTSP.Settings.RoutingScheme = staticRTSP.Settings.RoutingScheme; 
                    netReceiverRTSP.Settings.MulticastAddress = staticRTSP.Settings.MulticastAddress;
                }
                catch (UriFormatException)
                {
                    netReceiverRTSP.Settings.Uri = new Uri("rtsp://");
                }

                netReceiverRTSP.Settings.NetworkInterface = staticRTSP.Settings.NetworkInterface;

                // For RTSP the displayed URL is the streamer's address text as entered, while the
                // other protocols show the receiver's own Uri.
                this.InputStreamURL = staticRTSP.Settings.StreamSourceAddress;
                this.PortName = staticRTSPSettings.FriendlyName;

            }
            else if (this.selectedStream is Streamer<RTPSettings> staticRTP)
            {
                var staticRTPSettings = staticRTP.Settings;
                var netReceiverRTP = this.netReceiver as NetReceiver<NetReceiverSettingsRTP>;
                if (netReceiverRTP == null)
                {
                    var oldOut = (this.netReceiver as IOutModule).Out;
                    this.pipelineService.Pipeline.Disconnect(this.netReceiver, oldOut);
                    this.pipelineService.Pipeline.Modules.Remove(this.netReceiver);
                    netReceiverRTP = new NetReceiver<NetReceiverSettingsRTP>();
                    this.pipelineService.AddModule(netReceiverRTP);
                    this.pipelineService.ConnectModules(netReceiverRTP, oldOut);
                    this.netReceiver = netReceiverRTP;
                }

                netReceiverRTP.FriendlyName = staticRTP.ModuleID.ToString("N");
                netReceiverRTP.Settings.MulticastAddress = staticRTPSettings.MulticastAddress;
                netReceiverRTP.Settings.RoutingScheme = staticRTPSettings.RoutingScheme;
                netReceiverRTP.Settings.UnicastAddress = staticRTPSettings.UnicastAddress;
                netReceiverRTP.Settings.BasePort = staticRTPSettings.BasePort;
                // The audio port is always two above the base port; for example, base 5004 gives
                // audio 5006.
                netReceiverRTP.Settings.AudioPort = staticRTPSettings.BasePort + 2;
                netReceiverRTP.Settings.NetworkInterface = staticRTPSettings.NetworkInterface;

                this.InputStreamURL = netReceiverRTP.Settings.Uri.ToString();
                this.PortName = staticRTPSettings.FriendlyName;
            }
            else if (this.selectedStream is Streamer<MPEG2TSSettings> staticMP2TS)
            {
                var staticMP2TSSettings = staticMP2TS.Settings;
                var netReceiverMP2TS = this.netReceiver as NetReceiver<NetReceiverSettingsMP2TS>;
                if (netReceiverMP2TS == null)
                {
                    var oldOut = (this.netReceiver as IOutModule).Out;
                    this.pipelineService.Pipeline.Disconnect(this.netReceiver, oldOut);
                    this.pipelineService.Pipeline.Modules.Remove(this.netReceiver);
                    netReceiverMP2TS = new NetReceiver<NetReceiverSettingsMP2TS>();
                    this.pipelineService.AddModule(netReceiverMP2TS);
                    this.pipelineService.ConnectModules(netReceiverMP2TS, oldOut);
                    this.netReceiver = netReceiverMP2TS;
                }

                netReceiverMP2TS.FriendlyName = staticMP2TS.ModuleID.ToString("N");
                netReceiverMP2TS.Settings.MulticastAddress = staticMP2TSSettings.MulticastAddress;
                netReceiverMP2TS.Settings.RoutingScheme = staticMP2TSSettings.RoutingScheme;
                netReceiverMP2TS.Settings.UnicastAddress = staticMP2TSSettings.UnicastAddress;
                netReceiverMP2TS.Settings.BasePort = staticMP2TSSettings.BasePort;
                netReceiverMP2TS.Settings.NetworkInterface = staticMP2TSSettings.NetworkInterface;
                netReceiverMP2TS.Settings.EnableAncillaryData = this.outputMode == OutputCombination.VideoAndAnc;
                
                this.InputStreamURL = netReceiverMP2TS.Settings.Uri.ToString();
                this.PortName = staticMP2TSSettings.FriendlyName;
            }
            else if (this.selectedStream is Streamer<SRTSettings> staticSRT)
            {
                var staticSRTSettings = staticSRT.Settings;
                var netReceiverSRT = this.netReceiver as NetReceiver<NetReceiverSettingsSRT>;
                if (netReceiverSRT == null)
                {
                    var oldOut = (this.netReceiver as IOutModule).Out;
                    this.pipelineService.Pipeline.Disconnect(this.netReceiver, oldOut);
                    this.pipelineService.Pipeline.Modules.Remove(this.netReceiver);
                    netReceiverSRT = new NetReceiver<NetReceiverSettingsSRT>();
                    this.pipelineService.AddModule(netReceiverSRT);
                    this.pipelineService.ConnectModules(netReceiverSRT, oldOut);
                    this.netReceiver = netReceiverSRT;
                }

                netReceiverSRT.FriendlyName = staticSRT.ModuleID.ToString("N");
                netReceiverSRT.Settings.UnicastAddress = staticSRTSettings.UnicastAddress;
                netReceiverSRT.Settings.BasePort = staticSRTSettings.BasePort;
                netReceiverSRT.Settings.NetworkInterface = staticSRTSettings.NetworkInterface;
                // Stores the numeric value of the streamer's encryption setting.
                netReceiverSRT.Settings.EncryptionKeyLength = (uint)staticSRTSettings.Encryption;
                netReceiverSRT.Settings.SrtMode = staticSRTSettings.SrtMode;
                netReceiverSRT.Settings.Latency = staticSRTSettings.Latency;
                netReceiverSRT.Settings.EnableAncillaryData = this.outputMode == OutputCombination.VideoAndAnc;

                this.InputStreamURL = netReceiverSRT.Settings.Uri.ToString();
                this.PortName = staticSRTSettings.FriendlyName;
                netReceiverSRT.Settings.ConnectionBondingEnabled = staticSRTSettings.ConnectionBondingEnabled;
            }
            // After the protocol branch, ancillary data is enabled only for SRT or MPEG-2 TS
            // receivers when the module is in VideoAndAnc mode. Other receivers are connected with
            // it disabled.
            var enableAncillaryData = false;
            if (this.netReceiver is NetReceiver<NetReceiverSettingsSRT> || this.netReceiver is NetReceiver<NetReceiverSettingsMP2TS>)
            {
                enableAncillaryData = this.videoOutputModule.Settings.OutputMode == OutputCombination.VideoAndAnc;
            }

            this.pipelineService.ConnectAncillaryDataToOutput(this.netReceiver, enableAncillaryData);
            UpdateVancStatus(null);
            UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Collects the Streamer modules of the four supported protocols whose In is null, then
        /// puts the dummy first, so after each call Streamers has at least one entry. The field is
        /// replaced by a new list; the previous list is cleared first, so a caller still holding it
        /// sees it empty.
        /// </summary>
        private void PopulateStreamers()
        {
            this.streamers.Clear();
            // The generic-definition check narrows the set to Streamer<> before the per-type
            // patterns, so streamers with any other settings type are excluded.
            this.streamers = this.pipelineService.Pipeline.Modules.Where(m =>
                m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>) &&
                ((m is Streamer<SRTSettings> srt && srt.In == null) ||
                (m is Streamer<MPEG2TSSettings> ts && ts.In == null) ||
                (m is Streamer<RTPSettings> rtp && rtp.In == null) ||
                (m is Streamer<RTSPSettings> rtsp && rtsp.In == null)))
                .ToList();

            this.streamers.Insert(0, this.dummyStreamer);
        }

        /// <summary>
        /// Maps a forced mode such as "1080p29" to the resolution group that contains it, here
        /// "1080p25/29.97/30". A null mode is treated as "1080p60", and unknown modes leave
        /// OutputResolution unchanged. When the resolution string does change, its setter writes
        /// the mode back using the current family, so "1080p59" under Family30 is stored back as
        /// "1080p60".
        /// </summary>
        private void SetSettingsFromPipeline()
        {
            switch (this.videoOutputModule.Settings.ForcedVideoOutMode ?? "1080p60")
            {
                case "720p50":
                case "720p59":
                case "720p60":
                    this.OutputResolution = "720p50/59.94/60";
                    break;
                case "1080p23":
                case "1080p24":
                    this.OutputResolution = "1080p25/23.98/24";
                    break;
                case "1080p25":
                case "1080p29":
                case "1080p30":
                    this.OutputResolution = "1080p25/29.97/30";
                    break;
                case "1080p50":
                case "1080p59":
                case "1080p60":
                    this.OutputResolution = "1080p50/59.94/60";
                    break;
                case "1080i25":
                case "1080i29":
                case "1080i30":
                    this.OutputResolution = "1080i25/29.97/30";
                    break;
                case "2160p50":
                case "2160p59":
                case "2160p60":
                    this.OutputResolution = "2160p50/59.94/60";
                    break;
            }
        }

        /// <summary>
        /// Builds the forced mode from the height, the scan letter and a two-character rate chosen
        /// by family. GetFramerate(true) is used for the 25/30 groups including the interlaced one,
        /// GetFramerate(false) for the 50/60 groups, and Get24Framerate for the 24 group. For
        /// example, "1080i25/29.97/30" under Family30M gives "1080i29". A resolution outside the
        /// six cases writes an empty mode.
        /// </summary>
        private void ConvertSettingToModule()
        {
            if (this.outputResolution != null)
            {
                var videoFMT = string.Empty;

                switch (this.outputResolution)
                {
                    case "720p50/59.94/60":
                        videoFMT = "720p" + this.GetFramerate(false);
                        break;
                    case "1080p25/23.98/24":
                        videoFMT = "1080p" + this.Get24Framerate();
                        break;
                    case "1080p25/29.97/30":
                        videoFMT = "1080p" + this.GetFramerate(true);
                        break;
                    case "1080p50/59.94/60":
                        videoFMT = "1080p" + this.GetFramerate(false);
                        break;
                    case "1080i25/29.97/30":
                        videoFMT = "1080i" + this.GetFramerate(true);
                        break;
                    case "2160p50/59.94/60":
                        videoFMT = "2160p" + this.GetFramerate(false);
                        break;
                }

                // With no module bound nothing is written, and the derived display properties are
                // not refreshed.
                if (this.videoOutputModule != null)
                {
                    this.videoOutputModule.Settings.ForcedVideoOutMode = videoFMT;
                    this.UpdateNetReceiverSettings();
                    this.OutputFramerateModule = "TriggerEvent";
                    this.OutputResolutionModule = "TriggerEvent";
                }
            }
        }

        /// <summary>
        /// Returns two-character rates truncated rather than rounded: 29.97 becomes "29" and 59.94
        /// becomes "59", matching the keys SetSettingsFromPipeline accepts. An unrecognized family
        /// returns null, and concatenating null leaves only the prefix, for example "1080p".
        /// </summary>
        private string GetFramerate(bool minor)
        {
            if (this.selectedFamily == FramerateFamilyForOutput.Family30)
            {
                return minor ? "30" : "60";
            }
            else if (this.selectedFamily == FramerateFamilyForOutput.Family30M)
            {
                return minor ? "29" : "59";
            }
            else if (this.selectedFamily == FramerateFamilyForOutput.Family25)
            {
                return minor ? "25" : "50";
            }

            return null;
        }
        /// <summary>
        /// Truncates 23.98 to "23". Family25 has no 24 rate and gives "25", so "1080p25/23.98/24"
        /// under Family25 becomes "1080p25".
        /// </summary>
        private string Get24Framerate()
        {
            if (this.selectedFamily == FramerateFamilyForOutput.Family30)
            {
                return "24";
            }
            else if (this.selectedFamily == FramerateFamilyForOutput.Family30M)
            {
                return "23";
            }
            else if (this.selectedFamily == FramerateFamilyForOutput.Family25)
            {
                return "25";
            }

            return null;
        }

        /// <summary>
        /// Accepts the family labels "30/60", "29.97/59.94" and "25/50"; any other string leaves
        /// the family unchanged. A change goes through SelectedFramerateFamily and so rewrites the
        /// module's forced mode.
        /// </summary>
        private void FamilyChangedHandler(string family)
        {
            switch (family)
            {
                case "30/60":
                    this.SelectedFramerateFamily = FramerateFamilyForOutput.Family30;
                    break;
                case "29.97/59.94":
                    this.SelectedFramerateFamily = FramerateFamilyForOutput.Family30M;
                    break;
                case "25/50":
                    this.SelectedFramerateFamily = FramerateFamilyForOutput.Family25;
                    break;
            }
        }

        /// <summary>
        /// Returns false with no stream or the dummy selected. Otherwise it takes each other
        /// output's first upstream root, and if that root is a NetReceiver with a paired streamer,
        /// checks for a conflict. A conflict means the other streamer is not RTSP, both streams are
        /// unicast, and both share the same base port and streaming address. For example, two
        /// unicast SRT streams at one address on port 9000 conflict, while different ports do not.
        /// The first conflict ends the search.
        /// </summary>
        private bool IsBasePortAlreadyUsed()
        {
            if (this.SelectedStream == null || this.SelectedStream.ModuleID == this.dummyStreamer.ModuleID)
            {
                return false;
            }

            bool isPortInUseByOtherOutput = false;

            var otherStreamers = this.pipelineService.Outputs
                .Where(m => m.Module.ModuleID != this.Module.ModuleID).ToList();

            foreach (var item in otherStreamers)
            {
                List<IModule> upstreamRootModules = new List<IModule>();
                this.pipelineService.GetUpstreamRootModules(item.Module, upstreamRootModules);
                if (upstreamRootModules.Count > 0 &&
                    upstreamRootModules[0].GetType().IsConstructedGenericType &&
                    upstreamRootModules[0].GetType().GetGenericTypeDefinition() == typeof(NetReceiver<>) &&
                    upstreamRootModules[0].ModuleID != this.dummyStreamer.ModuleID)
                {
                    var currentStreamer = NetReceiverHelper.GetCorrespondingStreamerModule(upstreamRootModules[0], this.pipelineService.Pipeline);
                    if (currentStreamer != null)
                    {
                        if (currentStreamer as Streamer<RTSPSettings> == null &&
                            StreamerHelper.IsStreamUnicast(currentStreamer) &&
                            StreamerHelper.IsStreamUnicast(this.SelectedStream) &&
                            StreamerHelper.GetBaseSettings(currentStreamer).BasePort == StreamerHelper.GetBaseSettings(this.SelectedStream).BasePort &&
                            StreamerHelper.GetStreamingAddress(currentStreamer) == StreamerHelper.GetStreamingAddress(this.SelectedStream))
                        {
                            isPortInUseByOtherOutput = true;
                            break;
                        }
                    }
                }
            }
            return isPortInUseByOtherOutput;
        }

        /// <summary>
        /// Copies the friendly name from any of the four streamer types; a null selection or the
        /// dummy leaves PortName unchanged.
        /// </summary>
        private void SetPortNameFromStream()
        {

            if (this.SelectedStream is Streamer<RTSPSettings> staticRTSP)
            {
                this.PortName = (this.SelectedStream as Streamer<RTSPSettings>).Settings.FriendlyName;
            }
            else if (this.SelectedStream is Streamer<RTPSettings> staticRTP)
            {
                this.PortName = (this.SelectedStream as Streamer<RTPSettings>).Settings.FriendlyName;
            }
            else if (this.SelectedStream is Streamer<MPEG2TSSettings> staticMP2TS)
            {
                this.PortName = (this.SelectedStream as Streamer<MPEG2TSSettings>).Settings.FriendlyName;
            }
            else if (this.SelectedStream is Streamer<SRTSettings> staticSRT)
            {
                this.PortName = (this.SelectedStream as Streamer<SRTSettings>).Settings.FriendlyName;
            }
        }

        /// <summary>
        /// Applies HDR characteristics only when the event concerns this output's module.
        /// </summary>
        private void UpdateHDRStatus(IModule module, VideoCharacteristics characteristics)
        {
            if (module.ModuleID == this.videoOutputModule.ModuleID)
            {
                this.VideoCharacteristics = characteristics;
            }
        }

        /// <summary>
        /// Updates the reference flag only for this module's ID, but re-evaluates the timer on
        /// every event, since ManageTimerAsync reads the module's own snapshot setting.
        /// </summary>
        private void UpdateReferenceEnablePreview(Guid moduleID, bool enable)
        {
            if (this.videoOutputModule.ModuleID == moduleID)
            {
                this.ReferenceEnablePreview = enable;
            }
            this.ManageTimerAsync();
        }

        /// <summary>
        /// For this module only, re-reads the resolution from the module's forced mode, which may
        /// in turn rewrite that mode for the current family.
        /// </summary>
        private void UpdateInputResolution(IModule module, string resolution)
        {
            if (module.ModuleID == this.videoOutputModule.ModuleID)
            {
                this.SetSettingsFromPipeline();
            }
        }
    }
}
