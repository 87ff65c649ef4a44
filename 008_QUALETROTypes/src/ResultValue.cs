using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Negative values are successes with side effects, 0 is plain success and positive values are
    /// failures. Test for success with value &lt;= 0.
    /// Result.IsSuccess counts any value at or below Success as success, so failure codes added
    /// here must stay positive.
    /// </summary>
    [Serializable]
    [DataContract]
    [EnumMemberEx(DefaultValue = ResultValue.Fail_Unknown)]
    public enum ResultValue
    {
        #region Success with Input/Output consideration

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessOutputDisabled
        /// Successfully ended operation with consequences that the output associated with the operation was disabled.
        /// </summary>
        SuccessOutputDisabled = -6,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessInputDisabled
        /// Successfully ended operation with consequences that the input associated with the operation was disabled.
        /// </summary>
        SuccessInputDisabled = -5,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessAudioInputIncompatible
        /// Successfully ended an operation with the consequences that the audio part of the input is rendered incompatible because of an interplay between other factor, usually as a result of modifications initiated by this operation. The exact details are available in the log.
        /// </summary>
        SuccessAudioInputIncompatible = -4,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessNetworkShareUnavailable
        /// </summary>
        SuccessNetworkShareUnavailable = -3,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessNoInput
        /// The operation completed with no input
        /// </summary>
        SuccessNoInput = -2,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SuccessNoChange
        /// </summary>
        SuccessNoChange = -1,

        #endregion

        /// <summary>
        /// QUALETRO.Types.ResultValue.Success
        /// Default code for a successful operation
        /// </summary>
        Success = 0,

        /// <summary>
        /// QUALETRO.Types.ResultValue.AggregatedFailure
        /// This is not an error, the operation succeeded in part, but failures were encountered.
        /// </summary>
        AggregatedFailure = 1,

        /// <summary>
        /// QUALETRO.Types.ResultValue.InvalidParameters
        /// The parameter was not valid for this api call.
        /// </summary>
        InvalidParameters = 2,

        /// <summary>
        /// QUALETRO.Types.ResultValue.NullParameter
        /// The parameter was null.
        /// </summary>
        NullParameter = 3,

        /// <summary>
        /// QUALETRO.Types.ResultValue.LookupFailed
        /// The request returned empty data
        /// </summary>
        LookupFailed = 4,

        /// <summary>
        /// QUALETRO.Types.ResultValue.InternalNullData
        /// There was an error processing the result.
        /// </summary>
        InternalNullData = 5,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SerializationError
        /// There was an error converting the request or response data.
        /// </summary>
        SerializationError = 6,

        /// <summary>
        /// QUALETRO.Types.ResultValue.LowLevelFailed
        /// The api request failed to communicate with the device.
        /// </summary>
        LowLevelFailed = 7,

        /// <summary>
        /// QUALETRO.Types.ResultValue.OperationFailed
        /// The api request failed to perform the operation.
        /// </summary>
        OperationFailed = 8,

        /// <summary>
        /// QUALETRO.Types.ResultValue.OperationInvalid
        /// The request was invalid, this was a client issue.
        /// </summary>
        OperationInvalid = 9,

        /// <summary>
        /// QUALETRO.Types.ResultValue.NoInputSignal
        /// The request failed to communicate with the encoder.
        /// </summary>
        NoInputSignal = 10,

        /// <summary>
        /// QUALETRO.Types.ResultValue.FormatNotSupported
        /// The request specified a format that is not supported
        /// </summary>
        FormatNotSupported = 11,

        /// <summary>
        /// QUALETRO.Types.ResultValue.InternalDataIncorrect
        /// The internal data was incorrect or missing
        /// </summary>
        InternalDataIncorrect = 12,

        /// <summary>
        /// QUALETRO.Types.ResultValue.ResourceUnavailable
        /// The service is unable to support this request
        /// </summary>
        ResourceUnavailable = 13,

        /// <summary>
        /// QUALETRO.Types.ResultValue.LowLevelTimeout
        /// The request failed to communicate within the allotted timeout
        /// </summary>
        LowLevelTimeout = 14,

        /// <summary>
        /// Execution resulted in an unknown failure.
        /// i.e. Exception occurred and value can't be determined
        /// </summary>
        Fail_Unknown = 15,

        /// <summary>
        /// Execution resulted in a failure due to invalid arguments supplied
        /// </summary>
        Fail_InvalidArguments = 16,

        // Intentional skip to avoid conflict with indexing
        // Last value should not be set to value plus one unless it is Fail_InvalidArguments

        /// <summary>
        /// Execution resulted in a failure due to no reservations existing
        /// </summary>
        Fail_NoReservations = 18,

        /// <summary>
        /// Execution resulted in a failure due to presence of reservations
        /// </summary>
        Fail_PresentReservations = 19,

        /// <summary>
        /// Execution is no longer allowed because of provided reservations forfeiture
        /// </summary>
        Fail_UnusableReservations = 20,


        /// <summary>
        /// QUALETRO.Types.ResultValue.AuthenticationFailed
        /// The user is not authenticated
        /// </summary>
        AuthenticationFailed = 4000,

        /// <summary>
        /// QUALETRO.Types.ResultValue.WebProtocolError
        /// The request could not be sent over the network.
        /// </summary>
        WebProtocolError = 4001,

        /// <summary>
        /// QUALETRO.Types.ResultValue.WebServiceCallFailed
        /// The response is of an error, check inner exceptions.
        /// </summary>
        WebServiceCallFailed = 4002,

        /// <summary>
        /// QUALETRO.Types.ResultValue.WebServiceCallTimedOut
        /// The request reached the timeout, increase the thershold in the configuration.
        /// </summary>
        WebServiceCallTimedOut = 4003,

        /// <summary>
        /// QUALETRO.Types.ResultValue.AuthenticationPermissionDenied
        /// The user has not the permission for the request.
        /// </summary>
        AuthenticationPermissionDenied = 4004,

        /// <summary>
        /// Values from 4000 concern authentication and web service calls.
        /// </summary>
        RecorderAuthenticationPermissionDenied = 4005,

        RecorderAuthenticationFailed = 4006,

        RecorderOperationFailed = 4007,

        /// <summary>
        /// QUALETRO.Types.ResultValue.NetworkShareInvalidOrUnreachable
        /// The network share path is invalid or its host can't be reached.
        /// </summary>
        NetworkShareInvalidOrUnreachable = 4008,

        /// <summary>
        /// QUALETRO.Types.ResultValue.RemotingInitFailed
        /// SDK is unable to connect to the appropriate Monarch Edge on initialize
        /// </summary>
        RemotingInitFailed = 5000,

        /// <summary>
        /// QUALETRO.Types.ResultValue.RemotingFailed
        /// Could be thrown if SDK can no longer connect to the Monarch Edge service.
        /// General Remoting(WCF) error occurred
        /// </summary>
        RemotingFailed = 5001,

        /// <summary>
        /// QUALETRO.Types.ResultValue.Maevex1CredentialsNotFound
        /// </summary>
        Maevex1CredentialsNotFound = 5002,

        /// <summary>
        /// QUALETRO.Types.ResultValue.SV2CredentialsNotFound
        /// </summary>
        SV2CredentialsNotFound = 5003,

        /// <summary>
        /// Values from 5000 concern remoting, credentials, configuration, the serial port and
        /// pipeline rules.
        /// </summary>
        WebResponseEmpty = 5004,

        RS232ConfigFileOpenParseError = 5005,

        RS232ConfigFileInvalid = 5006,

        RS232NetworkSetupFailed = 5007,

        RS232SerialPortOpenFailure = 5008,

        RS232SerialPortConfigureFailure = 5009,

        /// <summary>
        /// Add new codes only with new numbers. Existing values are persisted and compared.
        /// </summary>
        PipelineRuleViolationFailure = 5010,
        NotImplemented = 5011,
        NotRun = 5012,
    }
}
