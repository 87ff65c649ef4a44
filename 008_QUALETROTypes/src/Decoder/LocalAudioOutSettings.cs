/*
 * Holds the enable flag and volume level for a local audio output, defaulting to enabled at level
 * 50. Equality, hashing and the text form cover both fields, and DeepClone copies them into a new
 * instance.
 */
using ServiceStack;
using System.Runtime.Serialization;
using System;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class LocalAudioOutSettings : IEquatable<LocalAudioOutSettings>, IDeepCloneable
    {
        public LocalAudioOutSettings()
        {
            Enable = true;
            VolumeLevel = 50;
        }

        [DataMember]
        public bool Enable { get; set; }

        /// <summary>
        /// Unsigned, so negative levels cannot be stored; this type enforces no upper limit.
        /// </summary>
        [DataMember]
        public uint VolumeLevel { get; set; }

        #region Equatable

        public static bool operator ==(LocalAudioOutSettings left, LocalAudioOutSettings right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(LocalAudioOutSettings left, LocalAudioOutSettings right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as LocalAudioOutSettings));
        }

        public bool Equals(LocalAudioOutSettings other)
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
            // Both fields are value types, so == compares their contents directly.
            var rVal = (Enable == other.Enable) &&
                       (VolumeLevel == other.VolumeLevel);

            return rVal;
        }

        public override int GetHashCode()
        {
            // A bool hashes to 1 or 0 and a uint to its own value. With the defaults, the hash
            // starts at 1, the mix gives (4 | 0) = 4, and adding 50 gives 54.
            int hashCode = Enable.GetHashCode();
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + VolumeLevel.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            var rVal = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Enable = {0}, VolumeLevel = {1} ", Enable, VolumeLevel);
            return rVal;

        }

        #endregion Equatable

        public virtual object DeepClone()
        {
            return DeepClone(new LocalAudioOutSettings());
        }
        /// <summary>
        /// A null obj gives null. Both fields are value types, so plain assignment is a full copy.
        /// </summary>
        protected LocalAudioOutSettings DeepClone(LocalAudioOutSettings obj)
        {
            if (obj == null) { return null; }

            obj.Enable = Enable;
            obj.VolumeLevel = VolumeLevel;
            return obj;
        }
    }
}
