using System;
using QUALETRO.Types;

namespace Solnerel.WebServiceHost.Utils
{
    /// <summary>
    /// A permission as the user store keeps it (its name, as [RequiredPermission] names it) and back.
    /// </summary>
    public static class UserPermissionsConverter
    {
        /// <summary>The stored name; empty for Uninitialized or a value that names no permission.</summary>
        public static string Convert(UserPermissions permission)
        {
            return permission == UserPermissions.Uninitialized || !Enum.IsDefined(typeof(UserPermissions), permission)
                ? string.Empty
                : permission.ToString();
        }

        /// <summary>The permission a stored name stands for; Uninitialized when it names none.</summary>
        public static UserPermissions Convert(string permission)
        {
            return Enum.TryParse(permission, true, out UserPermissions value) && Enum.IsDefined(typeof(UserPermissions), value)
                ? value
                : UserPermissions.Uninitialized;
        }
    }
}
