/*
 * Numbers AAC stream formats; referencing ADIF is a compile error through its Obsolete attribute.
 */
namespace QUALETRO.Types;

public enum AACStreamFormat
{
    Raw = 0,
    ADTS = 1,
    [Obsolete("This has never been properly supported and is now deprecated", true)]
    ADIF = 2,
    Unknown = -1,
    LOAS_HEv1 = 3,
    LOAS_HEv2 = 4,
}
