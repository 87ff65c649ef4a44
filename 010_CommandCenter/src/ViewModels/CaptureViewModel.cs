/*
 * Presents one video capture module of the pipeline to the UI, together with the live signal state
 * of its input port. Assigning Module is the entry point. It binds the module, takes the connector
 * identifiers from settings and derives the 1-based PortIndex. It then pulls the current input
 * information and points the audio capture view model at the audio module on the same port. After
 * that, the information observer's InputInformationChanged event drives UpdateInformation, which
 * refreshes the video and audio fields. Changes to signal presence, port name or user action are
 * reported through pipelineService.PortInformationChanged, and Dispose detaches the event handler.
 */
using CommandCenter.Services;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.ViewModels
{
    public class CaptureViewModel : BaseViewModel, IDisposable, ICaptureViewModel, IIOPortInfo
    {
        /// <summary>
        /// Built once by the static constructor and shared by every instance, so all views offer
        /// the same selectable formats.
        /// </summary>
        private static readonly List<PixelFormat> StaticAvailablePixelFormats;
        static CaptureViewModel()
        {
            StaticAvailablePixelFormats = new List<PixelFormat>();

            foreach (var e in Enum.GetValues(typeof(PixelFormat)))
            {
                var pixelFormat = (PixelFormat)e;

                // Unknown and Agnostic are not offered for selection.
                if (pixelFormat == PixelFormat.Unknown || pixelFormat == PixelFormat.Agnostic || pixelFormat == PixelFormat.Unknown)
                {
                    continue;
                }

                StaticAvailablePixelFormats.Add(pixelFormat);
            }
        }

        #region Parameters

        private readonly IInformationObserver informationObserver;
        private readonly IPipelineService pipelineService;
        private IAudioCaptureViewModel audioCaptureViewModel;
        private VideoCapture videoCaptureModule;
        private VideoMode videoMode;
        private ConnectorIdentifiers connectorIdentifiers;
        private ConnectorIdentifiers referenceConnectorIdentifiers;
        private string scanTypeLetter = "p";
        private double frameRateNumber;
        private bool isAudioPresent;
        private bool isAudioCompatible;
        private double audioSamplingRate;
        private int audioSampleSize;
        private bool audioIsPCM;
        private int audioChannelCount;
        private string fixedName;
        private bool isSignalPresent;
        private bool isAudioFrequencyFullyCompatible;
        private bool isEnabled;
        private string proxySubPath = string.Empty;
        #endregion


        #region Constructor

        /// <summary>
        /// pipelineService and audioCaptureViewModel must be assigned before Module, because the
        /// Module setter calls both of them.
        /// </summary>
        public CaptureViewModel(IInformationObserver informationObserver, ISettingsObserver settingsObserver , IPipelineService pipelineService , IAudioCaptureViewModel audioCaptureViewModel , IModule module)
                : base(settingsObserver)
        {
            this.informationObserver = informationObserver;
            Settings = settingsObserver.Settings;
            this.informationObserver.InputInformationChanged += UpdateInformation;
            this.pipelineService = pipelineService;
            this.audioCaptureViewModel = audioCaptureViewModel;
            Module = module;

        }
        #endregion

        #region Properties


        public List<PixelFormat> AvailablePixelFormats => StaticAvailablePixelFormats;

        /// <summary>
        /// One-based, set by the Module setter as the module's 0-based port plus one, so module
        /// port 0 gives PortIndex 1.
        /// </summary>
        public int PortIndex { get; private set; }

        public bool IsSignalPresent
        {
            get => isSignalPresent;
            set
            {
                if (SetValue(ref isSignalPresent, value))
                {
                    pipelineService.PortInformationChanged(this);
                }
            }
        }

        /// <summary>
        /// Maps the module's 0-based port to the matching connector slot, and any index of 3 or
        /// above uses VideoInput4. The setter only raises PortName and notifies the pipeline when
        /// the stored value actually changes.
        /// </summary>
        public string PortName
        {
            set
            {
                var isModified = false;

                switch (videoCaptureModule.PortIndex)
                {
                    case 0:
                        if (connectorIdentifiers.VideoInput1 != value)
                        {
                            connectorIdentifiers.VideoInput1 = value;
                            isModified = true;
                        }
                        break;
                    case 1:
                        if (connectorIdentifiers.VideoInput2 != value)
                        {
                            connectorIdentifiers.VideoInput2 = value;
                            isModified = true;
                        }
                        break;
                    case 2:
                        if (connectorIdentifiers.VideoInput3 != value)
                        {
                            connectorIdentifiers.VideoInput3 = value;
                            isModified = true;
                        }
                        break;
                    case 3:
                    default:
                        if (connectorIdentifiers.VideoInput4 != value)
                        {
                            connectorIdentifiers.VideoInput4 = value;
                            isModified = true;
                        }
                        break;
                }

                if (isModified)
                {
                    OnPropertyChanged("PortName");
                    pipelineService.PortInformationChanged(this);
                }
            }
            get
            {
                switch (videoCaptureModule.PortIndex)
                {
                    case 0: return connectorIdentifiers.VideoInput1;
                    case 1: return connectorIdentifiers.VideoInput2;
                    case 2: return connectorIdentifiers.VideoInput3;
                    case 3:
                    default: return connectorIdentifiers.VideoInput4;
                }
            }
        }

        public string FixedName
        {
            set => SetValue(ref fixedName, value);
            get => fixedName;
        }

        /// <summary>
        /// PortIndex - 1 turns it back into the 0-based module port, so PortIndex 2 gives
        /// FullSizeSnapshot1.png. A non-empty proxy path is joined without a separator, so it must
        /// supply its own trailing slash.
        /// </summary>
        public string PreviewURL =>
            proxySubPath == string.Empty ? $"/files/previews/FullSizeSnapshot{PortIndex - 1}.png"
                                         : $"{proxySubPath}files/previews/FullSizeSnapshot{PortIndex - 1}.png";

        public bool IsPreviewModeEnabled => SettingsObserver.EnablePreviewMode;

        public uint SnapshotWidth => videoCaptureModule.Settings.SnapshotWidth;

        /// <summary>
        /// The height is derived as 16:9 from the width using integer division: width 1920 gives
        /// 120 * 9 = 1080, while width 1000 gives 62 * 9 = 558.
        /// </summary>
        public uint SnapshotHeight => (videoCaptureModule.Settings.SnapshotWidth / 16) * 9;


        /// <summary>
        /// Applies the same action to the audio capture module held by the audio view model and to
        /// any ancillary capture on the same port. It then notifies the pipeline and refreshes
        /// IsEnabled, which becomes true only for Start.
        /// </summary>
        public UserAction UserAction
        {
            get => videoCaptureModule.Settings.UserAction;
            set
            {
                if (videoCaptureModule.Settings.UserAction != value)
                {
                    videoCaptureModule.Settings.UserAction = value;

                    var audioCapture = audioCaptureViewModel.Module as AudioCapture;
                    var ancillaryCapture = pipelineService.Pipeline.Modules.FirstOrDefault(m => (m as AncillaryCapture)?.PortIndex == videoCaptureModule?.PortIndex) as AncillaryCapture;

                    if (audioCapture != null)
                    {
                        audioCapture.Settings.UserAction = value;
                    }

                    if (ancillaryCapture != null)
                    {
                        ancillaryCapture.Settings.UserAction = value;
                    }

                    pipelineService.PortInformationChanged(this);
                    OnPropertyChanged();
                    IsEnabled = value == UserAction.Start;
                }
            }
        }

        /// <summary>
        /// The getter always derives its value from UserAction. The backing field exists only so
        /// SetValue can raise a change notification when the action changes.
        /// </summary>
        public bool IsEnabled
        {
            private set => SetValue(ref isEnabled, value);
            get => UserAction == UserAction.Start;
        }

        public bool EnablePreview
        {
            get => videoCaptureModule.Settings.EnablePeriodicSnapshot;
            set
            {
                if (videoCaptureModule.Settings.EnablePeriodicSnapshot != value)
                {
                    videoCaptureModule.Settings.EnablePeriodicSnapshot = value;
                    OnPropertyChanged();
                }
            }
        }


        public PixelFormat PixelFormat
        {
            get => videoCaptureModule.Settings.PixelFormat;
            set
            {
                if (videoCaptureModule.Settings.PixelFormat != value)
                {
                    videoCaptureModule.Settings.PixelFormat = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// When the new mode is non-null, the frame rate and scan letter are derived from it. For
        /// example, 30000/1001 gives about 29.97, and an interlaced mode gives "i". Setting null
        /// leaves both of them at their previous values.
        /// </summary>
        public VideoMode VideoMode
        {
            set
            {
                if (SetValue(ref videoMode , value))
                {
                    if (videoMode != null)
                    {
                        // The cast to double comes before the division, so 30000/1001 yields a
                        // fractional rate rather than a truncated one.
                        FrameRateNumber = (double)videoMode.FrameRate.Numerator / videoMode.FrameRate.Denominator;
                        ScanTypeLetter = videoMode.IsInterlaced ? "i" : "p";
                    }
                }
            }
            get => videoMode;
        }
        public double FrameRateNumber
        {
            set => SetValue(ref frameRateNumber, value);
            get => frameRateNumber;
        }

        public string ScanTypeLetter
        {
            set => SetValue(ref scanTypeLetter, value);
            get => scanTypeLetter;
        }

        public bool IsAudioPresent
        {
            set => SetValue(ref isAudioPresent, value);
            get => isAudioPresent;
        }

        public bool IsAudioCompatible
        {
            set => SetValue(ref isAudioCompatible, value);
            get => isAudioCompatible;
        }

        public double AudioSamplingRate
        {
            set => SetValue(ref audioSamplingRate, value);
            get => audioSamplingRate;
        }

        public int AudioSampleSize
        {
            set => SetValue(ref audioSampleSize, value);
            get => audioSampleSize;
        }

        public bool AudioIsPCM
        {
            set => SetValue(ref audioIsPCM, value);
            get => audioIsPCM;
        }

        public int AudioChannelCount
        {
            set => SetValue(ref audioChannelCount, value);
            get => audioChannelCount;
        }

        public bool IsAudioFrequencyFullyCompatible
        {
            set => SetValue(ref isAudioFrequencyFullyCompatible, value);
            get => isAudioFrequencyFullyCompatible;
        }

        /// <summary>
        /// The order matters here. PortIndex must be set before the "SDI n" name is built, and
        /// connectorIdentifiers must be set before PortInformationChanged and UpdateInformation
        /// read port data. The audio module is looked up by the same 0-based port, and if none
        /// exists the audio view model receives null.
        /// </summary>
        public IModule Module
        {
            get => videoCaptureModule;
            set
            {
                if (videoCaptureModule != value)
                {
                    videoCaptureModule = value as VideoCapture;
                    connectorIdentifiers = Settings.ConnectorIdentifiers;
                    // Keeps a deep-cloned snapshot alongside the live connector identifiers.
                    referenceConnectorIdentifiers = Settings.ConnectorIdentifiers.DeepClone() as ConnectorIdentifiers;
                    PortIndex = videoCaptureModule.PortIndex + 1;
                    IsEnabled = videoCaptureModule.Settings.UserAction == UserAction.Start;
                    IsAudioFrequencyFullyCompatible = true;

                    var sdi = $"SDI {PortIndex}";
                    // Written to the field directly, so no FixedName change notification is raised
                    // here. Module port 0 gives "SDI 1".
                    fixedName = sdi;

                    pipelineService.PortInformationChanged(this);
                    UpdateInformation(informationObserver.Information.InputsInformation);


                    var audioModule = pipelineService.GetModules(typeof (AudioCapture)).Where(m => m is AudioCapture && (m as AudioCapture)?.PortIndex == videoCaptureModule.PortIndex).FirstOrDefault() as AudioCapture;

                    audioCaptureViewModel.Module = audioModule;
                }
            }
        }
        public IAudioCaptureViewModel AudioCaptureViewModel => audioCaptureViewModel;
        public Guid ModuleId => videoCaptureModule.ModuleID;
        #endregion
        public string ProxyPath
        {
            set => SetValue(ref proxySubPath, value);
            get => proxySubPath;
        }

        #region Methods

        public override void Dispose()
        {
            informationObserver.InputInformationChanged -= UpdateInformation;
            base.Dispose();
        }

        /// <summary>
        /// Rebinds to the VideoCapture module whose 0-based port matches PortIndex - 1. The Module
        /// setter only reruns its setup when the found instance differs from the current one. The
        /// connector identifiers are then always taken from the new settings before the base class
        /// handles the change.
        /// </summary>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            var module = pipelineService.GetModules(typeof(VideoCapture)).FirstOrDefault(m => ((VideoCapture)m).PortIndex == PortIndex - 1);

            if (module != null)
            {
                Module = module;
            }

            connectorIdentifiers = settings.ConnectorIdentifiers;
            base.WorkingCopySettingsChanged(settings);
        }

        /// <summary>
        /// A null array is ignored. A missing entry, or one that is not SdiInputInformation, resets
        /// the video mode to null, numbers to 0 and flags to false.
        /// </summary>
        private void UpdateInformation(InputInformation[] info)
        {
            if (info == null)
            {
                return;
            }
            var portInfo = info.FirstOrDefault(i => i.PortIndex == videoCaptureModule.PortIndex);


            var sampleRate = (portInfo as SdiInputInformation)?.AudioParameters?.SamplingRate ?? 0;

            VideoMode = (portInfo as SdiInputInformation)?.VideoParameters?.Mode;

            IsAudioPresent = portInfo?.IsAudioSignalPresent == true && (portInfo as SdiInputInformation)?.AudioParameters != null;

            IsAudioCompatible = (portInfo as SdiInputInformation)?.IsAudioSignalCompatible ?? false;

            // Must come after VideoMode and IsAudioPresent are refreshed, since it reads both and
            // its setter notifies the pipeline.
            IsSignalPresent = VideoMode != null || IsAudioPresent;

            // Converts Hz to kHz, so 48000 becomes 48.0.
            AudioSamplingRate = sampleRate / 1000.0;


            AudioSampleSize = (portInfo as SdiInputInformation)?.AudioParameters?.SampleSize ?? 0;

            AudioIsPCM = (portInfo as SdiInputInformation)?.AudioParameters?.IsPCM ?? false;

            AudioChannelCount = (portInfo as SdiInputInformation)?.AudioParameters?.ChannelCount ?? 0;

            // A rate of 0 means no audio rate was reported and is treated as compatible. Otherwise
            // only 44100 and 48000 count as fully compatible, so 96000 gives false.
            IsAudioFrequencyFullyCompatible = sampleRate == 0 || sampleRate == 44100 || sampleRate == 48000;
        }

        #endregion
    }
}
