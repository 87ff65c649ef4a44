/*
 * Holds numeric codes as nested enums: voltage inputs, temperature channels, fan channels and
 * fan-control entries, eight GPIO pin groups, and a DefaultValue numbering. The class keeps no
 * state and its constructor does nothing. Codes within an enum are not always ordered or evenly
 * spaced, so look each one up by its member instead of deriving it from another.
 */
namespace CommandCenter.Class
{
    class Fintek
    {
        /// <summary>
        /// Contiguous, from 0x20 for VCC3V through 0x28 for VBAT.
        /// </summary>
        public enum VoltID
        {
            VCC3V = 0x20,
            V1 = 0x21,
            V2 = 0x22,
            V3 = 0x23,
            V4 = 0x24,
            V5 = 0x25,
            V6 = 0x26,
            VSB3V = 0x27,
            VBAT = 0x28
        }

        /// <summary>
        /// Temperature4 (0x7E) sits above Temperature5 (0x7A) and Temperature6 (0x79), while the
        /// first three step by two from 0x72.
        /// </summary>
        public enum TemperatureID
        {
            Temperature1 = 0x72,
            Temperature2 = 0x74,
            Temperature3 = 0x76,
            Temperature4 = 0x7E,
            Temperature5 = 0x7A,
            Temperature6 = 0x79
        }

        /// <summary>
        /// Small ordinals, not hex codes. FanMode is 0, each fan takes four consecutive numbers
        /// (FAN2 covers 5 to 8), and FAN1_EXPECT to FAN3_EXPECT follow at 13 to 15.
        /// </summary>
        public enum DefaultValue
        {
            FAN1_TEMP_SPEED5 = 1,
            FAN1_TEMP_SPEED2 = 2,
            FAN1_TEMP3 = 3,
            FAN1_TEMP1 = 4,
            FAN2_TEMP_SPEED5 = 5,
            FAN2_TEMP_SPEED2 = 6,
            FAN2_TEMP3 = 7,
            FAN2_TEMP1 = 8,
            FAN3_TEMP_SPEED5 = 9,
            FAN3_TEMP_SPEED2 = 10,
            FAN3_TEMP3 = 11,
            FAN3_TEMP1 = 12,
            FAN1_EXPECT = 13,
            FAN2_EXPECT = 14,
            FAN3_EXPECT = 15,
            FanMode = 0
        }

        /// <summary>
        /// Every GPIO group numbers its pins 0 to 7, so values repeat across groups. GP13_PIN and
        /// GP3_PIN are both 3, and only the enum type tells them apart.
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

        /// <summary>
        /// Each FANn_EXPECT here equals the matching FanID plus 3: 0xA3, 0xB3 and 0xC3.
        /// </summary>
        public enum FanControl
        {
            FAN_TYPE = 0x94,
            FAN_EXPECT = 0x96,
            FAN1_EXPECT = 0xA3,
            FAN2_EXPECT = 0xB3,
            FAN3_EXPECT = 0xC3
        }

        public enum FanID
        {
            FAN1 = 0xA0,
            FAN2 = 0xB0,
            FAN3 = 0xC0
        }

        public Fintek()
        {
        }
    }
}
