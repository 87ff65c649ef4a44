/*
 * Authenticates HTTP Basic credentials for a ServiceStack host. Domain accounts go to an ADHelper
 * directory check, and other accounts go to the base credentials provider. PreAuthenticate reuses
 * an authenticated session for the same login, or else posts an Authenticate request under this
 * provider's name, which the AuthenticateService hands to Authenticate. Domain roles come from
 * DeviceHelper's per-account role map, which the nested verifier filters to domain accounts.
 */
using ServiceStack;
using ServiceStack.Auth;
using ServiceStack.Host;
using ServiceStack.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities.Device;
using Utilities.Internal.Shared;
using ADHelper = Solnerel.WebServiceHost.Utils.ADHelper;

namespace Solnerel.WebServiceHost.Utils
{
    public class CustomWindowsAuthProvider : CredentialsAuthProvider, IAuthWithRequest
    {

        /// <summary>
        /// Static, so one directory authentication at a time runs across all instances and
        /// requests.
        /// </summary>
        private static readonly object LdapLock = new object();

        /// <summary>
        /// PreAuthenticate posts this name so the request is handled by this provider again.
        /// </summary>
        private static string name = "custom";
        private static string realm = "/auth/custom";

        public CustomWindowsAuthProvider()
        {
            Provider = name;
            AuthRealm = realm;
        }


        public override object Authenticate(IServiceBase authService, IAuthSession session, Authenticate request)
        {
            var basicAuth = authService.Request.GetBasicAuthUserAndPassword();

            if (basicAuth == null)
            {
                throw HttpError.Unauthorized(ErrorMessages.WindowsAuthFailed.Localize(authService.Request));
            }

            var user = basicAuth.Value.Key;
            var pwd = basicAuth.Value.Value;

            // A session left by a different login is dropped and replaced, so the new user gets
            // neither its authenticated flag nor its roles.
            if (!LoginMatchesSession(session, user))
            {
                authService.RemoveSession();
                session = authService.GetSession();
            }

            session.ReferrerUrl = GetReferrerUrl(authService, session, request);
            if (!session.IsAuthenticated)
            {
                // Non-domain names are checked by the base CredentialsAuthProvider with the same
                // credentials.
                if (!ADUtils.IsDomainUser(user))
                {
                    return base.Authenticate(authService, session, user, pwd, request.Continue);
                }
                AuthenticationResponse response;
                lock (LdapLock)
                {
                    // Any failure in the directory call, including a lookup error, is logged and
                    // turned into a 401 with a generic message.
                    try { response = ADHelper.Authenticate(user, pwd, new CustomWindowsAuthProviderRolesAndPermissionsVerifier()); session.IsAuthenticated = response.IsAuthenticated; } catch (Exception ex) { Log.Error("Exception occured during directory authentication.", ex); throw HttpError.Unauthorized(ErrorMessages.WindowsAuthFailed.Localize(authService.Request)); }
                }
                // On success the login becomes both UserAuthName and UserName, and the directory
                // roles replace the session roles before the session is saved.
                if (session != null && session.IsAuthenticated)
                {
                    session.UserAuthName = user;
                    session.UserName = user;
                    session.Roles = response?.Roles;
                    session.FromToken = true;
                    authService.SaveSession(session);

                }
                else { throw HttpError.Unauthorized("49"); }
            }

            // The display name falls back from DisplayName to UserName, then to first and last
            // name joined and trimmed.
            return new AuthenticateResponse
            {
                UserId = session.UserAuthId,
                UserName = user,
                SessionId = session.Id,
                DisplayName = session.DisplayName ?? session.UserName ?? (session.FirstName + " " + session.LastName).Trim(),
                ReferrerUrl = request.Continue
            };
        }


        public void PreAuthenticate(IRequest req, IResponse res)
        {

            var basicAuth = req.GetBasicAuthUserAndPassword();
            // Here ?.Value reads the password, so nothing happens when the header is missing or
            // the password is empty.
            if (!String.IsNullOrEmpty(basicAuth?.Value))
            {
                // The session id is attached to the request first so that GetSession below
                // resolves this request's session.
                SessionFeature.AddSessionIdToRequestFilter(req, res, null);

                using (var authService = HostContext.ResolveService<AuthenticateService>(req))
                {
                    var session = req.GetSession();
                    if (session != null && session.IsAuthenticated && LoginMatchesSession(session, basicAuth.Value.Key))
                    {

                        // For a local account the session is refreshed from the auth repository.
                        // If that account is no longer found, the session is removed and the
                        // request goes on without authenticating.
                        if (!ADUtils.IsDomainUser(basicAuth.Value.Key))
                        {
                            var basicAuthUserAuth = HostContext.AppHost.GetAuthRepository(authService.Request).GetUserAuthByUserName(basicAuth.Value.Key);
                            if (basicAuthUserAuth != null)
                            {
                                session.PopulateWith(basicAuthUserAuth);
                            }
                            else
                            {
                                authService.RemoveSession();
                                return;
                            }
                        }

                        req.SaveSession(session);
                        return;
                    }
                    // Any other case (no session, not authenticated, or a different login) goes
                    // through full authentication.
                    authService.Post(new Authenticate
                    {
                        provider = name,
                        UserName = basicAuth.Value.Key,
                        Password = basicAuth.Value.Value,
                        RememberMe = true,
                    });
                }
            }
        }
        protected override IAuthRepository GetAuthRepository(IRequest req)
        {
            return null;
        }
        /// <summary>
        /// Lowercases the given accounts, keeps those matching a domain key of the role map, and
        /// gathers their roles without duplicates. For example, "DOM\Bob" matches key "dom\bob"
        /// mapped to Admin and Ops, giving Admin and Ops. Any error is logged and the roles
        /// gathered so far are returned.
        /// </summary>
        private List<string> GetRoles(List<string> accounts)
        {
            var ret = new List<string>();
            if (accounts?.Count > 0)
            {
                try
                {
                    var rolesPerAccount = DeviceHelper.GetRolesByAuthorizedAccount();
                    foreach (var account in accounts?.Select(a => a.ToLowerInvariant()).Intersect(rolesPerAccount.Keys.Select(k => ADUtils.IsDomainUser(k) ? k.ToLowerInvariant() : String.Empty)))
                    {
                        // The matched lowercase account is mapped back to the stored key, so the
                        // lookup works whatever case the map's keys use.
                        rolesPerAccount.TryGetValue(rolesPerAccount.Keys.First(k => k.ToLowerInvariant() == account.ToLowerInvariant()), out List<string> roles);
                        foreach (var r in roles) { ret.AddIfNotExists(r); }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("Exception occured while getting roles.", ex);
                }
            }
            return ret;
        }

        public class CustomWindowsAuthProviderRolesAndPermissionsVerifier : IRolesAndPermissionsVerifier
        {
            /// <summary>
            /// Built once per verifier instance, and Authenticate creates a new verifier for each
            /// domain login, so each login reads the current role map.
            /// </summary>
            private Dictionary<string, List<string>> rolesPerUser =
                DeviceHelper
                .GetRolesByAuthorizedAccount()
                .Where(i => ADUtils.IsDomainUser(i.Key))
                .ToDictionary(
                    i => i.Key,
                    i => i.Value
                );

            static readonly IReadOnlyList<string> EmptyReadOnlyList = new List<string>().AsReadOnly();

            public IReadOnlyList<string> GetDomainUserPermissions(string username)
            {
                return EmptyReadOnlyList;
            }

            public IReadOnlyList<string> GetDomainUserRoles(string username)
            {
                // The lookup uses the dictionary's own key comparison, and an unknown user yields
                // the shared empty list.
                rolesPerUser.TryGetValue(username, out var roles);

                var ret = roles?.AsReadOnly() as IReadOnlyList<string> ?? EmptyReadOnlyList;
                return ret;
            }

            public bool IsVerificationStillNeeded(IEnumerable<string> rolesFound, IEnumerable<string> permissionsFound, IEnumerable<string> usersGroupsVerified)
            {
                // Verification continues only while no "Admin" role has been found and at least
                // one configured account is absent from usersGroupsVerified. For example, with
                // keys A and B and only A verified, it returns true.
                var ret = !rolesFound.Any(i => i == "Admin") && rolesPerUser.Keys.Except(usersGroupsVerified).Count() > 0;
                return ret;
            }
        }

    }
}
