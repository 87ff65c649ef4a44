/*
 * Describes a discovered stream by display name, location and file size. Equality and hashing
 * cover all three members, and DeepClone builds a new instance holding the same values.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class DiscoveredStreamInformation : IDeepCloneable, IEquatable<DiscoveredStreamInformation>
{
    [DataMember(IsRequired = false)]
    public string? FriendlyName { get; set; }

    [DataMember(IsRequired = false)]
    public Uri? Uri { get; set; }

    [DataMember(IsRequired = false)]
    public int? FileSize { get; set; }

    public static bool operator ==(DiscoveredStreamInformation? left, DiscoveredStreamInformation? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(DiscoveredStreamInformation? left, DiscoveredStreamInformation? right) => !(left == right);

    public bool Equals(DiscoveredStreamInformation? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Uri's == compares URI values rather than references, strings compare by content, and a
        // null on both sides counts as equal for each member.
        return
            FriendlyName == other.FriendlyName &&
            Uri == other.Uri &&
            FileSize == other.FileSize;
    }

    public override bool Equals(object? obj) => Equals(obj as DiscoveredStreamInformation);

    public override int GetHashCode() => new HashCodeBuilder()
        .Add(FriendlyName)
        .Add(Uri)
        .Add(FileSize);

    public object? DeepClone()
    {
        if (this is null) return null;

        // All three members are assigned directly, so the new instance refers to the same string
        // and Uri objects as this one.
        return new DiscoveredStreamInformation
        {
            FriendlyName = FriendlyName,
            Uri = Uri,
            FileSize = FileSize
        };
    }
}
