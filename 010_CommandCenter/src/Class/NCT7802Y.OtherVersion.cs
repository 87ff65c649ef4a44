/*
 * Groups the numeric constants for a third chip as nested enums: three fans, temperature and speed
 * points, fan target values, voltage inputs and a three-entry default index table. The class has
 * no state.
 */
namespace CommandCenter.Class
{
    class NCT7802Y
    {
        public NCT7802Y() { }

        public enum FanID
        {
            FAN1 = 0x10,
            FAN2 = 0x11,
            FAN3 = 0x12,
        }

        /// <summary>
        /// Three groups of four values: 0x80–0x83, 0x90–0x93 and 0xA0–0xA3. Each member name
        /// carries its own hex value.
        /// </summary>
        public enum TempControl
        {
            TEMP_80 = 0x80,
            TEMP_81 = 0x81,
            TEMP_82 = 0x82,
            TEMP_83 = 0x83,
            TEMP_90 = 0x90,
            TEMP_91 = 0x91,
            TEMP_92 = 0x92,
            TEMP_93 = 0x93,
            TEMP_A0 = 0xA0,
            TEMP_A1 = 0xA1,
            TEMP_A2 = 0xA2,
            TEMP_A3 = 0xA3,
        }

        /// <summary>
        /// Follows the same three groups at 0x85–0x88, 0x95–0x98 and 0xA5–0xA8, so each speed value
        /// is the matching temperature value plus 5.
        /// </summary>
        public enum SpeedControl
        {
            SPEED_85 = 0x85,
            SPEED_86 = 0x86,
            SPEED_87 = 0x87,
            SPEED_88 = 0x88,
            SPEED_95 = 0x95,
            SPEED_96 = 0x96,
            SPEED_97 = 0x97,
            SPEED_98 = 0x98,
            SPEED_A5 = 0xA5,
            SPEED_A6 = 0xA6,
            SPEED_A7 = 0xA7,
            SPEED_A8 = 0xA8,
        }

        public enum FanControl
        {
            FAN1_EXPECT = 0x60,
            FAN2_EXPECT = 0x61,
            FAN3_EXPECT = 0x62,
        }

        /// <summary>
        /// 0xB is skipped between VCore and VSEN1.
        /// </summary>
        public enum VINID
        {
            VCC = 0x9,
            VCore = 0xA,
            VSEN1 = 0xC,
            VSEN2 = 0xD,
            VSEN3 = 0xE
        }

        /// <summary>
        /// Indices 0 to 2. DefaultValue.FAN1_EXPECT is 0, while FanControl.FAN1_EXPECT is 0x60, so
        /// members with the same name must be qualified by their enum.
        /// </summary>
        public enum DefaultValue
        {
            FAN1_EXPECT = 0,
            FAN2_EXPECT = 1,
            FAN3_EXPECT = 2
        }
    }
}
