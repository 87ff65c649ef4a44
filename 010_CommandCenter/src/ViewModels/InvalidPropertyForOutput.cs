/*
 * Bit flags for output conflicts: family mismatch, unicast in use, exclusive 12G and fixed latency
 * range.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForOutput : int
{
    None = 0x00000000,
    FamilyMismatch = 0x00000001,
    UnicastInUse = 0x00000002,
    Exclusive12G = 0x00000004,
    FixedLatencyRange = 0x00000008,
}
