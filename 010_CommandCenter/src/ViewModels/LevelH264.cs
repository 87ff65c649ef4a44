/*
 * Lists H.264 levels; each carries its text form in an EnumMember attribute for serializers that
 * honor it.
 */
using System.Runtime.Serialization;

namespace CommandCenter.ViewModels
{
    public enum LevelH264
    {
        [EnumMember(Value = "1")]
        Level_1 = 0,
        /// <summary>
        /// Level_1B lies between Level_1 and Level_1_1 in value.
        /// </summary>
        [EnumMember(Value = "1b")]
        Level_1B = 1,
        [EnumMember(Value = "1.1")]
        Level_1_1 = 2,
        [EnumMember(Value = "1.2")]
        Level_1_2 = 3,
        [EnumMember(Value = "1.3")]
        Level_1_3 = 4,
        [EnumMember(Value = "2")]
        Level_2 = 5,
        [EnumMember(Value = "2.1")]
        Level_2_1 = 6,
        [EnumMember(Value = "2.2")]
        Level_2_2 = 7,
        [EnumMember(Value = "3")]
        Level_3 = 8,
        [EnumMember(Value = "3.1")]
        Level_3_1 = 9,
        [EnumMember(Value = "3.2")]
        Level_3_2 = 10,
        [EnumMember(Value = "4")]
        Level_4 = 11,
        [EnumMember(Value = "4.1")]
        Level_4_1 = 12,
        [EnumMember(Value = "4.2")]
        Level_4_2 = 13,
        [EnumMember(Value = "5")]
        Level_5 = 14,
        [EnumMember(Value = "5.1")]
        Level_5_1 = 15,
        [EnumMember(Value = "5.2")]
        Level_5_2 = 16,
        /// <summary>
        /// Level_Invalid is 17 and Level_6 follows it at 18, so ordering by integer value places
        /// Invalid between 5.2 and 6.
        /// </summary>
        [EnumMember(Value = "Invalid")]
        Level_Invalid = 17,
        [EnumMember(Value = "6")]
        Level_6 = 18,
    }
}
