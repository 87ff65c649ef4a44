/*
 * Signs users in against the device service and tracks the signed-in name, credentials and
 * privileges. Credentials are shared with the device service and with the UnitAccess singleton.
 * The constructor restores these for a user already signed in through ASP.NET Identity. When the
 * device service raises UserTableUpdate, privileges are fetched again and UserPermissionsUpdated
 * is raised if they changed.
 */
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Logging;
using QUALETRO.Types;
using TallaBex;
using Credentials = TallaBex.Credentials;
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
    /// <summary>
    /// This class handles the requests from the frontend.
    /// </summary>
    public class LoginService : ILoginService, IDisposable
    {
        private readonly UserManager<IdentityUser> userManager;
        private readonly SignInManager<IdentityUser> signInManager;
        private readonly AuthenticationStateProvider httpContextAccessor;
        private readonly IDeviceService deviceService;
        private readonly ILogger<LoginService> logger;
        /// <summary>
        /// This one token is passed to every device-service call that this class makes with a
        /// token.
        /// </summary>
        private readonly System.Threading.CancellationTokenSource source = new System.Threading.CancellationTokenSource();

        public event Action UserPermissionsUpdated;

        /// <summary>
        /// Starts as an empty object, not null. The getter's fetch therefore runs only after the
        /// field has been set to null, for example by Login storing a null result.
        /// </summary>
        private SV2UserPrivileges userPrivileges = new SV2UserPrivileges();

        public SV2UserPrivileges UserPriviledges
        {
            get
            {
                if (userPrivileges == null)
                {
                    userPrivileges = deviceService.GetUserPrivilegesAsync(credentials, source.Token).Result;
                }

                return userPrivileges;
            }
            set
            {
                userPrivileges = value;
            }
        }

        /// <summary>
        /// Reads the field directly, so checking IsAdmin never triggers a fetch; null counts as not
        /// admin.
        /// </summary>
        public bool IsAdmin => userPrivileges?.IsAdmin ?? false;

        private string signedInUser = string.Empty;

        public string SignedInUser => signedInUser;

        private Credentials credentials;

        /// <summary>
        /// Constructor called by dependency injection.
        /// </summary>
        /// <param name="httpContextAccessor">authentication state</param>
        /// <param name="signInManager">sign-in manager</param>
        /// <param name="userManager">user manager</param>
        public LoginService(AuthenticationStateProvider httpContextAccessor,
                            SignInManager<IdentityUser> signInManager,
                            UserManager<Microsoft.AspNetCore.Identity.IdentityUser> userManager,
                            IDeviceService deviceService,
                            ILogger<LoginService> logger)
        {
            // The OR adds TLS 1.2 to the process-wide protocol setting without removing protocols
            // already enabled. It affects every connection in the process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            this.signInManager = signInManager;
            this.userManager = userManager;
            this.deviceService = deviceService;
            this.httpContextAccessor = httpContextAccessor;
            this.logger = logger;

            // This event is triggered when the user manually changes its permissions.
            // Thus when a user logs in and see a C&C without permissions on, no page reload needed.
            this.deviceService.UserTableUpdate += this.GetUserPrivileges;

            // Any failure while reading the authentication state leaves the signed-in name empty
            // and the credentials unset. The constructor still completes.
            try
            {
                var authState = httpContextAccessor.GetAuthenticationStateAsync().Result;
                var principal = authState.User;

                if (signInManager.IsSignedIn(principal))
                {
                    var user = userManager.GetUserAsync(principal).Result;

                    // Get credentials for UserTableUpdate
                    this.deviceService.UserCredentials = new Credentials
                    {
                        UserName = user.UserName,
                        Password = user.Email,
                    };
                    // These credentials are what GetUserPrivileges sends when UserTableUpdate
                    // fires.
                    this.credentials = this.deviceService.UserCredentials;

                    this.signedInUser = user.UserName;
                }
            }
            catch (Exception)
            {
                // Do nothing.
            };
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="credentials">user credentials</param>
        /// <param name="newPassword">new password</param>
        /// <returns>async task</returns>
        public async Task ChangePassword(Credentials credentials, string newPassword)
        {
            await this.deviceService.ChangeUserPasswordAsync(credentials, newPassword, source.Token);
        }

        /// <summary>
        /// Logs in the user.
        /// </summary>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <returns>result</returns>
        public async Task<QUALETRO.Types.Result> Login(string username, string password)
        {
            // The credentials are stored before authorization is checked, so later privilege
            // refreshes use them even when this login is refused.
            credentials = new Credentials
            {
                UserName = username,
                Password = password,
            };

            // Goes through the property setter and replaces any earlier privileges.
            this.UserPriviledges = await this.deviceService.GetUserPrivilegesAsync(this.credentials, this.source.Token);

            // The null check runs before the authorization check. A null result gives
            // OperationFailed, and an unauthorized user gives AuthenticationPermissionDenied.
            if (this.userPrivileges == null)
            {
                logger.LogError("The user privileges are null. This should not happen.");
                return new QUALETRO.Types.Result(ResultValue.OperationFailed);
            }

            if (this.UserPriviledges?.IsAuthorized == false)
            {
                return new QUALETRO.Types.Result(ResultValue.AuthenticationPermissionDenied);
            }

            this.deviceService.UserCredentials = credentials;

            // UnitAccess receives its own Credentials object, so later changes to this.credentials
            // are not seen there.
            UnitAccess.Instance.SV2Credentials = new Credentials
            {
                UserName = credentials.UserName,
                Password = credentials.Password
            };

            signedInUser = username;

            return new QUALETRO.Types.Result(QUALETRO.Types.ResultValue.Success);
        }

        /// <summary>
        /// Logs out the user
        /// </summary>
        public void Logout()
        {
            // Reset user credentials
            this.credentials = new Credentials();

            // Reset user credentials for web requests.
            UnitAccess.Instance.SV2Credentials = new Credentials
            {
                UserName = string.Empty,
                Password = string.Empty
            };

            // Reset user credentials of Communication Provider.
            this.deviceService.UserCredentials = this.credentials;

            // Reset permissions data.
            this.UserPriviledges = new SV2UserPrivileges();
        }

        /// <summary>
        /// Stops reacting to UserTableUpdate and clears the signed-in name.
        /// </summary>
        public void Dispose()
        {
            this.deviceService.UserTableUpdate -= this.GetUserPrivileges;
            this.signedInUser = string.Empty;
        }

        public Task<bool> DoesFirstAdminExist() => this.deviceService.IsDefaultAdminAccountActiveAsync(CancellationToken.None);

        /// <summary>
        /// async void because it is an event handler; a failed fetch is logged here, as the caller
        /// cannot observe it.
        /// </summary>
        private async void GetUserPrivileges()
        {
            SV2UserPrivileges privileges;
            try
            {
                privileges = await this.deviceService.GetUserPrivilegesAsync(this.credentials, this.source.Token);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Failed to get user privileges.");
                return;
            }

            // Privileges are replaced and subscribers are notified only when the new object
            // compares unequal to the held one.
            if (privileges != this.userPrivileges)
            {
                this.userPrivileges = privileges;
                this.UserPermissionsUpdated?.Invoke();
            }
        }
    }
}
