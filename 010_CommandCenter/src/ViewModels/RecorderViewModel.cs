/*
 * Binds one recorder pipeline module's settings to an editing view and checks them as the user
 * edits. Each setter writes into the module's Settings and then recomputes two bitmasks: invalid
 * settings, which block the configuration, and warnings, which only inform. Each bit carries its
 * user-facing text in a Description attribute. Duration and schedule edits arrive through time
 * wrapper objects whose change events are routed back into the settings. Live recorder status, the
 * destination list and raw PCM audio detection arrive as service events that the constructor
 * subscribes to and Dispose releases. RecorderModule must be assigned before any setter or
 * validation runs, because they dereference the module.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace CommandCenter.ViewModels
{
    /// <summary>
    /// Enumeration of properties that can contain invalid settings.
    /// </summary>
    public enum InvalidPropertyForRecorder
    {
        /// <summary>
        /// Values are distinct powers of two, so the validation code can combine several problems
        /// in one value with |, &amp; and ~. The Description text is the message shown for that
        /// bit.
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// Set by UpdateHasInvalidSettings when the recording path is null or blank after trailing
        /// trimmable characters are removed.
        /// </summary>
        [Description("The recording file name prefix may not be empty.")]
        RecordingPath_Empty = 1,
        [Description("The recording file name prefix may not contain the following characters:\n\t<, >, \", |, ?, :, \\, /, and *")]
        FileNamePrefix_InvalidChar = 2,
        [Description("The maximum file duration must be more than 1 second and less than 12 hours.")]
        MaxFileDuration_InvalidDuration = 4,
        [Description("The start recording time must be within one day.")]
        StartRecordingTime_InvalidDateTime = 8,
        [Description("The stop recording time must be within one day.")]
        StopRecordingTime_InvalidDateTime = 16,
        [Description("The recording stop time has already passed.")]
        RecordingTime_StopTimePassed = 32,
        [Description("The recording stop time must be after the recording start time.")]
        RecordingTime_StopTimeBeforeStartTime = 64,
        /// <summary>
        /// This bit and RecordingPath_CredentialsNotSet are not derived from settings in this
        /// class. UpdateHasInvalidSettings only carries them over from whatever value
        /// InvalidProperties already held.
        /// </summary>
        [Description("The recording files will overwrite each other.")]
        RecordingFileLocation_NotUnique = 128,
        [Description("The selected recording location must have a username and password specified.")]
        RecordingPath_CredentialsNotSet = 256,
        [Description("The recorder has not been updated to accept fmp4 files, select a different file format or update the recorder in Linux Patch Manager.")]
        Fmp4Requested_SW_Version = 512,
        /// <summary>
        /// Set only when fmp4 is requested and the recorder's input is an Encoder whose GOP
        /// IFrameInterval exceeds 180. An interval of exactly 180 passes.
        /// </summary>
        [Description("The IDR Interval value of the encoder is higher than the recommended setting of 180 to support fmp4 streaming.")]
        Fmp4_IFrameInterval_TooHigh = 1024,
        [Description("Minimum duration of a file is 10 minutes for fmp4 recording files.")]
        Fmp4_Length_TooShort = 2048,
        /// <summary>
        /// Checked as a length greater than 19, so a 19-character prefix passes and a 20-character
        /// one fails.
        /// </summary>
        [Description("The file prefix entered is longer than 19 characters.")]
        FileNamePrefix_TooLong = 4096,
        /// <summary>
        /// Turned on and off by HandlePCMInfo, and kept across validation runs by the carried-over
        /// mask in UpdateHasInvalidSettings.
        /// </summary>
        [Description("The recorder is not compatible with raw PCM audio input.")]
        RecoderIncompatibleWithPCMAudio = 8192,
        [Description("The recording path may not contain the following characters:\n\t<, >, \", |, ?, :, \\, and *")]
        RecordingPath_InvalidChar = 16384,
        [Description("The recording path is not a valid path.")]
        RecordingPath_InvalidPath = 32768
    }

    /// <summary>
    /// Enumeration of properties that can contain warning settings.
    /// </summary>
    [Flags]
    public enum WarningPropertyForRecorder
    {
        /// <summary>
        /// UpdateHasWarningSettings starts each run from None and computes only
        /// RecordingTime_StartTimePassed.
        /// </summary>
        [Description("None")]
        None = 0,
        [Description("The recording duration is long.")]
        MaxFileDuration_LongDuration = 1,
        [Description("The recording start time has already passed.")]
        RecordingTime_StartTimePassed = 2,
    }


    /// <summary>
    /// This class is responsible for handling all necessary data binding with
    /// the Recorder.razor file.
    /// </summary>
    public class RecorderViewModel : BaseViewModel, IRecorderViewModel
    {
        #region --Members--
        //! @brief Indicates that the recording module is currently receiving
        //! requests to start or is currently recording.
        private bool isRecording;
        /// <summary>
        /// Pushes live per-module status (recording, scheduled, file closing) through
        /// RecorderInformationChanged.
        /// </summary>
        private readonly IInformationObserver informationObserver;
        /// <summary>
        /// Supplies the module list, recording destinations and upstream lookups, and raises the
        /// destination and PCM capture events.
        /// </summary>
        private readonly IPipelineService pipelineService;
        /// <summary>
        /// Device clock used for the start-passed warning and the stop-passed check. Its
        /// CurrentDateTime may be null, and then those two time checks are skipped.
        /// </summary>
        private readonly IDeviceTimeService deviceTimeService;
        /// <summary>
        /// Live scheduled state reported by the recorder, distinct from the IsRecordingScheduled
        /// setting that the user edits.
        /// </summary>
        private bool isScheduled;
        private bool isFileClosing;

        //! @brief recorders this view model is bound to
        private QUALETRO.Types.Recorder recorderModule;

        //! @brief settings of opencaster that are not valid
        private InvalidPropertyForRecorder invalidProperties;

        //!@brief Settings of opencaster that need the user to fix or be aware of
        private WarningPropertyForRecorder warningProperties;

        //!@brief Cache of the Current RecordingDestination
        private RecorderDestination currentRecordingDestination;
        //!@brief Cache of whether the fmp4 option is shown
        private bool showFMP4Option = true;

        //!@brief Cache of the start recording time
        private RecorderDateTime startRecordingTime = new RecorderDateTime(DateTime.Now);
        #endregion
        #region --Constructors--

        /// <summary>
        /// Constructor subscribes this view model to the recorder information,
        /// recorder destination and PCM audio capture events.
        /// </summary>
        /// <param name="pipelineService"></param>
        public RecorderViewModel(ISettingsObserver settingsObserver, IPipelineService pipelineService, IInformationObserver informationObserver, IDeviceTimeService deviceTimeService)
            : base(settingsObserver)
        {
            // The subscriptions made here keep this view model in the services' invocation lists
            // until Dispose removes them.
            this.pipelineService = pipelineService;
            this.informationObserver = informationObserver;
            this.deviceTimeService = deviceTimeService;
            this.informationObserver.RecorderInformationChanged += UpdateInformation;
            this.pipelineService.RecorderDestinationsChanged += UpdateDestinations;
            this.pipelineService.AudioCapturePCMChanged += HandlePCMInfo;
        }
        #endregion
        #region --Public Properties--

        //! @brief Gets or sets the recorder module bound to this view.
        public QUALETRO.Types.Recorder RecorderModule
        {
            get
            {
                return recorderModule;
            }
            set
            {
                // Clearing the binding first removes the previous module from the pipeline, then
                // nulls the field. The early return skips the wrapper setup, which would
                // dereference null.
                if (value == null)
                {
                    pipelineService.RemoveModule(recorderModule);
                    SetValue(ref recorderModule, value);
                    return;
                }
                SetValue(ref recorderModule, value);

                // Each assignment builds fresh wrappers from the new module's stored values and
                // hooks their change events, so edits made in a wrapper flow back into the
                // settings through the handlers in the helpers region.
                MaxFileDuration = new RecorderTimeSpan(recorderModule.Settings.MaxFileDuration);
                MaxFileDuration.TimeSpanChanged += DurationViewModel_TimeSpanChangedHandler;

                StartRecordingTime = new RecorderDateTime(recorderModule.Settings.StartRecordingTime);
                StartRecordingTime.DateTimeChanged += StartRecording_DateTimeChangedHandler;

                StopRecordingTime = new RecorderDateTime(recorderModule.Settings.StopRecordingTime);
                StopRecordingTime.DateTimeChanged += StopRecording_DateTimeChangedHandler;

                // File duration is always limited, and the bounds set here are the ones
                // UpdateHasInvalidSettings checks. For example, 8h 0m 1s is above the 8-hour
                // maximum and raises MaxFileDuration_InvalidDuration.
                recorderModule.Settings.LimitFileDuration = true;
                MaxFileDuration.MinimumValue = TimeSpan.FromSeconds(1);
                MaxFileDuration.MaximumValue = TimeSpan.FromHours(8);

                // Written to the field directly, so no change notification is raised for it here.
                showFMP4Option = RecordedFileFormat == RecordingFileFormat.MPEG2TS;

                // Destinations are resolved before validation, so RecordingPath already reflects
                // any fallback destination when the masks are recomputed.
                UpdateDestinations();
                RefreshHasInvalidAndWarningSettings();
            }
        }

        /// <summary>
        /// Gets all recording destinations that are not about to be deleted.
        /// </summary>
        public ObservableCollection<RecorderDestination> AvailableRecordingDestinations
        {
            get
            {
                // A new collection is built on each read and leaves out destinations flagged for
                // deletion. UpdateDestinations raises a change notification so bound views read it
                // again.
                return new ObservableCollection<RecorderDestination>(pipelineService.RecorderDestinations.Where(m => m.WillBeDeleted == false));
            }
        }

        /// <summary>
        /// Gets all possible recording file formats.
        /// </summary>
        public ObservableCollection<RecordingFileFormat> AvailableRecordingFileFormats
        {
            get
            {
                // Lists every value of the RecordingFileFormat enum.
                return new ObservableCollection<RecordingFileFormat>(Enum.GetValues(typeof(RecordingFileFormat)).Cast<RecordingFileFormat>().ToList());
            }
        }

        /// <summary>
        /// Gets or sets the currently selected recording destination.
        /// </summary>
        public RecorderDestination CurrentRecordingDestination
        {
            get
            {
                return currentRecordingDestination;
            }
            set
            {
                // Uses reference comparison. The destination's Id becomes the module's
                // RecordingPath. A null destination writes a null path, which validation reports
                // as RecordingPath_Empty. A module must be bound.
                if (currentRecordingDestination != value)
                {
                    recorderModule.Settings.RecordingPath = value?.Id;
                    SetValue(ref currentRecordingDestination, value);
                    RefreshHasInvalidAndWarningSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets the recording file name prefix.
        /// </summary>
        public string FileNamePrefix
        {
            get
            {
                // Getters like this one fall back to a default when no module is bound, but the
                // matching setters dereference the module and need one.
                if (recorderModule != null)
                {
                    return recorderModule.Settings.FileNamePrefix;
                }
                return string.Empty;
            }
            set
            {
                // Assigning the value already stored raises no notification and no revalidation.
                if (recorderModule.Settings.FileNamePrefix != value)
                {
                    recorderModule.Settings.FileNamePrefix = value;
                    OnPropertyChanged("FileNamePrefix");
                    RefreshHasInvalidAndWarningSettings();
                }
            }
        }

        //! @brief Gets the maximum duration of a recording file
        public RecorderTimeSpan MaxFileDuration
        {
            get; private set;
        }

        //! @brief Gets or sets the properties that are invalid
        public InvalidPropertyForRecorder InvalidProperties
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

        //! @brief Gets or sets the properties that have warnings
        public WarningPropertyForRecorder WarningProperties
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

        /// <summary>
        /// Gets or sets the action that opencaster will take when the the video source
        /// becomes invalid.
        /// </summary>
        public UserAction UserAction
        {
            get
            {
                if (recorderModule != null)
                {
                    return recorderModule.Settings.UserAction;
                }
                // KeepFile is also the action that IsRecordingScheduled forces, and the schedule
                // time checks only run when the action is KeepFile.
                return UserAction.KeepFile;
            }
            set
            {
                if (recorderModule.Settings.UserAction != value)
                {
                    // Changing the action revalidates because the schedule time checks depend on
                    // UserAction being KeepFile.
                    recorderModule.Settings.UserAction = value;
                    OnPropertyChanged("UserAction");
                    RefreshHasInvalidAndWarningSettings();
                }
            }
        }

        /// <summary>
        /// Gets or sets the recording file format.
        /// </summary>
        public RecordingFileFormat RecordedFileFormat
        {
            get
            {
                if (recorderModule != null)
                {
                    return recorderModule.Settings.FileFormat;
                }
                return RecordingFileFormat.MPEG2TS;
            }
            set
            {
                if (recorderModule.Settings.FileFormat != value)
                {
                    recorderModule.Settings.FileFormat = value;
                    // The fmp4 option is offered only for MPEG2TS. Any other format also clears
                    // Fmp4Requested, which revalidates through its own setter before the full
                    // refresh below.
                    ShowFMP4Option = recorderModule.Settings.FileFormat == RecordingFileFormat.MPEG2TS;
                    if (value != RecordingFileFormat.MPEG2TS)
                    {
                        Fmp4Requested = false;
                    }
                    OnPropertyChanged("RecordedFileFormat");
                    RefreshHasInvalidAndWarningSettings();
                }
            }
        }
        /// <summary>
        /// Gets or sets if fmp4 option should be shown.
        /// </summary>
        public bool ShowFMP4Option
        {
            get
            {
                return showFMP4Option;
            }
            set
            {
                SetValue(ref showFMP4Option, value);
            }
        }
        /// <summary>
        /// Gets and sets if recording as fmp4 is requested by the user.
        /// </summary>
        public bool Fmp4Requested
        {
            get
            {
                if (recorderModule != null)
                {
                    return recorderModule.Settings.Fmp4Requested;
                }
                return false;
            }
            set
            {
                // Only invalid settings are recomputed here, because fmp4 affects no warning.
                if (recorderModule.Settings.Fmp4Requested != value)
                {
                    recorderModule.Settings.Fmp4Requested = value;
                    UpdateHasInvalidSettings();
                    OnPropertyChanged("Fmp4Requested");
                }
            }
        }

        /// <summary>
        /// Gets or sets if the recording is scheduled.
        /// </summary>
        public bool IsRecordingScheduled
        {
            get
            {
                if (recorderModule != null)
                {
                    return recorderModule.Settings.IsRecordingScheduled;
                }
                return false;
            }
            set
            {
                if (recorderModule.Settings.IsRecordingScheduled != value)
                {
                    // Turning a schedule on or off first resets the action to KeepFile, which
                    // revalidates by itself. This makes the time checks in
                    // UpdateHasInvalidSettings apply to every scheduled recording.
                    UserAction = UserAction.KeepFile;
                    if (value)
                    {
                        // Stale times are moved forward through the wrappers before the flag is
                        // committed. The refresh at the end then runs with the adjusted times and
                        // the new flag.
                        AdjustTimeIfOutdated();
                    }
                    recorderModule.Settings.IsRecordingScheduled = value;
                    OnPropertyChanged("IsRecordingScheduled");
                    RefreshHasInvalidAndWarningSettings();
                }
            }
        }
        /// <summary>
        /// Gets the recording start date.
        /// </summary>
        public RecorderDateTime StartRecordingTime
        {
            get
            {
                return startRecordingTime;
            }
            private set
            {
                SetValue(ref startRecordingTime, value);
            }
        }

        /// <summary>
        /// Gets the recording stop time.
        /// </summary>
        public RecorderDateTime StopRecordingTime
        {
            // Null until a module is assigned, which is why Dispose checks it before unhooking.
            get; private set;
        }
        /// <summary>
        /// Gets or sets if the this module is recording.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return isRecording;
            }
            set
            {
                SetValue(ref isRecording, value);
            }
        }
        /// <summary>
        /// Gets or sets is scheduled recording is set.
        /// </summary>
        public bool IsScheduled
        {
            get
            {
                return isScheduled;
            }
            set
            {
                SetValue(ref isScheduled, value);
            }
        }
        /// <summary>
        /// Gets or sets if the recording file is closing.
        /// </summary>
        public bool IsFileClosing
        {
            get
            {
                return isFileClosing;
            }
            // The private setter means only UpdateInformation changes this, from the recorder's
            // reported status.
            private set
            {
                SetValue(ref isFileClosing, value);
            }
        }
        #endregion

        #region --Public Methods--
        /// <summary>
        /// Allows this object to remove event handlers when it is no longer in use.
        /// </summary>
        public override void Dispose()
        {
            // Removes the handlers added by the constructor and by the RecorderModule setter. The
            // wrapper handlers are removed from the wrappers currently held.
            informationObserver.RecorderInformationChanged -= UpdateInformation;
            pipelineService.RecorderDestinationsChanged -= UpdateDestinations;
            pipelineService.AudioCapturePCMChanged -= HandlePCMInfo;
            if (MaxFileDuration != null)
            {
                MaxFileDuration.TimeSpanChanged -= DurationViewModel_TimeSpanChangedHandler;
            }
            if (StartRecordingTime != null)
            {
                StartRecordingTime.DateTimeChanged -= StartRecording_DateTimeChangedHandler;
            }
            if (StopRecordingTime != null)
            {
                StopRecordingTime.DateTimeChanged -= StopRecording_DateTimeChangedHandler;
            }
            base.Dispose();
        }

        /// <summary>
        /// Refreshes the warning and invalid settings of this recorder.
        /// </summary>
        public void RefreshHasInvalidAndWarningSettings()
        {
            // Warnings are computed first. Neither step reads the other's result.
            UpdateHasWarningSettings();
            UpdateHasInvalidSettings();
        }
        /// <summary>
        /// Handles what happens when the working copy of the settings changes.
        /// </summary>
        /// <param name="settings"></param>
        protected override void WorkingCopySettingsChanged(Settings settings)
        {
            // The working copy may hold a new instance of the module, so it is looked up again by
            // ModuleID and reassigned, which rebuilds the wrappers and revalidates. If no module
            // with that ID is found, the current binding is kept.
            var updatedModule = recorderModule == null ? null : pipelineService.GetModules(typeof(Recorder)).Where(m => m.ModuleID == recorderModule.ModuleID).FirstOrDefault() as Recorder;
            if (updatedModule != null)
            {
                RecorderModule = updatedModule;
            }
            base.WorkingCopySettingsChanged(settings);
        }
        #endregion

        #region --Helpers--
        /// <summary>
        /// Updates the live status.
        /// This method is called from the delegate of RecorderInformationChanged.
        /// </summary>
        /// <param name="recorderInfos"></param>
        private void UpdateInformation(Dictionary<Guid, RecorderInformation> recorderInfos)
        {
            // Status events can arrive before a module is bound.
            if (recorderModule == null)
            {
                return;
            }
            RecorderInformation recordInfo;
            // The live flags update only when the dictionary has an entry for this module's ID.
            // Validation reruns either way, which also refreshes the time-based checks against the
            // device clock.
            if (recorderInfos.TryGetValue(recorderModule.ModuleID, out recordInfo))
            {
                IsRecording = recordInfo.IsRecording;
                IsScheduled = recordInfo.IsScheduled;
                IsFileClosing = recordInfo.IsFileClosing;
            }
            RefreshHasInvalidAndWarningSettings();
        }

        private void UpdateDestinations()
        {
            if (recorderModule == null)
            {
                return;
            }

            // Compares the stored RecordingPath with each destination Id. The first match becomes
            // current through the property setter, which writes the same Id back and revalidates.
            foreach (var recorderDestination in pipelineService.RecorderDestinations)
            {
                if (recorderModule.Settings.RecordingPath == recorderDestination.Id)
                {
                    CurrentRecordingDestination = recorderDestination;
                    break;
                }
            }

            // A destination about to be deleted is replaced by the first remaining one. If none
            // remain, the selection becomes null and the path is cleared.
            if (CurrentRecordingDestination != null && CurrentRecordingDestination.WillBeDeleted)
            {
                CurrentRecordingDestination = AvailableRecordingDestinations.FirstOrDefault();
            }
            OnPropertyChanged("AvailableRecordingDestinations");
        }

        /// <summary>
        /// Determines if the loaded settings have any warnings.
        /// </summary>
        private void UpdateHasWarningSettings()
        {
            // Needs a bound module. Example: with the schedule on, a start of 09:00 and a device
            // time of 09:00, the <= comparison raises the start-passed warning.
            var settings = recorderModule.Settings;
            WarningPropertyForRecorder warningProperties = WarningPropertyForRecorder.None;
            if (settings.IsRecordingScheduled && deviceTimeService.CurrentDateTime != null
                && StartRecordingTime.DateTime <= deviceTimeService.CurrentDateTime.DateTime)
            {
                warningProperties |= WarningPropertyForRecorder.RecordingTime_StartTimePassed;
            }
            WarningProperties = warningProperties;
        }

        /// <summary>
        /// Determines if the loaded settings have any invalid selections.
        /// </summary>
        private void UpdateHasInvalidSettings()
        {
            var settings = recorderModule.Settings;
            // Starts from the bits this method cannot derive from settings (location not unique,
            // credentials missing, raw PCM audio), kept from the current value. Every other bit is
            // cleared here and recomputed below.
            InvalidPropertyForRecorder invalidProperties = InvalidProperties & ( InvalidPropertyForRecorder.RecordingFileLocation_NotUnique 
                | InvalidPropertyForRecorder.RecordingPath_CredentialsNotSet | InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio);
            if (Fmp4Requested)
            {
                // The pattern match fails when the input is null or not an Encoder, and then the
                // interval check is skipped.
                if(recorderModule?.In is Encoder encoder)
                {
                    if(encoder?.Settings.Video.GOP.IFrameInterval > 180)
                    {
                        invalidProperties |= InvalidPropertyForRecorder.Fmp4_IFrameInterval_TooHigh;
                    }
                }
            }
            // Trailing characters from NetworkCredentialsInfo.TrimmableChars are removed first, so
            // a path made only of those characters counts as empty.
            var path = settings.RecordingPath?.TrimEnd(NetworkCredentialsInfo.TrimmableChars);
            if (string.IsNullOrWhiteSpace(path))
            {
                invalidProperties |= InvalidPropertyForRecorder.RecordingPath_Empty;
            }
            // The prefix check adds at most one bit.
            invalidProperties |= ValidateFileNamePrefix(settings.FileNamePrefix);
            if (settings.LimitFileDuration)
            {
                // TimeSpan components share the sign of the whole span, so any negative component
                // means a negative duration. The range check against the wrapper's bounds then
                // catches zero and anything above the maximum.
                if (settings.MaxFileDuration.Days < 0 ||
                    settings.MaxFileDuration.Hours < 0 ||
                    settings.MaxFileDuration.Minutes < 0 ||
                    settings.MaxFileDuration.Seconds < 0 ||
                    settings.MaxFileDuration.Milliseconds < 0 ||
                    settings.MaxFileDuration < MaxFileDuration.MinimumValue ||
                    settings.MaxFileDuration > MaxFileDuration.MaximumValue)
                {
                    invalidProperties |= InvalidPropertyForRecorder.MaxFileDuration_InvalidDuration;
                }
            }

            // Schedule times are checked only for scheduled recordings whose action is KeepFile.
            // Otherwise the stored times raise no error.
            if (settings.IsRecordingScheduled && settings.UserAction == UserAction.KeepFile)
            {
                if (!StartRecordingTime.IsInRange)
                {
                    invalidProperties |= InvalidPropertyForRecorder.StartRecordingTime_InvalidDateTime;
                }
                if (!StopRecordingTime.IsInRange)
                {
                    invalidProperties |= InvalidPropertyForRecorder.StopRecordingTime_InvalidDateTime;
                }

                // Stop must be more than 500 ms after start. Example: start 10:00:00.000 and stop
                // 10:00:00.400 gives 10:00:00.500 >= stop, which is invalid, while a stop of
                // 10:00:00.600 passes.
                const int MillisecondBuffer = 500;
                if (settings.StartRecordingTime.AddMilliseconds(MillisecondBuffer) >= settings.StopRecordingTime)
                {
                    invalidProperties |= InvalidPropertyForRecorder.RecordingTime_StopTimeBeforeStartTime;
                }
                // Uses the device clock rather than the local one. Only a stop time strictly
                // earlier than device time counts as passed.
                if (deviceTimeService.CurrentDateTime != null && StopRecordingTime.DateTime < deviceTimeService.CurrentDateTime.DateTime)
                {
                    invalidProperties |= InvalidPropertyForRecorder.RecordingTime_StopTimePassed;
                }
            }
            InvalidProperties = invalidProperties;
            // Passes the overall result, whether any bit remains set, to the bool overload of
            // UpdateHasInvalidSettings.
            UpdateHasInvalidSettings(InvalidProperties != InvalidPropertyForRecorder.None);
        }

        private void DurationViewModel_TimeSpanChangedHandler(object sender, TimeSpanEventArgs e)
        {
            // Only a changed value is stored, revalidated and announced. The same pattern holds in
            // the start and stop handlers below.
            if (recorderModule.Settings.MaxFileDuration != e.TimeSpan)
            {
                recorderModule.Settings.MaxFileDuration = e.TimeSpan;
                RefreshHasInvalidAndWarningSettings();
                OnPropertyChanged("MaxFileDuration");
            }
        }
        private void StartRecording_DateTimeChangedHandler(object sender, RecorderDateTimeEventArgs e)
        {
            if (recorderModule.Settings.StartRecordingTime != e.DateTime)
            {
                recorderModule.Settings.StartRecordingTime = e.DateTime;
                RefreshHasInvalidAndWarningSettings();
                OnPropertyChanged("StartRecordingTime");
            }
        }
        private void StopRecording_DateTimeChangedHandler(object sender, RecorderDateTimeEventArgs e)
        {
            if (recorderModule.Settings.StopRecordingTime != e.DateTime)
            {
                recorderModule.Settings.StopRecordingTime = e.DateTime;
                RefreshHasInvalidAndWarningSettings();
                OnPropertyChanged("StopRecordingTime");
            }
        }

        /// <summary>
        /// Returns a single bit, and an invalid character takes precedence over length. For
        /// example, a 25-character prefix containing ':' reports only FileNamePrefix_InvalidChar.
        /// Null and empty prefixes return None, so an empty prefix is not reported here.
        /// </summary>
        private InvalidPropertyForRecorder ValidateFileNamePrefix(string prefix)
        {
            if (prefix != null)
            {
                // The class matches double quote, angle brackets, pipe, control characters 0x00 to
                // 0x1F, colon, asterisk, question mark, exclamation mark, backslash, slash,
                // semicolon and ampersand.
                var badFilenameCharsRegex = new Regex("[\"<>|\x00\x01\x02\x03\x04\x05\x06\a\b\t\n\v\f\r\x0e\x0f\x10\x11\x12\x13\x14\x15\x16\x17\x18\x19\x1a\x1b\x1c\x1d\x1e\x1f:\\*\\?!\\\\\\/;&]");
                if (!string.IsNullOrEmpty(prefix) && badFilenameCharsRegex.IsMatch(prefix))
                {
                    return InvalidPropertyForRecorder.FileNamePrefix_InvalidChar;
                }

                if (prefix.Length > 19)
                {
                    return InvalidPropertyForRecorder.FileNamePrefix_TooLong;
                }
            }
            return InvalidPropertyForRecorder.None;
        }

        private void AdjustTimeIfOutdated()
        {
            // Uses the local clock, unlike validation, which uses the device clock. A past start
            // moves to one minute from now and a past stop to one hour from now, each adjusted on
            // its own. For example, at 14:00 with both times past, they become 14:01 and 15:00.
            if (StartRecordingTime.DateTime <= DateTime.Now)
            {
                StartRecordingTime.DateTime = DateTime.Now.AddMinutes(1);
            }
            if (StopRecordingTime.DateTime <= DateTime.Now)
            {
                StopRecordingTime.DateTime = DateTime.Now.AddHours(1);
            }
        }

        private void HandlePCMInfo(Guid guid, bool isRawCapture)
        {
            if (recorderModule == null)
            {
                return;
            }
            // The event's Guid names an audio/video processor. Only events for the upstream
            // AVProcessor found for this recorder are acted on, and all others are ignored.
            var upper = pipelineService.GetUpstreamModuleOfType<AVProcessor>(recorderModule.ModuleID);
            if (guid == upper)//update only for my audio source
            {
                // The bit changes only when the capture state changes, and validation then reruns.
                // UpdateHasInvalidSettings keeps the new bit because it is in its carried-over
                // mask.
                if (InvalidProperties.HasFlag(InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio) && !isRawCapture)//if it was set true once and now its fed by something else
                {
                    InvalidProperties &= ~InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio;
                    UpdateHasInvalidSettings();
                }
                else if (!InvalidProperties.HasFlag(InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio) && isRawCapture)//if it was not set and now it is fed by raw PCM audio
                {
                    InvalidProperties |= InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio;
                    UpdateHasInvalidSettings();
                }
            }
        }
        #endregion
    }
}
