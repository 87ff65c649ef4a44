/*
 * Defines a playlist module: a named list of PlayListItem entries whose output link may point only
 * to an AVDecoder. Its Uri is derived from ModuleID. Equality and hashing use the base module
 * state and FriendlyName, while cloning also copies each entry deeply.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class PlayList : ModuleBase<PlayListSettings>, IOutModule, IEquatable<PlayList>, IStreamItem
    {
        public PlayList()
        {
            PlaylistEntries = new List<PlayListItem>();
        }

        #region Data Members

        // outgoing
        [DataMember]
        public IModule Out { get; set; }
        [DataMember]
        public string FriendlyName { get; set; }
        #endregion

        #region Properties

        public Uri Uri => new Uri($"playlist://{ModuleID}");

        [DataMember]
        public List<PlayListItem> PlaylistEntries { get; set; }
        #endregion

        #region IEquatble Implemenation

        public static bool operator ==(PlayList left, PlayList right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(PlayList left, PlayList right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as PlayList); }
        /// <summary>
        /// Applies the same exact-type check as the typed overload, then defers to the typed
        /// Equals.
        /// </summary>
        public override bool Equals(IModule other)
        {

            if (other == null) return false;

            if ((object)this == (object)other)
                return true;

            if (GetType() != other.GetType()) return false;

            return Equals(other as PlayList);
        }
        public bool Equals(PlayList other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            // PlaylistEntries and Out are not compared, so playlists with different entries match
            // when their base state and name match.
            return base.Equals(other) && FriendlyName == other.FriendlyName;
        }

        public override int GetHashCode()
        {
            // Null or whitespace names add 0, and any other name adds its string hash, so equal
            // names hash the same as Equals needs.
            int hash = base.GetHashCode();
            // Per microsoft guidance
            hash = ((hash << 2) | (hash >> 30)) + (String.IsNullOrWhiteSpace(FriendlyName) ? 0 : FriendlyName.GetHashCode());
            return hash;
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return base.ToString() + string.Format(CultureInfo.InvariantCulture, ", PlayList Name : {0}, Output : {1}", string.IsNullOrWhiteSpace(FriendlyName) ? "None" : FriendlyName, Out?.ModuleID.ToString() ?? "None");
        }
        public override object DeepClone()
        {
            return DeepClone(new PlayList());
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Only the Out endpoint accepts a link, and only when the type is exactly AVDecoder. A
        /// type derived from AVDecoder fails the == typeof check, and In or any other endpoint
        /// returns false.
        /// </summary>
        public override bool CanConnect(ModuleEndpoint endPoint, Type moduleType)
        {
            switch (endPoint)
            {
                case ModuleEndpoint.Out:
                    return moduleType == typeof(AVDecoder);
                case ModuleEndpoint.In:
                    break;
                default:
                    break;
            }

            return false;
        }
        #endregion

        #region IDeepCloneable Implementation

        protected PlayList DeepClone(PlayList obj)
        {
            if (obj == null) return null;

            base.DeepClone(obj);

            obj.FriendlyName = FriendlyName;

            // Builds a new list and clones each entry into it, so the copy shares no entries with
            // the source. PlaylistEntries and every entry in it must be non-null here.
            obj.PlaylistEntries = new List<PlayListItem>();
            foreach (PlayListItem item in PlaylistEntries)
            {
                obj.PlaylistEntries.Add(item.DeepClone() as PlayListItem);
            }

            return obj;
        }
        #endregion
    }
}
