/*
 * Defines the POST request that pairs this device with another for tally communication, and its
 * reply. Every input except Version comes from the query string: the peer address, the address the
 * peer calls back on, the shared token, and the device type as text. UnRegisterTallyRequest uses
 * the same path with DELETE, and EnableLiveModeRequest uses PUT on .../tally/live.
 */
namespace QUALETRO.WebServiceModel
{
    using System.Runtime.Serialization;

    using ServiceStack;
    using ServiceStack.DataAnnotations;

    using QUALETRO.Types;

    [Api("Register the device for the pairing with another device")]
    [Route("/api/{Version}/tally", "POST", Summary = "Pair the device for communication with another device.")]
    [Tag("Tally")]
	public class RegisterTallyRequest : IReturn<RegisterTallyResponse>, IApiVersion, ITokenResource, IPendingChanges
    {
        /// <summary>
        /// Both marks are excluded from serialization and start at zero in the constructor.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        public RegisterTallyRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description="The ip address that this device should talk to when in live mode. This setting only has an effect when paired and live mode is enabled.", ParameterType="query", DataType="string", IsRequired=true)]
        public string IPAddress { get; set; }

        /// <summary>
        /// IPAddress is the address this device calls, and CallbackAddress is the address the peer
        /// uses to call this device.
        /// </summary>
        [ApiMember(Description="The ip address that this device should be contacted by the other device. When in live mode, the other device should talk to this device using this address.", ParameterType="query", DataType="string", IsRequired=true)]
        public string CallbackAddress { get; set; }

        [ApiMember(Description="The token used by the devices when the live mode is enabled to authenticate the two devices. The token has to be registered during the pairing process.", ParameterType="query", DataType="string", IsRequired=true)]
        public string AuthToken { get; set; }

        /// <summary>
        /// This DeviceType is a plain string, not the DeviceType enum that ApiStatus uses, so it
        /// binds as text. Its listed value Dual corresponds to the enum's EncoderAndDecoder.
        /// </summary>
        [ApiMember(Description="The type of device being registed. Values are : { Decoder, Encoder, Dual }", ParameterType="query", DataType="string", IsRequired=true)]
        public string DeviceType {get;set;}

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
		public bool PendingChanges { get; set; }
    }
    
    /// <summary>
    /// Result is not set here and stays null until assigned.
    /// </summary>
    public class RegisterTallyResponse 
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
