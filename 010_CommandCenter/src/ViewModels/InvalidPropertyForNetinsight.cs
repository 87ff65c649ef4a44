/*
 * Bit flags for a missing secret key or a missing edge URL.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForNetinsight : int
{
    None = 0x00000000,
    Netinsight_InvalidMissingSecretKey = 0x00000001,
    Netinsight_InvalidMissingNimbraEdgeURL = 0x00000002,
}
