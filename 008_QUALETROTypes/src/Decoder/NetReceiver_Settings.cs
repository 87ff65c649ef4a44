/*
 * Defines the settings shared by every network receiver and the MPEG2-TS settings built on them.
 * The abstract base holds protocol, port, bitrate, IP version, interface and start flags, and
 * provides equality, hashing and text over those fields. It leaves DeepClone abstract but offers a
 * protected copier that subclasses call on their own new instance. The MPEG2-TS subclass adds a
 * routing scheme with one address per scheme, derives Host and a udp Uri from the address the
 * scheme selects, and compares and hashes only that address.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [DataContract, Serializable]
    public abstract class NetReceiverSettingsBase : IEquatable<NetReceiverSettingsBase>, IDeepCloneable
    {
        /// <summary>
        /// Protocol is left to each subclass constructor and BasePort stays 0; DeepClone targets
        /// start from these values before being overwritten.
        /// </summary>
        public NetReceiverSettingsBase() : base()
        {
            UserAction = UserAction.Start;
            ExpectedMaxBitRate = 0;
            UseIPv6 = false;
            NetworkInterface = NetworkInterfaceId.Lan1;
            StartOnConnect = false;
        }

        [DataMember]
        public StreamingProtocol Protocol { get; set; }

        [DataMember]
        public UserAction UserAction { get; set; }

        /// <summary>
        /// An unsigned value; NetReceiverHelper.ForceModificationForUpdate increments it by one to
        /// force a detectable change.
        /// </summary>
        [DataMember]
        public uint ExpectedMaxBitRate { get; set; }

        [DataMember]
        public bool UseIPv6 { get; set; }

        [DataMember]
        public int BasePort { get; set; }

        [DataMember]
        public NetworkInterfaceId NetworkInterface { get; set; }

        [DataMember]
        public bool StartOnConnect { get; set; }

        public static bool operator ==(NetReceiverSettingsBase left, NetReceiverSettingsBase right)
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

        public static bool operator !=(NetReceiverSettingsBase left, NetReceiverSettingsBase right)
        {
            return !(left == right);
        }

        public static NetReceiverSettingsBase GetNetReceiverBaseSettings(IModule module)
        {
            // Checks MPEG2-TS, then SRT, then Talkback receivers; RTSP and RTP receivers and every
            // other module return null, whereas NetReceiverHelper.GetNetReceiverSettingsBase also
            // covers RTSP and RTP.
            NetReceiver<NetReceiverSettingsMP2TS> project = module as NetReceiver<NetReceiverSettingsMP2TS>;
            NetReceiver<NetReceiverSettingsSRT> srtProject = module as NetReceiver<NetReceiverSettingsSRT>;
            NetReceiver<NetReceiverSettingsSRT> speedbuilderProject = module as NetReceiver<NetReceiverSettingsSRT>;
            NetReceiver<NetReceiverSettingsTalkback> talkbackProject = module as NetReceiver<NetReceiverSettingsTalkback>;
            if (project != null)
            {
                return project.Settings;
            }
            else if (srtProject != null)
            {
                return srtProject.Settings;
            }
            else if (speedbuilderProject != null)
            {
                return speedbuilderProject.Settings;
            }
            else if (talkbackProject != null)
            {
                return talkbackProject.Settings;
            }
            return null;
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as NetReceiverSettingsBase);
        }

        public bool Equals(NetReceiverSettingsBase other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Exact runtime type matching keeps MPEG2-TS settings from equaling a different
            // subclass that happens to share every base value.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Every stored field takes part, NetworkInterface included, so two receivers that
            // differ only in interface are unequal.
            bool retVal = this.Protocol == other.Protocol &&
                this.BasePort == other.BasePort &&
                this.UserAction == other.UserAction &&
                this.ExpectedMaxBitRate == other.ExpectedMaxBitRate &&
                this.UseIPv6 == other.UseIPv6 &&
                this.NetworkInterface == other.NetworkInterface &&
                this.StartOnConnect == other.StartOnConnect;

            return retVal;
        }

        public override Int32 GetHashCode()
        {
            // Uses the same seven fields as Equals, combined with one two-bit shift-and-add per
            // field; overflow wraps under unchecked arithmetic.
            int retVal = this.Protocol.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.BasePort.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.UserAction.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.ExpectedMaxBitRate.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.UseIPv6.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.NetworkInterface.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.StartOnConnect.GetHashCode();
            return retVal;
        }

        public override String ToString()
        {
            // base.ToString() here is Object's, so the text starts with the runtime type's full
            // name; NetworkInterface is not printed.
            return base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, " Protocol = {0}, BasePort = {1}, UserAction = {2}, ExpectedMaxBitRate = {3}, UseIPv6 = {4}, StartOnConnect = {5}",
                this.Protocol.ToString(), this.BasePort.ToString(), UserAction.ToString(), ExpectedMaxBitRate, UseIPv6 ? "true" : "false", StartOnConnect ? "true" : "false");
        }

        public abstract object DeepClone();

        /// <summary>
        /// Copies the base fields into a subclass-supplied instance and returns it, or returns null
        /// for a null target; subclass copiers call this first and then add their own fields.
        /// </summary>
        protected NetReceiverSettingsBase DeepClone(NetReceiverSettingsBase obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.BasePort = this.BasePort;
            obj.Protocol = this.Protocol;
            obj.UserAction = this.UserAction;
            obj.ExpectedMaxBitRate = this.ExpectedMaxBitRate;
            obj.UseIPv6 = this.UseIPv6;
            obj.NetworkInterface = this.NetworkInterface;
            obj.StartOnConnect = this.StartOnConnect;
            return obj;
        }
    }

    [DataContract, Serializable]
    public class NetReceiverSettingsMP2TS : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsMP2TS>, IDeepCloneable, IGetUri
    {
        /// <summary>
        /// Protocol is set here, so every instance reports MPEG2TS; both addresses start empty
        /// rather than null, so hashing and Host never see null on a new instance.
        /// </summary>
        public NetReceiverSettingsMP2TS() : base()
        {
            Protocol = StreamingProtocol.MPEG2TS;
            this.EnableAncillaryData = false;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = string.Empty;
            UnicastAddress = string.Empty;
        }

        [DataMember]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public string MulticastAddress { get; set; }

        [DataMember]
        public string UnicastAddress { get; set; }
        
        public Uri Uri => new Uri("udp://" + this.Host);

        /// <summary>
        /// Unicast selects UnicastAddress, and every other scheme value selects MulticastAddress.
        /// </summary>
        public string Host => this.RoutingScheme == RoutingScheme.Unicast ? this.UnicastAddress : this.MulticastAddress;

        [DataMember]
        public bool EnableAncillaryData { get; set; }

        public static bool operator ==(NetReceiverSettingsMP2TS left, NetReceiverSettingsMP2TS right)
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

        public static bool operator !=(NetReceiverSettingsMP2TS left, NetReceiverSettingsMP2TS right)
        {
            return !(left == right);
        }

        public override bool Equals(Object obj)
        {
            return this.Equals(obj as NetReceiverSettingsMP2TS);
        }

        public bool Equals(NetReceiverSettingsMP2TS other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // Only the address selected by the scheme is compared, so two Multicast settings with
            // the same MulticastAddress but different UnicastAddress values are equal; the schemes
            // are already known to match, so checking this.RoutingScheme alone suffices.
            bool retVal = base.Equals(other) &&
                this.RoutingScheme == other.RoutingScheme &&
                this.EnableAncillaryData == other.EnableAncillaryData;
            if (retVal)
            {
                if (this.RoutingScheme == RoutingScheme.Multicast)
                {
                    retVal = this.MulticastAddress == other.MulticastAddress;
                }
                else
                {
                    retVal = this.UnicastAddress == other.UnicastAddress;
                }
            }

            return retVal;
        }

        public override Int32 GetHashCode()
        {
            int retVal = base.GetHashCode();
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.RoutingScheme.GetHashCode();
            // Hashes the same scheme-selected address as Equals, so equal objects hash alike.
            if (this.RoutingScheme == RoutingScheme.Multicast)
            {
                retVal = (retVal << 2 | retVal >> (32 - 2)) + this.MulticastAddress.GetHashCode();
            }
            else
            {
                retVal = (retVal << 2 | retVal >> (32 - 2)) + this.UnicastAddress.GetHashCode();
            }
            retVal = (retVal << 2 | retVal >> (32 - 2)) + this.EnableAncillaryData.GetHashCode();
            return retVal;
        }

        public override String ToString()
        {
            // Prints the address for the current scheme, with "none" for an empty or whitespace
            // value.
            String retVal = base.ToString() + String.Format(System.Globalization.CultureInfo.InvariantCulture, " RoutingScheme = {0}, ",
                this.RoutingScheme.ToString());
            if (this.RoutingScheme == RoutingScheme.Multicast)
            {
                retVal = retVal + ", Multicast address = " + (string.IsNullOrWhiteSpace(MulticastAddress) ? "none" : MulticastAddress);
            }
            else
            {
                retVal = retVal + ", Unicast address = " + (string.IsNullOrWhiteSpace(UnicastAddress) ? "none" : UnicastAddress);
            }
            retVal += this.EnableAncillaryData ? ", Ancillary Data enabled" : ", Ancillary Data disabled";
            return retVal;
        }

        /// <summary>
        /// Creates the target that the base copier and then the MPEG2-TS copier fill in turn.
        /// </summary>
        public override object DeepClone()
        {
            return DeepClone(new NetReceiverSettingsMP2TS());
        }

        /// <summary>
        /// Unlike Equals, this copies both addresses whatever the scheme, so switching a clone's
        /// scheme later exposes the source's other address.
        /// </summary>
        protected NetReceiverSettingsMP2TS DeepClone(NetReceiverSettingsMP2TS obj)
        {
            if (obj == null)
            {
                return null;
            }

            base.DeepClone(obj);
            obj.RoutingScheme = this.RoutingScheme;
            obj.MulticastAddress = this.MulticastAddress;
            obj.UnicastAddress = this.UnicastAddress;
            obj.EnableAncillaryData = this.EnableAncillaryData;
            return obj;
        }
    }
}
