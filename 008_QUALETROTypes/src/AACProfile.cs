/*
 * Lists AAC profile codes, with Unknown as the negative sentinel -1.
 */
namespace QUALETRO.Types;

public enum AACProfile
{
    LC = 0,

    HEV1 = 1,

    HEV2 = 2,
    Unknown = -1
}
