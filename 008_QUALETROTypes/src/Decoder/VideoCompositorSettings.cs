/*
 * Settings for the compositor: a background colour and a frame-rate divider. The constructor sets
 * the background to alpha 0xFF with zero colour channels and the divider to 1. Equality requires
 * both values to match, and the hash combines them with the same shift-and-add step used by the
 * other settings types. DeepClone clones the colour object and copies the divider.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;
using System.Text;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class VideoCompositorSettings : IEquatable<VideoCompositorSettings>, IDeepCloneable
    {
        [DataMember]
        public ArgbPixel BackgroundColor { get; set; }

        /// <summary>
        /// Defaults to 1. ToString reads 1 as "all frames" and any other value N as "1 every N", so
        /// 3 prints as "1 every 3". No range is enforced here.
        /// </summary>
        [DataMember]
        public int FrameRateDivider { get; set; }

        /// <summary>
        /// BackgroundColor is always non-null after construction, although a null assigned later is
        /// handled by the hash, ToString and DeepClone.
        /// </summary>
        public VideoCompositorSettings() : base()
        {
            BackgroundColor = new() { Blue = 0, Red = 0, Alpha = 0xFF, Green = 0 };
            FrameRateDivider = 1;
        }
        #region == IEquatable < IDevice > ================================================================
        public static bool operator ==(VideoCompositorSettings left, VideoCompositorSettings right)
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
        public static bool operator !=(VideoCompositorSettings left, VideoCompositorSettings right) => !(left == right);

        public override bool Equals(object obj) => Equals(obj as VideoCompositorSettings);

        /// <summary>
        /// The background colour is compared with ArgbPixel's ==, and the divider with integer
        /// equality.
        /// </summary>
        public bool Equals(VideoCompositorSettings other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            var isBackgroundColorSame = BackgroundColor == other.BackgroundColor;

            var isFrameRateDividerSame = FrameRateDivider == other.FrameRateDivider;

            return isBackgroundColorSame && isFrameRateDividerSame;
        }
        #endregion == IEquatable < IDevice > ==

        #region == overrides ================================= == overrides =============================
        /// <summary>
        /// A null colour counts as 0. Example: a null colour with divider 2 gives (0 shifted) + 2 =
        /// 2.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = BackgroundColor?.GetHashCode() ?? 0;
            hash = ((hash << 2) | (hash >> 30)) + FrameRateDivider.GetHashCode();

            return hash;
        }

        /// <summary>
        /// A null colour is printed as "None".
        /// </summary>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Background color = {0}, " +
                "FrameRateDivider = {1}",
                BackgroundColor?.ToString() ?? "None",
                FrameRateDivider == 1 ? "all frames" : "1 every " + FrameRateDivider);
        }
        #endregion == overrides ==
        #region == IDeepCloneable ==================================================================
        public virtual object DeepClone() => DeepClone(new VideoCompositorSettings());

        /// <summary>
        /// Returns null for a null target. The colour is cloned, so editing the copy's colour
        /// leaves the original untouched, and a null colour stays null.
        /// </summary>
        protected VideoCompositorSettings DeepClone(VideoCompositorSettings obj)
        {
            if (obj == null) { return null; }

            obj.BackgroundColor = (BackgroundColor?.DeepClone() as ArgbPixel);
            obj.FrameRateDivider = FrameRateDivider;

            return obj;
        }
        #endregion == IDeepCloneable ==
    }
}
