/*
 * Pairs a VideoMode with the timing values of a video signal: pixel clock, front and back porches,
 * sync widths and the two sync polarities. Equality compares the mode through VideoMode's ==
 * operator and every integer and flag directly. Hashing folds the same ten members in the same
 * order, with a null Mode adding 0. DeepClone clones the mode and copies the rest.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;


[Serializable]
[DataContract]
public class VideoParameters : IEquatable<VideoParameters>, IDeepCloneable
{
    /// <summary>
    /// No constructor sets Mode, so it is null until assigned. Equals, GetHashCode, ToString and
    /// DeepClone each handle that case.
    /// </summary>
    [DataMember]
    public VideoMode Mode { get; set; }

    #region Crosspoint b in the video timing diagram
    /// <summary>
    /// The timing values are plain ints with no range checks; they are stored and compared as
    /// given.
    /// </summary>
    [DataMember]
    public int PixelClock { get; set; }

    [DataMember]
    public int HorizontalFrontPorch { get; set; }

    [DataMember]
    public int HorizontalBackPorch { get; set; }

    [DataMember]
    public int HorizontalSync { get; set; }

    [DataMember]
    public int VerticalFrontPorch { get; set; }

    [DataMember]
    public int VerticalBackPorch { get; set; }

    [DataMember]
    public int VerticalSync { get; set; }
    #endregion

    /// <summary>
    /// Both polarity members are optional in the data contract, so payloads without them still
    /// deserialize and the flags stay false.
    /// </summary>
    [DataMember(IsRequired = false)]
    public bool HorizontalSyncPolarity { get; set; }

    [DataMember(IsRequired = false)]
    public bool VerticalSyncPolarity { get; set; }

    #region Equality & HashCode

    public static bool operator ==(VideoParameters left, VideoParameters right)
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

    public static bool operator !=(VideoParameters left, VideoParameters right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoParameters);
    }

    public bool Equals(VideoParameters other)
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

        // Mode uses VideoMode's == operator, which returns true for two null modes and false when
        // only one is null.
        return (Mode == other.Mode) && (PixelClock == other.PixelClock) && (HorizontalFrontPorch == other.HorizontalFrontPorch) && (HorizontalBackPorch == other.HorizontalBackPorch) && (HorizontalSync == other.HorizontalSync) && (VerticalFrontPorch == other.VerticalFrontPorch) && (VerticalBackPorch == other.VerticalBackPorch) && (VerticalSync == other.VerticalSync) && (HorizontalSyncPolarity == other.HorizontalSyncPolarity) && (VerticalSyncPolarity == other.VerticalSyncPolarity);
    }

    public override int GetHashCode()
    {
        int hashCode = Mode?.GetHashCode() ?? 0;
        // Each step shifts left by two, ORs in the top two bits and adds the next member's hash.
        // The order of members fixes the result, so reordering them changes every hash.
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + PixelClock.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + HorizontalFrontPorch.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + HorizontalBackPorch.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + HorizontalSync.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + VerticalFrontPorch.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + VerticalBackPorch.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + VerticalSync.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + HorizontalSyncPolarity.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + VerticalSyncPolarity.GetHashCode();

        return hashCode;
    }
    #endregion


    #region Object Model
    public override string ToString()
    {
        string s = "Mode = {0}, PixelClock = {1}, Horizontal front porch = {2}, Horizontal back porch = {3}, Horizontal sync = {4}, Vertical front porch = {5}, Vertical back porch = {6}, Vertical sync = {7}, Horizontal Sync Polarity = {8}, Vertical Sync Polarity = {9}";

        // A true polarity prints as positive and false as negative; a null Mode prints as
        // missing!.
        return string.Format(CultureInfo.InvariantCulture, s, Mode?.ToString() ?? "missing!", PixelClock, HorizontalFrontPorch, HorizontalBackPorch, HorizontalSync, VerticalFrontPorch, VerticalBackPorch, VerticalSync, (HorizontalSyncPolarity ? "positive" : "negative"), (VerticalSyncPolarity ? "positive" : "negative"));
    }
    #endregion


    #region Implements IDeepCloneable
    public virtual object DeepClone()
    {
        VideoParameters obj = new VideoParameters();

        // VideoMode.DeepClone returns a VideoMode, so the cast keeps the clone; a null Mode stays
        // null.
        obj.Mode = Mode?.DeepClone() as VideoMode;
        obj.PixelClock = PixelClock;
        obj.HorizontalFrontPorch = HorizontalFrontPorch;
        obj.HorizontalBackPorch = HorizontalBackPorch;
        obj.HorizontalSync = HorizontalSync;
        obj.VerticalFrontPorch = VerticalFrontPorch;
        obj.VerticalBackPorch = VerticalBackPorch;
        obj.VerticalSync = VerticalSync;
        obj.HorizontalSyncPolarity = HorizontalSyncPolarity;
        obj.VerticalSyncPolarity = VerticalSyncPolarity;

        return obj;
    }
    #endregion


}
