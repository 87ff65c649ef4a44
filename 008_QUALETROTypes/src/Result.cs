using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Result container that can be used to report an  <see cref="ResultValue"/> and a detail.
    /// i.e. Value of <see cref="ResultValue.Success"/> with a detail of "Cue complete; live unit advanced to read/write cue index 1."
    /// </summary>
    /// <example>
    /// // Here are some examples of inheriting the Result model
    /// //SuccessfulResultModel and FailResultModel are constructed with default constructor, SourceResultModel is not and will contain a type name of "Dummy"
    /// public class CawResponseModel : Result
    /// {
    ///     public int CawsResult { get; set; }
    /// }
    /// public class SuccessfulResultModel : CawResponseModel
    /// {
    ///     public SuccessfulResultModel()
    ///         : base()
    ///     {
    ///         Value = ResultValue.Success;
    ///         CawsResult = 100;
    ///     }
    /// }
    /// public class FailResultModel : CawResponseModel
    /// {
    ///     public FailResultModel()
    ///         : base()
    ///     {
    ///         Value = ResultValue.Fail_Unknown;
    ///         Details = "Verbose Details Goes Here";
    ///     }
    /// }
    /// public class SourceResultModel : CawResponseModel
    /// {
    ///     public SourceResultModel()
    ///         : base()
    ///     {
    ///         Value = ResultValue.Success;
    ///         CawsResult = 100;
    ///         Source = "Dummy";
    ///     }
    /// }
    /// </example>
    [Serializable, DataContract]
    public class Result
    {
        /// <summary>
        /// Indicates whether the result (value) has a success type
        /// </summary>
        /// <remarks>Success is defined as the result value being less than or equal to zero</remarks>
        [DataMember]
        public virtual bool IsSuccess => Value <= ResultValue.Success;

        /// <summary>
        /// The source of the result
        /// </summary>
        [DataMember]
        public string Source { get; protected set; }

        /// <summary>
        /// The result classification value
        /// </summary>
        [DataMember]
        public ResultValue Value { get; protected set; }

        /// <summary>
        /// Verbose details of the result
        /// </summary>
        [DataMember]
        public string Details { get; protected set; }

        /// <summary>
        /// Constructs an unknown state result
        /// </summary>
        public Result()
        {
        }

        /// <summary>
        /// Constructs a result of the specified value
        /// </summary>
        /// <param name="value">The result classification</param>
        public Result(ResultValue value)
        {
            // Source and Details stay null here. ToString prints them as "Unknown source" and "No
            // details".
            Value = value;
        }

        /// <summary>
        /// Constructs a caw response of the specified value
        /// </summary>
        /// <param name="value">The result classification</param>
        /// <param name="source">Value to set <see cref="Source"/> to; overrides default value in this call</param>
        public Result(ResultValue value, string source)
        {
            Value = value;
            Source = source;
        }

        /// <summary>
        /// Constructs a caw response of the specified value and verbose details
        /// </summary>
        /// <param name="value">The value to assign to <see cref="Value"/></param>
        /// <param name="source">Value to set <see cref="Source"/> to; overrides default value in this call</param>
        /// <param name="details">Value to set <see cref="Details"/> to; overrides default value in this call</param>
        public Result(ResultValue value,
                    string source,
                    string details) : this(value, source)
        {
            // By the time this check runs, this(value, source) has already set Value and Source.
            // Null throws ArgumentNullException, and empty or whitespace throws ArgumentException,
            // so Details is never blank through this constructor.
            if (details is null)
            {
                throw new ArgumentNullException(nameof(details));
            }
            else if (string.IsNullOrWhiteSpace(details))
            {
                throw new ArgumentException("String can't be empty; supply details or use other constructor", nameof(details));
            }
            else
            {
                Details = details;
            }
        }

        /// <summary>
        /// Constructs an instance of <see cref="Result"/> that is a copy of <paramref name="result"/>
        /// </summary>
        /// <param name="result">The result to create a copy of</param>
        public Result(Result result)
        {
            // A null argument throws NullReferenceException. IsSuccess is computed from Value, so
            // only the three stored fields need copying.
            Value = result.Value;
            Source = result.Source;
            Details = result.Details;
        }

        #region conversion
        /// <summary>
        /// Returns whether the result is a success or not.
        /// </summary>
        public static implicit operator bool(Result result)
        {
            // This lets a Result be tested directly in an if. IsSuccess is Value <= Success, so
            // Success and the negative Success* values convert to true. A null Result throws here
            // instead of converting to false.
            return result.IsSuccess;
        }

        /// <summary>
        /// Returns the underlying <see cref="ResultValue"/>
        /// </summary>
        public static implicit operator ResultValue(Result result)
        {
            return result.Value;
        }
        #endregion conversion

        /// <inheritdoc />
        public override string ToString()
        {
            // Example: Fail_InvalidArguments with no source or details gives
            // "Fail_InvalidArguments (from Unknown source): No details".
            return $"{Value} (from {(string.IsNullOrWhiteSpace(Source)?"Unknown source":Source)}): {(string.IsNullOrWhiteSpace(Details)?"No details":Details)}";
        }
    }
}
