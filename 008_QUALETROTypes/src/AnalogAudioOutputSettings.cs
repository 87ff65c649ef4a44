using ServiceStack;
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace QUALETRO.Types
{
    /// <summary>
    /// Has no setting fields, so any two instances of the same runtime type are equal.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AnalogAudioOutputSettings : IEquatable<AnalogAudioOutputSettings>, IDeepCloneable
    {
        #region Properties
        /// <summary>
        /// Shared counter for all instances. The first instance receives 2.
        /// </summary>
        private static int lastHash = 1;
        private int hash;

        public AnalogAudioOutputSettings()
        {
            // Interlocked makes concurrent constructors get distinct numbers. The value wraps to
            // negative after Int32.MaxValue.
            hash = Interlocked.Increment(ref lastHash);
        }

        #endregion


        #region Equality members

        public static bool operator ==(AnalogAudioOutputSettings left,
            AnalogAudioOutputSettings right)
        {
            // Check for reference equality
            if (ReferenceEquals(left, right)) { return true; }

            // Check for null on left and right
            if (((object)left == null) || ((object)right == null)) { return false; }

            // Return true if all fields match:
            return left.Equals(right);
        }

        public static bool operator !=(AnalogAudioOutputSettings left,
            AnalogAudioOutputSettings right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as AnalogAudioOutputSettings);
        }

        /// <summary>
        /// Only the runtime type is checked, because there are no fields to compare.
        /// </summary>
        public bool Equals(AnalogAudioOutputSettings other)
        {
            // Check for null
            if (other is null) { return false; }

            // Check for reference equality
            if (ReferenceEquals(this, other)) { return true; }

            // If run-time types are not exactly the same, return false.
            if (GetType() != other.GetType()) { return false; }

            // Return true if all fields match:
            return true;
        }

        public override int GetHashCode()
        {
            // Equal instances share a runtime type, so the hash is derived from it.
            return GetType().GetHashCode();
        }
        #endregion


        #region IDeepCloneable implementation

        public virtual object DeepClone()
        {
            return DeepClone(new AnalogAudioOutputSettings());
        }

        /// <summary>
        /// There is nothing to copy. The clone keeps the new counter number from its own
        /// constructor.
        /// </summary>
        protected AnalogAudioOutputSettings DeepClone(AnalogAudioOutputSettings obj)
        {
            if (obj == null) { return null; }

            
            return obj;
        }
        #endregion
    }
}
