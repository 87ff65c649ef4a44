using System;
using System.Diagnostics;

using ServiceStack;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Individual PlayList members
    /// </summary>
    public partial class PlayListSettings
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards, so an instance's hash stays
        /// stable for its lifetime.
        /// </summary>
        private int hash;
        /// <summary>
        /// Shared by all instances and only changed through Interlocked.Increment. After
        /// int.MaxValue it wraps to int.MinValue.
        /// </summary>
        static private int lastHash = 1;

        #region Implementation of IEquatable<PlayListSettings>

        public static bool operator ==(PlayListSettings left, PlayListSettings right)
        {
            // Check for ReferenceEquals(left, right)
            // then check for null, then defer to the left.Equals(right).
            return ReferenceEquals(left, right)
                || ((object)left != null && left.Equals(right));
        }

        public static bool operator !=(PlayListSettings left, PlayListSettings right)
        {
            // Delegate to the == operator above.
            return !(left == right);
        }

        #region Object Override

        public override bool Equals(Object obj)
        {
            // We call the self class overloaded operator.
            return Equals(obj as PlayListSettings);
        }

        /// <summary>
        /// Any two instances of the same runtime type are equal, because the class holds no
        /// compared data.
        /// </summary>
        public bool Equals(PlayListSettings other)
        {
            // Check for ReferenceEquals(this, other)
            // then check for null, then check for type, then check individual values.
            // If parameter is null return false.
            if ((object)other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // If the types differ, return false.
            if (this.GetType() != other.GetType())
            {
                return false;
            }

            // We don't examine the data members by individual settings, since
            // this structure is very bland, we just test it for an equality test.
            return true;
        }

        /// <summary>
        /// Returns a value derived from the runtime type, matching the type-based equality above.
        /// </summary>
        public override int GetHashCode() => GetType().GetHashCode();

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            // There is nothing to print, since the class holds no fields.
            return String.Empty;
        }
        #endregion
        #endregion // IEquatable<PlayListSettings>

        #region IDeepCloneable

        public virtual object DeepClone()
        {
            // The clone gets its own new counter value from the constructor, not the original's.
            return DeepClone(new PlayListSettings());
        }

        /// <summary>
        /// Deeps the clone.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>PlayListSettings.</returns>
        protected PlayListSettings DeepClone(PlayListSettings obj)
        {
            // Defensive check
            if (obj == null)
            {
                Debug.WriteLine("passed-in object to clone is null!");
                // Returns null rather than throwing; only the Debug output records it.
                return null;
            }

            // We have no field members for this structure, so no coping to do.
            // We just return the pre-allocated container.
            return obj;
        }

        #endregion
    }
}
