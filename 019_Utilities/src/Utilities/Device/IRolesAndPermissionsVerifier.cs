using System.Collections.Generic;
using System.Linq;

namespace Utilities.Device
{
    /// <summary>
    /// Gives the roles and permissions the device grants a directory user or group, and says
    /// when a directory sign-in has found enough of them.
    /// </summary>
    public interface IRolesAndPermissionsVerifier
    {
        IReadOnlyList<string> GetDomainUserRoles(string username);

        IReadOnlyList<string> GetDomainUserPermissions(string username);

        bool IsVerificationStillNeeded(IEnumerable<string> rolesFound, IEnumerable<string> permissionsFound, IEnumerable<string> usersGroupsVerified);
    }

    public static class RolesAndPermissionsVerifierExtensions
    {
        /// <summary>The roles and permissions the device's user repository grants the directory account.</summary>
        public static (List<string> Roles, List<string> Permissions) GetUserRepoADRolesAndPermission(this IRolesAndPermissionsVerifier verifier, string username)
        {
            return (verifier.GetDomainUserRoles(username).ToList(), verifier.GetDomainUserPermissions(username).ToList());
        }

        /// <summary>Asked with the roles alone, before any account counts as verified.</summary>
        public static bool IsVerificationStillNeeded(this IRolesAndPermissionsVerifier verifier, IEnumerable<string> rolesFound)
        {
            return verifier.IsVerificationStillNeeded(rolesFound, Enumerable.Empty<string>(), Enumerable.Empty<string>());
        }
    }
}
