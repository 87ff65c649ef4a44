using System;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Color = System.Windows.Media.Color;
using Colors = System.Windows.Media.Colors;

namespace CommandCenter
{
    /// <summary>
    /// Process-wide board state shared by the board classes, the service wrappers and the pages:
    /// what was read about the CPU, chipset and OS at start, the look of the pages and the item
    /// keys that SystemInfor is asked about.
    /// </summary>
    public static class MOTHERBOARD_VARIABLE
    {
        /// <summary>
        /// Windows folder with a trailing separator; the service files live below it.
        /// </summary>
        public static string strWindir = Environment.GetEnvironmentVariable("windir") + "\\";
        public static string cs_OS = "";
        public static string CPU_Name = "";
        public static string CPU_Real_Name = "";
        public static string sNBVender = "";
        public static string csWMI_8F = "";
        public static int CPUTDP = 0;
        public static SPECIAL_MB_TYPE mb_type = SPECIAL_MB_TYPE.Common;
        public static GameBoost_Stage Gameboost_Stage;
        public static string GameBoost_Name = "GAME BOOST";
        public static string ApplyButton = "";

        /// <summary>
        /// Pack path of the picture folder and the picture file type the pages build names from.
        /// </summary>
        public static string Image_Path = "/Image\\";
        public static string image_extension = ".png";
        public static Color Label_title_color = Colors.White;
        public static Color Label_content_color = Colors.White;
        public static Color RAMDisk_Button_Color = Colors.White;
        public static Color page_now_color = Colors.White;
        public static Brush Title_brush = Brushes.White;
        /// <summary>
        /// Points the small layout takes off the font sizes.
        /// </summary>
        public static int bSmallSize = 0;

        public static bool bAIO = false;
        public static bool bChangeOrder = false;
        public static bool bCreateAPEnd = false;
        public static bool bDDR4 = false;
        public static bool bIGPUDevice = false;
        public static bool bMaxSmallFreqSelectAll = false;
        public static bool bNewCPU = false;
        public static bool bNon_Trubo_CPU = false;
        public static bool bOCGenieONOFF = false;
        public static bool bRealCoffeeLake = false;
        public static bool bRenesas = false;
        public static bool bSetAutoFan = false;
        public static bool bSetSysAutoFan = false;
        public static bool bSmallAuto = false;
        public static bool bSmallDefault = false;
        public static bool bSmallFreqSelectAll = false;
        public static bool bSmallSelectAll = false;
        public static bool bSmartFanControl_4_Points = false;
        public static bool bSupportRaven = false;
        public static bool bWMILog = false;
        public static bool bsidewindow = false;
        public static bool SupportWifi = false;
        public static bool TwoDRAMVol = false;

        /// <summary>
        /// Item keys asked of SystemInfor; the values only tell them apart.
        /// </summary>
        public const int VOL_CPU_RATIO_SUPPORT = 30000;
        public const int VOL_CPU_RATIO_SUPPLIER = 30001;
        public const int VOL_FSB_FREQUENCY_SUPPORT = 30002;
        public const int VOL_FSB_FREQUENCY_SUPPLIER = 30003;
        public const int VOL_FSB_STRAP_SUPPORT = 30004;
        public const int VOL_RING_MULTIPER_SUPPORT = 30005;
        public const int VOL_RING_MULTIPER_SUPPLIER = 30006;
        public const int VOL_GPU_RATIO_SUPPORT = 30007;
        public const int VOL_GPU_RATIO_SUPPLIER = 30008;
        public const int VOL_GTRATIO_SUPPORT = 30009;
        public const int VOL_CPU_VOLTAGE_SUPPORT = 30010;
        public const int VOL_CPU_GT_VOLTAGE_SUPPORT = 30011;
        public const int VOL_CPU_IO_VOLTAGE_SUPPORT = 30012;
        public const int VOL_CPU_IO_VOLTAGE2_SUPPORT = 30013;
        public const int VOL_CPU_IO_VOLTAGE3_SUPPORT = 30014;
        public const int VOL_CPU_SA_VOLTAGE2_SUPPORT = 30015;
        public const int VOL_SA_VOLTAGE_SUPPORT = 30016;
        public const int VOL_SA_IO_VOLTAGE_SUPPORT = 30017;
        public const int VOL_VCCSA_VOLTAGE2_SUPPORT = 30018;
        public const int VOL_VCCSA_VOLTAGE3_SUPPORT = 30019;
        public const int VOL_ST_PLL_VOLTAGE_SUPPORT = 30020;
        public const int VOL_PCH_VOLTAGE_SUPPORT = 30021;
        public const int VOL_DDR_VOLTAGE_SUPPORT = 30022;
        public const int VOL_DDR_REF_VOLTAGE_SUPPORT = 30023;
        public const int VOL_DDR_REF_VOLTAGE2_SUPPORT = 30024;
        public const int VOL_DDR_REF_VOLTAGE3_SUPPORT = 30025;
        public const int VOL_Vol_OFFSET1_SUPPORT = 30026;
        public const int VOL_Vol_OFFSET2_SUPPORT = 30027;
        public const int VOL_Vol_OFFSET3_SUPPORT = 30028;
        public const int VOL_Vol_OFFSET4_SUPPORT = 30029;
        public const int TEMP_CHIP_SUPPLIER = 30030;
        public const int TEMP_TERMINAL_SUPPLIER = 30031;
        public const int SYSTEM_MB = 30032;
        public const int SYSTEM_IP = 30033;
        public const int SYSTEM_CHIPSET_MB = 30034;
        public const int SYSTEM_CHIPSET_IP = 30035;
        public const int SYSTEM_SUPERIO_BOARD_NAME = 30036;
        public const int SYSTEM_SUPERIO_CHIP_NAME = 30037;
        public const int RECORD_FLASH_NEW_BIOS_SUPPORT = 30038;
        public const int RECORD_FLASH_CODE_DESC_SUPPORT = 30039;
        public const int RECORD_FLASH_USER_ID_DESC_SUPPORT = 30040;

        public enum E_Function
        {
            OCGenie = 31000,
            GameBoost
        }

        public enum CoreFeatureID
        {
            IGP_CLOCK = 31100
        }

        public enum eGetInfo
        {
            EI_GPU = 31200
        }

        public enum eInfo
        {
            eIntel = 31300,
            eAMD
        }

        public enum HWAction
        {
            VOL_HW1 = 31400,
            VOL_HW2,
            VOL_HW3,
            VOL_HW4,
            VOL_HW5,
            VOL_HW6,
            VOL_HW7,
            VOL_HW1_SUPPORT,
            VOL_HW2_SUPPORT,
            VOL_HW3_SUPPORT,
            VOL_HW4_SUPPORT,
            VOL_HW5_SUPPORT,
            VOL_HW6_SUPPORT,
            VOL_HW7_SUPPORT,
            VOL_FSB_FREQ,
            VOL_FSB_FREQ_SUPPORT,
            TEMP_CHIP_SUPPORT,
            TEMP_RING_SUPPORT,
            TEMP_RUNNING_SUPPORT,
            TEMP_SECS_SUPPORT,
            TEMP_SYS_SUPPORT,
            TEMP_TERMINAL_SUPPORT,
            FAN_CPU_PWM_PERCENTAGE_SUPPORT,
            FAN_RPM_PWM_PERCENTAGE,
            FAN_RUNNING_PWM_PERCENTAGE,
            FAN_RUNNING_PWM_PERCENTAGE_SUPPORT,
            FAN_SYS1_PWM_PERCENTAGE_SUPPORT,
            FAN_SYS2_PWM_PERCENTAGE_SUPPORT,
            FAN_SYS3_PWM_PERCENTAGE_SUPPORT,
            FAN_SYS4_PWM_PERCENTAGE_SUPPORT
        }
    }
}
