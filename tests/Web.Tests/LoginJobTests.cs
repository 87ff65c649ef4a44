using System.Net;
using CommandCenter.Services;
using Microsoft.Extensions.DependencyInjection;
using QUALETRO.Types;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The sign-in job of the web UI against the unit: the first administrator, a wrong password.
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class LoginJobTests
    {
        private readonly WebUnit unit;

        public LoginJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void TheFirstAdministratorIsCreatedOnTheUnitSignsInAndAWrongPasswordIsRefused()
        {
            // The fixture made the first administrator through this form.
            Assert.Contains("Create the first administrator", unit.FirstLoginForm);

            using var other = unit.NewSession();
            Assert.DoesNotContain("Create the first administrator", other.GetStringAsync("/edge/Login").Result);
            var refused = WebUnit.PostLogin(other, WebUnit.AdminName, "wrong-password");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("Invalid user name or password.", refused.Content.ReadAsStringAsync().Result);
            // Not signed in, the user table page renders no user of the unit.
            Assert.DoesNotContain(WebUnit.AdminName, other.GetStringAsync("/edge/Users").Result);

            Assert.Equal(HttpStatusCode.Redirect, WebUnit.PostLogin(other, WebUnit.AdminName, WebUnit.AdminPassword).StatusCode);
            Assert.Contains(WebUnit.AdminName, other.GetStringAsync("/edge/Users").Result);
        }

        [Fact]
        public void ATabOnTheSignInPageOutlivesAChangeOfTheUnitsUsers()
        {
            // The tab's services hold no user's credentials; they hear of the unit's user table.
            using var tab = unit.Circuit();
            tab.ServiceProvider.GetRequiredService<ILoginService>();
            using var heard = new ManualResetEventSlim();
            tab.ServiceProvider.GetRequiredService<IDeviceService>().UserTableUpdate += heard.Set;

            // Another tab adds a user on the unit, then deletes it.
            using (var circuit = unit.SignIn())
            {
                var users = circuit.ServiceProvider.GetRequiredService<IUserManagementService>();
                users.InitAsync().Wait();
                users.AddNewUser(new UserEdition { User = new User { Name = "guest", Permissions = { UserPermissions.CanApply } }, Password = "guest123" });
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
                Assert.True(heard.Wait(TimeSpan.FromSeconds(30)), "the tab did not hear of the new user");
                users.InitAsync().Wait();
                users.DeleteUser(users.Users.Single(user => user.Name == "guest"));
                Assert.True(WebUnit.Apply(circuit.ServiceProvider).IsSuccess);
            }

            // The web UI still answers.
            Thread.Sleep(2000);
            using var session = unit.NewSession();
            Assert.Equal(HttpStatusCode.OK, session.GetAsync("/edge/Login").Result.StatusCode);
        }
    }
}
