namespace QUALETRO.Types
{
    /// <summary>
    /// Enum equivalent to XMSL_POWERSTATE. Used to communicate with display power.
    /// </summary>
    public enum DisplayPowerState
    {
        /// <summary>
        /// Values must match the native power state numbers one to one.
        /// </summary>
        On = 0,
        Blanked = 1,
        Standby = 2,
        Suspend = 3,
        Off = 4,

        /// <summary>
        /// Minus one marks a state that could not be read.
        /// </summary>
        XmslPowerState_Unknown = -1
    }
}
