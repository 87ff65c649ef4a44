/*
 * Edits one HLS streamer module of the pipeline for data binding: master name, auto or manual
 * ladder levels, and audio pair selection. Each edit goes into the module's HLSSettings. Shared
 * fields are then copied to every HLS streamer with the same MasterStreamerModuleID. Ladder levels
 * are rebuilt from a video size found by walking Streamer, Encoder, AVProcessor,
 * VideoProcessorSource and VideoCapture, and UpdatePipeline can add or remove encoder/streamer
 * pairs for extra ladder levels. After edits, validity is recomputed into InvalidProperties flags,
 * and dirtiness compares the settings with the reference module held by the pipeline service. Most
 * members dereference streamerModule, so a module must be assigned through StreamerModule first,
 * and the ModuleChanged subscription made in the constructor lasts until Dispose.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using QUALETRO.Types.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.ViewModels
{
    public class StreamerHLSViewModel : StreamerBaseViewModel<HLSSettings>, IStreamerHLSViewModel
    {
        private readonly IPipelineService pipelineService;
        private readonly IInformationObserver informationObserver;
        /// <summary>
        /// Number of auto levels requested when building the manual candidate list in
        /// BuildManualLadderSettings, independent of MaxEncodingLadders.
        /// </summary>
        private static readonly int MaxNbLadderLevels = 6;
        /// <summary>
        /// Bit flags for what feeds the manual ladder grid; each value is a distinct bit so they
        /// combine, and only the Auto bit is read or toggled in this class, through
        /// IncludeAutoLadderLevels.
        /// </summary>
        [Flags]
        public enum LadderLevelsInformationSource
        {
            None = 0,
            Auto = 1,
            Aspect4_3 = 1 << 1,
            Aspect16_9 = 1 << 2,
            Aspect_custom = 1 << 3,
            Custom_from_device = 1 << 4
        }

        public StreamerHLSViewModel
        (
            IPipelineService pipelineService,
            IInformationObserver informationObserver,
            ISettingsObserver settingsObserver
        ) : base(pipelineService, informationObserver, settingsObserver)
        {
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            // Every module change in the pipeline now reaches StreamerChanged, which re-checks
            // master name clashes; Dispose removes this handler.
            this.pipelineService.ModuleChanged += StreamerChanged;
        }

        public Streamer<HLSSettings> StreamerModule
        {
            get
            {
                return this.streamerModule;
            }
            set
            {
                // UpdateSettingsFromSource reads StreamerModule, so it has to run after the base
                // has taken the new module, refreshing the cached source width, height and
                // interlace flag.
                this.UpdateStreamerModule(value, false);
                this.UpdateSettingsFromSource();
            }
        }

        public string HLSMasterName
        {
            get
            {
                return this.streamerModule.Settings.HlsMaster;
            }
            set
            {
                // Unchanged names are ignored; otherwise the new name is pushed to the rest of the
                // group before dirty and validity are recomputed, and the pipeline service is
                // notified last so listeners see the finished state.
                if (this.streamerModule.Settings.HlsMaster != value)
                {
                    this.streamerModule.Settings.HlsMaster = value;
                    this.SynchronizeHSLModules();
                    this.UpdateAreSettingsDirty();
                    this.UpdateHasInvalidSettings();
                    this.pipelineService.NotifyModuleChanged(this.streamerModule);
                }
            }
        }

        public bool UseAutoLadderConfiguration
        {
            get
            {
                return this.streamerModule.Settings.UseAutoLadderConfiguration;
            }
            set
            {
                if (this.streamerModule.Settings.UseAutoLadderConfiguration != value)
                {
                    this.streamerModule.Settings.UseAutoLadderConfiguration = value;

                    // Turning auto on points the snapshot at the current auto list and then
                    // regenerates auto levels; GenerateAutoLadderLevels assigns a new list, so the
                    // snapshot keeps the previous one for IsUpdateRequired to compare against.
                    if (value == true)
                    {
                        this.laddersLevelsSettingOnDevice = AutoLadderLevelsSettings;
                        GenerateAutoLadderLevels();
                    }
                    else
                    {
                        // Turning auto off points the snapshot at the current candidate list;
                        // BuildManualLadderSettings then assigns a new list to the field, so the
                        // snapshot again keeps the previous instance.
                        this.laddersLevelsSettingOnDevice = AvailableManualLadderSettings;
                        BuildManualLadderSettings();
                    }

                    // Copies UseAutoLadderConfiguration, among other group fields, to the other
                    // streamers of this master group.
                    this.SynchronizeHSLModules();

                    OnPropertyChanged();
                    this.UpdateAreSettingsDirty();
                }
            }
        }
        public int MaxEncodingLadders
        {
            get
            {
                return this.streamerModule.Settings.MaxLadderLevel;
            }
            set
            {
                // GenerateAutoLadderLevels writes the settings list directly rather than through
                // the AutoLadderLevelsSettings setter, so changing the count does not run
                // UpdatePipeline here.
                if (this.streamerModule.Settings.MaxLadderLevel != value)
                {
                    this.streamerModule.Settings.MaxLadderLevel = value;
                    this.GenerateAutoLadderLevels();
                    OnPropertyChanged();
                    this.UpdateAreSettingsDirty();
                }
            }
        }

        public bool AreLocalSettingsDirty
        {
            get { return this.areLocalSettingsDirty; }
            set
            {
                if (this.areLocalSettingsDirty != value)
                {
                    this.areLocalSettingsDirty = value;
                    OnPropertyChanged();
                }
            }
        }

        public override string GetDefaultFriendlyName()
        {
            // For a master name of "cam1" this gives "HLS_cam1".
            return "HLS_" + this.HLSMasterName;
        }

        public string StreamURL
        {
            get
            {
                // Built from the selected interface's IPv4 address, the fixed "/live/" path and
                // the master name; the setter below discards assignments, so the value is always
                // derived.
                return "http://" + this.SelectedNetworkInterface.Ipv4Address + "/live/" + this.HLSMasterName;
            }
            set { }
        }

        public bool IncludeAutoLadderLevels
        {
            get
            {
                return this.manualLadderLevelsDataGridContent.HasFlag(LadderLevelsInformationSource.Auto);
            }
            set
            {
                // Sets or clears only the Auto bit, then rebuilds the candidate list so the grid
                // shows or hides the auto suggestions; dirty state is not touched.
                if (this.manualLadderLevelsDataGridContent.HasFlag(LadderLevelsInformationSource.Auto) != value)
                {
                    if (value)
                    {
                        this.manualLadderLevelsDataGridContent |= LadderLevelsInformationSource.Auto;
                    }
                    else
                    {
                        this.manualLadderLevelsDataGridContent &= ~LadderLevelsInformationSource.Auto;
                    }

                    this.BuildManualLadderSettings();
                    OnPropertyChanged();
                }
            }
        }

        public List<HLSLadderLevelSettings> AutoLadderLevelsSettings
        {
            get
            {
                return this.streamerModule.Settings.AutoLadderLevelsSettings;
            }
            set
            {
                // The comparison is by list reference, so editing the current list in place does
                // not get here; only a new list runs UpdatePipeline and then the dirty and
                // validity checks.
                if (this.streamerModule.Settings.AutoLadderLevelsSettings != value)
                {
                    this.streamerModule.Settings.AutoLadderLevelsSettings = value;
                    OnPropertyChanged();
                    this.UpdatePipeline();
                    this.UpdateAreSettingsDirty();
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        public List<HLSLadderLevelSettings> AvailableManualLadderSettings
        {
            get
            {
                return this.availableManualLadderSettings;
            }
            set
            {
                // This list is held by the view model, not the settings; UpdatePipeline copies its
                // enabled entries into ManualLadderLevelsSettings when it rebuilds.
                if (this.availableManualLadderSettings != value)
                {
                    this.availableManualLadderSettings = value;
                    OnPropertyChanged();
                    this.UpdatePipeline();
                    this.UpdateAreSettingsDirty();
                    this.UpdateHasInvalidSettings();
                }
            }
        }

        /// <summary>
        /// Loads ladder state from the current module. Manual mode gathers the enabled device
        /// levels and then builds the candidate list. Auto mode collects the group's per-streamer
        /// levels as the device snapshot and forces at least one ladder.
        /// </summary>
        public void Populate()
        {
            if (this.UseAutoLadderConfiguration is false)
            {
                // The gathered list also becomes the snapshot; BuildManualLadderSettings then
                // replaces the field with a new list, so the snapshot keeps only the enabled
                // device entries.
                this.GatherManualSettingsFromHLSModules();

                this.BuildManualLadderSettings();
            }
            else
            {
                this.GatherAutoLadderSettingsFromHLSModules();

                if (this.MaxEncodingLadders == 0)
                {
                    // Goes through the MaxEncodingLadders setter, so a count of 0 becomes 1 and
                    // also regenerates the auto levels and refreshes the dirty flag.
                    this.MaxEncodingLadders = 1;
                }
            }
        }

        /// <summary>
        /// Walks the outputs of every Encoder and copies the group-wide fields below to each other
        /// HLS streamer sharing this MasterStreamerModuleID. LadderLevelSettings,
        /// ManualLadderLevelsSettings and AudioPairSelected are not copied, so each ladder streamer
        /// keeps its own. Streamers not attached directly to an Encoder are not reached.
        /// </summary>
        public void SynchronizeHSLModules()
        {
            var encoders = this.pipelineService.Pipeline.Modules.Where(m => m is Encoder).ToList();
            foreach (var encoderAsIModule in encoders)
            {
                Encoder encoder = encoderAsIModule as Encoder;
                var streamers = encoder.Outs.Where(m => m is Streamer<HLSSettings>).ToList();
                foreach (var streamerAsIModule in streamers)
                {
                    var streamer = streamerAsIModule as Streamer<HLSSettings>;
                    // The reference check keeps this module from being counted as its own sibling.
                    if (streamer.Settings.MasterStreamerModuleID == this.streamerModule.Settings.MasterStreamerModuleID && streamer != this.streamerModule)
                    {
                        streamer.Settings.MaxLadderLevel = this.streamerModule.Settings.MaxLadderLevel;
                        streamer.Settings.HlsMaster = this.streamerModule.Settings.HlsMaster;
                        streamer.Settings.ActionButtonID = this.streamerModule.Settings.ActionButtonID;
                        streamer.Settings.UserAction = this.streamerModule.Settings.UserAction;
                        streamer.Settings.NetworkInterface = this.streamerModule.Settings.NetworkInterface;
                        streamer.Settings.StreamSourceAddress = this.streamerModule.Settings.StreamSourceAddress;
                        streamer.Settings.FriendlyName = this.streamerModule.Settings.FriendlyName;
                        streamer.Settings.UseAutoLadderConfiguration = this.streamerModule.Settings.UseAutoLadderConfiguration;
                    }
                }
            }
        }

        public bool FirstAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.IsFirstPairEnabled())
                {
                    // The stored int is cast to AudioPairFlags, one bit is set or cleared, and the
                    // result is stored back; for example, with only AudioPair2 stored, turning
                    // pair 1 on stores AudioPair1 | AudioPair2.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair1;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair1;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    // The MaxChannelCount setter only raises a property change, so this assignment
                    // makes bindings re-read its computed getter rather than store true.
                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool SecondAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is2ndPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair2.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair2;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair2;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool ThirdAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is3rdPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair3.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair3;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair3;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool FourthAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is4thPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is4thPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair4.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair4;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair4;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool FifthAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is5thPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is5thPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair5.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair5;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair5;
                    }
                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool SixthAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is6thPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is6thPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair6.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair6;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair6;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool SeventhAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is7thPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is7thPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair7.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair7;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair7;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }
        public bool EightAudioPairSelected
        {
            get
            {
                return this.streamerModule.Settings.AudioPairSelected.Is8thPairEnabled();
            }
            set
            {
                if (value != this.streamerModule.Settings.AudioPairSelected.Is8thPairEnabled())
                {
                    // Same bit update as the first pair, on AudioPair8.
                    var newVersion = (AudioPairFlags)this.streamerModule.Settings.AudioPairSelected;

                    if (value == true)
                    {
                        newVersion |= AudioPairFlags.AudioPair8;
                    }
                    else
                    {
                        newVersion &= ~AudioPairFlags.AudioPair8;
                    }

                    this.streamerModule.Settings.AudioPairSelected = (int)newVersion;

                    this.MaxChannelCount = true;

                    this.UpdateHasInvalidSettings();
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Computed on each read. It is true when at least one pair is selected and the parent
        /// encoder's audio is not both HEV1 and Raw. It is false when no parent encoder or
        /// AVProcessor is found, or when the single video source's SDI input reports a frame wider
        /// than 1920 and taller than 1080.
        /// </summary>
        public bool MaxChannelCount
        {
            get
            {
                int count = this.CountSelectedPair();

                // The parent encoder is found by matching ModuleID with StreamerModule.In, and the
                // AVProcessor by matching the encoder's own input.
                var parentEncoder = this.pipelineService.Pipeline.Modules.FirstOrDefault(m => { return m is Encoder && ((Encoder)m).ModuleID == this.StreamerModule.In?.ModuleID; }) as Encoder;

                if (parentEncoder != null)
                {
                    var parentAVProcessor = this.pipelineService.Pipeline.Modules.FirstOrDefault(m =>
                    {
                        return m is AVProcessor && ((AVProcessor)m).ModuleID == parentEncoder?.In?.ModuleID;
                    }) as AVProcessor;

                    if (parentAVProcessor != null)
                    {
                        var videoProcessorSources = new List<IModule>(parentAVProcessor.Ins.Where(m => m is VideoProcessorSource));

                        // The frame size check runs only with exactly one VideoProcessorSource;
                        // with several, it is skipped and only the audio test below applies.
                        if (videoProcessorSources?.Count == 1)
                        {
                            var videoProcessorSource = videoProcessorSources.First() as VideoProcessorSource;
                            VideoCapture parentCapture = videoProcessorSource.In as VideoCapture;
                            SdiInputInformation sdiInputInformation = this.informationObserver.InputInformation.FirstOrDefault(i => i.PortIndex == parentCapture.PortIndex) as SdiInputInformation;
                            var size = sdiInputInformation?.VideoParameters?.Mode.FrameSize;
                            // Both dimensions must exceed the limit: 3840x2160 returns false,
                            // while 2048x1080 passes this check because its height is not above
                            // 1080.
                            if (size != null && size.Width > 1920 && size.Height > 1080)
                            {
                                return false;
                            }
                        }

                        if (count >= 1)
                        {
                            // True unless both Profile is HEV1 and StreamFormat is Raw; for
                            // example, HEV1 with a non-Raw format still returns true.
                            if (parentEncoder?.Settings.Audio.Profile != AACProfile.HEV1 || parentEncoder?.Settings.Audio.StreamFormat != AACStreamFormat.Raw)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            set
            {
                this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Toggles membership in ManualLadderLevelsSettings, matching entries with ==: a matching
        /// entry is removed, otherwise the entry is added.
        /// </summary>
        public void AddOrRemoveManualLadder(HLSLadderLevelSettings current)
        {
            foreach (var ladder in this.streamerModule.Settings.ManualLadderLevelsSettings)
            {
                if (ladder == current)
                {
                    this.UpdateManualLadder(current, false);
                    return;
                }
            }
            this.UpdateManualLadder(current, true);
        }

        public override void Dispose()
        {
            // Unsubscribes before base cleanup, ending the subscription taken in the constructor.
            this.pipelineService.ModuleChanged -= StreamerChanged;

            base.Dispose();
        }

        public override void PropagateStreamingNetworkInterfaceChange()
        {
            // A network interface change only needs validation re-run here.
            this.UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Intentionally empty: validation here runs from the setters and from
        /// PropagateStreamingNetworkInterfaceChange instead.
        /// </summary>
        public override void RefreshHasInvalidSettings()
        {
        }

        public void OnChange()
        {
            // Raises PropertyChanged with the literal name "OnChange" for bindings that listen to
            // that name.
            OnPropertyChanged("OnChange");
        }

        /// <summary>
        /// Starts from the base flags with PathSuffix cleared. BasePort is set or cleared, and
        /// NoSelectedPair and TooManyAudioPairs are only ever added here, so clearing them rests on
        /// GetBaseInvalidProperties. The master name check then sets PathSuffix again if needed.
        /// </summary>
        protected override void UpdateHasInvalidSettings()
        {
            var oldVersion = this.GetBaseInvalidProperties() & ~InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
            var streamerSettings = this.streamerModule.Settings;

            if (this.IsBasePortAlreadyUsed(StreamerModule.ModuleID, false) is true)
            {
                oldVersion |= InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }
            else
            {
                oldVersion &= ~InvalidPropertyForStreamers.BasePort_AlreadyInUse;
            }

            if (this.streamerModule != null && this.StreamerModule.In != null)
            {
                int count = this.CountSelectedPair();
                // NoSelectedPair is considered only when the streamer has an input connected.
                if (count == 0)
                {
                    oldVersion |= InvalidPropertyForStreamers.NoSelectedPair;
                }

                if (this.streamerModule != null && this.streamerModule.In != null && this.streamerModule.In is Encoder)
                {
                    var parentEncoder = this.pipelineService.Pipeline.Modules.FirstOrDefault(m => m is Encoder && m.ModuleID == StreamerModule.In.ModuleID) as Encoder;

                    if (parentEncoder != null)
                    {
                        // First, unlike FirstOrDefault, throws InvalidOperationException when no
                        // AVProcessor matches the encoder's input.
                        var parentAVProcessor = this.pipelineService.Pipeline.Modules.First(m =>
                        {
                            return m is AVProcessor && ((AVProcessor)m).ModuleID == parentEncoder?.In.ModuleID;
                        }) as AVProcessor;

                        var videoProcessorSources = new List<IModule>(parentAVProcessor.Ins.Where(m => m is VideoProcessorSource));

                        // The threshold is more than one pair, unlike the one-pair test in
                        // MaxChannelCount: two pairs with a non-HEV1 profile are flagged, a single
                        // pair never is, and HEV1 with Raw allows several.
                        if (count > 1)
                        {
                            if (parentEncoder?.Settings.Audio.Profile != AACProfile.HEV1 || parentEncoder?.Settings.Audio.StreamFormat != AACStreamFormat.Raw)
                            {
                                oldVersion |= InvalidPropertyForStreamers.TooManyAudioPairs;
                            }
                        }
                    }
                }
            }

            if (this.IsMasterNameAlreadyUsed() is true)
            {
                oldVersion |= InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
            }
            else
            {
                oldVersion &= ~InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
            }

            // The old flags must be compared before InvalidProperties is overwritten below, so the
            // pipeline service is told only about a real change.
            if (oldVersion != this.InvalidProperties)
            {
                this.pipelineService.StreamerInformationChanged(this.StreamerModule);
            }

            this.InvalidProperties = oldVersion;

            // Passes true to the base overload when any flag remains set.
            this.UpdateHasInvalidSettings(this.InvalidProperties != InvalidPropertyForStreamers.None);
        }

        /// <summary>
        /// Every Streamer&lt;&gt; instance is scanned regardless of its settings type. Only HLS
        /// ones outside this master's ladder group with a non-null master name equal to this one
        /// (compared case-sensitively) count as a clash.
        /// </summary>
        protected bool IsMasterNameAlreadyUsed()
        {
            bool result = false;

            // GetType gives the exact runtime type, so a subclass that is not itself a constructed
            // generic type does not pass this filter.
            List<IModule> streamers = this.pipelineService.Pipeline.Modules
                                                        .Where(m => m.GetType().IsConstructedGenericType && m.GetType().GetGenericTypeDefinition() == typeof(Streamer<>))
                                                        .ToList();

            foreach (var streamerModule in streamers)
            {
                // This module is skipped by ModuleID, and the loop stops at the first clash.
                if (streamerModule.ModuleID != this.StreamerModule.ModuleID)
                {
                    var thisStreamer = streamerModule as Streamer<HLSSettings>;
                    if (thisStreamer != null && thisStreamer.Settings.MasterStreamerModuleID != this.streamerModule.Settings.MasterStreamerModuleID && thisStreamer.Settings.HlsMaster != null && thisStreamer.Settings.HlsMaster.Equals(this.HLSMasterName))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// After base handling, a change to any HLS streamer updates only the PathSuffix bit,
        /// directly on InvalidProperties; this path calls neither StreamerInformationChanged nor
        /// the bool overload of UpdateHasInvalidSettings.
        /// </summary>
        protected override void StreamerChanged(IModule streamer, ModuleChangedType changeType)
        {
            base.StreamerChanged(streamer, changeType);

            if (streamer is Streamer<HLSSettings>)
            {
                if (this.IsMasterNameAlreadyUsed())
                {
                    this.InvalidProperties |= InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
                }
                else
                {
                    this.InvalidProperties &= ~InvalidPropertyForStreamers.PathSuffix_AlreadyInUse;
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Called after setting edits; AreLocalSettingsDirty raises PropertyChanged only when the
        /// result flips.
        /// </summary>
        protected void UpdateAreSettingsDirty()
        {
            // Compares the module's settings with those last applied; a module not yet applied, or
            // no HLS streamer at all, counts as dirty.
            this.AreLocalSettingsDirty = this.StreamerModule is Streamer<HLSSettings> == false || this.streamerModule.Settings != (this.pipelineService.GetReferenceModuleByID(this.streamerModule.ModuleID) as Streamer<HLSSettings>)?.Settings;
        }

        /// <summary>
        /// Refreshes the cached source format. If the AVProcessor follows a single source, width,
        /// height and interlace come from the live SDI input of the first VideoProcessorSource's
        /// capture, when a signal is present. Otherwise the AVProcessor's configured frame size is
        /// used and interlace is left as it was. Any other chain leaves all three unchanged.
        /// </summary>
        private void UpdateSettingsFromSource()
        {
            if (this.StreamerModule is Streamer<HLSSettings>)
            {
                if (this.StreamerModule.In is Encoder)
                {
                    if (((Encoder)this.StreamerModule.In).In is AVProcessor)
                    {
                        var parentAVProcessor = ((AVProcessor)((Encoder)this.StreamerModule.In).In);
                        if (parentAVProcessor.Settings.FollowSingleSourceSettings == true)
                        {
                            var videoProcessorSource = parentAVProcessor.Ins.FirstOrDefault(m => m is VideoProcessorSource) as VideoProcessorSource;
                            VideoCapture parentCapture = videoProcessorSource.In as VideoCapture;
                            InputInformation inputInformation = this.informationObserver.InputInformation?.FirstOrDefault(i => i.PortIndex == parentCapture.PortIndex);
                            if (inputInformation?.IsVideoSignalPresent == true && inputInformation is SdiInputInformation)
                            {
                                var sdiInputInformation = inputInformation as SdiInputInformation;
                                this.videoSignalIsInterlaced = sdiInputInformation.VideoParameters.Mode.IsInterlaced;
                                this.videoSignalWidth = sdiInputInformation.VideoParameters.Mode.FrameSize.Width;
                                this.videoSignalHeight = sdiInputInformation.VideoParameters.Mode.FrameSize.Height;
                                return;
                            }
                        }
                        else
                        {
                            this.videoSignalWidth = parentAVProcessor.Settings.FrameSize.Width;
                            this.videoSignalHeight = parentAVProcessor.Settings.FrameSize.Height;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when IsUpdateRequired reports a change and the streamer sits on an Encoder.
        /// All ladder pairs of the group are removed, then each auto level either gets a new
        /// encoder/streamer pair or is assigned to this main streamer.
        /// </summary>
        private void UpdatePipeline()
        {
            if (this.IsUpdateRequired())
            {
                if (this.StreamerModule.In is Encoder == true)
                {
                    Encoder parentEncoder = (Encoder)this.StreamerModule.In;

                    this.RemoveAllLaddersModules();

                    this.streamerModule.Settings.LadderLevelSettings.IsEnabled = false;

                    foreach (var ladderLevelSettings in this.AutoLadderLevelsSettings)
                    {
                        // A level needs its own pair when its size differs from the source or it
                        // divides the frame rate. For example, with a 1920x1080 source and levels
                        // 1920x1080, 1280x720 and 640x360 at divider 1, the first goes to this
                        // streamer and two pairs are added.
                        var isDifferentFromMain = ladderLevelSettings.LadderVideoSize.Width != this.videoSignalWidth ||
                                                        ladderLevelSettings.LadderVideoSize.Height != this.videoSignalHeight ||
                                                        ladderLevelSettings.FrameRateDivider > 1;

                        // In manual mode this test always fails, so each level in turn overwrites
                        // this streamer's LadderLevelSettings and the last one stays.
                        if (isDifferentFromMain == true && this.UseAutoLadderConfiguration == true)
                        {
                            Streamer<HLSSettings> ladderStreamer = new Streamer<HLSSettings>();
                            Encoder ladderEncoder = new Encoder();

                            // Cloned from this module's settings, so RemoveAllLaddersModules and
                            // SynchronizeHSLModules can match the new streamer to this group by
                            // MasterStreamerModuleID.
                            ladderStreamer.Settings = this.streamerModule.Settings.DeepClone() as HLSSettings;
                            ladderStreamer.Settings.LadderLevelSettings = ladderLevelSettings;
                            // The level object is shared with the auto list, so IsEnabled is set
                            // on that list's entry as well.
                            ladderStreamer.Settings.LadderLevelSettings.IsEnabled = true;

                            // The new encoder starts from the parent encoder's settings,
                            // overridden with the level's frame size, bitrate (used as target and
                            // maximum) and frame rate divider.
                            ladderEncoder.Settings = parentEncoder.Settings.DeepClone() as EncoderSettings;
                            ladderEncoder.Settings.Video.UseFrameSize = true;
                            ladderEncoder.Settings.Video.FrameSize.Height = ladderLevelSettings.LadderVideoSize.Height;
                            ladderEncoder.Settings.Video.FrameSize.Width = ladderLevelSettings.LadderVideoSize.Width;
                            ladderEncoder.Settings.Video.TargetBitrate = ladderLevelSettings.VideoBitRate;
                            ladderEncoder.Settings.Video.RateControl.MaxBitrate = ladderLevelSettings.VideoBitRate;
                            ladderEncoder.Settings.Video.FrameRateDivider = ladderLevelSettings.FrameRateDivider;

                            this.pipelineService.Pipeline.Modules.Add(ladderEncoder);
                            this.pipelineService.Pipeline.Modules.Add(ladderStreamer);
                            // The ladder encoder reads from the parent encoder's input, in
                            // parallel with the main encoder rather than after it.
                            this.pipelineService.Pipeline.Connect(parentEncoder.In, ladderEncoder);
                            this.pipelineService.Pipeline.Connect(ladderEncoder, ladderStreamer);
                        }
                        else
                        {
                            // The main streamer gets its own clone, so later edits to the auto
                            // list entry do not reach it.
                            this.streamerModule.Settings.LadderLevelSettings = ladderLevelSettings.DeepClone() as HLSLadderLevelSettings;
                            this.streamerModule.Settings.LadderLevelSettings.IsEnabled = true;
                        }
                    }

                    // The snapshot now references the auto list itself, and the settings keep only
                    // the enabled candidates as manual levels.
                    this.laddersLevelsSettingOnDevice = this.AutoLadderLevelsSettings;
                    this.streamerModule.Settings.ManualLadderLevelsSettings = new List<HLSLadderLevelSettings>(this.availableManualLadderSettings.Where(ladder => ladder.IsEnabled == true));
                }
            }
        }

        /// <summary>
        /// Each matching sibling contributes its upstream module (In) and itself; deletions wait
        /// for the second loop so the lists being walked stay unchanged.
        /// </summary>
        private void RemoveAllLaddersModules()
        {
            List<IModule> ladderModulesToDelete = new List<IModule>();

            var encoders = this.pipelineService.Pipeline.Modules.Where(m => m is Encoder).ToList();
            foreach (var encoderAsIModule in encoders)
            {
                Encoder encoder = encoderAsIModule as Encoder;
                var streamers = encoder.Outs.Where(m => m is Streamer<HLSSettings>).ToList();
                foreach (var streamerAsIModule in streamers)
                {
                    var streamer = streamerAsIModule as Streamer<HLSSettings>;
                    if (streamer.Settings.MasterStreamerModuleID == this.streamerModule.Settings.MasterStreamerModuleID && streamer != this.streamerModule)
                    {
                        ladderModulesToDelete.Add(streamer.In);
                        ladderModulesToDelete.Add(streamerAsIModule);
                    }
                }
            }
            foreach (var moduleToDelete in ladderModulesToDelete)
            {
                this.pipelineService.Pipeline.DisconnectAndRemove(moduleToDelete);
            }
        }

        /// <summary>
        /// In auto mode, only the counts are compared: for example, MaxEncodingLadders 4 with 3
        /// generated levels gives true, while equal counts give false even if the sizes differ.
        /// </summary>
        private bool IsUpdateRequired()
        {
            if (this.UseAutoLadderConfiguration == true)
            {
                //force an update if the max ladder or the current ladder don't have the correct amount of settings
                if (this.MaxEncodingLadders != this.AutoLadderLevelsSettings.Count() || laddersLevelsSettingOnDevice.Count() != this.AutoLadderLevelsSettings.Count())
                {
                    return true;
                }
            }
            else
            {
                // With equal counts, entries are compared pairwise with != in order, so a
                // reordering alone also reports a change.
                if (laddersLevelsSettingOnDevice.Count() == this.AvailableManualLadderSettings.Count())
                {
                    for (int i = 0; i < this.AvailableManualLadderSettings.Count(); i++)
                    {
                        if (laddersLevelsSettingOnDevice[i] != this.AvailableManualLadderSettings[i])
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // This loop either returns true or falls through to the return below, so a
                    // count difference always reports a change.
                    foreach (var manualLadderSettings in this.availableManualLadderSettings)
                    {
                        if (!this.streamerModule.Settings.ManualLadderLevelsSettings.Contains(manualLadderSettings))
                        {
                            return true;
                        }
                    }

                    return true;
                }
            }

            return false;
        }

        private void GenerateAutoLadderLevels()
        {
            // Writes the new list straight to the settings, bypassing the AutoLadderLevelsSettings
            // setter, so no pipeline rebuild or dirty refresh happens here; only the property
            // change and validation run.
            var laddersSettingsList = this.GetAutoLaddersLevels(this.MaxEncodingLadders);
            this.streamerModule.Settings.AutoLadderLevelsSettings = laddersSettingsList;
            this.OnPropertyChanged();
            this.UpdateHasInvalidSettings();
        }

        /// <summary>
        /// Returns an empty list when the streamer is not fed by an Encoder. Otherwise the helper
        /// receives the cached source size, the encoder's target bitrate and the interlace flag.
        /// </summary>
        List<HLSLadderLevelSettings> GetAutoLaddersLevels(int maxEncodingLadders)
        {
            Encoder parentEncoder = this.StreamerModule.In as Encoder;

            List<HLSLadderLevelSettings> ladderSettingsList = new List<HLSLadderLevelSettings>();
            if (parentEncoder is Encoder)
            {
                ladderSettingsList = HLSLadderLevelsHelper.GetLadderLevels(maxEncodingLadders, new Size() { Width = this.videoSignalWidth, Height = this.videoSignalHeight },
                                        ((Encoder)parentEncoder).Settings.Video.TargetBitrate, this.videoSignalIsInterlaced);
            }
            return ladderSettingsList;
        }

        /// <summary>
        /// Builds the grid's candidates. Six auto suggestions come first, when the Auto bit is set,
        /// all disabled; then this module's manual levels follow. The field is assigned directly,
        /// so the setter's pipeline update and notifications do not run.
        /// </summary>
        private void BuildManualLadderSettings()
        {
            List<HLSLadderLevelSettings> fakeCurrentLadderSettings = new List<HLSLadderLevelSettings>();
            if (this.IncludeAutoLadderLevels == true)
            {
                var automaticLadders = this.GetAutoLaddersLevels(MaxNbLadderLevels);

                foreach (var automaticLadder in automaticLadders)
                {
                    // The suggestion bitrate is divided by 1000, so 3000000 becomes 3000.
                    fakeCurrentLadderSettings.Add(new HLSLadderLevelSettings { Description = "Auto generated", LadderVideoSize = automaticLadder.LadderVideoSize, VideoBitRate = automaticLadder.VideoBitRate / 1000, IsEnabled = false });
                }
            }

            if (this.AvailableManualLadderSettings != null)
            {
                // The device entries are the settings' own objects, so relabelling them "From
                // device" changes their Description in ManualLadderLevelsSettings too.
                foreach (var currentLadder in this.streamerModule.Settings.ManualLadderLevelsSettings)
                {
                    currentLadder.Description = "From device";
                    fakeCurrentLadderSettings.Add(currentLadder);
                }
            }

            availableManualLadderSettings = fakeCurrentLadderSettings;
        }

        private void GatherManualSettingsFromHLSModules()
        {
            // Clears the current list in place, which also empties the snapshot when the snapshot
            // references the same instance.
            this.AvailableManualLadderSettings.Clear();

            foreach (var ladder in this.streamerModule.Settings.ManualLadderLevelsSettings)
            {
                // Adds nothing unless the module is in manual mode, and keeps only enabled levels.
                if (ladder.IsEnabled == true && this.streamerModule.Settings.UseAutoLadderConfiguration == false)
                {
                    this.AvailableManualLadderSettings.Add(ladder);
                }
            }

            this.laddersLevelsSettingOnDevice = this.AvailableManualLadderSettings;
        }

        private void GatherAutoLadderSettingsFromHLSModules()
        {
            // Clears whatever list the snapshot references in place; after UpdatePipeline that is
            // the auto list itself.
            this.laddersLevelsSettingOnDevice.Clear();
            // Scans every module, this one included, not only Encoder outputs, and collects each
            // auto-mode group member's own level.
            var streamers = this.pipelineService.Pipeline.Modules.Where(m => m is Streamer<HLSSettings>).ToList();

            foreach (var streamerAsIModule in streamers)
            {
                var streamer = streamerAsIModule as Streamer<HLSSettings>;
                if (streamer.Settings.MasterStreamerModuleID == this.streamerModule.Settings.MasterStreamerModuleID && streamer.Settings.UseAutoLadderConfiguration == true)
                {
                    this.laddersLevelsSettingOnDevice.Add(streamer.Settings.LadderLevelSettings);
                }
            }
        }

        /// <summary>
        /// Changes the settings list in place, then refreshes dirty state, validity and bindings;
        /// Remove drops only the first matching entry.
        /// </summary>
        private void UpdateManualLadder(HLSLadderLevelSettings ladder, bool add)
        {
            if (add)
            {
                this.streamerModule.Settings.ManualLadderLevelsSettings.Add(ladder);
            }
            else
            {
                this.streamerModule.Settings.ManualLadderLevelsSettings.Remove(ladder);
            }
            this.UpdateAreSettingsDirty();
            this.UpdateHasInvalidSettings();
            OnPropertyChanged();
        }

        /// <summary>
        /// Ladder levels taken as the device state, which IsUpdateRequired compares against; it can
        /// share a list instance with the auto or candidate list.
        /// </summary>
        List<HLSLadderLevelSettings> laddersLevelsSettingOnDevice = new List<HLSLadderLevelSettings>();
        /// <summary>
        /// Default 1920x1080 progressive values stay in use until UpdateSettingsFromSource finds a
        /// source format.
        /// </summary>
        int videoSignalWidth = 1920;
        int videoSignalHeight = 1080;
        bool videoSignalIsInterlaced = false;

        bool areLocalSettingsDirty = false;

        /// <summary>
        /// Starts with Auto set, so the manual grid includes auto suggestions by default.
        /// </summary>
        LadderLevelsInformationSource manualLadderLevelsDataGridContent = LadderLevelsInformationSource.Auto;
        /// <summary>
        /// Grid candidates for manual mode: optional auto suggestions followed by the device's
        /// manual levels.
        /// </summary>
        List<HLSLadderLevelSettings> availableManualLadderSettings = new List<HLSLadderLevelSettings>();

        DummyStreamer dummyStreamer = new DummyStreamer();
    }
}
