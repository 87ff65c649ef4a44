/*
 * Declares a recorder view-model: the recorder module, destination and file format choices, a file
 * name prefix, scheduling and recording state, and invalid and warning properties used for
 * validation.
 */
using CommandCenter.Data;
using QUALETRO.Types;
using System.Collections.ObjectModel;

namespace CommandCenter.ViewModels
{
    public interface IRecorderViewModel : IBaseViewModel
    {
        Recorder RecorderModule { get; set; }
        /// <summary>
        /// Both choice lists are ObservableCollection instances, so a bound view is notified when
        /// items are added or removed.
        /// </summary>
        ObservableCollection<RecorderDestination> AvailableRecordingDestinations { get; }
        ObservableCollection<RecordingFileFormat> AvailableRecordingFileFormats { get; }
        RecorderDestination CurrentRecordingDestination { get; set; }
        string FileNamePrefix { get; set; }
        RecorderTimeSpan MaxFileDuration { get; }
        InvalidPropertyForRecorder InvalidProperties { get; set; }
        WarningPropertyForRecorder WarningProperties { get; set; }
        UserAction UserAction { get; set; }
        RecordingFileFormat RecordedFileFormat { get; set; }
        bool ShowFMP4Option { get; set; }
        bool Fmp4Requested { get; set; }
        bool IsRecordingScheduled { get; set; }
        /// <summary>
        /// Start and stop times, IsScheduled and IsFileClosing have only getters, whereas
        /// IsRecording and IsRecordingScheduled can be set.
        /// </summary>
        RecorderDateTime StartRecordingTime { get; }
        RecorderDateTime StopRecordingTime { get; }
        bool IsRecording { get; set; }
        bool IsScheduled { get; }
        bool IsFileClosing { get; }
    }
}
