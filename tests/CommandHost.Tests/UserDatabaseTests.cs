using Funq;
using ServiceStack;
using ServiceStack.Auth;
using Solnerel.WebServiceHost.Utils;
using Xunit;

namespace CommandHost.Tests
{
    public class UserDatabaseTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "userdatabase-" + Guid.NewGuid().ToString("N"));
        private readonly string previousRoot = Environment.GetEnvironmentVariable("QUALETRO_ROOT");

        public UserDatabaseTests()
        {
            Environment.SetEnvironmentVariable("QUALETRO_ROOT", root);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("QUALETRO_ROOT", previousRoot);
            if (Directory.Exists(root))
                Directory.Delete(root, true);
        }

        private static Container InitDatabase()
        {
            var container = new Container();
            UserDatabase.InitDatabase(new List<IPlugin>(), container);
            return container;
        }

        [Fact]
        public void TheDefaultAdminIsCreatedOnlyWhileTheStoreHoldsNoUser()
        {
            var container = InitDatabase();
            UserDatabase.CreateDefaultAdminIfNeeded(container);
            UserDatabase.CreateDefaultAdminIfNeeded(container);

            var users = container.Resolve<IUserAuthRepository>();
            Assert.True(users.TryAuthenticate("defaultAdmin", "Qwerty!&", out var defaultAdmin));
            Assert.Equal(new[] { "Admin", "DefaultAdmin" }, defaultAdmin.Roles);
            Assert.Contains("CanEditUserTable", defaultAdmin.Permissions);

            // The first real user replaces the default admin; the store is kept on disk.
            users.CreateUserAuth(new UserAuth { UserName = "operator" }, "pw");
            using (var db = container.Resolve<ServiceStack.Data.IDbConnectionFactory>().OpenDbConnection())
                ServiceStack.OrmLite.OrmLiteApi.Delete<UserAuth>(db, u => u.UserName == "defaultAdmin");

            var restarted = InitDatabase();
            UserDatabase.CreateDefaultAdminIfNeeded(restarted);
            Assert.Null(restarted.Resolve<IUserAuthRepository>().GetUserAuthByUserName("defaultAdmin"));
            Assert.NotNull(restarted.Resolve<IUserAuthRepository>().GetUserAuthByUserName("operator"));
        }
    }
}
