/*
 * Holds audio source settings that have no data members yet. So any two instances of the same
 * exact type are equal, hash alike and clone to a fresh empty instance. Each instance also draws a
 * number from a counter shared by all instances, but the shown equality and hashing do not use
 * that number.
 */
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class AudioSourceSettings : IEquatable<AudioSourceSettings>, IDeepCloneable
    {
        #region Hash
        private static int lastHash = 1;
        /// <summary>
        /// Interlocked.Increment makes each construction take a distinct value even across threads.
        /// The counter starts at 1, so the first instance gets 2.
        /// </summary>
        private readonly int hash = Interlocked.Increment(ref lastHash);

        public AudioSourceSettings() : base() { }

        #endregion Hash
        #region Equality

        public static bool operator ==(AudioSourceSettings left, AudioSourceSettings right)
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

        public static bool operator !=(AudioSourceSettings left, AudioSourceSettings right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as AudioSourceSettings);

        public bool Equals(AudioSourceSettings other)
        {
            if (other == null)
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

            // There are no members to compare, so reaching this point means equal.
            return true;
        }

        /// <summary>
        /// The hash comes from the type alone, so every equal instance hashes the same, as Equals
        /// requires.
        /// </summary>
        public override int GetHashCode() => GetType().GetHashCode();

        #endregion
        #region IDeepCloneable Implementation
        public virtual object DeepClone()
        {
            return DeepClone(new AudioSourceSettings());
        }

        /// <summary>
        /// Returns obj unchanged, or null for null. There is nothing to copy, and the readonly
        /// counter value stays the one obj drew when it was built.
        /// </summary>
        protected AudioSourceSettings DeepClone(AudioSourceSettings obj)
        {
            if (obj == null)
            {
                return null;
            }

            return obj;
        }
        #endregion IDeepCloneable Implementation

    }
}
