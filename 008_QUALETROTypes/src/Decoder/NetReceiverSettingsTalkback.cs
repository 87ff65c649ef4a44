/*
 * Holds talkback receive settings over RTSP, keeping a stream URL string and a parsed Uri side by
 * side. Setting URL reparses it into Uri and falls back to a placeholder when parsing fails, so
 * URL can hold text that Uri does not reflect. Equality, hashing and cloning cover the routing
 * scheme, Uri and URL.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class NetReceiverSettingsTalkback : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsTalkback>, IDeepCloneable, IGetUri
    {
        #region Private

        /// <summary>
        /// Backing text for URL. Because it starts empty, the constructor's first URL assignment
        /// always counts as a change.
        /// </summary>
        private string streamURL = string.Empty;
        #endregion

        #region Properties

        [DataMember]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public Uri Uri { get; set; }

        [DataMember]
        public string URL
        {
            get
            {
                return streamURL;
            }
            set
            {
                // Reassigning the same text does nothing, so Uri is not reparsed and a Uri set
                // directly stays as it was.
                if (value != streamURL)
                {
                    streamURL = value;
                    try
                    {
                        Uri = new Uri(streamURL);
                    }
                    catch (Exception)
                    {
                        Uri = new Uri("rtsp://");
                    }
                }
            }
        }

        #endregion

        #region Constructor

        public NetReceiverSettingsTalkback() : base()
        {
            Protocol = StreamingProtocol.RTSP;
            RoutingScheme = RoutingScheme.Multicast;
            URL = "rtsp://";
        }

        #endregion

        #region IEquatble Implementation

        public static bool operator ==(NetReceiverSettingsTalkback left, NetReceiverSettingsTalkback right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }
        public static bool operator !=(NetReceiverSettingsTalkback left, NetReceiverSettingsTalkback right) { return !(left == right); }
        public override bool Equals(Object obj)
        {
            return Equals(obj as NetReceiverSettingsTalkback);
        }
        public bool Equals(NetReceiverSettingsTalkback other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (GetType() != other.GetType()) return false;

            return base.Equals(other) && RoutingScheme == other.RoutingScheme && Uri == other.Uri && URL == other.URL;
        }
        /// <summary>
        /// URL and Uri are hashed without null checks, so both must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + RoutingScheme.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + Uri.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + URL.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, " RoutingScheme = {0}, Uri = {1},", RoutingScheme.ToString(), Uri.ToString());
        }
        #endregion

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            return DeepClone(new NetReceiverSettingsTalkback());
        }

        protected NetReceiverSettingsTalkback DeepClone(NetReceiverSettingsTalkback obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.RoutingScheme = RoutingScheme;
            // URL is assigned before Uri. The URL setter reparses into the clone's Uri, and the
            // next line overwrites that with the source's Uri, so a Uri set apart from URL
            // survives the copy.
            obj.URL = URL;
            obj.Uri = Uri;

            return obj;
        }
        #endregion

    }
}
