/*
 * Holds the settings for an MPEG-2 transport stream output on top of the shared fields of
 * StreamingProtocolSettingsBase: destination addressing, TTL, optional SRT with latency and
 * encryption, TS over RTP, ancillary and transcoding flags, and optional custom PIDs and service
 * information. Equality, hashing, ToString and GetStreamURL all pick the single destination
 * address in force from RoutingScheme and the inherited IsNetworkInterfaceIPv6 flag. They also
 * skip fields whose enabling flag is off, so settings that differ only in inactive values compare
 * equal and hash alike. DeepClone lets the base class copy its part and then copies each field
 * here, cloning CustomPids rather than sharing it.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [DataContract, Serializable]
    public class MPEG2TSSettings : StreamingProtocolSettingsBase, IEquatable<MPEG2TSSettings>, IDeepCloneable
    {
        /// <summary>
        /// New instances get a multicast IPv4 and IPv6 destination, TTL 16 and latency 40, with
        /// every optional feature off. UnicastAddress, IPv6UnicastAddress and Passphrase stay null,
        /// so moving RoutingScheme off Multicast without setting a unicast address makes
        /// GetStreamURL return empty and ToString print none.
        /// </summary>
        public MPEG2TSSettings()
        {
            Protocol = StreamingProtocol.MPEG2TS;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = "224.30.20.10";
            IPv6MulticastAddress = "ff05::30:20:10";
            TimeToLive = 16;
            Latency = 40;
            TsOverRTP = false;
            EnableAncillary = false;
            IsTranscodingOutput = false;
            IsTranscoding = false;
            Enable104to35 = false;
            EnableCustomPIDs = false;
            // CustomPids starts as a fresh instance rather than null, even though it only counts
            // once EnableCustomPIDs is turned on.
            CustomPids = new CustomPids();
            EnableCustomService = false;
            ServiceName = string.Empty;
            ServiceProvider = string.Empty;
        }

        [DataMember]
        [ApiAllowableValues(nameof(RoutingScheme), typeof(RoutingScheme))]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public string MulticastAddress { get; set; }

        /// <summary>
        /// Left out of data-contract serialization, unlike MulticastAddress, yet it is still
        /// compared, hashed, cloned and printed whenever IsNetworkInterfaceIPv6 selects it.
        /// </summary>
        [IgnoreDataMember]
        public string IPv6MulticastAddress { get; set; }

        [DataMember]
        public string UnicastAddress { get; set; }

        [IgnoreDataMember]
        public string IPv6UnicastAddress { get; set; }

        [DataMember]
        public int TimeToLive { get; set; }

        /// <summary>
        /// The SRT group works as a unit. Encryption and Latency count in equality, hashing and
        /// ToString only while EnableSRT is true, and Passphrase counts only when Encryption is
        /// also not AES.NoAES.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableSRT { get; set; }

        [DataMember(IsRequired = false)]
        public AES Encryption { get; set; }

        [DataMember(IsRequired = false)]
        public int Latency { get; set; }

        [DataMember(IsRequired = false)]
        public string Passphrase { get; set; }

        [DataMember(IsRequired = false), ApiMember(Description = "Indicate if we are doing TS over RTP.")]
        public bool TsOverRTP { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnableAncillary { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsTranscoding { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsTranscodingOutput { get; set; }

        [DataMember(IsRequired = false)]
        public bool Enable104to35 { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnableCustomPIDs { get; set; }

        /// <summary>
        /// PIDs to use if EnableCustomPIDs is true.
        /// </summary>
        [DataMember]
        public CustomPids CustomPids { get; set; }

        /// <summary>
        /// ServiceName and ServiceProvider take part in equality, hashing and ToString only while
        /// this flag is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool EnableCustomService { get; set; }

        [DataMember(IsRequired = false)]
        public string ServiceName { get; set; }

        [DataMember(IsRequired = false)]
        public string ServiceProvider { get; set; }

        /// <summary>
        /// The casts to object make the null test use reference comparison instead of re-entering
        /// this operator, so only two distinct non-null references reach Equals.
        /// </summary>
        public static bool operator ==(MPEG2TSSettings left, MPEG2TSSettings right)
        {
            if (ReferenceEquals(left, right))
            {
                return true; // also handles (null, null)
            }
            if ((object)left == null || (object)right == null)
            {
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator !=(MPEG2TSSettings left, MPEG2TSSettings right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Anything that is not an MPEG2TSSettings becomes null through as, which the typed Equals
        /// reports as unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as MPEG2TSSettings);
        }

        /// <summary>
        /// The test other == null goes through the overloaded operator, which settles a null
        /// argument by reference without calling back into Equals. Because of the GetType check, an
        /// instance of a derived type never equals a plain MPEG2TSSettings, even when all fields
        /// match.
        /// </summary>
        public bool Equals(MPEG2TSSettings other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (GetType() != other.GetType())
            {
                return false;
            }

            // Base-class fields and the flags that are always relevant come first. Each later step
            // runs only while the result is still true.
            var equals = base.Equals(other) &&
                   RoutingScheme == other.RoutingScheme &&
                   TimeToLive == other.TimeToLive &&
                   EnableSRT == other.EnableSRT &&
                   TsOverRTP == other.TsOverRTP;

            // Only the destination in force is compared. For example, two IPv4 multicast settings
            // with the same MulticastAddress are equal even if their UnicastAddress values differ.
            // Every scheme other than Multicast falls into the unicast branch.
            if (equals && RoutingScheme == RoutingScheme.Multicast)
            {
                equals = IsNetworkInterfaceIPv6
                    ? IPv6MulticastAddress == other.IPv6MulticastAddress
                    : MulticastAddress == other.MulticastAddress;
            }
            else if (equals)
            {
                equals = IsNetworkInterfaceIPv6
                    ? IPv6UnicastAddress == other.IPv6UnicastAddress
                    : UnicastAddress == other.UnicastAddress;
            }

            // Encryption is compared before being tested against AES.NoAES, so both sides agree
            // whether Passphrase counts.
            if (equals && EnableSRT)
            {
                equals = Encryption == other.Encryption && Latency == other.Latency;
                if (equals && Encryption != AES.NoAES)
                {
                    equals = Passphrase == other.Passphrase;
                }
            }

            if (equals)
            {
                equals = EnableAncillary == other.EnableAncillary;
            }

            if (equals)
            {
                equals = IsTranscodingOutput == other.IsTranscodingOutput;
            }

            if (equals)
            {
                equals = IsTranscoding == other.IsTranscoding;
            }

            if (equals)
            {
                equals = Enable104to35 == other.Enable104to35;
            }

            if (equals)
            {
                equals = EnableCustomPIDs == other.EnableCustomPIDs;
            }

            // The PID values matter only when EnableCustomPIDs is on; both sides already have the
            // same flag from the step above.
            if (equals && EnableCustomPIDs)
            {
                equals = CustomPids == other.CustomPids;
            }

            if (equals)
            {
                equals = EnableCustomService == other.EnableCustomService;
            }

            if (equals && EnableCustomService)
            {
                equals = ServiceName == other.ServiceName &&
                         ServiceProvider == other.ServiceProvider;
            }

            return equals;
        }

        /// <summary>
        /// Each step shifts the running value left by two bits, ORs in the value shifted right by
        /// 30 and adds the next field's hash, so field order changes the result. It includes the
        /// same conditional fields Equals compares, behind the same gates on EnableCustomPIDs,
        /// EnableCustomService, RoutingScheme, IsNetworkInterfaceIPv6, EnableSRT and Encryption, so
        /// equal settings give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + RoutingScheme.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + TimeToLive.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + EnableSRT.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + TsOverRTP.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsTranscodingOutput.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + IsTranscoding.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + EnableCustomPIDs.GetHashCode();
            // A disabled or null CustomPids adds 0, matching Equals, which ignores the PIDs while
            // the flag is off.
            hashCode = (hashCode << 2 | hashCode >> 30) + (EnableCustomPIDs ? CustomPids?.GetHashCode() ?? 0 : 0);
            hashCode = (hashCode << 2 | hashCode >> 30) + EnableCustomService.GetHashCode();
            if (EnableCustomService)
            {
                hashCode = (hashCode << 2 | hashCode >> 30) + ServiceName.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> 30) + ServiceProvider.GetHashCode();
            }
            // As in Equals, only the address chosen by the scheme and the IPv6 flag is hashed, and
            // a null address adds 0.
            if (RoutingScheme == RoutingScheme.Multicast)
            {
                if (IsNetworkInterfaceIPv6)
                {
                    hashCode = (hashCode << 2 | hashCode >> 30) + (IPv6MulticastAddress?.GetHashCode() ?? 0);
                }
                else
                {
                    hashCode = (hashCode << 2 | hashCode >> 30) + (MulticastAddress?.GetHashCode() ?? 0);
                }
            }
            else
            {
                if (IsNetworkInterfaceIPv6)
                {
                    hashCode = (hashCode << 2 | hashCode >> 30) + (IPv6UnicastAddress?.GetHashCode() ?? 0);
                }
                else
                {
                    hashCode = (hashCode << 2 | hashCode >> 30) + (UnicastAddress?.GetHashCode() ?? 0);
                }
            }
            hashCode = (hashCode << 2 | hashCode >> 30) + EnableAncillary.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Enable104to35.GetHashCode();
            if (EnableSRT)
            {
                hashCode = (hashCode << 2 | hashCode >> 30) + Encryption.GetHashCode();
                hashCode = (hashCode << 2 | hashCode >> 30) + Latency.GetHashCode();
                // With Encryption at AES.NoAES the passphrase adds 0, because Equals does not
                // compare it in that case.
                hashCode = (hashCode << 2 | hashCode >> 30) + (Encryption != AES.NoAES ? Passphrase?.GetHashCode() ?? 0 : 0);
            }
            return hashCode;
        }

        /// <summary>
        /// Produces a one-line summary whose destination follows the same scheme and IPv6 choice as
        /// Equals. A blank or whitespace address prints as none, and the conditional parts appear
        /// only when their flag is on. The passphrase value is never written; only a masked marker
        /// shows that encryption is in use.
        /// </summary>
        public override string ToString()
        {
            var result = $"{base.ToString()} Routing scheme: {RoutingScheme}";
            if (RoutingScheme == RoutingScheme.Multicast)
            {
                result += ", Multicast address = " + (IsNetworkInterfaceIPv6 ?
                    (string.IsNullOrWhiteSpace(IPv6MulticastAddress) ? "none" : IPv6MulticastAddress) :
                    (string.IsNullOrWhiteSpace(MulticastAddress) ? "none" : MulticastAddress));
            }
            else
            {
                result += ", Unicast address = " + (IsNetworkInterfaceIPv6 ?
                    (string.IsNullOrWhiteSpace(IPv6UnicastAddress) ? "none" : IPv6UnicastAddress) :
                    (string.IsNullOrWhiteSpace(UnicastAddress) ? "none" : UnicastAddress));
            }
            result += ", TTL = " + TimeToLive.ToString();
            result += ", Enable anc = " + EnableAncillary.ToString();
            result += ", Enable 104 to 35 = " + Enable104to35.ToString();
            result += ", Enable Custom PIDs = " + EnableCustomPIDs.ToString();
            result += ", SRT = " + EnableSRT.ToString();
            result += ", RTP Layer = " + TsOverRTP.ToString();
            result += ", IsTranscodingOutput = " + IsTranscodingOutput.ToString();
            result += ", IsTranscoding = " + IsTranscoding.ToString();
            result += ", Enable Custom Service Info= " + EnableCustomService.ToString();
            if (EnableCustomPIDs)
            {
                result += ", Custom PIDs = " + CustomPids.ToString();
            }
            if (EnableSRT)
            {
                result += ", AES = " + Encryption.ToString();
                result += ", Latency = " + Latency.ToString();
                if (Encryption != AES.NoAES)
                {
                    result += ", Passphrase = ****";
                }
            }
            if (EnableCustomService)
            {
                result += ", Custom Service Name = " + ServiceName.ToString();
                result += ", Custom Service Provider = " + ServiceProvider.ToString();
            }
            return result;
        }

        /// <summary>
        /// Starts from a fresh instance whose constructor defaults the protected overload then
        /// overwrites field by field.
        /// </summary>
        public override object DeepClone()
        {
            return DeepClone(new MPEG2TSSettings());
        }

        /// <summary>
        /// Like RTPSettings.GetStreamURL: the destination address of the routing scheme and the
        /// base port, with unitAddress not used. The scheme is srt when SRT is enabled, rtp for TS
        /// over RTP and udp otherwise. Empty when the destination address is not set.
        /// </summary>
        public override string GetStreamURL(string unitAddress)
        {
            // The choice between the four address properties matches the one in Equals and
            // GetHashCode.
            string address = RoutingScheme == RoutingScheme.Multicast
                ? (IsNetworkInterfaceIPv6 ? IPv6MulticastAddress : MulticastAddress)
                : (IsNetworkInterfaceIPv6 ? IPv6UnicastAddress : UnicastAddress);

            if (string.IsNullOrWhiteSpace(address))
            {
                return string.Empty;
            }

            // SRT takes precedence, so with both EnableSRT and TsOverRTP on the scheme is srt.
            string scheme = EnableSRT ? "srt" : (TsOverRTP ? "rtp" : "udp");
            return address.Contains(":") ? $"{scheme}://[{address}]:{BasePort}" : $"{scheme}://{address}:{BasePort}";
        }

        /// <summary>
        /// Fills the given instance and returns it, or returns null for a null argument.
        /// base.DeepClone copies the inherited fields first, and then every field declared here is
        /// assigned. Strings are shared because they are immutable, while CustomPids is cloned so
        /// that changing the copy's PIDs leaves the source untouched.
        /// </summary>
        protected MPEG2TSSettings DeepClone(MPEG2TSSettings obj)
        {
            if (obj == null)
            {
                return null;
            }
            base.DeepClone(obj);
            obj.RoutingScheme = RoutingScheme;
            obj.MulticastAddress = MulticastAddress;
            obj.IPv6MulticastAddress = IPv6MulticastAddress;
            obj.UnicastAddress = UnicastAddress;
            obj.IPv6UnicastAddress = IPv6UnicastAddress;
            obj.TimeToLive = TimeToLive;
            obj.EnableSRT = EnableSRT;
            obj.Encryption = Encryption;
            obj.Latency = Latency;
            obj.Passphrase = Passphrase;
            obj.TsOverRTP = TsOverRTP;
            obj.EnableAncillary = EnableAncillary;
            obj.IsTranscodingOutput = IsTranscodingOutput;
            obj.IsTranscoding = IsTranscoding;
            obj.Enable104to35 = Enable104to35;
            obj.EnableCustomPIDs = EnableCustomPIDs;
            obj.CustomPids = CustomPids?.DeepClone() as CustomPids;
            obj.EnableCustomService = EnableCustomService;
            obj.ServiceName = ServiceName;
            obj.ServiceProvider = ServiceProvider;

            return obj;
        }
    }
}
