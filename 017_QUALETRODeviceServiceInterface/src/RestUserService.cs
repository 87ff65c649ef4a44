/*
 * Serves the user-account REST endpoints over ServiceStack's UserAuth table: listing users,
 * creating, deleting and updating them. Each public handler checks the request, then passes the
 * work to a private helper. The helper applies the admin-role rules, writes through either
 * IUserAuthRepository or the OrmLite Db connection, logs an audit line and bumps the shared
 * UserAccountMark counter. The create, delete and update operations each come in two forms. One
 * form requires authentication and the CanEditUserTable permission. The "Local" form carries
 * neither attribute and uses helpers that skip some or all session-role checks. Methods that touch
 * Db open it inside try and close it in finally, so the connection is released on every return
 * path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utilities.Device;
using System.Net;
using ServiceStack;
using ServiceStack.Auth;
using ServiceStack.Configuration;
using ServiceStack.OrmLite;
using QUALETRO.Types;
using QUALETRO.WebServiceModel.REST;
using QUALETRO.Device.ServiceInterface;
using Solnerel.WebServiceHost.Utils;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// Service interface class which manage user related query request.
    /// </summary>
    public class RestUserService : Service
    {
        /// <summary>
        /// Logging.
        /// </summary>
        private static readonly Log4netExt LogAudit = new Log4netExt(log4net.LogManager.GetLogger("AuditLogger"));

        /// <summary>
        /// Logging.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(RestUserService)));

        /// <summary>
        /// Handle user list requests.
        /// </summary>
        /// <param name="request">User list request parameters</param>
        /// <returns>User list response</returns>
        [DefaultView("UserResponse")]
        public object Get(GetUsersRequest request)
        {
            // Works in two modes chosen by request.UserName. When it is empty, every stored user
            // is listed, each with its own "user" link. When it is set, only the matching user is
            // returned, or a 404 if there is none.
            GetUsersResponse response = new GetUsersResponse();

            Context context = new Context();

            try
            {
                // Opened before the read; the finally at the end closes it on every path,
                // including the 404 return.
                Db.Open();

                // The whole table is loaded and filtered in memory, so the cost grows with the
                // number of stored users.
                List<UserAuth> userAuths = Db.Select<UserAuth>();

                foreach (UserAuth ua in userAuths)
                {
                    // This comparison is case-sensitive, unlike the delete lookups, so "Alice"
                    // does not match a stored "alice". If request.UserName is null, Equals returns
                    // false and the IsNullOrEmpty test then selects every user.
                    if (ua.UserName.Equals(request.UserName) || string.IsNullOrEmpty(request.UserName))
                    {
                        User user = new User();

                        user.Permissions = new List<UserPermissions>();

                        // Go over the permissions
                        user.Name = ua.UserName;
                        // Stored permissions are strings; each one is converted back to the
                        // UserPermissions enum for the response.
                        foreach (string permission in ua.Permissions)
                        {
                            user.Permissions.Add(UserPermissionsConverter.Convert(permission));
                        }

                        // Check the admin role
                        user.IsAdmin = ua.Roles.Contains(RoleNames.Admin);
                        // The literal "DefaultAdmin" role is checked separately from
                        // RoleNames.Admin, so a user can report either flag or both.
                        user.IsDefaultAdmin = ua.Roles.Contains("DefaultAdmin");

                        // Add the user to the list of the response
                        response.Users.Add(user);

                        // Per-user links appear in listing mode only. For example, Version "v1"
                        // and user "alice" give Href "/api/v1/users/alice".
                        if (string.IsNullOrEmpty(request.UserName))
                        {
                            response.Links.Add(new RestResourceLink()
                            {
                                Rel = "user",
                                Href = "/api/" + request.Version + "/users/" + ua.UserName,
                            });
                        }
                    }
                }

                // Check if the list of user is empty, in this case the user requested in the query is invalid.
                if (response.Users.IsEmpty() && !string.IsNullOrEmpty(request.UserName))
                {
                    // The 404 applies only when a name was asked for and nothing matched. An empty
                    // table with no name still returns 200 with an empty list and a parent link.
                    response.Result = new AggregateResult(ResultValue.InvalidParameters, "GetUsersResponse", "Invalid or missing username.");

                    return new HttpResult(response, HttpStatusCode.NotFound)
                    {
                        StatusDescription = "Invalid or missing username.",
                    };
                }

                // The parent of the list is the version root, and the parent of a single user is
                // the users collection.
                if (string.IsNullOrEmpty(request.UserName))
                {
                    response.Links.Add(new RestResourceLink()
                    {
                        Rel = "parent",
                        Href = "/api/" + request.Version,
                    });
                }
                else
                {
                    response.Links.Add(new RestResourceLink()
                    {
                        Rel = "parent",
                        Href = "/api/" + request.Version + "/users",
                    });
                }
            }
            finally
            {
                Db.Close();
            }

            // A plain response object goes out with the framework's default success status.
            return response;
        }

        /// <summary>
        /// Handle user creation requests ('/api/v1/users').
        /// </summary>
        /// <param name="request">User creation request parameters</param>
        /// <returns>User creation response</returns>
        [Authenticate]
        [RequiredPermission("CanEditUserTable")]
        public object Post(CreateUsersRequest request)
        {
            // Requires an authenticated caller holding CanEditUserTable. The request is checked
            // first for a missing User, then for a short password. Creation is then delegated to
            // AddUser without the local flag.
            CreateUsersResponse response = new CreateUsersResponse();

            if (request.User == null)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "AddUser", "User is empty."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User is empty.",
                };
            }

            // The minimum length is 6. A 5-character password returns 400 here, while a
            // 6-character one passes on to AddUser.
            if (request.Password.Length < 6)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "AddUser", "Password is too short."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Password is too short.",
                };
            }

            // isLocal defaults to false here, so creating an admin also requires the caller's
            // session to hold an admin role.
            response.Result = new AggregateResult(this.AddUser(request.User, request.Password));
            if (response.Result.IsSuccess)
            {
                // A successful creation returns 201 Created. Any failing Result from AddUser
                // becomes a 400 with a generic description, and the specific reason stays in
                // response.Result.
                return new HttpResult(response, HttpStatusCode.Created);
            }
            else
            {
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User creation failed.",
                };
            }
        }

        /// <summary>
        /// Handle user creation requests from CLI ('/api/v1/usersLocal').
        /// </summary>
        /// <param name="request">User creation request parameters</param>
        /// <returns>User creation response</returns>
        public object Post(CreateUsersLocalRequest request)
        {
            // Has no authentication or permission attribute. Validation matches the authenticated
            // POST, but AddUser receives isLocal = true, which lets an admin be created without an
            // admin session.
            CreateUsersResponse response = new CreateUsersResponse();

            if (request.User == null)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "AddUser", "User is empty."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User is empty.",
                };
            }

            if (request.Password.Length < 6)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "AddUser", "Password is too short."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Password is too short.",
                };
            }

            // Passing true bypasses AddUser's session-admin check for admin accounts. The check
            // that an admin holds all the permissions still applies.
            response.Result = new AggregateResult(this.AddUser(request.User, request.Password, true));
            if (response.Result.IsSuccess)
            {
                return new HttpResult(response, HttpStatusCode.Created);
            }
            else
            {
                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User creation failed.",
                };
            }
        }

        /// <summary>
        /// Handle user deletion requests.
        /// </summary>
        /// <param name="request">User deletion request parameters</param>
        /// <returns>User deletion response</returns>
        [Authenticate]
        [RequiredPermission("CanEditUserTable")]
        public object Delete(DeleteUsersRequest request)
        {
            // Requires authentication and CanEditUserTable. The matching rows are found here, and
            // each one is removed through DeleteUser, which applies the admin and last-admin
            // rules.
            DeleteUsersResponse response = new DeleteUsersResponse();

            // Flag about at least one entry to delete has been found.
            bool isUserToDeleteFound = false;

            try
            {
                Db.Open();

                List<UserAuth> userAuths = Db.Select<UserAuth>();

                foreach (UserAuth ua in userAuths)
                {
                    // The match ignores case, so several stored names differing only in case would
                    // all be deleted in turn.
                    if (ua.UserName.EqualsIgnoreCase(request.UserName))
                    {
                        isUserToDeleteFound = true;

                        // The result is overwritten on each match, so on success the response
                        // carries the result of the last deletion.
                        response.Result = new AggregateResult(this.DeleteUser(ua));
                        if (!response.Result.IsSuccess)
                        {
                            // The first refused deletion stops the loop and returns 400. Rows
                            // deleted earlier in the loop stay deleted, and the finally still
                            // closes Db.
                            return new HttpResult(response, HttpStatusCode.BadRequest);
                        }
                    }
                }
            }
            finally
            {
                Db.Close();
            }

            // A 404 is returned when no stored name matched, including when request.UserName is
            // null or empty.
            if (!isUserToDeleteFound)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteUsersResponse", "Invalid or missing username.");

                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing username.",
                };
            }

            return response;
        }

        /// <summary>
        /// Handle user deletion requests from CLI.
        /// </summary>
        /// <param name="request">User deletion request parameters</param>
        /// <returns>User deletion response</returns>
        public object Delete(DeleteUsersLocalRequest request)
        {
            // Has no authentication attribute. The flow matches the authenticated DELETE, but each
            // match goes to DeleteUserNonAdmin, which performs no role or last-admin checks.
            DeleteUsersResponse response = new DeleteUsersResponse();

            // Flag about at least one entry to delete has been found.
            bool isUserToDeleteFound = false;

            try
            {
                Db.Open();

                List<UserAuth> userAuths = Db.Select<UserAuth>();

                foreach (UserAuth ua in userAuths)
                {
                    if (ua.UserName.EqualsIgnoreCase(request.UserName))
                    {
                        isUserToDeleteFound = true;

                        // An admin row is deleted here just like any other user, because
                        // DeleteUserNonAdmin does not look at roles.
                        response.Result = new AggregateResult(this.DeleteUserNonAdmin(ua));
                        if (!response.Result.IsSuccess)
                        {
                            return new HttpResult(response, HttpStatusCode.BadRequest);
                        }
                    }
                }
            }
            finally
            {
                Db.Close();
            }

            if (!isUserToDeleteFound)
            {
                response.Result = new AggregateResult(ResultValue.InvalidParameters, "DeleteUsersResponse", "Invalid or missing username.");

                return new HttpResult(response, HttpStatusCode.NotFound)
                {
                    StatusDescription = "Invalid or missing username.",
                };
            }

            return response;
        }


        /// <summary>
        /// Handle user update requests from desktop app or CLI.
        /// </summary>
        /// <param name="request">User update request parameters</param>
        /// <returns>User update response</returns>
        public object Put(UpdateLocalUserRequest request)
        {
            // The password "Invalid" marks a request that keeps the stored password; any other
            // value replaces it. This variant has no authentication attribute and uses
            // EditUserNonAdmin, which does not check the caller's roles.
            UpdateUsersResponse response = new UpdateUsersResponse();

            // Check if the password has been overwritten.
            bool overwritePassword = !request.Password.Equals("Invalid");

            if (request.User == null)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "User is empty."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User is empty.",
                };
            }

            // The marker "Invalid" is 7 characters long, so it passes this check. A real new
            // password must be at least 6 characters.
            if (request.Password.Length < 6)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "Password is too short."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Password is too short.",
                };
            }

            // The name in the route must equal User.Name exactly, case included. The helper then
            // looks the user up by User.Name.
            if (!request.UserName.Equals(request.User.Name))
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "The username and the User object do not match."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The username and the User object do not match.",
                };
            }

            // A Fail_Unknown result from the helper, meaning there was nothing to change, falls
            // into the 400 branch below.
            response.Result = new AggregateResult(this.EditUserNonAdmin(request.User, request.Password, overwritePassword));
            if (response.Result.IsSuccess)
            {
                return new HttpResult(response, HttpStatusCode.OK);
            }
            else
            {
                // Covers both rule violations and the case where neither the password nor the
                // permissions changed.
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }
        }
        
        /// <summary>
        /// Handle user update requests.
        /// </summary>
        /// <param name="request">User update request parameters</param>
        /// <returns>User update response</returns>
        [Authenticate]
        [RequiredPermission("CanEditUserTable")]
        public object Put(UpdateUsersRequest request)
        {
            // Requires authentication and CanEditUserTable. The validation sequence matches the
            // local PUT, including the "Invalid" password marker, but EditUser enforces the
            // caller's admin rights.
            UpdateUsersResponse response = new UpdateUsersResponse();

            // Check if the password has been overwritten.
            bool overwritePassword = !request.Password.Equals("Invalid");

            if (request.User == null)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "User is empty."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "User is empty.",
                };
            }

            if (request.Password.Length < 6)
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "Password is too short."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "Password is too short.",
                };
            }

            if (!request.UserName.Equals(request.User.Name))
            {
                response.Result = new AggregateResult(new Result(ResultValue.InvalidParameters, "EditUser", "The username and the User object do not match."));

                return new HttpResult(response, HttpStatusCode.BadRequest)
                {
                    StatusDescription = "The username and the User object do not match.",
                };
            }

            // The overwritePassword flag decides in EditUser whether the repository performs a
            // password update or a plain save.
            response.Result = new AggregateResult(this.EditUser(request.User, request.Password, overwritePassword));
            if (response.Result.IsSuccess)
            {
                return new HttpResult(response, HttpStatusCode.OK);
            }
            else
            {
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }
        }

        /// <summary>
        /// Get a user authentication.
        /// </summary>
        /// <param name="username">Username of the user autherization to find.</param>
        /// <returns>User authentication</returns>
        private UserAuth GetUserAuth(string username)
        {
            // Searches all rows for a case-insensitive match and returns the first one found, or
            // null if none matches. The return inside the loop still runs the finally, so Db is
            // closed either way.
            try
            {
                Db.Open();
                List<UserAuth> userAuths = Db.Select<UserAuth>();
                foreach (UserAuth userAuth in userAuths)
                {
                    if (userAuth.UserName.EqualsIgnoreCase(username))
                    {
                        return userAuth;
                    }
                }
            }
            finally
            {
                Db.Close();
            }

            return null;
        }

        /// <summary>
        /// Add a user to scpipe.
        /// </summary>
        /// <param name="user">User description</param>
        /// <param name="password">User password</param>
        /// <returns>Result after user creation</returns>
        private Result AddUser(User user, string password, bool isLocal = false)
        {
            // Builds a new UserAuth from the request's User and stores it through the repository.
            // Any failure comes back as a Result rather than an exception.
            Result result;
            AuthUserSession session = SessionAs<AuthUserSession>();
            // The repository is resolved from the service's container, and both the existence
            // check and the creation go through it.
            IUserAuthRepository authRepo = TryResolve<IUserAuthRepository>();

            // A non-null result means the name is taken, and the else branch at the end returns
            // "User name already exists."
            IUserAuth userAuth = authRepo.GetUserAuthByUserName(user.Name);
            if (userAuth == null)
            {
                UserAuth ua = new UserAuth()
                {
                    UserName = user.Name,
                };

                // User permissions
                if (user.IsAdmin)
                {
                    // If it's an admin, check that the admin has all the permissions.
                    if (!user.Permissions.Contains(UserPermissions.CanEditUserTable) ||
                            !user.Permissions.Contains(UserPermissions.CanApply) ||
                                !user.Permissions.Contains(UserPermissions.CanReboot))
                    {
                        // An admin must be given all of CanEditUserTable, CanApply and CanReboot.
                        // For example, IsAdmin with only CanApply and CanReboot is rejected before
                        // any role check.
                        result = new Result(ResultValue.InvalidParameters, "AddUser", "Admin must have all permissions.");

                        return result;
                    }

                    // Only an admin or a local call may create an admin.
                    bool isSessionAdmin = (session?.Roles?.Contains(RoleNames.Admin) ?? false) || (session?.Roles?.Contains("DefaultAdmin") ?? false);
                    // The check is null-tolerant, so a missing session or missing roles counts as
                    // not admin. Either the Admin or the "DefaultAdmin" role is accepted, and a
                    // local call skips this check.
                    if (!isSessionAdmin && !isLocal)
                    {
                        result = new Result(ResultValue.InvalidParameters, "AddUser", "Non admin user try to add admin user.");

                        return result;
                    }

                    // A Roles list is set on admins only; a non-admin is created without this
                    // assignment.
                    ua.Roles = new List<string>() { RoleNames.Admin };
                }

                // Go over the permissions
                if (user.Permissions != null)
                {
                    foreach (UserPermissions permission in user.Permissions)
                    {
                        // Enum permissions are stored as their string form. A null Permissions
                        // list simply adds none.
                        ua.Permissions.Add(UserPermissionsConverter.Convert(permission));
                    }
                }

                try
                {
                    StringBuilder rb = new StringBuilder("The permissions of the user are : ");
                    rb.Append(string.Join(", ", ua.Permissions));
                    // The audit entry is written before the creation attempt, so it also appears
                    // for requests that later fail with an ArgumentException.
                    LogAudit.Info("[Audit] Creation of user '" + ua.UserName + "' requested by '" + session.UserName + "' " +
                        "at " + Request.RemoteIp + ". " + rb.ToString(), "AddUser", 450);

                    // If this throws, none of the steps below run, so neither the default admin
                    // removal nor the mark increment happens.
                    userAuth = authRepo.CreateUserAuth(ua, password);

                    // When the session belongs to "defaultAdmin" and it creates a new admin, the
                    // row named "defaultAdmin" is deleted right after.
                    if (user.IsAdmin && (session.UserAuthName?.Equals("defaultAdmin") ?? false))
                    {
                        // Remove the default admin
                        try
                        {
                            Db.Open();
                            // Deletes by exact name through OrmLite, within its own open and close
                            // pair.
                            Db.Delete<UserAuth>(u => u.UserName == "defaultAdmin");
                        }
                        finally
                        {
                            Db.Close();
                        }
                    }

                    // Increment the user account mark
                    DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                    // The shared counter goes up after each successful change to the user table in
                    // this class.
                    deviceContextHelper.UserAccountMark++;
                }
                catch (ArgumentNullException)
                {
                    // This handler must come before the ArgumentException handler because
                    // ArgumentNullException derives from it; in the other order, it would never be
                    // reached.
                    result = new Result(ResultValue.NullParameter, "AddUser", "User name or password is null");

                    return result;
                }
                catch (ArgumentException ex)
                {
                    result = new Result(ResultValue.InvalidParameters, "AddUser", string.Format("{0}: {1}", user.Name, ex.Message));

                    return result;
                }
            }
            else
            {
                result = new Result(ResultValue.InvalidParameters, "AddUser", "User name already exists.");

                return result;
            }

            // Reached only on the creation path without exceptions, because every other branch
            // returns earlier.
            result = new Result(ResultValue.Success, "AddUser");

            return result;
        }

        /// <summary>
        /// Delete a user from scpipe.
        /// </summary>
        /// <param name="userToDelete">Description of user to delete</param>
        /// <returns>Reslut after User deletion</returns>
        private Result DeleteUser(UserAuth userToDelete)
        {
            // Applies the role rules before deleting. An admin target can be removed only by a
            // session holding the Admin role, and never when it is the last admin. A non-admin
            // target is removed directly.
            if (userToDelete == null)
            {
                return new Result(ResultValue.NullParameter, "DeleteUser", "UserAuth to delete is null.");
            }

            AuthUserSession session = SessionAs<AuthUserSession>();

            try
            {
                // If we remove an admin, check that it's an admin, and that we are not removing the last admin.
                if (userToDelete.Roles.Contains(RoleNames.Admin))
                {
                    // Only the Admin role is accepted here. A session holding just "DefaultAdmin"
                    // is refused, unlike the checks in AddUser and EditUser.
                    if (session.Roles.Contains(RoleNames.Admin))
                    {
                        // IsLastAdmin opens and closes Db itself before the deletion opens it
                        // again below.
                        if (!this.IsLastAdmin(userToDelete.UserName))
                        {
                            Db.Open();

                            LogAudit.Info("[Audit] Deletion of user '" + userToDelete.UserName + "' requested by '" + session.UserName + "' " +
                                "at " + Request.RemoteIp + ".", "DeleteUser", 520);

                            // After the row is removed, the mark is incremented so the deletion is
                            // reflected in the shared counter.
                            Db.Delete(userToDelete);

                            // Increment the user account mark
                            DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                            deviceContextHelper.UserAccountMark++;
                        }
                        else
                        {
                            return new Result(ResultValue.AuthenticationPermissionDenied, "DeleteUser", "Try to delete the last admin.");
                        }
                    }
                    else
                    {
                        return new Result(ResultValue.AuthenticationPermissionDenied, "DeleteUser", "Non admin user try to remove admin user.");
                    }
                }
                else
                {
                    // Delete the non admin user
                    Db.Open();

                    // The non-admin branch writes the same audit text as the admin branch before
                    // deleting.
                    LogAudit.Info("[Audit] Deletion of user '" + userToDelete.UserName + "' requested by '" + session.UserName + "' " +
                                "at " + Request.RemoteIp + ".", "DeleteUser", 540);

                    Db.Delete(userToDelete);

                    // Increment the user account mark
                    DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                    deviceContextHelper.UserAccountMark++;
                }
            }
            finally
            {
                // Also runs after the early refusals above, where Db was never opened by this
                // method.
                Db.Close();
            }

            // Reached only when one of the two deletion branches completed.
            return new Result(ResultValue.Success, "DeleteUser");
        }

        /// <summary>
        /// Deletes the given row without checking its roles or counting the remaining admins. The
        /// audit entry names "localcall" as the requester in place of a session user.
        /// </summary>
        private Result DeleteUserNonAdmin(UserAuth userToDelete)
        {
            if (userToDelete == null)
            {
                return new Result(ResultValue.NullParameter, "DeleteUser", "UserAuth to delete is null.");
            }

            try
            {
                // Delete the non admin user
                Db.Open();

                LogAudit.Info("[Audit] Deletion of user '" + userToDelete.UserName + "' requested by '" + "localcall" + "' " +
                                "at " + Request.RemoteIp + ".", "DeleteUserNonAdmin", 571);

                Db.Delete(userToDelete);

                // Increment the user account mark
                DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                deviceContextHelper.UserAccountMark++;
            }
            finally
            {
                Db.Close();
            }

            return new Result(ResultValue.Success, "DeleteUser");
        }

        /// <summary>
        /// Check if the user is the last admin user.
        /// </summary>
        /// <returns>True if thelast admin, else false.</returns>
        /// <param name="username">Name of the user to check</param>
        private bool IsLastAdmin(string username)
        {
            // Counts every admin row and notes whether the named user is one of them, comparing
            // names without regard to case.
            try
            {
                // Check if there is at least two admins
                Db.Open();
                bool isUserFound = false;
                // Example: a single admin "alice" and username "ALICE" give a count of 1 and a
                // match, so the result is true. A username that is not an admin gives false
                // whatever the count.
                int numberOfAdmin = 0;

                List<UserAuth> userAuths = Db.Select<UserAuth>();

                foreach (UserAuth ua in userAuths)
                {
                    if (ua.Roles.Contains(RoleNames.Admin))
                    {
                        numberOfAdmin++;

                        if (string.Equals(ua.UserName, username, StringComparison.OrdinalIgnoreCase))
                        {
                            isUserFound = true;
                        }
                    }
                }

                // The user exists and is the last admin ?
                return isUserFound && numberOfAdmin < 2;
            }
            finally
            {
                Db.Close();
            }
        }

        /// <summary>
        /// Edit a user in scpipe.
        /// </summary>
        /// <param name="user">Description of the user to edit</param>
        /// <param name="password">Password of the user to set</param>
        /// <param name="overwritePassword">Flag to indicate if the password must be overwritten</param>
        /// <returns>Result after user edition</returns>
        private Result EditUser(User user, string password, bool overwritePassword)
        {
            // Compares the request's User with the stored record, adjusting the admin role and the
            // permissions. The record is written only in one of the two final branches, so every
            // earlier return leaves storage untouched.
            AuthUserSession session = SessionAs<AuthUserSession>();
            IUserAuthRepository authRepo = TryResolve<IUserAuthRepository>();
            IUserAuth userAuth = authRepo.GetUserAuthByUserName(user.Name);

            // This copy is the one modified below. The separately fetched userAuth is passed as
            // the existing record to UpdateUserAuth.
            IUserAuth userAuthFound = authRepo.GetUserAuthByUserName(user.Name);
            if (userAuthFound == null)
            {
                return new Result(ResultValue.InvalidParameters, "EditUser", string.Format("User {0} to edit not found.", user.Name));
            }

            // Set whenever the role or a permission actually differs. It decides whether a save
            // happens when the password is kept.
            bool changePermission = false;

            // Check if the role of admin has changed
            if (userAuthFound.Roles.Contains(RoleNames.Admin))
            {
                if (!user.IsAdmin)
                {
                    // Either the Admin or the "DefaultAdmin" role may change another user's admin
                    // status; otherwise the method returns permission denied.
                    if (session.Roles.Contains(RoleNames.Admin) || session.Roles.Contains("DefaultAdmin"))
                    {
                        // Remove the admin role
                        userAuthFound.Roles.Remove(RoleNames.Admin);
                        changePermission = true;
                    }
                    else
                    {
                        // Cannot remove the admin role for a non-admin user
                        return new Result(ResultValue.AuthenticationPermissionDenied, "EditUser", "Non admin user tried to remove the admin role.");
                    }
                }
            }
            else
            {
                if (user.IsAdmin)
                {
                    if (session.Roles.Contains(RoleNames.Admin) || session.Roles.Contains("DefaultAdmin"))
                    {
                        // Add the admin role
                        userAuthFound.Roles.Add(RoleNames.Admin);
                        changePermission = true;
                    }
                    else
                    {
                        // Cannot add admin role for no-admin user.
                        return new Result(ResultValue.AuthenticationPermissionDenied, "EditUser", "Non admin user tried to add the admin role.");
                    }
                }
            }

            // Names to drop are gathered first because removing items from Permissions while
            // enumerating it in foreach would throw.
            List<string> permissionToRemove = new List<string>();

            // Remove missing permissions
            foreach (string permission in userAuthFound.Permissions)
            {
                var p = UserPermissionsConverter.Convert(permission);

                // A stored permission is dropped when its enum value is absent from the request.
                // For example, stored {CanApply, CanReboot} with requested {CanApply} drops
                // CanReboot.
                if (!user.Permissions.Contains(p))
                {
                    permissionToRemove.Add(permission);
                }
            }

            foreach (string permission in permissionToRemove)
            {
                if (userAuthFound.Permissions.Contains(permission))
                {
                    userAuthFound.Permissions.Remove(permission);
                    changePermission = true;
                }
            }

            // Add all permissions
            foreach (UserPermissions permission in user.Permissions)
            {
                var p = UserPermissionsConverter.Convert(permission);

                // An empty converted permission stops the edit. The changes made so far exist only
                // in memory, so nothing is saved.
                if (p.IsEmpty())
                {
                    return new Result(ResultValue.InvalidParameters, "EditUser", "Invalid permission passed.");
                }

                if (!userAuthFound.Permissions.Contains(p))
                {
                    userAuthFound.Permissions.Add(p);
                    changePermission = true;
                }
            }

            // Mandatory to check that the new permissions still contains permission for admin.
            if (userAuthFound.Roles.Contains(RoleNames.Admin))
            {
                // The check runs after the role toggle, so it applies both to existing admins and
                // to users being promoted in this same request. It tests the requested permission
                // list.
                if (!user.Permissions.Contains(UserPermissions.CanEditUserTable) ||
                        !user.Permissions.Contains(UserPermissions.CanApply) ||
                            !user.Permissions.Contains(UserPermissions.CanReboot))
                {
                    return new Result(ResultValue.InvalidParameters, "EditUser", "Admin must have all permissions.");
                }
            }

            StringBuilder rb = new StringBuilder("The permissions of the user are : ");
            // The audit text lists the requested permissions, not the stored strings.
            rb.Append(string.Join(", ", user.Permissions));

            // Edit the password and the permissions
            if (overwritePassword)
            {
                // Changing an admin's password requires a session with the Admin role itself;
                // "DefaultAdmin" alone is not enough here.
                if (!session.Roles.Contains(RoleNames.Admin))
                {
                    if (user.IsAdmin)
                    {
                        return new Result(ResultValue.InvalidParameters, "EditUser", "Non admin user try to change the password of an admin user.");
                    }
                }

                LogAudit.Info("[Audit] Edition of password and permissions of user '" + userAuthFound.UserName + "' requested " +
                    "by '" + session.UserName + "' at " + Request.RemoteIp + ". " + rb.ToString(), "EditUser", 741);

                // The password update also writes the role and permission changes made on
                // userAuthFound.
                authRepo.UpdateUserAuth(userAuth, userAuthFound, password);

                // Increment the user account mark
                DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                deviceContextHelper.UserAccountMark++;

                return new Result(ResultValue.Success, "EditUser");
            }
            else if (changePermission)
            {
                LogAudit.Info("[Audit] Edition of permissions of user '" + userAuthFound.UserName + "' requested " +
                    "by '" + session.UserName + "' at " + Request.RemoteIp + ". " + rb.ToString(), "EditUser", 752);

                // With the password kept, the edited record is saved only if something in it
                // changed.
                authRepo.SaveUserAuth(userAuthFound);

                // Increment the user account mark
                DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                deviceContextHelper.UserAccountMark++;

                return new Result(ResultValue.Success, "EditUser");
            }

            // No password change and no difference, for example password "Invalid" with identical
            // permissions, ends here; the caller turns it into a 400.
            return new Result(ResultValue.Fail_Unknown, "EditUser");
        }

        /// <summary>
        /// Edit a user in scpipe.
        /// </summary>
        /// <param name="user">Description of the user to edit</param>
        /// <param name="password">Password of the user to set</param>
        /// <param name="overwritePassword">Flag to indicate if the password must be overwritten</param>
        /// <returns>Result after user edition</returns>
        private Result EditUserNonAdmin(User user, string password, bool overwritePassword)
        {
            // Follows the same comparison and save logic as EditUser but never consults the
            // session's roles. Any caller can add or remove the admin role, or change an admin's
            // password.
            AuthUserSession session = SessionAs<AuthUserSession>();
            IUserAuthRepository authRepo = TryResolve<IUserAuthRepository>();
            IUserAuth userAuth = authRepo.GetUserAuthByUserName(user.Name);

            IUserAuth userAuthFound = authRepo.GetUserAuthByUserName(user.Name);
            if (userAuthFound == null)
            {
                return new Result(ResultValue.InvalidParameters, "EditUser", string.Format("User {0} to edit not found.", user.Name));
            }

            bool changePermission = false;

            // Check if the role of admin has changed
            if (userAuthFound.Roles.Contains(RoleNames.Admin))
            {
                // The admin role is toggled straight from the request's IsAdmin flag.
                if (!user.IsAdmin)
                {
                    // Remove the admin role
                    userAuthFound.Roles.Remove(RoleNames.Admin);
                    changePermission = true;
                }
            }
            else
            {
                if (user.IsAdmin)
                {
                    // Add the admin role
                    userAuthFound.Roles.Add(RoleNames.Admin);
                    changePermission = true;
                }
            }

            List<string> permissionToRemove = new List<string>();

            // Remove missing permissions
            foreach (string permission in userAuthFound.Permissions)
            {
                var p = UserPermissionsConverter.Convert(permission);

                if (!user.Permissions.Contains(p))
                {
                    permissionToRemove.Add(permission);
                }
            }

            foreach (string permission in permissionToRemove)
            {
                if (userAuthFound.Permissions.Contains(permission))
                {
                    userAuthFound.Permissions.Remove(permission);
                    changePermission = true;
                }
            }

            // Add all permissions
            foreach (UserPermissions permission in user.Permissions)
            {
                var p = UserPermissionsConverter.Convert(permission);

                if (p.IsEmpty())
                {
                    return new Result(ResultValue.InvalidParameters, "EditUser", "Invalid permission passed.");
                }

                if (!userAuthFound.Permissions.Contains(p))
                {
                    userAuthFound.Permissions.Add(p);
                    changePermission = true;
                }
            }

            // Mandatory to check that the new permissions still contains permission for admin.
            if (userAuthFound.Roles.Contains(RoleNames.Admin))
            {
                if (!user.Permissions.Contains(UserPermissions.CanEditUserTable) ||
                        !user.Permissions.Contains(UserPermissions.CanApply) ||
                            !user.Permissions.Contains(UserPermissions.CanReboot))
                {
                    return new Result(ResultValue.InvalidParameters, "EditUser", "Admin must have all permissions.");
                }
            }

            StringBuilder rb = new StringBuilder("The permissions of the user are : ");
            rb.Append(string.Join(", ", user.Permissions));

            // Edit the password and the permissions
            if (overwritePassword)
            {
                // The audit line still reads session.UserName, even though no session role is
                // required on this path.
                LogAudit.Info("[Audit] Edition of password and permissions of user '" + userAuthFound.UserName + "' requested " +
                    "by '" + session.UserName + "' at " + Request.RemoteIp + ". " + rb.ToString(), "EditUserNonAdmin", 857);

                authRepo.UpdateUserAuth(userAuth, userAuthFound, password);

                // Increment the user account mark
                DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                deviceContextHelper.UserAccountMark++;

                return new Result(ResultValue.Success, "EditUser");
            }
            else if (changePermission)
            {
                LogAudit.Info("[Audit] Edition of permissions of user '" + userAuthFound.UserName + "' requested " +
                    "by '" + session.UserName + "' at " + Request.RemoteIp + ". " + rb.ToString(), "EditUserNonAdmin", 868);

                authRepo.SaveUserAuth(userAuthFound);

                // Increment the user account mark
                DeviceContextHelper deviceContextHelper = DeviceContextHelper.Instance;
                deviceContextHelper.UserAccountMark++;

                return new Result(ResultValue.Success, "EditUser");
            }

            // Reached when nothing changed and no password was given; the local PUT maps this to
            // 400.
            return new Result(ResultValue.Fail_Unknown, "EditUser");
        }
    }
}
