/*
 * Describes a video mode by frame size, frame rate, interlacing, a 3G level B flag and video
 * characteristics. Equality and hashing cover all five members. The < and > operators order modes
 * by width, then height, then frame rate only. DeepClone builds a new VideoMode and clones each
 * nested object through its own DeepClone.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;


[Serializable]
[DataContract]
public class VideoMode : IEquatable<VideoMode>, IDeepCloneable
{
    [DataMember]
    public Size FrameSize { get; set; }

    [DataMember]
    public FrameRate FrameRate { get; set; }

    [DataMember]
    public bool IsInterlaced { get; set; }

    [DataMember]
    public bool Is3GLevelB { get; set; }

    [DataMember]
    public VideoCharacteristics VideoCharacteristics { get; set; }

    #region Constructor

    /// <summary>
    /// Nested members start as new objects. GetHashCode calls VideoCharacteristics without a null
    /// check, and the ordering operators read FrameSize directly, so both work on a freshly built
    /// mode.
    /// </summary>
    public VideoMode()
    {
        FrameSize = new Size();
        FrameRate = new FrameRate();
        VideoCharacteristics = new VideoCharacteristics();
    }
    #endregion



    #region Equality & HashCode

    public static bool operator ==(VideoMode left, VideoMode right)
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

    public static bool operator !=(VideoMode left, VideoMode right)
    {
        return !(left == right);
    }

    /// <summary>
    /// Compares width first, then height, then frame rate via FrameRate's own operator; for
    /// example, 1920x1080 is greater than 1280x720 whatever their rates. Both operands and their
    /// FrameSize must be non-null. Modes that differ only in interlacing, the level B flag or
    /// characteristics are neither &lt; nor &gt; each other.
    /// </summary>
    public static bool operator <(VideoMode left, VideoMode right)
    {
        if (left.FrameSize.Width == right.FrameSize.Width)
        {
            if (left.FrameSize.Height == right.FrameSize.Height)
            {
                return left.FrameRate < right.FrameRate;
            }

            return left.FrameSize.Height < right.FrameSize.Height;
        }

        return left.FrameSize.Width < right.FrameSize.Width;
    }

    public static bool operator >(VideoMode left, VideoMode right)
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

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoMode);
    }

    public bool Equals(VideoMode other)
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

        // Each nested member is compared with its own type's == operator.
        return (FrameSize == other.FrameSize) && (FrameRate == other.FrameRate) && (IsInterlaced == other.IsInterlaced) && (Is3GLevelB == other.Is3GLevelB) && (VideoCharacteristics == other.VideoCharacteristics);
    }

    public override int GetHashCode()
    {
        int hashCode = FrameSize?.GetHashCode() ?? 0;

        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (FrameRate?.GetHashCode() ?? 0);
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + IsInterlaced.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + Is3GLevelB.GetHashCode();
        // VideoCharacteristics has no null fallback, unlike FrameSize and FrameRate.
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + (VideoCharacteristics.GetHashCode());

        return hashCode;
    }
    #endregion


    #region Object Model
    public override string ToString()
    {
        // A null frame size or rate prints as missing!; video characteristics are not printed.
        return string.Format(CultureInfo.InvariantCulture, "Frame size = {0}, Frame rate = {1} interlaced = {2} is3gLevelB = {3}", FrameSize?.ToString() ?? "missing!", FrameRate?.ToString() ?? "missing!", IsInterlaced, Is3GLevelB);
    }
    #endregion // Object Model


    #region Implements IDeepCloneable
    public virtual object DeepClone()
    {
        VideoMode obj = new VideoMode();

        // The as cast yields null if a clone is not of the expected type, and a null source member
        // stays null.
        obj.FrameSize = FrameSize?.DeepClone() as Size;
        obj.FrameRate = FrameRate?.DeepClone() as FrameRate;
        obj.IsInterlaced = IsInterlaced;
        obj.Is3GLevelB = Is3GLevelB;
        obj.VideoCharacteristics = VideoCharacteristics.DeepClone() as VideoCharacteristics;

        return obj;
    }
    #endregion
}
