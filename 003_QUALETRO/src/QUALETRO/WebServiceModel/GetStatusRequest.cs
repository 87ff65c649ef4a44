/*
 * Defines the GET request for device status; its reply wraps an ApiStatus with the device identity
 * and hardware details.
 */
namespace QUALETRO.WebServiceModel
{
    using ServiceStack;

    [Route("/api/{Version}/status", "GET", Summary = "Get the status information")]
    [Tag("Device")]
    public class GetStatusRequest  : IReturn<GetStatusResponse>, IApiVersion
    {
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    public class GetStatusResponse : LinkedResponse
    {
        /// <summary>
        /// Information is created here, so it is never null on a new reply, even before any field
        /// is filled.
        /// </summary>
        public GetStatusResponse()
        {
            Information = new ApiStatus();
        }

        [ApiMember(Description = "Information status of the device", IsRequired = true)]
        public ApiStatus Information { get; set; }
    }
}
