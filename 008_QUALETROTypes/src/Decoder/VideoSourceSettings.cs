/*
 * Describes how one video source is placed in the composed output: source and destination regions,
 * an optional clipping region, opacity, scaling, flip, pivot, processing amplifier values and
 * z-order. All nine values take part in Equals and GetHashCode, and ToString prints friendly text
 * for null regions and for the two ends of the opacity scale. DeepClone copies the value fields
 * and clones every Rectangle and the ProcAmps, and a null one stays null.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types.Decoder
{
    [Serializable]
    [DataContract]
    public class VideoSourceSettings : IEquatable<VideoSourceSettings>, IDeepCloneable
    {
        /// <summary>
        /// Null by default, which ToString prints as "all source".
        /// </summary>
        [DataMember]
        public Rectangle SourceRegion { get; set; } = null;

        /// <summary>
        /// Null by default, which ToString prints as "all destination".
        /// </summary>
        [DataMember]
        public Rectangle DestinationRegion { get; set; } = null;

        /// <summary>
        /// Clipping region of the output region where the source will be displayed
        /// </summary>
        [DataMember]
        public Rectangle DestinationClippingRegion { get; set; } = null;

        /// <summary>
        /// Defaults to 1000. ToString prints 0 as "transparent", 1000 as "opaque" and any other
        /// value as its number, for example "500". No range is enforced here.
        /// </summary>
        [DataMember]
        public int SourceOpacity { get; set; }

        [DataMember]
        public ScalingType ScalingType { get; set; }

        [DataMember]
        public Flip Flip { get; set; }

        [DataMember]
        public Pivot Pivot { get; set; }

        [DataMember]
        public ProcAmps ProcAmps { get; set; }

        /// <summary>
        /// Defaults to 0. It is only compared, hashed and printed here, with no ordering applied in
        /// this class.
        /// </summary>
        [DataMember]
        public int ZOrder { get; set; }
        /// <summary>
        /// Leaves all three regions null, while ProcAmps gets a new instance.
        /// </summary>
        public VideoSourceSettings() : base()
        {
            ScalingType = ScalingType.ScaleToFitAllContent;
            SourceOpacity = 1000;
            Pivot = Pivot.None;
            Flip = Flip.None;
            ZOrder = 0;
            ProcAmps = new();
        }


        #region == IEquatable < IDevice > ================================================================

        #region == operators ========================================================================
        public static bool operator ==(VideoSourceSettings left, VideoSourceSettings right)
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

        public static bool operator !=(VideoSourceSettings left, VideoSourceSettings right)
        {
            return !(left == right);
        }

        #endregion == operators ==
        public override bool Equals(object obj) => Equals(obj as VideoSourceSettings);

        /// <summary>
        /// All nine values must match. The b-numbered locals do not follow field order, and b7 is
        /// the clipping region.
        /// </summary>
        public bool Equals(VideoSourceSettings other)
        {
            if (other is null) { return false; }
            if (ReferenceEquals(this, other)) { return true; }
            if (GetType() != other.GetType()) { return false; }

            bool b1 = SourceRegion == other.SourceRegion;

            bool b2 = DestinationRegion == other.DestinationRegion;

            bool b7 = DestinationClippingRegion == other.DestinationClippingRegion;

            bool b3 = ScalingType == other.ScalingType;

            bool b4 = SourceOpacity == other.SourceOpacity;

            bool b5 = Pivot == other.Pivot;

            bool b6 = Flip == other.Flip;

            bool b8 = ZOrder == other.ZOrder;

            bool b9 = ProcAmps == other.ProcAmps;

            // Every flag is evaluated before the AND, so all nine comparisons run even after an
            // early mismatch.
            bool equals = b1 && b2 && b7 && b3 && b4 && b5 && b6 && b8 && b9;
            return equals;
        }
        #endregion == IEquatable < IDevice > ==

        #region == overrides ================================= == overrides =============================

        /// <summary>
        /// Null regions and a null ProcAmps contribute 0. With all three regions null, the hash
        /// stays 0 through the first three steps, because 0 shifted either way is still 0.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = SourceRegion?.GetHashCode() ?? 0;
            hash = ((hash << 2) | (hash >> 30)) + (DestinationRegion?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + (DestinationClippingRegion?.GetHashCode() ?? 0);
            hash = ((hash << 2) | (hash >> 30)) + ScalingType.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + SourceOpacity.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Pivot.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + Flip.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + ZOrder.GetHashCode();
            hash = ((hash << 2) | (hash >> 30)) + (ProcAmps?.GetHashCode() ?? 0);
            return hash;
        }

        public override string ToString()
        {
            // The opacity text is chosen in order: 0 gives "transparent", 1000 gives "opaque", and
            // anything else gives the number. A null ProcAmps prints as "Missing!".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "Source region = {0}, " +
                "Destination region = {1}, " +
                "Destination clipping = {2}, " +
                "Scaling = {3}, " +
                "Transparency = {4}, " +
                "Pivot = {5}, " +
                "Flip = {6}, " +
                "Z Order = {7}, " +
                "ProcAmps = {8}",
                SourceRegion?.ToString() ?? "all source",
                DestinationRegion?.ToString() ?? "all destination",
                DestinationClippingRegion?.ToString() ?? "none",
                ScalingType,
                SourceOpacity == 0 ? "transparent" : (SourceOpacity == 1000 ? "opaque" : SourceOpacity.ToString()),
                Pivot,
                Flip,
                ZOrder,
                ProcAmps?.ToString() ?? "Missing!");
        }
        #endregion == overrides ==
        #region == IDeepCloneable ==================================================================
        public virtual object DeepClone() => DeepClone(new VideoSourceSettings());

        /// <summary>
        /// Returns null for a null target. Enums and integers are copied, while rectangles and
        /// ProcAmps are cloned so the copy shares no nested objects with the source.
        /// </summary>
        protected VideoSourceSettings DeepClone(VideoSourceSettings obj)
        {
            if (obj == null) { return null; }

            obj.SourceRegion = (SourceRegion?.DeepClone() as Rectangle);
            obj.DestinationRegion = (DestinationRegion?.DeepClone() as Rectangle);
            obj.DestinationClippingRegion = (DestinationClippingRegion?.DeepClone() as Rectangle);
            obj.ScalingType = ScalingType;
            obj.SourceOpacity = SourceOpacity;
            obj.Pivot = Pivot;
            obj.Flip = Flip;
            obj.ZOrder = ZOrder;
            obj.ProcAmps = (ProcAmps?.DeepClone() as ProcAmps);
            return obj;
        }
        #endregion == IDeepCloneable ==
    }
}
