/*
 * Backs the editing view for one pipeline encoder module, exposing its settings for binding and
 * writing each edit straight into encoderModule.Settings. After an edit, the affected setters
 * re-run some of these: the H.264 level estimate, the validation flags, the warning flags and the
 * effective input description. All of these start from FindEncoderInputCharacteristics, which
 * merges the encoder's own overrides with the upstream AVProcessor, VideoProcessorSource,
 * VideoCapture and the live input information. The constructor's service events re-run the same
 * calculations when inputs, encoder information, upstream modules or PCM capture change. Most
 * members dereference encoderModule without a check, so EncoderModule must be assigned before they
 * are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Services;
using QUALETRO.Types;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Holds no encoder until EncoderModule is assigned; until then only the getters that test for
    /// null and the event handlers that check encoderModule are usable, while the other setters and
    /// validation dereference it directly.
    /// </summary>
    public class EncoderViewModel : BaseViewModel, IEncoderViewModel
    {
        /// <summary>
        /// Read only by GetH264Level: Item1 is the level returned, Item2 is compared with
        /// macroblocks per frame, Item3 with macroblocks per second, Item4 (scaled by a profile
        /// factor over 4) with the configured bitrate, and Item5 with the interlace flag. Several
        /// levels appear in more than one row; since the scan returns at the first fit, a later row
        /// of the same level only matters when an earlier one fails one of its limits.
        /// </summary>
        private static readonly Tuple<LevelH264, int, int, int, bool>[] LevelMaxProperties = {
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_Invalid, 76800,   38016,  240000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_1,      1620,    1485,      200,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_1_1,      3600,    3375,      400,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_1_2,      5120,    6000,      800,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_1_3,      5120,    6000,     1600,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2,      8100,   18000,     2000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2,      8100,   24000,     2000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2,      8100,   24000,     4000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2,      8100,   24000,     4000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2_1,     12960,   25920,     4000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2_1,     12960,   25920,     8000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2_1,     12960,   25920,     8000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2_2,     19800,   49500,    10000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_2_2,     19800,   49500,    10000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3,     39160,   99360,    10000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3,     39160,   99360,    10000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3,     39160,   99360,    14000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3,     39160,   99360,    14000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3_1,     76800,  110400,    14000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_3_2,     82944,  184320,    20000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4,     98400,  184320,    20000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4,     98400,  184320,    20000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4,     98400,  184320,    25000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4,     98400,  184320,    25000,   true),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4_1,    110400,  184320,    50000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4_1,    110400,  184320,    62500,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_4_2,    184320,  696320,    50000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_5,    696320,  696320,   135000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_5_1,    696320, 1393920,   240000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_5_2,    696320, 1393920,   240000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_6,   1696896, 5750784,   240000,   false),
            new Tuple<LevelH264, int, int, int, bool>(LevelH264.Level_Invalid, 0, 0, 0,   false)
        };

        /// <summary>
        /// AvailablePixelFormats picks between these two lists by device subsystem; both are static
        /// instances shared by every view model, so they must not be modified through a binding.
        /// </summary>
        private static readonly List<PixelFormat> StaticAvailablePixelFormats = new List<PixelFormat> { PixelFormat.YUV420_8bits, PixelFormat.YUV422_8bits, PixelFormat.YUV422_10bits };
        private static readonly List<PixelFormat> StaticAvailablePixelFormats8Bit420Only = new List<PixelFormat> { PixelFormat.YUV420_8bits };

        /// <summary>
        /// AvailableVideoEncodingProfiles switches between these on the same subsystem check as the
        /// pixel format lists, so the profile and format choices are restricted together.
        /// </summary>
        private static readonly List<VideoEncodingProfile> StaticAvailableVideoEncodingProfiles = new List<VideoEncodingProfile> { VideoEncodingProfile.Baseline, VideoEncodingProfile.Main, VideoEncodingProfile.High, VideoEncodingProfile.High10, VideoEncodingProfile.High422, VideoEncodingProfile.High444};
        private static readonly List<VideoEncodingProfile> StaticAvailableVideoEncodingModes8Bit420Only = new List<VideoEncodingProfile> { VideoEncodingProfile.Baseline, VideoEncodingProfile.Main, VideoEncodingProfile.High};

        private static readonly List<VideoEncodingMode> StaticAvailableVideoEncodingModes = new List<VideoEncodingMode> { VideoEncodingMode.CAVLC_3, VideoEncodingMode.Artificial_Main_2, VideoEncodingMode.Artificial_Main_1, VideoEncodingMode.Normal_Main_0 };
        private static readonly List<AACProfile> StaticAvailableAACProfiles = new List<AACProfile> { AACProfile.LC, AACProfile.HEV1, AACProfile.HEV2 };
        private static readonly List<AACQualityLevel> StaticAvailableAACQualityLevels = new List<AACQualityLevel> { AACQualityLevel.High, AACQualityLevel.MediumHigh, AACQualityLevel.MediumLow, AACQualityLevel.Low };
        private static readonly List<AACStreamFormat> StaticAvailableAACStreamFormats = new List<AACStreamFormat> { AACStreamFormat.ADTS, AACStreamFormat.LOAS_HEv1, AACStreamFormat.LOAS_HEv2, AACStreamFormat.Raw };
        private static readonly List<AVCombination> StaticAvailableContentTypeUsages = new List<AVCombination> { AVCombination.AudioAndVideo, AVCombination.Video, AVCombination.Audio };

        /// <summary>
        /// pipelineService supplies module removal, upstream lookup and the ModuleChanged and
        /// AudioCapturePCMChanged events; informationObserver supplies live InputInformation and
        /// the per-encoder override data.
        /// </summary>
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        private readonly IDeviceService deviceService;

        /// <summary>
        /// Null until EncoderModule is assigned; most members read Settings through it without a
        /// null check.
        /// </summary>
        private QUALETRO.Types.Encoder encoderModule = null;

        /// <summary>
        /// The four per-frame-rate levels are refreshed only when the input characteristics cannot
        /// all be found, and currentH264Level only when they can; isCurrentH264LevelKnown tells
        /// which of the two sets is current.
        /// </summary>
        private LevelH264 levelH264For60Fps;
        private LevelH264 levelH264For30Fps;
        private LevelH264 levelH264For50Fps;
        private LevelH264 levelH264For25Fps;
        private LevelH264 currentH264Level;
        private bool isCurrentH264LevelKnown;

        /// <summary>
        /// Copy of encoderModule.Settings.Video.FrameSize kept for binding; the FrameSize setter
        /// writes it back into the settings.
        /// </summary>
        private Size frameSize;

        /// <summary>
        /// The effective fields describe what the encoder will actually receive after overrides and
        /// the upstream lookup; UpdateEffectiveInputData overwrites all of them, falling back to
        /// 1920x1080, 60/1, Unknown format and progressive scan.
        /// </summary>
        private PixelFormat effectivePixelFormat = PixelFormat.Unknown;
        private double effectiveFrameRate = 60.0;
        private int effectiveSizeWidth;
        private int effectiveSizeHeight;
        private string effectiveScanLetter = "p";
        private bool hasAudioSourceUpstream;

        /// <summary>
        /// Filled from EncoderInformation in UpdateEncoderInformation for display only; validation
        /// does not read them.
        /// </summary>
        private bool isAudioBitrateOverriden;
        private int audioBitrateOverride;
        private bool isAudioProfileOverridden;
        private AACProfile audioProfileOverride = (AACProfile)(-1);

        /// <summary>
        /// Written by UpdateAudioSettingsCompatibility; compatibleAudioBitrate is the bitrate the
        /// input constraints picked the last time they changed anything.
        /// </summary>
        private bool isAudioBitrateCompatibleWithInput;
        private bool isAudioProfileCompatibleWithInput;
        private int compatibleAudioBitrate = 128;

        /// <summary>
        /// Last sampling rate reported by an SDI or analog audio input, so CalculateMaxAudioBitRate
        /// still has a value when the input is of another type; starts at 48.
        /// </summary>
        private double audioSamplingRateInKHz = 48;
        /// <summary>
        /// Upper bound that UpdateHasInvalidSettings checks Settings.Audio.Bitrate against;
        /// recomputed whenever an audio signal is present upstream.
        /// </summary>
        private int maxAudioBitrate = 576;

        /// <summary>
        /// Bit flags rebuilt from scratch on each validation pass, so a flag clears as soon as its
        /// condition stops holding.
        /// </summary>
        private InvalidPropertyForEncoder invalidProperties;

        private WarningPropertyForEncoder warningProperties;

        /// <summary>
        /// Set to whether VideoProfile is High444; in that case the VideoProfile setter also forces
        /// VideoEncodingMode to CAVLC_3.
        /// </summary>
        private bool forceVideoEncodingMode;

        /// <summary>
        /// Written both by FindEncoderInputCharacteristics from the upstream AudioCapture settings
        /// and by HandlePCMInfo from pipeline events, so whichever runs last decides the value.
        /// </summary>
        private bool enablePCMMode = false;

        /// <summary>
        /// Subscribes four handlers that re-run the level, effective data and audio compatibility
        /// calculations when input information, encoder information, upstream modules or PCM
        /// capture change. Dispose removes the same four. The handlers can fire before an encoder
        /// is assigned, which is why each one tests for it.
        /// </summary>
        public EncoderViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, IDeviceService deviceService, ISettingsObserver settingsObserver)
            : base(settingsObserver)
        {

            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.deviceService = deviceService;

            this.informationObserver.EncoderInformationChanged += UpdateEncoderInformation;
            this.pipelineService.ModuleChanged += OnProcessorChanged;
            this.informationObserver.InputInformationChanged += UpdateInformation;
            this.pipelineService.AudioCapturePCMChanged += HandlePCMInfo;
        }

        public Encoder EncoderModule
        {
            get
            {
                return encoderModule;
            }
            set
            {
                // Assigning null removes the held encoder and all its direct outputs from the
                // pipeline; assigning null when no encoder is held does nothing.
                if (value is null)
                {
                    if (encoderModule is not null)
                    {
                        // Each pass removes the current first output, and the loop ends only once
                        // RemoveModule has taken that module out of Outs.
                        while (encoderModule.Outs.Count > 0)
                        {
                            IModule module = encoderModule.Outs.First();
                            this.pipelineService.RemoveModule(module);
                        }

                        // Outputs are removed before the encoder, and the field is cleared only
                        // after both, so encoderModule still refers to the encoder during the
                        // removals.
                        this.pipelineService.RemoveModule(encoderModule);
                        SetValue(ref encoderModule, value);
                    }
                    return;
                }

                // Assigned directly rather than through SetValue, and it has to come first because
                // the FrameSize setter and the update calls below read encoderModule.Settings.
                encoderModule = value;
                // Records the encoder's own ID as the master encoder in its settings.
                encoderModule.Settings.MasterEncoderModuleID = encoderModule.ModuleID;

                // Goes through the FrameSize setter, which ignores a size with zero width or
                // height and otherwise writes it back and runs the three updates; those updates
                // run again below in any case.
                FrameSize = encoderModule.Settings.Video.FrameSize;

                // Use the USER INTERFACE setting and not the enum one
                ForceVideoEncodingMode = (VideoProfile == VideoEncodingProfile.High444);

                // The level is computed before validation because UpdateHasInvalidSettings reads
                // CurrentH264Level and IsCurrentH264LevelKnown.
                UpdateH264Level();
                UpdateHasInvalidSettings();
                UpdateEffectiveInputData();
            }
        }

        /// <summary>
        /// Removes the same four handlers the constructor added; while they stay subscribed, the
        /// services keep referencing this view model and keep calling it.
        /// </summary>
        public override void Dispose()
        {
            informationObserver.EncoderInformationChanged -= UpdateEncoderInformation;
            pipelineService.ModuleChanged -= OnProcessorChanged;
            pipelineService.AudioCapturePCMChanged -= HandlePCMInfo;
            informationObserver.InputInformationChanged -= UpdateInformation;
            base.Dispose();
        }

        #region VIEW DATA

        /// <summary>
        /// These bounds and increments set both the editor limits and the checks in
        /// UpdateHasInvalidSettings. For example, a width of 1000 fails because 1000 % 16 is 8,
        /// while 1008 passes.
        /// </summary>
        public int MinFrameSize
        {
            get
            {
                return 64;
            }
        }

        public int MaxFrameSize
        {
            get
            {
                return 4096;
            }
        }

        public int FrameWidthIncrement
        {
            get { return 16; }
        }

        /// <summary>
        /// Heights need only be even: 1080 passes and 1081 fails.
        /// </summary>
        public int FrameHeightIncrement
        {
            get { return 2; }
        }

        /// <summary>
        /// Bitrate bounds are in the display unit; validation multiplies them by 1000 to compare
        /// with the stored integers, so 0.05 becomes 50 and 120.0 becomes 120000.
        /// </summary>
        public double MaxVideoEncoderBitrate
        {
            get { return 120.0; }
        }

        public double MinVideoEncoderBitrate
        {
            get { return 0.05; }
        }

        /// <summary>
        /// Applies only in CBR mode, where a stored TargetBitrate under 7000 raises
        /// VideoTargetBitrate_CBRUnderMinBitrate.
        /// </summary>
        public double MinCBRVideoEncoderBitrate
        {
            get { return 7.0; }
        }

        /// <summary>
        /// Bounds for RateControl.MaxBitrate, checked only in VBR mode: stored values 100 to
        /// 120000.
        /// </summary>
        public double MaxVideoBitratePeak
        {
            get { return 120.0; }
        }

        public double MinVideoBitratePeak
        {
            get { return 0.1; }
        }

        public int MinGopLength
        {
            get { return 1; }
        }

        /// <summary>
        /// IFrameInterval must lie in 1..600 and, when above 1, must also be a multiple of
        /// PFrameInterval.
        /// </summary>
        public int MaxGopLength
        {
            get { return 600; }
        }

        public int MinPFrameInterval
        {
            get { return 1; }
        }

        /// <summary>
        /// PFrameInterval must lie in 1..4; the setter ignores 0.
        /// </summary>
        public int MaxPFrameInterval
        {
            get { return 4; }
        }

        public int MinQPBoundary
        {
            get { return 0; }
        }

        /// <summary>
        /// QPMin and QPMax must each lie in 0..51, and QPMin must not exceed QPMax; switching to
        /// CBR sets QPMax to this upper bound.
        /// </summary>
        public int MaxQPBoundary
        {
            get { return 51; }
        }

        public int MinAudioBitrate
        {
            get
            {
                return 32;
            }
        }

        /// <summary>
        /// Unlike the fixed bounds, this one follows the audio input; see CalculateMaxAudioBitRate.
        /// </summary>
        public int MaxAudioBitrate
        {
            get => maxAudioBitrate;
            set => SetValue(ref maxAudioBitrate, value);
        }

        public List<PixelFormat> AvailablePixelFormats
        {
            get
            {
                // This subsystem supports only 8bit 420 and Illegal Input Format might be requested in case other format supplied
                if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit) return StaticAvailablePixelFormats8Bit420Only;
                return StaticAvailablePixelFormats;
            }
        }

        public List<VideoEncodingMode> AvailableVideoEncodingModes
        {
            get { return StaticAvailableVideoEncodingModes; }
        }

        /// <summary>
        /// The profile list shrinks on the same subsystem check that limits the pixel formats.
        /// </summary>
        public List<VideoEncodingProfile> AvailableVideoEncodingProfiles
        {
            get
            {
                // This subsystem supports only 8bit 420 and Illegal Input Format might be requested in case other format supplied
                if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit) return StaticAvailableVideoEncodingModes8Bit420Only;
                return  StaticAvailableVideoEncodingProfiles;
            }
        }

        public List<AACProfile> AvailableAudioProfiles
        {
            get { return StaticAvailableAACProfiles; }
        }

        public List<AACQualityLevel> AvailableAudioQualities
        {
            get { return StaticAvailableAACQualityLevels; }
        }

        public List<AACStreamFormat> AvailableAudioStreamFormats
        {
            get { return StaticAvailableAACStreamFormats; }
        }

        public List<AVCombination> AvailableContentTypeUsages
        {
            get { return StaticAvailableContentTypeUsages; }
        }

        /// <summary>
        /// The Effective* properties are display outputs of UpdateEffectiveInputData; setting them
        /// changes nothing in the encoder settings.
        /// </summary>
        public int EffectiveWidth
        {
            get { return effectiveSizeWidth; }
            set { SetValue(ref effectiveSizeWidth, value); }
        }

        public int EffectiveHeight
        {
            get { return effectiveSizeHeight; }
            set { SetValue(ref effectiveSizeHeight, value); }
        }

        public PixelFormat EffectivePixelFormat
        {
            get { return effectivePixelFormat; }
            set { SetValue(ref effectivePixelFormat, value); }
        }

        public double EffectiveFrameRate
        {
            get { return effectiveFrameRate; }
            set { SetValue(ref effectiveFrameRate, value); }
        }

        public string EffectiveScanLetter
        {
            get { return effectiveScanLetter; }
            set { SetValue(ref effectiveScanLetter, value); }
        }

        #endregion

        #region VIDEO

        #region Input properties

        /// <summary>
        /// The getter tolerates a missing encoder but the setter does not. A change re-runs the
        /// level, validation and effective data, because the frame size override is the first
        /// source FindEncoderInputCharacteristics consults.
        /// </summary>
        public bool UseFrameSize
        {
            get
            {
                if (encoderModule is null) return false;
                return encoderModule.Settings.Video.UseFrameSize;
            }
            set
            {
                if (encoderModule.Settings.Video.UseFrameSize != value)
                {
                    encoderModule.Settings.Video.UseFrameSize = value;
                    OnPropertyChanged("UseFrameSize");

                    UpdateH264Level();
                    UpdateHasInvalidSettings();
                    UpdateEffectiveInputData();
                }
            }
        }

        /// <summary>
        /// A size with zero width or height is dropped entirely, so an empty size never reaches the
        /// settings or the updates.
        /// </summary>
        public Size FrameSize
        {
            get { return frameSize; }
            set
            {
                if (value.Width != 0 && value.Height != 0)
                {
                    SetValue(ref frameSize, value);

                    encoderModule.Settings.Video.FrameSize = frameSize;

                    UpdateH264Level();
                    UpdateHasInvalidSettings();
                    UpdateEffectiveInputData();
                }
            }
        }

        /// <summary>
        /// Scaling, Pivot and Flip only re-run validation, because they do not enter the level or
        /// effective-data calculations.
        /// </summary>
        public ScalingType Scaling
        {
            get { return encoderModule.Settings.Video.ScalingType; }
            set
            {
                if (encoderModule.Settings.Video.ScalingType != value)
                {
                    encoderModule.Settings.Video.ScalingType = value;
                    OnPropertyChanged("Scaling");

                    UpdateHasInvalidSettings();
                }
            }
        }

        public Pivot Pivot
        {
            get { return encoderModule.Settings.Video.Pivot; }
            set
            {
                if (encoderModule.Settings.Video.Pivot != value)
                {
                    encoderModule.Settings.Video.Pivot = value;
                    OnPropertyChanged("Pivot");

                    UpdateHasInvalidSettings();
                }
            }
        }

        public Flip Flip
        {
            get { return encoderModule.Settings.Video.Flip; }
            set
            {
                if (encoderModule.Settings.Video.Flip != value)
                {
                    encoderModule.Settings.Video.Flip = value;
                    OnPropertyChanged("Flip");

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Switching the override on or off changes where FindEncoderInputCharacteristics takes the
        /// pixel format from, so the level, validation and effective data are all recomputed.
        /// </summary>
        public bool UsePixelFormat
        {
            get
            {
                return encoderModule.Settings.Video.UsePixelFormat;
            }
            set
            {
                if (encoderModule.Settings.Video.UsePixelFormat != value)
                {
                    encoderModule.Settings.Video.UsePixelFormat = value;
                    OnPropertyChanged("UsePixelFormat");

                    UpdateH264Level();
                    UpdateHasInvalidSettings();
                    UpdateEffectiveInputData();
                }
            }
        }

        /// <summary>
        /// The only video setter that also refreshes warnings, since the chosen format feeds
        /// IsPixelFormatSubOptimal.
        /// </summary>
        public PixelFormat PixelFormat
        {
            get
            {
                if (encoderModule is null) return (PixelFormat)(-1);
                return encoderModule.Settings.Video.PixelFormat;
            }
            set
            {
                if (encoderModule.Settings.Video.PixelFormat != value)
                {
                    encoderModule.Settings.Video.PixelFormat = value;
                    OnPropertyChanged("PixelFormat");

                    UpdateH264Level();
                    UpdateHasInvalidSettings();
                    RefreshHasWarningProperties();
                    UpdateEffectiveInputData();
                }
            }
        }

        public bool ForceCAVLC
        {
            get
            {
                return encoderModule.Settings.Video.ForceCAVLC;
            }
            set
            {
                if (encoderModule.Settings.Video.ForceCAVLC != value)
                {
                    encoderModule.Settings.Video.ForceCAVLC = value;
                    OnPropertyChanged("ForceCAVLC");

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Shown in the display unit and stored as that value times 1000, truncated: setting 7.5
        /// stores 7500, and reading it back gives 7.5.
        /// </summary>
        public double VideoTargetBitrate
        {
            get
            {
                if (encoderModule is null) return 20.0;
                return encoderModule.Settings.Video.TargetBitrate / 1000.0;
            }
            set
            {
                // Because of the truncation, 7.5004 also stores 7500, matches the stored value and
                // raises no change.
                int newBitRate = (int)(value * 1000);
                if (encoderModule.Settings.Video.TargetBitrate != newBitRate)
                {
                    encoderModule.Settings.Video.TargetBitrate = newBitRate;
                    OnPropertyChanged("VideoTargetBitrate");

                    // In CBR the peak follows the target, so VideoMaxBitrate receives the same
                    // value and runs its own validation and level update.
                    if (encoderModule.Settings.Video.RateControl.UseConstantBitrate)
                    {
                        VideoMaxBitrate = value;
                    }

                    UpdateHasInvalidSettings();
                    // The level is recomputed because GetH264Level compares the bitrate against
                    // each row's limit.
                    UpdateH264Level();
                }
            }
        }

        /// <summary>
        /// The profile feeds the level through the bitrate factor in GetH264Level and feeds
        /// validation through the pixel formats the profile supports.
        /// </summary>
        public VideoEncodingProfile VideoProfile
        {
            get
            {
                if (encoderModule is null) return VideoEncodingProfile.Main;
                return encoderModule.Settings.Video.Profile;
            }
            set
            {
                if (encoderModule.Settings.Video.Profile != value)
                {
                    encoderModule.Settings.Video.Profile = value;
                    OnPropertyChanged("VideoProfile");

                    // Use the USER INTERFACE setting and not the enum one
                    ForceVideoEncodingMode = (value == VideoEncodingProfile.High444);

                    // CAVLC_3 is forced after the new profile is stored; the VideoEncodingMode
                    // setter then validates on its own before the checks below run.
                    if (ForceVideoEncodingMode)
                        VideoEncodingMode = VideoEncodingMode.CAVLC_3;

                    UpdateHasInvalidSettings();
                    UpdateH264Level();
                }
            }
        }

        /// <summary>
        /// Refreshes warnings because an interval above 180 can raise Fmp4_IFrameInterval_TooHigh.
        /// </summary>
        public int IFrameInterval
        {
            get
            {
                if (encoderModule is null) return 1;
                return encoderModule.Settings.Video.GOP.IFrameInterval;
            }
            set
            {
                if (encoderModule.Settings.Video.GOP.IFrameInterval != value)
                {
                    encoderModule.Settings.Video.GOP.IFrameInterval = value;
                    OnPropertyChanged("IFrameInterval");

                    UpdateHasInvalidSettings();
                    RefreshHasWarningProperties();
                }
            }
        }

        public int PFrameInterval
        {
            get
            {
                return encoderModule.Settings.Video.GOP.PFrameInterval;
            }
            set
            {
                // A value of 0 is ignored and leaves the previous interval in place.
                if (encoderModule.Settings.Video.GOP.PFrameInterval != value && value != 0)
                {
                    encoderModule.Settings.Video.GOP.PFrameInterval = value;
                    OnPropertyChanged("PFrameInterval");

                    UpdateHasInvalidSettings();
                }
            }
        }

        #endregion

        #region Advanced rate control

        /// <summary>
        /// Recomputed by the EncoderModule and VideoProfile setters from whether the profile is
        /// High444.
        /// </summary>
        public bool ForceVideoEncodingMode
        {
            get => forceVideoEncodingMode;
            set => SetValue(ref forceVideoEncodingMode, value);
        }

        public VideoEncodingMode VideoEncodingMode
        {
            get
            {
                return encoderModule.Settings.Video.RateControl.Mode;
            }
            set
            {
                if (encoderModule.Settings.Video.RateControl.Mode != value)
                {
                    encoderModule.Settings.Video.RateControl.Mode = value;
                    OnPropertyChanged("VideoEncodingMode");

                    // Both artificial modes set PFrameInterval to 1 through its setter, which
                    // validates again on its own.
                    if (value == VideoEncodingMode.Artificial_Main_1 || value == VideoEncodingMode.Artificial_Main_2)
                    {
                        PFrameInterval = 1;
                    }

                    UpdateHasInvalidSettings();
                }
            }
        }

        public int QPMin
        {
            get
            {
                return encoderModule.Settings.Video.RateControl.QPMin;
            }
            set
            {
                if (encoderModule.Settings.Video.RateControl.QPMin != value)
                {
                    encoderModule.Settings.Video.RateControl.QPMin = value;
                    OnPropertyChanged("QPMin");

                    UpdateHasInvalidSettings();
                }
            }
        }

        public int QPMax
        {
            get
            {
                return encoderModule.Settings.Video.RateControl.QPMax;
            }
            set
            {
                if (encoderModule.Settings.Video.RateControl.QPMax != value)
                {
                    encoderModule.Settings.Video.RateControl.QPMax = value;
                    OnPropertyChanged("QPMax");

                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool AllowFrameSkipping
        {
            get
            {
                return encoderModule.Settings.Video.RateControl.AllowFrameSkipping;
            }
            set
            {
                if (encoderModule.Settings.Video.RateControl.AllowFrameSkipping != value)
                {
                    encoderModule.Settings.Video.RateControl.AllowFrameSkipping = value;
                    OnPropertyChanged("AllowFrameSkipping");

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// CBR and VBR map onto RateControl.UseConstantBitrate, and the setter keeps
        /// Video.UseFfmpegCBR equal to it.
        /// </summary>
        public BitrateControl BitrateControl
        {
            get
            {
                if (encoderModule.Settings.Video.RateControl.UseConstantBitrate) return BitrateControl.CBR;
                return BitrateControl.VBR;
            }
            set
            {
                bool bitrateControl = (value == BitrateControl.CBR);
                if (encoderModule.Settings.Video.RateControl.UseConstantBitrate != bitrateControl)
                {
                    encoderModule.Settings.Video.RateControl.UseConstantBitrate = bitrateControl;
                    encoderModule.Settings.Video.UseFfmpegCBR = bitrateControl;

                    // In certain moments, MaxBitrate is forced to be the same as TargetBitRate!
                    if (bitrateControl)
                    {
                        // Switching to CBR copies the target into the peak and sets QPMax to
                        // MaxQPBoundary; switching back to VBR leaves both as they are.
                        VideoMaxBitrate = VideoTargetBitrate;
                        QPMax = 51;
                    }

                    // Raised after the dependent setters, so listeners see the peak and QPMax
                    // values that are already updated.
                    OnPropertyChanged("BitrateControl");

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Stored as the display value times 1000, like VideoTargetBitrate. In VBR this is the
        /// bitrate GetH264Level tests against each level.
        /// </summary>
        public double VideoMaxBitrate
        {
            get
            {
                return (encoderModule.Settings.Video.RateControl.MaxBitrate / 1000.0);
            }
            set
            {
                int newBitRate = (int)(value * 1000);
                if (encoderModule.Settings.Video.RateControl.MaxBitrate != newBitRate)
                {
                    encoderModule.Settings.Video.RateControl.MaxBitrate = newBitRate;
                    OnPropertyChanged("VideoMaxBitrate");

                    UpdateHasInvalidSettings();
                    UpdateH264Level();
                }
            }
        }

        #endregion

        #region Output properties

        /// <summary>
        /// Set only when the input characteristics are incomplete, as estimates for four fixed
        /// frame rates at whatever frame size was found.
        /// </summary>
        public LevelH264 LevelH264For60Fps
        {
            get => levelH264For60Fps;
            set => SetValue(ref levelH264For60Fps, value);
        }

        public LevelH264 LevelH264For30Fps
        {
            get => levelH264For30Fps;
            set => SetValue(ref levelH264For30Fps, value);
        }

        public LevelH264 LevelH264For50Fps
        {
            get => levelH264For50Fps;
            set => SetValue(ref levelH264For50Fps, value);
        }

        public LevelH264 LevelH264For25Fps
        {
            get => levelH264For25Fps;
            set => SetValue(ref levelH264For25Fps, value);
        }

        /// <summary>
        /// A change re-runs validation, because a known level of Level_Invalid is flagged as
        /// H264Level.
        /// </summary>
        public LevelH264 CurrentH264Level
        {
            get => currentH264Level;
            set
            {
                if (SetValue(ref currentH264Level, value))
                {
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// A known level of Level_Invalid is an error but an unknown one is not, so changing this
        /// flag can add or remove the H264Level flag.
        /// </summary>
        public bool IsCurrentH264LevelKnown
        {
            get => isCurrentH264LevelKnown;
            set
            {
                if (SetValue(ref isCurrentH264LevelKnown, value))
                {
                    UpdateHasInvalidSettings();
                }
            }
        }

        #endregion
        #endregion

        #region AUDIO

        #region Input properties

        /// <summary>
        /// Set by UpdateEffectiveInputData from whether the AVProcessor has an AudioProcessorSource
        /// input.
        /// </summary>
        public bool HasAudioSourceUpstream
        {
            get => hasAudioSourceUpstream;
            set
            {
                if (SetValue(ref hasAudioSourceUpstream, value))
                {
                    UpdateHasInvalidSettings();
                }
            }
        }

        #endregion


        #region Encoder properties

        /// <summary>
        /// Decides which half of UpdateHasInvalidSettings runs, because the video and audio checks
        /// are gated by HasFlag(Video) and HasFlag(Audio) on this value.
        /// </summary>
        public AVCombination ContentTypesUsage
        {
            get
            {
                if (encoderModule is null) return AVCombination.AudioAndVideo;
                return encoderModule.Settings.ContentTypesUsed;
            }
            set
            {
                if (encoderModule.Settings.ContentTypesUsed != value)
                {
                    encoderModule.Settings.ContentTypesUsed = value;
                    OnPropertyChanged("ContentTypesUsage");

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// An edit re-checks the range against MaxAudioBitrate and the compatibility with the
        /// upstream audio input.
        /// </summary>
        public int AudioBitrate
        {
            get
            {
                if (encoderModule is null) return 128;
                return encoderModule.Settings.Audio.Bitrate;
            }
            set
            {
                if (encoderModule.Settings.Audio.Bitrate != value)
                {
                    encoderModule.Settings.Audio.Bitrate = value;
                    OnPropertyChanged("AudioBitrate");

                    UpdateHasInvalidSettings();
                    UpdateAudioSettingsCompatibility();
                }
            }
        }

        /// <summary>
        /// Edits re-check compatibility; MaxAudioBitrate is recalculated only inside
        /// UpdateAudioSettingsCompatibility, and only when an input signal is present.
        /// </summary>
        public AACProfile AudioProfile
        {
            get
            {
                if (encoderModule is null) return AACProfile.LC;
                return encoderModule.Settings.Audio.Profile;
            }
            set
            {
                if (encoderModule.Settings.Audio.Profile != value)
                {
                    encoderModule.Settings.Audio.Profile = value;
                    OnPropertyChanged("AudioProfile");

                    UpdateHasInvalidSettings();
                    UpdateAudioSettingsCompatibility();
                }
            }
        }

        public AACQualityLevel AudioQualityLevel
        {
            get
            {
                if (encoderModule is null) return AACQualityLevel.MediumLow;
                return encoderModule.Settings.Audio.QualityLevel;
            }
            set
            {
                if (encoderModule.Settings.Audio.QualityLevel != value)
                {
                    encoderModule.Settings.Audio.QualityLevel = value;
                    OnPropertyChanged("AudioQualityLevel");
                    UpdateAreSettingsDirty();

                    UpdateHasInvalidSettings();
                }
            }
        }

        public AACStreamFormat AudioStreamFormat
        {
            get
            {
                return encoderModule.Settings.Audio.StreamFormat;
            }
            set
            {
                if (encoderModule.Settings.Audio.StreamFormat != value)
                {
                    encoderModule.Settings.Audio.StreamFormat = value;
                    OnPropertyChanged("AudioStreamFormat");
                    UpdateAreSettingsDirty();

                    UpdateHasInvalidSettings();
                }
            }
        }

        public bool UseAudioTemporalNoiseShaping
        {
            get
            {
                return encoderModule.Settings.Audio.UseTemporalNoiseShaping;
            }
            set
            {
                if (encoderModule.Settings.Audio.UseTemporalNoiseShaping != value)
                {
                    encoderModule.Settings.Audio.UseTemporalNoiseShaping = value;
                    OnPropertyChanged("UseAudioTemporalNoiseShaping");
                    UpdateAreSettingsDirty();

                    UpdateHasInvalidSettings();
                }
            }
        }

        #endregion

        #region Override information

        /// <summary>
        /// The override properties mirror EncoderInformation and are written only by
        /// UpdateEncoderInformation.
        /// </summary>
        public bool IsAudioBitrateOverriden
        {
            get => isAudioBitrateOverriden;
            set => SetValue(ref isAudioBitrateOverriden, value);
        }

        public int AudioBitrateOverride
        {
            get => audioBitrateOverride;
            set => SetValue(ref audioBitrateOverride, value);
        }

        public bool IsAudioProfileOverridden
        {
            get => isAudioProfileOverridden;
            set => SetValue(ref isAudioProfileOverridden, value);
        }

        public AACProfile AudioProfileOverride
        {
            get => audioProfileOverride;
            set => SetValue(ref audioProfileOverride, value);
        }

        /// <summary>
        /// Keeps the bitrate from the last time the input constraints changed a setting; it is not
        /// reset when later inputs need no change.
        /// </summary>
        public int CompatibleAudioBitrate
        {
            get => compatibleAudioBitrate;
            set => SetValue(ref compatibleAudioBitrate, value);
        }

        public bool IsAudioBitrateCompatibleWithInput
        {
            get => isAudioBitrateCompatibleWithInput;
            set => SetValue(ref isAudioBitrateCompatibleWithInput, value);
        }

        public bool IsAudioProfileCompatibleWithInput
        {
            get => isAudioProfileCompatibleWithInput;
            set => SetValue(ref isAudioProfileCompatibleWithInput, value);
        }

        #endregion

        #endregion


        #region Dirty info

        /// <summary>
        /// A different value re-runs UpdateHasInvalidSettings, which computes the same flags and
        /// assigns them again. That assignment is unchanged, so the recursion stops after one extra
        /// pass.
        /// </summary>
        public InvalidPropertyForEncoder InvalidProperties
        {
            get => invalidProperties;
            set
            {
                if (invalidProperties != value)
                {
                    invalidProperties = value;
                    OnPropertyChanged("InvalidProperties");

                    UpdateHasInvalidSettings();
                }
            }
        }

        public WarningPropertyForEncoder WarningProperties
        {
            get => warningProperties;
            set => SetValue(ref warningProperties, value);
        }

        /// <summary>
        /// Written from two places, FindEncoderInputCharacteristics and HandlePCMInfo, so its value
        /// depends on which ran last.
        /// </summary>
        public bool EnablePCMMode
        {
            get => enablePCMMode;
            set
            {
                if (enablePCMMode != value)
                {
                    enablePCMMode = value;
                    OnPropertyChanged("EnablePCMMode");
                }
            }
        }
        /// <summary>
        /// Backed by Settings.Audio.NumOfPCMAudioChannels. An edit re-runs validation, but the
        /// audio checks there look only at the bitrate.
        /// </summary>
        public int PCMPairCount
        {
            get { return encoderModule.Settings.Audio.NumOfPCMAudioChannels; }
            set
            {
                if (encoderModule.Settings.Audio.NumOfPCMAudioChannels != value)
                {
                    encoderModule.Settings.Audio.NumOfPCMAudioChannels = value;
                    OnPropertyChanged("PCMPairCount");
                    UpdateAreSettingsDirty();

                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Runs the protected validation pass on demand for code outside the class.
        /// </summary>
        public void RefreshHasInvalidSettings()
        {
            UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Rebuilds the warning flags from scratch; warnings are kept separate from
        /// InvalidProperties and never make the settings invalid.
        /// </summary>
        public void RefreshHasWarningProperties()
        {
            WarningPropertyForEncoder newWarningProperties = WarningPropertyForEncoder.None;

            if (IsPixelFormatSubOptimal())
            {
                newWarningProperties |= WarningPropertyForEncoder.PixelFormat_SubOptimal;
            }

            // The recorder scan runs only for intervals above 180 and stops at the first directly
            // connected Recorder with Fmp4Requested; modules further downstream are not visited.
            if (IFrameInterval > 180)
            {
                var fmp4RequestedRecorders = EncoderModule.Outs.Where(m => m is Recorder);
                foreach (IModule module in fmp4RequestedRecorders)
                {
                    var recorder = module as Recorder;
                    if (recorder != null)
                    {
                        if (recorder.Settings.Fmp4Requested)
                        {
                            newWarningProperties |= WarningPropertyForEncoder.Fmp4_IFrameInterval_TooHigh;
                            break;
                        }
                    }
                }
            }

            WarningProperties = newWarningProperties;
        }

        /// <summary>
        /// Runs the input search only for its ref results and ignores whether it found everything,
        /// so any characteristic it cannot find keeps its fallback: 1920x1080, 60/1, Unknown format
        /// and progressive scan.
        /// </summary>
        public void UpdateEffectiveInputData()
        {
            Size defaultSize = new Size { Width = 1920, Height = 1080 };
            FrameRate defaultFrameRate = new FrameRate { Numerator = 60, Denominator = 1 };
            PixelFormat defaultPixelFormat = PixelFormat.Unknown;
            // Nullable because the live input may not report a scan; GetValueOrDefault below
            // treats null as progressive.
            bool? isInterlaced = false;

            FindEncoderInputCharacteristics(ref defaultSize, ref defaultFrameRate, ref defaultPixelFormat, ref isInterlaced);

            EffectiveWidth = defaultSize.Width;
            EffectiveHeight = defaultSize.Height;
            EffectivePixelFormat = defaultPixelFormat;
            // For example, a found rate of 30000/1001 gives about 29.97.
            EffectiveFrameRate = ((double)defaultFrameRate.Numerator) / ((double)defaultFrameRate.Denominator);
            if (isInterlaced.GetValueOrDefault()) EffectiveScanLetter = "i";
            else EffectiveScanLetter = "p";

            // A null input yields null here, and the null-conditional chain then reports no audio
            // source upstream.
            var avProcessor = (AVProcessor)encoderModule.In;
            var audioProcessorSource = avProcessor?.Ins?.FirstOrDefault(m => m is AudioProcessorSource) as AudioProcessorSource;

            HasAudioSourceUpstream = audioProcessorSource is not null;
            // Audio compatibility is refreshed after HasAudioSourceUpstream, so both reflect the
            // same pipeline state.
            UpdateAudioSettingsCompatibility();
        }

        /// <summary>
        /// Has two outcomes. When every characteristic is known, only CurrentH264Level is computed,
        /// for the real input. Otherwise the four per-rate levels are computed at whatever size was
        /// found (or 1920x1080), and the current level is marked unknown while keeping its old
        /// value.
        /// </summary>
        public void UpdateH264Level()
        {
            // Initialize to something
            Size defaultSize = new Size { Width = 1920, Height = 1080 };
            FrameRate defaultFrameRate = new FrameRate { Numerator = 60, Denominator = 1 };
            PixelFormat defaultPixelFormat = PixelFormat.Unknown;
            bool? isInterlaced = false;

            if (FindEncoderInputCharacteristics(ref defaultSize, ref defaultFrameRate, ref defaultPixelFormat, ref isInterlaced))
            {
                // Worked case: 1920x1080 at 60/1, progressive, Main profile with a VBR peak of
                // 20000, gives 8160 macroblocks per frame and 489600 per second. The first row
                // fitting both counts and the bitrate is Level_4_2.
                CurrentH264Level = GetH264Level(defaultSize, defaultFrameRate, isInterlaced.GetValueOrDefault());
                IsCurrentH264LevelKnown = true;
            }
            else
            {
                // defaultFrameRate is 60/1 here unless the search found a rate before failing on
                // another characteristic, in which case the found rate is used.
                LevelH264For60Fps = GetH264Level(defaultSize, defaultFrameRate, false);
                LevelH264For50Fps = GetH264Level(defaultSize, new FrameRate { Numerator = 50, Denominator = 1 }, false);
                LevelH264For30Fps = GetH264Level(defaultSize, new FrameRate { Numerator = 30, Denominator = 1 }, false);
                LevelH264For25Fps = GetH264Level(defaultSize, new FrameRate { Numerator = 25, Denominator = 1 }, false);
                IsCurrentH264LevelKnown = false;
            }
        }

        /// <summary>
        /// Needs encoderModule to be set. Each check ORs a flag into a fresh value; the video
        /// checks run only when Video is used and the audio checks only when Audio is used. The
        /// result is stored through InvalidProperties and then reaches the base overload as a
        /// single boolean that is true when any flag is set.
        /// </summary>
        protected void UpdateHasInvalidSettings()
        {
            InvalidPropertyForEncoder newInvalidProperties = InvalidPropertyForEncoder.None;

            // Do basic validation
            var settings = encoderModule.Settings;
            // Frame size limits are checked only for an explicit override, because upstream sizes
            // are not the encoder's to validate.
            if (settings.ContentTypesUsed.HasFlag(AVCombination.Video))
            {
                if (settings.Video.UseFrameSize)
                {
                    if (settings.Video.FrameSize.Width < MinFrameSize ||
                        settings.Video.FrameSize.Width > MaxFrameSize ||
                        settings.Video.FrameSize.Width % FrameWidthIncrement != 0)
                    {
                        newInvalidProperties |= InvalidPropertyForEncoder.FrameWidth;
                    }

                    if (settings.Video.FrameSize.Height < MinFrameSize ||
                        settings.Video.FrameSize.Height > MaxFrameSize ||
                        settings.Video.FrameSize.Height % FrameHeightIncrement != 0)
                    {
                        newInvalidProperties |= InvalidPropertyForEncoder.FrameHeight;
                    }
                }

                // An override left at Unknown is flagged, even though Unknown is also the fallback
                // when the search finds no format.
                if (settings.Video.UsePixelFormat && settings.Video.PixelFormat == PixelFormat.Unknown)
                    newInvalidProperties |= InvalidPropertyForEncoder.PixelFormat;

                // Find current characteristics
                Size defaultSize = new Size { Width = 1920, Height = 1080 };
                FrameRate defaultFrameRate = new FrameRate { Numerator = 60, Denominator = 1 };
                PixelFormat defaultPixelFormat = PixelFormat.Unknown;
                bool? isInterlaced = false;
                // Besides filling the refs, this call updates EnablePCMMode whenever the encoder
                // has an input.
                FindEncoderInputCharacteristics(ref defaultSize, ref defaultFrameRate, ref defaultPixelFormat, ref isInterlaced);

                if (isInterlaced.GetValueOrDefault())
                {
                    // Interlaced videoProfile only supports Main and High
                    if (settings.Video.Profile.Equals(VideoEncodingProfile.Baseline))
                    {
                        newInvalidProperties |= InvalidPropertyForEncoder.VideoProfileInterlace;
                    }
                }

                // The profile must support the format the encoder will actually receive; when no
                // format is found, Unknown is tested against the profile's list.
                if (!EncoderVideoSettings.GetSupportedPixelFormats(settings.Video.Profile).Contains(defaultPixelFormat))
                    newInvalidProperties |= InvalidPropertyForEncoder.VideoProfile;

                // A level error is raised only when the level is known; with incomplete input, no
                // level error is reported.
                if (IsCurrentH264LevelKnown && CurrentH264Level == LevelH264.Level_Invalid)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.H264Level;
                }

                // The stored integers are compared with the bounds times 1000, that is 50 to
                // 120000.
                if (settings.Video.TargetBitrate < (int)(MinVideoEncoderBitrate * 1000.0) ||
                    settings.Video.TargetBitrate > (int)(MaxVideoEncoderBitrate * 1000.0))
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.VideoTargetBitrate_OutOfRange;
                }

                // In VBR the target may not exceed the peak, and the peak must lie in 100..120000.
                // In CBR only the 7000 floor applies, because the setters keep the peak equal to
                // the target.
                if (!settings.Video.RateControl.UseConstantBitrate)
                {
                    if (settings.Video.TargetBitrate > settings.Video.RateControl.MaxBitrate)
                    {
                        newInvalidProperties |= InvalidPropertyForEncoder.VideoTargetBitrate_OverMaxBitrate;
                    }

                    if (settings.Video.RateControl.MaxBitrate < (int)(MinVideoBitratePeak * 1000.0) ||
                        settings.Video.RateControl.MaxBitrate > (int)(MaxVideoBitratePeak * 1000.0))
                    {
                        newInvalidProperties |= InvalidPropertyForEncoder.VideoMaxBitrate;
                    }
                }
                else if (settings.Video.RateControl.UseConstantBitrate)
                {
                    if (settings.Video.TargetBitrate < (int)(MinCBRVideoEncoderBitrate * 1000.0))
                        newInvalidProperties |= InvalidPropertyForEncoder.VideoTargetBitrate_CBRUnderMinBitrate;
                }

                // A crossed pair flags both fields; each value out of 0..51 also flags its own
                // field.
                if (settings.Video.RateControl.QPMin > settings.Video.RateControl.QPMax)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.QPMin | InvalidPropertyForEncoder.QPMax;
                }

                if (settings.Video.RateControl.QPMin < MinQPBoundary ||
                    settings.Video.RateControl.QPMin > MaxQPBoundary)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.QPMin;
                }

                if (settings.Video.RateControl.QPMax < MinQPBoundary ||
                   settings.Video.RateControl.QPMax > MaxQPBoundary)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.QPMax;
                }

                if (settings.Video.GOP.IFrameInterval < MinGopLength ||
                    settings.Video.GOP.IFrameInterval > MaxGopLength)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.IFrameInterval;
                }

                if (settings.Video.GOP.PFrameInterval < MinPFrameInterval ||
                    settings.Video.GOP.PFrameInterval > MaxPFrameInterval)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.PFrameInterval;
                }

                // When the I-frame interval is above 1, it must divide evenly by the P-frame
                // interval: 60 with 4 passes, while 30 with 4 fails with remainder 2. The zero
                // test keeps the modulo from dividing by zero.
                if ((settings.Video.GOP.PFrameInterval != 0) &&
                     (settings.Video.GOP.IFrameInterval > 1) && (settings.Video.GOP.IFrameInterval % settings.Video.GOP.PFrameInterval != 0))
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.IFrameInterval;
                }
            }

            if (settings.ContentTypesUsed.HasFlag(AVCombination.Audio))
            {
                // The upper bound is MaxAudioBitrate, which follows the input's sampling rate and
                // the profile.
                if (settings.Audio.Bitrate < MinAudioBitrate ||
                    settings.Audio.Bitrate > MaxAudioBitrate)
                {
                    newInvalidProperties |= InvalidPropertyForEncoder.AudioBitrate_OutOfRange;
                }
            }

            InvalidProperties = newInvalidProperties;
            // Passes on only whether any flag is set; the individual flags stay available through
            // InvalidProperties.
            UpdateHasInvalidSettings(InvalidProperties != 0);
        }

        protected void UpdateEncoderInformation(Dictionary<Guid, EncoderInformation> encoderInfos)
        {
            // Any notification received while an encoder is held leads to the full recompute
            // below, whether or not the dictionary has an entry for this encoder.
            if (encoderInfos is null || encoderModule is null) return;

            EncoderInformation info;
            // When this encoder has no entry, only the override flags are cleared; the override
            // values keep their last contents.
            if (encoderInfos.TryGetValue(encoderModule.ModuleID, out info))
            {
                IsAudioBitrateOverriden = info.IsAudioBitrateOverridden;
                AudioBitrateOverride = info.AudioBitrateOverride;
                IsAudioProfileOverridden = info.IsAudioAACProfileOverridden;
                AudioProfileOverride = info.AudioAACProfileOverride;
            }
            else
            {
                IsAudioBitrateOverriden = IsAudioProfileOverridden = false;
            }

            // UpdateEffectiveInputData already ends with a compatibility update, so the
            // compatibility check runs twice on this path.
            UpdateH264Level();
            UpdateEffectiveInputData();
            UpdateAudioSettingsCompatibility();
        }

        /// <summary>
        /// Reacts only to Modify changes of the AVProcessor directly feeding this encoder;
        /// additions, removals and changes to other modules are ignored.
        /// </summary>
        protected void OnProcessorChanged(IModule module, ModuleChangedType changeType)
        {
            if ((module is AVProcessor) && changeType == ModuleChangedType.Modify)
            {
                if (EncoderModule is not null && module.ModuleID == EncoderModule.In?.ModuleID)
                {
                    UpdateH264Level();
                    UpdateEffectiveInputData();
                    UpdateAudioSettingsCompatibility();
                }
            }
        }

        protected void UpdateAreSettingsDirty()
        {
        }

        /// <summary>
        /// The array contents are not read here. Any input-information update while an encoder is
        /// held triggers the same recompute as encoder information does.
        /// </summary>
        private void UpdateInformation(InputInformation[] info)
        {
            if (info is null || encoderModule is null) return;

            UpdateH264Level();
            UpdateEffectiveInputData();
            UpdateAudioSettingsCompatibility();
        }

        /// <summary>
        /// Follows Encoder -&gt; AVProcessor -&gt; AudioProcessorSource -&gt; AudioCapture to find
        /// the audio input port, then checks what the input constraints would change. A break in
        /// that chain, no matching input information or no audio signal leaves nothing to compare,
        /// and both settings are reported compatible.
        /// </summary>
        private void UpdateAudioSettingsCompatibility()
        {
            bool nothingToCompare = true;

            var avProcessor = (AVProcessor)encoderModule.In;
            var audioProcessorSource = avProcessor?.Ins?.FirstOrDefault(m => m is AudioProcessorSource) as AudioProcessorSource;
            var upstreamCapture = audioProcessorSource?.In as AudioCapture;
            if (upstreamCapture is not null)
            {
                // The input is matched by the capture's port index, and only the first match is
                // used.
                var upstreamInformation = informationObserver.InputInformation?.FirstOrDefault(i => i.PortIndex == upstreamCapture.PortIndex);
                if (upstreamInformation?.IsAudioSignalPresent == true)
                {
                    // The upstream has something, check validity
                    EncoderAudioSettings changedSettings = encoderModule.Settings.Audio.DeepClone() as EncoderAudioSettings;
                    
                    // EnforceConstraints works on the object returned by DeepClone, and that
                    // object's Bitrate and Profile are then compared with
                    // encoderModule.Settings.Audio.
                    try
                    {
                        bool isAudioChanged = false;

                        // Only SDI and analog audio inputs are checked. For any other type,
                        // isAudioChanged stays false and the sampling rate keeps its previous
                        // value, although MaxAudioBitrate is still recalculated.
                        if (upstreamInformation.Type == ConnectorsType.Sdi)
                        {
                            // Dividing by 1000 gives the rate in kHz for CalculateMaxAudioBitRate.
                            audioSamplingRateInKHz = ((SdiInputInformation)upstreamInformation).AudioParameters.SamplingRate / 1000;
                            isAudioChanged = AudioEncodingConstraints.EnforceConstraints(
                                            changedSettings,
                                            ((SdiInputInformation)upstreamInformation).AudioParameters.SamplingRate,
                                            ((SdiInputInformation)upstreamInformation).AudioParameters.SampleSize,
                                            ((SdiInputInformation)upstreamInformation).AudioParameters.ChannelCount);
                        }
                        else if (upstreamInformation.Type == ConnectorsType.AnalogAudio)
                        {
                            audioSamplingRateInKHz = ((AnalogAudioInputInformation)upstreamInformation).AudioParameters.SamplingRate / 1000;
                            isAudioChanged = AudioEncodingConstraints.EnforceConstraints(
                                            changedSettings,
                                            ((AnalogAudioInputInformation)upstreamInformation).AudioParameters.SamplingRate,
                                            ((AnalogAudioInputInformation)upstreamInformation).AudioParameters.SampleSize,
                                            ((AnalogAudioInputInformation)upstreamInformation).AudioParameters.ChannelCount);
                        }

                        // When nothing had to change, nothingToCompare stays true and both flags
                        // become true below, while CompatibleAudioBitrate keeps its previous
                        // value.
                        if (isAudioChanged)
                        {
                            // isAudioChanged means at least one setting was changed to accomodate the input
                            // We want very subtle indications, so compare bitrate and profile
                            IsAudioBitrateCompatibleWithInput = (changedSettings.Bitrate == encoderModule.Settings.Audio.Bitrate);
                            IsAudioProfileCompatibleWithInput = (changedSettings.Profile == encoderModule.Settings.Audio.Profile);
                            CompatibleAudioBitrate = changedSettings.Bitrate;
                            nothingToCompare = false;
                        }
                        // Recalculated on every pass with a signal present and no exception, even
                        // when no setting changed.
                        CalculateMaxAudioBitRate();
                    }
                    catch (ArgumentException)
                    {
                        // An ArgumentException from the constraints leaves both compatibility
                        // flags at their previous values and skips the MaxAudioBitrate update.
                        nothingToCompare = false;
                    }
                }
            }

            if (nothingToCompare)
            {
                // If you don't have much to compare with, you are for sure compatible with Input
                IsAudioBitrateCompatibleWithInput = true;
                IsAudioProfileCompatibleWithInput = true;
            }
        }

        /// <summary>
        /// Fills the ref values in priority order: first the encoder's own overrides, then the
        /// AVProcessor when it mixes several video sources or does not follow its single source,
        /// then the upstream VideoProcessorSource, VideoCapture and live input information. Each
        /// characteristic comes from the first source that has it, and anything not found keeps the
        /// caller's value. Returns true only when frame size, frame rate, pixel format and scan
        /// were all found.
        /// </summary>
        private bool FindEncoderInputCharacteristics(ref Size frameSize, ref FrameRate frameRate, ref PixelFormat pixelFormat, ref bool? isInterlaced)
        {
            bool isFrameSizeSet = false;
            bool isPixelFormatSet = false;
            bool isFrameRateSet = false;
            bool isInterlacedSet = false;

            // Without an encoder or an input, nothing is filled and false is returned; the PCM
            // update at the end is skipped as well.
            if (encoderModule?.In is null) return false;

            // If encoder has overriden some properties, it has priority
            if (encoderModule.Settings.Video.UseFrameSize)
            {
                frameSize = encoderModule.Settings.Video.FrameSize;
                isFrameSizeSet = true;
            }

            if (encoderModule.Settings.Video.UsePixelFormat)
            {
                pixelFormat = encoderModule.Settings.Video.PixelFormat;
                isPixelFormatSet = true;
            }

            // If AVProcessor has custom characteristics, use them
            AVProcessor avProcessor = encoderModule.In as AVProcessor;

            // Question: To determine influence of AVProcessor over Encoder, should
            // AVProcessorSettings.FollowSingleSourceSettings be considered?
            var videoInputCount = avProcessor.Ins.Where(m => m is VideoProcessorSource).Count();
            // With more than one video source, or when the AVProcessor does not follow a single
            // source, its frame size, format and rate take priority over the upstream chain, and
            // the scan is fixed to progressive.
            if (videoInputCount > 1 || !avProcessor.Settings.FollowSingleSourceSettings)
            {
                // Take away from AVProcessor what it can provide, leave be the rest
                if (!isFrameSizeSet && avProcessor.Settings.FrameSize != null)
                {
                    frameSize = avProcessor.Settings.FrameSize;
                    isFrameSizeSet = true;
                }
                if (!isPixelFormatSet)
                {
                    pixelFormat = avProcessor.Settings.PixelFormat;
                    isPixelFormatSet = true;
                }

                if (avProcessor?.Settings?.FrameRate != null)
                {
                    frameRate = avProcessor.Settings.FrameRate;
                    isFrameRateSet = true;
                }
                
                // AVProcessor frame rate doesn't affect scan
                isInterlaced = false;
                isInterlacedSet = true;
            }

            // The upstream walk runs whenever anything is still missing. It uses the first
            // VideoProcessorSource and needs that source to exist and to be fed by a VideoCapture.
            if (!isFrameSizeSet || !isFrameRateSet || !isPixelFormatSet || !isInterlacedSet)
            {
                // Just to make it understandable:
                // Encoder -> AVProcessor -> VideoProcessorSource -> VideoCapture -> Input(with current information)

                var videoProcessorSource = avProcessor.Ins.FirstOrDefault(m => m is VideoProcessorSource) as VideoProcessorSource;
                // Find FrameSize from upstream VideoProcessorSource if possible
                if (!isFrameSizeSet)
                {
                    // A configured SourceRegion's size is preferred over the size the live input
                    // reports.
                    if (videoProcessorSource?.Settings?.SourceRegion is not null)
                    {
                        frameSize = videoProcessorSource.Settings.SourceRegion.GetSize();
                        isFrameSizeSet = true;
                    }
                }

                // Find Pixel format from upstream VideoOutput
                VideoCapture videoCapture = videoProcessorSource.In as VideoCapture;
                if (!isPixelFormatSet)
                {
                    pixelFormat = videoCapture.Settings.PixelFormat;
                    isPixelFormatSet = true;
                }

                // Find Frame size, frame rate and scan from Input
                var upstreamInformation = informationObserver.InputInformation?.FirstOrDefault(i => i.PortIndex == videoCapture.PortIndex);
                // Live values are used only while a video signal is present. Without one, size,
                // rate and scan stay unfound unless set above, so the method returns false.
                if (upstreamInformation?.IsVideoSignalPresent == true)
                {
                    if (!isFrameSizeSet)
                    {
                        if (((SdiInputInformation)upstreamInformation)?.VideoParameters?.Mode?.FrameSize is not null)
                        {
                            frameSize = ((SdiInputInformation)upstreamInformation).VideoParameters.Mode.FrameSize;
                            isFrameSizeSet = true;
                        }
                    }

                    if (!isInterlacedSet)
                    {
                        if (((SdiInputInformation)upstreamInformation)?.VideoParameters?.Mode?.IsInterlaced is not null)
                        {
                            isInterlaced = ((SdiInputInformation)upstreamInformation).VideoParameters.Mode.IsInterlaced;
                            isInterlacedSet = true;
                        }
                    }

                    if (!isFrameRateSet)
                    {
                        if (((SdiInputInformation)upstreamInformation)?.VideoParameters?.Mode?.FrameRate is not null)
                        {
                            // The denominator is multiplied by the source's FrameRateDivider, so a
                            // divided source reports the reduced rate: 60/1 with a divider of 2
                            // becomes 60/2, that is 30 frames per second.
                            frameRate = new FrameRate
                            {
                                Numerator = ((SdiInputInformation)upstreamInformation).VideoParameters.Mode.FrameRate.Numerator,
                                Denominator = ((SdiInputInformation)upstreamInformation).VideoParameters.Mode.FrameRate.Denominator
                                                * videoProcessorSource?.Settings?.FrameRateDivider ?? 1,
                            };
                            isFrameRateSet = true;
                        }
                    }
                }
            }

            // Independent of the video search: the first AudioProcessorSource's AudioCapture sets
            // EnablePCMMode, so each call that gets past the early return also refreshes the PCM
            // flag.
            var audioSourceProcessor = avProcessor.Ins.Where(m => m is AudioProcessorSource).FirstOrDefault() as AudioProcessorSource;
            if (audioSourceProcessor is not null)
            {
                var audioCapture = audioSourceProcessor.In as AudioCapture;
                if (audioCapture != null)
                {
                    EnablePCMMode = audioCapture.Settings.EnablePCMMode;
                }
            }
            
            return (isFrameSizeSet && isFrameRateSet && isPixelFormatSet && isInterlacedSet);
        }

        /// <summary>
        /// Returns the first table level whose limits the frame meets, or Level_Invalid when none
        /// fits or the denominator is not positive. Sizes round up to whole 16x16 macroblocks and
        /// the per-second count rounds up too: 1280x720 gives 80*45 = 3600 per frame and 108000 per
        /// second at 30/1. The bitrate tested is the peak in VBR and the target in CBR.
        /// </summary>
        private LevelH264 GetH264Level(Size frameSize, FrameRate frameRate, bool isInterlace)
        {
            if (frameRate.Denominator > 0)
            {
                int macroBlocksPerFrame = ((frameSize.Width + 16 - 1) / 16) * ((frameSize.Height + 16 - 1) / 16);
                // The long multiply keeps a large per-frame count times the numerator from
                // overflowing int before the ceiling division.
                int macroBlocksPerSec = (int)((macroBlocksPerFrame * (long)frameRate.Numerator + frameRate.Denominator - 1L) / frameRate.Denominator);
                // Each row's bitrate limit is scaled by this factor over 4, so with High a 50000
                // row admits up to 62500. The High422..High444 range depends on the enum's
                // declared order.
                int maxBitRateFactor = VideoProfile == VideoEncodingProfile.High ? 5 :
                                       VideoProfile == VideoEncodingProfile.High10 ? 12 :
                                       (VideoProfile >= VideoEncodingProfile.High422 && VideoProfile <= VideoEncodingProfile.High444) ? 16 : 4;

                int myBitRate = encoderModule.Settings.Video.RateControl.MaxBitrate;
                if (encoderModule.Settings.Video.RateControl.UseConstantBitrate)
                {
                    myBitRate = encoderModule.Settings.Video.TargetBitrate;
                }

                // Scans rows in order and returns the first match, so rows must stay sorted from
                // lowest to highest level. The scan starts after the first row and stops at the
                // next row whose level is Level_Invalid, so the first row is skipped and the last
                // row ends the scan; moving either row or adding another Level_Invalid row would
                // change the result or run past the end of the table.
                for (int i = 1; LevelMaxProperties[i].Item1 != LevelH264.Level_Invalid; i++)
                {
                    if ((macroBlocksPerFrame <= LevelMaxProperties[i].Item2) &&
                         (macroBlocksPerSec <= LevelMaxProperties[i].Item3) &&
                         (myBitRate <= ((LevelMaxProperties[i].Item4 * maxBitRateFactor) / 4)))
                    {
                        // Progressive input accepts any fitting row, but interlaced input accepts
                        // only rows whose flag is false.
                        if (isInterlace == false || (isInterlace != LevelMaxProperties[i].Item5))
                            return LevelMaxProperties[i].Item1;
                    }
                }
            }

            return LevelH264.Level_Invalid;
        }

        /// <summary>
        /// Returns true only when every candidate source format is sub-optimal for the chosen
        /// format; a single acceptable source makes it false.
        /// </summary>
        private bool IsPixelFormatSubOptimal()
        {
            // This is used just to warn user about sub-optimal performance
            // Not taken into account in IsDirty or IsValid
            if (!encoderModule.Settings.Video.UsePixelFormat)
            {
                // Encoder keeps to upstream
                return false;
            }

            AVProcessor avProcessor = encoderModule.In as AVProcessor;
            var videoProcessorSources = avProcessor.Ins.Where(m => m is VideoProcessorSource);
            bool allSubOptimal = true;
            // The AVProcessor's format becomes a candidate under the same mixing condition that
            // FindEncoderInputCharacteristics uses.
            if (videoProcessorSources.Count() > 1 || !avProcessor.Settings.FollowSingleSourceSettings)
            {
                // Encoder takes AVProcessor suggestion
                if (!PixelFormatExtensions.IsPixelFormatSubOptimal(PixelFormat, avProcessor.Settings.PixelFormat))
                {
                    allSubOptimal = false;
                }
            }

            // Each VideoCapture feeding a source is a candidate. With no sources and no
            // AVProcessor candidate, nothing clears the flag and the result is true.
            foreach (VideoProcessorSource videoProcessorSource in videoProcessorSources)
            {
                VideoCapture videoCapture = videoProcessorSource.In as VideoCapture;
                if (videoCapture is not null)
                {
                    if (!PixelFormatExtensions.IsPixelFormatSubOptimal(PixelFormat, videoCapture.Settings.PixelFormat))
                    {
                        allSubOptimal = false;
                    }
                }
            }
            return allSubOptimal;
        }

        /// <summary>
        /// Multiplies the last known sampling rate, rounded to whole kHz by Convert.ToInt32, by 6
        /// for LC and by 3 for HEV1, each times the encoder's channel limit. Any other profile gets
        /// 3 times the rate with no channel factor. At 48 kHz this gives 288 or 144 per channel, or
        /// a flat 144. The encoder's configured profile is used, not the one the constraints chose.
        /// </summary>
        private void CalculateMaxAudioBitRate()
        {
            if (AudioProfile == AACProfile.LC)
            {
                MaxAudioBitrate = (int)(6 * Convert.ToInt32(audioSamplingRateInKHz) * AudioEncodingConstraints.MaximumNumberOfAudioChannelsSupportedByAACEncoder);
            }
            else if (AudioProfile == AACProfile.HEV1)
            {
                MaxAudioBitrate = (int)(3 * Convert.ToInt32(audioSamplingRateInKHz) * AudioEncodingConstraints.MaximumNumberOfAudioChannelsSupportedByAACEncoder);
            }
            else
            {
                MaxAudioBitrate = (int)(3 * Convert.ToInt32(audioSamplingRateInKHz));
            }
        }

        private void HandlePCMInfo(Guid guid, bool isRawCapture)
        {
            // Compares against the AVProcessor upstream of this encoder, so PCM notifications for
            // other pipelines are ignored. Without an encoder yet, there is nothing to compare.
            if (encoderModule is null) return;
            // The upstream AVProcessor is looked up again on each event, so the comparison uses
            // the pipeline as it is at that moment.
            Guid AVProcessorModId = pipelineService.GetUpstreamModuleOfType<AVProcessor>(encoderModule.ModuleID);
            if (guid == AVProcessorModId)
            {
                EnablePCMMode = isRawCapture;
            }
        }

        #endregion
    }
}
