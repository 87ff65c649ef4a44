/*
 * Groups the numeric constants for another chip as nested enums: fan and temperature values, fan
 * bank numbers with values used inside a bank, voltage and temperature-source values, a
 * default-value index table, bank numbers and GPIO pin indices. The class holds no state, and its
 * constructor does nothing.
 */
namespace CommandCenter.Class
{
    class NCT6779D
    {
        public NCT6779D() { }

        /// <summary>
        /// Steps by 2 from 0xC0, so nFANn = 0xC0 + 2×(n−1); nFAN5 is 0xC8.
        /// </summary>
        public enum nFanID
        {
            nFAN1 = 0xC0,
            nFAN2 = 0xC2,
            nFAN3 = 0xC4,
            nFAN4 = 0xC6,
            nFAN5 = 0xC8,
        }

        /// <summary>
        /// Mixes three groups in one enum: the bank for each fan (1, 2 and 3, then 8 and 9 for fans
        /// 4 and 5), values shared within a bank, and per-fan speed values. Several members share a
        /// number: nFAN1_BANK and nFAN1_SPEED are both 1, nFAN2_BANK and nFAN_MODE are both 2,
        /// nFAN3_BANK and nFAN2_SPEED are both 3, and nFAN5_BANK and nFAN_CONTROL are both 9.
        /// Because of this, converting such a value back to a name may give any of the sharing
        /// members, so compare by value.
        /// </summary>
        public enum nFanControl
        {
            nFAN1_BANK = 0x01,
            nFAN2_BANK = 0x02,
            nFAN3_BANK = 0x03,
            nFAN4_BANK = 0x08,
            nFAN5_BANK = 0x09,

            nFAN_TEMP = 0x00,
            nFAN_MODE = 0x02,
            nFAN_CONTROL = 0x09,

            /// <summary>
            /// Speed values are 0x01 and 0x03 for fans 1 and 2, then 0x11, 0x13 and 0x15 for fans 3
            /// to 5; this matches the jump from bank 3 to bank 8.
            /// </summary>
            nFAN1_SPEED = 0x01,
            nFAN2_SPEED = 0x03,
            nFAN3_SPEED = 0x11,
            nFAN4_SPEED = 0x13,
            nFAN5_SPEED = 0x15
        }

        /// <summary>
        /// Values run 0x80 to 0x8E without a gap, then 0x90 to 0x95; 0x97 and 0xF0 stand apart. The
        /// values 0x8F and 0x96 are not assigned.
        /// </summary>
        public enum nVoltID
        {
            nVCORE      = 0x80,
            nV1         = 0x81,
            nAVCC       = 0x82,
            nV3VCC      = 0x83,
            nV0         = 0x84,
            nV8         = 0x85,
            nV4         = 0x86,
            nV3VSB      = 0x87,
            nVBAT       = 0x88,
            nVTT        = 0x89,
            nV5         = 0x8A,
            nV6         = 0x8B,
            nV2         = 0x8C,
            nV3         = 0x8D,
            nV7         = 0x8E,

            nSYSTIN     = 0x90,
            nCPUTIN     = 0x91,
            nAUXTIN0    = 0x92,
            nAUXTIN1    = 0x93,
            nAUXTIN2    = 0x94,
            nAUXTIN3    = 0x95,

            nBIOSSYSTIN = 0x97,
            nBIOSCPUTIN = 0xF0
        }

        /// <summary>
        /// Odd values stepping by 2 from 0x73, so nTemperatureN = 0x73 + 2×(N−1).
        /// </summary>
        public enum nTemperatureID
        {
            nTemperature1 = 0x73,
            nTemperature2 = 0x75,
            nTemperature3 = 0x77,
            nTemperature4 = 0x79,
            nTemperature5 = 0x7B
        }

        /// <summary>
        /// An index table in blocks of nine, one block per bank in the order 1, 2, 3, 8, 9, so a
        /// block starts at 9 × its position. For example, bank 8 is the fourth block, so
        /// BANK_8_FanMode = 27. Within a block, speed points are listed 5, 4, 3, 1, and
        /// temperatures from 4 down to 1. The last five members have no explicit value and continue
        /// from 44, so BANK_1_SPEED is 45 and BANK_9_SPEED is 49.
        /// </summary>
        public enum DefaultValue
        {
            BANK_1_FanMode = 0,
            BANK_1_TEMP_SPEED5 = 1,
            BANK_1_TEMP_SPEED4 = 2,
            BANK_1_TEMP_SPEED3 = 3,
            BANK_1_TEMP_SPEED1 = 4,
            BANK_1_TEMP4 = 5,
            BANK_1_TEMP3 = 6,
            BANK_1_TEMP2 = 7,
            BANK_1_TEMP1 = 8,
            BANK_2_FanMode = 9,
            BANK_2_TEMP_SPEED5 = 10,
            BANK_2_TEMP_SPEED4 = 11,
            BANK_2_TEMP_SPEED3 = 12,
            BANK_2_TEMP_SPEED1 = 13,
            BANK_2_TEMP4 = 14,
            BANK_2_TEMP3 = 15,
            BANK_2_TEMP2 = 16,
            BANK_2_TEMP1 = 17,
            BANK_3_FanMode = 18,
            BANK_3_TEMP_SPEED5 = 19,
            BANK_3_TEMP_SPEED4 = 20,
            BANK_3_TEMP_SPEED3 = 21,
            BANK_3_TEMP_SPEED1 = 22,
            BANK_3_TEMP4 = 23,
            BANK_3_TEMP3 = 24,
            BANK_3_TEMP2 = 25,
            BANK_3_TEMP1 = 26,
            BANK_8_FanMode = 27,
            BANK_8_TEMP_SPEED5 = 28,
            BANK_8_TEMP_SPEED4 = 29,
            BANK_8_TEMP_SPEED3 = 30,
            BANK_8_TEMP_SPEED1 = 31,
            BANK_8_TEMP4 = 32,
            BANK_8_TEMP3 = 33,
            BANK_8_TEMP2 = 34,
            BANK_8_TEMP1 = 35,
            BANK_9_FanMode = 36,
            BANK_9_TEMP_SPEED5 = 37,
            BANK_9_TEMP_SPEED4 = 38,
            BANK_9_TEMP_SPEED3 = 39,
            BANK_9_TEMP_SPEED1 = 40,
            BANK_9_TEMP4 = 41,
            BANK_9_TEMP3 = 42,
            BANK_9_TEMP2 = 43,
            BANK_9_TEMP1 = 44,
            BANK_1_SPEED,
            BANK_2_SPEED,
            BANK_3_SPEED,
            BANK_8_SPEED,
            BANK_9_SPEED
        }

        /// <summary>
        /// Each value equals its bank number. Only banks 0 to 4, 8 and 9 are named, which covers
        /// the fan banks used in nFanControl.
        /// </summary>
        public enum BANK
        {
            BANK_0                          = 0x00,
            BANK_1                        = 0x01,
            BANK_2                        = 0x02,
            BANK_3                        = 0x03,
            BANK_4                        = 0x04,
            BANK_8                        = 0x08,
            BANK_9                        = 0x09
        }

        /// <summary>
        /// Each GPIOnXPIN enum maps pins n0 to n7 to the values 0 to 7. The group comes from the
        /// enum type and the pin from the value; for example, GP53_PIN is 3.
        /// </summary>
        public enum GPIO0XPIN
        {
            GP0_PIN = 0x00,
            GP1_PIN = 0x01,
            GP2_PIN = 0x02,
            GP3_PIN = 0x03,
            GP4_PIN = 0x04,
            GP5_PIN = 0x05,
            GP6_PIN = 0x06,
            GP7_PIN = 0x07,
        }
        public enum GPIO1XPIN
        {
            GP10_PIN = 0x00,
            GP11_PIN = 0x01,
            GP12_PIN = 0x02,
            GP13_PIN = 0x03,
            GP14_PIN = 0x04,
            GP15_PIN = 0x05,
            GP16_PIN = 0x06,
            GP17_PIN = 0x07,
        }
        public enum GPIO2XPIN
        {
            GP20_PIN = 0x00,
            GP21_PIN = 0x01,
            GP22_PIN = 0x02,
            GP23_PIN = 0x03,
            GP24_PIN = 0x04,
            GP25_PIN = 0x05,
            GP26_PIN = 0x06,
            GP27_PIN = 0x07,
        }
        public enum GPIO3XPIN
        {
            GP30_PIN = 0x00,
            GP31_PIN = 0x01,
            GP32_PIN = 0x02,
            GP33_PIN = 0x03,
            GP34_PIN = 0x04,
            GP35_PIN = 0x05,
            GP36_PIN = 0x06,
            GP37_PIN = 0x07,
        }
        public enum GPIO4XPIN
        {
            GP40_PIN = 0x00,
            GP41_PIN = 0x01,
            GP42_PIN = 0x02,
            GP43_PIN = 0x03,
            GP44_PIN = 0x04,
            GP45_PIN = 0x05,
            GP46_PIN = 0x06,
            GP47_PIN = 0x07,
        }
        public enum GPIO5XPIN
        {
            GP50_PIN = 0x00,
            GP51_PIN = 0x01,
            GP52_PIN = 0x02,
            GP53_PIN = 0x03,
            GP54_PIN = 0x04,
            GP55_PIN = 0x05,
            GP56_PIN = 0x06,
            GP57_PIN = 0x07,
        }
        public enum GPIO6XPIN
        {
            GP60_PIN = 0x00,
            GP61_PIN = 0x01,
            GP62_PIN = 0x02,
            GP63_PIN = 0x03,
            GP64_PIN = 0x04,
            GP65_PIN = 0x05,
            GP66_PIN = 0x06,
            GP67_PIN = 0x07,
        }
        public enum GPIO7XPIN
        {
            GP70_PIN = 0x00,
            GP71_PIN = 0x01,
            GP72_PIN = 0x02,
            GP73_PIN = 0x03,
            GP74_PIN = 0x04,
            GP75_PIN = 0x05,
            GP76_PIN = 0x06,
            GP77_PIN = 0x07,
        }
        public enum GPIO8XPIN
        {
            GP80_PIN = 0x00,
            GP81_PIN = 0x01,
            GP82_PIN = 0x02,
            GP83_PIN = 0x03,
            GP84_PIN = 0x04,
            GP85_PIN = 0x05,
            GP86_PIN = 0x06,
            GP87_PIN = 0x07,
        }
    }
}
