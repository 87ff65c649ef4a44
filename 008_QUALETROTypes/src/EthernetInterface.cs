using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Settings of one ethernet interface of the device: its IPv4 and IPv6 configuration, DNS and
    /// MTU. Addresses are kept as text.
    /// </summary>
    [Serializable]
    [DataContract]
    public class EthernetInterface : IEquatable<EthernetInterface>, IDeepCloneable
    {
        public EthernetInterface()
        {
        }

        public EthernetInterface(NetworkInterfaceId interfaceID)
        {
            InterfaceID = interfaceID;
        }

        [DataMember]
        public NetworkInterfaceId InterfaceID { get; set; }

        [DataMember]
        public IpConfig IpConfig { get; set; } = IpConfig.IPv4;

        [DataMember]
        public IPv4Mode IPv4Mode { get; set; }

        [DataMember]
        public string Ipv4Address { get; set; }

        [DataMember]
        public string Ipv4NetMask { get; set; }

        [DataMember]
        public string Ipv4Gateway { get; set; }

        /// <summary>IPv4 DNS servers, separated by spaces.</summary>
        [DataMember]
        public string DnsServers { get; set; }

        [DataMember]
        public string DnsDomain { get; set; }

        [DataMember]
        public bool IsIPv6Available { get; set; }

        [DataMember]
        public IPv6Mode IPv6Mode { get; set; }

        [DataMember]
        public string Ipv6Address { get; set; }

        [DataMember]
        public uint Ipv6NetPrefixLen { get; set; }

        [DataMember]
        public string Ipv6Gateway { get; set; }

        [DataMember]
        public string Ipv6DnsServers { get; set; }

        [DataMember]
        public int Mtu { get; set; } = 1500;

        public static bool operator ==(EthernetInterface left, EthernetInterface right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (left is null || right is null)
                return false;

            return left.Equals(right);
        }

        public static bool operator !=(EthernetInterface left, EthernetInterface right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as EthernetInterface);
        }

        public bool Equals(EthernetInterface other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return InterfaceID == other.InterfaceID && IpConfig == other.IpConfig && IPv4Mode == other.IPv4Mode &&
                   Ipv4Address == other.Ipv4Address && Ipv4NetMask == other.Ipv4NetMask &&
                   Ipv4Gateway == other.Ipv4Gateway && DnsServers == other.DnsServers && DnsDomain == other.DnsDomain &&
                   IsIPv6Available == other.IsIPv6Available && IPv6Mode == other.IPv6Mode &&
                   Ipv6Address == other.Ipv6Address && Ipv6NetPrefixLen == other.Ipv6NetPrefixLen &&
                   Ipv6Gateway == other.Ipv6Gateway && Ipv6DnsServers == other.Ipv6DnsServers && Mtu == other.Mtu;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = InterfaceID.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IpConfig.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IPv4Mode.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (Ipv4Address?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (Ipv4NetMask?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (Ipv4Gateway?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (DnsServers?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (DnsDomain?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + IsIPv6Available.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IPv6Mode.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (Ipv6Address?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + Ipv6NetPrefixLen.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + (Ipv6Gateway?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + (Ipv6DnsServers?.GetHashCode() ?? 0);
                hash = ((hash << 2) | (hash >> 30)) + Mtu.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Overwrites obj in place and returns it. obj must not be null.
        /// </summary>
        public EthernetInterface DeepClone(EthernetInterface obj)
        {
            obj.InterfaceID = InterfaceID;
            obj.IpConfig = IpConfig;
            obj.IPv4Mode = IPv4Mode;
            obj.Ipv4Address = Ipv4Address;
            obj.Ipv4NetMask = Ipv4NetMask;
            obj.Ipv4Gateway = Ipv4Gateway;
            obj.DnsServers = DnsServers;
            obj.DnsDomain = DnsDomain;
            obj.IsIPv6Available = IsIPv6Available;
            obj.IPv6Mode = IPv6Mode;
            obj.Ipv6Address = Ipv6Address;
            obj.Ipv6NetPrefixLen = Ipv6NetPrefixLen;
            obj.Ipv6Gateway = Ipv6Gateway;
            obj.Ipv6DnsServers = Ipv6DnsServers;
            obj.Mtu = Mtu;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new EthernetInterface());
        }
    }
}
