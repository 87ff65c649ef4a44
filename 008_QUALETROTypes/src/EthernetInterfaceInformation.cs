using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// What the device found on one ethernet interface: its hardware address, type, link status
    /// and active addresses. Ipv6Addresses is never null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EthernetInterfaceInformation : IEquatable<EthernetInterfaceInformation>, IDeepCloneable
    {
        public EthernetInterfaceInformation()
        {
        }

        public EthernetInterfaceInformation(NetworkInterfaceId interfaceId, string physicalAddress, string networkInterfaceType,
            OperationalStatus operationalStatus, string ipv4Address, List<string> ipv6Addresses = null)
        {
            InterfaceId = interfaceId;
            PhysicalAddress = physicalAddress;
            NetworkInterfaceType = networkInterfaceType;
            OperationalStatus = operationalStatus;
            Ipv4Address = ipv4Address;
            Ipv6Addresses = ipv6Addresses ?? new List<string>();
        }

        [DataMember]
        public NetworkInterfaceId InterfaceId { get; set; }

        /// <summary>MAC address as 12 hexadecimal digits without separators.</summary>
        [DataMember]
        public string PhysicalAddress { get; set; }

        [DataMember]
        public string NetworkInterfaceType { get; set; }

        [DataMember]
        public OperationalStatus OperationalStatus { get; set; }

        /// <summary>IPv4 address, or an empty string when the interface has none.</summary>
        [DataMember]
        public string Ipv4Address { get; set; }

        [DataMember]
        public List<string> Ipv6Addresses { get; set; } = new List<string>();

        public static bool operator ==(EthernetInterfaceInformation left, EthernetInterfaceInformation right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left is null || right is null)
                return false;

            return left.Equals(right);
        }

        public static bool operator !=(EthernetInterfaceInformation left, EthernetInterfaceInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EthernetInterfaceInformation);
        }

        public bool Equals(EthernetInterfaceInformation other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return InterfaceId == other.InterfaceId && PhysicalAddress == other.PhysicalAddress &&
                   NetworkInterfaceType == other.NetworkInterfaceType && OperationalStatus == other.OperationalStatus &&
                   Ipv4Address == other.Ipv4Address &&
                   (Ipv6Addresses ?? new List<string>()).SequenceEqual(other.Ipv6Addresses ?? new List<string>());
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = InterfaceId.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (PhysicalAddress?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (NetworkInterfaceType?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + OperationalStatus.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (Ipv4Address?.GetHashCode() ?? 0);
                foreach (var address in Ipv6Addresses ?? new List<string>())
                {
                    hash = ((hash << 2) | (hash >> 30)) + (address?.GetHashCode() ?? 0);
                }
                return hash;
            }
        }

        /// <summary>
        /// Overwrites obj in place and returns it. obj must not be null.
        /// </summary>
        public EthernetInterfaceInformation DeepClone(EthernetInterfaceInformation obj)
        {
            obj.InterfaceId = InterfaceId;
            obj.PhysicalAddress = PhysicalAddress;
            obj.NetworkInterfaceType = NetworkInterfaceType;
            obj.OperationalStatus = OperationalStatus;
            obj.Ipv4Address = Ipv4Address;
            obj.Ipv6Addresses = Ipv6Addresses == null ? null : new List<string>(Ipv6Addresses);
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new EthernetInterfaceInformation());
        }
    }
}
