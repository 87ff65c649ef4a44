/*
 * Defines the DELETE request that unpairs the device, and its reply. It takes the peer IPAddress
 * and the AuthToken from the query string. Unlike RegisterTallyRequest, it takes no callback
 * address or device type. Per the route notes, live mode must be off first, so
 * EnableLiveModeRequest with IsEnabled false comes before this call.
 */
namespace QUALETRO.WebServiceModel
{
    using System.Runtime.Serialization;

    using ServiceStack;
	using ServiceStack.DataAnnotations;

    using QUALETRO.Types;

    [Api("Unpair the paired device.")]
	[Route("/api/{Version}/tally", "DELETE", Notes="The live mode must be disabled to unpair devices.")]
    [Tag("Tally")]
	public class UnRegisterTallyRequest : IReturn<UnRegisterTallyResponse>, IApiVersion, ITokenResource, IPendingChanges
    {
		/// <summary>
		/// Both marks are excluded from serialization and start at zero in the constructor.
		/// </summary>
		[IgnoreDataMember]
		public long BootMark { get; set; }
		[IgnoreDataMember]
		public long SettingsMark { get; set; }
		public UnRegisterTallyRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description="The ip address that this device should talk to when in live mode. This setting only has an effect when paired and live mode is enabled.", ParameterType="query", DataType="string", IsRequired=true)]
        public string IPAddress { get; set; }

        [ApiMember(Description="The token used by the devices when the live mode is enabled to authenticate the two devices. The token has to be registered during the pairing process.", ParameterType="query", DataType="string", IsRequired=true)]
        public string AuthToken { get; set; }

		[ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }
    
    /// <summary>
    /// Result is not set here and stays null until assigned.
    /// </summary>
    public class UnRegisterTallyResponse 
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
