/*
 * Defines the ServiceStack request and response classes for the device's web API: tally outputs,
 * API version discovery, reboot and remote syslog, audio input and output controls, network and
 * power settings, firmware updater steps, and user management. Each request class names its URL
 * and HTTP verb with [Route], and ServiceStack fills the properties named in braces from the
 * matching path segments. IReturn<T> ties each request to the response type that typed clients
 * deserialize. Routes marked [Exclude(Feature.Metadata)] stay out of the generated metadata pages
 * but still serve requests. The BootMark, SettingsMark and InfoMark counters carry
 * [IgnoreDataMember], so serializers leave them out of the wire data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// PUT request for one tally output, for example PUT /api/v2/tally/3?Enabled=true. Version and
    /// Index come from the path, and the other members come from the query string as their
    /// ApiMember entries state.
    /// </summary>
    [Api("Set the state of a tally output")]
    [Route("/api/{Version}/tally/{Index}", "PUT")]
    [Tag("Tally")]
    public class SetTallyStatusRequest : IReturn<SetTallyStatusResponse>, IApiVersion, ITokenResource, IPendingChanges
    {
        /// <summary>
        /// Both marks start at 0, which is also the default for long. Because of
        /// [IgnoreDataMember], a client payload cannot set them, so any other value must be
        /// assigned after the request is bound.
        /// </summary>
        public SetTallyStatusRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        /// <summary>
        /// Index of the output to be changed. Encoder devices have 8 outputs, decoder devices have 4 outputs.
        /// </summary>
        [ApiMember(Description = "Index of the output to be changed. Encoder devices have 8 outputs, decoder devices have 4 outputs.", ParameterType = "path", DataType = "string", IsRequired = true)]
        public int Index { get; set; }

        /// <summary>
        /// State of the tally output to be set.
        /// </summary>
        [ApiMember(Description = "State of the tally output to be set.", ParameterType = "query", DataType = "string", IsRequired = true)]
        public bool Enabled { get; set; }

        /// <summary>
        /// The token used by the devices when the live mode is enabled to authenticate the two devices. The 
        /// token has to be registered during the pairing process.
        /// </summary>
        [ApiMember(Description = "The token used by the devices when the live mode is enabled to authenticate the two devices. The token has to be registered during the pairing process.", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string AuthToken { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        /// <summary>
        /// Boolean to select the current pipeline or pending changes waiting for an apply on the device.
        /// Setting it to true uses the temporary changes, false uses the device current settings
        /// (Defaults to false if not present)
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// This class has no constructor, so Result stays null until the handler assigns it. The input
    /// and output setting responses further down create their Result in the constructor instead.
    /// </summary>
    public class SetTallyStatusResponse
    {
        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }
    /// <summary>
    /// Read-only tally snapshot. The only wire field is the Version path segment. This request
    /// keeps BootMark and InfoMark, not the BootMark and SettingsMark pair used by most other
    /// requests here.
    /// </summary>
    [Api("Get the state of the tally inputs and outputs")]
    [Route("/api/{Version}/tally", "GET")]
    [Tag("Tally")]
    public class GetTallyStatusRequest : IReturn<GetTallyStatusResponse>, IApiVersion
    {
        public GetTallyStatusRequest()
        {
            BootMark = 0;
            InfoMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    public class GetTallyStatusResponse
    {
        /// <summary>
        /// Both maps are created empty, so a response with no tally entries serializes as empty
        /// objects rather than null. Keys are line indexes and values are on or off, for example {
        /// 0: true, 1: false }.
        /// </summary>
        public GetTallyStatusResponse()
        {
            this.InputStates = new Dictionary<int, bool>();
            this.OutputStates = new Dictionary<int, bool>();
        }
        [ApiMember(Description = "List of tally inputs and their states.")]
        public Dictionary<int, bool> InputStates { get; set; }
        [ApiMember(Description = "List of tally outputs and their states.")]
        public Dictionary<int, bool> OutputStates { get; set; }
    }

    /// <summary>
    /// Sits at /api with no {Version} segment, so a client can call it before it knows which
    /// version to put in the other routes. It takes no parameters.
    /// </summary>
    [Route("/api", "GET", Summary = "Get the current api version")]
    public class GetVersionRequest : IReturn<GetVersionResponse>
    {
    }

    public class GetVersionResponse
    {
        /// <summary>
        /// Links starts as an empty list so handlers can append to it without a null check. Result
        /// is not created here and stays null until assigned.
        /// </summary>
        public GetVersionResponse()
        {
            this.Links = new List<QUALETRO.Types.RestResourceLink>();
        }
        /// <summary>
        /// Links to the parent and child nodes in the API
        /// </summary>
        [ApiMember(Description = "Links to the parent and child nodes in the API", DataType = "array")]
        public List<QUALETRO.Types.RestResourceLink> Links { get; set; }

        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }

    /// <summary>
    /// Lists the resources under one version, for example GET /api/v2. The response is the shared
    /// LinkedResponse type rather than a dedicated class.
    /// </summary>
    [Route("/api/{Version}", "GET", Summary = "Get the available services")]
    public class GetVersionResourcesRequest : IReturn<LinkedResponse>, IApiVersion
    {
        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", DataType = "string", ParameterType = "path")]
        public string Version { get; set; }
    }

    /// <summary>
    /// Shared response shape with navigation links and an aggregate result. GetUsersResponse
    /// derives from it, so changing a member here also changes the user listing payload.
    /// </summary>
    [Api("Extension to provide links and result to the api request")]
    public class LinkedResponse
    {
        /// <summary>
        /// Links is created up front so derived responses inherit a usable list. Result is left
        /// null.
        /// </summary>
        public LinkedResponse()
        {
            this.Links = new List<QUALETRO.Types.RestResourceLink>();
        }
        /// <summary>
        /// Links to the parent and child nodes in the API
        /// </summary>
        [ApiMember(Description = "Links to the parent and child nodes in the API", DataType = "array")]
        public List<QUALETRO.Types.RestResourceLink> Links { get; set; }

        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }

    /// <summary>
    /// Command route with an empty body. The caller only gets back the Result object.
    /// </summary>
    [Route("/api/command/reboot", "POST")]
    [Exclude(Feature.Metadata)]
    public class RebootRequest : IReturn<QUALETRO.Types.Result>
    {
    }

    /// <summary>
    /// Takes a single remote syslog configuration. The sibling route ending in /processes takes a
    /// sequence instead.
    /// </summary>
    [Route("/api/command/syslog/remote", "PUT")]
    [Exclude(Feature.Metadata)]
    public class RemoteSyslogConfigurationRequest : IReturn<QUALETRO.Types.Result>
    {
        public QUALETRO.Types.RemoteSyslogConfiguration Configuration { get; set; }
    }

    [Route("/api/command/syslog/remote/processes", "PUT")]
    [Exclude(Feature.Metadata)]
    public class RemoteSyslogConfigurationsRequest : IReturn<QUALETRO.Types.Result>
    {
        /// <summary>
        /// Declared as IEnumerable, so the handler receives whatever sequence the deserializer
        /// builds. An empty or null value is not rejected by this class.
        /// </summary>
        public IEnumerable<QUALETRO.Types.RemoteSyslogConfiguration> Configurations { get; set; }
    }

    /// <summary>
    /// Takes only the new name string. No length or character rule is enforced at this level.
    /// </summary>
    [Route("/api/context/settings/friendly_name", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetFriendlyNameRequest : IReturn<FriendlyNameRequestResponse>
    {
        public string FriendlyName { get; set; }
    }

    /// <summary>
    /// PortIndex is bound from the path segment, for example /input/1/gain. Gain comes from the
    /// request data as a plain int with no range limit in this class.
    /// </summary>
    [Route("/api/context/dynamicsettings/input/{PortIndex}/gain", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetInputGainRequest : IReturn<SetInputGainResponse>
    {
        public int PortIndex { get; set; }
        public int Gain { get; set; }
    }

    public class SetInputGainResponse
    {
        /// <summary>
        /// Result is created at construction, so a handler can fill in its fields directly.
        /// PortIndex, Gain and Context start at their defaults (0, 0 and null) until the handler
        /// sets them.
        /// </summary>
        public SetInputGainResponse()
        {
            Result = new QUALETRO.Types.Result();
        }
        
        public QUALETRO.Types.Result Result { get; set; }
        public int PortIndex { get; set; }
        public int Gain { get; set; }
        public QUALETRO.Types.Context Context { get; set; }
    }

    /// <summary>
    /// Same path pattern as the gain route, but it targets /mute and carries a bool instead of an
    /// int.
    /// </summary>
    [Route("/api/context/dynamicsettings/input/{PortIndex}/mute", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetInputMuteRequest : IReturn<SetInputMuteResponse>
    {
        public int PortIndex { get; set; }
        public bool Mute { get; set; }
    }

    public class SetInputMuteResponse
    {
        /// <summary>
        /// Only Result is pre-created. PortIndex defaults to 0 and Mute to false until they are
        /// copied in.
        /// </summary>
        public SetInputMuteResponse()
        {
            Result = new QUALETRO.Types.Result();
        }
        public QUALETRO.Types.Result Result { get; set; }
        public int PortIndex { get; set; }
        public bool Mute { get; set; }
    }

    /// <summary>
    /// Unlike most routes here, this one is not excluded from metadata, so it appears in the
    /// generated API pages with its Summary and Notes.
    /// </summary>
    [Route("/api/setIOConfig", "POST", Summary = "Set the I/O configuration.", Notes = "Set the desired Input/Output configuration on the board.")]
    public class SetIOConfigRequest : IReturn<SetIOConfigResponse>
    {
        /// <summary>
        /// This is the only constructor, so code that builds this request must supply the
        /// configuration index.
        /// </summary>
        public SetIOConfigRequest(int iOConfig)
        {
            this.IOConfig = iOConfig;
        }
        /// <summary>
        /// Index of the I/0 Configuration. 0 = 4:0, 1 = 2:2 and 2 = 3:1
        /// </summary>
        [ApiMember(Description = "Index of the I/0 Configuration. 0 = 4:0, 1 = 2:2 and 2 = 3:1", IsRequired = true)]
        public int IOConfig { get; set; }
    }

    public class SetIOConfigResponse
    {
        public QUALETRO.Types.Result Result { get; set; }
    }

    /// <summary>
    /// Switches the named interface to DHCP. The typed client reads the response as a bare bool
    /// rather than a result object.
    /// </summary>
    [Route("/api/shared/dhcpipv4", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetNetworkIPv4DhcpRequest : IReturn<bool>
    {
        public string InterfaceName { get; set; }
    }

    /// <summary>
    /// All address fields are plain strings and are not parsed or checked here. DNSServerNames is a
    /// single string even though the name is plural. This route is not hidden from metadata.
    /// </summary>
    [Route("/api/shared/staticipv4", "POST")]
    public class SetNetworkIPv4StaticRequest : IReturn<bool>
    {
        public string InterfaceName { get; set; }
        public string StaticIP { get; set; }
        public string Netmask { get; set; }
        public string Gateway { get; set; }
        public string DNSServerNames { get; set; }
    }

    /// <summary>
    /// The file contents travel as one string inside the request body, not as an uploaded file. The
    /// reply uses the updater's CommandResult wrapper.
    /// </summary>
    [Route("/api/updater/oem", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetOemBrandRequest : IReturn<UpdateResponse>
    {
        public string Info2FileContents { get; set; }
    }

    /// <summary>
    /// Mirrors the input mute route under /output. The response shape matches SetInputMuteResponse.
    /// </summary>
    [Route("/api/context/dynamicsettings/output/{PortIndex}/mute", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetOutputMuteRequest : IReturn<SetOutputMuteResponse>
    {
        public int PortIndex { get; set; }
        public bool Mute { get; set; }
    }

    public class SetOutputMuteResponse
    {
        public SetOutputMuteResponse()
        {
            Result = new QUALETRO.Types.Result();
        }
        public QUALETRO.Types.Result Result { get; set; }
        public int PortIndex { get; set; }
        public bool Mute { get; set; }
    }

    /// <summary>
    /// Volume is an int read from the request data, and no bounds are checked in this class.
    /// PortIndex comes from the path.
    /// </summary>
    [Route("/api/context/dynamicsettings/output/{PortIndex}/volume", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetOutputVolumeRequest : IReturn<SetOutputVolumeResponse>
    {
        public int PortIndex { get; set; }
        public int Volume { get; set; }
    }

    public class SetOutputVolumeResponse
    {
        /// <summary>
        /// As with the input gain response, only Result is created here, and Context stays null
        /// until a handler assigns it.
        /// </summary>
        public SetOutputVolumeResponse()
        {
            Result = new QUALETRO.Types.Result();
        }
        public QUALETRO.Types.Result Result { get; set; }
        public int PortIndex { get; set; }
        public int Volume { get; set; }
        public QUALETRO.Types.Context Context { get; set; }
    }

    /// <summary>
    /// Credentials go in the body as a plain name and password pair. The typed client reads the
    /// reply as a raw string.
    /// </summary>
    [Route("/api/shared/change_configure_credential", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetPanoptoCredentialsRequest : IReturn<string>
    {
        public string Name { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// The whole settings payload is one opaque string, and its format is not visible from this
    /// class.
    /// </summary>
    [Route("/api/panopto/public/configure", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetPanoptoSettingsRequest : IReturn<string>
    {
        public string Settings { get; set; }
    }

    /// <summary>
    /// If a client omits PowerOnBehavior, it takes the enum default, which is StayOff (value 0).
    /// Both bools default to false.
    /// </summary>
    [Route("/api/shared/power", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetPowerConfigurationRequest : IReturn<UpdateResponse>
    {
        public bool WakeOnLan { get; set; }
        public bool PowerDownButton { get; set; }
        public PowerOnBehaviorOptions PowerOnBehavior { get; set; }
        /// <summary>
        /// The members get the implicit values StayOff = 0, TurnOn = 1 and LastState = 2.
        /// Reordering them changes these numbers for anything that stores or sends the integer
        /// form.
        /// </summary>
        public enum PowerOnBehaviorOptions
        {
            StayOff,
            TurnOn,
            LastState,
        }
    }

    [Route("/api/context/settings", "PUT")]
    [Exclude(Feature.Metadata)]
    public class SetSettingsRequest : IReturn<SetSettingsRequestResponse>
    {
        public QUALETRO.Types.Settings Settings { get; set; }
        public QUALETRO.Types.SettingsExtraData ExtraData { get; set; }
    }
    public class SetSettingsRequestResponse
    {
        /// <summary>
        /// Both members are created up front, so a reply built with no operations still carries an
        /// empty aggregate result and an empty context rather than nulls.
        /// </summary>
        public SetSettingsRequestResponse()
        {
            Result = new QUALETRO.Types.AggregateResult();
            Context = new QUALETRO.Types.Context();
        }
        public QUALETRO.Types.AggregateResult Result { get; set; }
        public QUALETRO.Types.Context Context { get; set; }
    }

    /// <summary>
    /// Takes the time as a string on /api/shared/time. TimeRequest below uses a structured
    /// SystemTime on a different path and verb.
    /// </summary>
    [Route("/api/shared/time", "POST")]
    [Exclude(Feature.Metadata)]
    public class SetTimeRequest : IReturn<UpdateResponse>
    {
        public string Time { get; set; }
    }

    /// <summary>
    /// UserName is bound from the path and Password from the body. The reply is a single Result.
    /// </summary>
    [Route("/api/users/{UserName}/password", "POST")]
    [Tag("Users")]
    public class SetUserPasswordRequest : IReturn<QUALETRO.Types.Result>
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Bulk user edit. The response below returns the resulting user objects along with an
    /// aggregate result.
    /// </summary>
    [Route("/api/users", "PUT")]
    [Tag("Users")]
    public class SetUsersRequest : IReturn<SetUsersResponse>
    {
        public List<QUALETRO.Types.UserEdition> Users { get; set; }
    }

    public class SetUsersResponse
    {
        /// <summary>
        /// Users starts empty so an unchanged or failed batch still serializes as []. Result is not
        /// pre-created and stays null until set.
        /// </summary>
        public SetUsersResponse()
        {
            Users = new List<QUALETRO.Types.User>();
        }
        public List<QUALETRO.Types.User> Users { get; set; }
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }

    /// <summary>
    /// No verb is listed, so ServiceStack matches this path for any HTTP method. The POST-only
    /// /transfer route below is the other transfer entry point.
    /// </summary>
    [Route("/api/updater/transferHttp")]
    [Exclude(Feature.Metadata)]
    public class StartHttpTransferRequest : IReturn<StartHttpTransferResponse>
    {
    }

    /// <summary>
    /// Adds a session identifier to the updater's CommandResult. StartUpdateRequest has a SessionID
    /// field with the same name and type.
    /// </summary>
    public class StartHttpTransferResponse : UpdateResponse
    {
        public string SessionID { get; set; }
    }

    [Route("/api/updater/transfer", "POST")]
    [Exclude(Feature.Metadata)]
    public class StartTransferRequest : IReturn<StartTransferResponse>
    {
    }

    /// <summary>
    /// Same shape as StartHttpTransferResponse, but returned by the POST-only /transfer route.
    /// </summary>
    public class StartTransferResponse : UpdateResponse
    {
        public string SessionID { get; set; }
    }

    /// <summary>
    /// Carries a SessionID string and an integer Parameter. Neither value is checked in this class.
    /// </summary>
    [Route("/api/updater/update", "POST")]
    [Exclude(Feature.Metadata)]
    public class StartUpdateRequest : IReturn<UpdateResponse>
    {
        public int Parameter { get; set; }
        public string SessionID { get; set; }
    }

    [Route("/api/time", "PUT")]
    [Exclude(Feature.Metadata)]
    public class TimeRequest : IReturn<QUALETRO.Types.Result>
    {
        /// <summary>
        /// The parameterless constructor leaves Time null. This is the form a deserializer can
        /// create before filling the properties.
        /// </summary>
        public TimeRequest()
        {
        }
        /// <summary>
        /// Convenience constructor for callers that already hold a SystemTime. It only stores the
        /// reference.
        /// </summary>
        public TimeRequest(QUALETRO.Types.SystemTime time)
        {
            this.Time = time;
        }
        public QUALETRO.Types.SystemTime Time { get; set; }
    }

    /// <summary>
    /// Body-less POST. Every updater command here, including this one, answers with UpdateResponse.
    /// </summary>
    [Route("/api/updater/unlock", "POST")]
    [Exclude(Feature.Metadata)]
    public class UnlockRequest : IReturn<UpdateResponse>
    {
    }

    [Route("/api/updater/cred", "POST")]
    [Exclude(Feature.Metadata)]
    public class UpdaterAuthenticationRequest : IReturn<UpdateResponse>
    {
    }

    /// <summary>
    /// Common reply for the updater routes. The transfer and upload responses derive from it and
    /// add their own fields.
    /// </summary>
    public class UpdateResponse
    {
        public CommandResult Result { get; set; }
    }

    /// <summary>
    /// RebootIntoMaintenance defaults to false when omitted, which selects the ordinary reboot form
    /// of this command.
    /// </summary>
    [Route("/api/updater/reboot", "POST")]
    [Exclude(Feature.Metadata)]
    public class UpdaterRebootRequest : IReturn<UpdateResponse>
    {
        public bool RebootIntoMaintenance { get; set; }
    }

    [Route("/api/updater/version", "GET")]
    [Exclude(Feature.Metadata)]
    public class UpdaterVersionRequest : IReturn<UpdaterVersionResponse>
    {
    }

    /// <summary>
    /// Two plain integers. Comparing them, if needed, is left to the caller.
    /// </summary>
    public class UpdaterVersionResponse
    {
        public int CurrentVersion { get; set; }
        public int MinimumSupportedVersion { get; set; }
    }

    /// <summary>
    /// Logo upload route. It is shown in the metadata pages, with its Summary and Notes.
    /// </summary>
    [Route("/api/uploadLogo", "POST", Summary = "Update the logo selection.", Notes = "Update the available logo(s) on the device.")]
    public class UploadLogoRequest : IReturn<UploadLogoResponse>
    {
        /// <summary>
        /// The only constructor takes the file name first and the Base64 text second, which is the
        /// reverse of the property order below.
        /// </summary>
        public UploadLogoRequest(string fileName, string logoBase64String)
        {
            this.FileName = fileName;
            this.LogoBase64String = logoBase64String;
        }
        /// <summary>
        /// Base64 string representation of the file to upload.
        /// </summary>
        [ApiMember(Description = "Base64 string representation of the file to upload.", IsRequired = true)]
        public string LogoBase64String { get; set; }
        /// <summary>
        /// Name of the file to upload.
        /// </summary>
        [ApiMember(Description = "Name of the file to upload.", IsRequired = true)]
        public string FileName { get; set; }
    }

    public class UploadLogoResponse
    {
        public QUALETRO.Types.Result Result { get; set; }
    }

    /// <summary>
    /// Like the other Http-suffixed updater routes, this one lists no verb and so accepts any HTTP
    /// method.
    /// </summary>
    [Route("/api/updater/uploadHttp")]
    [Exclude(Feature.Metadata)]
    public class UploadHttpRequest : IReturn<UploadHttpResponse>
    {
    }

    /// <summary>
    /// Chunked variant of the upload above. It returns the same UploadHttpResponse type.
    /// </summary>
    [Route("/api/updater/uploadHttpChunks")]
    [Exclude(Feature.Metadata)]
    public class UploadHttpChunksRequest : IReturn<UploadHttpResponse>
    {
    }

    public class UploadHttpResponse : UpdateResponse
    {
        /// <summary>
        /// The lower-case myText reads and writes MyText, so both names always hold the same value.
        /// Setting either one changes what the other returns.
        /// </summary>
        [Obsolete("Use DeleteUpdaterFileRequest.FileName instead")]
        public string myText { get { return MyText; } set { MyText = value; } }
        public string MyText { get; set; }
    }

    [Route("/api/users/user/access", "GET")]
    [Tag("Users")]
    public class UserAccessRequest : IReturn<UserAccessResponse>
    {
    }

    /// <summary>
    /// Describes the calling user's own access rights. The route takes no user name.
    /// </summary>
    public class UserAccessResponse
    {
        /// <summary>
        /// Permissions is created empty, so a user with no specific grants still yields [] rather
        /// than null. Both flags default to false.
        /// </summary>
        public UserAccessResponse()
        {
            this.Permissions = new List<QUALETRO.Types.UserPermissions>();
        }
        public bool IsAdmin { get; set; }
        public bool IsDefaultAdmin { get; set; }
        public List<QUALETRO.Types.UserPermissions> Permissions { get; set; }
    }

    [Route("/api/users/{UserName}", "PUT")]
    public class UserRequest : IReturn<QUALETRO.Types.Result>
    {
        /// <summary>
        /// Name starts as an empty string rather than null. Password and Permissions are not
        /// initialized and stay null when omitted.
        /// </summary>
        public UserRequest()
        {
            Name = String.Empty;
        }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public bool IsAdmin { get; set; }
        public List<QUALETRO.Types.UserPermissions> Permissions { get; set; }
    }

}

namespace QUALETRO.WebServiceModel.REST
{
    using System.Runtime.Serialization;
    /// <summary>
    /// Get a list of the users registered on the device.
    /// </summary>
    [Route("/api/{Version}/users", "GET", Summary = "Get the list of users")]
    [Route("/api/{Version}/users/{UserName}", "GET", Summary = "Get a specific user")]
    [Tag("Users")]
    public class GetUsersRequest : IReturn<QUALETRO.WebServiceModel.REST.GetUsersResponse>, IApiVersion
    {
        /// <summary>
        /// Two routes share this class. On /api/v2/users, UserName stays null and the request
        /// targets the full list. On /api/v2/users/alice, UserName is bound to "alice".
        /// </summary>
        public GetUsersRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Specific user to fetch
        /// </summary>
        [ApiMember(Description = "Specific user to fetch", IsRequired = false, ParameterType = "path", Route = "/api/{Version}/users/{UserName}")]
        public string UserName { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

    }

    public class GetUsersResponse : LinkedResponse
    {
        /// <summary>
        /// Calling the base constructor first fills the inherited Links list, and this constructor
        /// then adds an empty Users list. Both lists are non-null while Result is still null.
        /// </summary>
        public GetUsersResponse()
            : base()
        {
            this.Users = new List<QUALETRO.Types.User>();
        }

        /// <summary>
        /// The list of users registered on the device
        /// </summary>
        [ApiMember(Description = "The list of users registered on the device")]
        public List<QUALETRO.Types.User> Users { get; set; }
    }

    /// <summary>
    /// Create a new user defined by the parameters sent.
    /// </summary>
    [Route("/api/{Version}/users", "POST", Summary = "Create a new user")]
    [Tag("Users")]
    public class CreateUsersRequest : IReturn<QUALETRO.WebServiceModel.REST.CreateUsersResponse>, IApiVersion
    {
        /// <summary>
        /// Creates a user through the versioned route. The User object and its Password travel as
        /// separate members of the body.
        /// </summary>
        public CreateUsersRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }
        /// <summary>
        /// The user to be added
        /// </summary>
        [ApiMember(Description = "The user to be added", IsRequired = true)]
        public QUALETRO.Types.User User { get; set; }

        /// <summary>
        /// Password for the new user
        /// </summary>
        [ApiMember(Description = "Password for the new user", IsRequired = true)]
        public String Password { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    /// <summary>
    /// Has no constructor, so Result is null until a handler sets it. The local creation route
    /// returns this same type.
    /// </summary>
    public class CreateUsersResponse
    {
        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }

    /// <summary>
    /// Create a local user
    /// </summary>
    [Route("/localuser", "POST", Summary = "Create a new user")]
    [Exclude(Feature.Metadata)]
    public class CreateUsersLocalRequest : IReturn<QUALETRO.WebServiceModel.REST.CreateUsersResponse>
    {
        /// <summary>
        /// Unversioned /localuser creation route. It does not implement IApiVersion and has no
        /// Version member, unlike CreateUsersRequest.
        /// </summary>
        public CreateUsersLocalRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }
        /// <summary>
        /// The user to be added
        /// </summary>
        [ApiMember(Description = "The user to be added", IsRequired = true)]
        public QUALETRO.Types.User User { get; set; }

        /// <summary>
        /// Password for the new user
        /// </summary>
        [ApiMember(Description = "Password for the new user", IsRequired = true)]
        public String Password { get; set; }
    }

    /// <summary>
    /// Delete user by calling this.
    /// </summary>
    [Route("/localuser/{UserName}", "DELETE", Summary = "Delete a user")]
    [Exclude(Feature.Metadata)]
    public class DeleteUsersLocalRequest : IReturn<QUALETRO.WebServiceModel.REST.DeleteUsersResponse>
    {
        /// <summary>
        /// Unversioned counterpart to DeleteUsersRequest. UserName is the only wire field, and it
        /// comes from the path.
        /// </summary>
        public DeleteUsersLocalRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }

        /// <summary>
        /// User to delete
        /// </summary>
        [ApiMember(Description = "User to delete", IsRequired = true, ParameterType = "path")]
        public string UserName { get; set; }
    }

    /// <summary>
    /// Update user defined by the parameters sent.
    /// </summary>
    [Route("/localuser/{UserName}", "PUT", Summary = "Update a user locally")]
    [Exclude(Feature.Metadata)]
    public class UpdateLocalUserRequest : IReturn<QUALETRO.WebServiceModel.REST.UpdateUsersResponse>, IApiVersion
    {
        /// <summary>
        /// Password is preset to the string "Invalid", so a request body without a password gives
        /// that string instead of null.
        /// </summary>
        public UpdateLocalUserRequest()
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
        /// New passsword for the user
        /// </summary>
        [ApiMember(Description = "New passsword for the user", IsRequired = false)]
        public System.String Password { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    /// <summary>
    /// Delete specific user.
    /// </summary>
    [Route("/api/{Version}/users/{UserName}", "DELETE", Summary = "Delete a user")]
    [Tag("Users")]
    public class DeleteUsersRequest : IReturn<QUALETRO.WebServiceModel.REST.DeleteUsersResponse>, IApiVersion
    {
        /// <summary>
        /// Same path as the single-user GET route but with the DELETE verb, for example DELETE
        /// /api/v2/users/alice. UserName is bound from the path.
        /// </summary>
        public DeleteUsersRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember()]
        public long BootMark { get; set; }
        [IgnoreDataMember()]
        public long SettingsMark { get; set; }

        /// <summary>
        /// User to delete
        /// </summary>
        [ApiMember(Description = "User to delete", IsRequired = true, ParameterType = "path")]
        public string UserName { get; set; }

        /// <summary>
        /// API version, current version is "v2"
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    /// <summary>
    /// Shared by both delete routes. Like CreateUsersResponse, it leaves Result null until it is
    /// assigned.
    /// </summary>
    public class DeleteUsersResponse
    {
        /// <summary>
        /// Object representing the results of the multiple operations executed on the device
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public QUALETRO.Types.AggregateResult Result { get; set; }
    }
}
