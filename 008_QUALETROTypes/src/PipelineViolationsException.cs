/*
 * Exception that carries a fixed snapshot of pipeline rule violations alongside the usual message
 * and inner exception. Every constructor sets Violations. When no violations are passed it becomes
 * an empty array, so readers can enumerate it without a null check.
 */
namespace QUALETRO.Types;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>
/// Exception that gets thrown when one or more validation rules are violated during Pipeline modification
/// </summary>
[Serializable]
[DataContract]
public class PipelineViolationsException : Exception
{
    #region Constructor(s)
    public PipelineViolationsException()
    {
        Violations = new PipelineViolation[0];
    }

    public PipelineViolationsException(string message) : base(message)
    {
        Violations = new PipelineViolation[0];
    }

    public PipelineViolationsException(string message, Exception innerException) : base(message, innerException)
    {
        Violations = new PipelineViolation[0];
    }

    public PipelineViolationsException(IEnumerable<PipelineViolation> violations)
    {
        // Copies the input into a new array, so the exception does not see later changes to the
        // caller's collection. A null sequence throws ArgumentNullException from the List
        // constructor.
        Violations = new List<PipelineViolation>(violations).ToArray();
    }

    public PipelineViolationsException(string message, IEnumerable<PipelineViolation> violations) : base(message)
    {
        Violations = new List<PipelineViolation>(violations).ToArray();
    }

    public PipelineViolationsException(string message, Exception innerException, IEnumerable<PipelineViolation> violations) : base(message, innerException)
    {
        Violations = new List<PipelineViolation>(violations).ToArray();
    }
    #endregion

    [DataMember]
    public IEnumerable<PipelineViolation> Violations { get; private set; }
}
