/*
 * Assigns distinct integer codes to option names in four ranges: PCI options from 0x2000, device
 * options from 0x2010, LED options from 0x2030 and CPU options from 0x2040.
 */
using CommandCenter.Common;
using CommandCenter.Toolkit;
using System.ServiceProcess;
using System.Xml.Serialization;
using CommandCenter.SharedMemory;
using System.Management;
using System.Windows;

namespace CommandCenter.MB
{
    public enum COMMON
    {
 
        // PCI Option
        SHORT_PCI = 0x2000,
        LONG_PCI = 0x2001,
        PCI_E = 0x2002,
        PCI_E_2 = 0x2003,
        /// <summary>
        /// Each N_ PCI member is its counterpart plus 4, so SHORT_PCI at 0x2000 pairs with
        /// N_SHORT_PCI at 0x2004.
        /// </summary>
        N_SHORT_PCI = 0x2004,
        N_LONG_PCI = 0x2005,
        N_PCI_E = 0x2006,
        N_PCI_E_2 = 0x2007,
        // Device Option
        MOUSE_KEYBOARD = 0x2010,
        USB = 0x2011,
        USB_WITH_NET = 0x2012,
        ON_BOARD_VGA = 0x2013,
        AUDIO = 0x2014,
        AUDIO_SINGLE_LINE = 0x2015,
        LARGE_DEV = 0x2016,
        MIDDLE_DEV = 0x2017,
        SMALL_DEV = 0x2018,
        CLEAR_CMOS = 0x2019,
        N_MOUSE_KEYBOARD = 0x2020,
        N_USB = 0x2021,
        N_USB_WITH_NET = 0x2022,
        N_ON_BOARD_VGA = 0x2023,
        N_AUDIO = 0x2024,
        N_AUDIO_SINGLE_LINE = 0x2025,
        USB_HDMI = 0x2026,
        HDMI = 0x2027,
        /// <summary>
        /// The other paired N_ device members are their counterpart plus 0x10, but N_CLEAR_CMOS is
        /// 0x2028, while CLEAR_CMOS plus 0x10 would be 0x2029.
        /// </summary>
        N_CLEAR_CMOS = 0x2028,
        // LED Option
        LED_HORIZONTAL_LEFT = 0x2030,
        LED_HORIZONTAL_RIGHT = 0x2031,
        LED_VERTICAL_TOP = 0x2032,
        LED_VERTICAL_BOTTOM = 0x2033,
        // CPU Option
        CPU_INTEL = 0x2040,
        CPU_AMD_AM2 = 0x2041,
        CPU_AMD_AM3 = 0x2042,
    }

}
