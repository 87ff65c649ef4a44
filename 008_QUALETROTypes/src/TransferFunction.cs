namespace QUALETRO.Types
{
    /// <summary>
    /// Video transfer function.
    /// </summary>
    public enum TransferFunction
    {
        /// <summary>
        /// SDR is 0, the default value.
        /// </summary>
        SDR = 0,

        HLG = 1,

        PQ = 2
    }
}
