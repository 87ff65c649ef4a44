/*
 * Bit flags naming invalid processor settings such as background color, frame size and logo
 * placement; LogoWidth | LogoHeight gives 0xC0.
 */
using QUALETRO.Types;
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForProcessor : int
{
    None = 0x00000000,
    BackgroundColor = 0x00000001,
    FrameRate = 0x00000002,
    PixelFormat = 0x00000004,
    FrameWidth = 0x00000008,
    FrameHeight = 0x00000010,
    AudioSource = 0x00000020,
    LogoWidth = 0x00000040,
    LogoHeight = 0x00000080,
    LogoPositionX = 0x00000100,
    LogoPositionY = 0x00000200,
    LogoFile_Empty = 0x00000400,
}
