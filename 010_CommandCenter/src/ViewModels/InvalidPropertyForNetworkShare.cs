/*
 * Bit flags for recording path and user name problems on a network share; None means no problem.
 */
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForNetworkShare : int
{
    None = 0x00000000,
    RecordingPath_Empty = 0x00000001,
    RecordingPath_InvalidChar = 0x00000002,
    RecordingPath_InvalidPath = 0x00000004,
    UserName_Empty = 0x00000008,
    RecordingPath_AlreadyExists = 0x00000010,
}
