/*
 * Groups named constants for a hardware monitor chip into nested enums: fan, voltage and
 * temperature IDs, fan-control entries, default-value slots and eight GPIO pin groups. The class
 * has no fields and an empty constructor.
 */
using Microsoft.Win32;
using CommandCenter;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    /// <summary>
    /// Fintek電路監控服務Class
    /// </summary>
    class Fintek
    {
        #region struct for Fintek_Dag
        /// <summary>
        /// FanID
        /// </summary>
        public enum FanID
        {
            /// <summary>
            /// Fan IDs are spaced 0x10 apart, and each FANn_EXPECT entry in FanControl sits 3 above
            /// its fan: FAN2 is 0xB0 and FAN2_EXPECT is 0xB3.
            /// </summary>
            FAN1 = 0xA0,
            FAN2 = 0xB0,
            FAN3 = 0xC0,
        }

        /// <summary>
        /// Voltage
        /// </summary>
        public enum VoltID
        {
            /// <summary>
            /// Nine consecutive IDs from 0x20 to 0x28.
            /// </summary>
            VCC3V = 0x20,
            V1 = 0x21,
            V2 = 0x22,
            V3 = 0x23,
            V4 = 0x24,
            V5 = 0x25,
            V6 = 0x26,
            VSB3V = 0x27,
            VBAT = 0x28,
        }

        /// <summary>
        /// Temperature
        /// </summary>
        public enum TemperatureID
        {
            /// <summary>
            /// Temperature1 to 3 step by 2 (0x72, 0x74, 0x76), but 4, 5 and 6 are 0x7E, 0x7A and
            /// 0x79, so no value can be computed from its temperature number.
            /// </summary>
            Temperature1 = 0x72,
            Temperature2 = 0x74,
            Temperature3 = 0x76,
            Temperature4 = 0x7E,
            Temperature5 = 0x7A,
            Temperature6 = 0x79,
        }

        /// <summary>
        /// FanControl
        /// </summary>
        public enum FanControl
        {
            /// <summary>
            /// FAN_TYPE and FAN_EXPECT are single entries; the per-fan EXPECT entries follow the
            /// FanID spacing.
            /// </summary>
            FAN_TYPE = 0x94,
            FAN_EXPECT = 0x96,
            FAN1_EXPECT = 0xA3,
            FAN2_EXPECT = 0xB3,
            FAN3_EXPECT = 0xC3,
        }

        /// <summary>
        /// Temperature, Voltage, Fan Default Values
        /// </summary>
        public enum DefaultValue
        {
            /// <summary>
            /// Sixteen consecutive slots 0x00-0x0F. FanMode comes first, then four per fan in the
            /// order SPEED5, SPEED2, TEMP3, TEMP1, then one EXPECT per fan. Fan n's first slot is
            /// 4n-3, so FAN3_TEMP_SPEED5 is 0x09.
            /// </summary>
            FanMode = 0x00,
            FAN1_TEMP_SPEED5 = 0x01,
            FAN1_TEMP_SPEED2 = 0x02,
            FAN1_TEMP3 = 0x03,
            FAN1_TEMP1 = 0x04,
            FAN2_TEMP_SPEED5 = 0x05,
            FAN2_TEMP_SPEED2 = 0x06,
            FAN2_TEMP3 = 0x07,
            FAN2_TEMP1 = 0x08,
            FAN3_TEMP_SPEED5 = 0x09,
            FAN3_TEMP_SPEED2 = 0x0A,
            FAN3_TEMP3 = 0x0B,
            FAN3_TEMP1 = 0x0C,
            FAN1_EXPECT = 0x0D,
            FAN2_EXPECT = 0x0E,
            FAN3_EXPECT = 0x0F,
        }

        #region GPIO
        /// <summary>
        /// GPIO
        /// </summary>
        public enum GPIO0XPIN
        {
            /// <summary>
            /// Each GPIO group numbers its eight pins 0-7, so the same number repeats across groups
            /// and only the enum type tells them apart.
            /// </summary>
            GP0_PIN = 0,
            GP1_PIN = 1,
            GP2_PIN = 2,
            GP3_PIN = 3,
            GP4_PIN = 4,
            GP5_PIN = 5,
            GP6_PIN = 6,
            GP7_PIN = 7,
        }

        public enum GPIO1XPIN
        {
            GP10_PIN = 0,
            GP11_PIN = 1,
            GP12_PIN = 2,
            GP13_PIN = 3,
            GP14_PIN = 4,
            GP15_PIN = 5,
            GP16_PIN = 6,
            GP17_PIN = 7,
        }

        public enum GPIO2XPIN
        {
            GP20_PIN = 0,
            GP21_PIN = 1,
            GP22_PIN = 2,
            GP23_PIN = 3,
            GP24_PIN = 4,
            GP25_PIN = 5,
            GP26_PIN = 6,
            GP27_PIN = 7,
        }

        public enum GPIO3XPIN
        {
            GP30_PIN = 0,
            GP31_PIN = 1,
            GP32_PIN = 2,
            GP33_PIN = 3,
            GP34_PIN = 4,
            GP35_PIN = 5,
            GP36_PIN = 6,
            GP37_PIN = 7,
        }

        public enum GPIO4XPIN
        {
            GP40_PIN = 0,
            GP41_PIN = 1,
            GP42_PIN = 2,
            GP43_PIN = 3,
            GP44_PIN = 4,
            GP45_PIN = 5,
            GP46_PIN = 6,
            GP47_PIN = 7,
        }

        public enum GPIO5XPIN
        {
            GP50_PIN = 0,
            GP51_PIN = 1,
            GP52_PIN = 2,
            GP53_PIN = 3,
            GP54_PIN = 4,
            GP55_PIN = 5,
            GP56_PIN = 6,
            GP57_PIN = 7,
        }

        public enum GPIO6XPIN
        {
            GP60_PIN = 0,
            GP61_PIN = 1,
            GP62_PIN = 2,
            GP63_PIN = 3,
            GP64_PIN = 4,
            GP65_PIN = 5,
            GP66_PIN = 6,
            GP67_PIN = 7,
        }

        public enum GPIO7XPIN
        {
            GP70_PIN = 0,
            GP71_PIN = 1,
            GP72_PIN = 2,
            GP73_PIN = 3,
            GP74_PIN = 4,
            GP75_PIN = 5,
            GP76_PIN = 6,
            GP77_PIN = 7,
        }

        #endregion

        #endregion

        /// <summary>
        /// Empty constructor; the type carries only its nested enums.
        /// </summary>
        public Fintek()
        {

        }
    }
}
