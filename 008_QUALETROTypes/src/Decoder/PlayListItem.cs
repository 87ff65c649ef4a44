/*
 * Pairs a piece of stream content with a play duration as one playlist entry, with value equality,
 * hashing and deep cloning over both fields.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class PlayListItem : IEquatable<PlayListItem>, IDeepCloneable
    {
        /// <summary>
        /// Duration starts at zero; StreamContent starts null.
        /// </summary>
        public PlayListItem()
        {
            Duration = TimeSpan.FromSeconds(0);
        }

        #region Data Members

        [DataMember]
        public IStreamContent StreamContent { get; set; }
        [DataMember]
        public TimeSpan Duration { get; set; }
        #endregion

        #region IEquatble Implementation

        public static bool operator ==(PlayListItem left, PlayListItem right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(PlayListItem left, PlayListItem right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as PlayListItem); }
        public bool Equals(PlayListItem other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            // The static object.Equals treats two null contents as equal and otherwise calls the
            // content's own Equals.
            return Equals(StreamContent, other.StreamContent) && Duration == other.Duration;
        }
        public override int GetHashCode()
        {
            // Null content starts the hash at 0. Duration is then folded in with the same
            // shift-and-add step used across these types.
            int hash = StreamContent?.GetHashCode() ?? 0;
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + Duration.GetHashCode();
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, " StreamContent = {0}, Duration = {1}", StreamContent?.ToString() ?? "None", Duration.ToString());
        }
        #endregion

        #region IDeepCloneable Implementation
        public virtual object DeepClone()
        {
            return DeepClone(new PlayListItem());
        }
        protected PlayListItem DeepClone(PlayListItem obj)
        {
            if (obj == null) return null;

            // Content is cloned through its own DeepClone. Null stays null, and a clone that isn't
            // an IStreamContent also becomes null through the as cast.
            obj.StreamContent = StreamContent?.DeepClone() as IStreamContent;
            obj.Duration = Duration;

            return obj;
        }
        #endregion
    }
}
