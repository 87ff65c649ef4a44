/*
 * Holds the device-wide video output configuration as a serializable settings object with value
 * semantics. The constructor sets the defaults. Equals and GetHashCode compare the same fields and
 * skip the same conditional ones. DeepClone copies into a freshly constructed instance, so any
 * field it skips falls back to those defaults. ForcedVideoOutMode counts only when ModeOperation
 * is UseExplicitVideoParameters, and FixedLatency counts only when UseFixedLatency is true.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using QUALETRO.Types;
using System.Runtime.Serialization;
using ServiceStack;

using ImageFileFormat = QUALETRO.Types.ImageFileFormat;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Holds all output video settings of the device as a whole
    /// </summary>
    [DataContract, Serializable]
    public class LocalVideoOutSettings : IEquatable<LocalVideoOutSettings>, IDeepCloneable
    {
        /// <summary>
        /// 128 by 72 is a 16:9 frame, the same aspect as every 720p, 1080 and 2160 mode listed for
        /// ForcedVideoOutMode.
        /// </summary>
        public const int SnapshotWidth = 128, SnapshotHeight = 72;
        public const ImageFileFormat SnapshotFormat = ImageFileFormat.PNG;

        /// <summary>
        /// These defaults are what the public DeepClone leaves in place for any field it does not
        /// copy, so changing one here also changes clone results.
        /// </summary>
        public LocalVideoOutSettings()
        {
            this.UserAction = QUALETRO.Types.UserAction.Start;
            this.ModeOperation = VideoOutModeOperation.UseExplicitVideoParameters;
            this.ForcedVideoOutMode = "1080p60";
            this.OutputMode = OutputCombination.AudioAndVideo;
            this.VideoCharacteristics = new VideoCharacteristics();
            this.UseFixedLatency = false;
            this.FixedLatency = 1;
            // The constructor body runs after property initializers, so this overrides the
            // initializer's true and a new instance starts with FollowInputSource false.
            this.FollowInputSource = false;
            this.SnapshotPeriod = TimeSpan.FromSeconds(5);
            this.EnablePeriodicSnapshot = false;
        }

        [DataMember]
        [ApiAllowableValues("UserAction", typeof(UserAction))]
        public UserAction UserAction { get; set; }

        /// <summary>
        /// Data contract serialization neither writes nor reads this property, yet Equals,
        /// GetHashCode and DeepClone all still use it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public VideoOutModeOperation ModeOperation { get; set; }

        [DataMember]
        [ApiMember(Description = "Set the output resolution", Format = "string")]
        [ApiAllowableValues("ForcedVideoOutMode", new string[] { "720p50", "720p59", "720p60", "1080p23", "1080p24", "1080p25", "1080p29", "1080p30", "1080i25", "1080i29", "1080i30", "1080p50", "1080p59", "1080p60", "2160p50", "2160p59", "2160p60" })]
        public String ForcedVideoOutMode { get; set; }

        [DataMember]
        [ApiAllowableValues("OutputMode", typeof(OutputCombination))]
        [ApiMember(Description = "Expected content from the net receiver to the output")]
        public OutputCombination OutputMode { get; set; }

        [DataMember]
        [ApiMember(Description = "Output color function settings, will be overriden by the content of the input stream")]
        public VideoCharacteristics VideoCharacteristics { get; set; }

        [DataMember(IsRequired = false)]
        public bool UseFixedLatency { get; set; }

        [DataMember(IsRequired = false)]
        [ApiMember(Description = "True to follow the settings from the input (other settings will be ignored), false will use the output settings")]
        public bool FollowInputSource { get; set; } = true;

        [DataMember(IsRequired = false)]
        public bool EnablePeriodicSnapshot { get; set; }

        [DataMember(IsRequired = false)]
        [ApiMember(Description = "Synchronize video output to a fixed latency (microseconds).")]
        public int FixedLatency { get; set; }

        [DataMember]
        public TimeSpan SnapshotPeriod { get; set; }

        /// <summary>
        /// The reference check makes two nulls equal; one null against an object is unequal, and
        /// otherwise the typed Equals decides.
        /// </summary>
        public static bool operator ==(LocalVideoOutSettings left, LocalVideoOutSettings right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (left is null || right is null)
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(LocalVideoOutSettings left, LocalVideoOutSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as LocalVideoOutSettings);
        }

        public bool Equals(LocalVideoOutSettings other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact runtime types must match, so a derived settings class never equals a base
            // instance even when every shared field matches.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // VideoCharacteristics goes through that type's own == operator, so its definition of
            // equality applies here.
            bool retVal = this.UserAction == other.UserAction &&
                this.ModeOperation == other.ModeOperation &&
                this.OutputMode == other.OutputMode &&
                this.VideoCharacteristics == other.VideoCharacteristics &&
                this.UseFixedLatency == other.UseFixedLatency &&
                this.FollowInputSource == other.FollowInputSource &&
                this.EnablePeriodicSnapshot == other.EnablePeriodicSnapshot &&
                this.SnapshotPeriod == other.SnapshotPeriod;

            // UseFixedLatency is already known to be equal at this point, and the latency value
            // matters only when it is enabled; two instances with UseFixedLatency false and
            // FixedLatency 1 and 500 still compare equal.
            if (retVal && this.UseFixedLatency == true)
            {
                retVal = this.FixedLatency == other.FixedLatency;
            }

            // The same idea applies to the resolution: under any other ModeOperation, differing
            // ForcedVideoOutMode strings are ignored.
            if (retVal && this.ModeOperation == VideoOutModeOperation.UseExplicitVideoParameters)
            {
                retVal = this.ForcedVideoOutMode == other.ForcedVideoOutMode;
            }

            return retVal;
        }

        public override Int32 GetHashCode()
        {
            int retVal = this.UserAction.GetHashCode();
            // Each step shifts the running hash left two bits, ORs in the bits shifted down from
            // the top, then adds the next field's hash; without checked arithmetic, overflow wraps
            // instead of throwing.
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.ModeOperation.GetHashCode();
            // The conditional terms mirror Equals, so instances that Equals treats as equal
            // despite differing ignored fields also hash alike.
            if (this.ModeOperation == VideoOutModeOperation.UseExplicitVideoParameters)
            {
                retVal = (retVal << 2 | retVal >> (32 - 2)) + this.ForcedVideoOutMode.GetHashCode();
            }
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.OutputMode.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.VideoCharacteristics.GetHashCode();
            if (this.UseFixedLatency == true)
            {
                retVal = (retVal << 2 | retVal >> (32 - 2)) + this.FixedLatency.GetHashCode();
            }
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.FollowInputSource.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.EnablePeriodicSnapshot.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.SnapshotPeriod.GetHashCode();
            return retVal;
        }

        /// <summary>
        /// The invariant culture keeps the fixed part of the text the same under any machine
        /// locale; resolution and latency are appended only when they are in effect, matching
        /// Equals.
        /// </summary>
        public override String ToString()
        {
            String retVal = String.Format(CultureInfo.InvariantCulture, "User action = {0}, VideoOutMode Operation = {1}, VideoCharacteristics = {2}",
                this.UserAction, this.ModeOperation.ToString(), this.VideoCharacteristics.ToString());
            if (this.ModeOperation == VideoOutModeOperation.UseExplicitVideoParameters)
            {
                retVal = retVal + ", Forced VideoOutMode = " + this.ForcedVideoOutMode.ToString();
            }
            if (this.UseFixedLatency == true)
            {
                retVal = retVal + ", Fixed Latency = " + this.FixedLatency.ToString();
            }
            retVal = retVal + ", Follow Input Source = " + this.FollowInputSource.ToString();
            
            return retVal;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new LocalVideoOutSettings());
        }

        /// <summary>
        /// This protected overload lets a derived class pass its own new instance to be filled; a
        /// null target yields null.
        /// </summary>
        protected LocalVideoOutSettings DeepClone(LocalVideoOutSettings obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.UserAction = this.UserAction;
            obj.ModeOperation = this.ModeOperation;
            obj.OutputMode = this.OutputMode;
            // VideoCharacteristics is cloned through its own DeepClone rather than shared by
            // reference, and a null source value gives null.
            obj.VideoCharacteristics = (VideoCharacteristics)this.VideoCharacteristics?.DeepClone();
            // With the public DeepClone, skipped fields keep the constructor defaults. A source in
            // another mode with ForcedVideoOutMode "720p50" yields a clone with "1080p60", and one
            // with UseFixedLatency false and FixedLatency 500 yields 1. Equals ignores both
            // fields, so the clone still equals its source.
            if (this.ModeOperation == VideoOutModeOperation.UseExplicitVideoParameters)
            {
                obj.ForcedVideoOutMode = this.ForcedVideoOutMode;
            }
            obj.UseFixedLatency = this.UseFixedLatency;
            if (this.UseFixedLatency == true)
            {
                obj.FixedLatency = this.FixedLatency;
            }
            obj.FollowInputSource = this.FollowInputSource;
            obj.EnablePeriodicSnapshot = this.EnablePeriodicSnapshot;
            obj.SnapshotPeriod = this.SnapshotPeriod;
            return obj;
        }
    }
}
