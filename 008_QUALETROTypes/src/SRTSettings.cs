/*
 * Holds SRT streaming settings (addressing, encryption, latency, caller mode, optional custom PIDs
 * and service info, transcoding flags and a second bonded path) with value semantics layered on
 * StreamingProtocolSettingsBase. Equals checks the fields in stages and skips any group whose
 * enabling flag or mode says it does not apply; GetHashCode mixes in the same groups under the
 * same conditions. ToString builds a summary that masks the passphrase. DeepClone creates a new
 * instance and fills it through the protected overload after the base copies its part, and
 * GetStreamURL throws for this protocol.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable, DataContract]
    public class SRTSettings : StreamingProtocolSettingsBase, IEquatable<SRTSettings>, IDeepCloneable
    {
        #region Constructor
        /// <summary>
        /// Strings start empty rather than null and CustomPids starts as a fresh instance, so
        /// ToString and the conditional Equals and hash steps find non-null values on a new object.
        /// Encryption, IPv6UnicastAddress, ConnectionBondingEnabled and SecondBasePort keep their
        /// type defaults.
        /// </summary>
        public SRTSettings()
        {
            Protocol = StreamingProtocol.SRT;
            RoutingScheme = RoutingScheme.Multicast;
            MulticastAddress = "224.30.20.10";
            UnicastAddress = string.Empty;
            Passphrase = String.Empty;
            TimeToLive = 16;
            Latency = 40;
            SrtMode = SrtProtocolType.Caller;
            EnableAncillary = false;
            Enable104to35 = false;
            EnableCustomPIDs = false;
            SrtStreamID = String.Empty;
            IsTranscodingOutput = false;
            IsTranscoding = false;
            CustomPids = new CustomPids();
            EnableCustomService = false;
            ServiceName = "";
            ServiceProvider = "";
            UnicastSecondAddress = String.Empty;
        }
        #endregion

        #region Properties
        [DataMember]
        [ApiAllowableValues("RoutingScheme", typeof(RoutingScheme))]
        public RoutingScheme RoutingScheme { get; set; }

        [DataMember]
        public string MulticastAddress { get; set; }

        [DataMember]
        public string UnicastAddress { get; set; }

        /// <summary>
        /// Gets or sets IPv6 unicast address, used in place of UnicastAddress on an IPv6 interface.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string IPv6UnicastAddress { get; set; }

        [DataMember]
        public int TimeToLive { get; set; }

        [DataMember(IsRequired = false)]
        [ApiAllowableValues("Encryption", typeof(AES))]
        public AES Encryption { get; set; }

        [DataMember(IsRequired = false)]
        public int Latency { get; set; }

        /// <summary>
        /// Although marked obsolete, it is still copied by DeepClone, and it is compared by Equals
        /// and mixed into the hash whenever Encryption is not NoAES.
        /// </summary>
        [DataMember(IsRequired = false), Obsolete("Use the SettingsExtraData.StreamCredentials property instead")]
        public string Passphrase { get; set; }

        [DataMember(IsRequired = false)]
        [ApiAllowableValues("SrtMode", typeof(SrtProtocolType))]
        public SrtProtocolType SrtMode { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnableAncillary { get; set; }

        [DataMember(IsRequired = false)]
        public bool Enable104to35 { get; set; }

        [DataMember(IsRequired = false)]
        public string SrtStreamID { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsTranscoding { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsTranscodingOutput { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnableCustomPIDs { get; set; }

        /// <summary>
        /// Compared and hashed only while EnableCustomPIDs is set. DeepClone copies it through its
        /// own DeepClone, so the clone does not share this instance.
        /// </summary>
        [DataMember]
        public CustomPids CustomPids { get; set; }

        [DataMember(IsRequired = false)]
        public bool EnableCustomService { get; set; }

        [DataMember(IsRequired = false)]
        public string ServiceName { get; set; }

        [DataMember(IsRequired = false)]
        public string ServiceProvider { get; set; }

        /// <summary>
        /// This flag controls UnicastSecondAddress and SecondBasePort: Equals, GetHashCode and
        /// ToString take those into account only when it is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ConnectionBondingEnabled { get; set; }

        [DataMember(IsRequired = false)]
        public string UnicastSecondAddress { get; set; }

        [DataMember(IsRequired = false)]
        public int SecondBasePort { get; set; }
        #endregion

        #region operator ==
        /// <summary>
        /// When both are null the result is true and when exactly one is null it is false, so
        /// Equals only ever runs on a non-null left operand.
        /// </summary>
        public static bool operator ==(SRTSettings left, SRTSettings right)
        {
            if (ReferenceEquals(left, right)) return true; // Same object or both null
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false; // One are null

            return left.Equals(right);
        }
        #endregion

        #region operator !=
        public static bool operator !=(SRTSettings left, SRTSettings right)
        {
            return !(left == right);
        }
        #endregion

        #region Equals
        public override bool Equals(object obj)
        {
            return Equals(obj as SRTSettings);
        }

        /// <summary>
        /// The stages run in order and each one proceeds only if all earlier ones matched, so the
        /// first difference settles the result. The GetType check keeps an instance of a derived
        /// type from equalling a plain SRTSettings.
        /// </summary>
        public bool Equals(SRTSettings other)
        {
            if (other is null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Types differ, short-circuit 
            if (GetType() != other.GetType()) return false;

            var equal = base.Equals(other)
                        && RoutingScheme == other.RoutingScheme
                        && TimeToLive == other.TimeToLive;

            // Multicast compares only MulticastAddress, while any other scheme compares the IPv4
            // and IPv6 unicast addresses instead, so the address kind not in use never affects the
            // result.
            if (equal && RoutingScheme == RoutingScheme.Multicast)
            {
                equal = equal && MulticastAddress == other.MulticastAddress;
            }
            else if (equal)
            {
                equal = equal && UnicastAddress == other.UnicastAddress
                        && IPv6UnicastAddress == other.IPv6UnicastAddress;
            }

            if (equal)
            {
                equal = equal && Encryption == other.Encryption
                        && Latency == other.Latency
                        && SrtMode == other.SrtMode;
                // The passphrase counts only when encryption is on, so two unencrypted settings
                // with different leftover passphrases are equal.
                if (equal && Encryption != AES.NoAES)
                {
                    equal = equal && Passphrase == other.Passphrase;
                }
            }

            if (equal)
            {
                equal = equal && EnableAncillary == other.EnableAncillary;
            }
            if (equal)
            {
                equal = equal && Enable104to35 == other.Enable104to35;
            }
            if (equal)
            {
                equal = equal && EnableCustomPIDs == other.EnableCustomPIDs;
            }
            // Custom PIDs are compared with == only when enabled, so disabled settings ignore
            // whatever PID values remain.
            if (equal && EnableCustomPIDs)
            {
                equal = equal && CustomPids == other.CustomPids;
            }
            if (equal)
            {
                equal = equal && EnableCustomService == other.EnableCustomService;
            }
            if (equal && EnableCustomService)
            {
                equal = equal && ServiceName == other.ServiceName;
                equal = equal && ServiceProvider == other.ServiceProvider;
            }
            // In Rendezvous mode the stream ID and both transcoding flags are ignored; in every
            // other mode all three are compared.
            if (equal && SrtMode != SrtProtocolType.Rendezvous)
            {
                equal = equal && SrtStreamID == other.SrtStreamID;
            }
            if (equal && SrtMode != SrtProtocolType.Rendezvous)
            {
                equal = equal && IsTranscodingOutput == other.IsTranscodingOutput;
            }
            if (equal && SrtMode != SrtProtocolType.Rendezvous)
            {
                equal = equal && IsTranscoding == other.IsTranscoding;
            }

            if (equal)
            {
                equal = equal && ConnectionBondingEnabled == other.ConnectionBondingEnabled;
            }
            // The second address and port matter only while bonding is enabled, so leftover values
            // from an earlier bonded setup do not break equality.
            if (equal && ConnectionBondingEnabled)
            {
                equal = equal && UnicastSecondAddress == other.UnicastSecondAddress;
                equal = equal && SecondBasePort == other.SecondBasePort;
            }
            return equal;
        }
        #endregion

        #region GetHashCode
        /// <summary>
        /// Uses the same shift-by-two, OR-top-bits, add scheme as RTSPSettings and follows the
        /// conditions in Equals. The scheme picks the address fields, Rendezvous drops the stream
        /// ID and transcoding flags, and the custom PID, service, passphrase and bonding fields
        /// enter only when their flag or encryption is on. For example, a running hash of 5 before
        /// the TimeToLive step becomes (20 | 0) + 16 = 36 with the default TTL of 16.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            hash = (hash << 2 | hash >> 30) + RoutingScheme.GetHashCode();
            hash = (hash << 2 | hash >> 30) + TimeToLive.GetHashCode();
            if (RoutingScheme == RoutingScheme.Multicast)
            {
                hash = (hash << 2 | hash >> 30) + (MulticastAddress?.GetHashCode() ?? 0);
            }
            else
            {
                hash = (hash << 2 | hash >> 30) + (UnicastAddress?.GetHashCode() ?? 0);
                hash = (hash << 2 | hash >> 30) + (IPv6UnicastAddress?.GetHashCode() ?? 0);
            }

            hash = (hash << 2 | hash >> 30) + Encryption.GetHashCode();
            hash = (hash << 2 | hash >> 30) + Latency.GetHashCode();
            hash = (hash << 2 | hash >> 30) + SrtMode.GetHashCode();
            hash = (hash << 2 | hash >> 30) + EnableAncillary.GetHashCode();
            hash = (hash << 2 | hash >> 30) + Enable104to35.GetHashCode();
            hash = (hash << 2 | hash >> 30) + EnableCustomPIDs.GetHashCode();
            if (SrtMode != SrtProtocolType.Rendezvous)
            {
                hash = (hash << 2 | hash >> 30) + (SrtStreamID?.GetHashCode() ?? 0);
                hash = (hash << 2 | hash >> 30) + IsTranscoding.GetHashCode();
                hash = (hash << 2 | hash >> 30) + IsTranscodingOutput.GetHashCode();
            }
            if (EnableCustomPIDs)
            {
                hash = (hash << 2 | hash >> 30) + (CustomPids?.GetHashCode() ?? 0);
            }
            hash = (hash << 2 | hash >> 30) + EnableCustomService.GetHashCode();
            hash = (hash << 2 | hash >> 30) + ConnectionBondingEnabled.GetHashCode();
            if (EnableCustomService)
            {
                hash = (hash << 2 | hash >> 30) + ServiceName.GetHashCode();
                hash = (hash << 2 | hash >> 30) + ServiceProvider.GetHashCode();
            }
            if (Encryption != AES.NoAES)
            {
                hash = (hash << 2 | hash >> 30) + (Passphrase?.GetHashCode() ?? 0);
            }
            else
            {
                // With encryption off the hash is still shifted by two bits with nothing added, so
                // the result differs from skipping the step altogether.
                hash = hash << 2 | hash >> 30;
            }
            if (ConnectionBondingEnabled)
            {
                hash = (hash << 2 | hash >> 30) + (UnicastSecondAddress?.GetHashCode() ?? 0);
                hash = (hash << 2 | hash >> 30) + SecondBasePort.GetHashCode();
            }
            return hash;
        }
        #endregion

        #region ToString
        /// <summary>
        /// A null address prints "none", but an empty string prints as empty because, unlike
        /// RTSPSettings, no whitespace check is made.
        /// </summary>
        public override string ToString()
        {
            var settingsString = base.ToString() +
                                 string.Format(CultureInfo.InvariantCulture, " Routing scheme: {0}",
                                     RoutingScheme);

            if (RoutingScheme == RoutingScheme.Multicast)
            {
                settingsString += ", Multicast address = " + (MulticastAddress ?? "none");
            }
            else
            {
                settingsString += ", Unicast address = " + (UnicastAddress ?? "none");
            }

            settingsString += ", TTL = " + TimeToLive;
            settingsString += ", AES = " + Encryption;
            settingsString += ", Latency = " + Latency;
            // The passphrase text is never included; only a fixed mask shows that one applies.
            if (Encryption != AES.NoAES)
            {
                settingsString += ", Passphrase = ****";
            }

            settingsString += ", Enable anc = " + EnableAncillary;
            settingsString += ", Enable 104 to 35 = " + Enable104to35;
            settingsString += ", Enable Custom PIDs = " + EnableCustomPIDs;
            if (EnableCustomPIDs)
            {
                settingsString += ", Custom PIDs = " + CustomPids.ToString();
            }
            settingsString += ", SRT StreamID = " + SrtStreamID;
            settingsString += ", IsTranscodingOutput = " + IsTranscodingOutput;
            settingsString += ", IsTranscoding = " + IsTranscoding;
            settingsString += ", Enable Custom Service Info= " + EnableCustomService;
            if (EnableCustomService)
            {
                settingsString += ", Custom Service Name = " + ServiceName.ToString();
                settingsString += ", Custom Service Provider = " + ServiceProvider.ToString();
            }

            settingsString += ", ConnectionBondingEnabled = " + ConnectionBondingEnabled;
            if (ConnectionBondingEnabled)
            {
                settingsString += $", second unicast address = {UnicastSecondAddress ?? "none"}";
            }

            return settingsString;
        }
        #endregion

        #region DeepClone
        public override object DeepClone()
        {
            return DeepClone(new SRTSettings());
        }

        /// <summary>
        /// SRT settings produce no URL and every call throws NotSupportedException, so code that
        /// handles several protocols must avoid calling this for SRT.
        /// </summary>
        public override string GetStreamURL(string unitAddress)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A null target returns null. The base fills its part into obj first and then each
        /// property here is copied. CustomPids is the only reference copied deeply, and a null
        /// CustomPids stays null.
        /// </summary>
        protected SRTSettings DeepClone(SRTSettings obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.RoutingScheme = RoutingScheme;
            obj.MulticastAddress = MulticastAddress;
            obj.UnicastAddress = UnicastAddress;
            obj.IPv6UnicastAddress = IPv6UnicastAddress;
            obj.TimeToLive = TimeToLive;
            obj.Encryption = Encryption;
            obj.Latency = Latency;
            obj.Passphrase = Passphrase;
            obj.SrtMode = SrtMode;
            obj.EnableAncillary = EnableAncillary;
            obj.Enable104to35 = Enable104to35;
            obj.EnableCustomPIDs = EnableCustomPIDs;
            obj.SrtStreamID = SrtStreamID;
            obj.IsTranscodingOutput = IsTranscodingOutput;
            obj.IsTranscoding = IsTranscoding;
            // The as cast yields null if CustomPids.DeepClone returns anything other than a
            // CustomPids.
            obj.CustomPids = CustomPids?.DeepClone() as CustomPids;
            obj.EnableCustomService = EnableCustomService;
            obj.ServiceName = ServiceName;
            obj.ServiceProvider = ServiceProvider;
            obj.ConnectionBondingEnabled = ConnectionBondingEnabled;
            obj.UnicastSecondAddress = UnicastSecondAddress;
            obj.SecondBasePort = SecondBasePort;
            return obj;
        }
        #endregion
    }
}
