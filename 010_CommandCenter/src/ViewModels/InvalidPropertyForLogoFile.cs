/*
 * Bit flags for a logo file that is too big or already exists.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForLogoFile : int
{
    None = 0x00000000,
    LogoFile_SizeTooBig = 0x00000001,
    LogoFile_AlreadyExists = 0x00000002,
}
