namespace QUALETRO.Types
{
    /// <summary>
    /// Unique access permission enumeration.
    /// </summary>
    public enum UserPermissions
    {
        /// <summary>
        /// Uninitialized is the default value and grants no permission.
        /// </summary>
        Uninitialized,

        /// <summary>
        /// User permission to modify configuration without applying.
        /// </summary>
        CanApply,

        /// <summary>
        /// User permission to modify managed users.
        /// </summary>
        CanEditUserTable,

        /// <summary>
        /// User permission to trigger reboots.
        /// </summary>
        CanReboot
    }
}
