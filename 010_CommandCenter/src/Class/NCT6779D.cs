/*
 * Holds nested enums of numeric codes under the name NCT6779D: bank numbers, voltage and
 * temperature inputs, fan counters, per-fan bank and field codes, a per-bank DefaultValue
 * numbering, a separate set of voltage and sensor indices, and nine GPIO pin groups. The class has
 * no state and its constructor is empty. The bank entries in nFanControl carry the same values as
 * BANK_1, BANK_2, BANK_3 and BANK_8 to BANK_B, and DefaultValue covers those same seven banks.
 */
namespace CommandCenter.Class
{
    class NCT6779D
    {
        /// <summary>
        /// Not contiguous: 5, 6 and 7 are absent, so the members run 0 to 4 and then 8 to 0xB.
        /// </summary>
        public enum BANK
        {
            BANK_0 = 0x0,
            BANK_1 = 0x1,
            BANK_2 = 0x2,
            BANK_3 = 0x3,
            BANK_4 = 0x4,
            BANK_8 = 0x8,
            BANK_9 = 0x9,
            BANK_A = 0xA,
            BANK_B = 0xB
        }

        /// <summary>
        /// Mostly contiguous from 0x80, with no member at 0x8F or 0x96. nBIOSCPUTIN (0xF0),
        /// nAM4CPUTIN (0x9) and nPCH (0x00) fall outside that run. Numbers in the names do not
        /// follow the codes: nV0 is 0x84, nV1 is 0x81 and nV2 is 0x8C.
        /// </summary>
        public enum nVoltID
        {
            nVCORE = 0x80,
            nV1 = 0x81,
            nAVCC = 0x82,
            nV3VCC = 0x83,
            nV0 = 0x84,
            nV8 = 0x85,
            nV4 = 0x86,
            nV3VSB = 0x87,
            nVBAT = 0x88,
            nVTT = 0x89,
            nV5 = 0x8A,
            nV6 = 0x8B,
            nV2 = 0x8C,
            nV3 = 0x8D,
            nV7 = 0x8E,
            nSYSTIN = 0x90,
            nCPUTIN = 0x91,
            nAUXTIN0 = 0x92,
            nAUXTIN1 = 0x93,
            nAUXTIN2 = 0x94,
            nAUXTIN3 = 0x95,

            nBIOSSYSTIN = 0x97,
            nBIOSCPUTIN = 0xF0,

            nAM4CPUTIN = 0x9,

            nPCH = 0x00
        }

        /// <summary>
        /// Odd codes two apart from 0x73, so nTemperatureN is 0x71 + 2N; for example, nTemperature4
        /// is 0x79.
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
        /// Two apart from 0xC0 through nFAN6 at 0xCA, then nFAN7 jumps to 0xCE, skipping 0xCC.
        /// </summary>
        public enum nFanID
        {
            nFAN1 = 0xC0,
            nFAN2 = 0xC2,
            nFAN3 = 0xC4,
            nFAN4 = 0xC6,
            nFAN5 = 0xC8,
            nFAN6 = 0xCA,
            nFAN7 = 0xCE
        }

        /// <summary>
        /// Mixes three kinds of value: per-fan bank numbers, the fields nFAN_TEMP, nFAN_MODE and
        /// nFAN_CONTROL shared by all fans, and per-fan speed codes. C# lets members share a value,
        /// so nFAN1_BANK and nFAN1_SPEED are both 1, nFAN_MODE and nFAN2_BANK are both 2, and
        /// nFAN_CONTROL and nFAN5_BANK are both 9. ToString or a switch on this type therefore
        /// cannot tell such members apart.
        /// </summary>
        public enum nFanControl
        {
            nFAN1_BANK = 0x1,
            nFAN2_BANK = 0x2,
            nFAN3_BANK = 0x3,
            nFAN4_BANK = 0x8,
            nFAN5_BANK = 0x9,
            nFAN6_BANK = 0xA,
            nFAN7_BANK = 0xB,
            nFAN_TEMP = 0x00,
            nFAN_MODE = 0x02,
            nFAN_CONTROL = 0x09,
            nFAN1_SPEED = 0x01,
            nFAN2_SPEED = 0x03,
            nFAN3_SPEED = 0x11,
            nFAN4_SPEED = 0x13,
            nFAN5_SPEED = 0x15,
            nFAN6_SPEED = 0x17,
            nFAN7_SPEED = 0x29
        }

        /// <summary>
        /// Ordinals 0 to 69, nine per bank: fan mode, four speed points, then four temperature
        /// points. The bank at position k (0 for BANK_1 through 6 for BANK_B) starts at 9k, and the
        /// seven per-bank speed entries follow from 63. For example, BANK_8 is position 3, so
        /// BANK_8_FanMode is 27 and BANK_8_TEMP1 is 35.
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


            BANK_A_FanMode = 45,
            BANK_A_TEMP_SPEED5 = 46,
            BANK_A_TEMP_SPEED4 = 47,
            BANK_A_TEMP_SPEED3 = 48,
            BANK_A_TEMP_SPEED1 = 49,
            BANK_A_TEMP4 = 50,
            BANK_A_TEMP3 = 51,
            BANK_A_TEMP2 = 52,
            BANK_A_TEMP1 = 53,


            BANK_B_FanMode = 54,
            BANK_B_TEMP_SPEED5 = 55,
            BANK_B_TEMP_SPEED4 = 56,
            BANK_B_TEMP_SPEED3 = 57,
            BANK_B_TEMP_SPEED1 = 58,
            BANK_B_TEMP4 = 59,
            BANK_B_TEMP3 = 60,
            BANK_B_TEMP2 = 61,
            BANK_B_TEMP1 = 62,


            BANK_1_SPEED = 63,
            BANK_2_SPEED = 64,
            BANK_3_SPEED = 65,
            BANK_8_SPEED = 66,
            BANK_9_SPEED = 67,
            BANK_A_SPEED = 68,
            BANK_B_SPEED = 69
        }

        /// <summary>
        /// Plain indices 0 to 5 rather than hex codes: three voltage entries, then three sensor
        /// entries.
        /// </summary>
        public enum RenesasVoltID
        {
            VOther1 = 0x00,
            VOther2 = 0x01,
            VOther3 = 0x02,
            Sensor1 = 0x03,
            Sensor2 = 0x04,
            Sensor3 = 0x05
        }

        /// <summary>
        /// Like every GPIO group from GPIO0X through GPIO8X, pins are numbered 0 to 7, so the group
        /// is known only from the enum type.
        /// </summary>
        public enum GPIO0XPIN
        {
            GP0_PIN = 0x0,
            GP1_PIN = 0x1,
            GP2_PIN = 0x2,
            GP3_PIN = 0x3,
            GP4_PIN = 0x4,
            GP5_PIN = 0x5,
            GP6_PIN = 0x6,
            GP7_PIN = 0x7
        }

        public enum GPIO1XPIN
        {
            GP10_PIN = 0x0,
            GP11_PIN = 0x1,
            GP12_PIN = 0x2,
            GP13_PIN = 0x3,
            GP14_PIN = 0x4,
            GP15_PIN = 0x5,
            GP16_PIN = 0x6,
            GP17_PIN = 0x7
        }

        public enum GPIO2XPIN
        {
            GP20_PIN = 0x0,
            GP21_PIN = 0x1,
            GP22_PIN = 0x2,
            GP23_PIN = 0x3,
            GP24_PIN = 0x4,
            GP25_PIN = 0x5,
            GP26_PIN = 0x6,
            GP27_PIN = 0x7
        }

        public enum GPIO3XPIN
        {
            GP30_PIN = 0x0,
            GP31_PIN = 0x1,
            GP32_PIN = 0x2,
            GP33_PIN = 0x3,
            GP34_PIN = 0x4,
            GP35_PIN = 0x5,
            GP36_PIN = 0x6,
            GP37_PIN = 0x7
        }

        public enum GPIO4XPIN
        {
            GP40_PIN = 0x0,
            GP41_PIN = 0x1,
            GP42_PIN = 0x2,
            GP43_PIN = 0x3,
            GP44_PIN = 0x4,
            GP45_PIN = 0x5,
            GP46_PIN = 0x6,
            GP47_PIN = 0x7
        }

        public enum GPIO5XPIN
        {
            GP50_PIN = 0x0,
            GP51_PIN = 0x1,
            GP52_PIN = 0x2,
            GP53_PIN = 0x3,
            GP54_PIN = 0x4,
            GP55_PIN = 0x5,
            GP56_PIN = 0x6,
            GP57_PIN = 0x7
        }

        public enum GPIO6XPIN
        {
            GP60_PIN = 0x0,
            GP61_PIN = 0x1,
            GP62_PIN = 0x2,
            GP63_PIN = 0x3,
            GP64_PIN = 0x4,
            GP65_PIN = 0x5,
            GP66_PIN = 0x6,
            GP67_PIN = 0x7
        }

        public enum GPIO7XPIN
        {
            GP70_PIN = 0x0,
            GP71_PIN = 0x1,
            GP72_PIN = 0x2,
            GP73_PIN = 0x3,
            GP74_PIN = 0x4,
            GP75_PIN = 0x5,
            GP76_PIN = 0x6,
            GP77_PIN = 0x7
        }

        public enum GPIO8XPIN
        {
            GP80_PIN = 0x0,
            GP81_PIN = 0x1,
            GP82_PIN = 0x2,
            GP83_PIN = 0x3,
            GP84_PIN = 0x4,
            GP85_PIN = 0x5,
            GP86_PIN = 0x6,
            GP87_PIN = 0x7
        }

        public NCT6779D()
        {

        }

    }
}
