/*
 * Describes a pipeline's inputs and outputs as optional arrays of per-input and per-output
 * details, plus the two counts, implementing IPipelineInformation. Equality treats two null arrays
 * as equal and a null array against a non-null one as unequal, and otherwise compares the arrays
 * element by element with SequenceEqual before checking the counts. DeepClone builds new arrays
 * whose elements are run through DeepCloneInferred.
 */
using System.Runtime.Serialization;
using QUALETRO.Types.Extensions;
using QUALETRO.Types.Utilities;

namespace QUALETRO.Types.Decoder.ContextDetails;

[Serializable]
[DataContract]
public class PipelineInformation : IPipelineInformation, IEquatable<PipelineInformation>, IDeepCloneable
{
    [DataMember(IsRequired = false)]
    public InputInformation[]? InputsInformation { get; set; }

    [DataMember(IsRequired = false)]
    public OutputInformation[]? OutputsInformation { get; set; }

    /// <summary>
    /// Stored separately from the arrays; nothing in this type ties it to the length of
    /// InputsInformation, so equality checks the count and the array independently.
    /// </summary>
    [DataMember]
    public int InputCount { get; set; }

    [DataMember]
    public int OutputCount { get; set; }

    public static bool operator ==(PipelineInformation? left, PipelineInformation? right) =>
        left?.Equals(right) ?? right is null;
    public static bool operator !=(PipelineInformation? left, PipelineInformation? right) => !(left == right);

    public bool Equals(PipelineInformation? other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // Example: a null InputsInformation against an empty array is unequal, while two empty
        // arrays are equal because SequenceEqual over zero elements returns true.
        if (InputsInformation == null)
        {
            if (other.InputsInformation != null) return false;
        }
        else if (other.InputsInformation == null || !InputsInformation.SequenceEqual(other.InputsInformation)) return false;

        if (OutputsInformation == null)
        {
            if (other.OutputsInformation != null) return false;
        }
        else if (other.OutputsInformation == null || !OutputsInformation.SequenceEqual(other.OutputsInformation)) return false;

        // The counts are checked only after both array comparisons have passed.
        if (InputCount != other.InputCount) return false;
        if (OutputCount != other.OutputCount) return false;

        return true;
    }

    public override bool Equals(object? obj) => Equals(obj as PipelineInformation);

    /// <summary>
    /// The arrays are hashed element by element, matching how equality compares them.
    /// </summary>
    public override int GetHashCode() => new HashCodeBuilder()
        .Add(InputsInformation!)
        .Add(OutputsInformation!)
        .Add(InputCount)
        .Add(OutputCount);

    public object? DeepClone()
    {
        if (this is null) return null;

        // The arrays and their elements are copied, so changing an element of the clone does not
        // affect the original.
        return new PipelineInformation
        {
            InputsInformation = InputsInformation?.Select(p => p.DeepCloneInferred()).ToArray(),
            OutputsInformation = OutputsInformation?.Select(p => p.DeepCloneInferred()).ToArray(),
            InputCount = InputCount,
            OutputCount = OutputCount
        };
    }
}
