using System.Net;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The sign-in job of the web UI against the unit: the first administrator, a wrong password.
    /// </summary>
    public class LoginJobTests : IClassFixture<WebUnit>
    {
        private readonly WebUnit unit;

        public LoginJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void TheFirstAdministratorIsCreatedOnTheUnitSignsInAndAWrongPasswordIsRefused()
        {
            using var first = unit.NewSession();
            Assert.Contains("Create the first administrator", first.GetStringAsync("/edge/Login").Result);

            var created = WebUnit.PostLogin(first, "operator", "secret123", "secret123");
            Assert.Equal(HttpStatusCode.Redirect, created.StatusCode);
            var users = first.GetStringAsync("/edge/Users").Result;
            Assert.Contains("operator", users);

            using var other = unit.NewSession();
            Assert.DoesNotContain("Create the first administrator", other.GetStringAsync("/edge/Login").Result);
            var refused = WebUnit.PostLogin(other, "operator", "wrong-password");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("Invalid user name or password.", refused.Content.ReadAsStringAsync().Result);
            // Not signed in, the user table page renders no user of the unit.
            Assert.DoesNotContain("operator", other.GetStringAsync("/edge/Users").Result);
        }
    }
}
