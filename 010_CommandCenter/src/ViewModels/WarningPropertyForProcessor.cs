/*
 * Bit flag warning that the processor pixel format is sub-optimal.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum WarningPropertyForProcessor : int
{
    None = 0x00000000,
    PixelFormat_SubOptimal = 0x00000001,
}
