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
    }
}
