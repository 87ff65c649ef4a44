namespace ExtensionMethods
{
    /// <summary>
    /// Types shared by the board classes and the pages: the DIMM data record, the hardware
    /// monitor indexes and the DDR timing items.
    /// </summary>
    public static class MyExtensions
    {
        public class DDRData
        {
        }

        /// <summary>
        /// Hardware monitor inputs, numbered as in their names (fan3_index is fan 3, in10_index
        /// is input 10); the inputs of the fourth monitor chip sit at 0x400 + n.
        /// </summary>
        public enum HardwareIndex
        {
            fan3_index = 3,
            fan4_index = 4,
            in10_index = 10,
            in13_index = 13,
            in14_index = 14,
            hw4in10_index = 0x400 + 10,
            hw4in13_index = 0x400 + 13,
            hw4in14_index = 0x400 + 14,
            hw4in15_index = 0x400 + 15,
            hw4in17_index = 0x400 + 17,
            // the three differential inputs that hw1_GetVINVoltage reads (17, 18, 19)
            voltdiff0_index = 17,
            voltdiff1_index = 18,
            voltdiff2_index = 19
        }

        /// <summary>
        /// The two timing codes the board's DDR timing helper answers itself: the channel list
        /// and the slot list (the 0 and 81 other boards test).
        /// </summary>
        public enum DDRTiming
        {
            DDRCHANNEL1 = 0,
            DDRMEMORYTIMING = 0x51
        }
    }

    /// <summary>
    /// Items of the X79 board tables (SystemInfor/OC_HW_Item keys of that generation).
    /// </summary>
    public enum SYSTEMINFOR
    {
        VOL_GPURATIO,
        PLL_Voltage_Override,
        CPU_Ratio,
        BASECLOCK,
        CPU_CORE_VOLTAGE,
        SA_CORE_VOLTAGE,
        DDR_CHAB_VOLTAGE,
        DDR_CHCD_VOLTAGE,
        PCH_CORE_VOLTAGE,
        CORE_PLL_VOLTAGE,
        DDR_CHA_CA_VREF_VOLTAGE,
        DDR_CHB_CA_VREF_VOLTAGE,
        DDR_CHC_CA_VREF_VOLTAGE,
        DDR_CHD_CA_VREF_VOLTAGE,
        DDR_CHA_DQ_VREF_VOLTAGE,
        DDR_CHB_DQ_VREF_VOLTAGE,
        DDR_CHC_DQ_VREF_VOLTAGE,
        DDR_CHD_DQ_VREF_VOLTAGE,
        PCH_VOLTAGE,
        PCH_VOLTAGE_1_5V,
        CPU_FAN_THRESHOLD,
        CPU_PHASE,
        CPU_IO_PHASE,
        DDR_CHAB_PHASE,
        DDR_CHCD_PHASE,
        PHASECFG4,
        DrMOS,
        CPU_FAN,
        SYSTEM_FAN_1,
        SYSTEM_FAN_2,
        SYSTEM_FAN_3,
        SYSTEM_FAN_4,
        VOL_GPUFREQ,
        SENSOR_VCCCORE,
        SENSOR_SA,
        SENSOR_B,
        SENSOR_C,
        SENSOR_D,
        SENSOR_E,
        SYSTEM_FAN_5,
        TEMP_SYS,
        VOL_PHASECFG1,
        VOL_PHASECFG2,
        VOL_PHASECFG3,
        VOL_PHASECFG4,
        VOL_PHASECFG5,
        VOL_PHASECFG6,
        VOL_PHASELED1,
        VOL_PHASELED2,
        VOL_PHASELED3,
        VOL_PHASELED4,
        VOL_PHASELED5,
        VOL_PHASELED6,
        VOL_PHASELED7,
        CPU_TURBO_BOOST_TECHNOLOGY,
        CPU_TURBO_MODE,
        PERFORMANCE_MODE,
        HW_CPU_5V_SWITCH,
        HW_FAN_QUITE_MODE,
        NB,
        NBID,
        SB,
        SBID,
        COM1,
        COM2,
        CK_SCLK,
        CPU_CORE_CHANGE,
        MINIMUM_MEMORY_SIZE,
        DDR_VREF,
        CPU_DIRECTOC_SUPPORT,
        CPU_DIRECTOC_ENABLE_FLAG,
        FBD_HANG_BIT
    }

    public enum GPMode
    {
        BALANCED,
        SILENCE,
        MORE
    }

    public enum SCE
    {
        SZ
    }
}
