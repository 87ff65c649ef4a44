// Stand-in for ServiceStack: authentication and authorization (AuthFeature, sessions kept in memory under the
// ss-id cookie, basic credentials, CredentialsAuthProvider, [Authenticate]/[RequiredRole]/[RequiredPermission]).
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using ServiceStack.Auth;
using ServiceStack.Configuration;
using ServiceStack.Logging;
using ServiceStack.Web;

namespace ServiceStack
{
    /// <summary>The request needs an authenticated session (401 otherwise).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
    public class AuthenticateAttribute : Attribute
    {
        /// <summary>Runs the providers that read credentials from the request, then checks the session, roles and permissions.</summary>
        internal static void Authorize(IRequest req, IResponse res, IList<AuthenticateAttribute> attributes)
        {
            var feature = HostContext.GetPlugin<AuthFeature>();
            foreach (var provider in feature?.AuthProviders.OfType<IAuthWithRequest>() ?? Enumerable.Empty<IAuthWithRequest>())
            {
                provider.PreAuthenticate(req, res);
                if (res.IsClosed)
                {
                    return;
                }
            }
            var session = req.GetSession();
            if (!session.IsAuthenticated)
            {
                res.AddHeader("WWW-Authenticate", "Basic realm=\"" + (feature?.AuthProviders.FirstOrDefault()?.AuthRealm ?? "/auth") + "\"");
                throw HttpError.Unauthorized(ErrorMessages.NotAuthenticated);
            }
            // The Admin role holds every role and permission.
            if (session.Roles?.Contains(RoleNames.Admin) == true)
            {
                return;
            }
            if (attributes.OfType<RequiredRoleAttribute>().SelectMany(a => a.RequiredRoles).Any(r => session.Roles?.Contains(r) != true))
            {
                throw HttpError.Forbidden(ErrorMessages.InvalidRole);
            }
            if (attributes.OfType<RequiredPermissionAttribute>().SelectMany(a => a.RequiredPermissions).Any(p => session.Permissions?.Contains(p) != true))
            {
                throw HttpError.Forbidden(ErrorMessages.InvalidPermission);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class RequiredRoleAttribute : AuthenticateAttribute
    {
        public RequiredRoleAttribute(params string[] roles) { RequiredRoles = roles.ToList(); }
        public List<string> RequiredRoles { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public class RequiredPermissionAttribute : AuthenticateAttribute
    {
        public RequiredPermissionAttribute(params string[] permissions) { RequiredPermissions = permissions.ToList(); }
        public List<string> RequiredPermissions { get; set; }
    }

    public class AuthUserSession : IAuthSession
    {
        public string Id { get; set; }
        public string UserAuthId { get; set; }
        public string UserAuthName { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string ReferrerUrl { get; set; }
        public List<string> Roles { get; set; } = new List<string>();
        public List<string> Permissions { get; set; } = new List<string>();
        public bool IsAuthenticated { get; set; }
        public bool FromToken { get; set; }
    }

    /// <summary>Turns on authentication: the session type, the providers and the /auth service.</summary>
    public class AuthFeature : IPlugin
    {
        public AuthFeature(Func<IAuthSession> sessionFactory, IAuthProvider[] authProviders)
        {
            SessionFactory = sessionFactory;
            AuthProviders = authProviders;
        }

        public Func<IAuthSession> SessionFactory { get; set; }
        public IAuthProvider[] AuthProviders { get; set; }

        public void Register(IAppHost appHost) => appHost.RegisterService(typeof(AuthenticateService));
    }

    [Route("/auth")]
    [Route("/auth/{provider}")]
    public class Authenticate : IReturn<AuthenticateResponse>
    {
        public string provider { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool? RememberMe { get; set; }
        public string Continue { get; set; }
    }

    public class AuthenticateResponse
    {
        public string UserId { get; set; }
        public string SessionId { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string ReferrerUrl { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

    /// <summary>Role assignment request of the framework; this stand-in has no service for it.</summary>
    public class AssignRoles
    {
        public string UserName { get; set; }
        public List<string> Permissions { get; set; }
        public List<string> Roles { get; set; }
    }

    /// <summary>Role removal request of the framework; this stand-in has no service for it.</summary>
    public class UnAssignRoles
    {
        public string UserName { get; set; }
        public List<string> Permissions { get; set; }
        public List<string> Roles { get; set; }
    }

    /// <summary>Signs a session in through the provider the request names (the first one when it names none).</summary>
    public class AuthenticateService : Service
    {
        public object Post(Authenticate request)
        {
            var provider = HostContext.GetPlugin<AuthFeature>()?.AuthProviders
                .FirstOrDefault(p => request.provider == null || p.Provider.EqualsIgnoreCase(request.provider));
            if (provider == null)
            {
                throw HttpError.NotFound("No configuration was added for OAuth provider '" + request.provider + "'");
            }
            return provider.Authenticate(this, this.GetSession(), request);
        }
    }

    /// <summary>Sessions live in memory under the id of the ss-id cookie.</summary>
    public static class SessionFeature
    {
        public const string SessionId = "ss-id";
        internal const string RequestItemsSessionKey = "__session";
        public static TimeSpan SessionExpiry { get; set; } = TimeSpan.FromHours(2);

        private static readonly ConcurrentDictionary<string, KeyValuePair<IAuthSession, DateTime>> Sessions =
            new ConcurrentDictionary<string, KeyValuePair<IAuthSession, DateTime>>();

        /// <summary>Gives the request a new session id (and its cookie) when it came without one.</summary>
        public static void AddSessionIdToRequestFilter(IRequest req, IResponse res, object requestDto)
        {
            if (req.GetSessionId() == null)
            {
                var bytes = new byte[24];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(bytes);
                }
                var id = Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_');
                req.Items[SessionId] = id;
                if (HostContext.Config?.AllowSessionCookies != false)
                {
                    res.SetCookie(SessionId, id, "/");
                }
            }
        }

        internal static IAuthSession Get(string id) =>
            id != null && Sessions.TryGetValue(id, out var entry) && entry.Value > DateTime.UtcNow ? entry.Key : null;

        internal static void Save(string id, IAuthSession session)
        {
            var now = DateTime.UtcNow;
            foreach (var expired in Sessions.Where(s => s.Value.Value <= now).Select(s => s.Key).ToList())
            {
                Sessions.TryRemove(expired, out _);
            }
            Sessions[id] = new KeyValuePair<IAuthSession, DateTime>(session, now + SessionExpiry);
        }

        internal static void Remove(string id) => Sessions.TryRemove(id, out _);
    }

    public static class SessionExtensions
    {
        public static string GetSessionId(this IRequest req)
        {
            if (req.Items.TryGetValue(SessionFeature.SessionId, out var id))
            {
                return (string)id;
            }
            return req.Cookies.TryGetValue(SessionFeature.SessionId, out var cookie) ? cookie.Value : null;
        }

        public static IAuthSession GetSession(this IRequest req, bool reload = false)
        {
            if (!reload && req.Items.TryGetValue(SessionFeature.RequestItemsSessionKey, out var cached))
            {
                return (IAuthSession)cached;
            }
            var id = req.GetSessionId();
            var session = SessionFeature.Get(id);
            if (session == null)
            {
                session = HostContext.GetPlugin<AuthFeature>()?.SessionFactory?.Invoke() ?? new AuthUserSession();
                session.Id = id;
            }
            req.Items[SessionFeature.RequestItemsSessionKey] = session;
            return session;
        }

        public static TUserSession SessionAs<TUserSession>(this IRequest req)
        {
            var session = req.GetSession();
            return session is TUserSession typed ? typed : session.ConvertTo<TUserSession>();
        }

        public static void SaveSession(this IRequest req, IAuthSession session)
        {
            SessionFeature.AddSessionIdToRequestFilter(req, req.Response, null);
            var id = req.GetSessionId();
            session.Id = session.Id ?? id;
            SessionFeature.Save(id, session);
            req.Items[SessionFeature.RequestItemsSessionKey] = session;
        }

        public static void RemoveSession(this IRequest req)
        {
            var id = req.GetSessionId();
            if (id != null)
            {
                SessionFeature.Remove(id);
            }
            req.Items.Remove(SessionFeature.RequestItemsSessionKey);
        }

        public static IAuthSession GetSession(this IServiceBase service, bool reload = false) => service.Request.GetSession(reload);

        public static void SaveSession(this IServiceBase service, IAuthSession session) => service.Request.SaveSession(session);

        public static void RemoveSession(this IServiceBase service) => service.Request.RemoveSession();

        /// <summary>The user name and password of a Basic Authorization header, or null.</summary>
        public static KeyValuePair<string, string>? GetBasicAuthUserAndPassword(this IRequest req)
        {
            var header = req.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string decoded;
            try
            {
                decoded = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return null;
            }
            var colon = decoded.IndexOf(':');
            return colon < 0 ? (KeyValuePair<string, string>?)null
                : new KeyValuePair<string, string>(decoded.Substring(0, colon), decoded.Substring(colon + 1));
        }
    }
}

namespace ServiceStack.Auth
{
    public interface IAuthSession
    {
        string Id { get; set; }
        string UserAuthId { get; set; }
        string UserAuthName { get; set; }
        string UserName { get; set; }
        string DisplayName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Email { get; set; }
        string ReferrerUrl { get; set; }
        List<string> Roles { get; set; }
        List<string> Permissions { get; set; }
        bool IsAuthenticated { get; set; }
        bool FromToken { get; set; }
    }

    public interface IAuthProvider
    {
        string Provider { get; set; }
        string AuthRealm { get; set; }
        object Authenticate(IServiceBase authService, IAuthSession session, Authenticate request);
    }

    /// <summary>A provider that reads credentials from every request, before [Authenticate] checks the session.</summary>
    public interface IAuthWithRequest
    {
        void PreAuthenticate(IRequest req, IResponse res);
    }

    public abstract class AuthProvider : IAuthProvider
    {
        protected static readonly ILog Log = LogManager.GetLogger(typeof(AuthProvider));

        public string Provider { get; set; }
        public string AuthRealm { get; set; }

        public abstract object Authenticate(IServiceBase authService, IAuthSession session, Authenticate request);

        /// <summary>The repository that keeps extra user details for this provider.</summary>
        protected virtual IAuthRepository GetAuthRepository(IRequest req) => HostContext.AppHost.GetAuthRepository(req);

        protected bool LoginMatchesSession(IAuthSession session, string userName) =>
            session != null && userName != null && userName.EqualsIgnoreCase(session.UserAuthName);

        protected virtual string GetReferrerUrl(IServiceBase authService, IAuthSession session, Authenticate request = null) =>
            request?.Continue ?? session?.ReferrerUrl ?? authService.Request.Headers["Referer"];
    }

    /// <summary>Signs in with a user name and password checked against the user store.</summary>
    public class CredentialsAuthProvider : AuthProvider
    {
        public const string Name = "credentials";
        public const string Realm = "/auth/credentials";

        public CredentialsAuthProvider()
        {
            Provider = Name;
            AuthRealm = Realm;
        }

        public override object Authenticate(IServiceBase authService, IAuthSession session, Authenticate request) =>
            Authenticate(authService, session, request.UserName, request.Password, GetReferrerUrl(authService, session, request));

        protected object Authenticate(IServiceBase authService, IAuthSession session, string userName, string password, string referrerUrl)
        {
            if (!LoginMatchesSession(session, userName))
            {
                authService.RemoveSession();
                session = authService.GetSession();
            }
            var authRepo = HostContext.AppHost.GetAuthRepository(authService.Request);
            if (authRepo == null || userName == null || !authRepo.TryAuthenticate(userName, password, out var userAuth))
            {
                throw HttpError.Unauthorized(ErrorMessages.InvalidUsernameOrPassword.Localize(authService.Request));
            }
            session.UserAuthId = userAuth.Id.ToString(CultureInfo.InvariantCulture);
            session.UserAuthName = userAuth.UserName;
            session.UserName = userAuth.UserName;
            session.DisplayName = userAuth.DisplayName;
            session.FirstName = userAuth.FirstName;
            session.LastName = userAuth.LastName;
            session.Email = userAuth.Email;
            session.Roles = new List<string>(userAuth.Roles ?? new List<string>());
            session.Permissions = new List<string>(userAuth.Permissions ?? new List<string>());
            session.IsAuthenticated = true;
            authService.SaveSession(session);
            return new AuthenticateResponse
            {
                UserId = session.UserAuthId,
                UserName = userName,
                SessionId = session.Id,
                DisplayName = session.DisplayName ?? userName,
                ReferrerUrl = referrerUrl,
            };
        }
    }

    public interface IUserAuth
    {
        int Id { get; set; }
        string UserName { get; set; }
        string Email { get; set; }
        string DisplayName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Salt { get; set; }
        string PasswordHash { get; set; }
        List<string> Roles { get; set; }
        List<string> Permissions { get; set; }
        DateTime CreatedDate { get; set; }
        DateTime ModifiedDate { get; set; }
    }

    public class UserAuth : IUserAuth
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Salt { get; set; }
        public string PasswordHash { get; set; }
        public List<string> Roles { get; set; } = new List<string>();
        public List<string> Permissions { get; set; } = new List<string>();
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
    }

    public interface IAuthRepository
    {
        IUserAuth GetUserAuthByUserName(string userNameOrEmail);
        void SaveUserAuth(IUserAuth userAuth);
        bool TryAuthenticate(string userName, string password, out IUserAuth userAuth);
    }

    public interface IUserAuthRepository : IAuthRepository
    {
        IUserAuth CreateUserAuth(IUserAuth newUser, string password);
        IUserAuth UpdateUserAuth(IUserAuth existingUser, IUserAuth newUser, string password);
    }

    /// <summary>Passwords are kept as SHA-256 of the password and a random salt.</summary>
    public static class SaltedHash
    {
        public static void GetHashAndSaltString(string password, out string hash, out string salt)
        {
            var saltBytes = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(saltBytes);
            }
            salt = Convert.ToBase64String(saltBytes);
            hash = Hash(password, salt);
        }

        public static bool VerifyHashString(string password, string hash, string salt) =>
            password != null && hash != null && salt != null && Hash(password, salt) == hash;

        private static string Hash(string password, string salt)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password + salt)));
            }
        }
    }
}

namespace ServiceStack.Configuration
{
    public static class RoleNames
    {
        public const string Admin = "Admin";
    }
}

namespace ServiceStack.Logging
{
    public interface ILog
    {
        void Error(object message, Exception exception);
    }

    /// <summary>Loggers that write to the standard error stream.</summary>
    public static class LogManager
    {
        public static ILog GetLogger(Type type) => new ConsoleLog(type.Name);

        private class ConsoleLog : ILog
        {
            private readonly string name;

            public ConsoleLog(string name) { this.name = name; }

            public void Error(object message, Exception exception) =>
                Console.Error.WriteLine(DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " ERROR " + name + ": " + message + " " + exception);
        }
    }
}
