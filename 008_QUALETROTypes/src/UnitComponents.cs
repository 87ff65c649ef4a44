using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// Flags that indicate XMS unit's available or missing components.
    /// </summary>
    [Flags]
    public enum UnitComponents
    {
        /// <summary>
        /// Flags: a unit with both an LCD and buttons reports 0xA.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Unit has power button.
        /// </summary>
        HasPowerButton = 0x1,

        /// <summary>
        /// Unit has LCD display.
        /// </summary>
        HasLcdDisplay = 0x2,

        /// <summary>
        /// Unit has WOL hardware.
        /// </summary>
        HasWakeOnLanHardware = 0x4,

        /// <summary>
        /// Unit has physical buttons.
        /// </summary>
        HasPhysicalButtons = 0x8,

        /// <summary>
        /// Unit can protect its streams with HDCP.
        /// </summary>
        HasDeviceHDCPCapabilities = 0x10,

        /// <summary>
        /// Unit has ethernet ports.
        /// </summary>
        HasEthernet = 0x20,

        /// <summary>
        /// Unit has the low level front end (LCD, buttons and LEDs driven through the board library).
        /// </summary>
        HasLowLevelFrontEnd = 0x40,

        /// <summary>
        /// Unit has an RS232 port.
        /// </summary>
        RS232 = 0x80,
    }
}
