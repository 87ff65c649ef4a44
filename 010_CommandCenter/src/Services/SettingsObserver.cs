using CommandCenter.Data;
using QUALETRO;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using Decoder = QUALETRO.Types.Decoder;

namespace CommandCenter.Services
{
    /// <summary>
    /// Service that allow other components to know about the settings change
    /// </summary>
    public class SettingsObserver : ISettingsObserver, IDisposable
    {
        private readonly IDeviceService deviceService;
        private Settings settings;
        private Settings referenceSettings;
        private DynamicSettings dynamicSettings;
        private SettingsExtraData extraData;
        private bool isDirty;
        private bool isNetworkDirty;
        private DateTimeSource dateTimeSource = DateTimeSource.Current;
        private string friendlyName = string.Empty;
        private bool isCredentialsDirty;
        private HashSet<object> invalidSettingsItem = new HashSet<object>();
        private bool hasInvalidSettings;
        private bool areNewSettingsApplied;
        private List<UserEdition> userToApply;
        private bool enablePreviewMode;
        private InvalidPropertyForFriendlyName invalidProperties;

        /// <summary>
        /// Event raised when a setting has been updated
        /// </summary>
        public event Action<Settings> OnChange;
        /// <summary>
        /// Event raised when a setting has been updated in the working copy
        /// </summary>
        public event Action<Settings> WorkingCopySettingsChanged;
        /// <summary>
        /// Event raised when the settings gets updated
        /// </summary>
        public event Action OnSettingsDirty;
        /// <summary>
        /// Event raised when the pipeline settings have been updated
        /// </summary>
        public event Action<Pipeline> PipelineSettingsChanged;
        /// <summary>
        /// Event raised when the connector settings have been updated
        /// </summary>
        public event Action<ConnectorIdentifiers> ConnectorSettingsChanged;
        /// <summary>
        /// Event raised when the video output settings have been updated
        /// </summary>
        public event Action<EncoderLocalPreview> LocalPreviewSettingsChanged;
        /// <summary>
        /// Event raised when the genlock settings have been updated
        /// </summary>
        public event Action<GenlockSettings> GenlockSettingsChanged;
        /// <summary>
        /// Event raised when the tally settings have been updated
        /// </summary>
        public event Action<TallySettings> TallySettingsChanged;
        /// <summary>
        /// Raised from UpdateSettings with the working-copy module, not the context module, after
        /// both copies have taken the device's video characteristics.
        /// </summary>
        public event Action<IModule, VideoCharacteristics> VideoCharacteristicsChanged;
        /// <summary>
        /// Raised only while an apply result is being handled, for local video outputs that follow
        /// the input source.
        /// </summary>
        public event Action<IModule, string> FollowInputResolutionChange;
        /// <summary>
        /// Event raised when the ethernet interface settings have been updated
        /// </summary>
        public event Action<uint, EthernetInterface> EthernetInterfaceSettingsChanged;
        /// <summary>
        /// Event raised when the general settings has been updated
        /// </summary>
        public event Action<TimeSettings> TimeSettingsChanged;
        /// <summary>
        /// Event raised when the friendly name has changed
        /// </summary>
        public event Action FriendlyNameChanged;
        /// <summary>
        /// Event raised when we need to remove all Registered User Modifications because currents settings applied.
        /// </summary>
        public event Action CleanupUserModificationsAfterApply;
        /// <summary>
        /// Event raised when the preview mode has been updated
        /// </summary>
        public event Action<Guid, bool> EnablePreviewModeChanged;
        /// <summary>
        /// The friendly name of the device
        /// </summary>
        public string FriendlyName
        {
            get => settings.FriendlyName;
            set
            {
                // Compares against Settings.FriendlyName, so a working copy replaced by a deep
                // clone is checked against its current name.
                if (Settings.FriendlyName != value)
                {
                    Settings.FriendlyName = value;
                    friendlyName = value;
                    // SettingsChanged runs before validation, so dirty-flag listeners fire before
                    // HasInvalidSettings reflects the new name.
                    SettingsChanged();
                    UpdateHasInvalidFriendlyName();
                }
            }
        }

        /// <summary>
        /// Represents why the friendly name is invalid
        /// </summary>
        public InvalidPropertyForFriendlyName InvalidProperties
        {
            get => invalidProperties;
            set
            {
                if (invalidProperties != value)
                {
                    invalidProperties = value;
                }
            }
        }
        /// <summary>
        /// Indicate if we have unsaved changes
        /// </summary>        
        public bool IsDirty
        {
            get => isDirty;
            set
            {
                if (isDirty != value)
                {
                    isDirty = value;
                    OnSettingsDirty?.Invoke();
                }
            }
        }
        /// <summary>
        /// Indicate if Network has unsaved changes
        /// </summary>        
        public bool IsNetworkDirty
        {
            get => isNetworkDirty;
            set
            {
                if (isNetworkDirty != value)
                {
                    isNetworkDirty = value;
                    OnSettingsDirty?.Invoke();
                }
            }
        }
        /// <summary>
        /// The source of the date and time settings
        /// </summary>
        public DateTimeSource DateTimeSource
        {
            get => dateTimeSource;
            set
            {
                if (dateTimeSource != value)
                {
                    dateTimeSource = value;
                }
            }
        }
        /// <summary>
        ///On editing there chances it can have invalid content (ex: invalid uri tets)
        ///this variable helps to track it
        /// </summary>
        public bool HasInvalidSettings
        {
            get => hasInvalidSettings;
            set
            {
                if (hasInvalidSettings != value)
                {
                    hasInvalidSettings = value;
                    OnSettingsDirty?.Invoke();
                }
            }
        }
        /// <summary>
        /// current settings on the service
        /// </summary>
        public Settings Settings => settings;
        /// <summary>
        /// Enable the preview mode
        /// </summary>
        public bool EnablePreviewMode
        {
            get => enablePreviewMode;
            set
            {
                if (enablePreviewMode != value)
                {
                    enablePreviewMode = value;
                }
            }
        }

        /// <summary>
        /// The extra data associated to the settings
        /// </summary>
        public SettingsExtraData ExtraData => extraData;

        /// <summary>
        /// The dynamic settings associated to the settings
        /// </summary>
        public DynamicSettings DynamicSettings => dynamicSettings;

        /// <summary>
        /// Return the pipeline setting
        /// </summary>
        public Pipeline PipelineSetting => settings.Pipeline;

        /// <summary>
        /// Return the Connector IO settings
        /// </summary>
        public ConnectorIdentifiers ConnectorIdentifiersSetting => settings.ConnectorIdentifiers;

        /// <summary>
        /// Return the video output settings
        /// </summary>
        public EncoderLocalPreview LocalPreviewSetting => settings.LocalPreview;

        /// <summary>
        /// Return the genlock settings
        /// </summary>
        public GenlockSettings GenlockSetting => settings.GenlockSettings;
        /// <summary>
        /// Return the tally settings
        /// </summary>
        public TallySettings TallySetting => settings.TallySettings;

        /// <summary>
        /// Return the ethernet interface settings
        /// </summary>
        public Dictionary<uint, EthernetInterface> EthernetInterfaceSetting => new()
        {
            {1, settings.EthernetInterface1 },
            {2, settings.EthernetInterface2 },
            {3, new EthernetInterface(NetworkInterfaceId.Local)
                    {
                        Ipv4Address = "127.0.0.1",
                        IPv4Mode = IPv4Mode.Manual,
                    }
            }
        };

        /// <summary>
        /// User modifications to apply
        /// </summary>
        public List<UserEdition> UserModificationsToApply
        {

            get => userToApply;
            set
            {
                if (userToApply != value)
                {
                    userToApply = value;
                }
            }
        }

        /// <summary>
        /// service constructor
        /// </summary>
        /// <param name="deviceService">the device service, the source of truth of context</param>
        public SettingsObserver(IDeviceService deviceService)
        {
            this.deviceService = deviceService;
            // With no context and no default settings, settings and referenceSettings both stay
            // null until the first ContextChanged fills referenceSettings.
            if (deviceService.LastContext == null)
            {
                if (deviceService.DeviceDefaultSettings != null)
                {
                    // Working and reference copies are separate clones, so edits to the working
                    // copy never alter the reference used to detect unsaved changes.
                    settings = deviceService.DeviceDefaultSettings.DeepClone() as Settings;
                    referenceSettings = deviceService.DeviceDefaultSettings.DeepClone() as Settings;
                }
            }
            else
            {
                settings = deviceService.LastContext.Settings.DeepClone() as Settings;
                referenceSettings = deviceService.LastContext.Settings.DeepClone() as Settings;
                // dynamicSettings stays null in the default-settings branch; UpdateSettings fills
                // it from the first context.
                dynamicSettings = deviceService.LastContext.DynamicSettings.DeepClone() as DynamicSettings;
            }
            extraData = new SettingsExtraData();
            this.deviceService.ContextChanged += UpdateSettings;
            this.deviceService.ApplyResult += NewSettingsApplied;
        }

        /// <summary>
        /// This action was added since we don't want the entire pipeline to act on credentials
        /// </summary>
        public void CredentialsChanged()
        {
            // Dirty is raised without running SettingsChanged, so no per-section change events
            // fire for credential edits.
            IsDirty = true;
            isCredentialsDirty = true;
        }

        /// <summary>
        /// Function that other components call to notify that the settings have changed
        /// </summary>
        public void SettingsChanged()
        {
            // The branches are exclusive: a non-Current date source or pending credentials marks
            // the state dirty and skips the section comparisons and their events.
            if (dateTimeSource != DateTimeSource.Current)
            {
                IsDirty = true;
            }
            else if (isCredentialsDirty)
            {
                // Assigns the field directly, so OnSettingsDirty is not raised on this path.
                isDirty = true;
            }
            else if (referenceSettings != null && referenceSettings != settings)
            {
                if (settings.Pipeline != referenceSettings.Pipeline)
                {
                    IsDirty = true;
                    PipelineSettingsChanged?.Invoke(settings.Pipeline);

                }
                if (settings.ConnectorIdentifiers != referenceSettings.ConnectorIdentifiers)
                {
                    IsDirty = true;
                    ConnectorSettingsChanged?.Invoke(settings.ConnectorIdentifiers);
                }
                if (settings.LocalPreview != referenceSettings.LocalPreview)
                {
                    IsDirty = true;
                    LocalPreviewSettingsChanged?.Invoke(settings.LocalPreview);
                }
                if (settings.GenlockSettings != referenceSettings.GenlockSettings)
                {
                    IsDirty = true;
                    GenlockSettingsChanged?.Invoke(settings.GenlockSettings);
                }
                if (settings.TallySettings != referenceSettings.TallySettings)
                {
                    IsDirty = true;
                    TallySettingsChanged?.Invoke(settings.TallySettings);
                }
                if (settings.EthernetInterface1 != referenceSettings.EthernetInterface1)
                {
                    IsDirty = true;
                    // IsNetworkDirty tracks only an MTU difference; other interface edits leave it
                    // false.
                    IsNetworkDirty = settings.EthernetInterface1.Mtu == referenceSettings.EthernetInterface1.Mtu ? false : true;
                    EthernetInterfaceSettingsChanged?.Invoke(1, settings.EthernetInterface1);
                }
                if (settings.EthernetInterface2 != referenceSettings.EthernetInterface2)
                {
                    IsDirty = true;
                    // This overwrites the flag from interface 1, so when both interfaces differ,
                    // interface 2 decides the result.
                    IsNetworkDirty = settings.EthernetInterface2.Mtu == referenceSettings.EthernetInterface2.Mtu ? false : true;
                    EthernetInterfaceSettingsChanged?.Invoke(2, settings.EthernetInterface2);
                }
                if (settings.FriendlyName != referenceSettings.FriendlyName)
                {
                    IsDirty = true;
                    FriendlyNameChanged?.Invoke();
                }
                // Time settings mark the state dirty but raise no event from this method.
                if (settings.TimeSettings != referenceSettings.TimeSettings)
                {
                    IsDirty = true;
                }
            }
            else
            {
                // Reached when the working copy matches the reference or no reference exists yet;
                // pending credentials are cleared as well.
                IsDirty = false;
                isCredentialsDirty = false;
            }

            // Pending user modifications keep the state dirty even when the settings themselves
            // match the reference.
            if (userToApply != null)
            {
                IsDirty = true;
            }
        }
        
        /// <summary>
        ///  <para>Update the status of the provided object if it has invalid settings.</para>
        ///  <para>Check if possible whether the observer is in a valid settings state:
        ///   it has no invalid settings. Turn off the save button</para>
        /// </summary>
        public bool UpdateHasInvalidSettings(object sender, bool hasInvalidSettings)
        {
            // An item counts once because the set ignores repeated adds; true is returned only
            // when the sender is newly added.
            if (hasInvalidSettings)
            {
                if (invalidSettingsItem.Add(sender))
                {
                    HasInvalidSettings = true;
                    return true;
                }
            }
            else
            {
                // Returns whether the sender was present; the flag is recomputed from the
                // remaining items either way.
                bool returnValue = invalidSettingsItem.Remove(sender);
                if (invalidSettingsItem.Count == 0)
                {
                    HasInvalidSettings = false;
                }
                else
                {
                    HasInvalidSettings = true;
                }
                return returnValue;
            }
            return false;
        }

        /// <summary>
        /// Notify the current business that components should remove invalid settings found
        /// </summary>
        public void DisposedVMToRemoveFromInvalidList(object sender)
        {
            // The flag is recomputed from the remaining items and the friendly name state.
            invalidSettingsItem.Remove(sender);
            HasInvalidSettings = invalidSettingsItem.Count > 0 || InvalidProperties != InvalidPropertyForFriendlyName.None;
        }

        /// <summary>
        /// Copies the current reference settings into the current working settings
        /// </summary>
        public void CopyReferenceSettingsToWorkingSettings()
        {
            // Replaces the instance, so components holding the previous Settings object keep stale
            // data until they handle WorkingCopySettingsChanged.
            settings = referenceSettings.DeepClone() as Settings;
            // to notify that a change has been done to workingcopy, we need to trigger change of workingcopy always here so that the frontpanel connectors can rebuild. 
            WorkingCopySettingsChanged?.Invoke(settings);
        }

        /// <summary>
        /// Copies the current reference settings into the current working settings
        /// </summary>
        /// <param name="settings">The reference settings</param>
        public void CopySettingsToWorkingSettings(Settings settings)
        {
            // Copies into the existing working instance instead of replacing it, so references
            // held by other components stay current.
            settings.DeepClone(this.settings);
            WorkingCopySettingsChanged?.Invoke(this.settings);
        }

        /// <summary>
        /// Clean the modifications up
        /// </summary>
        public void NotifyUserApplySuccess()
        {
            CleanupUserModificationsAfterApply?.Invoke();
        }

        /// <summary>
        /// Return the friendly name for a given port
        /// </summary>
        /// <param name="portIndex">the index of the video input or output port</param>
        /// <param name="direction">the direction of the connector</param>
        /// <param name="defaultName">default name of the connector</param>
        /// <returns>The friendly name of the port</returns>
        public string GetConnectorName(int portIndex, ConnectorsType type, ConnectorsDirection direction, string defaultName)
        {
            string returnValue = defaultName;

            if (direction == ConnectorsDirection.Input)
            {
                if(type == ConnectorsType.Sdi)
                {
                    switch (portIndex)
                    {
                        case 0:
                            returnValue = ConnectorIdentifiersSetting.VideoInput1;
                            break;
                        case 1:
                            returnValue = ConnectorIdentifiersSetting.VideoInput2;
                            break;
                        case 2:
                            returnValue = ConnectorIdentifiersSetting.VideoInput3;
                            break;
                        case 3:
                            returnValue = ConnectorIdentifiersSetting.VideoInput4;
                            break;
                        default:
                            break;
                    }
                }
                else if (type == ConnectorsType.AnalogAudio)
                {
                    switch (portIndex)
                    {
                        case -1:
                            // Index -1 gives a group label by removing every "1" from the first
                            // analog input name; for example, "Analog In 1" becomes "Analog In ".
                            returnValue = ConnectorIdentifiersSetting.AnalogAudioInput1.Replace("1", string.Empty);
                            break;
                        case 0:
                            returnValue = ConnectorIdentifiersSetting.AnalogAudioInput1;
                            break;
                        case 1:
                            returnValue = ConnectorIdentifiersSetting.AnalogAudioInput2;
                            break;
                        case 2:
                            returnValue = ConnectorIdentifiersSetting.AnalogAudioInput3;
                            break;
                        case 3:
                            returnValue = ConnectorIdentifiersSetting.AnalogAudioInput4;
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (type == ConnectorsType.Sdi)
            {
                switch (portIndex)
                {
                    case 0:
                        returnValue = ConnectorIdentifiersSetting.VideoOutput1;
                        break;
                    case 1:
                        returnValue = ConnectorIdentifiersSetting.VideoOutput2;
                        break;
                    case 2:
                        returnValue = ConnectorIdentifiersSetting.VideoOutput3;
                        break;
                    case 3:
                        returnValue = ConnectorIdentifiersSetting.VideoOutput4;
                        break;
                    default:
                        break;
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Originally the 360 updated tally settings in when it onl stopped listening to settings changed.
        /// Since 260 supported Test and Talk, we need to be able to update tally settings without stopping the ability to detect changes in other settings
        /// </summary>
        public void UpdateReferenceTallySettings(TallySettings settings)
        {
            // Both copies get separate clones, so this section stays equal and does not mark the
            // state dirty.
            this.settings.TallySettings = settings.DeepClone() as TallySettings;
            referenceSettings.TallySettings = settings.DeepClone() as TallySettings;
        }

        /// <summary>
        /// return the module instance of the reference module settings for a given module ID
        /// </summary>
        /// <param name="moduleId">the moduleid</param>
        /// <returns>the module instance of the reference module settings</returns>
        public IModule GetReferenceSettingsModuleByID(Guid moduleId)
        {
            return referenceSettings.Pipeline.GetModule(moduleId);
        }

        #region private methods
        private void NewSettingsApplied(Result result, Context context)
        {
            // A null context is ignored, leaving pending credential edits in place.
            if (context == null)
            {
                return;
            }
            // Credentials are cleared and the dirty state is recomputed against the old reference
            // before UpdateSettings replaces that reference.
            isCredentialsDirty = false;
            SettingsChanged();

            // The flag is true only for the duration of this UpdateSettings call, which then keeps
            // OnChange from overwriting working-copy edits.
            areNewSettingsApplied = true;
            UpdateSettings(context);
            areNewSettingsApplied = false;
        }

        private void UpdateSettings(Context context)
        {
            if (context == null)
            {
                return;
            }
            bool hasUpdatedTallySettings = false;
            if (context.Settings != null)
            {
                if (referenceSettings == null)
                {
                    // First context seen: the reference is filled and OnChange fires; later code
                    // in this call may fire OnChange again.
                    referenceSettings = context.Settings.DeepClone() as Settings;
                    OnChange?.Invoke(referenceSettings);
                }
                if (dynamicSettings == null)
                {
                    dynamicSettings = context.DynamicSettings.DeepClone() as DynamicSettings;
                }
                //Before updating ref settings to match context, we may want to override some values
                //(e.g: Local video output resolution)
                if (areNewSettingsApplied)
                {
                    foreach (var localVideoOut in context.Settings.Pipeline.Modules.Where(m => m is Decoder.LocalVideoOut))
                    {
                        if (((Decoder.LocalVideoOut)localVideoOut).Settings.FollowInputSource)
                        {
                            // This assumes every local video output in the context exists in the
                            // working copy; the result is dereferenced without a null check.
                            var localVideoOutWorkingCopy = settings.Pipeline.Modules.FirstOrDefault(m => m.ModuleID == ((Decoder.LocalVideoOut)localVideoOut).ModuleID) as Decoder.LocalVideoOut;
                            localVideoOutWorkingCopy.Settings.ForcedVideoOutMode = ((Decoder.LocalVideoOut)localVideoOut).Settings.ForcedVideoOutMode;
                            FollowInputResolutionChange?.Invoke(localVideoOutWorkingCopy, localVideoOutWorkingCopy.Settings.ForcedVideoOutMode);
                        }
                    }
                }
                if (context.Settings != referenceSettings)
                {
                    bool updateOfOtherContextNeeded = false;
                    if (context.Settings.Pipeline != referenceSettings.Pipeline)
                    {
                        PipelineSettingsChanged?.Invoke(context.Settings.Pipeline);
                        foreach (var recorder in context.Settings.Pipeline.Modules.Where(m => m is Recorder))
                        {
                            // The recorder information lookup uses the dictionary indexer, so a
                            // missing module ID throws instead of giving null.
                            QUALETRO.Types.RecorderInformation contextRecordingInfo = context.Info.RecordersInformation[((Recorder)recorder).ModuleID];
                            Recorder referenceRecording = referenceSettings.Pipeline.Modules.FirstOrDefault(m => m.ModuleID == ((Recorder)recorder).ModuleID) as Recorder;
                            if (contextRecordingInfo != null && referenceRecording != null)
                            {
                                bool isContextRecorderExpectedMethodStop = contextRecordingInfo.IsRecording && contextRecordingInfo.IsScheduled;

                                var referenceRecorderExpectedStatus = referenceRecording.Settings.IsRecordingScheduled && referenceRecording.Settings.UserAction == UserAction.RecordExecute;
                                // When the reference scheduled state matches the device recording
                                // state, SettingsChanged is skipped for this update.
                                if (referenceRecorderExpectedStatus == isContextRecorderExpectedMethodStop)
                                {
                                    updateOfOtherContextNeeded = true;
                                }
                            }
                        }
                        foreach (var localVideoOut in context.Settings.Pipeline.Modules.Where(m => m is Decoder.LocalVideoOut))
                        {
                            var referenceLocalVideoOut = referenceSettings.Pipeline.Modules.FirstOrDefault(m => m.ModuleID == ((Decoder.LocalVideoOut)localVideoOut).ModuleID) as Decoder.LocalVideoOut;
                            if (referenceLocalVideoOut != null && localVideoOut != null)
                            {
                                if (((Decoder.LocalVideoOut)localVideoOut).Settings.VideoCharacteristics != (referenceLocalVideoOut.Settings.VideoCharacteristics))
                                {
                                    var outputVideoResolution = settings.Pipeline.Modules.FirstOrDefault(m => m.ModuleID == ((Decoder.LocalVideoOut)localVideoOut).ModuleID) as Decoder.LocalVideoOut;
                                    outputVideoResolution.Settings.VideoCharacteristics = ((Decoder.LocalVideoOut)localVideoOut).Settings.VideoCharacteristics.DeepClone() as VideoCharacteristics;

                                    // The reference copy takes the device value before being
                                    // replaced below, so this affects only the comparison within
                                    // this call.
                                    referenceLocalVideoOut.Settings.VideoCharacteristics = ((Decoder.LocalVideoOut)localVideoOut).Settings.VideoCharacteristics.DeepClone() as VideoCharacteristics;
                                    VideoCharacteristicsChanged?.Invoke(outputVideoResolution, outputVideoResolution.Settings.VideoCharacteristics);
                                }

                                if (referenceLocalVideoOut.Settings.EnablePeriodicSnapshot != ((Decoder.LocalVideoOut)localVideoOut).Settings.EnablePeriodicSnapshot)
                                {
                                    EnablePreviewModeChanged?.Invoke(((Decoder.LocalVideoOut)localVideoOut).ModuleID, ((Decoder.LocalVideoOut)localVideoOut).Settings.EnablePeriodicSnapshot);
                                }
                            }
                        }
                    }
                    if (context.Settings.ConnectorIdentifiers != referenceSettings.ConnectorIdentifiers)
                    {
                        ConnectorSettingsChanged?.Invoke(context.Settings.ConnectorIdentifiers);
                    }
                    if (context.Settings.LocalPreview != referenceSettings.LocalPreview)
                    {
                        LocalPreviewSettingsChanged?.Invoke(context.Settings.LocalPreview);
                    }
                    if (context.Settings.GenlockSettings != referenceSettings.GenlockSettings)
                    {
                        GenlockSettingsChanged?.Invoke(context.Settings.GenlockSettings);
                    }
                    if (context.Settings.TallySettings != referenceSettings.TallySettings)
                    {
                        hasUpdatedTallySettings = true;
                        // UpdateReferenceTallySettings overwrites the working tally settings too,
                        // which discards unsaved tally edits.
                        UpdateReferenceTallySettings(context.Settings.TallySettings);
                        TallySettingsChanged?.Invoke(context.Settings.TallySettings);
                    }
                    if (context.Settings.EthernetInterface1 != referenceSettings.EthernetInterface1)
                    {
                        EthernetInterfaceSettingsChanged?.Invoke(1, context.Settings.EthernetInterface1);
                    }
                    if (context.Settings.EthernetInterface2 != referenceSettings.EthernetInterface2)
                    {
                        EthernetInterfaceSettingsChanged?.Invoke(2, context.Settings.EthernetInterface2);
                    }
                    if (context.Settings.TimeSettings != referenceSettings.TimeSettings)
                    {
                        TimeSettingsChanged?.Invoke(context.Settings.TimeSettings);
                    }
                    // The reference is replaced after all section events, so handlers called above
                    // still see the old reference through this observer.
                    referenceSettings = context.Settings.DeepClone() as Settings;
                    // Recomputing dirty state is skipped after tally or recorder updates, so
                    // IsDirty keeps its previous value then.
                    if (!hasUpdatedTallySettings && !updateOfOtherContextNeeded)
                    {
                        SettingsChanged();
                    }
                    // Update settings only when we did not initiate the settings.
                    // Otherwise, it will overwrite changes made before the settings got apply.
                    if (!areNewSettingsApplied && !hasUpdatedTallySettings)
                    {
                        OnChange?.Invoke(referenceSettings);
                    }


                }
            }
            // Dynamic settings are refreshed even when the main settings are null or unchanged.
            if (context.DynamicSettings != null && context.DynamicSettings != dynamicSettings)
            {
                dynamicSettings = context.DynamicSettings.DeepClone() as DynamicSettings;
            }
        }

        private void UpdateHasInvalidFriendlyName()
        {
            InvalidPropertyForFriendlyName invalidFriendlyName = InvalidPropertyForFriendlyName.None;
            if (string.IsNullOrWhiteSpace(FriendlyName))
            {
                invalidFriendlyName |= InvalidPropertyForFriendlyName.FriendlyName_Empty;
            }
            else if (FriendlyName.IndexOfAny(new char[] { ':', '<', '>', '|', '*', '?', '/', '\\', '\"' }) != -1)
            {
                invalidFriendlyName |= InvalidPropertyForFriendlyName.FriendlyName_InvalidChar;
            }
            InvalidProperties = invalidFriendlyName;

            // The shared flag also consults the invalid-item set, so a valid name does not clear
            // it while other items are invalid.
            HasInvalidSettings = InvalidProperties != InvalidPropertyForFriendlyName.None || invalidSettingsItem.Count > 0;
        }

        public void Dispose()
        {
            deviceService.ApplyResult -= NewSettingsApplied;
            this.deviceService.ContextChanged -= UpdateSettings;
        }

        #endregion
    }
}
