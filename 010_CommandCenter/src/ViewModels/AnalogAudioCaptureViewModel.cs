/*
 * Binds one analog audio input port to the UI. It loads the port's mute and gain from the dynamic
 * settings, takes the raw and dB gain ranges from the information observer, and refreshes them
 * whenever InputInformationChanged fires. User gain changes are queued on the throttled
 * dispatcher, which calls back into RequestHandler to reach the device service, while mute changes
 * go directly to the device service. The view model registers itself with the pipeline service
 * when created, and Dispose removes that registration and the event handler.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;


namespace CommandCenter.ViewModels
{
    public class AnalogAudioCaptureViewModel : BaseViewModel, IDisposable, IAnalogAudioCaptureViewModel, IBaseViewModel, IIOPortInfo
    {
        #region Fields

        private readonly IInformationObserver informationObserver;
        private readonly IPipelineService pipelineService;
        private readonly IDeviceService deviceService;
        private readonly IThrottledSettingsDispatcher volumeSettingThrottler;
        private readonly LocalizationService sharedLocalizer;

        private AnalogAudioCapture analogAudioCaptureModule;
        /// <summary>
        /// Same instance as Settings.ConnectorIdentifiers, so the PortName setter writes straight
        /// into the shared settings object.
        /// </summary>
        private ConnectorIdentifiers connectorIdentifiers;
        /// <summary>
        /// Deep clone taken at construction, so later edits made through connectorIdentifiers do
        /// not reach it.
        /// </summary>
        private ConnectorIdentifiers referenceConnectorIdentifiers;
        private string fixedName;
        /// <summary>
        /// Raw gain step exposed as Gain; CurrentGainInDb holds the matching dB value.
        /// </summary>
        private double volume;
        private double currentGainInDb;
        private bool mute;
        private int minGain;
        private int maxGain;
        private double minGainInDb;
        private double maxGainInDb;
        private double volumeStep;
        private double tickFrequency;
        private bool isSignalPresent;
        /// <summary>
        /// Forces the first information update to write CurrentGainInDb even when it already equals
        /// the reported value.
        /// </summary>
        private bool firstInfoUpdateDone;

        /// <summary>
        /// Starts true so the Mute and Gain values loaded in the constructor are not pushed back to
        /// the device; the constructor clears it at its end, and it is not set again in this class.
        /// </summary>
        private bool internalUpdate = true;

        #endregion

        #region Constructors

        public AnalogAudioCaptureViewModel(IPipelineService pipelineService, IInformationObserver informationObserver,
            IDeviceService deviceService, ISettingsObserver settingsObserver,
            IThrottledSettingsDispatcher throttledSettingsDispatcher, LocalizationService sharedLocalizer, IModule module) : base(settingsObserver)
        {
            isSignalPresent = true;
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver; ;
            this.deviceService = deviceService;
            this.volumeSettingThrottler = throttledSettingsDispatcher;
            this.sharedLocalizer = sharedLocalizer;

            Settings = settingsObserver.Settings;

            this.analogAudioCaptureModule = module as AnalogAudioCapture;
            this.connectorIdentifiers = this.Settings.ConnectorIdentifiers;
            this.referenceConnectorIdentifiers = this.Settings.ConnectorIdentifiers.DeepClone() as ConnectorIdentifiers;

            this.informationObserver.InputInformationChanged += UpdateInformation;

            // The dispatcher calls RequestHandler for each gain request the Gain setter queues.
            volumeSettingThrottler.SettingsRequestDelegate = RequestHandler;
            // Stored one-based; WorkingCopySettingsChanged subtracts one to find the module again,
            // e.g. module port 0 is shown as 1.
            this.PortIndex = analogAudioCaptureModule.PortIndex + 1;
            Module = analogAudioCaptureModule;

            // The inputs list or this port's entry may be absent, in which case mute defaults to
            // false and gain to 0.
            var audioInputSettings = SettingsObserver.DynamicSettings?.InputsSettings?.FirstOrDefault(
                o => o.PortIndex == analogAudioCaptureModule.PortIndex);
            Mute = audioInputSettings?.Mute ?? false;
            Gain = audioInputSettings?.Gain ?? 0;

            var info =
                this.informationObserver.InputInformation.FirstOrDefault(i =>
                        i.PortIndex == analogAudioCaptureModule.PortIndex) as
                    AnalogAudioInputInformation; // Cast since We are in Analog Audio Capture VM
            // Without information for this port, the raw range defaults to 0..100 and both dB
            // limits default to 0.
            MinGain = info?.MinGain ?? 0;
            MaxGain = info?.MaxGain ?? 100;
            MinGainInDb = info?.MinGainInDb ?? 0;
            MaxGainInDb = info?.MaxGainInDb ?? 0;

            // dB per raw gain step, e.g. raw 0..100 over -40..10 dB gives 50 / 100 = 0.5 dB; equal
            // raw limits make this a division by zero, giving an infinite or NaN step.
            GainStep = ((MaxGainInDb - MinGainInDb) / (MaxGain - MinGain));
            FixedName = (string)sharedLocalizer.GetLocalizedHtmlString("AnalogAudioInput");

            // Announces this port to the pipeline service; Dispose undoes this with
            // RemovePortInformation.
            this.pipelineService.PortInformationChanged(this);

            internalUpdate = false;

        }
        #endregion

        #region Properties
        public IModule Module
        {
            get => analogAudioCaptureModule;
            set
            {
                // A value that is not an AnalogAudioCapture casts to null; no change notification
                // is raised here.
                if (this.analogAudioCaptureModule != value as AnalogAudioCapture)
                {
                    this.analogAudioCaptureModule = value as AnalogAudioCapture;
                }
            }
        }

        public string PortName
        {
            // The getter returns the localized label, independent of what the setter stored in
            // connectorIdentifiers.
            get { return (string)sharedLocalizer.GetLocalizedHtmlString("AnalogAudioInput"); }
            set { if (this.connectorIdentifiers.AnalogAudioInput1 != value) { this.connectorIdentifiers.AnalogAudioInput1 = value; OnPropertyChanged(); } }
        }

        public string FixedName
        {
            get => this.fixedName;
            set => SetValue(ref fixedName, value);
        }

        public bool IsSignalPresent
        {
            get => this.isSignalPresent;
            set => SetValue(ref this.isSignalPresent, value);
        }

        public int PortIndex { get; private set; }

        public UserAction UserAction
        {
            get => this.analogAudioCaptureModule.Settings.UserAction;
            set
            {
                // The action lives in the module's settings, so a change is stored there and
                // reported to the pipeline service before the UI is notified.
                if (this.analogAudioCaptureModule.Settings.UserAction != value)
                {
                    this.analogAudioCaptureModule.Settings.UserAction = value;
                    this.pipelineService.PortInformationChanged(this);

                    OnPropertyChanged();
                }
            }
        }

        public bool IsEnabled => UserAction is UserAction.Enable;

        public bool IsAudioFrequencyFullyCompatible => true;

        public double Gain
        {
            get => volume;
            set
            {
                // CurrentGainInDb is recomputed from the range and step held at this moment,
                // before the raw value is stored.
                if (this.volume != value)
                {
                    this.CurrentGainInDb = this.ComputeGainInDb(value);
                    this.SetValue(ref this.volume, value);

                    if (internalUpdate == false)
                    {
                        // Only user changes are queued. The raw value is truncated to int, e.g.
                        // 42.7 becomes 42.
                        volumeSettingThrottler?.Set(new AnalogAudioInputGainRequest(this.analogAudioCaptureModule.PortIndex, (int)value));
                    }
                }
            }
        }

        public double CurrentGainInDb
        {
            get => this.currentGainInDb;
            set => SetValue(ref this.currentGainInDb, value);
        }

        public double MinGainInDb
        {
            get => this.minGainInDb;
            set => SetValue(ref this.minGainInDb, value);
        }

        public double MaxGainInDb
        {
            get => this.maxGainInDb;
            set => SetValue(ref this.maxGainInDb, value);
        }

        public double GainStep
        {
            get => this.volumeStep;
            set => SetValue(ref this.volumeStep, value);
        }

        public double TickFrequency
        {
            get => this.tickFrequency;
            set => SetValue(ref this.tickFrequency, value);
        }

        public bool Mute
        {
            get => mute;
            set
            {
                // SetValue returns true only when the value changed, so repeated values send
                // nothing. The device call's task is not awaited, so the setter returns before
                // that call finishes.
                if (SetValue(ref mute, value) && !internalUpdate)
                {
                    this.deviceService.SetAudioInputMudeAsync(this.analogAudioCaptureModule.PortIndex, value).ConfigureAwait(false);
                }
            }
        }

        public int MinGain
        {
            get => minGain;
            set => this.SetValue(ref minGain, value);
        }

        public int MaxGain
        {
            get => maxGain;
            set => this.SetValue(ref maxGain, value);
        }
        #endregion

        public override void Dispose()
        {
            // Reverses the constructor's pipeline registration and its InputInformationChanged
            // subscription; the base then unsubscribes from settings changes.
            this.pipelineService.RemovePortInformation(this);
            informationObserver.InputInformationChanged -= UpdateInformation;
            base.Dispose();
        }

        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            // Rebinds to the module in the pipeline whose zero-based port matches; if none is
            // found, the current module is kept.
            var updatedModule = this.pipelineService
                .GetModules(typeof(AnalogAudioCapture))
                .FirstOrDefault(m => ((AnalogAudioCapture)m).PortIndex == this.PortIndex - 1);
            if (updatedModule != null)
            {
                Module = updatedModule;
            }
            base.WorkingCopySettingsChanged(settings);
        }

        private void UpdateInformation(InputInformation[] info)
        {
            // Missing information for this port makes each range value below fall back to 0.
            var audioInputInfo =
                info.FirstOrDefault(i => i.PortIndex == this.analogAudioCaptureModule.PortIndex) as
                    AnalogAudioInputInformation; // Cast since We are in Analog Audio Capture VM

            // Any information event marks the signal as present, whatever the event contains.
            IsSignalPresent = true;
            MinGain = audioInputInfo?.MinGain ?? 0;
            MaxGain = audioInputInfo?.MaxGain ?? 0;
            MinGainInDb = audioInputInfo?.MinGainInDb ?? 0;
            MaxGainInDb = audioInputInfo?.MaxGainInDb ?? 0;

            // The dB value is copied only when it differs from the current one or on the first
            // update. With no information, the nullable comparison is unequal, so the value
            // becomes 0.
            if (audioInputInfo?.CurrentGainInDb != CurrentGainInDb || !firstInfoUpdateDone)
            {
                firstInfoUpdateDone = true;
                CurrentGainInDb = audioInputInfo?.CurrentGainInDb ?? 0;
            }

            GainStep = ((MaxGainInDb - MinGainInDb) / (MaxGain - MinGain));
            // The raw range is divided by 10 as integers, e.g. raw 0..100 over 50 dB gives 50 / 10
            // = 5 dB per tick; a raw range under 10 gives a divisor of 0.
            TickFrequency = ((MaxGainInDb - MinGainInDb) / ((MaxGain - MinGain) / 10));

        }

        /// <summary>
        /// Called by the throttled dispatcher. It rejects null, refuses every request while
        /// internalUpdate is set, forwards gain requests to the device service, and answers any
        /// other request type with NotImplemented.
        /// </summary>
        private async Task<Result> RequestHandler(object baseSettingsRequest)
        {
            if (baseSettingsRequest is null)
            {
                return new Result(ResultValue.InvalidParameters);
            }

            if (this.internalUpdate)
            {
                return new Result(ResultValue.NotImplemented);
            }

            var result = new Result(ResultValue.NotImplemented, "RequestHandler");
            if (baseSettingsRequest is AnalogAudioInputGainRequest)
            {
                var request = (baseSettingsRequest as AnalogAudioInputGainRequest);
                (result, _) = await this.deviceService.SetAudioInputGainAsync(request.PortIndex, request.Gain).ConfigureAwait(false);

            }
            return result;
        }

        private double ComputeGainInDb(double volume)
        {
            // Linear map from raw step to dB, e.g. raw 60 with MinGain 0, MinGainInDb -40 and step
            // 0.5 gives -40 + 60 * 0.5 = -10 dB.
            return MinGainInDb + (volume - MinGain) * GainStep;
        }
    }
}
