/*
 * Compares and hashes three credential dictionaries entry by entry, so two instances with matching
 * contents count as equal. The == operator treats two nulls as equal and otherwise delegates to
 * Equals. Equals checks the dictionaries one after another and stops at the first mismatch.
 * GetHashCode walks the same three dictionaries in the same order.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Stored credentials keyed by string, kept separately for network shares, RTMP streams and
    /// the other streams. All dictionaries start empty, not null.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SettingsExtraData : IEquatable<SettingsExtraData>, IDeepCloneable
    {
        public SettingsExtraData()
        {
            NetworkShareCredentials = new Dictionary<string, Credentials>();
            RtmpStreamCredentials = new Dictionary<string,Credentials>();
            StreamCredentials = new Dictionary<string, Credentials>();
        }

        [DataMember]
        public Dictionary<string, Credentials> NetworkShareCredentials { get; set; }

        [DataMember(IsRequired = false)]
        public Dictionary<string, Credentials> RtmpStreamCredentials { get; set; }

        /// <summary>
        /// Credentials of the streams other than RTMP, keyed like RtmpStreamCredentials.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<string, Credentials> StreamCredentials { get; set; }

        /// <summary>
        /// When left is null the result is true only if right is also null. Otherwise Equals
        /// handles a null right by returning false.
        /// </summary>
        public static bool operator ==(SettingsExtraData left, SettingsExtraData right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }

        public static bool operator !=(SettingsExtraData left, SettingsExtraData right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SettingsExtraData);
        }

        /// <summary>
        /// Each dictionary pair matches when both are null, or when both are non-null and
        /// SequenceEqual finds the same key/value pairs in the same enumeration order. A null
        /// dictionary and an empty one don't match. The pairs are compared with KeyValuePair's
        /// default struct equality, which uses the key's and the value's Equals. The three checks
        /// run in a fixed order, and later ones are skipped once one fails.
        /// </summary>
        public bool Equals(SettingsExtraData other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            bool equality = false;

            if (NetworkShareCredentials != null && other.NetworkShareCredentials != null)
            {
                equality = NetworkShareCredentials.SequenceEqual(other.NetworkShareCredentials);
            }
            else
            {
                equality = NetworkShareCredentials == null && other.NetworkShareCredentials == null;
            }

            if (equality)
            {
                if (RtmpStreamCredentials != null && other.RtmpStreamCredentials != null)
                {
                    equality = RtmpStreamCredentials.SequenceEqual(other.RtmpStreamCredentials);
                }
                else
                {
                    equality = RtmpStreamCredentials == null && other.RtmpStreamCredentials == null;
                }
            }

            if (equality)
            {
                if (StreamCredentials != null && other.StreamCredentials != null)
                {
                    equality = StreamCredentials.SequenceEqual(other.StreamCredentials);
                }
                else
                {
                    equality = StreamCredentials == null && other.StreamCredentials == null;
                }
            }
            
            return equality;
        }

        /// <summary>
        /// Folds each key/value pair's hash into one running value with the shift-left-2, OR
        /// shift-right-30, add step. The dictionaries are taken in the order NetworkShare, Rtmp,
        /// Stream. A null dictionary adds nothing, so it hashes like an empty one. Each step
        /// depends on the previous one, so the result follows enumeration order, just as the
        /// ordered comparison in Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            if (NetworkShareCredentials != null)
            {
                foreach(KeyValuePair<string, Credentials> kvp in NetworkShareCredentials)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + kvp.GetHashCode());
                }
            }

            if (RtmpStreamCredentials!= null)
            {
                foreach (KeyValuePair<string, Credentials> kvp in RtmpStreamCredentials)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + kvp.GetHashCode());
                }
            }

            if (StreamCredentials != null)
            {
                foreach (KeyValuePair<string, Credentials> kvp in StreamCredentials)
                {
                    hash = unchecked(((hash << 2) | (hash >> 30)) + kvp.GetHashCode());
                }
            }

            return hash;
        }

        public virtual object DeepClone()
        {
            return DeepClone(new SettingsExtraData());
        }

        protected SettingsExtraData DeepClone(SettingsExtraData obj)
        {
            if (obj == null)
                return null;

            return obj;
        }
    }
}
