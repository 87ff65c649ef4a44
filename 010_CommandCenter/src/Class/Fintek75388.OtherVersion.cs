/*
 * Gathers constants for a second monitor chip as nested enums. They cover two fans, speed and
 * temperature points, temperature sources, voltages and fan mode. There are no fields and the
 * constructor is empty.
 */
using Microsoft.Win32;
using CommandCenter;
using CommandCenter.Common;

namespace CommandCenter.Class
{
    /// <summary>
    /// Fintek電路監控服務Class for 75388
    /// </summary>
    class Fintek75388
    {
        #region struct for Fintek_Dag
        /// <summary>
        /// FAN
        /// </summary>
        public enum FanID
        {
            /// <summary>
            /// Only two fans, with IDs two apart.
            /// </summary>
            FAN1 = 0x16,
            FAN2 = 0x18,
        }
        public enum SpeedControl
        {
            /// <summary>
            /// Two banks, A4-A8 and B4-B8, five points each, each member named after its own value.
            /// </summary>
            SPEED_A4 = 0xA4,
            SPEED_A5 = 0xA5,
            SPEED_A6 = 0xA6,
            SPEED_A7 = 0xA7,
            SPEED_A8 = 0xA8,
            SPEED_B4 = 0xB4,
            SPEED_B5 = 0xB5,
            SPEED_B6 = 0xB6,
            SPEED_B7 = 0xB7,
            SPEED_B8 = 0xB8,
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
            TEMP_B3 = 0xB3,
        }

        public enum SmartTempSel
        {
            /// <summary>
            /// The MSB and LSB of each source are not adjacent, so each half must be looked up by
            /// name.
            /// </summary>
            TEMP1MSB = 0x14, TEMP1LSB = 0x1a,
            TEMP2MSB = 0x15, TEMP2LSB = 0x1b,
            LOCALTEMPMSB = 0x1C, LOCALTEMPLSB = 0x1D
        }

        /// <summary>
        /// Voltage
        /// </summary>
        public enum VINID
        {
            V1 = 0x11,
            V2 = 0x12,
            V3 = 0x13,
        }

        /// <summary>
        /// FanControl
        /// </summary>
        public enum FanControl
        {
            /// <summary>
            /// Each fan's EXPECT and PWM_DUTY entries are adjacent, and FAN2's pair sits 0x10 above
            /// FAN1's.
            /// </summary>
            FAN1_EXPECT = 0x75,
            FAN2_EXPECT = 0x85,
            FAN1_PWM_DUTY = 0x76,
            FAN2_PWM_DUTY = 0x86,
        }
        public enum FanMode
        {
            ModeID = 0x60,
            FAN_TEMP_SEL = 0x62
        }
        /// <summary>
        /// Temperature, Voltage, Fan Default Values
        /// </summary>
        public enum DefaultValue
        {
            /// <summary>
            /// Only two slots here, one per fan.
            /// </summary>
            FAN1_EXPECT = 0x00,
            FAN2_EXPECT = 0x01,
        }

        #endregion

        public Fintek75388()
        {

        }
    }
}
