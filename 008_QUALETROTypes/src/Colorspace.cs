/*
 * Names three color spaces, each tagged through EnumValue with a string such as "BT.709".
 */
using QUALETRO.Types.Extensions;

namespace QUALETRO.Types;

public enum Colorspace
{
    [EnumValue("BT.709")]
    Bt709 = 0,
    [EnumValue("BT.709 full range")]
    Bt709Full = 1,
    [EnumValue("BT.2020")]
    Bt2020 = 2
}
