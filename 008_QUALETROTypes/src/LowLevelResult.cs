using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

/// <summary>
/// Represents result returned by SDK low level interface.
/// </summary>
[Serializable]
[DataContract]
public class LowLevelResult : Result
{
    /// <summary> Constructor to use when creating persisted result. </summary>
    public LowLevelResult()
    {
    }

    /// <summary>
    /// Constructor for result with low level return code and no source defined.
    /// </summary>
    /// <param name="returnCode">Low level return code.</param>
    public LowLevelResult(LowLevelReturnCode returnCode)
    {
        // Value is derived from ReturnCode: Ok maps to Success, and every other code maps to
        // LowLevelFailed.
        ReturnCode = returnCode;

        Value = returnCode == LowLevelReturnCode.Ok ? ResultValue.Success : ResultValue.LowLevelFailed;
    }

    /// <summary>
    /// Constructor for result with low level return code and source defined.
    /// </summary>
    /// <param name="returnCode">Low level return code.</param>
    /// <param name="source">Method name where the error occurred.</param>
    public LowLevelResult(LowLevelReturnCode returnCode, string source)
    {
        ReturnCode = returnCode;

        Value = returnCode == LowLevelReturnCode.Ok ? ResultValue.Success : ResultValue.LowLevelFailed;
        Source = source;
    }

    /// <summary>
    /// Constructor for result with low level return code, source and details defined.
    /// </summary>
    /// <param name="returnCode">Low level return code.</param>
    /// <param name="source">Method name where the error occurred.</param>
    /// <param name="details">Other info that could be useful.</param>
    public LowLevelResult(LowLevelReturnCode returnCode, string source, string details) : this(returnCode, source)
    {
        // this(returnCode, source) has already set ReturnCode, Value and Source by this point. A
        // null is reported as ArgumentNullException, and empty or whitespace text as
        // ArgumentException.
        if (details is null)
        {
            throw new ArgumentNullException(nameof(details));
        }

        if (string.IsNullOrWhiteSpace(details))
        {
            throw new ArgumentException($"String can't be empty; supply details or use other constructor",
                nameof(details));
        }

        Details = details;
    }

    /// <summary> Copy constructor. </summary>
    /// <param name="result">Result to use as source.</param>
    public LowLevelResult(LowLevelResult result)
    {
        // Value is copied as stored rather than derived again from ReturnCode. result must not be
        // null.
        ReturnCode = result.ReturnCode;
        Value = result.Value;
        Source = result.Source;
        Details = result.Details;
    }

    /// <summary>
    /// The setter is protected, so the code is set only by these constructors, derived types or the
    /// serializer.
    /// </summary>
    [DataMember] public LowLevelReturnCode ReturnCode { get; protected set; }
}
