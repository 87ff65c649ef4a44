/*
 * Holds video encoder rate control settings: encoding mode, QP bounds, constant or variable
 * bitrate, frame skipping and a maximum bitrate. MaxBitrate counts in Equals, GetHashCode and
 * ToString only when UseConstantBitrate is false. So two constant-bitrate settings that differ
 * only in MaxBitrate compare equal and hash alike.
 */
namespace QUALETRO.Types;

using System;
using System.Globalization;
using System.Runtime.Serialization;

using ServiceStack;

[Serializable]
[DataContract]
public class VideoRateControl : IEquatable<VideoRateControl>, IDeepCloneable
{
    /// <summary>
    /// AllowFrameSkipping is not set here and starts false.
    /// </summary>
    public VideoRateControl()
    {
        Mode = VideoEncodingMode.RateControlHighQuality;
        UseConstantBitrate = false;
        MaxBitrate = 22500;
        QPMin = 15;
        QPMax = 42;
    }

    [DataMember]
    [ApiAllowableValues("Mode", typeof(VideoEncodingMode))]
    public VideoEncodingMode Mode { get; set; }

    [DataMember]
    public int QPMin { get; set; }

    [DataMember]
    public int QPMax { get; set; }

    [DataMember]
    public bool UseConstantBitrate { get; set; }

    [DataMember]
    public bool AllowFrameSkipping { get; set; }

    [DataMember]
    public int MaxBitrate { get; set; }

    #region Equality & HashCode

    public static bool operator ==(VideoRateControl left, VideoRateControl right)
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

    public static bool operator !=(VideoRateControl left, VideoRateControl right)
    {
        return !(left == right);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as VideoRateControl);
    }

    public bool Equals(VideoRateControl other)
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

        bool equal = (Mode == other.Mode) && (QPMin == other.QPMin) && (QPMax == other.QPMax) && (UseConstantBitrate == other.UseConstantBitrate) && (AllowFrameSkipping == other.AllowFrameSkipping);

        // UseConstantBitrate was already matched above, so this side's flag decides for both. For
        // example, two CBR objects with MaxBitrate 22500 and 10000 are equal.
        if (equal && !UseConstantBitrate)
        {
            equal = MaxBitrate == other.MaxBitrate;
        }

        return equal;
    }

    public override int GetHashCode()
    {
        int hashCode = Mode.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + QPMin.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + QPMax.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + AllowFrameSkipping.GetHashCode();
        hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + UseConstantBitrate.GetHashCode();

        // Mirrors Equals, so objects that are equal despite different MaxBitrate values still hash
        // alike.
        if (!UseConstantBitrate)
        {
            hashCode = (hashCode << 2 | hashCode >> (32 - 2)) + MaxBitrate.GetHashCode();
        }

        return hashCode;
    }
    #endregion


    #region Object Model
    public override string ToString()
    {
        // Prints CBR or VBR and adds the maximum bitrate only in the VBR case. Invariant culture
        // keeps the numbers independent of the machine's locale.
        return string.Format(CultureInfo.InvariantCulture, "Rate control mode = {0}, QP min = {1}, QP max = {2}, {3}, {4}Allow frame skip = {5}", Mode, QPMin, QPMax, UseConstantBitrate ? "CBR" : "VBR", UseConstantBitrate ? string.Empty : "Max bitrate = " + MaxBitrate, AllowFrameSkipping);
    }
    #endregion


    #region Implements IDeepCloneable
    public virtual object DeepClone()
    {
        // The object initializer runs the constructor first and then overwrites all six members,
        // so constructor defaults do not carry into the copy. Every member is a value type, so
        // this is a full copy.
        return new VideoRateControl
        {
            Mode = Mode,
            QPMin = QPMin,
            QPMax = QPMax,
            UseConstantBitrate = UseConstantBitrate,
            AllowFrameSkipping = AllowFrameSkipping,
            MaxBitrate = MaxBitrate
        };
    }
    #endregion
}
