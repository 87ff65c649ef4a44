namespace QUALETRO.Types
{
    /// <summary>
    /// Reboot policies for when XMS AC power is restored.
    /// </summary>
    public enum PowerRecoveryPolicy
    {
        /// <summary>
        /// Unknown is the default value, before a policy has been read from the device.
        /// </summary>
        Unknown,
        
        /// <summary>
        /// Initializes in an off state upon receiving power and requires the press of a power button to turn on the unit.
        /// </summary>
        NoBoot,
        
        /// <summary>
        /// Performs a complete initialization upon receiving power but without disturbing any of the active streaming or display jobs. 
        /// </summary>
        AutoBoot,

        /// <summary>
        /// Behaves according to last power state when device was on. If power button was pressed to turn off device, then
        /// on restoration of power, device will remain off. It will start again upon the press of the power button. If the power button was never
        /// pressed to turn it off and was instead removed from AC power, then the device will start up again as soon as AC power is restored.
        /// </summary>
        LastState
    }
}
