namespace CommandCenter.Common
{
    /// <summary>
    /// Codes for several drivers share one enum, so values repeat across groups, and most groups
    /// restart at 147. A code has meaning only for the driver it is sent to. For a repeated value,
    /// ToString and Enum.GetName may return a name from another group. A switch cannot hold case
    /// labels for two members with the same value.
    /// </summary>
    public enum ServiceCommand : int
    {
        // User - defined message codes for CPU_Driver
        WM_GET_BIOS = 155, // 0x0000009B
        /// <summary>
        /// Each of these compares equal to the member from another group that has the same number,
        /// e.g. WM_GET_BIOSB == WM_AOD_MSG == WM_READ_MEMORY.
        /// </summary>
        WM_GET_BIOSB = 156, // 0x0000009C
        WM_GET_BIOSC = 157, // 0x0000009D
        WM_GET_BIOSHM = 158, // 0x0000009E
        WM_GET_TIMING_VALUE = 159, // 0x0000009F
        WM_GET_BIOS_DEFAULT = 160, // 0x000000A0
        WM_SET_BIOS = 161, // 0x000000A1
        WM_SET_BIOSC = 162, // 0x000000A2
        WM_SET_BIOSB = 163, // 0x000000A3
        WM_SET_BIOSG = 164, // 0x000000A4
        WM_WRITE_BIOS = 165, // 0x000000A5
        WM_STOP_MSG = 147, // 0x00000093
        WM_START_MSG = 148, // 0x00000094
        WM_RUN_SERVICE_MSG = 153, // 0x00000099
        WM_STOP_SERVICE_MSG = 154, // 0x0000009A
        /// <summary>
        /// Reuses 155 to 161 from the BIOS codes just above. WM_HPET_MSG and WM_GET_BIOS are the
        /// same value and are told apart only by the window they are sent to.
        /// </summary>
        WM_HPET_MSG = 155, // 0x0000009B
        WM_AOD_MSG = 156, // 0x0000009C
        WM_Delete_Reg_MSG = 157, // 0x0000009D
        WM_OPEN_TH_MSG = 158, // 0x0000009E
        WM_CLOSE_TH_MSG = 159, // 0x0000009F
        WM_OPEN_CPU_USAGE_MSG = 160, // 0x000000A0
        WM_CLOSE_CPU_USAGE_MSG = 161, // 0x000000A1

        // User - defined message codes for ebDT101_driver
        WM_RUN_DEL_FILE = 147, // 0x00000093
        /// <summary>
        /// This group runs from 147 to 169 with no gaps.
        /// </summary>
        WM_ENABLE_WIFI = 148, // 0x00000094
        WM_DISABLE_WIFI = 149, // 0x00000095
        WM_GET_HOCIP = 150, // 0x00000096
        WM_WRITE_CMOS = 151, // 0x00000097
        WM_READ_CMOS = 152, // 0x00000098
        WM_WRITE_PCICFG = 153, // 0x00000099
        WM_READ_PCICFG = 154, // 0x0000009A
        WM_READ_MEMORY = 155, // 0x0000009B
        WM_WRITE_MEMORY = 156, // 0x0000009C
        WM_WRITE_MSR = 157, // 0x0000009D
        WM_READ_MSR = 158, // 0x0000009E
        WM_WRITE_IO = 159, // 0x0000009F
        WM_READ_IO = 160, // 0x000000A0
        WM_WRITE_IO_BY_DWORD = 161, // 0x000000A1
        WM_READ_IO_BY_DWORD = 162, // 0x000000A2
        WM_READ_REMOTE_ID = 163, // 0x000000A3
        WM_SAVE_LOAD = 164, // 0x000000A4
        WM_RESTORE_PERF = 165, // 0x000000A5
        WM_WRITE_REG = 166, // 0x000000A6
        WM_WRITE_CONTINUE_REG = 167, // 0x000000A7
        WM_DEL_REG = 168, // 0x000000A8
        WM_RAMDISK_STATUS = 169, // 0x000000A9

        // User - defined message codes for smbusDT101_driver
        WM_BYTE_WRITE = 147, // 0x00000093
        WM_BYTE_READ = 148, // 0x00000094
        WM_CONTINUE_BYTE_READ = 149, // 0x00000095
        WM_WORD_BLCOK_WRITE = 150, // 0x00000096
        WM_WORD_BLOCK_READ = 151, // 0x00000097
        WM_SMB_START_SERVICE = 152, // 0x00000098
        /// <summary>
        /// 153 is not used in this group, so the numbering jumps from 152 to 154.
        /// </summary>
        WM_WORD_BLCOK_WRITE2 = 154, // 0x0000009A
        WM_WORD_BLOCK_READ2 = 155, // 0x0000009B

        // User - defined message codes for Microcode_Driver
        WM_SET_MAILBOX = 147, // 0x00000093
        WM_GET_MAILBOX = 148, // 0x00000094
        WM_SET_MAILBOX_OFFSET = 149, // 0x00000095
        WM_GET_MAILBOX_OFFSET = 150, // 0x00000096
        WM_CPU_DEFAULT_MSG = 151, // 0x00000097
        WM_CPUID_MSG = 152, // 0x00000098
        WM_READ_SMU_MSG = 153, // 0x00000099
        WM_CPU_WRITE_MSR = 154, // 0x0000009A
        WM_CPU_READ_MSR = 155, // 0x0000009B
        WM_CPU_START_SERVICE = 156, // 0x0000009C
        /// <summary>
        /// 157 to 159 are not used in this group.
        /// </summary>
        WM_RESET_CPU_RATIO = 160, // 0x000000A0
        WM_SET_CPU_CLOCK = 161, // 0x000000A1

        // User - defined message codes for NV_Driver
        WM_SET_CLOCK_VALUE = 147, // 0x00000093
        WM_CLOCK_START_SERVICE = 148, // 0x00000094
        /// <summary>
        /// 149 is not used in this group.
        /// </summary>
        WM_RESET_CPU_FREQ = 150, // 0x00000096
        WM_GET_SET_BCLK_VALUE = 151, // 0x00000097

        // User - defined message codes for RTCDT101_driver
        WM_SUPERIO_DEFAULT_MSG = 147, // 0x00000093
        WM_SET_FAN_MODE = 148, // 0x00000094
        WM_SET_NFAN_MODE = 149, // 0x00000095
        WM_SET_NFAN_MODE2 = 150, // 0x00000096
        WM_GET_FAN_MODE = 151, // 0x00000097
        WM_GET_NFAN_MODE = 152, // 0x00000098
        WM_GET_FAN_MODE_1 = 153, // 0x00000099
        WM_GET_FAN_MODE_3 = 154, // 0x0000009A
        WM_GET_FAN_MODE_4 = 155, // 0x0000009B
        WM_SET_FAN_CONTROL = 156, // 0x0000009C
        WM_SET_NFAN_CONTROL = 157, // 0x0000009D
        WM_SET_FAN_CONTROL_1 = 158, // 0x0000009E
        WM_SET_FAN_CONTROL_2 = 159, // 0x0000009F
        WM_SET_FAN_CONTROL_2_2 = 160, // 0x000000A0
        WM_SET_FAN_CONTROL_3 = 161, // 0x000000A1
        WM_SET_FAN_CONTROL_4 = 162, // 0x000000A2
        WM_GET_FAN_CONTROL = 163, // 0x000000A3
        WM_GET_NFAN_CONTROL = 164, // 0x000000A4
        WM_GET_FAN_CONTROL_1 = 165, // 0x000000A5
        WM_GET_FAN_CONTROL_2 = 166, // 0x000000A6
        WM_GET_FAN_CONTROL_3 = 167, // 0x000000A7
        WM_GET_FAN_CONTROL_4 = 168, // 0x000000A8
        WM_GET_FAN_CONTROL_5 = 169, // 0x000000A9
        /// <summary>
        /// Codes from 170 to 214 occur only in this group, so they are the only values in this enum
        /// with a single name.
        /// </summary>
        WM_SET_FAN_FREE_CONTROL = 170, // 0x000000AA
        WM_SET_NFAN_FREE_CONTROL = 171, // 0x000000AB
        WM_SET_FAN_SPEED_CONTROL_1 = 172, // 0x000000AC
        WM_SET_FAN_SPEED_CONTROL_2 = 173, // 0x000000AD
        WM_SET_FAN_SPEED_CONTROL_3 = 174, // 0x000000AE
        WM_SET_FAN_SPEED_CONTROL_4 = 175, // 0x000000AF
        WM_GET_FAN_SPEED_CONTROL_1 = 176, // 0x000000B0
        WM_GET_FAN_SPEED_CONTROL_2 = 177, // 0x000000B1
        WM_GET_FAN_SPEED_CONTROL_3 = 178, // 0x000000B2
        WM_GET_FAN_SPEED_CONTROL_4 = 179, // 0x000000B3
        WM_GET_FAN_SPEED_CONTROL_5 = 180, // 0x000000B4
        WM_SET_FAN_TEMP_CONTROL = 181, // 0x000000B5
        WM_SET_FAN_TEMP_CONTROL_1 = 182, // 0x000000B6
        WM_SET_FAN_TEMP_CONTROL_2 = 183, // 0x000000B7
        WM_SET_FAN_TEMP_CONTROL_3 = 184, // 0x000000B8
        WM_SET_FAN_TEMP_CONTROL_4 = 185, // 0x000000B9
        WM_GET_FAN_TEMP_CONTROL_1 = 186, // 0x000000BA
        WM_GET_FAN_TEMP_CONTROL_2 = 187, // 0x000000BB
        WM_GET_FAN_TEMP_CONTROL_3 = 188, // 0x000000BC
        WM_GET_FAN_TEMP_CONTROL_4 = 189, // 0x000000BD
        WM_GET_FAN_TEMP_CONTROL_5 = 190, // 0x000000BE
        WM_SET_SMART_FAN_SPEED_1 = 191, // 0x000000BF
        WM_SET_SMART_FAN_SPEED_2 = 192, // 0x000000C0
        WM_SET_SMART_FAN_SPEED_3 = 193, // 0x000000C1
        WM_SET_SMART_FAN_SPEED_4 = 194, // 0x000000C2
        WM_SET_SMART_FAN_SPEED_5 = 195, // 0x000000C3
        WM_SET_SMART_FAN_SPEED_6 = 196, // 0x000000C4
        WM_SET_SMART_FAN_SPEED_7 = 197, // 0x000000C5
        WM_SET_NAUTO_FAN_1 = 198, // 0x000000C6
        WM_SET_NAUTO_FAN_2 = 199, // 0x000000C7
        WM_SET_NAUTO_FAN_3 = 200, // 0x000000C8
        WM_SET_AUTO_FAN = 201, // 0x000000C9
        WM_GET_GPIO = 202, // 0x000000CA
        WM_GET_OUTPUT_GPIO = 203, // 0x000000CB
        WM_ENABLE_GPIO = 204, // 0x000000CC
        WM_DRIVER_ENABLE_GPIO = 205, // 0x000000CD
        WM_SET_OUTPUT_GPIO = 206, // 0x000000CE
        WM_SET_VTT = 207, // 0x000000CF
        WM_SET_VTT2 = 208, // 0x000000D0
        WM_SET_VSYS = 209, // 0x000000D1
        WM_SET_VSYS2 = 210, // 0x000000D2
        WM_SET_VRAM = 211, // 0x000000D3
        WM_SET_VRAM2 = 212, // 0x000000D4
        WM_READ_SUPERIO = 213, // 0x000000D5
        WM_WRITE_SUPERIO = 214, // 0x000000D6

        // User - defined message codes for X79DDR_Driver
        WM_DDR_DEFAULT_MSG = 147, // 0x00000093
        WM_DDR_START_SERVICE = 148, // 0x00000094
        /// <summary>
        /// 149 is not used in this group.
        /// </summary>
        WM_GET_RANGE = 150, // 0x00000096
        WM_GET_VALUE = 151, // 0x00000097
        WM_GET_DDR_DATA = 152, // 0x00000098
        WM_SET_VALUE = 153, // 0x00000099
        WM_GET_X79_VALUE = 154, // 0x0000009A

        // User - defined message codes for X99DDR_Driver
        WM_GET_DDR4_SPD = 167, // 0x000000A7
        /// <summary>
        /// Also equal to WM_DEL_REG and WM_GET_FAN_CONTROL_4.
        /// </summary>
        WM_SET_AM4_TIMMING = 168, // 0x000000A8
    }
}
