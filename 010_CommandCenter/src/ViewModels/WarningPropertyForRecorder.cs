/*
 * Bit flag warning that the recording start time has already passed.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum WarningPropertyForRecorder : int
{
    None = 0x00000000,
    RecordingTime_StartTimePassed = 0x00000001,

}
