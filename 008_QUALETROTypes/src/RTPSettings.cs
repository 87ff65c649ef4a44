using System;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    /// <summary>
    /// RTP streaming protocol settings
    /// </summary>
    [Serializable]
    [DataContract]
    public class RTPSettings : StreamingProtocolSettingsBase, IEquatable<RTPSettings>, IDeepCloneable {

        /// <summary>
        /// Constructor
        /// </summary>
        public RTPSettings()
        {
            // Defaults to multicast routing, with both multicast addresses filled and both unicast
            // addresses empty.
            Protocol = StreamingProtocol.RTP;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = "224.30.20.10";
            IPv6MulticastAddress = "ff05::30:20:10";
            UnicastAddress = string.Empty;
            IPv6UnicastAddress = string.Empty;
            TimeToLive = 16;
            BasePortRangeToReserve = 4;
        }

        /// <summary>
        /// Gets or sets the routing scheme.
        /// </summary>
        [DataMember]
        public RoutingScheme RoutingScheme { get; set; }

        /// <summary>
        /// Gets or sets multicast address.
        /// </summary>
        [DataMember]
        public string MulticastAddress { get; set; }

        /// <summary>
        /// Gets or sets IPv6 multicast address.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IPv6MulticastAddress { get; set; }

        /// <summary>
        /// Gets or sets unicast address.
        /// </summary>
        [DataMember]
        public string UnicastAddress { get; set; }

        /// <summary>
        /// Gets or sets IPv6 unicast address.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IPv6UnicastAddress { get; set; }

        /// <summary>
        /// Gets or sets the time to live.
        /// Ignored on unicast routing.
        /// </summary>
        [DataMember]
        public int TimeToLive { get; set; }

        #region Equality
        /// <summary>
        /// Indicates whether a value is equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are equal, false otherwise.</returns>
        public static bool operator == (RTPSettings left, RTPSettings right) {
            if (object.ReferenceEquals(left, right))
                return true;

            if ((object)left == null || (object)right == null)
                return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether a value is not equal to a second value.
        /// </summary>
        /// <param name="left">Template value.</param>
        /// <param name="right">Value to compare the template with.</param>
        /// <returns>True if both values are not equal, false otherwise.</returns>
        public static bool operator != (RTPSettings left, RTPSettings right) {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj) {
            return Equals(obj as RTPSettings);
        }

        /// <inheritdoc />
        public bool Equals(RTPSettings other){
            if ((object)other == null)
                return false;

            if (object.ReferenceEquals(this, other))
                return true;

            if (this.GetType () != other.GetType ())
                return false;

            // TimeToLive is compared even for unicast routing. Only one address is compared: the
            // IPv4 or IPv6 address for the current routing scheme. The other three may differ
            // between equal instances.
            var same = base.Equals(other as StreamingProtocolSettingsBase)
                && RoutingScheme == other.RoutingScheme
                && TimeToLive == other.TimeToLive;

            // Any routing scheme other than Multicast takes the unicast branch.
            if (same && RoutingScheme == RoutingScheme.Multicast) {
                if (same && IsNetworkInterfaceIPv6)
                    same = IPv6MulticastAddress == other.IPv6MulticastAddress;
                else same = MulticastAddress == other.MulticastAddress;
            }
            else if (same) {
                if (IsNetworkInterfaceIPv6)
                    same = IPv6UnicastAddress == other.IPv6UnicastAddress;
                else same = UnicastAddress == other.UnicastAddress;
            }

            return same;
        }
        #endregion

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var result = base.GetHashCode ();
            result = ((result << 2) | (result >> 30)) + RoutingScheme.GetHashCode();
            result = ((result << 2) | (result >> 30)) + TimeToLive.GetHashCode();

            // Hashes the same single address that Equals compares, so equal instances hash alike.
            // Null addresses add 0.
            if (RoutingScheme == RoutingScheme.Multicast) {
                if (IsNetworkInterfaceIPv6)
                    result = ((result << 2) | (result >> 30)) + (IPv6MulticastAddress?.GetHashCode () ?? 0);
                else result = ((result << 2) | (result >> 30)) + (MulticastAddress?.GetHashCode () ?? 0);
            }
            else {
                if (IsNetworkInterfaceIPv6)
                    result = ((result << 2) | (result >> 30)) + (IPv6UnicastAddress?.GetHashCode () ?? 0);
                else result = ((result << 2) | (result >> 30)) + (UnicastAddress?.GetHashCode () ?? 0);
            }

            return result;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            var str = base.ToString () + string.Format (CultureInfo.InvariantCulture, " Routing scheme: {0}", RoutingScheme);

            // Shows only the address in use. Null or whitespace prints as none.
            if (RoutingScheme == RoutingScheme.Multicast) {
                if (IsNetworkInterfaceIPv6)
                    str += ", Multicast address = " + (string.IsNullOrWhiteSpace (IPv6MulticastAddress) ? "none" : IPv6MulticastAddress);
                else str += ", Multicast address = " + (string.IsNullOrWhiteSpace (MulticastAddress) ? "none" : MulticastAddress);
            }
            else {
                if (IsNetworkInterfaceIPv6)
                    str += ", Unicast address = " + (string.IsNullOrWhiteSpace (IPv6UnicastAddress) ? "none" : IPv6UnicastAddress);
                else str += ", Unicast address = " + (string.IsNullOrWhiteSpace (UnicastAddress) ? "none" : UnicastAddress);
            }

            str += (", TTL = " + TimeToLive).ToString();

            return str;
        }

        /// <inheritdoc />
        public override object DeepClone() {
            return DeepClone(new RTPSettings());
        }

        /// <summary>
        /// The stream is pushed to its destination, so the URL names the destination address of
        /// the routing scheme and the base port; unitAddress is not used. IPv6 addresses are put in
        /// brackets. Empty when the destination address is not set.
        /// </summary>
        public override string GetStreamURL(string unitAddress) {
            string address = RoutingScheme == RoutingScheme.Multicast
                ? (IsNetworkInterfaceIPv6 ? IPv6MulticastAddress : MulticastAddress)
                : (IsNetworkInterfaceIPv6 ? IPv6UnicastAddress : UnicastAddress);

            if (string.IsNullOrWhiteSpace(address))
                return string.Empty;

            return address.Contains(":") ? $"rtp://[{address}]:{BasePort}" : $"rtp://{address}:{BasePort}";
        }

        /// <summary>
        /// All four addresses are copied, including unused ones, so a clone that switches scheme or
        /// IP family keeps the earlier values.
        /// </summary>
        protected RTPSettings DeepClone(RTPSettings obj) {
            if (obj == null)
                return null;

            base.DeepClone(obj);
            obj.RoutingScheme = RoutingScheme;
            obj.MulticastAddress = MulticastAddress;
            obj.IPv6MulticastAddress = IPv6MulticastAddress;
            obj.UnicastAddress = UnicastAddress;
            obj.IPv6UnicastAddress = IPv6UnicastAddress;
            obj.TimeToLive = TimeToLive;

            return obj;
        }
    }
}
