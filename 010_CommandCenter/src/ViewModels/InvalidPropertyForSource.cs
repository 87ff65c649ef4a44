/*
 * Bit flags naming invalid source settings such as capture, region, scaling, color adjustments and
 * z-order; None means every setting passes.
 */
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForSource : int
{
    None = 0x00000000,
    Capture = 0x00000001,
    DestinationRegion = 0x00000002,
    Scaling = 0x00000004,
    FrameRateDivider = 0x00000008,
    SourceOpacity = 0x00000010,
    Pivot = 0x00000020,
    Flip = 0x00000040,
    Brightness = 0x00000080,
    Contrast = 0x00000100,
    Saturation = 0x00000200,
    Hue = 0x00000400,
    ZOrder = 0x00000800,
}
