using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Run-time information of one encoder: whether the audio bitrate or AAC profile actually used
    /// differs from the configured one, and the value used instead.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EncoderInformation : IEquatable<EncoderInformation>, IDeepCloneable
    {
        [DataMember]
        public Guid EncoderModuleID { get; set; }

        [DataMember]
        public bool IsAudioBitrateOverridden { get; set; }

        [DataMember]
        public int AudioBitrateOverride { get; set; }

        [DataMember]
        public bool IsAudioAACProfileOverridden { get; set; }

        [DataMember]
        public AACProfile AudioAACProfileOverride { get; set; }

        public static bool operator ==(EncoderInformation left, EncoderInformation right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left is null || right is null)
                return false;

            return left.Equals(right);
        }

        public static bool operator !=(EncoderInformation left, EncoderInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EncoderInformation);
        }

        public bool Equals(EncoderInformation other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return EncoderModuleID == other.EncoderModuleID &&
                   IsAudioBitrateOverridden == other.IsAudioBitrateOverridden &&
                   AudioBitrateOverride == other.AudioBitrateOverride &&
                   IsAudioAACProfileOverridden == other.IsAudioAACProfileOverridden &&
                   AudioAACProfileOverride == other.AudioAACProfileOverride;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = EncoderModuleID.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsAudioBitrateOverridden.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + AudioBitrateOverride.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsAudioAACProfileOverridden.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + AudioAACProfileOverride.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Overwrites obj in place and returns it. obj must not be null.
        /// </summary>
        public EncoderInformation DeepClone(EncoderInformation obj)
        {
            obj.EncoderModuleID = EncoderModuleID;
            obj.IsAudioBitrateOverridden = IsAudioBitrateOverridden;
            obj.AudioBitrateOverride = AudioBitrateOverride;
            obj.IsAudioAACProfileOverridden = IsAudioAACProfileOverridden;
            obj.AudioAACProfileOverride = AudioAACProfileOverride;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new EncoderInformation());
        }
    }
}
