/*
 * Describes one stream from a streamer module: its address and protocol, video and audio format,
 * credential and VANC flags, and a nested connection state. Equals works in two stages: first the
 * identity and state fields, then, only if those match, the media details, with the AAC profile
 * counted only when audio is present. GetHashCode always hashes the identity fields and adds the
 * media fields only while IsProcessing is true. Equal instances share IsProcessing and
 * IsAudioPresent, so they still get equal hashes. DeepClone copies value fields and strings and
 * clones the four nested objects through their own DeepClone.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class StreamInformation
    {
        [DataMember]
        public Guid StreamerModuleID { get; set; }

        [DataMember]
        public bool IsProcessing { get; set; }

        [DataMember]
        public string StreamAddress { get; set; }

        [DataMember]
        public StreamingProtocol Protocol { get; set; }

        [DataMember]
        public string SessionDescriptionProtocol { get; set; }

        [DataMember]
        public string FriendlyName { get; set; }

        [DataMember]
        public Size FrameSize { get; set; }

        [DataMember]
        public FrameRate FrameRate { get; set; }

        [DataMember]
        public PixelFormat PixelFormat { get; set; }

        [DataMember]
        public bool IsInterlaced { get; set; }

        [DataMember]
        public bool IsAudioPresent { get; set; }

        [DataMember]
        public AACProfile AACProfile { get; set; }

        /// <summary>
        /// IsRequired = false here and on the other optional members lets a payload that lacks them
        /// still deserialize, leaving false or 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool AreCredentialsSet { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsVancPresent { get; set; }

        [DataMember]
        public VideoCharacteristics VideoCharacteristics { get; set; }

        [DataMember(IsRequired = false)]
        public int FrameRateDivider { get; set; }

        /// <summary>
        /// The address the stream is sent from is not available on the unit, so the stream can't
        /// run.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool IsStreamSourceAddressUnavailable { get; set; }

        /// <summary>
        /// Starts as a fresh instance, so a newly built object already carries a connection state
        /// for Equals, GetHashCode, DeepClone and ToString.
        /// </summary>
        [DataMember] public ConnectionStateManager ConnectionStateManager { get; set; } = new();

        public static bool operator ==(StreamInformation left, StreamInformation right)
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

        public static bool operator !=(StreamInformation left, StreamInformation right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as StreamInformation);
        }

        public bool Equals(StreamInformation other)
        {
            if (other is null)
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

            // Stage one compares module, processing state, name, protocol, video characteristics,
            // divider, the source-address flag and the connection state. Because of this last
            // field, two streams that differ only in connection state are unequal.
            var areEqual = StreamerModuleID == other.StreamerModuleID &&
                           IsProcessing == other.IsProcessing && FriendlyName == other.FriendlyName &&
                           Protocol == other.Protocol && VideoCharacteristics == other.VideoCharacteristics &&
                           FrameRateDivider == other.FrameRateDivider &&
                           IsStreamSourceAddressUnavailable == other.IsStreamSourceAddressUnavailable &&
                           ConnectionStateManager == other.ConnectionStateManager;

            if (areEqual)
            {
                // Stage two runs only if stage one matched. It compares address, SDP text, frame
                // size and rate, pixel format, and the interlace, audio, credential and VANC
                // flags.
                areEqual = StreamAddress == other.StreamAddress &&
                           SessionDescriptionProtocol == other.SessionDescriptionProtocol &&
                           FrameSize == other.FrameSize && FrameRate == other.FrameRate &&
                           PixelFormat == other.PixelFormat &&
                           IsInterlaced == other.IsInterlaced && IsAudioPresent == other.IsAudioPresent &&
                           AreCredentialsSet == other.AreCredentialsSet && IsVancPresent == other.IsVancPresent;

                // IsAudioPresent has already matched here, so the AAC profile is compared only
                // when both streams carry audio. Two silent streams with different profiles stay
                // equal.
                if (areEqual && IsAudioPresent)
                {
                    areEqual = AACProfile == other.AACProfile;
                }
            }

            return areEqual;
        }

        /// <summary>
        /// Uses the same mixing step as the other types: shift left by two, OR with the value
        /// shifted right by 30, then add the next hash. Null references add 0.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = StreamerModuleID.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + IsProcessing.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (FriendlyName?.GetHashCode() ?? new());
            hash = ((hash << 2) | (hash >> 30)) + Protocol.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (ConnectionStateManager?.GetHashCode() ?? new());

            // Media fields count only while the stream is processing. Two idle streams that differ
            // only in media details therefore share a hash but still compare unequal through
            // Equals, which hashing permits.
            if (IsProcessing)
            {
                hash = ((hash << 2) | (hash >> 30)) + VideoCharacteristics?.GetHashCode() ?? new();
                hash = ((hash << 2) | (hash >> 30)) + (StreamAddress?.GetHashCode() ?? new());
                hash = ((hash << 2) | (hash >> 30)) + (SessionDescriptionProtocol?.GetHashCode() ?? new());
                hash = ((hash << 2) | (hash >> 30)) + (FrameSize?.GetHashCode() ?? new());
                hash = ((hash << 2) | (hash >> 30)) + (FrameRate?.GetHashCode() ?? new());
                hash = ((hash << 2) | (hash >> 30)) + IsInterlaced.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + PixelFormat.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsAudioPresent.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + AreCredentialsSet.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsVancPresent.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + FrameRateDivider.GetHashCode();
                hash = ((hash << 2) | (hash >> 30)) + IsStreamSourceAddressUnavailable.GetHashCode();

                // Matches Equals: the AAC profile enters the hash only when audio is present, so
                // silent streams that differ only in profile keep the same hash.
                if (IsAudioPresent)
                {
                    hash = ((hash << 2) | (hash >> 30)) + AACProfile.GetHashCode();
                }
            }

            return hash;
        }

        /// <summary>
        /// Strings and enums are copied as they are. The four nested objects are replaced by the
        /// results of their own DeepClone, and a null nested object stays null. obj must be
        /// non-null.
        /// </summary>
        public StreamInformation DeepClone(StreamInformation obj)
        {
            obj.StreamerModuleID = StreamerModuleID;
            obj.IsProcessing = IsProcessing;
            obj.StreamAddress = StreamAddress;
            obj.Protocol = Protocol;
            obj.SessionDescriptionProtocol = SessionDescriptionProtocol;
            obj.FriendlyName = FriendlyName;
            // The as cast yields null if the nested DeepClone returns an object of another type.
            obj.FrameSize = FrameSize?.DeepClone() as Size;
            obj.FrameRate = FrameRate?.DeepClone() as FrameRate;
            obj.PixelFormat = PixelFormat;
            obj.IsInterlaced = IsInterlaced;
            obj.IsAudioPresent = IsAudioPresent;
            obj.AACProfile = AACProfile;
            obj.AreCredentialsSet = AreCredentialsSet;
            obj.IsVancPresent = IsVancPresent;
            obj.FrameRateDivider = FrameRateDivider;
            obj.IsStreamSourceAddressUnavailable = IsStreamSourceAddressUnavailable;
            obj.VideoCharacteristics = VideoCharacteristics?.DeepClone() as VideoCharacteristics;
            obj.ConnectionStateManager = ConnectionStateManager?.DeepClone() as ConnectionStateManager;
            return obj;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new());
        }

        /// <summary>
        /// Gives a one-line summary of module, name, address, protocol and connection state. A null
        /// string is printed as empty text.
        /// </summary>
        public override string ToString()
        {
            return $"{StreamerModuleID} - {FriendlyName} - {StreamAddress} - {Protocol} - {ConnectionStateManager}";
        }
    }
}
