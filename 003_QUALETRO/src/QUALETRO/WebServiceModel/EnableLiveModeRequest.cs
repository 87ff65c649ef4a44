/*
 * Defines the PUT request that turns live mode between two paired devices on or off, and its
 * reply. IsEnabled and AuthToken come from the query string and Version comes from the path.
 * Besides IApiVersion, the class implements ITokenResource and IPendingChanges. The reply holds
 * only an aggregate result.
 */
namespace QUALETRO.WebServiceModel
{
    using System.Runtime.Serialization;

    using ServiceStack;
	using ServiceStack.DataAnnotations;

    using Types;

	[Api("Enable the live communication mode between two paired devices.")]
	[Route("/api/{Version}/tally/live", "PUT")]
    [Tag("Tally")]
	public class EnableLiveModeRequest : IReturn<EnableLiveModeResponse>, IApiVersion, ITokenResource, IPendingChanges
    {
		/// <summary>
		/// Both marks are excluded from serialization and start at zero in the constructor.
		/// </summary>
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }
		public EnableLiveModeRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// Nothing in the constructor sets IsEnabled, so it starts as false.
        /// </summary>
        [ApiMember(Description="Enable or disable the live mode between two devices. Note : The call must be made on both paired devices for live mode to work properly.", ParameterType="query", DataType="string", IsRequired=true)]
        public bool IsEnabled { get; set; }

        [ApiMember(Description="The token used by the devices when the live mode is enabled to authenticate the two devices. The token has to be registered during the pairing process.", ParameterType="query", DataType="string", IsRequired=true)]
        public string AuthToken { get; set; }

		[ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version {get;set;}

		[ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }
    
    /// <summary>
    /// Unlike the Get responses, this reply does not derive from LinkedResponse, and Result stays
    /// null until assigned.
    /// </summary>
    public class EnableLiveModeResponse 
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
