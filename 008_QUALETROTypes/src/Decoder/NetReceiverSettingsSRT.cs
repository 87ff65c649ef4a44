/*
 * Holds SRT receive settings on top of the base receiver state: unicast address, latency,
 * passphrase, key length, ancillary-data flag and connection-mode fields. Host is always
 * UnicastAddress, and Uri is built from it on each read. Equality, hashing and cloning cover every
 * field declared here, with a null passphrase treated the same as an empty one.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using QUALETRO.Types.Decoder.Extensions;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class NetReceiverSettingsSRT : NetReceiverSettingsBase, IEquatable<NetReceiverSettingsSRT>, IDeepCloneable, IGetUri
    {
        #region Properties

        [DataMember]
        public string UnicastAddress { get; set; }

        [DataMember]
        public int Latency { get; set; }

        [DataMember]
        public string Passphrase { get; set; }

        [DataMember]
        public bool EnableAncillaryData { get; set; } = false;

        [DataMember]
        public uint EncryptionKeyLength { get; set; }

        #endregion

        /// <summary>
        /// New receivers default to Latency 40, Listener mode, an empty passphrase and stream ID,
        /// and StartOnConnect turned on.
        /// </summary>
        public NetReceiverSettingsSRT() : base()
        {
            Protocol = StreamingProtocol.SRT;
            UnicastAddress = string.Empty;
            Passphrase = string.Empty;
            Latency = 40;

            SrtMode = SrtProtocolType.Listener;
            SrtStreamID = string.Empty;

            StartOnConnect = true;
        }

        #region IGetUri
        /// <summary>
        /// Rebuilt on each read. The Uri constructor throws if the scheme text plus UnicastAddress
        /// doesn't form a valid URI.
        /// </summary>
        public Uri Uri => new Uri($"{Protocol.ToScheme()}://{Host}");
        public string Host => UnicastAddress;
        #endregion

        #region SRT Connection Mode Settings

        /// <summary>
        /// IsRequired = false lets these members be absent from serialized data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SrtProtocolType SrtMode { get; set; }

        [DataMember(IsRequired = false)]
        public string SrtStreamID { get; set; }

        [DataMember(IsRequired = false)]
        public bool ConnectionBondingEnabled { get; set; }
        #endregion


        #region IEquatble Implementation

        public static bool operator ==(NetReceiverSettingsSRT left, NetReceiverSettingsSRT right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }
        public static bool operator !=(NetReceiverSettingsSRT left, NetReceiverSettingsSRT right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as NetReceiverSettingsSRT); }
        public bool Equals(NetReceiverSettingsSRT other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(this, other)) return true;
            if (GetType() != other.GetType()) return false;

            // Passphrases match when both are null or empty, or when they are equal: null vs "" is
            // equal, "abc" vs "abc" is equal, null vs "abc" is not. SrtStreamID gets no such
            // treatment, so null and "" differ there.
            return base.Equals(other) && UnicastAddress == other.UnicastAddress && Latency == other.Latency
                   && ((Passphrase == null || Passphrase == String.Empty) && (other.Passphrase == null || other.Passphrase == String.Empty) || Passphrase == other.Passphrase)
                   && EncryptionKeyLength == other.EncryptionKeyLength
                   && SrtMode == other.SrtMode && SrtStreamID == other.SrtStreamID
                   && EnableAncillaryData == other.EnableAncillaryData
                   && ConnectionBondingEnabled == other.ConnectionBondingEnabled;
        }
        /// <summary>
        /// Null Passphrase and SrtStreamID are hashed as empty strings, so null and "" give the
        /// same hash, matching the Passphrase rule in Equals. UnicastAddress must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + UnicastAddress.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Latency.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (Passphrase ?? String.Empty).GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + EncryptionKeyLength.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + SrtMode.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (SrtStreamID ?? String.Empty).GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + EnableAncillaryData.GetHashCode(); 
            hash = ((hash << 2) | (hash >> 30)) + ConnectionBondingEnabled.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// A non-empty passphrase prints as "****"; a null or empty one prints as empty text.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture,
                ", UnicastAddress = {0}, Latency = {1}, PassPhrase = {2}, EncryptionKeyLength {3}, SRTStreamID = {4}, EnableVanc = {5}",
                UnicastAddress, Latency.ToString(), string.IsNullOrEmpty(Passphrase) ? Passphrase : "****", EncryptionKeyLength, SrtStreamID, EnableAncillaryData, ConnectionBondingEnabled);

        }
        #endregion

        #region IDeepCloneable Implementation
        public override object DeepClone()
        {
            return DeepClone(new NetReceiverSettingsSRT());
        }

        /// <summary>
        /// The base copy runs first, then every field declared here. Strings are immutable, so
        /// sharing them does not tie the two objects together.
        /// </summary>
        protected NetReceiverSettingsSRT DeepClone(NetReceiverSettingsSRT obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.UnicastAddress = UnicastAddress;
            obj.Latency = Latency;
            obj.Passphrase = Passphrase;
            obj.EncryptionKeyLength = EncryptionKeyLength;
            obj.SrtMode = SrtMode;
            obj.SrtStreamID = SrtStreamID;
            obj.EnableAncillaryData = EnableAncillaryData;
            obj.ConnectionBondingEnabled = ConnectionBondingEnabled;

            return obj;
        }
        #endregion
    }
}
