/*
 * Holds nested enums of numeric codes under the name NCT7802Y for voltage, temperature and fan
 * channels, two types, default ordinals, and temperature, speed and fan-control tables.
 */
namespace CommandCenter.Class
{
    class NCT7802Y
    {
        /// <summary>
        /// Not contiguous: 0x0B is skipped between VCore and VSEN1.
        /// </summary>
        public enum VINID
        {
            VCC = 0x09,
            VCore = 0x0A,
            VSEN1 = 0X0C,
            VSEN2 = 0X0D,
            VSEN3 = 0X0E
        }
        public enum TempID
        {
            RTD1 = 0x01,
            RTD2 = 0x02,
            RTD3 = 0x03,
            LTD = 0x04
        }

        public enum FanID
        {
            FAN1 = 0x10,
            FAN2 = 0x11,
            FAN3 = 0x12
        }

        public enum TYPE
        {
            Type1 = 0x00,
            Type2 = 0x01
        }

        public enum DefaultValue
        {
            FAN1_EXPECT = 0x00,
            FAN2_EXPECT = 0x01,
            FAN3_EXPECT = 0x02
        }

        /// <summary>
        /// Three blocks of four codes at 0x80, 0x90 and 0xA0. Each SpeedControl block starts five
        /// above the matching one here: 0x85, 0x95 and 0xA5.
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
            TEMP_A3 = 0xA3
        }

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
            SPEED_A8 = 0xA8
        }

        public enum FanControl
        {
            /// <summary>
            /// Same order as the FAN1 to FAN3 entries in DefaultValue, offset by 0x60.
            /// </summary>
            FAN1_EXPECT = 0x60,
            FAN2_EXPECT = 0x61,
            FAN3_EXPECT = 0x62
        }
         
        
    }
}
