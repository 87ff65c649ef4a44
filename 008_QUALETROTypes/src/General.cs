using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// General section of the context: the marks that tell a client which sections changed since
    /// its last request, and the device clock. All marks start at 0.
    /// </summary>
    [Serializable]
    [DataContract]
    public class General : IEquatable<General>, IDeepCloneable
    {
        /// <summary>Changes at every boot of the device.</summary>
        [DataMember]
        public long BootMark { get; set; }

        [DataMember]
        public long InfoMark { get; set; }

        [DataMember]
        public long SettingsMark { get; set; }

        [DataMember]
        public long DynamicSettingsMark { get; set; }

        [DataMember]
        public long StatisticsMark { get; set; }

        [DataMember]
        public long GeneralMark { get; set; }

        [DataMember]
        public long UserAccountMark { get; set; }

        [DataMember]
        public long LogMark { get; set; }

        /// <summary>Device clock in UTC when the context was built.</summary>
        [DataMember]
        public SystemTime UtcTime { get; set; }

        /// <summary>Offset of the device's local time zone from UTC.</summary>
        [DataMember]
        public TimeSpan UtcOffset { get; set; }

        public static bool operator ==(General left, General right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left is null || right is null)
                return false;

            return left.Equals(right);
        }

        public static bool operator !=(General left, General right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as General);
        }

        public bool Equals(General other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return BootMark == other.BootMark && InfoMark == other.InfoMark && SettingsMark == other.SettingsMark &&
                   DynamicSettingsMark == other.DynamicSettingsMark && StatisticsMark == other.StatisticsMark &&
                   GeneralMark == other.GeneralMark && UserAccountMark == other.UserAccountMark &&
                   LogMark == other.LogMark && UtcTime == other.UtcTime && UtcOffset == other.UtcOffset;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = BootMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + InfoMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + SettingsMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + DynamicSettingsMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + StatisticsMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + GeneralMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + UserAccountMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + LogMark.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (UtcTime?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + UtcOffset.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Overwrites obj in place and returns it. obj must not be null.
        /// </summary>
        public General DeepClone(General obj)
        {
            obj.BootMark = BootMark;
            obj.InfoMark = InfoMark;
            obj.SettingsMark = SettingsMark;
            obj.DynamicSettingsMark = DynamicSettingsMark;
            obj.StatisticsMark = StatisticsMark;
            obj.GeneralMark = GeneralMark;
            obj.UserAccountMark = UserAccountMark;
            obj.LogMark = LogMark;
            obj.UtcTime = UtcTime?.DeepClone() as SystemTime;
            obj.UtcOffset = UtcOffset;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new General());
        }
    }
}
