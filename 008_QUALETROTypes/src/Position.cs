using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    // IMPORTANT:
    // If changes are being made considerations should be taken with regards to what effects
    // it may have on interactions with the UWP API.
#if !WINDOWS_UWP
    [Serializable]
    [DataContract]
#endif
    public class Position : IEquatable<Position>, IDeepCloneable
    {
#if !WINDOWS_UWP
        [DataMember]
#endif
        public int X { get; set; }

#if !WINDOWS_UWP
        [DataMember]
#endif
        public int Y { get; set; }

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(Position left,
                                    Position right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(Position left,
                                    Position right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as Position);
        }

        /// <inheritdoc />
        public bool Equals(Position other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            return X == other.X
                && Y == other.Y;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            int hashCode = X.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Y.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture, "({0}, {1})", X, Y);
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            return new Position
            {
                X = X,
                Y = Y
            };
        }

        #endregion
    }
}
