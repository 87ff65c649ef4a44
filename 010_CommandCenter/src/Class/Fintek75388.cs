/*
 * Holds nested enums of numeric codes under the name Fintek75388: voltage inputs, two fans,
 * temperature and speed tables, temperature selection, fan mode and fan control. The class keeps
 * no state, and the enums are its only content.
 */
namespace CommandCenter.Class
{
    class Fintek75388
    {
        public enum VINID
        {
            V1 = 0x11,
            V2 = 0x12,
            V3 = 0x13
        }

        public enum FanID
        {
            FAN1 = 0x16,
            FAN2 = 0x18
        }

        public enum TempControl
        {
            TEMP_A0 = 0xA0,
            TEMP_A1 = 0xA1,
            TEMP_A2 = 0xA2,
            TEMP_A3 = 0xA3,
            TEMP_B0 = 0xB0,
            TEMP_B1 = 0xB1,
            TEMP_B2 = 0xB2,
            TEMP_B3 = 0xB3
        }

        public enum SpeedControl
        {
            SPEED_A4 = 0xA4,
            SPEED_A5 = 0xA5,
            SPEED_A6 = 0xA6,
            SPEED_A7 = 0xA7,
            SPEED_A8 = 0xA8,
            SPEED_B4 = 0xB4,
            SPEED_B5 = 0xB5,
            SPEED_B6 = 0xB6,
            SPEED_B7 = 0xB7,
            SPEED_B8 = 0xB8
        }

        public enum SmartTempSel
        {
            /// <summary>
            /// The MSB and LSB codes of one reading are not adjacent: TEMP1MSB is 0x14 but TEMP1LSB
            /// is 0x1A.
            /// </summary>
            TEMP1MSB = 0x14,
            TEMP1LSB = 0x1A,
            TEMP2MSB = 0x15,
            TEMP2LSB = 0x1B,
            LOCALTEMPMSB = 0x1C,
            LOCALTEMPLSB = 0x1D
        }

        public enum FanMode
        {
            FAN_TEMP_SEL = 0x62,
            ModeID = 0x60
        }

        public enum DefaultValue
        {
            FAN1_EXPECT = 0x00,
            FAN2_EXPECT = 0x01
        }

        public enum FanControl
        {
            /// <summary>
            /// Fan 2 entries sit 0x10 above fan 1's: 0x75 and 0x85, 0x76 and 0x86.
            /// </summary>
            FAN1_EXPECT = 0x75,
            FAN2_EXPECT = 0x85,
            FAN1_PWM_DUTY = 0x76,
            FAN2_PWM_DUTY = 0x86
        }

        public Fintek75388()
        {
        }
    }
}
