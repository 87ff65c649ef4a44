/*
 * Pairs two optional arrays, one of discovered streams and one of active streams, as a data
 * contract with value equality, a matching hash and a deep clone. Equality needs both arrays to
 * match in nullness, length, order and element values, and the hash and the clone each treat an
 * array as one unit.
 */
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;
using System.Runtime.Serialization;

namespace QUALETRO.Types.Decoder.ContextDetails;
[DataContract]
[Serializable]
public class StreamInformation : IDeepCloneable, IEquatable<StreamInformation>
{
    [DataMember(IsRequired = false)]
    public DiscoveredStreamInformation[] DiscoveredStreamInformationList { get; set; }
    [DataMember(IsRequired = false)]
    public ActiveStreamInformation[] ActiveStreamInformationList { get; set; }

    public static bool operator !=(StreamInformation left, StreamInformation right)
    {
        return !(left == right);
    }

    public static bool operator ==(StreamInformation left, StreamInformation right)
    {
        if (left is not null)
            return left.Equals(right);

        return right is null;
    }

    public bool Equals(StreamInformation other)
    {
        if (other == null)
            return false;

        // Optimization for a common success case.
        if (Object.ReferenceEquals(this, other))
            return true;

        // For each array, two nulls match, a single null does not match even an empty array, and
        // otherwise elements are compared pairwise in order with each element type's Equals.
        return
            (
                (this.DiscoveredStreamInformationList == null && other.DiscoveredStreamInformationList == null) ||
                (this.DiscoveredStreamInformationList != null && other.DiscoveredStreamInformationList != null && this.DiscoveredStreamInformationList.SequenceEqual(other.DiscoveredStreamInformationList))
            ) &&
            (
                (this.ActiveStreamInformationList == null && other.ActiveStreamInformationList == null) ||
                (this.ActiveStreamInformationList != null && other.ActiveStreamInformationList != null && this.ActiveStreamInformationList.SequenceEqual(other.ActiveStreamInformationList))
            );
    }

    public override bool Equals(object obj) => this.Equals(obj as StreamInformation);

    public override int GetHashCode()
    {
        HashCodeBuilder builder = 0;

        // Each array is passed as object[] through covariance, and a null array is passed as null.
        builder.Add((object[])this.DiscoveredStreamInformationList);
        builder.Add((object[])this.ActiveStreamInformationList);
        return builder;
    }

    public object DeepClone()
    {
        if (this == null) return null;

        // Each non-null array becomes a new array of per-element DeepCloneInferred results in the
        // same order and length, and a null array stays null.
        return new StreamInformation()
        {
            DiscoveredStreamInformationList = this.DiscoveredStreamInformationList?.Select(p => p.DeepCloneInferred()).ToArray(),
            ActiveStreamInformationList = this.ActiveStreamInformationList?.Select(p => p.DeepCloneInferred()).ToArray(),
        };
    }

}
