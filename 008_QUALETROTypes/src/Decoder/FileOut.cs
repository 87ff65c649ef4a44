/*
 * Defines the two file-output settings types: one for an SMB network share, carrying path, domain
 * and credentials, and one for USB, which adds nothing to FileSettingsBase. Both are data
 * contracts whose equality, hash, text form and cloning call the base class's version first and
 * then layer their own fields over it. Equality is strict on runtime type, so two objects compare
 * equal only when they are exactly the same class. Cloning goes through a public DeepClone that
 * creates a fresh instance and a protected overload that fills it, base part first.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class FileSettingsSMB : FileSettingsBase, IEquatable<FileSettingsSMB>
    {
        public FileSettingsSMB()
        {
        }

        [DataMember]
        public string NetworkPath { get; set; }

        [DataMember]
        public string NetworkDomain { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        #region Equatable

        /// <summary>
        /// Checks reference identity and nulls before calling Equals, so two nulls are equal and
        /// one null is unequal. Because of this, the instance Equals below can test other == null
        /// without recursing back here.
        /// </summary>
        public static bool operator ==(FileSettingsSMB left, FileSettingsSMB right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(FileSettingsSMB left, FileSettingsSMB right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as FileSettingsSMB));
        }

        public bool Equals(FileSettingsSMB other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // An exact runtime type match is required, so an instance of a class derived from
            // FileSettingsSMB never equals a plain FileSettingsSMB, even with identical fields.
            if (GetType() != other.GetType())
            {
                return false;
            }
            // String == compares ordinally and case-sensitively, and here null differs from an
            // empty string, unlike in GetHashCode below.
            var rVal = base.Equals(other) &&
                        (NetworkPath == other.NetworkPath) &&
                        (NetworkDomain == other.NetworkDomain) &&
                        (UserName == other.UserName) &&
                        (Password == other.Password);
            return rVal;
        }

        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // Each step shifts the running hash left two bits, ORs in its value shifted right 30,
            // then adds the next field. For example, a running value of 0x40000000 becomes 0 | 1 =
            // 1 before the add. Null, empty or whitespace strings add 0, so they hash alike while
            // still comparing unequal in Equals, and equal objects still get equal hashes.
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + (string.IsNullOrWhiteSpace(NetworkPath) ? 0 : NetworkPath.GetHashCode());
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + (string.IsNullOrWhiteSpace(NetworkDomain) ? 0 : NetworkDomain.GetHashCode());
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + (string.IsNullOrWhiteSpace(UserName) ? 0 : UserName.GetHashCode());
            hashCode = ((hashCode << 2) | (hashCode >> 30)) + (string.IsNullOrWhiteSpace(Password) ? 0 : Password.GetHashCode());
            return hashCode;
        }

        public override string ToString()
        {
            // Blank fields print as None, and a non-blank Password is masked as eight asterisks,
            // so the password itself is not written out.
            var rVal = base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture, " NetworkPath = {0}, Domain = {1}, UserName = {2}, Password = {3}",
                string.IsNullOrWhiteSpace(NetworkPath) ? "None" : NetworkPath, string.IsNullOrWhiteSpace(NetworkDomain) ? "None" : NetworkDomain ,
                                                               string.IsNullOrWhiteSpace(UserName) ? "None" : UserName, string.IsNullOrWhiteSpace(Password) ? "None" : "********");
            return rVal;
        }

        #endregion Equatable

        public override object DeepClone()
        {
            return DeepClone(new FileSettingsSMB());
        }

        /// <summary>
        /// Returns null when handed null. Otherwise obj goes through the base class's DeepClone
        /// first, and then the four strings are copied by reference, which suffices because strings
        /// are immutable.
        /// </summary>
        protected FileSettingsSMB DeepClone(FileSettingsSMB obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            obj.NetworkPath = NetworkPath;
            obj.NetworkDomain = NetworkDomain;
            obj.UserName = UserName;
            obj.Password = Password;
            return obj;
        }
    }

    /// <summary>
    /// Carries no fields of its own, and every member defers to FileSettingsBase. Equals still
    /// requires an exact type match, so a USB instance never equals an SMB one with the same base
    /// fields.
    /// </summary>
    [Serializable]
    [DataContract]
    public class FileSettingsUSB : FileSettingsBase, IEquatable<FileSettingsUSB>
    {
        public FileSettingsUSB()
        {
        }

        #region Equatable

        public static bool operator ==(FileSettingsUSB left, FileSettingsUSB right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (((object)left == null) || ((object)right == null))
                return false;

            return (left.Equals(right));
        }

        public static bool operator !=(FileSettingsUSB left, FileSettingsUSB right)
        {
            return (!(left == right));
        }

        public override bool Equals(object obj)
        {
            return (Equals(obj as FileSettingsUSB));
        }

        public bool Equals(FileSettingsUSB other)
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
            var rVal = base.Equals(other);
            return rVal;
        }

        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            // Uses the base hash unchanged, which stays consistent with Equals because the only
            // extra rule there is the type check.
            return hashCode;
        }

        public override string ToString()
        {
            var rVal = base.ToString();
            return rVal;
        }

        #endregion Equatable

        public override object DeepClone()
        {
            return DeepClone(new FileSettingsUSB());
        }

        protected FileSettingsUSB DeepClone(FileSettingsUSB obj)
        {
            if (obj == null) { return null; }

            base.DeepClone(obj);
            return obj;
        }
    }
}
