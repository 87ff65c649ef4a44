/*
 * Serves as the settings type for StreamScheduler modules and holds no configurable data. Any two
 * instances of the same exact type compare equal, hash alike and print as an empty string.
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
    public class StreamSchedulerSettings : IEquatable<StreamSchedulerSettings>, IDeepCloneable
    {
        #region Private

        private static int lastHash = 1;
        private int hash;
        #endregion

        public StreamSchedulerSettings()
        {
            // Each new instance atomically takes the next value of a shared counter, so instances
            // built at the same moment on different threads still get different numbers. The
            // counter starts at 1, so the first instance gets 2 and the next 3.
            hash = Interlocked.Increment(ref lastHash);
        }

        #region IEquatble Implementation

        public static bool operator ==(StreamSchedulerSettings left, StreamSchedulerSettings right) { return left?.Equals(right) ?? (object)right == null; }
        public static bool operator !=(StreamSchedulerSettings left, StreamSchedulerSettings right) { return !(left == right); }
        public override bool Equals(Object obj) { return Equals(obj as StreamSchedulerSettings); }
        public bool Equals(StreamSchedulerSettings other)
        {
            if ((object)other == null) return false;
            if ((object)this == (object)other) return true;
            if (GetType() != other.GetType()) return false;

            return true;
        }
        public override int GetHashCode()
        {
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
            return DeepClone(new StreamSchedulerSettings());
        }
        /// <summary>
        /// Returns the fresh instance unchanged, since there is no state to copy across.
        /// </summary>
        protected StreamSchedulerSettings DeepClone(StreamSchedulerSettings obj)
        {
            if (obj == null) return null;

            return obj;
        }
        #endregion
    }
}
