namespace QUALETRO.Types
{
    /// <summary>
    /// Kind of storage.
    /// </summary>
    public enum StorageType
    {
        /// <summary>
        /// Unknown is 0, the default.
        /// </summary>
        Unknown = 0,

        Removable = 1,

        Fixed = 2,

        Network = 3
    }
}
