/*
 * Stores a time-stamped monitoring event for a unit. Three factory methods build it; each fixes
 * the record type and defaults the fields that kind of event lacks. An implicit conversion turns a
 * recording back into a MonitoringProgressInfo carrying only the unit fields, so the time, type
 * and URN are dropped.
 */
using System;

namespace TallaBex.Internal
{
    internal class MonitoringProgressRecording
    {
        public enum RecordType
        {
            Discovery,
            Removal,
            Update
        }

        /// <summary>
        /// Placeholder values: RecordingTime is DateTime.MinValue and Uuid is "Unknown".
        /// RecordingType stays at its default, Discovery, as the first enum member.
        /// </summary>
        public MonitoringProgressRecording()
        {
            this.RecordingTime = DateTime.MinValue;
            this.Urn = null;
            this.Uuid = "Unknown";
            this.IsPresentOnNetwork = default(bool?);
            this.Uri = null;
            this.Responsiveness = default(UnitResponsiveness?);
            this.Context = null;
        }

        private MonitoringProgressRecording(DateTime recordingTime, RecordType recordingType, string urn, MonitoringProgressInfo info)
        {
            this.RecordingTime = recordingTime;
            this.RecordingType = recordingType;
            this.Urn = urn;
            this.Uuid = info.Uuid;
            this.IsPresentOnNetwork = info.IsPresentOnNetwork;
            this.Uri = info.Uri;
            this.Responsiveness = info.Responsiveness;
            this.Context = info.Context;
        }

        public DateTime RecordingTime { get; set; }
        public RecordType RecordingType { get; set; }
        public string Urn { get; set; }
        public string Uuid { get; set; }
        public bool? IsPresentOnNetwork { get; set; }
        public Uri Uri { get; set; }
        public UnitResponsiveness? Responsiveness { get; set; }
        public object Context { get; set; }

        public static implicit operator MonitoringProgressInfo(MonitoringProgressRecording recording)
        {
            return new MonitoringProgressInfo(recording.Uuid, recording.IsPresentOnNetwork, recording.Uri, recording.Responsiveness, recording.Context);
        }

        public static MonitoringProgressRecording CreateDiscoveryRecord(DateTime recordingTime, string urn, string uuid, bool isPresent, Uri uri)
        {
            // A discovery record sets responsiveness to Unknown and leaves the context null.
            return new MonitoringProgressRecording(recordingTime, RecordType.Discovery, urn, new MonitoringProgressInfo(uuid, isPresent, uri, UnitResponsiveness.Unknown, null));
        }

        public static MonitoringProgressRecording CreateRemovalRecord(DateTime recordingTime, string uuid)
        {
            // A removal marks the unit absent and leaves address, responsiveness, context and URN
            // empty.
            return new MonitoringProgressRecording(recordingTime, RecordType.Removal, null, new MonitoringProgressInfo(uuid, false, null, default(UnitResponsiveness?), null));
        }

        public static MonitoringProgressRecording CreateRecordFromProgress(DateTime recordingTime, MonitoringProgressInfo info)
        {
            // An update keeps the caller's info object as given and has no URN.
            return new MonitoringProgressRecording(recordingTime, RecordType.Update, null, info);
        }
    }
}
