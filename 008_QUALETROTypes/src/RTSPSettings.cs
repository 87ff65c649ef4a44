using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable, DataContract]
    public class RTSPSettings : StreamingProtocolSettingsBase, IEquatable<RTSPSettings>, IDeepCloneable
    {
        #region Constants
        public const int DefaultRTSPPort = 3049;
        #endregion

        #region Constructor
        /// <summary>
        /// The defaults give a ready multicast setup on DefaultRTSPPort. PathSuffix stays null,
        /// which GetStreamURL turns into nothing after the slash and ToString shows as "none".
        /// </summary>
        public RTSPSettings()
        {
            Protocol = StreamingProtocol.RTSP;
            RTSPPort = DefaultRTSPPort;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = "224.30.20.10";
            IPv6MulticastAddress = "ff05::30:20:10";
            MulticastTimeToLive = 16;
            BasePortRangeToReserve = 4;
        }
        #endregion

        #region Properties
        [DataMember]
        public int RTSPPort { get; set; }

        [DataMember]
        public string PathSuffix { get; set; }

        [DataMember, ApiAllowableValues("RoutingScheme", typeof(RoutingScheme))]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public string MulticastAddress { get; set; }

        [DataMember(IsRequired = false)]
        public string IPv6MulticastAddress { get; set; }

        [DataMember]
        public int MulticastTimeToLive { get; set; }

        [DataMember]
        public bool IsMulticastExclusive { get; set; }
        #endregion

        #region operator ==
        /// <summary>
        /// When both are null the result is true, and when exactly one is null it is false, both
        /// before Equals is reached, so left.Equals never runs on a null reference.
        /// </summary>
        public static bool operator ==(RTSPSettings left, RTSPSettings right)
        {
            if (ReferenceEquals(left, right)) return true; // Same object or both null
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false; // One are null

            return left.Equals(right);
        }
        #endregion

        #region operator !=
        public static bool operator !=(RTSPSettings left, RTSPSettings right)
        {
            return !(left == right);
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        {
            return Equals(obj as RTSPSettings);
        }

        /// <summary>
        /// The GetType check makes an instance of a derived class unequal to a plain RTSPSettings
        /// that holds the same values. Outside Multicast, two settings that differ only in
        /// multicast address, TTL or exclusivity still compare equal.
        /// </summary>
        public bool Equals(RTSPSettings other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Types differ, short-circuit 
            if (GetType() != other.GetType()) return false;

            var equal = base.Equals(other)
                        && RoutingScheme == other.RoutingScheme
                        && RTSPPort == other.RTSPPort
                        && PathSuffix == other.PathSuffix;

            if (equal && RoutingScheme == RoutingScheme.Multicast)
            {
                equal &= MulticastAddress == other.MulticastAddress
                         && IPv6MulticastAddress == other.IPv6MulticastAddress
                         && MulticastTimeToLive == other.MulticastTimeToLive
                         && IsMulticastExclusive == other.IsMulticastExclusive;
            }


            return equal;
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Each step shifts the running hash left by two bits, ORs in the value shifted right by
        /// 30, then adds the next field's hash. For example, a base hash of 1 and RTSPPort 3049
        /// give (4 | 0) + 3049 = 3053. The multicast fields are mixed in only under Multicast,
        /// matching the condition in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            hash = (hash << 2 | hash >> 30) + RTSPPort.GetHashCode();
            hash = (hash << 2 | hash >> 30) + (PathSuffix?.GetHashCode() ?? 0);
            hash = (hash << 2 | hash >> 30) + RoutingScheme.GetHashCode();
            if (RoutingScheme == RoutingScheme.Multicast)
            {
                // Only the address selected by IsNetworkInterfaceIPv6 is mixed in, the IPv6 one
                // when it is true and the IPv4 one otherwise.
                if (IsNetworkInterfaceIPv6)
                    hash = (hash << 2 | hash >> 30) + (IPv6MulticastAddress?.GetHashCode() ?? 0);
                else
                    hash = (hash << 2 | hash >> 30) + (MulticastAddress?.GetHashCode() ?? 0);
                hash = (hash << 2 | hash >> 30) + MulticastTimeToLive.GetHashCode();
                hash = (hash << 2 | hash >> 30) + IsMulticastExclusive.GetHashCode();
            }
            else
            {
                // Without multicast fields the hash is shifted by six bits instead, so 3 becomes
                // 192 and the result is not simply the value left after the routing scheme step.
                hash = hash << 6 | hash >> 26;
            }
            return hash;
        }
        #endregion

        #region ToString
        /// <summary>
        /// Formatting uses the invariant culture so the numbers print the same whatever the thread
        /// culture. A null, empty or whitespace PathSuffix prints as "none".
        /// </summary>
        public override string ToString()
        {
            var settingsString = base.ToString() +
                                 string.Format(CultureInfo.InvariantCulture,
                                     " RTSP Port: {0}, Path suffix = {1}, Routing scheme: {2}",
                                     RTSPPort,
                                     string.IsNullOrWhiteSpace(PathSuffix) ? "none" : PathSuffix,
                                     RoutingScheme);

            if (RoutingScheme == RoutingScheme.Multicast)
            {
                // As in GetHashCode, only the address matching IsNetworkInterfaceIPv6 is shown,
                // and a blank or null one prints "none".
                if (IsNetworkInterfaceIPv6)
                    settingsString += ", Multicast address = " + (string.IsNullOrWhiteSpace(IPv6MulticastAddress) ? "none" : IPv6MulticastAddress);
                else
                    settingsString += ", Multicast address = " + (string.IsNullOrWhiteSpace(MulticastAddress) ? "none" : MulticastAddress);
                settingsString += ", Multicast TTL = " + MulticastTimeToLive;
                settingsString += ", Prevent unicast = " + IsMulticastExclusive;
            }

            return settingsString;
        }
        #endregion

        #region DeepClone
        public override object DeepClone()
        {
            return DeepClone(new RTSPSettings());
        }

        public override string GetStreamURL(string unitAddress)
        {
            if (!String.IsNullOrWhiteSpace(unitAddress))
            {
                if (unitAddress.Contains(":"))
                {
                    return $"rtsp://[{unitAddress}]:{RTSPPort}/{PathSuffix}";
                }
                else
                {
                    return $"rtsp://{unitAddress}:{RTSPPort}/{PathSuffix}";
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A null target returns null. Otherwise the base copies its fields into obj first, each
        /// property of this class is then assigned, and the same obj is returned. Strings are
        /// immutable, so the copy's strings cannot change through the original.
        /// </summary>
        protected RTSPSettings DeepClone(RTSPSettings obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.RoutingScheme = RoutingScheme;
            obj.RTSPPort = RTSPPort;
            obj.PathSuffix = PathSuffix;
            obj.MulticastAddress = MulticastAddress;
            obj.IPv6MulticastAddress = IPv6MulticastAddress;
            obj.MulticastTimeToLive = MulticastTimeToLive;
            obj.IsMulticastExclusive = IsMulticastExclusive;
            return obj;
        }
        #endregion
    }
}
