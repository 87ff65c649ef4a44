/*
 * Binds an editing view to the settings of one MPEG-2 transport-stream streamer module. Almost
 * every property reads and writes straight through to `streamerModule.Settings`, and most setters
 * then raise a change and re-run `UpdateHasInvalidSettings`. That method rebuilds a set of
 * invalid-property flags covering addresses, time to live, audio pairs, custom PIDs and service
 * text, and tells the pipeline service when the set changes. Selected audio pairs are bits in one
 * integer mask. The transcoding input list holds unconnected SRT streamers behind a "none" entry,
 * and choosing one replaces the streamer's input with a new SRT net receiver. The constructor
 * subscribes to the pipeline's `ModuleChanged` event and `Dispose` unsubscribes, so the service
 * holds a reference to this object until `Dispose` runs.
 */
#region Imports
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Utilities.Internal.Shared;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using QUALETRO.Types.Extensions;
#endregion

namespace CommandCenter.ViewModels{
    /// <summary>
    /// Implements Streamer MPEG2 ViewModel
    /// </summary>
    public class StreamerMPEG2ViewModel : StreamerBaseViewModel<MPEG2TSSettings>, IStreamerMPEG2ViewModel
    {
        /// <summary>
        /// Kept alongside the base copy so module lookups, connect and disconnect calls, and change
        /// notifications all go through the same service instance.
        /// </summary>
        private readonly IPipelineService pipelineService;
        /// <summary>
        /// Source of live input information, used here to read the source frame size and to decide
        /// whether ancillary data is available.
        /// </summary>
        IInformationObserver informationObserver;

        /// <summary>
        /// Backing field that the `StreamerModule` setter and `StreamerChanged` write directly.
        /// Those paths therefore update the selection without calling `UpdateTranscodingSettings`,
        /// so they do not rewire the pipeline.
        /// </summary>
        IModule? selectedTranscodingInput;

        /// <summary>
        /// These UI enable states are not stored in the settings. Only the `RoutingScheme` setter
        /// changes them, and both start as true.
        /// </summary>
        bool isTimeToLiveEnabled = true;
        public bool IsTimeToLiveEnabled {
            get {
                return isTimeToLiveEnabled;
            }
            set
            {
                this.SetValue(ref isTimeToLiveEnabled, value);
            }
        }
        bool isMulticastEnabled = true;
        public bool IsMulticastEnabled
        {
            get
            {
                return isMulticastEnabled;
            }
            set
            {
                this.SetValue(ref isMulticastEnabled, value);
            }
        }
        /// <summary>
        /// `PopulateTranscodingStreamers` replaces this with a new list each time, and index 0
        /// always holds `dummyStreamer`. A caller that kept an earlier reference from the getter
        /// will not see later rebuilds.
        /// </summary>
        List<IModule> transcodingInputs = new List<IModule>();

        /// <summary>
        /// Represents the "no transcoding" choice. `UpdateTranscodingSettings` recognises it by
        /// comparing `ModuleID`, not by object reference.
        /// </summary>
        DummyStreamer dummyStreamer = new DummyStreamer();
        /// <summary>
        /// The list of transcoding inputs is filled once here from the current pipeline. After that
        /// it is refreshed only when an SRT streamer changes.
        /// </summary>
        public StreamerMPEG2ViewModel(IPipelineService pipelineService, IInformationObserver informationObserver, ISettingsObserver settingsObserver):base(pipelineService, informationObserver, settingsObserver) {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            //Event from PipelineService.cs
            this.pipelineService.ModuleChanged += StreamerChanged;
            PopulateTranscodingStreamers();
        }

        /// <summary>
        /// Hides the base property with `new`. The setter acts only when `UpdateStreamerModule`
        /// reports a change. If the new input is a net receiver, the matching upstream streamer
        /// becomes the selection so the dropdown reflects the existing wiring.
        /// </summary>
        new public Streamer<MPEG2TSSettings> StreamerModule{
            get{
                return streamerModule;
            }
            set{
                if (UpdateStreamerModule(value))
                {
                    // Update the SelectedTranscodingInput according to the NetReceiver corresponding to the input.
                    if(streamerModule.In != null && Pipeline.IsANetReceiverModule(streamerModule.In)) selectedTranscodingInput = NetReceiverHelper.GetCorrespondingStreamerModule(streamerModule.In, pipelineService.Pipeline);

                    // Removing the handler before adding it keeps exactly one subscription on this
                    // `CustomPids` object, even when the same module is assigned again.
                    streamerModule.Settings.CustomPids.PropertyChanged -= CustomPidsChanged;
                    streamerModule.Settings.CustomPids.PropertyChanged += CustomPidsChanged;

                    // Validation is re-run because every flag depends on the newly assigned
                    // module's settings.
                    UpdateHasInvalidSettings();
                }
            }
        }
        public List<IModule> TranscodingInputs{
            get{
                return transcodingInputs;
            }
        }
        /// <summary>
        /// The order matters here. The pipeline is rewired first so that validation sees the new
        /// input module, and only then is the change raised.
        /// </summary>
        public IModule? SelectedTranscodingInput{
            get{
                return selectedTranscodingInput;
            }
            set{
                if(selectedTranscodingInput != value){
                    selectedTranscodingInput = value;
                    UpdateTranscodingSettings();
                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// The enable flags are refreshed on every set, even when the scheme is unchanged. Unicast
        /// disables the time-to-live and multicast fields, and any other scheme enables both.
        /// </summary>
        public RoutingScheme RoutingScheme{
            get{
                return streamerModule.Settings.RoutingScheme;
            }
            set{
                if(value == RoutingScheme.Unicast)
                {
                    IsTimeToLiveEnabled = false;
                    IsMulticastEnabled = false;
                }else{
                    IsTimeToLiveEnabled = true;
                    IsMulticastEnabled = true;
                }

                // The setting is written, and validation run, only when the scheme actually
                // differs.
                if(streamerModule.Settings.RoutingScheme != value){
                    streamerModule.Settings.RoutingScheme = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }
        /// <summary>
        /// Validation checks this value only while the routing scheme is `Multicast`. Under any
        /// other scheme it is stored but not checked.
        /// </summary>
        public string MulticastAddress{
            get{
                return streamerModule.Settings.MulticastAddress;
            }
            set{
                if(streamerModule.Settings.MulticastAddress != value){
                    streamerModule.Settings.MulticastAddress = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }
        /// <summary>
        /// When the scheme is not multicast, this value is validated either as a numeric IP address
        /// or as a dotted host name (see `UpdateHasInvalidSettings`).
        /// </summary>
        public string UnicastAddress{
            get{
                return streamerModule.Settings.UnicastAddress;
            }
            set{
                if(streamerModule.Settings.UnicastAddress != value){
                    streamerModule.Settings.UnicastAddress = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }
        /// <summary>
        /// The range is checked against `MinTimeToLive` and `MaxTimeToLive` under every routing
        /// scheme, including unicast, where the field is disabled.
        /// </summary>
        public int TimeToLive{
            get{
                return streamerModule.Settings.TimeToLive;
            }
            set{
                if (streamerModule.Settings.TimeToLive != value) {
                    streamerModule.Settings.TimeToLive = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }
        /// <summary>
        /// This value is not itself part of validation, but a change still re-runs it so the
        /// overall flag set stays current.
        /// </summary>
        public bool TsOverRTP{
            get{
                return streamerModule.Settings.TsOverRTP;
            }
            set{
                if (streamerModule.Settings.TsOverRTP != value) {
                    streamerModule.Settings.TsOverRTP = value;
                    OnPropertyChanged();
                    UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// The getter reads one bit of the `AudioPairSelected` mask. The setter flips only that
        /// bit. For example, with pairs 1 and 3 set, assigning false clears the pair 1 bit and
        /// leaves pair 3 selected.
        /// </summary>
        public bool FirstAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled()) {
                    // The stored `int` is cast to the flags enum for the bit operations and cast
                    // back when it is written.
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair1;                                    
                    else audioPair &= ~AudioPairFlags.AudioPair1;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    // The assigned value is ignored by `MaxChannelCount`. The assignment only
                    // raises its change, so a bound view re-reads the getter against the new mask.
                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as `FirstAudioPairSelected`, but uses the `AudioPair2` bit.
        /// </summary>
        public bool SecondAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair2;
                    else audioPair &= ~AudioPairFlags.AudioPair2;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern, using the `AudioPair3` bit. Each toggle revalidates because
        /// the pair count and the custom PID checks depend on the mask.
        /// </summary>
        public bool ThirdAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair3;
                    else audioPair &= ~AudioPairFlags.AudioPair3;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        public bool FourthAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is4thPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is4thPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair4;
                    else audioPair &= ~AudioPairFlags.AudioPair4;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        public bool FifthAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is5thPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is5thPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair5;
                    else audioPair &= ~AudioPairFlags.AudioPair5;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        public bool SixthAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is6thPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is6thPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair6;
                    else audioPair &= ~AudioPairFlags.AudioPair6;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        public bool SeventhAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is7thPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is7thPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair7;
                    else audioPair &= ~AudioPairFlags.AudioPair7;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Follows the same pattern, using the `AudioPair8` bit. Its track PID is checked as
        /// `EighthAudioTrackPid`.
        /// </summary>
        public bool EightAudioPairSelected {
            get {
                return streamerModule.Settings.AudioPairSelected.Is8thPairEnabled();
            }
            set {
                if (value != streamerModule.Settings.AudioPairSelected.Is8thPairEnabled()) {
                    AudioPairFlags audioPair = (AudioPairFlags)streamerModule.Settings.AudioPairSelected;
                    if (value) audioPair |= AudioPairFlags.AudioPair8;
                    else audioPair &= ~AudioPairFlags.AudioPair8;

                    streamerModule.Settings.AudioPairSelected = (int)audioPair;

                    MaxChannelCount = true; //We are forcing the new value here in order to trigger event

                    UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Walks from the streamer's input to an `Encoder`, then from that encoder's input to an
        /// `AVProcessor`. If either is missing, the result is false. It is also false when the
        /// single video source is larger than HD. Otherwise it is true when at least one pair is
        /// selected and the encoder audio is not both AAC LC and ADTS.
        /// </summary>
        public bool MaxChannelCount
        {
            get
            {
                // The pair count is taken before the module lookups. It is used only by the final
                // audio-format check.
                int audioPairCount = CountSelectedPair();

                // The encoder is found by matching `ModuleID` against the streamer's input. A null
                // input or no match leaves `parentEncoder` null, and the getter then returns
                // false.
                Encoder? parentEncoder = pipelineService.Pipeline.Modules.
                    FirstOrDefault(m => (m is Encoder && (m as Encoder).ModuleID == StreamerModule.In?.ModuleID)) as Encoder;
                if (parentEncoder != null)
                {
                    AVProcessor? parentProcessor = pipelineService.Pipeline.Modules.
                        FirstOrDefault(m => (m is AVProcessor && (m as AVProcessor).ModuleID == parentEncoder?.In?.ModuleID)) as AVProcessor;

                    if (parentProcessor != null)
                    {
                        // Only `VideoProcessorSource` inputs are kept. With zero sources, or more
                        // than one, the frame-size check is skipped and control goes straight to
                        // the audio check.
                        List<IModule>? sources = new List<IModule>(parentProcessor.Ins.Where(m => m is VideoProcessorSource));
                        if (sources?.Count == 1)
                        {
                            VideoProcessorSource? videoProcessorSource = sources.First() as VideoProcessorSource;
                            VideoCapture? parentCapture = videoProcessorSource.In as VideoCapture;
                            // The live input is matched by port index. Information that is not
                            // `SdiInputInformation` yields a null size through the `as` cast,
                            // which skips the size check.
                            InputInformation? sourceVideoInfo = informationObserver.InputInformation.FirstOrDefault(i=>i.PortIndex == parentCapture.PortIndex);
                            Size inputFrameSize = (sourceVideoInfo as SdiInputInformation)?.VideoParameters?.Mode.FrameSize;
                            // Both dimensions must exceed HD. A 3840x2160 source returns false
                            // here, while a 1920x1200 source passes on to the audio check because
                            // its width is not above 1920.
                            if (inputFrameSize != null && inputFrameSize.Width > 1920 && inputFrameSize.Height > 1080)
                                return false;
                        }

                        //Traff16 Only:
                        //                          - AAC-LD not allowed when more than one pixel pair (64 max) 128, 192 and 256 kbps are disabled.
                        //                          - PCM only available when only Uncomp & 22.2 profiles are selected
                        if (audioPairCount >= 1 && (parentEncoder?.Settings.Audio.Profile != AACProfile.LC || 
                            parentEncoder?.Settings.Audio.StreamFormat != global::QUALETRO.Types.AACStreamFormat.ADTS))
                        {
                            //Streamer cannot contain more than 1 traff16 AudioPair
                            return true;
                        }
                    }
                }

                // This is reached when no encoder or processor is found, when no pair is selected,
                // or when the audio is AAC LC with ADTS.
                return false;
            }
            // The assigned value is not stored. Setting this property only raises its change
            // notification.
            set{
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter reports false whenever ancillary data is not available, even if the stored
        /// setting is true. The setter stores the raw value, then asks the pipeline service to
        /// connect ancillary data to this streamer.
        /// </summary>
        public bool EnableAncillary{
            get{
                return streamerModule.Settings.EnableAncillary && !AncillaryNotAvailable;
            }
            set{
                streamerModule.Settings.EnableAncillary = value;
                pipelineService.ConnectAncillaryDataToStreamer(streamerModule);
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// This is recomputed on every read from the current pipeline and input information. The
        /// setter only raises a change so that bound views re-read it.
        /// </summary>
        public bool AncillaryNotAvailable{
            get{
                return !StreamerHelper.IsAncillaryAvailable(streamerModule, pipelineService.Pipeline, informationObserver.InputInformation); 
            }
            set{
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The getter is true only when the effective `EnableAncillary` is true. Validation,
        /// however, checks the raw `Enable104to35` and `EnableAncillary` settings when deciding
        /// whether to check the SCTE-35 PID.
        /// </summary>
        public bool Enable104to35 {
            get {
                return streamerModule.Settings.Enable104to35 && EnableAncillary;
            }
            set {
                streamerModule.Settings.Enable104to35 = value;
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }

        /// <summary>
        /// Turning custom PIDs on calls `ResetCustomPids(false, false, false)` before validation
        /// runs. Turning them off leaves the stored PID values untouched.
        /// </summary>
        public bool EnableCustomPIDs{
            get{
                return streamerModule.Settings.EnableCustomPIDs;
            }
            set{
                streamerModule.Settings.EnableCustomPIDs = value;
                if(value){
                    streamerModule.Settings.CustomPids.ResetCustomPids(false, false, false);
                }
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }
        /// <summary>
        /// While this is on, validation requires `ServiceName` and `ServiceProvider` to be
        /// non-blank and free of reserved characters.
        /// </summary>
        public bool EnableCustomService{
            get{
                return streamerModule.Settings.EnableCustomService;
            }
            set{
                streamerModule.Settings.EnableCustomService = value;
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }
        /// <summary>
        /// Unlike the address setters, this writes and revalidates on every set, even when the
        /// value is unchanged.
        /// </summary>
        public string ServiceName{
            get{
                return streamerModule.Settings.ServiceName;
            }
            set{
                streamerModule.Settings.ServiceName = value;
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }
        public string ServiceProvider{
            get{
                return streamerModule.Settings.ServiceProvider;
            }
            set{
                streamerModule.Settings.ServiceProvider = value;
                OnPropertyChanged();
                UpdateHasInvalidSettings();
            }
        }
        /// <summary>
        /// This requires the streamer's input to be a module present in the pipeline. `First`
        /// throws when no `Encoder` matches. The result is true only when the encoder's content
        /// types include video.
        /// </summary>
        public bool IsVideoEnabled{
            get{
                Encoder? parentEncoder = pipelineService.Pipeline.Modules.
                    First(m => (m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID)) as Encoder;
                return parentEncoder != null && parentEncoder.Settings.ContentTypesUsed.HasFlag(AVCombination.Video);
            }
        }

        /// <summary>
        /// Relays any change inside `CustomPids` as a "CustomPids" change and revalidates. PID
        /// edits made directly on the settings object are therefore checked even though they bypass
        /// this view model's setters.
        /// </summary>
        private void CustomPidsChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e){
            OnPropertyChanged("CustomPids");
            UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Uses the same encoder lookup as `IsVideoEnabled`, with the same precondition. It returns
        /// the encoder's PCM channel count, or 0 when the cast yields null.
        /// </summary>
        public int PCMChannelCount {
            get {
                Encoder? parentEncoder = pipelineService.Pipeline.Modules.
                    First(m => (m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID)) as Encoder;
                if (parentEncoder != null)
                {
                    return parentEncoder.Settings.Audio.NumOfPCMAudioChannels;
                }

                return 0;
            }
        }

        /// <summary>
        /// The pipeline event is detached here, before the base class cleans up its own
        /// subscriptions.
        /// </summary>
        public override void Dispose()
        {
            //Event from PipelineService.cs
            pipelineService.ModuleChanged -= StreamerChanged;
            base.Dispose();
        }
        public override void PropagateStreamingNetworkInterfaceChange(){
            //NA
        }
        /// <summary>
        /// Left empty. Validation here runs through `UpdateHasInvalidSettings`, which is called
        /// from setters and events.
        /// </summary>
        public override void RefreshHasInvalidSettings(){
            //NA
        }

        /// <summary>
        /// Starts from the base flags with `ModulationMode_CantStart` removed, then adds the
        /// streamer-specific flags. Apart from the base-port bit, flags are only ever set, so any
        /// other base flag is kept. At the end, the pipeline service is notified if the set
        /// changed, and the base is told whether any flag remains.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            //Same as base +
            InvalidPropertyForStreamers invalidProperties = GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.ModulationMode_CantStart;

            MPEG2TSSettings streamerSettings = streamerModule.Settings;
            // The port-in-use bit is forced both ways, so this check overrides whatever the base
            // reported for it.
            if (IsBasePortAlreadyUsed(StreamerModule.ModuleID))
                invalidProperties |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            else
                invalidProperties &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;

                
            // Both ends of the range are exclusive failures, so values equal to `MinTimeToLive` or
            // `MaxTimeToLive` are accepted.
            if (streamerSettings.TimeToLive < MinTimeToLive || streamerSettings.TimeToLive > MaxTimeToLive)
                invalidProperties |= InvalidPropertyForStreamers.TimeToLive;
            // Only the address that the current scheme uses is validated. Under multicast, the
            // unicast address is ignored entirely.
            if (streamerSettings.RoutingScheme == RoutingScheme.Multicast)
            {
                if (!IPAddressStringHelper.IsMulticastIPAddress(streamerSettings.MulticastAddress))
                    invalidProperties |= InvalidPropertyForStreamers.MulticastAddress;
                
            }else{
                // This buffer only receives the parsed bytes. Only the success result of
                // `TryGetIPAddressBytes` is used.
                byte[] address = new byte[4];
                // If `IsDigitsOnly` accepts the string, it must parse as address bytes and must
                // not be a multicast address. Otherwise the string is treated as a host name and
                // must match the pattern.
                if(IPAddressStringHelper.IsDigitsOnly(streamerSettings.UnicastAddress)){
                   if (!IPAddressStringHelper.TryGetIPAddressBytes(streamerSettings.UnicastAddress, address) || IPAddressStringHelper.IsMulticastIPAddress(streamerSettings.UnicastAddress))
                       invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }else{
                    // The pattern requires one or more labels, each followed by a dot, and then a
                    // 2 to 63 character alphanumeric final label. Each earlier label is at least
                    // two characters, starts and ends alphanumeric, and may contain hyphens or
                    // underscores. So "ab.cd" passes, while "a.cd" and a single undotted name
                    // fail.
                    string patternDnsLookup = @"^([a-zA-Z0-9][-_a-zA-Z0-9]*[a-zA-Z0-9]\.)+([a-zA-Z0-9]{2,63})$";
                    // A null address is matched as an empty string, which fails the pattern and
                    // sets the flag.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(streamerSettings.UnicastAddress ?? string.Empty, patternDnsLookup))
                        invalidProperties |= InvalidPropertyForStreamers.UnicastAddress;
                }
            }

            // Collects each PID in the order it is checked. The duplicate test counts the current
            // value including itself, so a count above one means an earlier PID matched. For
            // example, if pairs 1 and 3 share a PID, only the third track's flag is set.
            List<uint> pids = new List<uint>();
            if(streamerSettings.EnableCustomPIDs)
            {
                // Reads the selection through the mask properties, so only the tracks of selected
                // pairs are checked.
                if (FirstAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.FirstAudioTrackPid);
                    // An out-of-range PID still goes into the list, so a later PID equal to it is
                    // also flagged as a duplicate. Its own duplicate test is skipped because the
                    // range check wins.
                    if ((long)streamerSettings.CustomPids.FirstAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.FirstAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFirstAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.FirstAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFirstAudioTrackPid;
                }

                if (SecondAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.SecondAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.SecondAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.SecondAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSecondAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.SecondAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSecondAudioTrackPid;
                }

                if (ThirdAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.ThirdAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.ThirdAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.ThirdAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidThirdAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.ThirdAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidThirdAudioTrackPid;
                }

                if (FourthAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.FourthAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.FourthAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.FourthAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFourthAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.FourthAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFourthAudioTrackPid;
                }

                if (FifthAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.FifthAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.FifthAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.FifthAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFifthAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.FifthAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidFifthAudioTrackPid;
                }

                if (SixthAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.SixthAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.SixthAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.SixthAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSixthAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.SixthAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSixthAudioTrackPid;
                }

                if (SeventhAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.SeventhAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.SeventhAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.SeventhAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSeventhAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.SeventhAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidSeventhAudioTrackPid;
                }

                if (EightAudioPairSelected)
                {
                    pids.Add(streamerSettings.CustomPids.EighthAudioTrackPid);
                    if ((long)streamerSettings.CustomPids.EighthAudioTrackPid < MinPID || (long)streamerSettings.CustomPids.EighthAudioTrackPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidEighthAudioTrackPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.EighthAudioTrackPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidEighthAudioTrackPid;
                }

                // Uses the raw `EnableAncillary` setting, not the availability-filtered property.
                // The ancillary PID is compared against all selected audio PIDs added above.
                if (streamerModule.Settings.EnableAncillary)
                {
                    pids.Add(streamerSettings.CustomPids.AncPid);
                    if ((long)streamerSettings.CustomPids.AncPid < MinPID || (long)streamerSettings.CustomPids.AncPid > MaxPID)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidAncPid;
                    else if (pids.Count(x => x == streamerSettings.CustomPids.AncPid) > 1)
                        invalidProperties |= InvalidPropertyForStreamers.InvalidAncPid;

                    // The SCTE-35 PID is checked only when ancillary data is also enabled. Because
                    // it is added after the ancillary PID, it is the one flagged if the two match.
                    if (streamerModule.Settings.Enable104to35)
                    {
                        pids.Add(streamerSettings.CustomPids.Scte35Pid);
                        if ((long)streamerSettings.CustomPids.Scte35Pid < MinPID || (long)streamerSettings.CustomPids.Scte35Pid > MaxPID)
                            invalidProperties |= InvalidPropertyForStreamers.InvalidScte35Pid;
                        else if (pids.Count(x => x == streamerSettings.CustomPids.Scte35Pid) > 1)
                            invalidProperties |= InvalidPropertyForStreamers.InvalidScte35Pid;
                    }
                }
            }

            // The pair-count and encoder checks run only when the streamer has an input. A
            // streamer without one is never flagged for having no pair selected.
            if (streamerModule != null && StreamerModule.In != null) {
                int audioPairCount = CountSelectedPair();

                // Selecting no audio pair at all is always invalid once an input exists.
                if (audioPairCount == 0)
                {
                    invalidProperties |= InvalidPropertyForStreamers.NoSelectedPair;
                }


                // The encoder-based checks are limited to an `Encoder` input. A net receiver input
                // used for transcoding skips them.
                if (streamerModule != null && streamerModule.In != null && streamerModule.In is Encoder)
                {
                    // The `is Encoder` test above means a match normally exists. The processor
                    // lookup below, however, also relies on the encoder's input being an
                    // `AVProcessor` in the pipeline.
                    Encoder? parentEncoder = pipelineService.Pipeline.Modules.
                        First(m => (m is Encoder && (m as Encoder).ModuleID == StreamerModule.In.ModuleID)) as Encoder;
                    AVProcessor? parentProcessor = pipelineService.Pipeline.Modules.
                        First(m => (m is AVProcessor && (m as AVProcessor).ModuleID == parentEncoder?.In.ModuleID)) as AVProcessor;
                    List<IModule> sources = new List<IModule>(parentProcessor.Ins.Where(m => m is VideoProcessorSource));

                    // Flags only when two or more pairs are selected. A single pair passes
                    // regardless of the encoder's audio profile or format.
                    if (audioPairCount > 1)
                    {
                        //Check max channel count
                        if (parentEncoder?.Settings.Audio.Profile != AACProfile.LC || parentEncoder?.Settings.Audio.StreamFormat != global::QUALETRO.Types.AACStreamFormat.ADTS)
                        {
                            // Traff16 Only:
                            //          - AAC-LD not allowed when more than one pixel pair (64 max) 128, 192 and 256 kbps are disabled.
                            //          - PCM only available when only Uncomp & 22.2 profiles are selected
                            //Streamer cannot contain more than 1 traff16 AudioPair
                            invalidProperties |= InvalidPropertyForStreamers.TooManyAudioPairs;
                        }
                    }


                    // The video and PCR PID is checked last, so a clash with any audio, ancillary
                    // or SCTE-35 PID flags the video PID rather than the earlier one.
                    if (IsVideoEnabled && EnableCustomPIDs)
                    {
                        pids.Add(streamerSettings.CustomPids.VideoAndPcrPid);
                        if ((long)streamerSettings.CustomPids.VideoAndPcrPid < MinPID || (long)streamerSettings.CustomPids.VideoAndPcrPid > MaxPID)
                            invalidProperties |= InvalidPropertyForStreamers.InvalidVideoAndPcrPid;
                        else if (pids.Count(x => x == streamerSettings.CustomPids.VideoAndPcrPid) > 1)
                            invalidProperties |= InvalidPropertyForStreamers.InvalidVideoAndPcrPid;
                    }
                }
            }

            // The blank check runs first, so `IndexOfAny` never sees a null string. The reserved
            // characters are colon, angle brackets, pipe, asterisk, question mark, slash,
            // backslash and double quote; for example "News/HD" sets `ServiceName_InvalidChar`.
            if(streamerModule.Settings.EnableCustomService){
                if(string.IsNullOrWhiteSpace(streamerSettings.ServiceName))
                    invalidProperties |= InvalidPropertyForStreamers.ServiceName_Empty;
                else if(streamerSettings.ServiceName.IndexOfAny(":<>|*?/\\\"".ToCharArray()) != -1)
                    invalidProperties |= InvalidPropertyForStreamers.ServiceName_InvalidChar;
                if(string.IsNullOrWhiteSpace(streamerModule.Settings.ServiceProvider))
                    invalidProperties |= InvalidPropertyForStreamers.ServiceProvider_Empty;
                else if(streamerSettings.ServiceProvider.IndexOfAny(":<>|*?/\\\"".ToCharArray()) != -1)
                    invalidProperties |= InvalidPropertyForStreamers.ServiceProvider_InvalidChar;
            }

            // The new set is compared with the stored one before it is assigned, so the pipeline
            // service hears only about real changes.
            if(invalidProperties != InvalidProperties)pipelineService.StreamerInformationChanged(StreamerModule);
            InvalidProperties = invalidProperties;
            // The base overload receives true whenever any flag remains set.
            UpdateHasInvalidSettings(InvalidProperties != 0);
        }

        /// <summary>
        /// Reacts only to SRT streamer changes. If the selected input was removed, the field is
        /// reset to the "none" entry, which then disconnects and removes the current input. For any
        /// other SRT change with a real selection, the receiver is rebuilt from that streamer's
        /// current settings.
        /// </summary>
        protected override void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
            base.StreamerChanged(streamer, changeType);
            if(streamer is Streamer<SRTSettings>){
                //If previously selected Transcoding input is deleted, reset the Transcoding Input to None
                if(changeType == ModuleChangedType.Remove && SelectedTranscodingInput != null && streamer == SelectedTranscodingInput)selectedTranscodingInput = dummyStreamer;
                PopulateTranscodingStreamers();
                UpdateTranscodingSettings();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Keeps only closed `Streamer&lt;SRTSettings&gt;` modules that have no input of their own
        /// and are not transcoding outputs. It then puts the "none" entry at the front.
        /// </summary>
        private void PopulateTranscodingStreamers()
        {
            transcodingInputs.Clear();
            transcodingInputs = pipelineService.Pipeline.Modules.Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>) && m is Streamer<SRTSettings> && (m as Streamer<SRTSettings>).In == null && !(m as Streamer<SRTSettings>).Settings.IsTranscodingOutput).ToList();
            transcodingInputs.Insert(0, dummyStreamer);
        }

        /// <summary>
        /// A null selection leaves the pipeline untouched. Choosing "none" drops the current input.
        /// Any other choice removes the current input and connects a new SRT receiver built from
        /// the chosen streamer's settings.
        /// </summary>
        private void UpdateTranscodingSettings(){
            if (selectedTranscodingInput != null){
                if (selectedTranscodingInput.ModuleID.Equals(dummyStreamer.ModuleID))
                {
                    //Don't transcode - disconnect and remove the existing NetReceiver if it exists
                    if (StreamerModule != null && StreamerModule.In != null)
                    {
                        // Disconnection happens before removal, so the pipeline never keeps a link
                        // to a module it no longer contains.
                        pipelineService.DisconnectModules(StreamerModule.In, StreamerModule);
                        pipelineService.Pipeline.Modules.Remove(StreamerModule.In);
                    }
                }
                else{
                    //If the selected Streamer output is the selection, we need to adjust the existing input.
                    //If the existing input is the same as the selected one, then nothing needs to be done.
                    //But in case of a change, we need to first disconnect the existing input Decoder from the up streamer
                    //and remove it from the pipeline.
                    if (StreamerModule != null && StreamerModule.In != null)
                    {
                        // The old input is always torn down, even when it was built for the same
                        // selection. A fresh receiver therefore picks up any changed source
                        // settings.
                        pipelineService.DisconnectModules(StreamerModule.In, StreamerModule);
                        pipelineService.Pipeline.Modules.Remove(StreamerModule.In);
                    }

                    //Then we need to create a NetReceiver conforming to the Streamer input selection
                    //We shouldn't offer RTP/MPEG2 as input for transcoding, just TS or SRT
                    NetReceiver<NetReceiverSettingsSRT> receiver = new NetReceiver<NetReceiverSettingsSRT>();
                    // The list holds only SRT streamers besides the "none" entry, so this cast
                    // matches any selection made from it.
                    Streamer<SRTSettings> srtStreamer = selectedTranscodingInput as Streamer<SRTSettings>;
                    // Naming the receiver after the source streamer's `ModuleID` ties it back to
                    // that streamer.
                    receiver.FriendlyName = srtStreamer.ModuleID.ToString("N");
                    //From origin traffic input
                    receiver.Settings.NetworkInterface = srtStreamer.Settings.NetworkInterface;
                    receiver.Settings.UnicastAddress = srtStreamer.Settings.UnicastAddress;
                    receiver.Settings.Passphrase = srtStreamer.Settings.Passphrase;
                    receiver.Settings.UnicastAddress = srtStreamer.Settings.UnicastAddress;
                    receiver.Settings.BasePort = srtStreamer.Settings.BasePort;
                    receiver.Settings.SrtStreamID = srtStreamer.Settings.SrtStreamID;
                    receiver.Settings.ConnectionBondingEnabled = srtStreamer.Settings.ConnectionBondingEnabled;

                    // The receiver is added to the pipeline before it is connected, so the
                    // connection refers to a module that is already registered.
                    pipelineService.AddModule(receiver);
                    pipelineService.ConnectModules(receiver, StreamerModule);
                }
            }
        }
    }
}
