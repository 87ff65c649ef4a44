namespace QUALETRO.Types
{
    /// <summary>
    /// List of all supported RS232 data bits.
    /// </summary>
    public enum RS232DataBits
    {
        /// <summary>
        /// Uninitialized is 0. The other values equal their bit count.
        /// </summary>
        Uninitialized,
        
        Use5 = 5,
        
        Use6 = 6,
        
        Use7 = 7,

        Use8 = 8
    }
}
