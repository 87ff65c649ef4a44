/*
 * Describes one video output mode as a frame size, frame rate, interlace flag and pixel format.
 * Equality needs all four to match. The < and > operators rank modes by width, then height, then
 * frame rate, and ignore interlacing and pixel format. GetHashCode and ToString tolerate null size
 * or rate, and DeepClone copies the nested size and rate objects.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder
{
    /// <summary>
    /// Video Output Mode
    /// </summary>
    [Serializable]
    [DataContract]
    public class VideoOutMode : IEquatable<VideoOutMode>, IDeepCloneable
    {
        [DataMember]
        public Size FrameSize { get; set; }

        [DataMember]
        public FrameRate FrameRate { get; set; }

        [DataMember]
        public bool IsInterlaced { get; set; }

        [DataMember]
        public PixelFormat PixelFormat { get; set; }

        /// <summary>
        /// Creates fresh Size and FrameRate objects, so a new mode is progressive with
        /// PixelFormat.Unknown.
        /// </summary>
        public VideoOutMode() : base()
        {
            FrameSize = new();
            FrameRate = new();
            IsInterlaced = false;
            PixelFormat = PixelFormat.Unknown;
        }

        #region == operators ======================== == operators ==
        public static bool operator ==(VideoOutMode left, VideoOutMode right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }
            if (left is null || right is null)
            {
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator !=(VideoOutMode left, VideoOutMode right) => !(left == right);

        /// <summary>
        /// Width decides first, then height, and only equal sizes fall through to FrameRate's &lt;
        /// operator. Example: 1280x720 &lt; 1920x1080 is true on width alone. Both operands and
        /// their FrameSize must be non-null, because nothing here checks them.
        /// </summary>
        public static bool operator <(VideoOutMode left, VideoOutMode right)
        {
            if (left.FrameSize.Width == right.FrameSize.Width)
            {
                if (left.FrameSize.Height == right.FrameSize.Height)
                {
                    // Interlacing and pixel format are not consulted, so two modes that differ
                    // only in those are neither < nor > each other, yet they are not == either.
                    return left.FrameRate < right.FrameRate;
                }
                return left.FrameSize.Height < right.FrameSize.Height;
            }
            return left.FrameSize.Width < right.FrameSize.Width;
        }

        /// <summary>
        /// The same ordering as &lt;, with every comparison reversed, and the same need for
        /// non-null operands.
        /// </summary>
        public static bool operator >(VideoOutMode left, VideoOutMode right)
        {
            if (left.FrameSize.Width == right.FrameSize.Width)
            {
                if (left.FrameSize.Height == right.FrameSize.Height)
                {
                    return left.FrameRate > right.FrameRate;
                }
                return left.FrameSize.Height > right.FrameSize.Height;
            }
            return left.FrameSize.Width > right.FrameSize.Width;
        }
        #endregion == operators ==
        #region == IEquatable<VideoOutMode == IEquatable<VideoOutMode ==============================================
        public override bool Equals(object obj) => Equals(obj as VideoOutMode);

        /// <summary>
        /// FrameSize and FrameRate are compared with their own == operators, and all four
        /// properties must match.
        /// </summary>
        public bool Equals(VideoOutMode other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            var isFrameSizeSame = FrameSize == other.FrameSize;
            var isFrameRateSame = FrameRate == other.FrameRate;
            var isInterlacedSame = IsInterlaced == other.IsInterlaced;
            var isPixelFormatSame = PixelFormat == other.PixelFormat;
            var isEqual = isFrameSizeSame && isFrameRateSame && isInterlacedSame && isPixelFormatSame;

            return isEqual;
        }
        #endregion == IEquatable<VideoMode == IEquatable<VideoMode ==
        #region == overrides == == overrides ==
        /// <summary>
        /// Null FrameSize or FrameRate contributes 0, and each later value is mixed in with the
        /// shift-and-add step.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = FrameSize?.GetHashCode() ?? 0;
            hash = ((hash << 2) | (hash >> 30)) + (FrameRate?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + IsInterlaced.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + PixelFormat.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            // Null nested values are printed as "missing!" instead of causing an exception.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Frame size = {0}, " +
                "Frame rate = {1} " +
                "interlaced = {2}, " +
                "PixelFormat = {3}",
                FrameSize?.ToString() ?? "missing!", FrameRate?.ToString() ?? "missing!", IsInterlaced, PixelFormat.ToString());
        }
        #endregion == overrides ==
        #region == IDeepCloneable == == IDeepCloneable ==
        /// <summary>
        /// Builds the copy in a single initializer rather than through a protected overload. The
        /// initializer replaces the constructor's new Size and FrameRate with clones, or with null
        /// when the source's are null.
        /// </summary>
        public virtual object DeepClone()
        {
            VideoOutMode obj = new()
            {
                FrameSize = FrameSize?.DeepClone() as Size,
                FrameRate = FrameRate?.DeepClone() as FrameRate,
                IsInterlaced = IsInterlaced,
                PixelFormat = PixelFormat
            };
            return obj;
        }
        #endregion == IDeepCloneable ==
    }
}
