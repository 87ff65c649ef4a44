using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.WebServiceModel.REST
{
    /// <summary>
    /// Update a user. The PUT of the users resource, beside its GET, POST and DELETE; like
    /// UpdateLocalUserRequest, Password defaults to the string "Invalid", which keeps the password.
    /// </summary>
    [Route("/api/{Version}/users/{UserName}", "PUT", Summary = "Update a user")]
    [Tag("Users")]
    public class UpdateUsersRequest : IReturn<UpdateUsersResponse>, IApiVersion
    {
        public UpdateUsersRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.Password = "Invalid";
        }

        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }

        /// <summary>
        /// UserName of the user to update
        /// </summary>
        [ApiMember(Description = "UserName of the user to update", IsRequired = true, ParameterType = "path")]
        public string UserName { get; set; }

        /// <summary>
        /// User to be
        /// </summary>
        [ApiMember(Description = "User to be ", IsRequired = true)]
        public QUALETRO.Types.User User { get; set; }

        /// <summary>
        /// New password for the user
        /// </summary>
        [ApiMember(Description = "New password for the user", IsRequired = false)]
        public string Password { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    /// <summary>
    /// Response of UpdateUsersRequest and UpdateLocalUserRequest, shaped like CreateUsersResponse
    /// and DeleteUsersResponse.
    /// </summary>
    public class UpdateUsersResponse
    {
        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }
}
