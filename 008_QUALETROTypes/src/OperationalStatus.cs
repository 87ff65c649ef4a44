namespace QUALETRO.Types
{
    /// <summary>
    /// State of the link.
    /// </summary>
    public enum OperationalStatus
    {
        /// <summary>
        /// Unknown is the default value, before the link state has been read.
        /// </summary>
        Unknown,

        /// <summary>
        /// Link is up and operational.
        /// </summary>
        Up,

        /// <summary>
        /// Disconnected.
        /// </summary>
        Down
    }
}
