namespace QUALETRO.Types
{
    /// <summary>
    /// Log files deletion criterias.
    /// </summary>
    public enum LogDeletionCriteria
    {
        /// <summary>
        /// Default value, meaning no criterion has been chosen yet.
        /// </summary>
        Uninitialized,

        /// <summary>
        /// Deletes non-expired packages from the disk along with other logs.
        /// Log files that aren't part of any package are deleted as well.
        /// </summary>
        DeleteAllPackagesAndLogs,

        /// <summary>
        /// Deletes expired packages from the disk. All log files that are part of any package are preserved.
        /// </summary>
        DeleteExpiredPackages
    }
}
