/*
 * Bit flags for a device's role, where EncoderAndDecoder is 3 (both bits) and Unknown is 0.
 */
using System;

namespace QUALETRO.Types
{
    [Flags]
    public enum DeviceType
    {
        Unknown          = 0,
        Encoder          = 1,
        Decoder          = 1 << 1,
        EncoderAndDecoder = Encoder | Decoder,
    }
}
