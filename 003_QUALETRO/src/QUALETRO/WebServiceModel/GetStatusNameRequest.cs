/*
 * Defines the GET and PUT requests for the device friendly name. They share one path and differ
 * only by verb, and both return GetStatusNameResponse.
 */
namespace QUALETRO.WebServiceModel
{
    using System;

    using ServiceStack;
    using ServiceStack.DataAnnotations;

    [Route("/api/{Version}/status/friendlyname", "GET", Summary = "Get the device friendly name")]
    [Tag("Device")]
    public class GetStatusNameRequest : IReturn<GetStatusNameResponse>, IApiVersion
    {
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    } 

	/// <summary>
	/// The PUT takes FriendlyName from the body and returns the same reply type as the GET.
	/// </summary>
	[Route("/api/{Version}/status/friendlyname", "PUT", Summary = "Update the device friendly name")]
	[Tag("Device")]
	public class SetStatusNameRequest : IReturn<GetStatusNameResponse>, IApiVersion
	{
	    [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
		public string Version { get; set; }

        [ApiMember(Description = "Device friendly name", IsRequired = true)]
        public string FriendlyName { get; set; }
	}

    public class GetStatusNameResponse : LinkedResponse
    {
		[ApiMember(Description = "Device friendly name", IsRequired = true)]
        public string FriendlyName { get; set; }

        /// <summary>
        /// The constructor sets FriendlyName to an empty string, so a new reply never holds null.
        /// </summary>
        public GetStatusNameResponse()
        {
			FriendlyName = string.Empty;
        }
    }
}
