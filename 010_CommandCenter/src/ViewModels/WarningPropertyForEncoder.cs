/*
 * Bit flags warning of a sub-optimal pixel format or a high fMP4 I-frame interval.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum WarningPropertyForEncoder : int
{
    None = 0x00000000,
    PixelFormat_SubOptimal = 0x00000001,
    Fmp4_IFrameInterval_TooHigh = 0x00000002,
}
