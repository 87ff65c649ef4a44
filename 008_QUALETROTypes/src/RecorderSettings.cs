using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// Recorder module settings.
    /// </summary>
    [Serializable]
    [DataContract]
    public class RecorderSettings : IEquatable<RecorderSettings>, IDeepCloneable {

        /// <summary>
        /// Recommended limit for MP4 segment with fragmentation set to frame.
        /// Recorded file won't play on some media players if this max value is exceeded.
        /// </summary>
        public const int MaxFmp4IFrameInterval = 180;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RecorderSettings() {
            // The default schedule runs from the current minute, with seconds dropped, to one hour
            // later. For example, 14:37:52 gives 14:37:00 to 15:37:00, and 23:30:10 gives a stop
            // time of 00:30:00 on the next day.
            var d = DateTime.Now;
            StartRecordingTime = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0);
            StopRecordingTime = new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, 0).AddHours(1);
        }

        /// <summary>
        /// Gets or sets the path where files will be recorded.
        /// </summary>
        [DataMember]
        public string RecordingPath { get; set; }

        /// <summary>
        /// Gets or sets the file name prefix.
        /// </summary>
        [DataMember]
        public string FileNamePrefix { get; set; }

        /// <summary>
        /// Gets or sets the file format.
        /// </summary>
        [DataMember(IsRequired = false)]
        [ApiAllowableValues(nameof(FileFormat), typeof(RecordingFileFormat))]
        public RecordingFileFormat FileFormat { get; set; } = RecordingFileFormat.MP4;

        /// <summary>
        /// Indicates whether limiting recorded file segment with fragmentation set to frame is requested.
        /// Segment may be saved corrupted with some media players if a given limit is exceeded.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool Fmp4Requested { get; set; } = false;

        /// <summary>
        /// Indicates whether the file duration is limited. True if the file duration
        /// is limited, false otherwise.
        /// </summary>
        [DataMember]
        public bool LimitFileDuration { get; set; } = true;

        /// <summary>
        /// Gets or sets the maximum file duration if the file duration is limited.
        /// The default value is equal to 30 minutes.
        /// </summary>
        [DataMember]
        public TimeSpan MaxFileDuration { get; set; } = TimeSpan.FromMinutes(30.0);

        /// <summary>
        /// Gets or sets this choice is Start or Stop.
        /// </summary>
        [DataMember]
        [ApiAllowableValues(nameof(UserAction), new string[] { "Start", "Stop" })]
        public UserAction UserAction { get; set; }

        /// <summary>
        /// Represents user choice in the container app. It is <see cref="ActionButtonID.Start"/> or <see cref="ActionButtonID.Stop"/>
        /// at the beginning. When container app starts the recording, it will be changed to <see cref="ActionButtonID.Stop"/>,
        /// and <see cref="ActionButtonID.Start"/> when recording is stopped. It is not serialized because the container app obtains
        /// its copy.
        /// </summary>
        [IgnoreDataMember]
        public ActionButtonID ActionButtonID { get; set; } = ActionButtonID.None;

        /// <summary>
        /// When false, StartRecordingTime and StopRecordingTime are ignored by Equals and
        /// GetHashCode.
        /// </summary>
        [DataMember]
        public bool IsRecordingScheduled { get; set; }

        [DataMember]
        public DateTime StartRecordingTime { get; set; }

        [DataMember]
        public DateTime StopRecordingTime { get; set; }

        #region Equality
        /// <summary>
        /// Indicates whether a value is equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are equal, false otherwise.</returns>
        public static bool operator == (RecorderSettings left, RecorderSettings right) {
            if (object.ReferenceEquals(left, right))
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether a value is not equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are not equal, false otherwise.</returns>
        public static bool operator != (RecorderSettings left, RecorderSettings right) {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj) {
            return Equals(obj as RecorderSettings);
        }

        /// <inheritdoc />
        public bool Equals(RecorderSettings other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType () != other.GetType ())
                return false;

            // These fields are always compared. ActionButtonID is included even though it is not
            // serialized.
            var ok =
                RecordingPath == other.RecordingPath &&
                FileNamePrefix == other.FileNamePrefix &&
                FileFormat == other.FileFormat &&
                LimitFileDuration == other.LimitFileDuration &&
                UserAction == other.UserAction &&
                ActionButtonID == other.ActionButtonID &&
                IsRecordingScheduled == other.IsRecordingScheduled;

            // The remaining fields count only when the flag that enables them is on. Those flags
            // were already found equal above, so both sides agree on which fields matter.
            if (ok && FileFormat == RecordingFileFormat.MP4)
                ok = Fmp4Requested == other.Fmp4Requested;

            if (ok && LimitFileDuration)
                ok = MaxFileDuration == other.MaxFileDuration;

            if (ok && IsRecordingScheduled)
                ok = StartRecordingTime == other.StartRecordingTime && StopRecordingTime == other.StopRecordingTime;

            return ok;
        }
        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Null or whitespace strings hash to 0. A new field must be added here and in Equals
            // under the same condition, or equal objects could hash differently.
            var result = string.IsNullOrWhiteSpace(RecordingPath) ? 0 : RecordingPath.GetHashCode();
            result = ((result << 2) | (result >> 30)) + (string.IsNullOrWhiteSpace(FileNamePrefix)? 0 : FileNamePrefix.GetHashCode());
            result = ((result << 2) | (result >> 30)) + LimitFileDuration.GetHashCode();
            result = ((result << 2) | (result >> 30)) + UserAction.GetHashCode();
            result = ((result << 2) | (result >> 30)) + ActionButtonID.GetHashCode();
            result = ((result << 2) | (result >> 30)) + IsRecordingScheduled.GetHashCode();
            result = ((result << 2) | (result >> 30)) + FileFormat.GetHashCode();

            // A skipped field still rotates the value, so the hash keeps the same number of mixing
            // steps.
            if (FileFormat == RecordingFileFormat.MP4)
                result = ((result << 2) | (result >> 30)) + Fmp4Requested.GetHashCode();
            else result = ((result << 2) | (result >> 30));

            if (LimitFileDuration)
                result = ((result << 2) | (result >> 30)) + MaxFileDuration.GetHashCode();
            else result = ((result << 2) | (result >> 30));

            // When no recording is scheduled, one rotate by 4 takes the place of the two rotates
            // by 2.
            if (IsRecordingScheduled) {
                result = ((result << 2) | (result >> 30)) + StartRecordingTime.GetHashCode();
                result = ((result << 2) | (result >> 30)) + StopRecordingTime.GetHashCode();
            } else result = ((result << 4) | (result >> 28));

            return result;
        }

        /// <inheritdoc />
        public override string ToString() {
            // Placeholders refer to arguments by position: {4} and {5} are FileFormat and
            // Fmp4Requested, whatever their order in the text.
            return string.Format(
                CultureInfo.InvariantCulture,
                " Path = {0}, Filename prefix = {1}, File format = {4}, FMP4 option = {5}, File duration limit = {2}, Scheduled Recording = {3}",
                string.IsNullOrWhiteSpace(RecordingPath)? "None" : RecordingPath,
                string.IsNullOrWhiteSpace(FileNamePrefix)? "None" : FileNamePrefix,
                LimitFileDuration? MaxFileDuration.ToString() : "None",
                IsRecordingScheduled? "From "+StartRecordingTime.ToString("G")+" to "+StopRecordingTime.ToString("G") : "None",
                FileFormat,
                Fmp4Requested
            );
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            return DeepClone(new RecorderSettings());
        }

        /// <summary>
        /// DataContractSerializer does not run constructors or property initializers. Without this
        /// hook, FileFormat would be the enum's default value when the data lacks it. The hook runs
        /// before members are read, so a serialized value still wins.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializing(StreamingContext context)
        {
            // Make sure that FileFormat is set to default value
            // if deserialized data lacks this information.
            FileFormat = RecordingFileFormat.MP4;
        }

        /// <summary>
        /// Fills the given instance so derived classes can pass their own type. Returns null for
        /// null. Every property is copied, including ActionButtonID, which is not serialized.
        /// </summary>
        protected RecorderSettings DeepClone(RecorderSettings obj)
        {
            if (obj == null)
                return null;

            obj.RecordingPath = RecordingPath;
            obj.FileNamePrefix = FileNamePrefix;
            obj.FileFormat = FileFormat;
            obj.Fmp4Requested = Fmp4Requested;
            obj.LimitFileDuration = LimitFileDuration;
            obj.MaxFileDuration = MaxFileDuration;
            obj.UserAction = UserAction;
            obj.ActionButtonID = ActionButtonID;
            obj.IsRecordingScheduled = IsRecordingScheduled;
            obj.StartRecordingTime = StartRecordingTime;
            obj.StopRecordingTime = StopRecordingTime;
            return obj;
        }
    }
}
