/*
 * Holds how one video source is placed and drawn on a processing surface. It covers source,
 * destination and clipping regions, scaling, frame skipping, opacity, pivot, flip, stacking order,
 * an optional synchronization group and ProcAmps. Equality compares all eleven members, and
 * hashing folds the same eleven in the same order. ToString turns nulls and boundary values into
 * readable words. DeepClone clones the regions and ProcAmps through their own DeepClone and copies
 * the other values.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;

using ServiceStack;

[Serializable]
[DataContract]
public class VideoProcessorSourceSettings : IEquatable<VideoProcessorSourceSettings>, IDeepCloneable
{
    /// <summary>
    /// The defaults process every frame, fully opaque, with no pivot or flip, at Z order 0 and with
    /// no sync group. The three regions are left null, and ProcAmps gets a new instance.
    /// </summary>
    public VideoProcessorSourceSettings()
    {
        ScalingType = ScalingType.ScaleToFitAllContent;
        FrameRateDivider = 1;
        SourceOpacity = 1000;
        Pivot = Types.Pivot.None;
        Flip = Types.Flip.None;
        ZOrder = 0;
        SynchronizationGroupID = null;
        ProcAmps = new();
    }


    [DataMember]
    [ApiMember(Description = "Region of the source to process. When null, the complete source region is used.", IsRequired = false)]
    public Rectangle SourceRegion { get; set; }

    [DataMember]
    [ApiMember(Description = "Region of the processing surface where the SourceRegion is projected. When null, the complete processing surface region is used.", IsRequired = false)]
    public Rectangle DestinationRegion { get; set; }

    [DataMember]
    [ApiMember(Description = "Region of the processing surface on which the source region is drawn. When null, no clipping is applied.", IsRequired = false)]
    public Rectangle DestinationClippingRegion { get; set; }

    [DataMember]
    [ApiMember(Description = "How scaling of the source region is to be performed")]
    [ApiAllowableValues("ScalingType", typeof(ScalingType))]
    public ScalingType ScalingType { get; set; }

    [DataMember]
    [ApiMember(Description = "Defines if and how frames are skipped. A value of 1 indicates all frames are processed while a value of 3 indicates 1 out of every 3 frames are processed and 2 frames are skipped.")]
    public int FrameRateDivider { get; set; }

    /// <summary>
    /// The setter accepts any int; only 0 and 1000 get named forms in ToString.
    /// </summary>
    [DataMember]
    [ApiMember(Description = "Opacity of the source content when drawn on the processing surface.A value of 0 is completely transparent while a value of 1000 is opaque.")]
    public int SourceOpacity { get; set; }

    [DataMember]
    [ApiMember(Description = "Sets how the source content is to be pivoted before being drawn on the processing surface.")]
    [ApiAllowableValues("Pivot", typeof(Pivot))]
    public Pivot Pivot { get; set; }

    [DataMember]
    [ApiMember(Description = "sets how the source content is to be flipped before being drawn on the processing surface.")]
    [ApiAllowableValues("Flip", typeof(Flip))]
    public Flip Flip { get; set; }

    [DataMember]
    [ApiMember(Description = "Sets the Z order of the source content in the processing surface composition. Source content with a higher Z order are drawn over source content with a lower Z order.")]
    public int ZOrder { get; set; }

    /// <summary>
    /// This is nullable so that having no group is distinct from group 0 in Equals.
    /// </summary>
    [DataMember]
    [ApiMember(Description = "Sets the synchronization group to which the source belongs. If null, no synchronization of this source with any other is performed. Source synchronization is useful when multiple sources come from the same origin (ex.: 2 sources are from the same captured input).")]
    public int? SynchronizationGroupID { get; set; }

    /// <summary>
    /// Equality, hashing and ToString all accept a null ProcAmps, though the constructor never
    /// leaves it null.
    /// </summary>
    [DataMember]
    [ApiMember(Description = "sets the ProcAmps to be applied on the source before being drawn on the processing surface.")]
    public ProcAmps ProcAmps { get; set; }

    #region Equality

    public static bool operator ==(VideoProcessorSourceSettings left, VideoProcessorSourceSettings right)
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

    public static bool operator !=(VideoProcessorSourceSettings left, VideoProcessorSourceSettings right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoProcessorSourceSettings);
    }

    public bool Equals(VideoProcessorSourceSettings other)
    {
        if (other is null)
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

        // Region and ProcAmps members use their own types' == operators. SynchronizationGroupID
        // uses lifted nullable equality, so null equals null but differs from 0.
        return (SourceRegion == other.SourceRegion) && (DestinationRegion == other.DestinationRegion) && (DestinationClippingRegion == other.DestinationClippingRegion) && (ScalingType == other.ScalingType) && (FrameRateDivider == other.FrameRateDivider) && (SourceOpacity == other.SourceOpacity) && (Pivot == other.Pivot) && (Flip == other.Flip) && (ZOrder == other.ZOrder) && (SynchronizationGroupID == other.SynchronizationGroupID) && (ProcAmps == other.ProcAmps);
    }

    public override int GetHashCode()
    {
        // Null regions add 0. Each following step shifts the running value left by two, ORs in its
        // top two bits and adds the next member's hash.
        int hashCode = SourceRegion?.GetHashCode() ?? 0;
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (DestinationRegion?.GetHashCode() ?? 0);
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (DestinationClippingRegion?.GetHashCode() ?? 0);
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + ScalingType.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + FrameRateDivider.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + SourceOpacity.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + Pivot.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + Flip.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + ZOrder.GetHashCode();
        // A null group adds 0, the same as group 0; Equals still tells them apart, so only the
        // hash collides.
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (SynchronizationGroupID ?? 0);
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (ProcAmps?.GetHashCode() ?? 0);

        return hashCode;
    }

    #endregion

    #region Object Model
    public override string ToString()
    {
        // Null regions print as all source, all destination and none. A divider of 1 prints as all
        // frames, and 3 prints as 1 every 3. Opacity 0 prints as transparent, 1000 as opaque, and
        // any other value such as 500 as the number. A null ProcAmps prints as Missing!.
        return string.Format(
            CultureInfo.InvariantCulture,
            "Source region = {0}, Destination region = {1}, Destination clipping = {2}, Scaling = {3}, Frame rate divider = {4}, Transparency = {5}, Pivot = {6}, Flip = {7}, Z Order = {8}, Sync ID = {9}, ProcAmps = {10}",
            SourceRegion?.ToString() ?? "all source",
            DestinationRegion?.ToString() ?? "all destination",
            DestinationClippingRegion?.ToString() ?? "none",
            ScalingType,
            FrameRateDivider == 1 ? "all frames" : "1 every " + FrameRateDivider,
            SourceOpacity == 0 ? "transparent" : SourceOpacity == 1000 ? "opaque" : SourceOpacity.ToString(),
            Pivot,
            Flip,
            ZOrder,
            SynchronizationGroupID?.ToString() ?? "None",
            ProcAmps?.ToString() ?? "Missing!");
    }
    #endregion

    #region Implements IDeepCloneable
    public virtual object DeepClone()
    {
        return DeepClone(new VideoProcessorSourceSettings());
    }

    /// <summary>
    /// Fills the given instance and returns it, or returns null when given null. This overload lets
    /// DeepClone pass in a new instance of this type.
    /// </summary>
    protected VideoProcessorSourceSettings DeepClone(VideoProcessorSourceSettings obj)
    {
        if (obj == null)
        {
            return null;
        }

        // Null regions stay null. Otherwise each is cloned and cast back, and the cast yields null
        // if the clone is not a Rectangle.
        obj.SourceRegion = SourceRegion?.DeepClone() as Rectangle;
        obj.DestinationRegion = DestinationRegion?.DeepClone() as Rectangle;
        obj.DestinationClippingRegion = DestinationClippingRegion?.DeepClone() as Rectangle;
        obj.ScalingType = ScalingType;
        obj.FrameRateDivider = FrameRateDivider;
        obj.SourceOpacity = SourceOpacity;
        obj.Pivot = Pivot;
        obj.Flip = Flip;
        obj.ZOrder = ZOrder;
        // A nullable int is a value, so assignment copies it.
        obj.SynchronizationGroupID = SynchronizationGroupID;
        obj.ProcAmps = ProcAmps?.DeepClone() as ProcAmps;
        return obj;
    }
    #endregion
}
