namespace QUALETRO.Types
{
    /// <summary>
    /// IDs of the devices that send button and lcd events to the software.
    /// </summary>
    public enum InterfaceHardwareID
    {
        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED0 = 0x400, // 1024

        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED1 = 0x401,

        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED2 = 0x402,

        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED3 = 0x403,

        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED4 = 0x404,

        /// <summary>
        /// Led on the button.
        /// </summary>
        ButtonLED5 = 0x405,

        /// <summary>
        /// Button backlight.
        /// </summary>
        ButtonBackLight = 0x406,

        /// <summary>
        /// First button.
        /// </summary>
        Button0 = 0x800, // 2048

        /// <summary>
        /// Second button.
        /// </summary>
        Button1 = 0x801,

        /// <summary>
        /// Third button.
        /// </summary>
        Button2 = 0x802,

        /// <summary>
        /// Fourth button.
        /// </summary>
        Button3 = 0x803,

        /// <summary>
        /// Fifth button.
        /// </summary>
        Button4 = 0x804,

        /// <summary>
        /// Sixth button.
        /// </summary>
        Button5 = 0x805,

        /// <summary>
        /// The ranges 0x400, 0x800 and 0xC00 set apart LEDs, buttons and the LCD. Within each range
        /// the low bits give the index, so ButtonLED3 is 0x403.
        /// </summary>
        LCD0 = 0xC00 // 3072
    }
}
