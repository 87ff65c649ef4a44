/*
 * Binds a headphone (TRS) analog audio output to the UI: its volume and mute, the volume range the
 * device reports, and which input feeds it. Mute changes go straight to the device service, while
 * volume changes pass through a throttled dispatcher whose delegate is RequestHandler. The source
 * list is built from the information observer's inputs and the pipeline's capture modules, and
 * picking a source disconnects and reconnects pipeline modules. Pipeline and observer events
 * rebuild the list or refresh the range, and internalUpdate keeps assignments made during
 * construction or a settings reload from reaching the device.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// View model for headpone properties and audio module control
    /// </summary>
    public class HeadphoneViewModel : BaseViewModel, IIOPortInfo, IHeadphoneViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        private readonly IDeviceService deviceService;
        /// <summary>
        /// The constructor installs RequestHandler as this dispatcher's request delegate, and the
        /// Volume setter hands its requests to the dispatcher.
        /// </summary>
        private readonly IThrottledSettingsDispatcher volumeSettingThrottler;

        private readonly LocalizationService sharedLocalizer;

        private AnalogAudioOutput analogAudioOuputModule;

        #region IHeadphoneViewModel Members
        private double volume;
        private double currentVolumeInDb;
        private bool mute;
        private int minVolume;
        private int maxVolume; 
        private double minVolumeInDb; 
        private double maxVolumeInDb; 
        private double volumeStep; 
        private double tickFrequency; 
        private bool isAdjustable;
        /// <summary>
        /// Stays false until the first UpdateInformation call, which then adopts the device's
        /// reported dB level even when it equals the current one.
        /// </summary>
        private bool firstInfoUpdateDone = false;
        #endregion

        #region IIOPortInfo Source
        private IIOPortInfo audioSource;
        private ObservableCollection<IIOPortInfo> audioSources = new ObservableCollection<IIOPortInfo>();
        /// <summary>
        /// True while the constructor or a settings reload is assigning values, so the Mute and
        /// Volume setters and RequestHandler send nothing to the device. The constructor clears it
        /// as its last step.
        /// </summary>
        private bool internalUpdate = true;
        /// <summary>
        /// Placeholder entry that means no input is connected; AddEnabledAudioSource puts it first
        /// in audioSources.
        /// </summary>
        private readonly NoInputIOPort noAudioInputSelection = new NoInputIOPort();
        #endregion

        private WarningPropertyForHeadphone warningProperties;

        public HeadphoneViewModel( IPipelineService pipelineService
                                 , IInformationObserver informationObserver
                                 , IDeviceService deviceService
                                 , ISettingsObserver settingsObserver
                                 , IThrottledSettingsDispatcher throttledSettingsDispatcher
                                 , LocalizationService sharedLocalizer
                                 , IModule module) 
            : base(settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.deviceService = deviceService;
            volumeSettingThrottler = throttledSettingsDispatcher;
            this.sharedLocalizer = sharedLocalizer;

            this.pipelineService.TalkbackChanged += TalkbackChanged;
            // Construction fails when the information observer has no TRS output connector; the
            // index itself is not used further in the constructor.
            int portIndex = this.informationObserver.GetConnectorPortIndex(ConnectorTypeInfo.TRS, false);
            if (portIndex == -1)
            {
                throw new ArgumentOutOfRangeException(nameof(portIndex), "The port index for the headphone connector should not be negative");
            }
            analogAudioOuputModule = module as AnalogAudioOutput;

            this.informationObserver.OutputInformationChanged       += UpdateInformation;
            volumeSettingThrottler.SettingsRequestDelegate          = RequestHandler;
            // The exposed PortIndex is one higher than the module's own port index, and the
            // module's index is still the one used for device calls and lookups.
            PortIndex                                               = analogAudioOuputModule.PortIndex + 1;
            Module                                                  = analogAudioOuputModule;

            // Mute and Volume are set before the volume range below, so the dB value computed in
            // the Volume setter uses a zero range and is recomputed at the end. Because
            // internalUpdate is still true, neither assignment reaches the device.
            var outputDynamicSettings = SettingsObserver.DynamicSettings?.OutputsSettings?.FirstOrDefault(o => o.PortIndex == analogAudioOuputModule.PortIndex);
            Mute = outputDynamicSettings?.Mute ?? false;
            Volume = outputDynamicSettings?.Volume ?? 0;

            AnalogAudioOutputInformation analogAudioOutInfo = this.informationObserver.OutputInformation.FirstOrDefault(i => i.PortIndex == analogAudioOuputModule.PortIndex) as AnalogAudioOutputInformation; 
            MinVolume       = analogAudioOutInfo?.MinVolume ?? 0;
            MaxVolume       = analogAudioOutInfo?.MaxVolume ?? 100;
            MinVolumeInDb   = analogAudioOutInfo?.MinVolumeInDb ?? 0;
            MaxVolumeInDb   = analogAudioOutInfo?.MaxVolumeInDb ?? 0;
            // This is one volume unit in dB. For example, a 0..100 range mapped to -60..0 dB gives
            // 60 / 100 = 0.6 dB per unit.
            VolumeStep      = (MaxVolumeInDb - MinVolumeInDb) / (MaxVolume - MinVolume);
            CurrentVolumeInDb = ComputeVolumeInDb(volume);

            AddEnabledAudioSource();
            // Registers this headphone as a port with the pipeline service; Dispose removes it
            // again.
            this.pipelineService.PortInformationChanged(this);

            pipelineService.PortInfoChanged += AudioEnable_PropertyChanged;

            // Assigned to the field rather than the property, so the existing pipeline connection
            // is only read and is not rebuilt.
            audioSource = GetAudioSelection();

            internalUpdate = false;
        }

        #region IIOPortInfo Source

        public ObservableCollection<IIOPortInfo> AudioSources { get => audioSources; }
        public IIOPortInfo AudioSource
        {
            get => audioSource; 
            set
            {
                // This is a reference comparison, so choosing the same entry again does nothing.
                // The field is set before SetAudioSelection because that method reads audioSource,
                // not its argument.
                if (audioSource != value)
                {
                    audioSource = value;
                    SetAudioSelection(value);
                    RefreshHasWarningProperties();
                    OnPropertyChanged(nameof(AudioSource));
                }
            }
        }
        #endregion

        public IModule Module { get; } 

        #region IHeadphoneViewModel Members

        public string PortName
        {
            get => (string)sharedLocalizer.GetLocalizedHtmlString(nameof(Resources.Headphone));
            set { }
        }

        public double Volume
        {
            get => volume;  
            set
            {
                // The dB readout is updated from the new slider position before the field changes.
                // The device request carries the value truncated to an int, goes through the
                // throttler, and is skipped during internal updates.
                if (volume != value)
                {
                    CurrentVolumeInDb = ComputeVolumeInDb(value);
                    SetValue(ref volume, value);
                    if (!internalUpdate)
                    {
                        volumeSettingThrottler?.Set(new AnalogAudioOutputVolumeRequest(analogAudioOuputModule.PortIndex, (int)value));
                    }
                }
            }
        }

        public double CurrentVolumeInDb
        {
            get => currentVolumeInDb;  
            set => SetValue(ref currentVolumeInDb, value);   
        }

        public double MinVolumeInDb
        {
            get => minVolumeInDb;
            set => SetValue(ref minVolumeInDb, value);
        }

        public double MaxVolumeInDb
        {
            get => maxVolumeInDb;
            set => SetValue(ref maxVolumeInDb, value);
        }

        public double VolumeStep
        {
            get => volumeStep;   
            set => SetValue(ref volumeStep, value);   
        }

        public double TickFrequency
        {
            get => tickFrequency;   
            set => SetValue(ref tickFrequency, value);
        }

        public bool Mute
        { 
            get => mute;   
            set
            {
                // A change is sent only when SetValue reports one and no internal update is in
                // progress. The returned task is not awaited, so the setter returns before the
                // device responds.
                if (SetValue(ref mute, value) && !internalUpdate)
                {
                    deviceService.SetAudioOutputMuteAsync(analogAudioOuputModule.PortIndex, value).ConfigureAwait(false);
                }
            }
        }

        public int MinVolume
        { 
            get => minVolume; 
            set => SetValue(ref minVolume, value);
        }

        public int MaxVolume
        { 
            get => maxVolume; 
            set => SetValue(ref maxVolume, value);
        }

        public bool IsAdjustable
        {
            get => isAdjustable;
            set => SetValue(ref isAdjustable, value);
        }

        /// <summary>
        /// The headphone entry always reports a signal, compatible audio and an enabled state, and
        /// assignments to these properties are ignored.
        /// </summary>
        public bool IsSignalPresent { get => true; set { } }

        public bool IsAudioFrequencyFullyCompatible => true;
        
        public bool IsEnabled => true;

        public WarningPropertyForHeadphone WarningProperties
        {
            get => warningProperties;
            private set => SetValue(ref warningProperties, value);
        }

        public int PortIndex { get; private set; }

        #endregion

        public override void Dispose()
        {
            // Undoes the constructor's port registration and event subscriptions before the base
            // class disposes.
            pipelineService.RemovePortInformation(this);
            pipelineService.PortInfoChanged -= AudioEnable_PropertyChanged;
            pipelineService.TalkbackChanged -= TalkbackChanged;
            informationObserver.OutputInformationChanged -= UpdateInformation;
            base.Dispose();

        }

        /// <summary>
        /// On a settings change, the output module is looked up again by the TRS connector's port
        /// index among the pipeline's analog output modules. Mute, volume and the selected source
        /// are then reloaded with internalUpdate set, so nothing goes back to the device. With no
        /// TRS connector, the current state is kept. The volume range is not reloaded here;
        /// UpdateInformation supplies it.
        /// </summary>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            int portIndex = informationObserver.GetConnectorPortIndex(QUALETRO.Types.ConnectorTypeInfo.TRS, false);
            if (portIndex != -1)
            {
                internalUpdate = true;
                analogAudioOuputModule = pipelineService.GetModules(typeof(AnalogAudioOutput)).FirstOrDefault(m => ((AnalogAudioOutput)m).PortIndex == portIndex) as AnalogAudioOutput;
                PortIndex = analogAudioOuputModule.PortIndex + 1;

                var outputDynamicSettings = SettingsObserver.DynamicSettings?.OutputsSettings?.FirstOrDefault(o => o.PortIndex == analogAudioOuputModule.PortIndex);
                Mute = outputDynamicSettings?.Mute ?? false;
                Volume = outputDynamicSettings?.Volume ?? 0;

                // This is a field assignment, so the reloaded selection is not pushed into the
                // pipeline and no AudioSource change is raised.
                audioSource = GetAudioSelection();

                internalUpdate = false;
            }
            base.WorkingCopySettingsChanged(settings);
        }

        /// <summary>
        /// Handles output information updates. When there is no entry for this port, the values
        /// fall back to a 0..100 range with 0 dB at both ends and a non-adjustable volume.
        /// </summary>
        private void UpdateInformation(QUALETRO.Types.OutputInformation[] info)
        {
            AnalogAudioOutputInformation analogAudioOutInfo = info.FirstOrDefault(i => i.PortIndex == analogAudioOuputModule.PortIndex) as AnalogAudioOutputInformation; 
            IsAdjustable = analogAudioOutInfo?.IsVolumeAdjustable ?? false;
            MinVolume = analogAudioOutInfo?.MinVolume ?? 0;
            MaxVolume = analogAudioOutInfo?.MaxVolume ?? 100;
            MinVolumeInDb = analogAudioOutInfo?.MinVolumeInDb ?? 0;
            MaxVolumeInDb = analogAudioOutInfo?.MaxVolumeInDb ?? 0;
            // The device's dB reading replaces the computed value whenever it differs, and always
            // on the first update.
            if ((analogAudioOutInfo?.CurrentVolumeInDb ?? 0) != CurrentVolumeInDb || !firstInfoUpdateDone)
            {
                firstInfoUpdateDone = true;
                CurrentVolumeInDb = analogAudioOutInfo?.CurrentVolumeInDb ?? 0;
                OnPropertyChanged();
            }
            // Step and tick spacing come from the new range. For -60..0 dB over 0..100, this gives
            // a 0.6 dB step and a tick every 6 dB.
            VolumeStep = (MaxVolumeInDb - MinVolumeInDb) / (MaxVolume - MinVolume);
            TickFrequency = (MaxVolumeInDb - MinVolumeInDb) / 10;
        }

        /// <summary>
        /// Called by the throttled dispatcher with queued requests. A null request yields
        /// InvalidParameters and any request during an internal update yields NotRun. Only volume
        /// requests are forwarded to the device; other types return the NotRun result tagged with
        /// this method's name.
        /// </summary>
        private async Task<Result> RequestHandler(object baseSettingsRequest)
        {
            if (baseSettingsRequest == null)
            {
                return new Result(ResultValue.InvalidParameters);
            }
            if (internalUpdate)
            {
                return new Result(ResultValue.NotRun);
            }
            Result result = new Result(ResultValue.NotRun, nameof(RequestHandler));
            if (baseSettingsRequest is AnalogAudioOutputVolumeRequest)
            {
                var analogRequest = baseSettingsRequest as AnalogAudioOutputVolumeRequest;
                (result, _) = await deviceService.SetAudioOuputVolumeAsync(analogRequest.PortIndex, analogRequest.Volume).ConfigureAwait(false);
            }
            return result;
        }

        /// <summary>
        /// Maps slider units to dB linearly. With MinVolume 0, MinVolumeInDb -60 and VolumeStep
        /// 0.6, a volume of 50 gives -60 + 50 × 0.6 = -30 dB.
        /// </summary>
        private double ComputeVolumeInDb(double volume)
        {
            return MinVolumeInDb + (volume - MinVolume) * VolumeStep;
        }

        #region IIOPortInfo Source

        /// <summary>
        /// Finds the list entry for the capture module currently connected to the output's input.
        /// When nothing is connected, it returns the no-input entry if that entry is listed,
        /// otherwise null. A connected capture with no matching input entry, or any exception,
        /// returns the no-input entry.
        /// </summary>
        private IIOPortInfo GetAudioSelection()
        {
            try
            {
                if(analogAudioOuputModule.In == null)
                {
                    return audioSources.FirstOrDefault(m => m == noAudioInputSelection);
                }

                var portIndex   = Pipeline.GetCapturePortIndex(analogAudioOuputModule.In);
                // The Direction check casts the entry to GenericIOPort, and it is evaluated only
                // after the port index matches; an exception there is handled by the catch below.
                var source      = audioSources.FirstOrDefault(m => m.PortIndex == portIndex && ((GenericIOPort)m).Direction == QUALETRO.Types.ConnectorsDirection.Input);
                if (source != null)
                {
                    return source;
                }
                return noAudioInputSelection;
            }
            catch (Exception)
            {
                return noAudioInputSelection;
            }
        }

        /// <summary>
        /// Rewires the pipeline to the current audioSource. Whatever feeds the output is
        /// disconnected first, then the capture module whose capture port index equals the
        /// selection's PortIndex is connected. The no-input selection, or a selection with no
        /// matching module, leaves the output unconnected.
        /// </summary>
        private void SetAudioSelection(IIOPortInfo selection)
        {
            if( analogAudioOuputModule.In != null)
            {
                pipelineService.Pipeline.Disconnect(analogAudioOuputModule.In, analogAudioOuputModule);
            }
            if (audioSource != null && audioSource != noAudioInputSelection)
            {
                var module = pipelineService.Pipeline.Modules.FirstOrDefault(m => Pipeline.IsAnAudioCaptureModule(m) && Pipeline.GetCapturePortIndex(m) == audioSource.PortIndex);
                if (module != null)
                {
                    pipelineService.Pipeline.Connect(module, analogAudioOuputModule);
                }
            }
        }

        /// <summary>
        /// Handles pipeline port changes, and only analog capture ports change the list: enabling
        /// one appends an entry and disabling one removes the matching input entry. The previous
        /// selection is then kept if it is still listed; otherwise the selection falls back to
        /// index 0, which AddEnabledAudioSource fills with the no-input entry.
        /// </summary>
        private void AudioEnable_PropertyChanged(IIOPortInfo info)
        {
            var oldInfo = audioSource;

            if (info is AnalogAudioCaptureViewModel)
            {
                var sourceInfo  = informationObserver.InputInformation.FirstOrDefault(m => m.Type == QUALETRO.Types.ConnectorsType.AnalogAudio && m.PortIndex == ((AnalogAudioCapture)info.Module).PortIndex);
                if (info.IsEnabled)
                {
                    // If this analog input has no information, sourceInfo is null and this throws.
                    var module              = pipelineService.GetModules(typeof(QUALETRO.Types.AnalogAudioCapture)).FirstOrDefault(m => ((QUALETRO.Types.AnalogAudioCapture)m).PortIndex == sourceInfo.PortIndex);
                    var countOfVideoModules = pipelineService.GetModules(typeof(QUALETRO.Types.VideoCapture)).Count;
                    // Analog connector names are indexed after the video captures, so the video
                    // capture count is subtracted from the port index. The last argument is true
                    // here, where SDI entries pass the measured signal presence.
                    var newModule           = new GenericIOPort(module, sourceInfo.PortIndex, SettingsObserver.GetConnectorName(sourceInfo.PortIndex - countOfVideoModules, sourceInfo.Type, QUALETRO.Types.ConnectorsDirection.Input), true);
                    audioSources.Add(newModule);
                }
                else
                {
                    var module = audioSources.FirstOrDefault(m => m.PortIndex == sourceInfo.PortIndex && ((GenericIOPort)m).Direction == ConnectorsDirection.Input) as GenericIOPort;
                    if (module != null)
                    {
                        audioSources.Remove(module);
                    }
                }
            }

            if (audioSources.IndexOf(oldInfo) != -1)
            {
                // oldInfo is still the current selection, so this assignment leaves the pipeline
                // untouched; only the fallback below changes the selection.
                AudioSource = oldInfo;
            }
            else
            {
                AudioSource = audioSources[0];
            }

            OnPropertyChanged();
        }

        /// <summary>
        /// Rebuilds the source list from scratch. The no-input entry comes first, then each SDI
        /// input, then enabled analog inputs whose capture is set to pass through, and finally the
        /// first microphone capture when it is enabled. Every input port gets a new entry object,
        /// which matters for the reference comparison in AudioSource.
        /// </summary>
        private void AddEnabledAudioSource()
        {
            audioSources.Clear();
            audioSources.Add(noAudioInputSelection);
            for (int i = 0; i < informationObserver.InputCount; i++)
            {
                QUALETRO.Types.InputInformation sourceInfo = informationObserver.InputInformation[i];
                if (sourceInfo.Type == QUALETRO.Types.ConnectorsType.Sdi)
                {
                    var module = pipelineService.GetModules(typeof(QUALETRO.Types.AudioCapture)).FirstOrDefault(m => ((QUALETRO.Types.AudioCapture)m).PortIndex == sourceInfo.PortIndex);
                    var newModule = new GenericIOPort(module, sourceInfo.PortIndex, SettingsObserver.GetConnectorName(sourceInfo.PortIndex, sourceInfo.Type, QUALETRO.Types.ConnectorsDirection.Input), informationObserver.IsSignalPresent(sourceInfo.PortIndex, sourceInfo.Type, QUALETRO.Types.AVCombination.Audio, QUALETRO.Types.ConnectorsDirection.Input));
                    audioSources.Add(newModule);
                }
                else if (sourceInfo.Type == QUALETRO.Types.ConnectorsType.AnalogAudio && sourceInfo.IsEnabled && informationObserver.SubsystemID != (int)UnitSubSystemID.MonarchEdgeDecoder)
                {
                    var module              = pipelineService.GetModules(typeof(QUALETRO.Types.AnalogAudioCapture)).FirstOrDefault(m => ((QUALETRO.Types.AnalogAudioCapture)m).PortIndex == sourceInfo.PortIndex);
                    if((module as AnalogAudioCapture).Settings.UserAction == QUALETRO.Types.UserAction.Passthrough)
                    {
                        var countOfVideoModules = pipelineService.GetModules(typeof(QUALETRO.Types.VideoCapture)).Count;
                        // With a single analog capture module, the connector name index is -1;
                        // otherwise it is the port index minus the number of video captures, as in
                        // AudioEnable_PropertyChanged.
                        var deltaPortIndex = pipelineService.GetModules(typeof(QUALETRO.Types.AnalogAudioCapture)).Count() == 1 ? -1 : sourceInfo.PortIndex - countOfVideoModules;
                        var newModule = new GenericIOPort(module, sourceInfo.PortIndex, SettingsObserver.GetConnectorName(deltaPortIndex, sourceInfo.Type, QUALETRO.Types.ConnectorsDirection.Input), true);
                        audioSources.Add(newModule);
                    }
                }
            }
            
            if (pipelineService.MicrophoneAudioCapture.Any() && pipelineService.MicrophoneAudioCapture.FirstOrDefault().IsEnabled)
            {
                audioSources.Add(pipelineService.MicrophoneAudioCapture.FirstOrDefault());
            }
        }

        #endregion

        private void RefreshHasWarningProperties()
        {
            // The no-signal flag is set when the selected source reports no signal; otherwise the
            // warning goes back to None.
            var warningProperties = WarningPropertyForHeadphone.None;
            if (!audioSource.IsSignalPresent)
            {
                warningProperties |= WarningPropertyForHeadphone.InputSignal_NoPresent;
            }
            WarningProperties = warningProperties;
        }

        /// <summary>
        /// Talkback changes rebuild the list. Because input entries are new objects, a selected
        /// input port comes back as a different reference, so the AudioSource setter runs and the
        /// pipeline is reconnected to it.
        /// </summary>
        private void TalkbackChanged()
        {
            AddEnabledAudioSource();
            AudioSource = GetAudioSelection();
        }
    }
}
