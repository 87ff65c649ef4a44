/*
 * Bit flag warning that no headphone input signal is present.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum WarningPropertyForHeadphone : int
{
    None = 0x00000000,
    InputSignal_NoPresent = 0x00000001,
}
