namespace Utilities.Device
{
    /// <summary>
    /// How DeviceHelper.ExecuteProcess starts a program.
    /// </summary>
    public enum ProcessStartType
    {
        /// <summary>
        /// Runs the program and waits for it to end.
        /// </summary>
        Synchronous,

        /// <summary>
        /// Starts the program and returns at once, without waiting for it.
        /// </summary>
        Async,

        /// <summary>
        /// Runs the program (a script) with bash and waits for it to end.
        /// </summary>
        BASH,

        /// <summary>
        /// Runs the program with sudo and waits for it to end; a process already running as root
        /// runs it directly.
        /// </summary>
        Sudo
    }
}
