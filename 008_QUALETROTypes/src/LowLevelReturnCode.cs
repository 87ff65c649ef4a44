namespace QUALETRO.Types
{
    public enum LowLevelReturnCode
    {
        /// <summary>
        /// Successful operation.
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Generic failure.
        /// </summary>
        Fail = 1,

        /// <summary>
        /// The passed parameter do not meet requirements like null value not allowed or value range.
        /// </summary>
        FailBadParameter = 2,

        /// <summary>
        /// The requested operation or configuration is not supported on this device.
        /// </summary>
        FailNotSupported = 3,

        /// <summary>
        /// The operation could not be performed because a linked resource is missing, Eg: an output hasn't been attached.
        /// </summary>
        FailMissingResource = 4,

        /// <summary>
        /// Tried to perform an invalid operation. Eg: a disable an object that is already disabled
        /// </summary>
        FailInvalidOperation = 5,

        /// <summary>
        /// Not implemented.
        /// </summary>
        FailNotImplemented = 6,

        /// <summary>
        /// Failed allocation.
        /// </summary>
        FailNotEnoughMemory = 7,

        // ----------------------------------------
        //  Connection / Disconnection Status codes
        // ----------------------------------------

        /// <summary>
        /// Connection Impossible. Eg: Connecting a SubProcess that requires capture on a Master that does not support it.
        /// </summary>
        FailConnectionImpossible = 8,

        /// <summary>
        /// The file path is invalid.
        /// </summary>
        FailRecordingPathInvalid = 9,

        /// <summary>
        /// Writing is not possible to the specified destination.
        /// </summary>
        FailRecordingCannotWrite = 10,

        // ------------------------------
        //  Recording / Disk Status codes
        // ------------------------------

        /// <summary>
        /// Storage full.
        /// </summary>
        FailRecordingStorageFull = 11,

        // ------------------------------
        //  Interface resources
        // ------------------------------

        /// <summary>
        /// Input port is not available (already used or does not exist for this session)
        /// </summary>
        FailInputPortNotAvailable = 12,

        /// <summary>
        /// Output port is not available (already used or does not exist for this session)
        /// </summary>
        FailOutputPortNotAvailable = 13,

        /// <summary>
        /// Video input or output mode changed.
        /// </summary>
        FailVideoModeChanged = 14,

        /// <summary>
        /// Network is down or self IP address changed.
        /// </summary>
        FailConnectionLost = 15,

        /// <summary>
        /// Device not detected.
        /// </summary>
        FailDeviceNotPresent = 16,

        /// <summary>
        /// Device already used.
        /// </summary>
        FailDeviceUsed = 17,

        /// <summary>
        /// Codes 18 and up carry no descriptions. Each value must stay identical to its low-level
        /// number.
        /// </summary>
        FailModulesNotOnSameSession = 18,

        FailNoVideoSignal = 19,

        FailInvalidFilePath = 20,

        FailModuleInvalid = 21,

        FailEnumerationEnded = 22,

        /// <summary>
        /// Groups of neighbouring codes cover files, outputs, inputs and streams.
        /// </summary>
        FailPictureSizeTooLarge = 23,

        FailInvalidFileFormat = 24,

        FailNetServerCannotStart = 25,

        FailVoutMissingBandwidth = 26,

        FailCannotEnableVout = 27,

        FailInvalidModuleConnection = 28,

        FailAudioModeChanged = 29,

        FailNoAudioSignal = 30,

        FailCannotEnableAout = 31,

        FailInvalidModuleState = 32,

        FailMultiProcessSession = 33,

        FailUnsupportedFormat = 34,

        FailInvalidUserIo = 35,

        FailOutputPortDisabled = 36,

        FailSecureLink = 37,

        FailSecureSession = 38,

        FailCriticalDecoderEos = 39,

        FailNetworkTooSlow = 40,

        FailModuleNotEnabled = 41,

        FailHdcpContentViolation = 42,

        FailVinMissingBandwidth = 43,

        FailUnrecoverableCodecError = 44,

        FailLatencyOutOfRange = 45,

        FailNotCompatibleTs = 46,

        FailSlavedSync = 47,

        FailInvalidConfig = 48,

        FailCannotEnableAncout = 49,

        FailNoAncillarySignal = 50,

        /// <summary>
        /// Add new codes only at the end, with the next free number.
        /// </summary>
        FailAncillaryModeChanged = 51
    }
}
