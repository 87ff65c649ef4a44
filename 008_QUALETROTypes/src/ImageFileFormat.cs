namespace QUALETRO.Types
{
    /// <summary>
    /// Image file format.
    /// </summary>
    public enum ImageFileFormat
    {
        /// <summary>
        /// Unknown is the default value, not a usable format.
        /// </summary>
        Unknown,
        
        PNG,
        
        JPEG
    }
}
