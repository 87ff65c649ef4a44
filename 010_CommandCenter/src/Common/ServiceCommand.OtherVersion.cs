/*
 * Gives integer codes to command names, in groups separated by blank lines, and most groups
 * restart at 0x93, so one number stands for several names. A value alone therefore does not tell
 * which group it came from: WM_STOP_MSG, WM_RUN_DEL_FILE, WM_BYTE_WRITE, WM_SET_MAILBOX,
 * WM_SET_CLOCK_VALUE, WM_SUPERIO_DEFAULT_MSG and WM_DDR_DEFAULT_MSG all equal 0x93 and compare
 * equal. Turning such a value back into text, as ToString or Enum.GetName do, gives just one of
 * the names that share it, and a switch cannot hold two case labels with the same value.
 */
namespace CommandCenter.Common
{
    public enum ServiceCommand
    {
        /// <summary>
        /// This group runs without gaps from 0x9B to 0xA3, with WM_SET_BIOSC at 0xA0 and
        /// WM_SET_BIOSB at 0xA1, so the suffix letters do not follow value order. Each of these
        /// values also names members further down; 0x9B, for example, is also WM_READ_MEMORY,
        /// WM_WORD_BLOCK_READ2 and WM_CPU_READ_MSR.
        /// </summary>
        WM_GET_BIOS                 = 0x9B,
        WM_GET_BIOSB                = 0x9C,
        WM_GET_BIOSC                = 0x9D,
        WM_GET_TIMING_VALUE         = 0x9E,
        WM_SET_BIOS                 = 0x9F,
        WM_SET_BIOSC                = 0xA0,
        WM_SET_BIOSB                = 0xA1,
        WM_SET_BIOSG                = 0xA2,
        WM_WRITE_BIOS               = 0xA3,

        /// <summary>
        /// These take 0x93 and 0x94, the lowest values in the enum and the same pair that opens
        /// most later groups.
        /// </summary>
        WM_STOP_MSG                 = 0x93,
        WM_START_MSG                = 0x94,

        /// <summary>
        /// 0x99 and 0x9A equal WM_WRITE_PCICFG and WM_READ_PCICFG below, so a test for one of these
        /// names also matches the other.
        /// </summary>
        WM_RUN_SERVICE_MSG          = 0x99,
        WM_STOP_SERVICE_MSG          = 0x9A,
        
        /// <summary>
        /// Twenty-three members numbered without gaps from 0x93 to 0xA9.
        /// </summary>
        WM_RUN_DEL_FILE             = 0x93,
        WM_ENABLE_WIFI              = 0x94,
        WM_DISABLE_WIFI				= 0x95,
		WM_GET_HOCIP                = 0x96,
        WM_WRITE_CMOS               = 0x97,
        WM_READ_CMOS                = 0x98,
        WM_WRITE_PCICFG             = 0x99,
        WM_READ_PCICFG              = 0x9A,
        WM_READ_MEMORY              = 0x9B,
        WM_WRITE_MEMORY             = 0x9C,
        WM_WRITE_MSR                = 0x9D,
        WM_READ_MSR                 = 0x9E,
        WM_WRITE_IO                 = 0x9F,
        WM_READ_IO                  = 0xA0,
        WM_WRITE_IO_BY_DWORD        = 0xA1,
        WM_READ_IO_BY_DWORD         = 0xA2,
        WM_READ_REMOTE_ID           = 0xA3,
        WM_SAVE_LOAD                = 0xA4,
        WM_RESTORE_PERF             = 0xA5,
        WM_WRITE_REG                = 0xA6,
        WM_WRITE_CONTINUE_REG       = 0xA7,
        WM_DEL_REG                  = 0xA8,
        WM_RAMDISK_STATUS           = 0xA9,

        /// <summary>
        /// Numbering stops at 0x98 and resumes at 0x9A, so 0x99 has no name in this group; the two
        /// members ending in 2 take 0x9A and 0x9B.
        /// </summary>
        WM_BYTE_WRITE               = 0x93,
        WM_BYTE_READ                = 0x94,
        WM_CONTINUE_BYTE_READ       = 0x95,
        WM_WORD_BLCOK_WRITE         = 0x96,
        WM_WORD_BLOCK_READ          = 0x97,
        WM_SMB_START_SERVICE        = 0x98,
		WM_WORD_BLCOK_WRITE2        = 0x9A,
		WM_WORD_BLOCK_READ2         = 0x9B,
		
        WM_SET_MAILBOX              = 0x93,
        WM_GET_MAILBOX              = 0x94,
        WM_SET_MAILBOX_OFFSET       = 0x95,
        WM_GET_MAILBOX_OFFSET       = 0x96,
        WM_CPU_DEFAULT_MSG          = 0x97,
        WM_CPUID_MSG                = 0x98,
        WM_READ_SMU_MSG             = 0x99,
        WM_CPU_WRITE_MSR            = 0x9A,
        WM_CPU_READ_MSR             = 0x9B,
        WM_CPU_START_SERVICE        = 0x9C,
        
        /// <summary>
        /// After WM_CPU_START_SERVICE at 0x9C, this group skips 0x9D to 0x9F.
        /// </summary>
        WM_RESET_CPU_RATIO         = 0xA0,
        WM_SET_CPU_CLOCK            = 0xA1,

        WM_SET_CLOCK_VALUE          = 0x93,
        WM_CLOCK_START_SERVICE      = 0x94,
        
        /// <summary>
        /// 0x95 is skipped in this group.
        /// </summary>
        WM_RESET_CPU_FREQ           = 0x96,

        /// <summary>
        /// Sixty members running without gaps from 0x93 to 0xCE, the highest value in the enum.
        /// </summary>
        WM_SUPERIO_DEFAULT_MSG      = 0x93,
        WM_SET_FAN_MODE             = 0x94,
        WM_SET_NFAN_MODE            = 0x95,
        WM_SET_NFAN_MODE2           = 0x96,
        WM_GET_FAN_MODE             = 0x97,
        WM_GET_NFAN_MODE            = 0x98,
        WM_GET_FAN_MODE_1           = 0x99,
        WM_GET_FAN_MODE_3            = 0x9A,
        WM_GET_FAN_MODE_4            = 0x9B,
        WM_SET_FAN_CONTROL          = 0x9C,
        WM_SET_NFAN_CONTROL         = 0x9D,
        WM_SET_FAN_CONTROL_1        = 0x9E,
        WM_SET_FAN_CONTROL_2        = 0x9F,
        WM_SET_FAN_CONTROL_2_2      = 0xA0,
        WM_SET_FAN_CONTROL_3        = 0xA1,
        WM_SET_FAN_CONTROL_4        = 0xA2,
        WM_GET_FAN_CONTROL          = 0xA3,
        WM_GET_NFAN_CONTROL         = 0xA4,
        WM_GET_FAN_CONTROL_1        = 0xA5,
        WM_GET_FAN_CONTROL_2        = 0xA6,
        WM_GET_FAN_CONTROL_3        = 0xA7,
        WM_GET_FAN_CONTROL_4        = 0xA8,
        WM_SET_FAN_FREE_CONTROL     = 0xA9,
        WM_SET_NFAN_FREE_CONTROL    = 0xAA,
        WM_SET_FAN_SPEED_CONTROL_1  = 0xAB,
        WM_SET_FAN_SPEED_CONTROL_2  = 0xAC,
        WM_SET_FAN_SPEED_CONTROL_3  = 0xAD,
        WM_SET_FAN_SPEED_CONTROL_4  = 0xAE,
        WM_GET_FAN_SPEED_CONTROL_1  = 0xAF,
        WM_GET_FAN_SPEED_CONTROL_2  = 0xB0,
        WM_GET_FAN_SPEED_CONTROL_3  = 0xB1,
        WM_GET_FAN_SPEED_CONTROL_4  = 0xB2,
        WM_SET_FAN_TEMP_CONTROL     = 0xB3,
        WM_SET_FAN_TEMP_CONTROL_1   = 0xB4,
        WM_SET_FAN_TEMP_CONTROL_2   = 0xB5,
        WM_SET_FAN_TEMP_CONTROL_3   = 0xB6,
        WM_SET_FAN_TEMP_CONTROL_4   = 0xB7,
        WM_GET_FAN_TEMP_CONTROL_1   = 0xB8,
        WM_GET_FAN_TEMP_CONTROL_2   = 0xB9,
        WM_GET_FAN_TEMP_CONTROL_3   = 0xBA,
        WM_GET_FAN_TEMP_CONTROL_4   = 0xBB,
        WM_SET_SMART_FAN_SPEED_1    = 0xBC,
        WM_SET_SMART_FAN_SPEED_2    = 0xBD,
        WM_SET_SMART_FAN_SPEED_3    = 0xBE,
        WM_SET_SMART_FAN_SPEED_4    = 0xBF,
        WM_SET_NAUTO_FAN_1          = 0xC0,
        WM_SET_NAUTO_FAN_2          = 0xC1,
        WM_SET_NAUTO_FAN_3          = 0xC2,
        WM_SET_AUTO_FAN             = 0xC3,
        WM_GET_GPIO                 = 0xC4,
        WM_GET_OUTPUT_GPIO			= 0xC5,
        WM_ENABLE_GPIO				= 0xC6,
        WM_DRIVER_ENABLE_GPIO		= 0xC7,
        WM_SET_OUTPUT_GPIO			= 0xC8,
        WM_SET_VTT			        = 0xC9,
		WM_SET_VTT2					= 0xCA,
        WM_SET_VSYS                 = 0xCB,
        WM_SET_VSYS2                = 0xCC,
        WM_SET_VRAM                 = 0xCD,
        WM_SET_VRAM2                = 0xCE,
        
        WM_DDR_DEFAULT_MSG			= 0x93,
        WM_DDR_START_SERVICE		= 0x94,
        
        /// <summary>
        /// 0x95 has no name in this group, which resumes here at 0x96.
        /// </summary>
        WM_GET_RANGE                = 0x96,
        WM_GET_VALUE                = 0x97,
        WM_GET_DDR_DATA             = 0x98,
        WM_SET_VALUE                = 0x99,
        
        /// <summary>
        /// 0x9A follows WM_SET_VALUE at 0x99 and equals members in several groups above.
        /// </summary>
        WM_GET_X79_VALUE            = 0x9A,
    }
}
