namespace QUALETRO.Types
{
    /// <summary>
    /// List of all supported RS232 parity check options.
    /// </summary>
    public enum RS232ParityCheck
    {
        /// <summary>
        /// UseNone is the default value.
        /// </summary>
        UseNone,
        
        UseOdd,
        
        UseEven
    }
}
