/*
 * Records version details, namely a numeric revision plus firmware revision, image version and
 * release date strings. Equality and hashing cover all four members, and DeepClone assigns each
 * value to a new instance.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class InformationVersions : IEquatable<InformationVersions>, IDeepCloneable
{
    [DataMember]
    public int AVProcRevision { get; set; }

    /// <summary>
    /// Declared non-nullable but given no initializer, so an instance created with new holds null
    /// here until it is set.
    /// </summary>
    [DataMember]
    public string FirmwareRevision { get; set; }

    [DataMember]
    public string ImageVersion { get; set; }

    [DataMember]
    public string PINSReleaseDate { get; set; }

    public static bool operator ==(InformationVersions? left, InformationVersions? right) =>
        left?.Equals(right) ?? right is null;

    public static bool operator !=(InformationVersions? left, InformationVersions? right) => !(left == right);

    public bool Equals(InformationVersions? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // The string members compare by content with ==, and two null strings count as equal.
        return
            AVProcRevision == other.AVProcRevision &&
            FirmwareRevision == other.FirmwareRevision &&
            ImageVersion == other.ImageVersion &&
            PINSReleaseDate == other.PINSReleaseDate;
    }

    public override bool Equals(object? obj) => Equals(obj as InformationVersions);

    public override int GetHashCode() => new HashCodeBuilder()
        .Add(AVProcRevision)
        .Add(FirmwareRevision)
        .Add(ImageVersion)
        .Add(PINSReleaseDate);

    public object? DeepClone()
    {
        if (this is null)
            return null;

        // Strings are immutable and the revision is a value type, so assigning each member is
        // enough for the copy to be independent.
        return new InformationVersions
        {
            AVProcRevision = AVProcRevision,
            FirmwareRevision = FirmwareRevision,
            ImageVersion = ImageVersion,
            PINSReleaseDate = PINSReleaseDate
        };
    }
}
