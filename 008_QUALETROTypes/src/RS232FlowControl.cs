namespace QUALETRO.Types
{
    /// <summary>
    /// List of all supported RS232 flow control options.
    /// </summary>
    public enum RS232FlowControl
    {
        /// <summary>
        /// UseNone is the default value.
        /// </summary>
        UseNone,

        UseRtsCts
    }
}
