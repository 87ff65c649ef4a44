namespace QUALETRO.Types
{
    /// <summary>
    /// Local preview mode enumeration.
    /// </summary>
    public enum LocalPreviewMode
    {
        /// <summary>
        /// Values are explicit because they are exchanged as numbers.
        /// </summary>
        SingleSource = 0,

        SideBySide = 1,

        AllSource = 2,
    }
}
