using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Failure result that carries pipeline rule violations. Every constructor that takes
    /// violations reports PipelineRuleViolationFailure.
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class PipelineViolationsResult
        : Result
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineViolationsResult"/> class.
        /// </summary>
        public PipelineViolationsResult()
        {
            // An empty array keeps Violations non-null on a default-constructed instance.
            Violations = new PipelineViolation[0];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineViolationsResult"/> class.
        /// </summary>
        /// <param name="violations">The violations.</param>
        public PipelineViolationsResult(IEnumerable<PipelineViolation> violations)
            :base(ResultValue.PipelineRuleViolationFailure)
        {
            // The sequence is copied into a new array, so later changes to the caller's collection
            // are not seen here. A null sequence throws ArgumentNullException.
            Violations = new List<PipelineViolation>(violations).ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineViolationsResult"/> class.
        /// </summary>
        /// <param name="violations">The violations.</param>
        /// <param name="source">The source.</param>
        public PipelineViolationsResult(IEnumerable<PipelineViolation> violations, string source)
            : base(ResultValue.PipelineRuleViolationFailure, source)
        {
            Violations = new List<PipelineViolation>(violations).ToArray();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PipelineViolationsResult"/> class.
        /// </summary>
        /// <param name="violations">The violations.</param>
        /// <param name="source">The source.</param>
        /// <param name="details">The result details.</param>
        public PipelineViolationsResult(IEnumerable<PipelineViolation> violations, string source, string details)
            : base(ResultValue.PipelineRuleViolationFailure, source, details)
        {
            Violations = new List<PipelineViolation>(violations).ToArray();
        }

        /// <summary>
        /// Gets the pipeline rule violations.
        /// </summary>
        /// <value>
        /// The violations.
        /// </value>
        [DataMember]
        public IEnumerable<PipelineViolation> Violations { get; private set; }
    }
}
