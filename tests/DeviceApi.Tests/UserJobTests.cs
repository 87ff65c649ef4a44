using System.Net;
using System.Net.Http;
using ServiceStack;
using ServiceStack.Text;
using Xunit;

namespace DeviceApi.Tests
{
    public class UserJobTests : IClassFixture<HostOnly>
    {
        private readonly HostOnly host;

        public UserJobTests(HostOnly host)
        {
            this.host = host;
        }

        [Fact]
        public void UsersAreCreatedListedAndDeletedByAnAdmin()
        {
            const string admin = "{\"User\":{\"Name\":\"admin1\",\"IsAdmin\":true,\"Permissions\":[\"CanApply\",\"CanEditUserTable\",\"CanReboot\"]},\"Password\":\"secret1\"}";
            Assert.Equal(HttpStatusCode.Unauthorized, host.Send(HttpMethod.Post, "/api/v2/users", admin, user: null).Status);
            Assert.Equal(HttpStatusCode.Created, host.Send(HttpMethod.Post, "/api/v2/users", admin).Status);

            // The first user created by the default admin takes its place.
            var users = host.Get("/api/v2/users").ArrayObjects("Users");
            Assert.Equal(new[] { "admin1" }, users.Select(u => u.Get("Name")));
            Assert.Equal("true", users[0].Get("IsAdmin"));

            var (tooShort, _) = host.Send(HttpMethod.Post, "/api/v2/users",
                "{\"User\":{\"Name\":\"bob\",\"Permissions\":[\"CanApply\"]},\"Password\":\"12345\"}", "admin1", "secret1");
            Assert.Equal(HttpStatusCode.BadRequest, tooShort);
            Assert.Equal(HttpStatusCode.Created, host.Send(HttpMethod.Post, "/api/v2/users",
                "{\"User\":{\"Name\":\"bob\",\"Permissions\":[\"CanApply\"]},\"Password\":\"123456\"}", "admin1", "secret1").Status);
            var bob = host.Get("/api/v2/users/bob").ArrayObjects("Users").Single();
            Assert.Equal("false", bob.Get("IsAdmin"));
            Assert.Equal("[\"CanApply\"]", bob.GetUnescaped("Permissions"));

            // Bob may not edit the user table.
            Assert.Equal(HttpStatusCode.Forbidden, host.Send(HttpMethod.Delete, "/api/v2/users/bob", user: "bob", password: "123456").Status);
            Assert.Equal(HttpStatusCode.OK, host.Send(HttpMethod.Delete, "/api/v2/users/bob", user: "admin1", password: "secret1").Status);
            Assert.Equal(HttpStatusCode.NotFound, host.Send(HttpMethod.Get, "/api/v2/users/bob").Status);
        }
    }

    public class DefaultAdminJobTests : IClassFixture<HostOnly>
    {
        private readonly HostOnly host;

        public DefaultAdminJobTests(HostOnly host)
        {
            this.host = host;
        }

        [Fact]
        public void AUserWhoIsNoAdminDoesNotTakeTheDefaultAdminsPlace()
        {
            Assert.Equal(HttpStatusCode.Created, host.Send(HttpMethod.Post, "/api/v2/users",
                "{\"User\":{\"Name\":\"carol\",\"Permissions\":[\"CanApply\"]},\"Password\":\"123456\"}").Status);
            Assert.Equal(new[] { "carol", "defaultAdmin" }, host.Get("/api/v2/users").ArrayObjects("Users").Select(u => u.Get("Name")).OrderBy(n => n));
        }
    }
}
