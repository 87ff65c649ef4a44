using System;
using System.Collections.Generic;
using System.Linq;
using Funq;
using QUALETRO.Types;
using ServiceStack;
using ServiceStack.Auth;
using ServiceStack.Configuration;
using ServiceStack.Data;
using ServiceStack.OrmLite;
using Utilities.Device;

namespace Solnerel.WebServiceHost.Utils
{
    /// <summary>
    /// The device's user accounts, shared by the web service hosts: one store on the device's
    /// persistent configuration, signed in to through CustomWindowsAuthProvider.
    /// </summary>
    public static class UserDatabase
    {
        private const string DatabaseFile = "/rw/config/QUALETRO.Users.db";

        /// <summary>
        /// The account of a device that has no user yet; creating the first user with it removes it.
        /// </summary>
        public const string DefaultAdminUserName = "defaultAdmin";

        /// <summary>
        /// The device's default password, the one clients use on a unit fresh out of the box.
        /// </summary>
        public const string DefaultAdminPassword = "Qwerty!&";

        public static void InitDatabase(IList<IPlugin> plugins, Container container)
        {
            var dbFactory = new OrmLiteConnectionFactory(DevicePaths.Map(DatabaseFile));
            container.Register<IDbConnectionFactory>(dbFactory);
            container.Register<IUserAuthRepository>(new OrmLiteAuthRepository(dbFactory));

            // The directory sign-in takes the roles of its accounts and groups from this store.
            DeviceHelper.AuthorizedAccounts = () =>
            {
                using (var db = dbFactory.OpenDbConnection())
                {
                    return db.Select<UserAuth>().ToDictionary(u => u.UserName, u => u.Roles ?? new List<string>());
                }
            };

            plugins.Add(new AuthFeature(() => new AuthUserSession(), new IAuthProvider[] { new CustomWindowsAuthProvider() }));
        }

        /// <summary>
        /// Creates the default admin (roles Admin and DefaultAdmin, every permission) when the
        /// store holds no user.
        /// </summary>
        public static void CreateDefaultAdminIfNeeded(Container container = null)
        {
            container = container ?? HostContext.Container;
            using (var db = container.Resolve<IDbConnectionFactory>().OpenDbConnection())
            {
                if (db.Select<UserAuth>().Count > 0)
                    return;
            }

            container.Resolve<IUserAuthRepository>().CreateUserAuth(new UserAuth
            {
                UserName = DefaultAdminUserName,
                Roles = new List<string> { RoleNames.Admin, "DefaultAdmin" },
                Permissions = Enum.GetValues(typeof(UserPermissions)).Cast<UserPermissions>()
                    .Select(UserPermissionsConverter.Convert).Where(p => p.Length > 0).Distinct().ToList()
            }, DefaultAdminPassword);
        }
    }
}
