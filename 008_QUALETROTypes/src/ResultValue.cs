using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Result.IsSuccess counts any value at or below OK as success, so failure codes added here
    /// must stay positive.
    /// </summary>
    [Serializable]
    [DataContract]
    [EnumMemberEx(DefaultValue = ResultValue.Fail_Unknown)]
    public enum ResultValue
    {
        /// <summary>
        /// Successful result value of the execution
        /// </summary>
        OK = 0,

        /// <summary>
        /// Execution resulted in an unknown failure.
        /// i.e. Exception occurred and value can't be determined
        /// </summary>
        Fail_Unknown = 1,

        /// <summary>
        /// Execution resulted in a failure due to invalid arguments supplied
        /// </summary>
        Fail_InvalidArguments = 2,

        // Intentional skip to avoid conflict with indexing
        // Last value should not be set to value plus one unless it is Fail_InvalidArguments

        /// <summary>
        /// Execution resulted in a failure due to no reservations existing
        /// </summary>
        Fail_NoReservations = 4,

        /// <summary>
        /// Execution resulted in a failure due to presence of reservations
        /// </summary>
        Fail_PresentReservations = 5,

        /// <summary>
        /// Execution is no longer allowed because of provided reservations forfeiture
        /// </summary>
        Fail_UnusableReservations = 6
    }
}
