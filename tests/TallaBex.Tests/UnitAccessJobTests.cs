using QUALETRO.Types;
using ServiceStack;
using TallaBex;
using Xunit;

using Credentials = TallaBex.Credentials;

namespace TallaBex.Tests
{
    /// <summary>
    /// The jobs the web UI reaches through UnitAccess, against a unit on this machine.
    /// </summary>
    public class UnitAccessJobTests : IClassFixture<LocalUnit>
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
        private readonly LocalUnit unit;

        public UnitAccessJobTests(LocalUnit unit)
        {
            this.unit = unit;
        }

        [Fact]
        public void TheMonitorFindsTheLocalUnitWithItsContextAndDefaults()
        {
            UnitSnapshot snapshot = unit.WaitForUnit(u => u.IsPresent && u.DefaultSettings != null, Timeout);

            Assert.NotNull(snapshot);
            Assert.Equal(UnitURN.QUALETRO, snapshot.Urn);
            Assert.Equal(UnitResponsiveness.Responsive, snapshot.Responsiveness);
            Context context = Assert.IsType<Context>(snapshot.Context);
            Assert.NotNull(context.Info);
            Assert.NotNull(context.Settings);
            Assert.Equal(context.Info.SubsystemID, snapshot.SubSystemID);
            Assert.Equal(context.Settings.FriendlyName, snapshot.LastKnownFriendlyName);
        }

        /// <summary>
        /// The web UI's LAN address changes at runtime: the monitor, started on the old one, follows
        /// the unit to the new one (here another loopback address, where the unit's responder answers).
        /// </summary>
        [Fact]
        public void TheMonitorFollowsTheUnitToAnAddressSetAfterItStarted()
        {
            Assert.NotNull(unit.WaitForUnit(u => u.IsPresent, Timeout));
            string address = UnitAccess.MonitoredAddresses;
            try
            {
                UnitAccess.MonitoredAddresses = address.Replace("127.0.0.1", "127.0.0.2");
                Assert.NotNull(unit.WaitForUnit(u => u.Uri.Host == "127.0.0.2", Timeout));
            }
            finally
            {
                UnitAccess.MonitoredAddresses = address;
            }
            Assert.NotNull(unit.WaitForUnit(u => u.Uri.Host == "127.0.0.1" && u.IsPresent, Timeout));
        }

        [Fact]
        public async Task SettingsAppliedThroughTheControllerComeBackInTheUnitsContext()
        {
            UnitSnapshot snapshot = unit.WaitForUnit(u => u.IsPresent, Timeout);
            Settings settings = (snapshot.Context as Context).Settings.DeepClone() as Settings;
            settings.FriendlyName = "tallabex-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var admin = new Credentials { UserName = LocalUnit.DefaultAdmin, Password = LocalUnit.DefaultPassword };

            var (result, applied) = await UnitAccess.Instance.SV2Controller.SetSettingsAsync(snapshot.Uuid, snapshot.Uri, settings, new SettingsExtraData(), CancellationToken.None, admin);

            Assert.True(result.IsSuccess, result.ToString());
            Assert.Equal(settings.FriendlyName, (applied.Context as Context).Settings.FriendlyName);
            // A later context request of the monitor reads the name back from the unit.
            Assert.NotNull(unit.WaitForUnit(u => u.LastKnownFriendlyName == settings.FriendlyName, Timeout));
        }

        [Fact]
        public async Task AWrongPasswordGetsNoPrivilegesAndNoSettingsChange()
        {
            UnitSnapshot snapshot = unit.WaitForUnit(u => u.IsPresent, Timeout);
            var wrong = new Credentials { UserName = LocalUnit.DefaultAdmin, Password = "not-the-password" };
            var right = new Credentials { UserName = LocalUnit.DefaultAdmin, Password = LocalUnit.DefaultPassword };

            SV2UserPrivileges refused = await UnitAccess.Instance.SV2Controller.GetUserPrivilegesAsync(snapshot.Uuid, snapshot.Uri, wrong, CancellationToken.None);
            SV2UserPrivileges granted = await UnitAccess.Instance.SV2Controller.GetUserPrivilegesAsync(snapshot.Uuid, snapshot.Uri, right, CancellationToken.None);
            var error = await Assert.ThrowsAsync<WebServiceException>(() => UnitAccess.Instance.SV2Controller.SetSettingsAsync(
                snapshot.Uuid, snapshot.Uri, (snapshot.Context as Context).Settings, new SettingsExtraData(), CancellationToken.None, wrong));

            Assert.False(refused.IsAuthorized);
            Assert.True(granted.IsAuthorized);
            Assert.True(granted.IsAdmin);
            Assert.Equal(401, error.StatusCode);
        }

        [Fact]
        public async Task ACallItsCallerCancelsEndsCancelledNotEmpty()
        {
            UnitSnapshot snapshot = unit.WaitForUnit(u => u.IsPresent, Timeout);
            var admin = new Credentials { UserName = LocalUnit.DefaultAdmin, Password = LocalUnit.DefaultPassword };

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => UnitAccess.Instance.SV2Controller.GetUsersAsync(
                snapshot.Uuid, snapshot.Uri, admin, new CancellationToken(true)));
        }
    }
}
