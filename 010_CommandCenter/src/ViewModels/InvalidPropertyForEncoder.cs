/*
 * Bit flags naming invalid encoder settings, one bit each, so several faults can combine in one
 * value.
 */
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForEncoder : int
{
    None = 0x00000000,
    /// <summary>
    /// The two target-bitrate faults and the CBR minimum fault at 0x00200000 are separate bits, so
    /// OutOfRange | OverMaxBitrate gives 0x3.
    /// </summary>
    VideoTargetBitrate_OutOfRange = 0x00000001,
    VideoTargetBitrate_OverMaxBitrate = 0x00000002,
    VideoProfile = 0x00000004,
    IFrameInterval = 0x00000008,
    PFrameInterval = 0x00000010,
    EncodingMode = 0x00000020,
    QPMin = 0x00000040,
    QPMax = 0x00000080,
    AllowFrameSkipping = 0x00000100,
    VideoMaxBitrate = 0x00000200,
    BitrateControl = 0x00400,
    FrameWidth = 0x00000800,
    FrameHeight = 0x00001000,
    PixelFormat = 0x00002000,
    Scaling = 0x00004000,
    Pivot = 0x00008000,
    Flip = 0x00010000,
    ContentTypesUsage_NoAudioSource = 0x00020000,
    H264Level = 0x00040000,
    VideoProfileInterlace = 0x00080000,
    AudioBitrate_OutOfRange = 0x00100000,
    VideoTargetBitrate_CBRUnderMinBitrate = 0x00200000,
}
