/*
 * Bit flags marking NTP URL problems; None means no problem was found.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForDateTime : int
{
    None = 0x00000000,
    NtpUrl_Empty = 0x00000001,
    NtpUrl_InvalidChar = 0x00000002,
}
