/*
 * Holds RTP receive settings on top of the base receiver state: a routing scheme that chooses
 * between a multicast and a unicast address, plus an audio port. Host, equality, hashing and
 * ToString each look only at the address for the current scheme. DeepClone fills a new instance
 * through the base class first, then copies the fields declared here.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using QUALETRO.Types.Decoder.Extensions;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class NetReceiverSettingsRTP : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsRTP>, IDeepCloneable, IGetUri
    {
        #region Properties

        [DataMember]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public string MulticastAddress { get; set; }

        [DataMember]
        public string UnicastAddress { get; set; }
        [DataMember]
        public int AudioPort { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// New settings default to RTP over multicast, with both addresses empty and AudioPort 0.
        /// </summary>
        public NetReceiverSettingsRTP() : base()
        {
            Protocol = StreamingProtocol.RTP;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = string.Empty;
            UnicastAddress = string.Empty;
            AudioPort = 0;
        }
        #endregion

        #region IGetUri
        /// <summary>
        /// Rebuilt on every read from the protocol's scheme text and Host. If the composed text
        /// isn't a valid URI, the Uri constructor throws here.
        /// </summary>
        public Uri Uri => new Uri($"{Protocol.ToScheme()}://{Host}");
        /// <summary>
        /// Unicast uses UnicastAddress; any other scheme, Multicast included, uses
        /// MulticastAddress.
        /// </summary>
        public string Host => RoutingScheme == RoutingScheme.Unicast ? UnicastAddress : MulticastAddress;
        #endregion

        #region IEquatble Implementation

        public static bool operator ==(NetReceiverSettingsRTP left, NetReceiverSettingsRTP right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }
        public static bool operator !=(NetReceiverSettingsRTP left, NetReceiverSettingsRTP right) { return !(left == right); }
        public override bool Equals(Object obj)
        {
            return Equals(obj as NetReceiverSettingsRTP);
        }
        public bool Equals(NetReceiverSettingsRTP other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Exact runtime types must match, so an instance of a derived class never equals a
            // plain NetReceiverSettingsRTP and equality stays symmetric.
            if (GetType() != other.GetType()) return false;

            var ret= base.Equals(other) && RoutingScheme==other.RoutingScheme &&AudioPort==other.AudioPort;

            // Only the address of the shared scheme is compared. Two Multicast settings with the
            // same MulticastAddress but different UnicastAddress values are equal.
            if(ret)
            {
                if(RoutingScheme==RoutingScheme.Multicast)
                {
                    ret = MulticastAddress== other.MulticastAddress;
                }
                else
                {
                    ret = UnicastAddress== other.UnicastAddress; 
                }
            }
            return ret;

        }
        public override int GetHashCode()
        {
            // Each step shifts the running hash left two bits, ORs in its top bits and adds the
            // next field's hash. Starting from 5 and adding 7 gives (20 | 0) + 7 = 27.
            int hash = base.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + RoutingScheme.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + AudioPort.GetHashCode();
            // Hashes the same address that Equals compares, so objects Equals treats as equal get
            // the same hash.
            if(RoutingScheme==RoutingScheme.Multicast)
            {
                hash = ((hash << 2) | (hash >> 30)) + (MulticastAddress?.GetHashCode() ?? 0);
            }
            else
            {
                hash = ((hash << 2) | (hash >> 30)) + (UnicastAddress?.GetHashCode() ?? 0);
            }
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            var ret= base.ToString() + String.Format(" RoutingScheme = {0}, ", RoutingScheme.ToString());
            if(RoutingScheme==RoutingScheme.Multicast)
            {
                ret += ", Multicast address = " + (string.IsNullOrWhiteSpace(MulticastAddress) ? "none" : MulticastAddress);
            }
            else
            {
                ret += ", Unicast address = " + (string.IsNullOrWhiteSpace(UnicastAddress) ? "none" : UnicastAddress);
            }

            return ret;
        }
        #endregion

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            return DeepClone(new NetReceiverSettingsRTP());
        }
        /// <summary>
        /// Fills a caller-supplied instance, so a derived class can pass its own type. The base
        /// copy runs first, then the fields here; a null target yields null.
        /// </summary>
        protected NetReceiverSettingsRTP DeepClone(NetReceiverSettingsRTP obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.RoutingScheme = RoutingScheme;
            obj.MulticastAddress = MulticastAddress;
            obj.UnicastAddress = UnicastAddress;
            obj.AudioPort = AudioPort;

            return obj;
        }
        #endregion
    }
}
