/*
 * Describes a unit's place in a sync group: the group name, the master's serial number and IP
 * address, and whether this unit is the master. Equals and GetHashCode use all four fields. The
 * public DeepClone creates a new instance and hands it to a protected overload that fills in the
 * values, so a derived type can pass in an instance of its own type.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class SyncGroupDynamicSettings : IEquatable<SyncGroupDynamicSettings>, IDeepCloneable
    {
        /// <summary>
        /// Strings start empty rather than null, so GetHashCode, which calls GetHashCode on each
        /// string with no null check, works on a fresh instance.
        /// </summary>
        public SyncGroupDynamicSettings()
        {
            GroupName = string.Empty;
            MasterSerialNumber = string.Empty;
            MasterIpAddress = string.Empty;
            IsMaster = false;
        }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public string MasterSerialNumber { get; set; }

        [DataMember]
        public string MasterIpAddress { get; set; }

        [DataMember]
        public bool IsMaster { get; set; }

        public static bool operator ==(SyncGroupDynamicSettings left, SyncGroupDynamicSettings right)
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

        public static bool operator !=(SyncGroupDynamicSettings left, SyncGroupDynamicSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SyncGroupDynamicSettings);
        }

        public bool Equals(SyncGroupDynamicSettings other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires the exact same runtime type, so a derived settings object never equals a
            // base one.
            if (GetType() != other.GetType())
            {
                return false;
            }

            var areEqual = GroupName == other.GroupName && MasterSerialNumber == other.MasterSerialNumber &&
                           MasterIpAddress == other.MasterIpAddress && IsMaster == other.IsMaster;

            return areEqual;
        }

        /// <summary>
        /// Fields enter in a fixed order: name, serial, master flag, then address. Each step shifts
        /// left by two, ORs with the value shifted right by 30 and adds the next hash, so moving a
        /// value from one field to another changes the result.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = GroupName.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + MasterSerialNumber.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsMaster.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + MasterIpAddress.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Prints "Master" or "Slave" from IsMaster and leaves out the master IP address. For
        /// example, IsMaster false, GroupName "A" and serial "S1" give "Slave of sync group A, Sync
        /// group master serial number = S1".
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "{0} of sync group {1}, Sync group master serial number = {2}",
                IsMaster ? "Master" : "Slave", GroupName, MasterSerialNumber);
        }

        public virtual object DeepClone()
        {
            return DeepClone(new SyncGroupDynamicSettings());
        }

        /// <summary>
        /// Returns null for a null target instead of throwing. Otherwise it copies all four fields;
        /// strings are shared by reference, which is enough because strings are immutable.
        /// </summary>
        protected SyncGroupDynamicSettings DeepClone(SyncGroupDynamicSettings obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.GroupName = GroupName;
            obj.MasterSerialNumber = MasterSerialNumber;
            obj.MasterIpAddress = MasterIpAddress;
            obj.IsMaster = IsMaster;
            return obj;
        }
    }
}
