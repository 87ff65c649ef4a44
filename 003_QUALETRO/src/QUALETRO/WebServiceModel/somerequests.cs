/*
 * Defines the request and response data objects for a ServiceStack web API that configures and
 * monitors an encoder/decoder device: ethernet interfaces, genlock connectors, input streams,
 * logging, statistics, MPEG2TS input streams and MPEG2TS streamer modules. Each request class is
 * bound to one or more URL templates by Route attributes, and placeholders such as {Version},
 * {PortIndex} or {InputStreamGUID} fill the properties with the same name. IReturn<T> ties each
 * request to its response type, so typed clients know which type to deserialize. Most requests
 * carry BootMark, InfoMark or SettingsMark counters that the constructors set to zero, and most of
 * these are marked IgnoreDataMember so they stay out of serialized payloads. Only two methods hold
 * logic: GetStatisticsResponse.PopulateFromContext and
 * GetModuleStatisticsResponse.FillListFromContext. Both copy an array of Statistics snapshots into
 * the response list through DeepClone and blank out nested data before adding each copy.
 */
using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;
using System.Collections.Generic;
using System.Runtime.Serialization;

#region Ethernet API

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// PUT on a single interface, chosen by the {ID} path segment. ApiAllowableValues only lists
    /// "1" and "2" in the API metadata, and nothing in this class rejects other integers, so any
    /// range check has to happen wherever the request is handled.
    /// </summary>
    [Route("/api/{Version}/ethernet/{ID}", "PUT", Summary = "Update the ethernet interface settings for the specified interface")]
    public class SetEthernetInterfaceSettingsRequest : IReturn<SetEthernetInterfaceSettingsResponse>, IApiVersion
    {
        /// <summary>
        /// Sets both marks to zero explicitly, although that is already the default for a long. The
        /// constructor only runs when the serializer builds the object through it.
        /// </summary>
        public SetEthernetInterfaceSettingsRequest()
        {
            this.BootMark = 0;
            this.InfoMark = 0;
        }

        /// <summary>
        /// IgnoreDataMember keeps this mark out of the serialized payload, so a value in a client's
        /// JSON body does not reach it.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [ApiMember(ParameterType = "path", Description = "Ethernet interface to set the settings of")]
        [ApiAllowableValues(nameof(ID), "1", "2")]
        public int ID { get; set; }

        /// <summary>
        /// The body of the PUT carries the settings object. Only ID and Version come from the path.
        /// </summary>
        [ApiMember(Description = "The settings of the network interface to update")]
        public ApiEthernetSettings Settings { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

    }

    /// <summary>
    /// Carries only the aggregate outcome of the update and does not echo back the applied
    /// settings.
    /// </summary>
    public class SetEthernetInterfaceSettingsResponse
    {

        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// Nested settings object sent inside SetEthernetInterfaceSettingsRequest. The address,
    /// gateway, mask and DNS fields are plain strings, and nothing in this type parses or validates
    /// their format.
    /// </summary>
    public class ApiEthernetSettings
    {
        /// <summary>
        /// Passing typeof(IPv4Mode) makes the metadata list the enum's names as the allowed values.
        /// </summary>
        [ApiAllowableValues(nameof(IpV4Mode), typeof(IPv4Mode))]
        [ApiMember(Description = "Set the ethernet interface mode, in DHCP mode, only the MTU and DNS values are used.")]
        public IPv4Mode IpV4Mode { get; set; }

        [ApiMember(Description = "Set the static ip in manual mode")]
        public string Ipv4Address { get; set; }

        [ApiMember(Description = "Set the gateway ip in manual mode")]
        public string Ipv4Gateway { get; set; }

        [ApiMember(Description = "Set the network mask in manual mode")]
        public string Ipv4NetMask { get; set; }

        /// <summary>
        /// DnsServers is one string rather than a list, so clients have to send every server in a
        /// single value.
        /// </summary>
        [ApiMember(Description = "Set the dns servers for the ethernet interface")]
        public string DnsServers { get; set; }

        /// <summary>
        /// Mtu is an int with no default set here, so it is 0 when the body omits it.
        /// </summary>
        [ApiMember(Description = "Set the network MTU for the network interface")]
        public int Mtu { get; set; }
    }

}
#endregion

#region Genlock API
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Two GET routes share one request type. Without the {PortIndex} segment, PortIndex keeps the
    /// constructor's value.
    /// </summary>
    [Route("/api/{Version}/connectors/input/genlock", "GET", Summary = "Get the genlock input connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/input/genlock/{PortIndex}", "GET", Summary = "Get the genlock input connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Decoder")]
    public class GetGenlockInputConnectorsRequest : IReturn<GetGenlockInputConnectorsResponse>, IApiVersion
    {
        public GetGenlockInputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            // -1 marks "no port given" for the route without {PortIndex}. It cannot be confused
            // with a real index 0, which a path such as /genlock/0 would bind.
            PortIndex = -1;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        public int PortIndex { get; set; }

        public string Version { get; set; }
    }

    /// <summary>
    /// Inherits from LinkedResponse, like the other GET responses here. The Set responses below do
    /// not.
    /// </summary>
    public class GetGenlockInputConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// The property name GenlockInputSettings differs from the output response's
        /// GenlockOutputInformation, so clients must read a different JSON key for each direction.
        /// </summary>
        public GenlockInputInformation GenlockInputSettings { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Mirror of the input request for the output connector, with the same -1 default for a missing
    /// {PortIndex}.
    /// </summary>
    [Route("/api/{Version}/connectors/output/genlock", "GET", Summary = "Get the genlock output connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/output/genlock/{PortIndex}", "GET", Summary = "Get the genlock output connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Encoder")]
    public class GetGenlockOutputConnectorsRequest : IReturn<GetGenlockOutputConnectorsResponse>, IApiVersion
    {
        public GetGenlockOutputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            PortIndex = -1;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        public int PortIndex { get; set; }

        public string Version { get; set; }
    }

    public class GetGenlockOutputConnectorsResponse : LinkedResponse
    {
        public GenlockOutputInformation GenlockOutputInformation { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// PUT routes for the input connector. Unlike the GET requests, the constructor does not set
    /// PortIndex, so on the route without {PortIndex} it stays at 0.
    /// </summary>
    [Route("/api/{Version}/connectors/input/genlock", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/input/genlock/{PortIndex}", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetGenlockInputConnectorsRequest : IReturn<SetGenlockInputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        public SetGenlockInputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            // SettingsMark has no IgnoreDataMember here, unlike BootMark and InfoMark, so it takes
            // part in serialization.
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        public long SettingsMark { get; set; }

        public int PortIndex { get; set; }

        /// <summary>
        /// Both attributes only describe the field: DataMember(IsRequired) is serializer metadata,
        /// and ApiAllowableValues lists the three framerate family strings for the docs. Neither
        /// rejects a missing or different string at this level.
        /// </summary>
        [DataMember(IsRequired = true)]
        [ApiAllowableValues(nameof(FramerateFamily), Values = new[] { "29.97/59.94", "25/50", "30/60" })]
        public string FramerateFamily { get; set; }

        public bool UseExternal { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// PendingChanges comes from the IPendingChanges interface that this request implements.
        /// </summary>
        public bool PendingChanges { get; set; }
    }

    public class SetGenlockInputConnectorsResponse
    {
        public AggregateResult Result { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Output counterpart of the genlock PUT. It sends a whole GenlockOutputInformation object
    /// instead of separate fields, and PortIndex again defaults to 0 when the path omits it.
    /// </summary>
    [Route("/api/{Version}/connectors/output/genlock", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/output/genlock/{PortIndex}", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetGenlockOutputConnectorsRequest : IReturn<SetGenlockOutputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        public SetGenlockOutputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        public long SettingsMark { get; set; }

        public int PortIndex { get; set; }

        /// <summary>
        /// DataMember marks OutputInfo for serialization. It is the only payload of this request
        /// besides the routing fields.
        /// </summary>
        [DataMember]
        public GenlockOutputInformation OutputInfo { get; set; }

        public string Version { get; set; }
        public bool PendingChanges { get; set; }
    }

    public class SetGenlockOutputConnectorsResponse
    {
        public AggregateResult Result { get; set; }
    }
}

#endregion

#region Input stream API

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Lists every input stream. PendingChanges is bound from the query string, and all three marks
    /// are kept out of serialization.
    /// </summary>
    [Route("/api/{Version}/inputStreams", "GET", Summary = "Get the list of input streams")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetInputStreamsRequest : IReturn<GetInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public GetInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class GetInputStreamsResponse : LinkedResponse
    {
        /// <summary>
        /// Starting with an empty list means a device with no input streams serializes as an empty
        /// array rather than null, and callers can Add without a null check.
        /// </summary>
        public GetInputStreamsResponse()
        {
            InputStreams = new List<Streamers>();
        }

        [ApiMember(Description = "List of input streams")]
        public List<Streamers> InputStreams { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Deletes one stream named by the GUID in the path. A segment that does not parse as a Guid
    /// cannot bind to InputStreamGUID.
    /// </summary>
    [Route("/api/{Version}/inputStreams/{InputStreamGUID}", "DELETE", Summary = "Delete an input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class DeleteInputStreamsRequest : IReturn<DeleteInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public DeleteInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the input stream module ID")]
        public System.Guid InputStreamGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class DeleteInputStreamsResponse
    {
        /// <summary>
        /// There is no body beyond the aggregate result, so success or failure has to be read from
        /// Result.
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}

#endregion

#region Device API
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Exclude(Feature.Metadata) hides this route from ServiceStack's metadata pages, so it does
    /// not appear in the generated API docs. The route also has no {Version} segment and does not
    /// implement IApiVersion.
    /// </summary>
    [Route("/api/log", "GET"), Exclude(Feature.Metadata)]
    public class GetLogRequest : IReturn<GetLogResponse>
    {
        /// <summary>
        /// Has no properties, so a GET on /api/log carries no parameters.
        /// </summary>
        public GetLogRequest() { }
    }

    public class GetLogResponse
    {
        public AggregateResult Result { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Hidden from metadata like GetLogRequest. It toggles five independent latency-logging flags.
    /// </summary>
    [Route("/api/log", "PUT"), Exclude(Feature.Metadata)]
    public class SetLogRequest : IReturn<SetLogResponse>
    {
        public SetLogRequest()
        {
            // All five flags start false, so any flag left out of the request body is sent as
            // disabled, not left unchanged.
            TotalLatencyEnabled = false;
            VideoEncoderLatencyEnabled = false;
            AudioEncoderLatencyEnabled = false;
            VideoDecoderLatencyEnabled = false;
            AudioDecoderLatencyEnabled = false;
        }

        public bool TotalLatencyEnabled
        {
            get; set;
        }

        public bool VideoEncoderLatencyEnabled
        {
            get; set;
        }

        public bool AudioEncoderLatencyEnabled
        {
            get; set;
        }

        public bool VideoDecoderLatencyEnabled
        {
            get; set;
        }

        public bool AudioDecoderLatencyEnabled
        {
            get; set;
        }
    }

    public class SetLogResponse
    {
        public AggregateResult Result { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    [Route("/api/loglevel", "PUT"), Exclude(Feature.Metadata)]
    public class SetLogLevelRequest : IReturn<SetLogLevelResponse>
    {
        public SetLogLevelRequest()
        {
            // A body without LogLevel gets 2. This default comes only from the constructor, and
            // the meaning of the number is not defined in this code.
            LogLevel = 2U;
        }

        public uint LogLevel { get; set; }
    }


    public class SetLogLevelResponse
    {
        public AggregateResult Result { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Has only Version and no marks or PendingChanges, so statistics always describe the device as
    /// it is.
    /// </summary>
    [Route("/api/{Version}/statistics", "GET", Summary = "Get the device statistics")]
    [Tag("Device")]
    public class GetStatisticsRequest : IReturn<GetStatisticsResponse>, IApiVersion
    {
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }

    public class GetStatisticsResponse : LinkedResponse
    {
        /// <summary>
        /// Creating the list in the constructor lets PopulateFromContext Add to it without a null
        /// check.
        /// </summary>
        public GetStatisticsResponse()
        {
            this.DeviceStatistics = new List<Types.Statistics>();
        }

        [ApiMember(Description = "List of the last statistics of the device", IsRequired = true)]
        public List<Statistics> DeviceStatistics { get; set; }

        /// <summary>
        /// For each snapshot in context, adds one deep copy to DeviceStatistics in the same order.
        /// Cloning leaves the caller's objects untouched when the copy is changed. A null context
        /// throws on the foreach, an empty array leaves the list empty, and a second call appends
        /// again instead of replacing. Example: three snapshots give three entries, each with
        /// ModuleStatistics null.
        /// </summary>
        public void PopulateFromContext(Statistics[] context)
        {
            foreach (var stat in context)
            {
                // We want only the last statistics values.
                var temp = stat.DeepClone() as Statistics;
                // Dropping the per-module breakdown keeps this response to device-level values.
                // Per-module data is what GetModuleStatisticsResponse.FillListFromContext builds.
                // If DeepClone ever returned something other than a Statistics, the `as` cast
                // would give null and this line would throw.
                temp.ModuleStatistics = null;

                this.DeviceStatistics.Add(temp);
            }
        }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Request a list of statistics for every modules or a specific one.
    /// </summary>
    [Route("/api/{Version}/moduleStatistics", "GET", Summary = "Get the device statistics")]
    [Route("/api/{Version}/moduleStatistics/{ModuleGUID}", "GET", Summary = "Get the device statistics")]
    [Tag("Device")]
    public class GetModuleStatisticsRequest : IReturn<GetModuleStatisticsResponse>, IApiVersion
    {
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        /// <summary>
        /// Guid.Empty is the "no module given" value for the route without {ModuleGUID}, and
        /// FillListFromContext treats it as "all modules".
        /// </summary>
        [ApiMember(ParameterType = "path", IsRequired = false, Description = "The module id to get the statistics from")]
        
        public System.Guid ModuleGUID { get; set; }
            = System.Guid.Empty;
    }

    /// <summary>
    /// Response containing all the requested statistics.
    /// </summary>
    public class GetModuleStatisticsResponse : LinkedResponse
    {
        /// <summary>
        /// An empty list means that with no snapshots the response still serializes an empty array.
        /// </summary>
        public GetModuleStatisticsResponse()
        {
            ModuleStatistics = new List<ApiModuleStatistics>();
        }


        /// <summary>
        /// The list of statistics responses.
        /// </summary>
        [ApiMember(Description = "The list of statistics snapshots from the device for the modules or single module")]
        public List<ApiModuleStatistics> ModuleStatistics { get; set; }
        
        /// <summary>
        /// Builds one ApiModuleStatistics per snapshot, carrying that snapshot's Mark, and fills it
        /// with deep copies of the selected module entries. The inner Add needs
        /// apiModuleStatistics.ModuleStatistics to already be a list. A snapshot with no matching
        /// modules still yields an entry with an empty list. Example: two snapshots, each holding
        /// modules A (type containing "Capture"), B and C. Guid.Empty gives two entries holding B
        /// and C, while A's ID gives two entries holding only A.
        /// </summary>
        public void FillListFromContext(QUALETRO.Types.Statistics[] context, System.Guid moduleId)
        {
            foreach (var statistics in context)
            {
                var apiModuleStatistics = new ApiModuleStatistics();
                apiModuleStatistics.Mark = statistics.Mark;

                // A snapshot whose ModuleStatistics is null makes this foreach throw.
                foreach (var moduleStats in statistics.ModuleStatistics)
                {
                    // Skip the capture module stats in the response.
                    if (moduleId == System.Guid.Empty)
                    {
                        // string.Contains is ordinal and case-sensitive, so "capture" in lower
                        // case is not filtered out, and a null ModuleType throws here. This filter
                        // applies only when no module is requested.
                        if (!moduleStats.ModuleType.Contains("Capture"))
                        {
                            var cleanedModuleStats = moduleStats.DeepClone() as Types.ModuleStatistics;
                            // The SRT statistics are reset on the copy only, so the snapshot in
                            // context keeps its own values.
                            cleanedModuleStats.SrtStatistics = default;
                            apiModuleStatistics.ModuleStatistics.Add(cleanedModuleStats);
                        }
                    }
                    else
                    {
                        // When a module ID is given, the capture filter does not apply, so asking
                        // for a capture module by its ID does return it.
                        if (moduleStats.ModuleID == moduleId)
                        {
                            var cleanedModuleStats = moduleStats.DeepClone() as Types.ModuleStatistics;
                            cleanedModuleStats.SrtStatistics = default;
                            apiModuleStatistics.ModuleStatistics.Add(cleanedModuleStats);
                        }
                    }
                }

                // Added after the inner loop, so every snapshot adds exactly one entry, whether or
                // not any modules matched.
                this.ModuleStatistics.Add(apiModuleStatistics);
            }
        }
    }
}

#endregion

#region mpeg2ts UDP/RTP Input Stream API
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// One type serves both list and single-item GET. InputStreamGUID stays Guid.Empty when the
    /// path has no GUID segment.
    /// </summary>
    [Route("/api/{Version}/inputStreams/mpeg2ts", "GET", Summary = "List of mpeg2ts input streams")]
    [Route("/api/{Version}/inputStreams/mpeg2ts/{InputStreamGUID}", "GET", Summary = "Get a specific mpeg2ts input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetMPEG2TSInputStreamsRequest : IReturn<GetMPEG2TSInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public GetMPEG2TSInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            InputStreamGUID = System.Guid.Empty;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// The Route value on ApiMember limits this parameter's documentation to the single-item
        /// route.
        /// </summary>
        [ApiMember(ParameterType = "path", IsRequired = false, Description = "GUID representing the input stream module ID", Route= "/api/{Version}/inputStreams/mpeg2ts/{InputStreamGUID}")]
        public System.Guid InputStreamGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class GetMPEG2TSInputStreamsResponse : LinkedResponse
    {
        public GetMPEG2TSInputStreamsResponse()
        {
            InputStreams = new List<MPEG2TSStreamers>();
        }

        [ApiMember(Description = "List of mpeg2ts input streams")]
        public List<MPEG2TSStreamers> InputStreams { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Creates a stream from the settings in the body. There is no GUID in the path because the new
    /// stream's identity comes back in the response.
    /// </summary>
    [Route("/api/{Version}/inputStreams/mpeg2ts", "POST", Summary = "Add a new mpeg2ts input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class AddMPEG2TSInputStreamsRequest : IReturn<AddMPEG2TSInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public AddMPEG2TSInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "mpeg2ts input stream settings")]
        public MPEG2TSSettings InputStreamSettings { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Returns both the created stream, so the client learns its identifiers, and the aggregate
    /// result of the operations.
    /// </summary>
    public class AddMPEG2TSInputStreamsResponse
    {
        [ApiMember(Description = "Created mpeg2ts input stream")]
        public MPEG2TSStreamers InputStream { get; set; }
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// The stream's GUID arrives in the path and the full stream object in the body. Nothing in
    /// this class checks that the two refer to the same stream.
    /// </summary>
    [Route("/api/{Version}/inputStreams/mpeg2ts/{InputStreamGUID}", "PUT", Summary = "Update an mpeg2ts input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class SetMPEG2TSInputStreamRequest : IReturn<SetMPEG2TSInputStreamResponse>, IApiVersion, IPendingChanges
    {
        public SetMPEG2TSInputStreamRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Name = "InputStream" fixes the name shown in the API metadata, and IsRequired documents
        /// that the body must contain it.
        /// </summary>
        [ApiMember(IsRequired = true, Name = "InputStream", Description = "The input stream to be updated")]
        public MPEG2TSStreamers InputStream { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the input stream module ID")]
        public System.Guid InputStreamGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class SetMPEG2TSInputStreamResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
#endregion

#region mpeg2ts UDP/RTP streamer module API
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Routes nest the streamer under a processor and encoder GUID pair. Unlike most requests in
    /// this file, this one has no InfoMark.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/mpeg2ts", "GET", Summary = "Get the list of all MPEG2TS streamer module present on the encoder module")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/mpeg2ts/{StreamerGUID}", "GET", Summary = "Get a specific MPEG2TS streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetMPEG2TSStreamersRequest : IReturn<GetMPEG2TSStreamersResponse>, IApiVersion, IPendingChanges
    {
        public GetMPEG2TSStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            // Guid.Empty on the route without {StreamerGUID} stands for "all streamers on this
            // encoder".
            StreamerGUID = System.Guid.Empty;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the processor module ID")]
        public System.Guid ProcessorGUID { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the encoder module ID")]
        public System.Guid EncoderGUID { get; set; }

        /// <summary>
        /// As with the input stream GET, the Route value limits this parameter's docs to the
        /// single-streamer route.
        /// </summary>
        [ApiMember(ParameterType = "path", IsRequired = false, Description = "GUID representing the streamer module ID", Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/mpeg2ts/{StreamerGUID}")]
        public System.Guid StreamerGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class GetMPEG2TSStreamersResponse : LinkedResponse
    {
        public GetMPEG2TSStreamersResponse()
        {
            // An empty list means an encoder without MPEG2TS streamers serializes an empty array.
            Streamers = new List<MPEG2TSStreamers>();
        }

        [ApiMember(Description = "List of MPEG2TS streamers on the encoder module")]
        public List<MPEG2TSStreamers> Streamers { get; set; }
    }
}
namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// POST under a given processor and encoder. Like the GET it has no InfoMark, and
    /// StreamerSettings is the only body content besides PendingChanges.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/mpeg2ts", "POST", Summary = "Create a new MPEGTS streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class AddMPEG2TSStreamersRequest : IReturn<AddMPEG2TSStreamersResponse>, IApiVersion, IPendingChanges
    {
        public AddMPEG2TSStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description = "MPEG2TS module settings", IsRequired = true)]
        public MPEG2TSSettings StreamerSettings { get; set; }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the processor module ID")]
        public System.Guid ProcessorGUID { get; set; }

        [ApiMember(ParameterType = "path", IsRequired = true, Description = "GUID representing the encoder module ID")]
        public System.Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Returns the created streamer, including the identifiers assigned on creation, together with
    /// the aggregate result.
    /// </summary>
    public class AddMPEG2TSStreamersResponse
    {
        [ApiMember(Description = "Created MPEG2TS Streamer module")]
        public MPEG2TSStreamers Streamer { get; set; }

        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }


#endregion

}
