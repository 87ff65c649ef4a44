using System.Net;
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
    }
}
