/*
 * Authenticates a domain user against Active Directory over LDAP and collects the roles and
 * permissions that an IRolesAndPermissionsVerifier maps to that user or to the groups it belongs
 * to. Authenticate resolves the domain part of the user name through DNS. InitializeLdapConnection
 * then binds with the given credentials, trying SSL on port 636 first and retrying on plain port
 * 389 after certain bind or handshake failures. The bound connection goes to
 * GetUserRolesAndPermissions, which walks group membership through GetMemberOf and MemberOf, and
 * CleanupLdapConnection disconnects it afterwards. Names that IsDomainUser rejects, failed DNS
 * resolution and failed binds all produce an unauthenticated response with empty lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Novell.Directory.Ldap;
using Utilities.Device;
using Utilities.Internal.Shared;
using NLog;

namespace Solnerel.WebServiceHost.Utils
{
    public static class ADHelper
    {
        private static readonly LoggerExt Log = new LoggerExt(LogManager.GetCurrentClassLogger());
        /// <summary>
        /// LDAP result codes compared against LdapException.ResultCode in InitializeLdapConnection.
        /// An invalid-credentials result ends the attempt, while the two SSL-related codes trigger
        /// a retry without SSL.
        /// </summary>
        private const int InvalidCredentials = 49;
        private const int SSLHandshakeFailed = 113;
        private const int CertificateAuthorityNotTrusted = 91;
        /// <summary>
        /// HResult compared against an AuthenticationException raised during the SSL handshake.
        /// unchecked is required because the hex literal exceeds int.MaxValue and must wrap to a
        /// negative int.
        /// </summary>
        private const int CertificateVerificationFailed = unchecked((int) 0x80131501);
        /// <summary>
        /// Port used for the plain connection once SSL has been given up; the SSL port below is
        /// always tried first.
        /// </summary>
        private const int DomainPort = 389;
        private const int SecuredDomainPort = 636;
        
        /// <summary>
        /// IsAuthenticated becomes true as soon as the bind succeeds, even when no roles are found.
        /// Exceptions other than SocketException and ArgumentException, such as those rethrown by
        /// InitializeLdapConnection, propagate to the caller.
        /// </summary>
        public static AuthenticationResponse Authenticate(string userName, string password, IRolesAndPermissionsVerifier verifier)
        {
            var authOK = false;

            List<string> roles = new List<string>();
            List<string> permissions = new List<string>();

            if (userName.IsDomainUser())
            {
                string dnsDomain = userName.DomainNameFragment();

                try
                {
                    // Replaces the domain fragment with the host name DNS reports for it, and the
                    // LDAP connection targets that name. Resolution errors land in the catch
                    // below.
                    dnsDomain = Dns.GetHostEntry(dnsDomain)?.HostName;

                    if (!string.IsNullOrEmpty(dnsDomain))
                    {
                        // SSL is requested first. InitializeLdapConnection clears this flag
                        // through ref when it fell back to a plain connection, and that triggers
                        // the warning below.
                        bool useSSL = true;

                        if (InitializeLdapConnection(userName, password, dnsDomain, ref useSSL, out LdapConnection ldap))
                        {
                            if (!useSSL)
                                Log.Warn($"Unable to use SSL for AD authentification with {dnsDomain}. Authentification was done without it.");

                            authOK = true;

                            (roles, permissions) = GetUserRolesAndPermissions(ldap, userName, verifier);

                            // Disconnects only after the role lookup, because
                            // GetUserRolesAndPermissions runs its searches on this bound
                            // connection.
                            CleanupLdapConnection(ldap);
                        }
                        else
                            Log.Error($"Unable to connect to {dnsDomain} with the passed-in credentials.");
                    }
                    else
                        Log.Error($"Unable to find a domain controller for the domain {dnsDomain}");
                }
                catch(System.Exception ex) when (ex is SocketException || ex is System.ArgumentException)
                {
                    Log.Error($"Unable to resolve host {dnsDomain}");
                }
            }

            return new AuthenticationResponse(authOK, roles, permissions);
        }

        /// <summary>
        /// Hands out the connection only when Bound is true. Otherwise the out value is null, or
        /// whatever a nested retry returned. Retries call this method recursively with useSSL set
        /// to false, and the caller sees the final flag through ref.
        /// </summary>
        private static bool InitializeLdapConnection(string userName, string password, string domainAddress, ref bool useSSL, out LdapConnection ldapConnection)
        {
            bool ret = false;
            ldapConnection = null;

            // For a blank address no connection is attempted, and useSSL is reported as false.
            if (string.IsNullOrWhiteSpace(domainAddress))
            {
                ldapConnection = null;
                useSSL = false;
                return false;
            }
            
            LdapConnection lc = new LdapConnection();
            try
            {
                // With referral following enabled, the library chases referrals instead of handing
                // them back as results.
                lc.Constraints.ReferralFollowing = true;
                lc.SecureSocketLayer = useSSL;
                if (useSSL)
                {
                    // SSLHandler accepts the server certificate only when the platform reports no
                    // policy errors. A rejection makes the SSL connect fail, and the catch block
                    // below may answer that with a plain retry.
                    lc.UserDefinedServerCertValidationDelegate += new Novell.Directory.Ldap.RemoteCertificateValidationCallback(SSLHandler);
                    lc.Connect(domainAddress, SecuredDomainPort);
                }
                else
                {
                    lc.Connect(domainAddress, DomainPort);
                }
                
                lc.Bind(userName, password);

                // A bind that returns without Bound set is retried without SSL only if SSL was in
                // use. Without SSL it is a plain failure.
                if (lc.Bound)
                {
                    ldapConnection = lc;
                    ret = true;
                }
                else if (useSSL)
                {
                    useSSL = false;
                    ret = InitializeLdapConnection(userName, password, domainAddress, ref useSSL, out ldapConnection);
                }
                else
                {
                    ret = false;
                }
            }
            catch (System.Exception ex)
            {
                // Invalid credentials fail at once without any retry. SSL handshake and
                // untrusted-authority results retry without SSL, and any other LDAP result code
                // fails.
                if (ex is LdapException)
                {
                    if (((LdapException)ex).ResultCode != InvalidCredentials)
                    {
                        if ((((LdapException)ex).ResultCode == SSLHandshakeFailed) || (((LdapException)ex).ResultCode == CertificateAuthorityNotTrusted))
                        {
                            useSSL = false;
                            ret = InitializeLdapConnection(userName, password, domainAddress, ref useSSL, out ldapConnection);
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
                else if (ex is System.Security.Authentication.AuthenticationException)
                {
                    // Only the certificate-verification HResult leads to a retry without SSL. Any
                    // other AuthenticationException leaves ret false and is not rethrown.
                    if (((System.Security.Authentication.AuthenticationException)ex).HResult == CertificateVerificationFailed)
                    {
                        useSSL = false;
                        ret = InitializeLdapConnection(userName, password, domainAddress, ref useSSL, out ldapConnection);
                    }
                }
                else
                {
                    // All other exceptions are logged and rethrown, after the finally block has
                    // disconnected this attempt's connection.
                    ret = false;
                    Log.Error(ex.ToString());
                    throw;
                }
            }
            finally
            {
                // Disconnects this attempt's connection whenever it is not handed out, including
                // when a nested retry also failed.
                if (!ret)
                {
                    CleanupLdapConnection(lc);
                }
            }
            return ret;
        }
        /// <summary>
        /// Removes the certificate callback only when the connection is in SSL mode, which is where
        /// InitializeLdapConnection added it. Delegate removal matches on target and method, so a
        /// fresh delegate instance removes the one added earlier. A null connection is ignored.
        /// </summary>
        private static void CleanupLdapConnection(LdapConnection ldapConnection)
        {
            if (ldapConnection?.SecureSocketLayer == true)
                ldapConnection.UserDefinedServerCertValidationDelegate -= new Novell.Directory.Ldap.RemoteCertificateValidationCallback(SSLHandler);
            ldapConnection?.Disconnect();
        }
        /// <summary>
        /// Accepts the certificate exactly when SslPolicyErrors is None. A name mismatch, a chain
        /// error or a missing certificate is logged and rejected.
        /// </summary>
        private static bool SSLHandler(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            Log.Error("SSL handler rejected the server certificate: " + sslPolicyErrors);
            return false;
        }

        /// <summary>
        /// Checks the user's own entry in the verifier first, then each group from GetMemberOf2 in
        /// turn. Each group's roles and permissions replace the previous ones until
        /// IsVerificationStillNeeded returns false, so results are not merged and the last
        /// principal checked wins. With a null verifier every lookup yields empty lists and all
        /// groups are visited.
        /// </summary>
        private static (List<string> roles, List<string> permissions) GetUserRolesAndPermissions2(LdapConnection ldapConnection, string userName, IRolesAndPermissionsVerifier verifier)
        {
            var adPrivilegesFromUserRepo = verifier == null
                ? (Roles: new List<string>(), Permissions: new List<string>())
                : verifier.GetUserRepoADRolesAndPermission(userName);

            var roles = adPrivilegesFromUserRepo.Roles;
            var permissions = adPrivilegesFromUserRepo.Permissions;

            // A null verifier counts as still needing verification, so the group loop runs.
            if (verifier?.IsVerificationStillNeeded(roles) ?? true)
            {
                foreach (var member in GetMemberOf2(ldapConnection, userName.DomainNameFragment(), userName.UserNameFragment()))
                {
                    var moreADPrivilegesFromUserRepo = verifier == null
                        ? (Roles: new List<string>(), Permissions: new List<string>())
                        : verifier.GetUserRepoADRolesAndPermission(member);
                    roles = moreADPrivilegesFromUserRepo.Roles;
                    permissions = moreADPrivilegesFromUserRepo.Permissions;
                    if (!(verifier?.IsVerificationStillNeeded(roles) ?? true))
                        break;
                }
            }

            // ToList gives the caller new List instances rather than the verifier's own
            // collections.
            return (roles.ToList(), permissions.ToList());
        }

        /// <summary>
        /// Walks breadth-first from the user through the groups in each principal's memberOf
        /// attribute, with one LDAP search per principal. Each principal's results replace the
        /// previous ones, and the walk stops at the first principal the verifier accepts. Example:
        /// user u maps to nothing, so u's groups A and B are queued; A's roles satisfy the
        /// verifier, so A's roles and permissions are returned and B is never read. If no principal
        /// satisfies the verifier, the last one visited decides the result.
        /// </summary>
        private static (List<string> roles, List<string> permissions) GetUserRolesAndPermissions(LdapConnection ldapConnection, string userName, IRolesAndPermissionsVerifier verifier)
        {
            IEnumerable<string> roles = new List<string>();
            IEnumerable<string> permissions = new List<string>();

            // Guards against membership cycles and against groups reached by several paths. Names
            // are compared with the default case-sensitive string comparer, so names that differ
            // only in case are processed separately.
            var processedUserNames = new HashSet<string>();

            var userList = new Queue<string>();
            userList.Enqueue(userName);

            while (userList.Count > 0)
            {
                var user = userList.Dequeue();
                if (processedUserNames.Add(user))
                {
                    var adPrivilegesFromUserRepo = verifier == null
                        ? (Roles: new List<string>(), Permissions: new List<string>())
                        : verifier.GetUserRepoADRolesAndPermission(user);

                    roles = adPrivilegesFromUserRepo.Roles;
                    permissions = adPrivilegesFromUserRepo.Permissions;
                    // The check runs before the principal's groups are queued, so the groups of an
                    // accepted principal are never searched.
                    if (!(verifier?.IsVerificationStillNeeded(roles) ?? true))
                        break;

                    foreach (var member in GetMemberOf(ldapConnection, user.DomainNameFragment(), user.UserNameFragment()))
                    {
                        userList.Enqueue(member);
                    }
                }
            }

            return (roles.ToList(), permissions.ToList());
        }

        /// <summary>
        /// Returns the distinguished name of the first readable user entry whose sAMAccountName
        /// matches. Returns null when the connection is null or nothing matches. The name is
        /// escaped before it goes into the filter, and the search is limited to 10 * 1000 ms.
        /// </summary>
        private static string GetUserDn(LdapConnection ldapConnection, string domainName, string userName)
        {
            var searchResults = ldapConnection?.Search(domainName.ToDistinguishedName(), LdapConnection.ScopeSub, "(&(objectClass=user)(sAMAccountName=" + userName.EscapeLdapSearchFilter() + "))", null, false, new LdapSearchConstraints { BatchSize = 0, ReferralFollowing = true, TimeLimit = 10 * 1000});
            while (searchResults?.HasMore() ?? false)
            {
                LdapEntry entry = null;
                try
                {
                    entry = searchResults.Next();
                }
                catch(LdapException)
                {
                    // Ignoring entries that cannot be read, e.g. referrals that cannot be followed
                    continue;
                }

                // Stops at the first entry that could be read; later matches are ignored.
                return entry?.Dn;
            }

            return null;
        }

        /// <summary>
        /// Finds every entry that the matching rule in the filter relates to the user's DN. Each
        /// entry is formatted as sAMAccountName, then @, then ToFQDNName of its distinguishedName.
        /// Unlike GetMemberOf it reads all results into a list before returning, and unreadable
        /// entries are skipped.
        /// </summary>
        private static IEnumerable<string> GetMemberOf2(LdapConnection ldapConnection, string domainName, string userName)
        {
            var retList = new List<string>();
            var searchResults = ldapConnection?.Search(domainName.ToDistinguishedName(), LdapConnection.ScopeSub, "(member:1.2.840.113556.1.4.1941:=" + GetUserDn(ldapConnection, domainName, userName).EscapeLdapSearchFilter() + ")", new string[] { "sAMAccountName", "distinguishedName" }, false, new LdapSearchConstraints { BatchSize = 0, ReferralFollowing = true, TimeLimit = 10 * 1000});
            while (searchResults?.HasMore() ?? false)
            {
                LdapEntry entry = null;
                try
                {
                    entry = searchResults.Next();
                }
                catch(LdapException)
                {
                    // Ignoring entries that cannot be read, e.g. referrals that cannot be followed
                    continue;
                }
                if (entry != null)
                {
                    retList.Add($"{entry.GetAttribute("sAMAccountName")?.StringValue}@{(entry.GetAttribute("distinguishedName")?.StringValue).ToFQDNName()}");
                }
            }
            return retList;
        }

        /// <summary>
        /// Lazily yields the converted memberOf values of entries whose sAMAccountName matches; the
        /// search runs only when enumeration starts. Unlike the other two searches it sets no time
        /// limit and no referral constraint.
        /// </summary>
        private static IEnumerable<string> GetMemberOf(LdapConnection ldapConnection, string domainName, string userName)
        {
            var searchResults = ldapConnection?.Search(domainName.ToDistinguishedName(), LdapConnection.ScopeSub, "(sAMAccountName=" + userName.EscapeLdapSearchFilter() + ")", new string[] { "cn", "memberOf" }, false, new LdapSearchConstraints { BatchSize = 0 });
            while (searchResults?.HasMore() ?? false)
            {
                LdapEntry entry = null;
                try
                {
                    entry = searchResults.Next();
                }
                catch (LdapException)
                {
                    // Ignoring entries that cannot be read, e.g. referrals that cannot be followed
                    continue;
                }

                if (entry != null)
                {
                    foreach (var value in MemberOf(entry))
                    {
                        yield return value;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each memberOf value with MemberOfToString and drops the values it cannot
        /// convert. A missing attribute yields an empty sequence.
        /// </summary>
        internal static IEnumerable<string> MemberOf(LdapEntry entry)
        {
            LdapAttribute attr = null;
            try
            {
                attr = entry.GetAttribute("memberOf");
            }
            catch
            {   // Don't expect an exception here, but just to be sure.
            }
            if (attr == null)
                yield break;

            foreach (string value in attr.StringValueArray)
            {
                var conv = MemberOfToString(value);
                if (!string.IsNullOrEmpty(conv))
                {
                    yield return conv;
                }
            }
        }

        /// <summary>
        /// Takes the text between a leading CN= and the first comma, then appends @ and ToFQDNName
        /// of the whole DN. Example: CN=Admins,OU=Groups,DC=corp,DC=example gives Admins@ followed
        /// by that conversion. The match is case-sensitive, so a value that does not start with
        /// uppercase CN= returns null.
        /// </summary>
        internal static string MemberOfToString(string value)
        {
            Match match = Regex.Match(value, @"^CN=([^,]*)");
            if (!match.Success)
                return null;
            return match.Groups[1].Value + '@' + value.ToFQDNName();
        }
    }
}
