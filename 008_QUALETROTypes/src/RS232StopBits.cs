namespace QUALETRO.Types
{
    /// <summary>
    /// List of all supported RS232 stop bits.
    /// </summary>
    public enum RS232StopBits
    {
        /// <summary>
        /// Uninitialized is 0, so Use1 is 1 and Use2 is 2.
        /// </summary>
        Uninitialized,
        
        Use1,
        
        Use2
    }
}
