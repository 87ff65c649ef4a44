/*
 * Aggregates the five information sections a context carries: static information, versions,
 * generic information, pipeline information and stream information, any of which may be null.
 * Equality compares the sections one by one through their == operators, and hashing uses the same
 * five sections. DeepClone runs DeepCloneInferred on each non-null section and leaves null
 * sections null.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class Information : IEquatable<Information>, IDeepCloneable
{
    [DataMember(IsRequired = false)]
    public StaticInformation StaticInformation { get; set; }

    [DataMember(IsRequired = false)]
    public InformationVersions InformationVersions { get; set; }

    [DataMember(IsRequired = false)]
    public GenericInformation GenericInformation { get; set; }

    [DataMember(IsRequired = false)]
    public PipelineInformation PipelineInformation { get; set; }

    [DataMember(IsRequired = false)]
    public StreamInformation StreamsInformation { get; set; }

    public static bool operator ==(Information? left, Information? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(Information? left, Information? right) => !(left == right);

    public override bool Equals(object? obj) => Equals(obj as Information);

    public bool Equals(Information? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Returns false early when exactly one side has StreamsInformation; when both are null the
        // comparison below treats that section as equal.
        if (StreamsInformation == null && other.StreamsInformation != null ||
            (StreamsInformation != null && other.StreamsInformation == null))
            return false;

        // For InformationVersions, GenericInformation and PipelineInformation, == is true for two
        // nulls and otherwise calls Equals, so those sections are compared by value rather than by
        // reference.
        return
            StaticInformation == other.StaticInformation &&
            InformationVersions == other.InformationVersions &&
            GenericInformation == other.GenericInformation &&
            PipelineInformation == other.PipelineInformation &&
            StreamsInformation == other.StreamsInformation;
    }

    public override int GetHashCode() => new HashCodeBuilder()
        .Add(StaticInformation)
        .Add(InformationVersions)
        .Add(GenericInformation)
        .Add(PipelineInformation)
        .Add(StreamsInformation);

    /// <summary>
    /// The null-conditional calls below mean a missing section is never cloned and simply stays
    /// null in the new instance.
    /// </summary>
    public object? DeepClone()
    {
        if (this is null)
            return null;

        return new Information
        {
            StaticInformation = StaticInformation?.DeepCloneInferred<StaticInformation>(),
            InformationVersions = InformationVersions?.DeepCloneInferred<InformationVersions>(),
            GenericInformation = GenericInformation?.DeepCloneInferred<GenericInformation>(),
            PipelineInformation = PipelineInformation?.DeepCloneInferred<PipelineInformation>(),
            StreamsInformation = StreamsInformation?.DeepCloneInferred<StreamInformation>(),
        };
    }
}
