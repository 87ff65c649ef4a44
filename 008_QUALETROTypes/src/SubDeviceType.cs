namespace QUALETRO.Types
{
    /// <summary>
    /// Type of the device.
    /// </summary>
    public enum SubDeviceType
    {
        /// <summary>
        /// Invalid is 0, the default, while Unknown is 3. The two are separate values.
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// QUALETRO chip might be Supernova/Galaxy/Starburst.
        /// </summary>
        Sv2Chip = 1,

        /// <summary>
        /// Some other FPGA hw inside Monarch 10Bit HW.
        /// </summary>
        Fpga = 2,

        /// <summary>
        /// The device was detected but has no known type.
        /// </summary>
        Unknown = 3
    }
}
