/*
 * Holds one drive's storage figures in bytes as a serializable data contract, with ApiMember
 * descriptions on the byte fields. The setters are private, so values are set only by the
 * constructor, by deserialization or by DeepClone copying into another instance. Equals compares
 * all four values and GetHashCode mixes the same four, so equal instances hash alike.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class StorageUsage
    {
        /// <summary>
        /// Takes the values as given. Nothing checks that free space stays within TotalSize or that
        /// any figure is non-negative.
        /// </summary>
        public StorageUsage(string label, long totalSize, long availableFreeSpace, long totalFreeSpace)
        {
            Label = label;
            TotalSize = totalSize;
            AvailableFreeSpace = availableFreeSpace;
            TotalFreeSpace = totalFreeSpace;
        }

        /// <summary>
        /// The parameterless form lets serializers and DeepClone() create an empty instance, with
        /// Label null and every size 0.
        /// </summary>
        public StorageUsage()
        {
        }

        [DataMember]
        public string Label { get; private set; }

        [DataMember, ApiMember(Description = "Total size of storage space on a drive, in bytes")]
        public long TotalSize { get; private set; }

        [DataMember, ApiMember(Description = "Available size of storage space on a drive, in bytes")]
        public long AvailableFreeSpace { get; private set; }

        [DataMember, ApiMember(Description = "Total free size of storage space on a drive, in bytes")]
        public long TotalFreeSpace { get; private set; }

        /// <summary>
        /// The reference check comes first, so two nulls are equal. If only one side is null the
        /// result is false before Equals is reached.
        /// </summary>
        public static bool operator ==(StorageUsage left, StorageUsage right)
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

        public static bool operator !=(StorageUsage left, StorageUsage right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StorageUsage);
        }

        public bool Equals(StorageUsage other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Requires the exact same runtime type, so a derived instance never equals a base
            // instance even when all values match.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return Label == other.Label &&
                   TotalSize == other.TotalSize && AvailableFreeSpace == other.AvailableFreeSpace &&
                   TotalFreeSpace == other.TotalFreeSpace;
        }

        /// <summary>
        /// Each step shifts the running hash left by two, ORs it with the hash shifted right by 30,
        /// then adds the next field's hash. A null Label starts the hash at 0. For example, with
        /// Label null and TotalSize 5 the first step gives 0 + 5 = 5.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = Label?.GetHashCode() ?? new();
            hash = ((hash << 2) | (hash >> 30)) + TotalSize.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + AvailableFreeSpace.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + TotalFreeSpace.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes this instance's values into the given target and returns that same target, so obj
        /// must be non-null. The private setters are reachable here because this code is inside the
        /// class.
        /// </summary>
        public StorageUsage DeepClone(StorageUsage obj)
        {
            obj.Label = Label;
            obj.TotalSize = TotalSize;
            obj.AvailableFreeSpace = AvailableFreeSpace;
            obj.TotalFreeSpace = TotalFreeSpace;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new());
        }
    }
}
