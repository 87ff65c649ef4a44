/*
 * Bit flags for invalid recorder settings: path, file name prefix, duration, start and stop times,
 * location uniqueness, credentials and format conflicts.
 */
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForRecorder : int
{
    None = 0x00000000,
    RecordingPath_Empty = 0x00000001,
    RecordingPath_InvalidChar = 0x00000002,
    RecordingPath_InvalidPath = 0x00000004,
    FileNamePrefix_InvalidChar = 0x00000008,
    MaxFileDuration_InvalidDuration = 0x00000010,
    StartRecordingTime_InvalidDateTime = 0x00000020,
    StopRecordingTime_InvalidDateTime = 0x00000040,
    /// <summary>
    /// The time faults are separate bits, so an invalid start time together with a stop before
    /// start gives 0x20 | 0x80 = 0xA0.
    /// </summary>
    RecordingTime_StopTimeBeforeStartTime = 0x00000080,
    RecordingFileLocation_NotUnique = 0x00000100,
    FileNamePrefix_TooLong = 0x00000200,
    RecordingTime_StopTimePassed = 0x00000400,
    RecordingPath_CredentialsNotSet = 0x00000800,
    Fmp4_IFrameInterval_TooHigh = 0x00001000,
    RecoderIncompatibleWithPCMAudio = 0x00002000,
}
