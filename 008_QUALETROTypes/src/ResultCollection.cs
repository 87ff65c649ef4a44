using System.Collections.Generic;
using System.Linq;

namespace QUALETRO.Types
{
    /// <summary>
    /// The results of one unit operation, one per step it took.
    /// </summary>
    public class ResultCollection : List<Result>
    {
        /// <summary>
        /// True when at least one result is a success.
        /// </summary>
        public bool IsSuccessPresent()
        {
            return this.Any(result => result.IsSuccess);
        }

        /// <summary>
        /// True when there are results and every one of them is a success.
        /// </summary>
        public bool IsCompleteSuccess()
        {
            return Count > 0 && AggregateResult.AreAllSuccess(this);
        }

        public override string ToString()
        {
            return string.Join(", ", this);
        }
    }
}
