/*
 * Snapshot of time synchronization status: whether sync is enabled, whether this unit is primary,
 * how many secondaries are connected, the sync and connection flags, the last sync time and the
 * primary's IP address. Equality covers all seven fields and the hash mixes them in the same
 * order. The public DeepClone passes a new instance to a protected overload that copies the
 * values.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class TimeSyncInformation : IEquatable<TimeSyncInformation>, IDeepCloneable
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsPrimary { get; set; }

        [DataMember]
        public int NoOfSecondariesConnected { get; set; }

        [DataMember]
        public bool SyncStatus { get; set; }

        [DataMember]
        public bool IsConnected { get; set; }

        /// <summary>
        /// Compared with ==, which for DateTime checks ticks only, so two times with equal ticks
        /// but a different Kind count as equal.
        /// </summary>
        [DataMember]
        public DateTime LastSyncTime { get; set; }

        [DataMember]
        public string PrimaryIPAddress { get; set; }

        public static bool operator ==(TimeSyncInformation left, TimeSyncInformation right)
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

        public static bool operator !=(TimeSyncInformation left, TimeSyncInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TimeSyncInformation);
        }

        public bool Equals(TimeSyncInformation other)
        {
            if (other is null)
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

            var areEqual = IsEnabled == other.IsEnabled && IsPrimary == other.IsPrimary &&
                           NoOfSecondariesConnected == other.NoOfSecondariesConnected &&
                           SyncStatus == other.SyncStatus && IsConnected == other.IsConnected &&
                           LastSyncTime == other.LastSyncTime && PrimaryIPAddress == other.PrimaryIPAddress;

            return areEqual;
        }

        public override int GetHashCode()
        {
            var hash = IsEnabled.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsPrimary.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + NoOfSecondariesConnected.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + SyncStatus.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsConnected.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + LastSyncTime.GetHashCode();
            // A null address adds 0, so null and any other string whose hash is 0 contribute the
            // same amount.
            hash = ((hash << 2) | (hash >> 30)) + (PrimaryIPAddress?.GetHashCode() ?? new());
            return hash;
        }

        public override string ToString()
        {
            // Placeholders are used out of order: {5}, the IsEnabled flag, comes first after "Sync
            // Status", then the primary flag, the count, the sync and connection flags and the
            // time, with {6}, the address, last. LastSyncTime is formatted with the invariant
            // culture.
            return string.Format(CultureInfo.InvariantCulture,
                "Sync Status {5}: Master ? {0}, NoOfSlavesConnected = {1}, SyncStatus = {2}, IsConnected = {3}, LastSyncTime = {4}, MasterIPAddress = {6}",
                IsPrimary, NoOfSecondariesConnected, SyncStatus, IsConnected, LastSyncTime, IsEnabled,
                PrimaryIPAddress);
        }

        public virtual object DeepClone()
        {
            return DeepClone(new TimeSyncInformation());
        }

        /// <summary>
        /// Returns null for a null target; otherwise copies all seven fields and returns the
        /// target.
        /// </summary>
        protected TimeSyncInformation DeepClone(TimeSyncInformation obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.IsEnabled = IsEnabled;
            obj.IsPrimary = IsPrimary;
            obj.NoOfSecondariesConnected = NoOfSecondariesConnected;
            obj.SyncStatus = SyncStatus;
            obj.IsConnected = IsConnected;
            obj.LastSyncTime = LastSyncTime;
            obj.PrimaryIPAddress = PrimaryIPAddress;
            return obj;
        }
    }
}
