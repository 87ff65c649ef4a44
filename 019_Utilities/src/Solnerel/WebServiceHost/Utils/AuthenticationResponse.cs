/*
 * Holds the outcome of an authentication attempt: whether the credentials were accepted, plus the
 * role and permission lists, stored as the references passed in.
 */
using System.Collections.Generic;

namespace Solnerel.WebServiceHost.Utils
{
    public class AuthenticationResponse
    {
        public AuthenticationResponse(bool isAuthentified, List<string> roles, List<string> permissions)
        {
            IsAuthenticated = isAuthentified;
            Roles = roles;
            Permissions = permissions;
        }

        public bool IsAuthenticated { get; }
        public List<string> Roles { get; }
        public List<string> Permissions { get; }

    }
}
