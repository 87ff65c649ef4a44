/*
 * Holds RTSP receive settings on top of the base receiver state: a routing scheme, a multicast
 * address and a stored stream Uri. Here the Uri is a settable property rather than one computed
 * from an address. Every field declared here takes part in equality, hashing and cloning.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class NetReceiverSettingsRTSP : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsRTSP>, IDeepCloneable, IGetUri
    {

        #region Properties

        [DataMember]
        public string MulticastAddress { get; set; } = string.Empty;

        [DataMember]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public Uri Uri { get; set; }

        #endregion

        #region Constructor

        public NetReceiverSettingsRTSP() : base()
        {
            Protocol = StreamingProtocol.RTSP;
            RoutingScheme = RoutingScheme.Multicast;
            Uri = new Uri("rtsp://");
        }

        #endregion

        #region IEquatble Implementation

        public static bool operator ==(NetReceiverSettingsRTSP left, NetReceiverSettingsRTSP right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }
        public static bool operator !=(NetReceiverSettingsRTSP left, NetReceiverSettingsRTSP right) { return !(left == right); }
        public override bool Equals(Object obj)
        {
            return Equals(obj as NetReceiverSettingsRTSP);
        }
        public bool Equals(NetReceiverSettingsRTSP other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (GetType() != other.GetType()) return false;

            // Uri is compared with Uri's own equality operator, which compares values rather than
            // references.
            return base.Equals(other) && RoutingScheme == other.RoutingScheme && MulticastAddress == other.MulticastAddress && Uri== other.Uri;
        }
        /// <summary>
        /// Calls GetHashCode on MulticastAddress and Uri directly, so both must be non-null. The
        /// initializer and constructor give them non-null starting values.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + RoutingScheme.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + MulticastAddress.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + Uri.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            // MulticastAddress is not printed; Uri.ToString requires Uri to be non-null.
            return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, " RoutingScheme = {0}, Uri = {1},", RoutingScheme.ToString(), Uri.ToString());
        }
        #endregion

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            return DeepClone(new NetReceiverSettingsRTSP());
        }

        protected NetReceiverSettingsRTSP DeepClone(NetReceiverSettingsRTSP obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.RoutingScheme = RoutingScheme;
            obj.MulticastAddress = MulticastAddress;
            // Uri objects are immutable, so the clone can share the same instance.
            obj.Uri = Uri;

            return obj;
        }
        #endregion

    }
}
