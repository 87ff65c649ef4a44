/*
 * Groups the numeric constants for one chip as nested enums: per-fan and per-temperature values,
 * smart-fan curve points, fan target and speed-control values, voltage inputs, and indices into a
 * default-value table. The class has no fields or logic, and its constructor does nothing.
 */
namespace CommandCenter.Class
{
    class NCT6683D
    {
        public NCT6683D() { }

        /// <summary>
        /// Members step by 2 from 0x40 to 0x4E, giving each fan a two-byte slot; FAN7 is 0x40 + 7×2
        /// = 0x4E.
        /// </summary>
        public enum FanID
        {
            FAN0 = 0x40,
            FAN1 = 0x42,
            FAN2 = 0x44,
            FAN3 = 0x46,
            FAN4 = 0x48,
            FAN5 = 0x4A,
            FAN6 = 0x4C,
            FAN7 = 0x4E
        }

        /// <summary>
        /// Plain indices 0 to 7, matching the fan number used in FanID.
        /// </summary>
        public enum FanID_Mode
        {
            FAN0_Mode = 0x0,
            FAN1_Mode = 0x1,
            FAN2_Mode = 0x2,
            FAN3_Mode = 0x3,
            FAN4_Mode = 0x4,
            FAN5_Mode = 0x5,
            FAN6_Mode = 0x6,
            FAN7_Mode = 0x7
        }

        /// <summary>
        /// Uses the same two-step spacing as FanID but starts at 0, so TEMP_n equals n×2; for
        /// example, TEMP_5 is 0x0A.
        /// </summary>
        public enum TempID
        {
            TEMP_0 = 0x00,
            TEMP_1 = 0x02,
            TEMP_2 = 0x04,
            TEMP_3 = 0x06,
            TEMP_4 = 0x08,
            TEMP_5 = 0x0A,
            TEMP_6 = 0x0C,
            TEMP_7 = 0x0E
        }

        public enum SmartFanTemp
        {
            SM_TEMP_1 = 0x00,
            SM_TEMP_2 = 0x01,
            SM_TEMP_3 = 0x02,
            SM_TEMP_4 = 0x03,
            SM_TEMP_5 = 0x04,
            SM_TEMP_6 = 0x05,
            SM_TEMP_7 = 0x06,
        }

        /// <summary>
        /// The seven temperature points above are consecutive from 0x00 to 0x06. The speed points
        /// start right after, at 0x07, and step by 2, so SM_SPEED_n = 0x05 + 2n. The two sets never
        /// overlap.
        /// </summary>
        public enum SmartFanSpeed
        {
            SM_SPEED_1 = 0x07,
            SM_SPEED_2 = 0x09,
            SM_SPEED_3 = 0x0B,
            SM_SPEED_4 = 0x0D,
            SM_SPEED_5 = 0x0F,
            SM_SPEED_6 = 0x11,
            SM_SPEED_7 = 0x13,
        }

        /// <summary>
        /// One consecutive value per fan, equal to 0x28 plus the fan number.
        /// </summary>
        public enum FanControl
        {
            FAN0_EXPECT = 0x28,
            FAN1_EXPECT = 0x29,
            FAN2_EXPECT = 0x2A,
            FAN3_EXPECT = 0x2B,
            FAN4_EXPECT = 0x2C,
            FAN5_EXPECT = 0x2D,
            FAN6_EXPECT = 0x2E,
            FAN7_EXPECT = 0x2F
        }

        public enum SpeedControl
        {
            SPEED_0 = 0x60,
            SPEED_1 = 0x61,
            SPEED_2 = 0x62,
            SPEED_3 = 0x63,
            SPEED_4 = 0x64,
            SPEED_5 = 0x65,
            SPEED_6 = 0x66,
            SPEED_7 = 0x67
        }

        /// <summary>
        /// Overlaps SpeedControl from 0x60 to 0x67; for example, VCC and SPEED_0 are both 0x60. The
        /// enum type, not the number, tells which one is meant.
        /// </summary>
        public enum VINID
        {
            VCC = 0x60,
            VSB = 0x61,
            AVSB = 0x62,
            VTT = 0x63,
            VBAT = 0x64,
            VREF = 0x65,
            VIN0 = 0x66,
            VIN1 = 0x67,
            VIN2 = 0x68,
            VIN3 = 0x69,
            VIN4 = 0x6A,
            VIN5 = 0x6B,
            VIN6 = 0x6C,
            VIN7 = 0x6D,
            VIN8 = 0x6E,
            VIN9 = 0x6F,
            VIN10 = 0x70,
            VIN11 = 0x71,
            VIN12 = 0x72,
            VIN13 = 0x73,
            VIN14 = 0x74,
            VIN15 = 0x75,
            VIN16 = 0x76,
        }

        /// <summary>
        /// These are table indices, not offsets. Fans 0 to 2 each get five entries starting at
        /// 5×fan, and D_FanMode follows at 15. For example, D_FAN2_LOWTEMP = 5×2 + 3 = 13.
        /// </summary>
        public enum DefaultValue
        {
            D_FAN0_EXPECT = 0,
            D_FAN0_MINSPEED = 1,
            D_FAN0_MAXSPEED = 2,
            D_FAN0_LOWTEMP = 3,
            D_FAN0_HIGHTEMP = 4,
            D_FAN1_EXPECT = 5,
            D_FAN1_MINSPEED = 6,
            D_FAN1_MAXSPEED = 7,
            D_FAN1_LOWTEMP = 8,
            D_FAN1_HIGHTEMP = 9,
            D_FAN2_EXPECT = 10,
            D_FAN2_MINSPEED = 11,
            D_FAN2_MAXSPEED = 12,
            D_FAN2_LOWTEMP = 13,
            D_FAN2_HIGHTEMP = 14,
            D_FanMode = 15
        }
    }
}
