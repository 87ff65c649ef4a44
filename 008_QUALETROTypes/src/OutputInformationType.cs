namespace QUALETRO.Types
{
    /// <summary>
    /// Type of connection of the capture device.
    /// </summary>
    public enum OutputInformationType
    {
        Unknown,

        /// <summary>
        /// Audio from 3.5mm or RCA.
        /// </summary>
        AnalogAudio,

        /// <summary>
        /// Video from Mini DP or DP.
        /// </summary>
        DisplayPort,

        /// <summary>
        /// Output signal type is genlock.
        /// </summary>
        Genlock,
    }
}
