using ServiceStack;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace QUALETRO.Types
{
    /// <summary>
    /// Used as a return type for methods that must execute various smaller tasks.
    /// </summary>
    [Serializable, DataContract]
    public class AggregateResult : Result
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AggregateResult()
        {
            // Seeds the stack with one default Result so Results is never empty after this
            // constructor.
            Results = new Stack<Result>();
            Results.Push(new Result());
        }

        /// <summary>
        /// Intended use: To create an AggregateResult by adding multiple individual Results
        /// Creates an instance of the AggregateResult using the Value, Source, and Details of the
        /// <paramref name="result"/>. Adds any Results in the given <see cref="IEnumerable{Result}"/>
        /// to Results.
        /// Important Note: this constructor does not set the Value, Source, Details of this object
        /// to the values passed in! Instead, they will be determined after all Results have been
        /// aggregated.
        /// </summary>
        /// <param name="result">The Result object which may possess prior aggregated results.</param>
        /// <param name="results">A sequence of Results that will make up the Results of this
        /// AggregateResult.</param>
        public AggregateResult(Result result, IEnumerable<Result> results) : base(result)
        {
            // The Stack constructor pushes the items in enumeration order, so the last item of
            // results ends up on top.
            Results = new Stack<Result>(results);
            // The given result goes on top. For results [a, b, c], enumeration yields result, c,
            // b, a.
            Results.Push(result);
            // Value becomes Success only if every entry, including result, succeeded, and
            // AggregatedFailure otherwise.
            DetermineSuccess();
        }

        /// <summary>
        /// Intended use: To aggregate multiple results within a service.
        /// Creates an instance of the AggregateResult using the Value and Details of the submitted
        /// single Result from a StationManager service.
        /// Important Note: this constructor does not set the Value and Details of this object
        /// to the values of the submitted 'result' object! Instead, they will be determined after
        /// all Results have been aggregated.
        /// </summary>
        /// <param name="result">The Result object which may possess aggregated results.</param>
        public AggregateResult(Result result)
        {
            Results = new Stack<Result>();
            Results.Push(result);
            Value = result.Value;
            Details = result.Details;
            // This overwrites the Value copied above, so a specific failure code of result
            // survives only inside Results, not in Value.
            DetermineSuccess();
        }

        /// <summary>
        /// Intended use: To aggregate multiple results within a service.
        /// Creates an instance of the AggregateResult using the Value and Details of the
        /// submitted list of Results.
        /// Important Note: this constructor does not set the Value and Details of this
        /// object to the values of the submitted 'results' list! Instead, they will be determined
        /// after all Results have been aggregated.
        /// </summary>
        /// <param name="results">A list of Results which may possess aggregated results.</param>
        public AggregateResult(IEnumerable<Result> results)
        {
            Results = new Stack<Result>(results);
            // With exactly one entry, that entry's own ResultValue is kept. An empty sequence
            // takes the else branch and yields Success with no Details.
            if (Results.Count == 1)
            {
                Value = Results.Peek().Value;
            }
            else
            {
                DetermineSuccess();
                // Details is rebuilt only when some entry failed. With all successes, Details
                // keeps whatever it already held.
                CreateDetails();
            }
        }

        /// <summary>
        /// Creates an instance of the AggregateResult using the passed ResultValue.
        /// </summary>
        /// <param name="value">The ResultValue object for determining the status.</param>
        public AggregateResult(ResultValue value) : base(value)
        {
            // The stack holds a single Result that mirrors this object's own value.
            Results = new Stack<Result>();
            Results.Push(new Result(value));
        }

        /// <summary>
        /// Creates an instance of the AggregateResult using the passed ResultValue and Source.
        /// </summary>
        /// <param name="value">The ResultValue object for determining the status.</param>
        /// <param name="source">The class and/or method name from which this result is from.</param>
        public AggregateResult(ResultValue value, string source) : base(value, source)
        {
            Results = new Stack<Result>();
            Results.Push(new Result(value, source));
        }

        /// <summary>
        /// Creates an instance of the AggregateResult using the passed ResultValue, Source, and
        /// Details.
        /// </summary>
        /// <param name="value">The ResultValue object for determining the status.</param>
        /// <param name="source">The class and/or method name from which this result is from.</param>
        /// <param name="details">Optional details.</param>
        public AggregateResult(ResultValue value, string source, string details) : base(value, source,
            details)
        {
            Results = new Stack<Result>();
            Results.Push(new Result(value, source, details));
        }


        #region Properties

        /// <summary>
        /// The most recently pushed result is on top, and enumeration runs from top to bottom.
        /// </summary>
        [DataMember]
        [ApiMember(Format = "Array[Result]")]
        public Stack<Result> Results { get; private set; }

        #endregion


        #region Methods
        /// <summary>
        /// Iterates through the given list of Results and determines if all Results are successes.
        /// If they are, true is returned.
        /// </summary>
        /// <param name="results">A list of Results</param>
        /// <returns>True if all Results are successes. False otherwise.</returns>
        public static bool AreAllSuccess(IEnumerable<Result> results)
        {
            // An empty sequence counts as all successes. The loop stops at the first failure.
            foreach (Result theResult in results)
            {
                if (!theResult.IsSuccess) { return false; }
            }

            return true;
        }

        /// <summary>
        /// This method creates the default string representation of an AggregateResult.
        /// </summary>
        /// <returns>Returns a string representation of an AggregateResult that resembles this
        /// example below without the pretty new lines.</returns>
        /// <example><code>
        /// "ResultValue.EndPointNotAvailable(0x10008021): The service tried to operate on an
        /// unavailable endpoint. DeviceHealth.GetHealth():  Port index: 1, AV support: Ready, IP
        /// input is: Enabled, Video input is: Not ready, Audio input is: Not ready
        /// (ResultValue.TimecodeProblem(0x10008029): DeviceHealthModule has an unexpected timecode
        /// source - Expected:1, Actual:0 DeviceHealth.SetParam():  Successfully set parameters.)"
        ///</code>
        ///</example>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (Result m in Results)
            {
                // Null entries are printed as a placeholder rather than failing the whole string.
                stringBuilder.AppendLine(m?.ToString() ?? "null result!");
            }


            // Strips the newline left by the last AppendLine, along with any trailing newline
            // characters in the last entry's own text. An empty stack gives an empty string.
            return stringBuilder.ToString().TrimEnd(Environment.NewLine.ToCharArray());
        }

        #endregion


        #region Private/Helpers

        /// <summary>
        /// Collapses the whole stack into just two possible values. The individual failure codes
        /// remain only in Results.
        /// </summary>
        private void DetermineSuccess()
        {
            if (AreAllSuccess(Results)) { Value = ResultValue.Success; }
            else { Value = ResultValue.AggregatedFailure; }
        }

        /// <summary>
        /// Generates the Details message. Should only be called when at least one Result is not
        /// a success
        /// </summary>
        private void CreateDetails()
        {
            // This guard makes the method a no-op when everything succeeded, so an existing
            // Details is preserved.
            if (!AreAllSuccess(Results))
            {
                StringBuilder stringBuilder = new StringBuilder();

                foreach (Result m in Results)
                {
                    // Successful entries contribute nothing, and neither do failures with blank
                    // details.
                    if (!m.IsSuccess && !string.IsNullOrWhiteSpace(m.Details))
                    {
                        stringBuilder.AppendLine(m.Details);
                    }
                }

                // Each detail ends with a newline, which is not trimmed here. If every failure had
                // blank details, Details becomes an empty string.
                Details = stringBuilder.ToString();
            }
        }

        #endregion
    }
}
