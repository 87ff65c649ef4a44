/*
 * Serves as the settings type for PlayList modules and carries no configurable data. Any two
 * instances of the same exact type are equal, all share one type-based hash, and ToString is
 * empty.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Threading;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class PlayListSettings : IEquatable<PlayListSettings>, IDeepCloneable
    {
        #region Private

        private static int lastHash = 1;
        private int hash;
        #endregion

        public PlayListSettings()
        {
            // Interlocked.Increment gives each instance its own number even when several are built
            // at once on different threads. The counter starts at 1, so the first instance gets 2.
            hash = Interlocked.Increment(ref lastHash);
        }

        #region IEquatble Implementation

        public static bool operator ==(PlayListSettings left, PlayListSettings right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(PlayListSettings left, PlayListSettings right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as PlayListSettings); }
        public bool Equals(PlayListSettings other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            return true;
        }
        public override int GetHashCode()
        {
            // Depends only on the type, matching Equals, which treats all instances of one type as
            // equal.
            return GetType().GetHashCode();
        }
        #endregion

        #region Overrides
        public override string ToString()
        {
            return string.Empty;
        }
        #endregion

        #region IDeepCloneable Implementation
        public virtual object DeepClone()
        {
            return DeepClone(new PlayListSettings());
        }
        protected PlayListSettings DeepClone(PlayListSettings obj)
        {
            // There is nothing to copy; the new instance already has its own counter value from
            // the constructor.
            if (obj == null) return null;

            return obj;
        }
        #endregion
    }
}
