using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

/// <summary>
/// Represents result returned by pipeline SDK low level interface.
/// </summary>
[Serializable]
[DataContract]
public class LowLevelPipelineResult : LowLevelResult
{
    /// <summary> Constructor to use when creating persisted result. </summary>
    public LowLevelPipelineResult()
    {
    }

    /// <summary>
    /// Constructor for result with low level return code and no source defined.
    /// </summary>
    /// <param name="pipelineIndex"></param>
    /// <param name="returnCode">Low level return code.</param>
    public LowLevelPipelineResult(int pipelineIndex, LowLevelReturnCode returnCode) : base(returnCode)
    {
        PipelineIndex = pipelineIndex;
    }

    /// <summary>
    /// Constructor for result with low level return code and source defined.
    /// </summary>
    /// <param name="pipelineIndex"></param>
    /// <param name="returnCode">Low level return code.</param>
    /// <param name="source">Method name where the error occurred.</param>
    public LowLevelPipelineResult(int pipelineIndex, LowLevelReturnCode returnCode, string source) : base(returnCode,
        source)
    {
        // Source is passed through unchecked. Only details are validated, by the base constructor.
        PipelineIndex = pipelineIndex;
    }

    /// <summary>
    /// Constructor for result with low level return code, source and details defined.
    /// </summary>
    /// <param name="pipelineIndex"></param>
    /// <param name="returnCode">Low level return code.</param>
    /// <param name="source">Method name where the error occurred.</param>
    /// <param name="details">Other info that could be useful.</param>
    public LowLevelPipelineResult(int pipelineIndex, LowLevelReturnCode returnCode, string source, string details)
        : base(returnCode, source, details)
    {
        // Throws if details is null, empty or whitespace, because the base constructor checks it.
        PipelineIndex = pipelineIndex;
    }

    /// <summary> Copy constructor. </summary>
    /// <param name="result">Result to use as source.</param>
    public LowLevelPipelineResult(LowLevelPipelineResult result) : base(result)
    {
        // result must not be null. The base copy constructor reads it before this line runs.
        PipelineIndex = result.PipelineIndex;
    }

    /// <summary>
    /// The setter is protected, so the index is fixed at construction except in derived types.
    /// </summary>
    [DataMember] public int PipelineIndex { get; protected set; }
}
