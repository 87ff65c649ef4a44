/*
 * Presents one AVProcessor module to the UI for editing and keeps the surrounding pipeline in step
 * with each edit. Layout lists are read once per process from an XML file into static lists. The
 * frame aspect ratio picks one of those lists, and the chosen layout decides how many
 * VideoProcessorSource modules feed the processor and where each one is drawn. Assigning
 * ProcessorModule reloads the UI fields from the module's settings. Setters write back to the
 * module, revalidate into InvalidProperties and WarningProperties, and usually call
 * NotifyModuleChanged. Pipeline service events rebuild the audio and logo choices, and an audio
 * choice becomes an AudioProcessorSource wired between a capture module and the processor.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO;
using QUALETRO.Types;
using System.Collections.ObjectModel;
using System.Text.Json;
using System.Xml;
using System.Xml.Serialization;

namespace CommandCenter.ViewModels
{
    // This is custom view model for UI, doesn't inherit anything from AVProcessor class
    public class ProcessorViewModel : BaseViewModel, IProcessorViewModel
    {
        /// <summary>
        /// These lists contain the information about all LayoutLists available from LayoutList.xml.
        /// They are static so that they can be shared by all ProcessorViewModel instances to avoid
        /// reading the file multiple times.
        /// </summary>
        private static readonly List<ProcessorSourceLayoutList> StaticVideoLayoutLists = new();
        /// <summary>
        /// Every format the processor offers, in enum declaration order. The static constructor
        /// fills it once, and AvailablePixelFormats hands it out.
        /// </summary>
        private static readonly List<PixelFormat> StaticAvailablePixelFormats = new();
        /// <summary>
        /// Reduced choice for the 8-bit encoder subsystem, holding only YUV420_8bits.
        /// </summary>
        private static readonly List<PixelFormat> StaticAvailablePixelFormats8Bit420Only = new();
        /// <summary>
        /// Runs once before the type is first used, so the format lists and the layout lists are
        /// ready before any instance reads them.
        /// </summary>
        static ProcessorViewModel()
        {
            foreach (var o in Enum.GetValues(typeof(PixelFormat)))
            {
                PixelFormat p = (PixelFormat)o;
                // Skips Unknown and everything outside the four accepted formats: YUV420_8bits,
                // YUV422_8bits, UYVY and YUV420_10bits.
                if (p == PixelFormat.Unknown ||
                    (p != PixelFormat.YUV420_8bits && p != PixelFormat.YUV422_8bits && p != PixelFormat.UYVY && p != PixelFormat.YUV420_10bits))
                    // Omit all pixel formats that the processor doesn't support
                    continue;
                StaticAvailablePixelFormats.Add(p);

                if (p == PixelFormat.YUV420_8bits)
                {
                    StaticAvailablePixelFormats8Bit420Only.Add(p);
                }
            }
            // A failed load leaves the layout lists empty instead of failing type initialization,
            // because LoadLayoutLists and PopulateLayoutListsFromStream swallow their exceptions.
            LoadLayoutLists();
        }

        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        private readonly IDeviceService deviceService;

        //
        // Settings for UI
        //
        private AVProcessor processorModule;
        /// <summary>
        /// The embedded-audio capture behind the current audio selection. It is null when no audio,
        /// an analog source or a microphone is selected. It is kept so that fail-safe audio can
        /// follow ContinueStreamingOnSignalLost.
        /// </summary>
        private AudioCapture? audioCaptureModule;
        private bool areVideoSettingsAdjustable = false;
        /// <summary>
        /// Set when the chosen layout list's description contains "4:3".
        /// </summary>
        private bool isLayoutList4x3 = false;
        /// <summary>
        /// False until InitializeCurrentAudioSource has resolved the selection. While it is false,
        /// pipeline port changes only re-run initialization and do not assign AudioSource.
        /// </summary>
        private bool isAudioSourceInitialized = false;
        private bool isSingleSource = true;
        private bool enableLogo = false;
        private Size logoSize;
        private Position logoPosition;
        /// <summary>
        /// Holds the current radio-button choice. Several paths write this field directly so that
        /// the pipeline is not rewired.
        /// </summary>
        private IIOPortInfo audioSource;
        private string selectedLogo = string.Empty;
        private ObservableCollection<ProcessorSourceLayout> videoLayouts = new();
        private ObservableCollection<IIOPortInfo> audioSources = new();
        private ObservableCollection<string> logoSources = new();
        /// <summary>
        /// Sentinel entry meaning no audio input. AddEnabledAudioSource adds it first, and
        /// selection lookups fall back to it when no port matches.
        /// </summary>
        private NoInputIOPort noAudioInputSelection = new();
        /// <summary>
        /// Frame rates are kept as exact fractions, so 30000/1001 is the NTSC 29.97 rate rather
        /// than a rounded decimal.
        /// </summary>
        private List<FrameRate> frameRates = new()
        {
            new () { Numerator = 25, Denominator = 1},      // default value
            new () { Numerator = 30000, Denominator = 1001},
            new () { Numerator = 30, Denominator = 1},
            new () { Numerator = 50, Denominator = 1},
            new () { Numerator = 60000, Denominator = 1001},
            new () { Numerator = 60, Denominator = 1}
        };
        /// <summary>
        /// Mirror of Settings.FrameSize; the FrameSize setter writes both together.
        /// </summary>
        private Size frameSize;
        private bool continueStreamingOnSignalLost = false;
        private bool testMode = false;
        /// <summary>
        /// The layout list last chosen by aspect ratio. It is compared by reference to decide
        /// whether Layouts must be rebuilt.
        /// </summary>
        private ProcessorSourceLayoutList? selectedLayoutList;
        private ProcessorSourceLayout? selectedLayout;
        private InvalidPropertyForProcessor invalidProperties;
        private WarningPropertyForProcessor warningProperties;

        /// <summary>
        /// Subscribes four handlers to pipeline service events. Dispose removes the same four, so
        /// the service's event lists stop referring to this instance.
        /// </summary>
        public ProcessorViewModel(IPipelineService pipelineService,
            IInformationObserver informationObserver,
            IDeviceService deviceService,
            ISettingsObserver settingsObserver) : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.deviceService = deviceService;
            this.pipelineService.PortInfoChanged += AudioEnable_PropertyChanged;
            this.pipelineService.TalkbackChanged += TalkbackChanged;
            this.pipelineService.LogoInformationChanged += LogoChanged;
            this.pipelineService.AudioCapturePCMChanged += AudioStateChanged;
        }

        #region Properties (public)
        /// <summary>
        /// Swaps the processor being edited. Null tears down its pipeline; a new module reloads all
        /// UI state from its settings.
        /// </summary>
        public AVProcessor ProcessorModule
        {
            get
            {
                return processorModule;
            }

            set
            {
                // First remove all previous IP, then associate the new IP object.
                if (value == null)
                {
                    // Clean up Ins and Outs, IP clean up is not necessary
                    while (processorModule.Ins.Count > 0)
                    {
                        // Each pass takes the current first input and removes it. The loop ends
                        // only because RemoveModule takes the module out of Ins, so Count falls to
                        // zero.
                        var module = processorModule.Ins.First();
                        pipelineService.RemoveModule(module);
                    }

                    // Outputs are treated as encoders. The modules after each encoder are removed
                    // before the encoder itself, and then the next output is taken.
                    while (processorModule.Outs.Count > 0)
                    {
                        var encoder = processorModule.Outs.First() as Encoder;
                        while (encoder!.Outs.Count != 0)
                        {
                            var module = encoder.Outs.First();
                            pipelineService.RemoveModule(module);
                        }
                        pipelineService.RemoveModule(encoder);
                    }

                    // The processor is removed last, once nothing is left connected to it. The
                    // field becomes null through SetValue so bindings see the change.
                    pipelineService.RemoveModule(processorModule);
                    SetValue(ref processorModule, value);
                }
                else
                {
                    // Important:
                    // After removing the old pipeline, the old processor module and its Ins/Outs are all 
                    // disposed.  Need to check whether the old processor module is to be changed.
                    // !!! If we reference a disposed object, it might cause the object leaking
                    if ((value != null && processorModule != null)
                        && (value.Ins != processorModule.Ins || value.Outs != processorModule.Outs))
                    {
                        // We need to update the processor module without destroying existing pipeline.
                        // For example: IP won't be initialized after video format change, but it needs the IP created before video format change
                        // For example:
                        //    pipeline is already established in side pipeline service, after all the change, deliver it back to the processor view model
                        // Keep the Ins, foreach Ins, find the same guid, if they are not the same, delete the first one, AddModule the second one
                        processorModule = value;
                    }
                    else if (processorModule?.ModuleID == value?.ModuleID)
                    {
                        // The method is recalled by OnPropertyChanged, if the object is the same return,
                        // avoid the endless loop
                        return;
                    }

                    // This point is reached for the first module, for a different module, or for
                    // the same module with new Ins or Outs lists. The first branch above only
                    // assigns early and then falls through to this reload.
                    isAudioSourceInitialized = false;
                    // Must be assigned before the calls below, because they read settings and
                    // inputs from processorModule.
                    processorModule = value;
                    // Picks the layout list from the new frame aspect ratio. The resulting
                    // SelectedLayout assignment can add or remove VideoProcessorSource modules.
                    UpdateLayoutListAndSelection();
                    // Goes through the setter, which writes the same size back and re-runs layout
                    // selection and source positioning.
                    FrameSize = processorModule.Settings.FrameSize;
                    // Written to the field, not the property, so the audio capture's fail-safe
                    // setting is not touched here.
                    continueStreamingOnSignalLost = processorModule.Settings.InputFailSafe;
                    FrameRate = processorModule.Settings.FrameRate;
                    PixelFormat = processorModule.Settings.PixelFormat;
                    // Reset to the no-audio choice before the real selection is resolved below.
                    this.audioSource = noAudioInputSelection;
                    // The UI flag is the inverse of FollowSingleSourceSettings. The setter writes
                    // back only if the flag actually changes.
                    AreVideoSettingsAdjustable = !processorModule.Settings.FollowSingleSourceSettings;
                    TestMode = processorModule.Settings.TestMode;
                    EnableLogo = processorModule.Settings.EnableLogo;
                    LogoSize = ProcessorModule.Settings.LogoSize;
                    LogoPosition = ProcessorModule.Settings.LogoPosition;
                    SelectedLogo = ProcessorModule.Settings.SelectedLogo;

                    // Must come before the lookup on the next line, which searches AudioSources
                    // for the port feeding the processor's AudioProcessorSource.
                    AddEnabledAudioSource();
                    InitializeCurrentAudioSource(GetAudioSelectionFromProcessorSources(value));

                    // Add Logo
                    AddLogoSource();

                    // Validation and warnings run last, once every field reflects the new module.
                    UpdateHasInvalidSettings();
                    RefreshHasWarningProperties();
                }
            }
        }

        /// <summary>
        /// Frame size bounds used by validation. Each side must be within 64 to 4096, the width a
        /// multiple of 16 and the height a multiple of 2.
        /// </summary>
        public int MinFrameSize { get { return 64; } }
        public int MaxFrameSize { get { return 4096; } }
        public int FrameWidthIncrement { get { return 16; } }
        public int FrameHeightIncrement { get { return 2; } }

        public int MaxNumberOfLogos { get { return 10; } }
        public int LogoMinPosition { get { return 0; } }
        public int LogoPositionIncrement { get { return 2; } }
        public ObservableCollection<string> LogoSources
        {
            get { return logoSources; }
        }
        public ObservableCollection<IIOPortInfo> AudioSources
        {
            get { return audioSources; }
        }

        public ObservableCollection<ProcessorSourceLayout> Layouts
        {
            get { return videoLayouts; }
        }

        public List<FrameRate> AvailableFrameRates
        {
            get { return frameRates; }
        }

        /// <summary>
        /// Chosen on each call from the device subsystem; the result is one of the two shared
        /// static lists.
        /// </summary>
        public List<PixelFormat> AvailablePixelFormats
        {
            get
            {
                // 8 bit half canvas subsystem cannot display 4:2:2
                return deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit ? StaticAvailablePixelFormats8Bit420Only : StaticAvailablePixelFormats;
            }
        }
        #endregion Properties (public)

        #region Properties (binding)
        /// <summary>
        /// True means the processor uses its own frame size and rate instead of following the
        /// single source. Only then are those values validated.
        /// </summary>
        public bool AreVideoSettingsAdjustable
        {
            get
            {
                return areVideoSettingsAdjustable;
            }

            set
            {
                if (areVideoSettingsAdjustable != value)
                {
                    // Written to the module before the field, so UpdateHasInvalidSettings and
                    // NotifyModuleChanged see the new mode.
                    processorModule!.Settings.FollowSingleSourceSettings = !value;
                    SetValue(ref areVideoSettingsAdjustable, value);
                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }

        /// <summary>
        /// Whether one video source fills the canvas. UpdateProcessorSourcePositions resets it from
        /// the real source count.
        /// </summary>
        public bool IsSingleSource
        {
            get
            {
                return isSingleSource;
            }

            set
            {
                if (SetValue(ref isSingleSource, value))
                {
                    // A multi-source layout has no single source to follow, so video settings are
                    // forced to adjustable. Going back to single source leaves the flag as it was.
                    if (!IsSingleSource)
                        AreVideoSettingsAdjustable = true;
                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool IsLayoutList4x3 { get { return isLayoutList4x3; } }

        /// <summary>
        /// The getter can return null despite its type, when no layout list matched.
        /// </summary>
        public ProcessorSourceLayout SelectedLayout
        {
            get
            {
                return selectedLayout!;
            }
            set
            {
                if (selectedLayout != value)
                {
                    selectedLayout = value;

                    // Only the layout with ID "1:Full Screen" counts as single source here.
                    if (selectedLayout?.LayoutID == "1:Full Screen")
                        IsSingleSource = true;
                    else
                        IsSingleSource = false;

                    // Adds or removes VideoProcessorSource modules to match the layout's item
                    // count, then repositions them.
                    UpdateVideoProcessorSourcesToSelectedLayout();
                    OnPropertyChanged("SelectedLayout");
                    UpdateHasInvalidSettings();
                    RefreshHasWarningProperties();
                }
            }
        }

        public IIOPortInfo AudioSource
        {
            get
            {
                return audioSource;
            }

            // A changed selection rewires the pipeline first, then stores the choice and
            // revalidates. Assigning the same instance does nothing.
            set
            {
                if (audioSource != value)
                {
                    SetAudioProcessorSourceFromAudioSelection(value);
                    SetValue(ref audioSource, value);
                    UpdateHasInvalidSettings();
                }
            }
        }


        /// <summary>
        /// Stored only on the module settings; there is no backing field.
        /// </summary>
        public ArgbPixel BackgroundColor
        {
            get
            {
                return this.processorModule.Settings.BackgroundColor;
            }

            set
            {
                if (this.processorModule.Settings.BackgroundColor != value)
                {
                    this.processorModule.Settings.BackgroundColor = value;
                    OnPropertyChanged("BackgroundColor");
                    UpdateHasInvalidSettings();
                }
            }
        }

        public FrameRate FrameRate
        {
            get
            {
                return this.processorModule!.Settings.FrameRate;
            }

            set
            {
                // Null is ignored, so clearing the picker leaves the last rate in place.
                if (value != null && this.processorModule!.Settings.FrameRate != value)
                {
                    this.processorModule.Settings.FrameRate = value;
                    OnPropertyChanged("FrameRate");
                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }

        public PixelFormat PixelFormat
        {
            get
            {
                return this.processorModule!.Settings.PixelFormat;
            }

            set
            {
                if (this.processorModule.Settings.PixelFormat != value)
                {
                    this.processorModule.Settings.PixelFormat = value;
                    OnPropertyChanged("PixelFormat");
                    UpdateHasInvalidSettings();
                    // Pixel format feeds the suboptimal-format warning, so warnings are refreshed
                    // here.
                    RefreshHasWarningProperties();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }

        public Size FrameSize
        {
            get
            {
                return frameSize;
            }

            set
            {
                // Sizes with a zero side are ignored, which keeps the aspect ratio used for layout
                // matching defined.
                if (value.Width != 0 && value.Height != 0)
                {
                    this.ProcessorModule.Settings.FrameSize = value;
                    SetValue(ref frameSize, value);

                    // A new size may change the aspect ratio and so the layout list. Positions are
                    // then rescaled to the new frame; for example, an item at Left 250 on a
                    // 1000-wide surface lands at 500 in a 2000-wide frame.
                    UpdateLayoutListAndSelection();
                    UpdateProcessorSourcePositions();

                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }

        public bool ContinueStreamingOnSignalLost
        {
            get
            {
                return continueStreamingOnSignalLost;
            }

            set
            {
                if (continueStreamingOnSignalLost != value)
                {
                    this.processorModule!.Settings.InputFailSafe = value;
                    continueStreamingOnSignalLost = value;
                    // audio data become black, use audioCaptureModule.Settings.FailSafeAudioEnabled here
                    //   failsafe: switch to the black signal,during which the black picture is output
                    if (audioCaptureModule != null)
                    {
                        // Only an embedded audio capture gets the fail-safe flag. Analog and
                        // microphone selections leave audioCaptureModule null.
                        audioCaptureModule.Settings.FailSafeAudioEnabled = value;
                        audioCaptureModule.Settings.ExpectedAudioSamplingFormat = AudioSamplingFormat.Aux;
                    }
                    OnPropertyChanged("ContinueStreamingOnSignalLost");
                }
            }
        }

        public bool TestMode
        {
            get
            {
                return testMode;
            }

            set
            {
                if (testMode != value)
                {
                    this.processorModule!.Settings.TestMode = value;
                    testMode = value;
                    // Turning test mode on forces fail-safe off and makes video settings
                    // adjustable. Turning it off restores neither.
                    if (testMode)
                    {
                        ContinueStreamingOnSignalLost = false;
                        AreVideoSettingsAdjustable = true;
                    }
                    OnPropertyChanged("TestMode");
                }
            }
        }

        public bool EnableLogo
        {
            get
            {
                return enableLogo;
            }

            set
            {
                if (enableLogo != value)
                {
                    this.processorModule!.Settings.EnableLogo = value;
                    enableLogo = value;
                    // Enabling the logo switches on the logo-name and logo-bounds checks in
                    // UpdateHasInvalidSettings.
                    UpdateHasInvalidSettings();
                    OnPropertyChanged("EnableLogo");
                }
            }
        }

        public Size LogoSize
        {
            get
            {
                return logoSize;
            }

            set
            {
                // Zero width or height is ignored. Whether the logo fits inside the frame is
                // checked later, in UpdateHasInvalidSettings.
                if (value.Width != 0 && value.Height != 0)
                {
                    this.ProcessorModule.Settings.LogoSize = value;
                    SetValue(ref logoSize, value);

                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }

        public Position LogoPosition
        {
            get
            {
                return logoPosition;
            }

            set
            {
                // Negative coordinates are dropped. A position past the frame edge is still stored
                // here and is only flagged by validation.
                if (value.X >= 0 && value.Y >= 0)
                {
                    this.ProcessorModule.Settings.LogoPosition = value;
                    SetValue(ref logoPosition, value);

                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }
        public string SelectedLogo
        {
            get
            {
                return selectedLogo;
            }
            set
            {
                if (selectedLogo != value)
                {
                    selectedLogo = value;
                    this.ProcessorModule.Settings.SelectedLogo = selectedLogo;
                    // Lets the pipeline service recompute which logo files are in use after the
                    // selection changes.
                    pipelineService.UpdateLogoInUseFlag();
                    UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(processorModule);
                }
            }
        }
        /// <summary>
        /// Bit flags; any non-zero value marks the settings invalid.
        /// </summary>
        public InvalidPropertyForProcessor InvalidProperties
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

        public WarningPropertyForProcessor WarningProperties
        {
            get
            {
                return warningProperties;
            }
            set
            {
                SetValue(ref warningProperties, value);
            }
        }
        #endregion Properties (binding)

        /// <summary>
        /// Replaces the shared layout lists for every instance. The lists are cleared before
        /// parsing, so malformed XML, or a document that does not deserialize as
        /// ProcessorSourceLayoutList[], leaves them empty.
        /// </summary>
        public static void PopulateLayoutListsFromStream(Stream stream)
        {
            // A null stream is rejected before the old lists are cleared, so they survive that
            // call.
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            ProcessorViewModel.StaticVideoLayoutLists.Clear();
            try
            {
                using (XmlReader rdr = XmlReader.Create(stream))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(ProcessorSourceLayoutList[]));
                    ProcessorSourceLayoutList[] layoutLists = xmlSerializer.Deserialize(rdr) as ProcessorSourceLayoutList[];
                    ProcessorViewModel.StaticVideoLayoutLists.AddRange(layoutLists);
                }
            }
            catch (XmlException) { }
            catch(InvalidOperationException) { }
        }

        /// <summary>
        /// Removes the four handlers added in the constructor before base disposal.
        /// </summary>
        public override void Dispose()
        {
            pipelineService.PortInfoChanged -= AudioEnable_PropertyChanged;
            pipelineService.TalkbackChanged -= TalkbackChanged;
            pipelineService.LogoInformationChanged -= LogoChanged;
            pipelineService.AudioCapturePCMChanged -= AudioStateChanged;
            base.Dispose();
        }

        /// <summary>
        /// Adds one VideoProcessorSource fed by the VideoCapture whose PortIndex matches. If no
        /// such capture exists, nothing changes.
        /// </summary>
        public void AddVideoSource(int capturePortIndex)
        {
            var videoCapture = this.pipelineService.GetModules(typeof(VideoCapture))
                .FirstOrDefault(m => ((VideoCapture)m).PortIndex == capturePortIndex) as VideoCapture;
            if (videoCapture != null)
            {
                VideoProcessorSource videoSource = new();
                // By default, only IP settings might be changed
                videoSource.Settings.SynchronizationGroupID = capturePortIndex;
                // The module is added before it is connected. Connections run from capture to
                // source, then from source to processor.
                this.pipelineService.AddModule(videoSource);
                this.pipelineService.ConnectModules(videoCapture, videoSource);
                this.pipelineService.ConnectModules(videoSource, this.processorModule);
            }
        }

        /// <summary>
        /// Rebuilds the warning flags from None each time, so a cleared condition also clears its
        /// flag.
        /// </summary>
        public void RefreshHasWarningProperties()
        {
            WarningPropertyForProcessor newWarningProperties = WarningPropertyForProcessor.None;
            if (IsPixelFormatSubOptimal())
                newWarningProperties |= WarningPropertyForProcessor.PixelFormat_SubOptimal;

            WarningProperties = newWarningProperties;
        }

        #region Private methods
        /// <summary>
        /// Runs when the working copy is replaced. The processor with the same ModuleID is fetched
        /// from the pipeline service and pushed through ProcessorModule, which reloads state only
        /// if the Ins or Outs lists differ. Whenever that processor is found, the audio selection
        /// is resolved again.
        /// </summary>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            AVProcessor? processor = this.pipelineService.GetModules(typeof(AVProcessor))
                .Where(m => m.ModuleID == processorModule.ModuleID)
                .FirstOrDefault() as AVProcessor;
            if (processor != null)
            {
                this.ProcessorModule = processor;

                // Video Settings
                IIOPortInfo audioSelectionInfo = GetAudioSelectionFromProcessorSources((AVProcessor)processorModule);
                InitializeCurrentAudioSource(audioSelectionInfo);
            }
            base.WorkingCopySettingsChanged(settings);
        }

        /// <summary>
        /// Builds a fresh flag set and passes whether any flag is set to the base overload.
        /// </summary>
        protected void UpdateHasInvalidSettings()
        {
            InvalidPropertyForProcessor newInvalidProperties = InvalidPropertyForProcessor.None;
            // Check to see if the frame width, height and frame rate have valid settings
            //   if the settings have invalid values, we need to update the HasInvalidSettings,
            //   SubmitCommand in Shared code of DeviceInformationViewModel will uses this flag value
            if (areVideoSettingsAdjustable)
            {
                var settings = processorModule!.Settings;
                // Frame rate and size are checked only when the processor uses its own settings.
                // Width 1000 fails because 1000 % 16 is 8, and height 1081 fails because it is
                // odd; 1920x1080 passes.
                if (settings.FrameRate.Denominator <= 0 || settings.FrameRate.Numerator <= 0)
                    newInvalidProperties |= InvalidPropertyForProcessor.FrameRate;

                if (settings.FrameSize.Width < MinFrameSize || settings.FrameSize.Width > MaxFrameSize ||
                    settings.FrameSize.Width % FrameWidthIncrement != 0)
                    newInvalidProperties |= InvalidPropertyForProcessor.FrameWidth;

                if (settings.FrameSize.Height < MinFrameSize || settings.FrameSize.Height > MaxFrameSize ||
                    settings.FrameSize.Height % FrameHeightIncrement != 0)
                    newInvalidProperties |= InvalidPropertyForProcessor.FrameHeight;
            }

            // Check to see if Logo location is valid
            if (EnableLogo && LogoPosition != null && LogoSize != null)
            {
                // A missing logo name is flagged, and the bounds tests below still run.
                if (SelectedLogo == null || SelectedLogo.Equals(string.Empty))
                    newInvalidProperties |= InvalidPropertyForProcessor.LogoFile_Empty;
                // Logo bounds use the processing size from the pipeline service rather than
                // Settings.FrameSize. For a 1920-wide result, X 1800 with width 200 reaches 2000
                // and sets LogoPositionX.
                Size frameSize = this.pipelineService.GetProcessingSize(processorModule);
                if (LogoPosition.X + LogoSize.Width > frameSize.Width)
                    newInvalidProperties |= InvalidPropertyForProcessor.LogoPositionX;
                if (LogoPosition.Y + LogoSize.Height > frameSize.Height)
                    newInvalidProperties |= InvalidPropertyForProcessor.LogoPositionY;
            }

            InvalidProperties = newInvalidProperties;
            UpdateHasInvalidSettings((uint)InvalidProperties != 0);
        }

        /// <summary>
        /// Applies the same frame size rules as UpdateHasInvalidSettings to a given size; null
        /// counts as invalid.
        /// </summary>
        private bool IsFrameSizeValid(Size frameSize)
        {
            if (frameSize == null) return false;

            // Determine whether each settings fall into the valid boundaries
            if (frameSize.Width < MinFrameSize || frameSize.Width > MaxFrameSize ||
                frameSize.Width % FrameWidthIncrement != 0)
                return false;
            if (frameSize.Height < MinFrameSize || frameSize.Height > MaxFrameSize ||
                frameSize.Height % FrameHeightIncrement != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Reads LayoutList.xml under wwwroot/edge, a path relative to the current working
        /// directory. A missing file or any read error leaves the lists unloaded, and then no
        /// layout list matches.
        /// </summary>
        private static void LoadLayoutLists()
        {
            string? wwwRootPath = "wwwroot";
            string? configPath = "edge";
            string? filePath = System.IO.Path.Combine(wwwRootPath, configPath, "LayoutList.xml");

            if (System.IO.File.Exists(filePath))
            {
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        ProcessorViewModel.PopulateLayoutListsFromStream(fs);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Using the AudioProcessorSource module look for the 
        /// </summary>
        /// <param name="processorModule"></param>
        /// <returns></returns>
        private IIOPortInfo? GetAudioSelectionFromProcessorSources(AVProcessor processorModule)
        {
            var audioSource = processorModule.Ins
                                .FirstOrDefault(m => m is AudioProcessorSource) as AudioProcessorSource;

            // With no AudioProcessorSource, or one with no upstream input, the first non-null
            // entry is returned. After AddEnabledAudioSource has run, that entry is the no-audio
            // sentinel.
            if (audioSource?.In == null)
            {
                return AudioSources.FirstOrDefault(m => m != null);
            }

            // Port info entries are numbered one higher than the capture port index, so capture
            // port 0 matches the entry with PortIndex 1.
            int portIndex = Pipeline.GetCapturePortIndex(audioSource.In);
            var selection = AudioSources.Where(m => m.PortIndex - 1 == portIndex).FirstOrDefault();

            // An upstream port not offered in AudioSources, such as a disabled input, falls back
            // to the no-audio sentinel.
            return selection ?? noAudioInputSelection;
        }

        /// <summary>
        /// Sets the selection fields directly rather than through AudioSource, so the pipeline is
        /// not rewired during initialization. If an AudioProcessorSource exists but portInfo has no
        /// module, nothing is set and isAudioSourceInitialized keeps its value.
        /// </summary>
        private void InitializeCurrentAudioSource(IIOPortInfo? portInfo)
        {
            // Find the audioProcessorSource, basically the AudioProcessorSource is the
            // module that has been created for validating the pipeline, if it is there, it means
            // the Enabled Audio Input selection is made before
            var audioSourceModule = processorModule.Ins
                                    .FirstOrDefault(m => m is AudioProcessorSource) as AudioProcessorSource;

            // There is no audioProcessorSource created, using current AVProcessor Module do not have
            // this module,
            if (audioSourceModule?.In == null)
            {
                // Marks initialization done even though no audio is connected, so later port
                // changes go through the AudioSource setter.
                this.audioSource = noAudioInputSelection;
                isAudioSourceInitialized = true;
                return;
            }

            // Initialize Current Audio Source based on Found AudioProcessorSource information
            // This case is a little bit hard to reach, reach here means the old pipe line existed
            // but now user has deleted the other input canvas
            if (portInfo?.Module != null)
            {
                // The displayed choice is portInfo exactly as the caller resolved it; it is not
                // recomputed here.
                this.audioSource = portInfo;

                // This is the module that contain the Mute all feature
                // Will be used when on/off audio mute button
                this.audioCaptureModule = audioSourceModule.In as AudioCapture;
                isAudioSourceInitialized = true;
                // Raises change notification under this method's name rather than a property name.
                OnPropertyChanged("InitializeCurrentAudioSource");
            }
        }

        /// <summary>
        /// Talkback decides which analog captures AddEnabledAudioSource lists, so it triggers the
        /// same refresh as a port change.
        /// </summary>
        private void TalkbackChanged()
        {
            AudioEnable_PropertyChanged(noAudioInputSelection);
        }

        /// <summary>
        /// Rebuilds the audio choices and resolves the selection from the pipeline. Before
        /// initialization it only initializes. Afterwards it assigns through AudioSource, which
        /// rewires the pipeline only when the resolved selection differs.
        /// </summary>
        private void AudioEnable_PropertyChanged(IIOPortInfo? info)
        {
            this.AddEnabledAudioSource();
            var audioSelection = GetAudioSelectionFromProcessorSources((AVProcessor)processorModule);

            if (!isAudioSourceInitialized)
            {
                InitializeCurrentAudioSource(audioSelection);
                return;
            }

            // Update the RadioButton in UI
            AudioSource = audioSelection;
            OnPropertyChanged("AudioEnable_PropertyChanged");
        }

        /// <summary>
        /// Replaces the processor's AudioProcessorSource with one fed by the selected capture. The
        /// old source is disconnected and removed, and the previous embedded capture's fail-safe
        /// audio is switched off. A new source is created only for video, analog or microphone
        /// selections, so the no-audio choice leaves the processor with no audio input.
        /// </summary>
        private void SetAudioProcessorSourceFromAudioSelection(IIOPortInfo selection)
        {
            IModule? currentAudioProcessorSource = this.processorModule.Ins.
                FirstOrDefault(m => m is AudioProcessorSource);

            // Current selection is now the same as the current audio processor source,
            // this is euqal to the isCanvasSelected = false
            if (currentAudioProcessorSource?.ModuleID == selection.Module?.ModuleID)
            {
                // This early return also happens when there is no current AudioProcessorSource and
                // the selection has no module, because both IDs are then null.
                return;
            }

            // Audio source has been changed
            if (currentAudioProcessorSource != null)
            {
                // The new selection is different from the old selection
                pipelineService.DisconnectModules(currentAudioProcessorSource, processorModule);
                pipelineService.RemoveModule(currentAudioProcessorSource);
            }

            int portIndex = 0;
            IModule? newAudioSource = null;
            bool shouldCreateAudioProcessorSource = false;

            if (this.audioCaptureModule != null)
            {
                this.audioCaptureModule.Settings.FailSafeAudioEnabled = false;
                audioCaptureModule = null;
            }

            if (selection.Module is VideoCapture)
            {
                portIndex = (selection.Module as VideoCapture)!.PortIndex;
                // The embedded audio for a video input is the AudioCapture with the same
                // PortIndex.
                newAudioSource = this.pipelineService.Pipeline.Modules
                    .First(m => m is AudioCapture && ((AudioCapture)m).PortIndex == portIndex);
                shouldCreateAudioProcessorSource = true;
                // Only this branch keeps the capture in audioCaptureModule, so its fail-safe audio
                // follows the current ContinueStreamingOnSignalLost value.
                this.audioCaptureModule = newAudioSource as AudioCapture;
                audioCaptureModule.Settings.FailSafeAudioEnabled = continueStreamingOnSignalLost;
                audioCaptureModule.Settings.ExpectedAudioSamplingFormat = AudioSamplingFormat.Aux;
            }
            else if (selection.Module is AnalogAudioCapture)
            {
                portIndex = (selection.Module as AnalogAudioCapture)!.PortIndex;
                newAudioSource = this.pipelineService.Pipeline.Modules
                        .First(m => m is AnalogAudioCapture && ((AnalogAudioCapture)m).PortIndex == portIndex);
                shouldCreateAudioProcessorSource = true;
            }
            else if (selection.Module is MicrophoneCapture)
            {
                portIndex = (selection.Module as MicrophoneCapture)!.PortIndex;
                newAudioSource = this.pipelineService.Pipeline.Modules
                        .First(m => m is MicrophoneCapture && ((MicrophoneCapture)m).PortIndex == portIndex);
                shouldCreateAudioProcessorSource = true;
            }

            // If the new audio source is one of audio capture, analog audio capture or microphone capture,
            //  create an AudioProcessorSource, connect it into the pipeline and notify the pipeline service
            //  about the PCM state
            if (shouldCreateAudioProcessorSource)
            {
                AudioProcessorSource? audioSource = new();
                this.pipelineService.AddModule(audioSource);
                this.pipelineService.ConnectModules(newAudioSource, audioSource);
                this.pipelineService.ConnectModules(audioSource, processorModule);

                // The pipeline is told the PCM state. An embedded capture reports its own
                // EnablePCMMode, analog reports false, and a microphone sends no notification.
                if (newAudioSource is AudioCapture)
                {
                    pipelineService.NotifyModulePCMState(processorModule.ModuleID,
                                                         (newAudioSource as AudioCapture)!.Settings.EnablePCMMode);
                }
                else if (newAudioSource is AnalogAudioCapture)
                {
                    pipelineService.NotifyModulePCMState(processorModule.ModuleID,
                                                         false);
                }
            }
        }

        /// <summary>
        /// Rebuilds AudioSources in a fixed order. First comes the no-audio sentinel, then every
        /// enabled video capture, then enabled analog captures while talkback is off, then the
        /// first microphone capture if it is enabled.
        /// </summary>
        private void AddEnabledAudioSource()
        {
            audioSources.Clear();
            audioSources.Add(noAudioInputSelection);

            foreach (var video in this.pipelineService.VideoCaptures.Where(m => m.IsEnabled))
            {
                audioSources.Add(video);
            }
            foreach (var analog in this.pipelineService.AnalogAudioCaptures.Where(m => m.IsEnabled))
            {
                if (!this.pipelineService.IsTalkbackEnabled)
                {
                    audioSources.Add(analog);
                }
            }

            if (this.pipelineService.MicrophoneAudioCapture.Count > 0 &&
                this.pipelineService.MicrophoneAudioCapture!.FirstOrDefault()!.IsEnabled)
            {
                audioSources.Add(this.pipelineService.MicrophoneAudioCapture.FirstOrDefault()!);
            }
        }

        /// <summary>
        /// Rebuilds LogoSources with "None" first, followed by the logos not marked for deletion.
        /// </summary>
        private void AddLogoSource()
        {
            logoSources.Clear();
            logoSources.Add("None");
            
            foreach (var logoFile in this.pipelineService.LogoFiles.Where(l => !l.WillBeDeleted))
            {
                logoSources.Add(logoFile.LogoName);
            }
        }

        /// <summary>
        /// Chooses the layout list for the current aspect ratio, rebuilds Layouts when the list
        /// changes, and reselects a layout. The previous layout ID is kept when the new list has
        /// that ID. Otherwise a layout matching the existing sources is sought, and failing that
        /// the first offered layout is used.
        /// </summary>
        private void UpdateLayoutListAndSelection()
        {
            // Find layout list by current frame size
            ProcessorSourceLayout? currentProcessorSourceLayout = null;
            ProcessorSourceLayoutList? newLayoutList = FindBestMatchLayoutList(processorModule!);
            if (newLayoutList == null)
            {
                // With no matching list both selections are cleared. The SelectedLayout setter
                // then marks the processor as not single source and leaves the video sources
                // untouched.
                selectedLayoutList = null;
                SelectedLayout = null;
                return;
            }

            // Read before the list is rebuilt, so the same layout ID can be looked up in the new
            // list.
            string? selectedLayoutID = SelectedLayout?.LayoutID;
            // Check if the list has changed, if so, update the Layouts list
            if (this.selectedLayoutList != newLayoutList)
            {
                this.selectedLayoutList = newLayoutList;
                if (selectedLayoutList.Description.Contains("4:3"))
                {
                    isLayoutList4x3 = true;
                }
                else
                {
                    isLayoutList4x3 = false;
                }
                Layouts.Clear();

                // Check if layout list that is supportable by resolution
                List<IModule> inputList = new List<IModule>(this.pipelineService.GetModules(typeof(VideoCapture)));
                foreach (ProcessorSourceLayout layout in selectedLayoutList.Layouts)
                {
                    // Layouts needing more items than there are VideoCapture modules are not
                    // offered; with two captures, a four-item layout is hidden.
                    if (layout.Items.Count <= inputList.Count)
                    {
                        Layouts.Add(layout);
                    }
                    if (layout.LayoutID == selectedLayoutID)
                    {
                        currentProcessorSourceLayout = layout;
                    }
                }
            }
            else
            {
                // Same list as before, so the previous layout is looked up by ID among the offered
                // layouts.
                currentProcessorSourceLayout = Layouts.FirstOrDefault(vm => vm.LayoutID == selectedLayoutID);
            }

            // Check if the layout configuration and current pipeline match,
            // if not, try to find a matching layout configuration and check if both pipeline and layout configuration match,
            // if they match, then we need to update the selected layout.
            // This most scenario is for upgrade from old released product. Release 1.9.1 product already has pipeline,
            // but it doesn't explicitly indicate which layout configuration it is
            if (currentProcessorSourceLayout == null)
            {
                currentProcessorSourceLayout = FindMatchingLayout();
            }

            // If current layout id cannot be determined from the new layout list OR
            // the current configuration and the current pipeline do not match, then we just use the first layout from the list
            SelectedLayout = currentProcessorSourceLayout ?? Layouts.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first offered layout whose item count equals the number of
        /// VideoProcessorSource inputs and whose scaled item rectangles each match some source's
        /// DestinationRegion. A one-item layout matches on count alone.
        /// </summary>
        private ProcessorSourceLayout? FindMatchingLayout()
        {
            List<IModule> videoSources = processorModule!.Ins.FindAll(m => m is VideoProcessorSource);
            foreach (ProcessorSourceLayout layout in Layouts)
            {
                if (layout.Items.Count != videoSources.Count)
                {
                    continue;
                }

                if (layout.Items.Count == 1)
                {
                    return layout;
                }

                // Counts distinct sources matched by destination region; a source matching several
                // items is counted once.
                HashSet<Guid> connectedVideoSourcesGuid = new();
                foreach (ProcessorSourceLayoutItem item in layout.Items)
                {
                    Rectangle itemRect = ScaleLayoutRectangleToFrameSize(item.Bounds, layout.WorkSurfaceSize);
                    foreach (IModule module in videoSources)
                    {
                        VideoProcessorSource? source = module as VideoProcessorSource;
                        if (itemRect == source!.Settings.DestinationRegion)
                        {
                            // The source is already connected to the item based on destination region
                            if (!connectedVideoSourcesGuid.Contains(source.ModuleID))
                                connectedVideoSourcesGuid.Add(source.ModuleID);
                        }
                    }
                }

                // If connectedVideoSources.Count is less than layout.Items.Count, it means for one or more
                // layout items is not connected to a video source, in this case, this current pipeline and
                // layout configuration is not matching.
                if (connectedVideoSourcesGuid.Count == layout.Items.Count)
                {
                    return layout;
                }
            }

            return null;
        }

        /// <summary>
        /// Picks the layout list for the frame aspect ratio. A list whose range contains the ratio
        /// wins, and a later containing list replaces an earlier one. Otherwise the list with the
        /// closest bound wins, and ties keep the earlier list. With ratio 1.333 and ranges 1.5–1.6
        /// and 1.7–1.8, the gaps are 0.167 and 0.367, so 1.5–1.6 is chosen.
        /// </summary>
        private ProcessorSourceLayoutList? FindBestMatchLayoutList(AVProcessor processorModule)
        {
            if (processorModule == null)
                return null;

            ProcessorSourceLayoutList? mathcings = null;
            double difference = Double.MaxValue;

            // Width over height of the module's frame size; 1920x1080 gives about 1.778.
            double frameAspectRatio = (double)processorModule.Settings.FrameSize.Width / (double)processorModule.Settings.FrameSize.Height;
            foreach (ProcessorSourceLayoutList layoutList in ProcessorViewModel.StaticVideoLayoutLists)
            {
                // If frame aspect ratio is within the limit of minmax aspect ratio, we have the most optimal layout list
                if (frameAspectRatio >= layoutList.MinimumAspectRatio &&
                    frameAspectRatio <= layoutList.MaximumAspectRatio)
                {
                    // Update matchings
                    difference = 0.0;
                    mathcings = layoutList;
                }
                else
                {
                    if (frameAspectRatio < layoutList.MinimumAspectRatio)
                    {
                        double temp = layoutList.MinimumAspectRatio - frameAspectRatio;
                        if (difference > temp)
                        {
                            difference = temp;
                            mathcings = layoutList;
                        }
                    }
                    else
                    {
                        double temp = frameAspectRatio - layoutList.MaximumAspectRatio;
                        if (difference > temp)
                        {
                            difference = temp;
                            mathcings = layoutList;
                        }
                    }

                }
            }

            return mathcings;
        }

        /// <summary>
        /// Makes the processor's VideoProcessorSource count equal the selected layout's item count,
        /// then positions every source.
        /// </summary>
        private void UpdateVideoProcessorSourcesToSelectedLayout()
        {
            if (selectedLayout == null)
                return;

            List<IModule> videoSources = processorModule!.Ins.FindAll(m => m is VideoProcessorSource);
            ProcessorSourceLayout? layout;

            layout = selectedLayout;

            // Extra sources are removed from the end of the list, so the earlier sources keep
            // their inputs.
            if (layout.Items.Count < videoSources.Count)
            {
                for (int i = videoSources.Count - 1; i >= layout.Items.Count; --i)
                    pipelineService.RemoveModule(videoSources[i]);
            }
            else
            {
                // The list is a snapshot taken before adding. Every new source therefore starts
                // its search from the port of the last source that existed beforehand, or port 0
                // when there was none.
                for (int i = videoSources.Count; i < layout.Items.Count; ++i)
                {
                    int portIndex = 0;
                    if (videoSources.Count > 0)
                    {
                        VideoProcessorSource source = (VideoProcessorSource)videoSources[videoSources.Count - 1];
                        VideoCapture capture = (VideoCapture)source.In!;
                        portIndex = capture.PortIndex;
                    }
                    // Inorder to select the valid input in the situation when
                    // the input which users choose is not invalid
                    // This is a round robin method, eg: input information has 2 inputs, use 1 source
                    //
                    if (informationObserver.InputInformation != null)
                    {
                        // Searches round the inputs from that port for one with a video signal.
                        // With 4 inputs and a start at port 1, ports 1, 2, 3 and 0 are tried in
                        // turn. If none has a signal, portIndex keeps its starting value, not that
                        // value modulo the count.
                        int maxCount = informationObserver.InputCount;
                        int portIndex2 = portIndex % maxCount;
                        int index = portIndex2;
                        do
                        {
                            if (informationObserver.InputInformation?[index].IsVideoSignalPresent ?? false)
                            {
                                portIndex = index;
                                break;
                            }
                            index = (index + 1) % maxCount;
                        }
                        while (index != portIndex2);
                    }
                    AddVideoSource(portIndex);
                }
            }

            UpdateProcessorSourcePositions();
        }

        /// <summary>
        /// Sets each source's destination region, clipping region and Z order from the layout item
        /// with the same index, scaled to the frame size.
        /// </summary>
        private void UpdateProcessorSourcePositions()
        {
            List<IModule> videoSources = processorModule!.Ins.FindAll(m => m is VideoProcessorSource);
            // IsSingleSource comes from the actual source count here, which can differ from the
            // layout-ID test in SelectedLayout.
            IsSingleSource = videoSources.Count == 1;

            ProcessorSourceLayout? layout;

            layout = selectedLayout;

            if (layout != null)
            {
                for (int i = 0; i < videoSources.Count; ++i)
                {
                    VideoProcessorSource? source = videoSources[i] as VideoProcessorSource;
                    Rectangle boundRect = ScaleLayoutRectangleToFrameSize(layout.Items[i].Bounds, layout.WorkSurfaceSize);
                    Size itemSize = boundRect.GetSize();

                    // This one layout switches its sources to pillarbox scaling; other layouts
                    // keep each source's current scaling type.
                    if (layout.LayoutID.Equals("2:HorizontalPortraitSources"))
                    {
                        source!.Settings.ScalingType = ScalingType.Pillarbox;
                    }

                    // Always update the destination region
                    if (source!.Settings.DestinationRegion == null)
                        source.Settings.DestinationRegion = new Rectangle();

                    // With one source both regions are set to null, replacing the rectangle just
                    // created.
                    if (IsSingleSource)
                    {
                        source.Settings.DestinationRegion = null;
                        source.Settings.DestinationClippingRegion = null;
                    }
                    else
                    {
                        // Right and bottom are derived from the scaled left and top plus the item
                        // size.
                        source.Settings.DestinationRegion.Left = boundRect.Left;
                        source.Settings.DestinationRegion.Top = boundRect.Top;
                        source.Settings.DestinationRegion.Right = boundRect.Left + itemSize.Width;
                        source.Settings.DestinationRegion.Bottom = boundRect.Top + itemSize.Height;
                        // The clipping region is set from DeepClone of the destination region
                        // rather than to the same Rectangle object.
                        source.Settings.DestinationClippingRegion = source.Settings.DestinationRegion.DeepClone() as Rectangle;
                    }
                    // Z order comes straight from the layout item and is not scaled.
                    source.Settings.ZOrder = layout.Items[i].ZOrder;
                }
            }
        }

        /// <summary>
        /// Maps a rectangle from the layout's work surface onto the processor frame, using separate
        /// horizontal and vertical factors and truncating each coordinate toward zero. A 1000x1000
        /// surface and a 2000x1000 frame give factors 2 and 1, so Left 250 and Top 100 become 500
        /// and 100.
        /// </summary>
        private Rectangle ScaleLayoutRectangleToFrameSize(Rectangle layoutRectangle, Size layoutSurfaceSize)
        {
            double horizontalScale = (double)processorModule!.Settings.FrameSize.Width / (double)layoutSurfaceSize.Width;
            double verticalScale = (double)processorModule!.Settings.FrameSize.Height / (double)layoutSurfaceSize.Height;

            return new Rectangle()
            {
                Left = (int)(layoutRectangle.Left * horizontalScale),
                Top = (int)(layoutRectangle.Top * verticalScale),
                Right = (int)(layoutRectangle.Right * horizontalScale),
                Bottom = (int)(layoutRectangle.Bottom * verticalScale)
            };
        }

        // Is connected signals a superset of the canvas pixel formats?
        private Boolean IsPixelFormatSubOptimal()
        {
            List<IModule> inputList = processorModule!.Ins.FindAll(m => m is VideoProcessorSource);

            // Zero or one source never triggers the warning.
            if (inputList.Count <= 1)
            {
                return false;
            }

            // The warning holds only if every source's capture format is suboptimal for the
            // processor format. One acceptable source clears it.
            Boolean isSuboptimal = true;

            foreach (VideoProcessorSource input in inputList)
            {
                if (!PixelFormatExtensions.IsPixelFormatSubOptimal(PixelFormat, (input.In! as VideoCapture)!.Settings.PixelFormat))
                {
                    isSuboptimal = false;
                }
            }

            return isSuboptimal;
        }

        /// <summary>
        /// True when a logo file with exactly the selected name is known to the pipeline service.
        /// False when there is no processor or no selection.
        /// </summary>
        private bool IsSelectedLogoPresent()
        {
            bool isSelectedPresent = false;

            if (this.processorModule != null && this.SelectedLogo != null)
            {
                LogoFile logoFile = this.pipelineService.LogoFiles.FirstOrDefault(l => l.LogoName.Equals(this.SelectedLogo))!;
                if (logoFile != null)
                {
                    isSelectedPresent = true;
                }
            }

            return isSelectedPresent;
        }

        /// <summary>
        /// Runs when the logo files change. The choices are rebuilt, and a selection whose file is
        /// gone is cleared in the field and in the module settings directly, bypassing the
        /// SelectedLogo setter.
        /// </summary>
        private void LogoChanged()
        {
            AddLogoSource();

            // If selected logo is removed from the system by other client, then reset the CC selection as well
            if (!IsSelectedLogoPresent())
            {
                this.processorModule!.Settings.SelectedLogo = null!;
                selectedLogo = null!;
            }

            this.OnPropertyChanged("LogoChanged");
        }

        /// <summary>
        /// Forwards a PCM change only when the changed module is the AudioCapture upstream of this
        /// processor, so events from other captures are ignored.
        /// </summary>
        private void AudioStateChanged(Guid guid, Boolean isAudioPCM)
        {
            Guid upstreamModuleGuid = pipelineService.GetUpstreamModuleOfType<AudioCapture>(processorModule.ModuleID);
            if (upstreamModuleGuid == guid)
            {
                pipelineService.NotifyModulePCMState(processorModule.ModuleID, isAudioPCM);
            }
        }

        #endregion
    }
}
