using System;
using System.Globalization;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    //IMPORTANT:
    // If changes are being made to this file considerations should be
    // taken with regards to what effects it may have on interactions with the UWP API.
    /// <summary>
    /// Defines a region on an image for use as an odometry or other region based query
    /// </summary>
    [Serializable]
    [DataContract]
    public class Rectangle : IEquatable<Rectangle>, IDeepCloneable
    {
        /// <summary>
        /// An empty Region that is located at the origin
        /// </summary>
        public static Rectangle Empty { get { return empty; } }

        /// <summary>
        /// This single instance backs Empty and its setters are public. Assigning its edges changes
        /// Empty for every caller.
        /// </summary>
        private static readonly Rectangle empty = new Rectangle();
        /// <summary>Sets the left edge</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Sets the left edge")]
        public int Left { get; set; }

        /// <summary>Sets the top edge</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Sets the top edge")]
        public int Top { get; set; }

        /// <summary>Sets the right edge. Typically excluded from the region.</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Sets the right edge. Typically excluded from the region.")]
        public int Right { get; set; }

        /// <summary>Sets the bottom edge. Typically excluded from the region.</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Sets the bottom edge. Typically excluded from the region.")]
        public int Bottom { get; set; }

        #region Equality operators and methods

        /// <inheritdoc />
        public static bool operator ==(Rectangle? left,
                                    Rectangle? right)
        {
            if (ReferenceEquals(left, right)) return true;
            if (ReferenceEquals(left, null)) return false;
            if (ReferenceEquals(right, null)) return false;
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(Rectangle left,
                                    Rectangle right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            return Equals(obj as Rectangle);
        }

        /// <inheritdoc />
        public bool Equals(Rectangle? other)
        {
            // Check whether the compared object is null.
            if (ReferenceEquals(other, null)) return false;
            // Check whether the compared object references the same data.
            if (ReferenceEquals(this, other)) return true;
            // Check whether the objects' runtime types are exactly the same
            if (GetType() != other.GetType()) return false;

            // Check whether the objects' properties are equal
            return Left == other.Left
                && Top == other.Top
                && Right == other.Right
                && Bottom == other.Bottom;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // This uses the same shift-and-add as the other types, over Left, Top, Right and
            // Bottom in that order. Unchecked int arithmetic wraps.
            int hashCode = Left.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Top.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Right.GetHashCode();
            hashCode = (hashCode << 2 | hashCode >> 30) + Bottom.GetHashCode();

            return hashCode;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Invariant culture keeps the output the same across locales. For example, Left 10,
            // Top 5, Right 30 and Bottom 15 give "(10, 5) - (30, 15)".
            return String.Format(CultureInfo.InvariantCulture, "({0}, {1}) - ({2}, {3})", Left, Top, Right, Bottom);
        }

        /// <inheritdoc />
        public virtual object DeepClone()
        {
            return new Rectangle
            {
                Left = Left,
                Top = Top,
                Right = Right,
                Bottom = Bottom
            };
        }

        /// <summary>
        /// Gets the position of the top left corner of the rectangle.
        /// </summary>
        public Position GetTopLeft()
        {
            return new Position()
            {
                X = Left,
                Y = Top
            };
        }

        /// <summary>
        /// Gets the size of the Rectangle.
        /// </summary>
        public Size GetSize()
        {
            // Right and Bottom are exclusive, so the difference is the extent: Left 10 and Right
            // 30 give width 20. Edges given out of order produce negative values.
            return new Size()
            {
                Width = Right - Left,
                Height = Bottom - Top
            };
        }

        /// <summary>
        /// Gets the width of the Region.
        /// </summary>
        public int GetWidth()
        {
            return Right - Left;
        }

        /// <summary>
        /// Gets the height of the Region.
        /// </summary>
        public int GetHeight()
        {
            return Bottom - Top;
        }

        #endregion

        /// <summary>
        /// Empties the Rectangle.
        /// </summary>
        public void MakeEmpty()
        {
            // Afterwards the rectangle has zero width and height and equals a default Rectangle.
            Right = Bottom = Top = Left = 0;
        }
    }
}
