/*
 * Holds three on/off display and latency options for the decoder, all false when constructed. They
 * support value equality, an order-sensitive hash, readable text and a copy-based deep clone. The
 * clone is built from two parts: the public DeepClone creates the instance and the protected
 * helper copies the three flags onto it.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class DecoderSettings : IEquatable<DecoderSettings>, IDeepCloneable
    {
        public DecoderSettings() : base()
        {
            LowLatency = false;
            DisplayFriendlyName = false;
            // These assignments only repeat the bool defaults. Deserialization through
            // DataContractSerializer skips this constructor, and the flags then come from the data
            // or stay false.
            DisplayAudioIcon = false;
        }

        [DataMember]
        public bool LowLatency { get; set; }

        [DataMember]
        public bool DisplayFriendlyName { get; set; }

        [DataMember]
        public bool DisplayAudioIcon { get; set; }

        #region Equality

        public static bool operator ==(DecoderSettings left, DecoderSettings right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (((object)left == null) || ((object)right == null))
            {
                return false;
            }

            return left.Equals(right);
        }

        public static bool operator !=(DecoderSettings left, DecoderSettings right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as DecoderSettings);

        public bool Equals(DecoderSettings other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // An instance of a subclass never equals a base DecoderSettings even with the same
            // flags.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return LowLatency == other.LowLatency
                && DisplayFriendlyName == other.DisplayFriendlyName
                && DisplayAudioIcon == other.DisplayAudioIcon;
        }

        public override int GetHashCode()
        {
            // bool hashes as 1 for true and 0 for false. With only LowLatency true the steps give
            // 1, then 4, then 16. With all three true they give 1, then 4 + 1 = 5, then 20 + 1 =
            // 21. Rotating before each add makes the flag order matter.
            var hash = LowLatency.GetHashCode();
            hash = ((hash << 2) | (hash >> (32 - 2))) + DisplayFriendlyName.GetHashCode();
            hash = ((hash << 2) | (hash >> (32 - 2))) + DisplayAudioIcon.GetHashCode();
            return hash;
        }

        #endregion

        public override string ToString()
        {
            // The text starts with a space so it can follow other text. Each flag prints as True
            // or False.
            return string.Format(CultureInfo.InvariantCulture, @" LowLatency mode: {0}, Display FriendyName: {1}, Display Audio Icon: {2}", LowLatency.ToString(), DisplayFriendlyName.ToString(), DisplayAudioIcon.ToString());
        }

        #region IDeepCloneable Implementation

        /// <summary>
        /// Virtual so a derived type can supply its own instance and still reuse the protected copy
        /// helper.
        /// </summary>
        public virtual object DeepClone()
        {
            return DeepClone(new DecoderSettings());
        }

        /// <summary>
        /// Copies the three flags onto obj and returns it, or returns null if obj is null.
        /// </summary>
        protected DecoderSettings DeepClone(DecoderSettings obj)
        {
            if (obj == null)
            {
                return null;
            }

            obj.LowLatency = LowLatency;
            obj.DisplayFriendlyName = DisplayFriendlyName;
            obj.DisplayAudioIcon = DisplayAudioIcon;
            return obj;
        }
        #endregion IDeepCloneable Implementation
    }
}
