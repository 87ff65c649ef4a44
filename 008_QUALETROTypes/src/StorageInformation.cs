/*
 * Describes one storage device or partition as a data contract whose properties all have private
 * setters. Values are therefore set by a constructor, by DeepClone from inside the class, or by a
 * serializer. Equality compares the ten properties, and hashing mixes them with the shift-left-2,
 * OR shift-right-30, add step.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class StorageInformation
    {
        [DataMember]
        public string Id { get; private set; }

        [DataMember]
        public string PartitionLabel { get; private set; }

        [DataMember]
        public string FileSystemType { get; private set; }

        [DataMember]
        public string FileSystemVersion { get; private set; }

        [DataMember]
        public string Vendor { get; private set; }

        [DataMember]
        public string Model { get; private set; }

        [DataMember]
        public StorageType Type { get; private set; }

        [DataMember]
        public bool IsMounted { get; private set; }

        [DataMember]
        public bool CredentialsSet { get; private set; }

        [DataMember]
        public string PortNumber { get; private set; }

        /// <summary>
        /// Leaves PortNumber null; the overload below sets it.
        /// </summary>
        public StorageInformation(string id, string partitionLabel, string fileSystemType, string fileSystemVersion, string vendor, string model, StorageType type, bool isMounted, bool credentialsSet)
        {
            Id = id;
            PartitionLabel = partitionLabel;
            FileSystemType = fileSystemType;
            FileSystemVersion = fileSystemVersion;
            Vendor = vendor;
            Model = model;
            Type = type;
            IsMounted = isMounted;
            CredentialsSet = credentialsSet;
        }

        /// <summary>
        /// Same as the other constructor, plus PortNumber.
        /// </summary>
        public StorageInformation(string id, string partitionLabel, string fileSystemType, string fileSystemVersion, string vendor, string model, StorageType type, bool isMounted, bool credentialsSet, string portNumber)
        {
            Id = id;
            PartitionLabel = partitionLabel;
            FileSystemType = fileSystemType;
            FileSystemVersion = fileSystemVersion;
            Vendor = vendor;
            Model = model;
            Type = type;
            IsMounted = isMounted;
            CredentialsSet = credentialsSet;
            PortNumber = portNumber;
        }

        /// <summary>
        /// DeepClone() uses it to create an empty target.
        /// </summary>
        public StorageInformation() { }

        #region IEquatable

        public static bool operator ==(StorageInformation left, StorageInformation right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(StorageInformation left, StorageInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StorageInformation);
        }

        /// <summary>
        /// Strings are compared with ==, an ordinal, case-sensitive match, so "USB" and "usb"
        /// differ, and two null strings count as equal.
        /// </summary>
        public bool Equals(StorageInformation other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return
                Id == other.Id &&
                PartitionLabel == other.PartitionLabel &&
                FileSystemType == other.FileSystemType &&
                FileSystemVersion == other.FileSystemVersion &&
                Vendor == other.Vendor &&
                Model == other.Model &&
                Type == other.Type &&
                IsMounted == other.IsMounted &&
                CredentialsSet == other.CredentialsSet &&
                PortNumber == other.PortNumber;
        }

        /// <summary>
        /// Starts from Id's hash, or 0 when Id is null. Each further property is folded in by
        /// shifting left two bits, ORing the bits shifted right by 30, and adding; the bools and
        /// the enum contribute their own hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = Id?.GetHashCode() ?? 0;

            hash = unchecked(((hash << 2) | (hash >> 30)) + PartitionLabel?.GetHashCode() ?? 0);
            hash = unchecked(((hash << 2) | (hash >> 30)) + FileSystemType?.GetHashCode() ?? 0);
            hash = unchecked(((hash << 2) | (hash >> 30)) + FileSystemVersion?.GetHashCode() ?? 0);
            hash = unchecked(((hash << 2) | (hash >> 30)) + Vendor?.GetHashCode() ?? 0);
            hash = unchecked(((hash << 2) | (hash >> 30)) + Model?.GetHashCode() ?? 0);
            hash = unchecked(((hash << 2) | (hash >> 30)) + Type.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + IsMounted.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + CredentialsSet.GetHashCode());
            hash = unchecked(((hash << 2) | (hash >> 30)) + (PortNumber?.GetHashCode() ?? 0));

            return hash;
        }

        /// <summary>
        /// The private setters are reachable here because this code is inside the class. obj must
        /// be non-null, and it is returned once every property is copied. All the values are
        /// strings, an enum or bools, so assigning them directly is a full clone.
        /// </summary>
        public StorageInformation DeepClone(StorageInformation obj)
        {
            obj.Id = Id;
            obj.PartitionLabel = PartitionLabel;
            obj.FileSystemType = FileSystemType;
            obj.FileSystemVersion = FileSystemVersion;
            obj.Vendor = Vendor;
            obj.Model = Model;
            obj.Type = Type;
            obj.IsMounted = IsMounted;
            obj.CredentialsSet = CredentialsSet;
            obj.PortNumber = PortNumber;

            return obj;
        }

        /// <summary>
        /// Virtual entry point that clones into a new instance made with the parameterless
        /// constructor.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new StorageInformation());
        }

        #endregion
    }
}
