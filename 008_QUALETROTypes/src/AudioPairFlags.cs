/*
 * Each member sets two adjacent bits, so pair n covers bits 2n-2 and 2n-1; AudioPair2 is 4 | 8, or
 * 12.
 */
namespace QUALETRO.Types;

[Flags]
public enum AudioPairFlags
{

    AudioPair1 = 1 << 0 | 1 << 1,
    AudioPair2 = 1 << 2 | 1 << 3,
    AudioPair3 = 1 << 4 | 1 << 5,
    AudioPair4 = 1 << 6 | 1 << 7,
    AudioPair5 = 1 << 8 | 1 << 9,
    AudioPair6 = 1 << 10 | 1 << 11,
    AudioPair7 = 1 << 12 | 1 << 13,
    AudioPair8 = 1 << 14 | 1 << 15,
}
