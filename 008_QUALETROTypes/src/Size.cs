/*
 * Width/height pair with value equality, an area-based ordering and a culture-independent text
 * form.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Defines the size.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Size : IEquatable<Size>, IDeepCloneable
    {
        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>The width.</value>
        [DataMember]
        public int Width { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        /// <value>The height.</value>
        [DataMember]
        public int Height { get; set; }

        public static bool operator ==(Size left, Size right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;
            return left.Equals(right);
        }

        public static bool operator !=(Size left, Size right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Orders by area only, and both operands must be non-null. For example, 1280 x 720
        /// (921,600) &lt; 1920 x 1080 (2,073,600). Sizes with equal area are neither smaller nor
        /// larger than each other: 2 x 8 and 4 x 4 both give 16.
        /// </summary>
        public static bool operator <(Size left, Size right)
        {
            return left.Width * left.Height < right.Width * right.Height;
        }

        public static bool operator >(Size left, Size right)
        {
            return left.Width * left.Height > right.Width * right.Height;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Size);
        }

        public bool Equals(Size other)
        {
            if (other is null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (GetType() != other.GetType())
                return false;

            return Height == other.Height && Width == other.Width;
        }

        /// <summary>
        /// An Int32 hashes to its own value, so Height 3 and Width 4 give (12 | 0) + 4 = 16.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = Height.GetHashCode();

            hash = unchecked(((hash << 2) | (hash >> 30)) + Width.GetHashCode());

            return hash;
        }

        /// <summary>
        /// The invariant culture keeps the "Width x Height" form stable across locales, for example
        /// "1920 x 1080".
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} x {1}",Width, Height);
        }

        /// <summary>
        /// Both fields are value types, so copying them is a full clone.
        /// </summary>
        public virtual object DeepClone()
        {
            return new Size { Width = Width, Height = Height };
        }
    }
}
