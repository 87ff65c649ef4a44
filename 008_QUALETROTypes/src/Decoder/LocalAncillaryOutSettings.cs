/*
 * Holds the user-controlled settings of an ancillary output: a UserAction and a forced video
 * output mode string. The constructor defaults them to Start and 1080p60. The ServiceStack
 * attributes publish the allowed values in API metadata, but the setters themselves accept any
 * string. Equality compares both fields while the hash uses only UserAction, and cloning copies
 * both values into a fresh instance.
 */
using ServiceStack;
using System.Runtime.Serialization;
using System;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class LocalAncillaryOutSettings : IEquatable<LocalAncillaryOutSettings>, IDeepCloneable
    {
        public LocalAncillaryOutSettings()
        {
            UserAction = UserAction.Start;
            ForcedVideoOutMode = "1080p60";
        }

        [DataMember]
        [ApiAllowableValues(nameof(UserAction), typeof(UserAction))]
        public UserAction UserAction { get; set; }

        [DataMember]
        [ApiMember(Description = "Set the output resolution, must match the video", Format = "string")]
        [ApiAllowableValues(nameof(ForcedVideoOutMode), "720p50", "720p59", "720p60", "1080p23", "1080p24", "1080p25", "1080p29", "1080p30", "1080i25", "1080i29", "1080i30", "1080p50", "1080p59", "1080p60", "2160p50", "2160p59", "2160p60")]
        public string ForcedVideoOutMode { get; set; }

        #region Equatable

        public static bool operator ==(LocalAncillaryOutSettings left, LocalAncillaryOutSettings right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(LocalAncillaryOutSettings left, LocalAncillaryOutSettings right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as LocalAncillaryOutSettings));
        }

        public bool Equals(LocalAncillaryOutSettings other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (GetType() != other.GetType())
            {
                return false;
            }
            // The mode string compares ordinally and case-sensitively, so 1080P60 and 1080p60 are
            // different settings.
            var rVal = (UserAction == other.UserAction) &&
                       (ForcedVideoOutMode == other.ForcedVideoOutMode);

            return rVal;
        }

        public override int GetHashCode()
        {
            // Only UserAction feeds the hash, so settings that differ only in ForcedVideoOutMode
            // collide. This still agrees with Equals, because equal objects always share
            // UserAction.
            int hashCode = UserAction.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            // ForcedVideoOutMode must be non-null here, because ToString is called on it directly
            // rather than passed as a plain format argument.
            var rVal = string.Format(System.Globalization.CultureInfo.InvariantCulture, "User action = {0}, Forced VideoOutMode = {1}", UserAction, ForcedVideoOutMode.ToString());
            return rVal;

        }

        #endregion Equatable

        public virtual object DeepClone()
        {
            return DeepClone(new LocalAncillaryOutSettings());
        }
        /// <summary>
        /// Returns null for a null obj. Both values are copied straight across: the enum by value,
        /// the string by reference, since strings are immutable.
        /// </summary>
        protected LocalAncillaryOutSettings DeepClone(LocalAncillaryOutSettings obj)
        {
            if (obj == null) { return null; }

            obj.UserAction = UserAction;
            obj.ForcedVideoOutMode = ForcedVideoOutMode;
            return obj;
        }
    }
}
