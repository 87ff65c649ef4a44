using System.Net;
using Xunit;

namespace Web.Tests
{
    /// <summary>
    /// The pages of the web UI as a browser loads them from the unit's address: each one renders the
    /// unit's state for the signed-in user; the status page needs no sign-in.
    /// </summary>
    [Collection(nameof(WebUnit))]
    public class PageJobTests
    {
        private readonly WebUnit unit;

        public PageJobTests(WebUnit unit)
        {
            this.unit = unit;
        }

        [Theory]
        [InlineData("/edge/Encode/Video", "Capture")]
        [InlineData("/edge/AdvancedStatus", "no messages")]
        [InlineData("/edge/SrtStats", "SRT")]
        [InlineData("/edge/Transmuxing", "Transmux")]
        [InlineData("/edge/LocalPreview", "Preview")]
        [InlineData("/edge/Network", "MTU")]
        [InlineData("/edge/time", "NTP")]
        [InlineData("/edge/genlock", "Genlock")]
        [InlineData("/edge/Tally", "Tally")]
        [InlineData("/edge/SyncGroup", "GroupName")]
        [InlineData("/edge/Users", WebUnit.AdminName)]
        [InlineData("/edge/logs", "Logs")]
        [InlineData("/edge/config", "Configuration")]
        [InlineData("/edge/docker", "Docker")]
        [InlineData("/edge/techexdocker", "Docker")]
        public void APageRendersTheUnitForTheSignedInUser(string page, string shown)
        {
            using var session = unit.SignedInSession();
            var response = session.GetAsync(page).Result;
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains(shown, response.Content.ReadAsStringAsync().Result, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void TheStatusPageNeedsNoSignInAndOtherPagesDo()
        {
            using var session = unit.NewSession();
            Assert.Equal(HttpStatusCode.OK, session.GetAsync("/edge/StatusPage").Result.StatusCode);
            var denied = session.GetAsync("/edge/Encode/Video").Result;
            Assert.Equal(HttpStatusCode.OK, denied.StatusCode);
            Assert.DoesNotContain("Capture", denied.Content.ReadAsStringAsync().Result);
        }
    }
}
