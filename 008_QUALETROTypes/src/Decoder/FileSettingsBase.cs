/*
 * Abstract base for file source settings: a path, a file type defaulting to MP4 and a loop flag
 * defaulting to true. Value equality requires the same exact runtime type plus equal path, type
 * and loop flag. Each concrete subtype must create its own instance in DeepClone and can pass it
 * to the protected helper, which copies the three shared members.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public abstract class FileSettingsBase : IEquatable<FileSettingsBase>, IDeepCloneable
    {
        [DataMember]
        public bool Loop { get; set; } = true;

        public FileSettingsBase() : base()
        {
            FileType = FileType.MP4;
        }

        #region Properties

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public FileType FileType { get; set; }

        #endregion Properties

        #region Equality

        public static bool operator ==(FileSettingsBase left, FileSettingsBase right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(FileSettingsBase left, FileSettingsBase right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as FileSettingsBase);

        public bool Equals(FileSettingsBase other)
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

            // FilePath is compared by exact ordinal match, so null, "" and paths differing only in
            // case are all unequal.
            return FilePath == other.FilePath
                && FileType == other.FileType
                && Loop == other.Loop;
        }

        public override int GetHashCode()
        {
            // A null or blank path starts the hash at 0. Each later member is added after a 2-bit
            // left rotation, so with a blank path and Loop true the result is 4 times FileType's
            // hash (rotated by 2) plus 1.
            var hash = string.IsNullOrWhiteSpace(FilePath) ? 0 : FilePath.GetHashCode();
            hash = ((hash << 2) | (hash >> (32 - 2))) + FileType.GetHashCode();
            hash = ((hash << 2) | (hash >> (32 - 2))) + Loop.GetHashCode();
            return hash;
        }

        #endregion

        public override string ToString()
        {
            // A blank path prints as "None", and Loop prints in lower case as true or false.
            return string.Format(CultureInfo.InvariantCulture, "FilePath = {0}, FileType = {1}, Loop file = {2}", string.IsNullOrWhiteSpace(FilePath) ? "None" : FilePath, FileType.ToString(), Loop ? "true" : "false");
        }

        #region IDeepCloneable Implementation

        /// <summary>
        /// Abstract so that each concrete type creates an instance of itself, since the base type
        /// cannot be instantiated.
        /// </summary>
        public abstract object DeepClone();

        /// <summary>
        /// Copies path, type and loop flag onto obj and returns it, or returns null if obj is null.
        /// </summary>
        protected FileSettingsBase DeepClone(FileSettingsBase obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.FilePath = FilePath;
            obj.FileType = FileType;
            obj.Loop = Loop;
            return obj;
        }
        #endregion IDeepCloneable Implementation
    }
}
