/*
 * Defines the ServiceStack request and response contracts for reading and updating three connector
 * kinds: analog audio, genlock and SDI. Each GET request class serves one or two routes. Its
 * response extends LinkedResponse and carries a list of connectors. Each PUT request names a
 * connector, sends its settings in the body and returns an AggregateResult. Version is bound from
 * the path in every route. Every constructor starts the mark fields at zero.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;
using System.Collections.Generic;

namespace QUALETRO.WebServiceModel
{
    #region Connectors
    #region AnalogAudioConnectors

    /// <summary>
    /// Both GET routes land on this class. Only the second binds ConnectorID from the path, so the
    /// first leaves it at the constructor's value.
    /// </summary>
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    [Route("/api/{Version}/connectors/analogaudio","GET",Summary="Get the analog audio connectors on the device")]
    [Route("/api/{Version}/connectors/analogaudio/{ConnectorID}", "GET", Summary = "Get a specific analog audio connector")]
    public class GetAnalogAudioConnectorsRequest : IReturn<GetAnalogAudioConnectorsResponse>, IApiVersion
    {
        /// <summary>
        /// IgnoreDataMember keeps this mark, and the others marked the same way below, out of
        /// data-contract serialization.
        /// </summary>
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }

    
        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/connectors/analogaudio/{ConnectorID}")]
        public Int32 ConnectorID { get; set; }

        [ApiMember(Description = "API version, current version is \"v1.4\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        /// <summary>
        /// A request to /connectors/analogaudio has no {ConnectorID} segment, so ConnectorID keeps
        /// -1, while /connectors/analogaudio/2 binds 2. Because of this, the value distinguishes
        /// the list form from the single-connector form even for port 0.
        /// </summary>
        public GetAnalogAudioConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            ConnectorID = -1;
        }
    }

    public class GetAnalogAudioConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// Creating the list here means Connectors is never null after construction, so a handler
        /// can add entries without checking first.
        /// </summary>
        public GetAnalogAudioConnectorsResponse()
        {
            Connectors = new List<AnalogAudioConnectors>();
        }
        
        [ApiMember(Description = "List of analog audio connectors")]
        public List<AnalogAudioConnectors> Connectors { get; set; }
    }

    
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    [Route("/api/{Version}/connectors/analogaudio/{ConnectorID}", "PUT", Summary = "Update the setting of an analog audio connector")]
    public class SetAnalogAudioConnectorsRequest : IReturn<SetAnalogAudioConnectorsResponse>, IApiVersion, IPendingChanges
    { 
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }
        [IgnoreDataMember]
        public Int64 SettingsMark { get; set; }

        
        [ApiMember(Description = "Connector ID of the requested connector", ParameterType = "path", IsRequired = true)]
        public Int32 ConnectorID { get; set; }

        [ApiMember(Description = "Analog audio connector settings", ParameterType = "body")]
        public AnalogAudioConnectors Connector { get; set; }

        [ApiMember(Description = "API version, current version is \"v1.4\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

        /// <summary>
        /// ConnectorID and PendingChanges are not set here, so they keep their type defaults of 0
        /// and false. The false matches the documented default when the query flag is absent.
        /// </summary>
        public SetAnalogAudioConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }
    }

    /// <summary>
    /// Result has no initializer, so it stays null until the service assigns it.
    /// </summary>
    public class SetAnalogAudioConnectorsResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    
    #endregion

    #region Genlock
    /// <summary>
    /// Per the Notes, the same route serves an output connector on an encoder and an input
    /// connector on a decoder. The members in this region carry no ApiMember attributes.
    /// </summary>
    [Route("/api/{Version}/connectors/genlock", "GET", Summary = "Get the genlock connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/genlock/{ConnectorID}", "GET", Summary = "Get the genlock connector", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetGenlockConnectorsRequest : IReturn<GetGenlockConnectorsResponse>, IApiVersion
    {
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }
        
        public Int32 ConnectorID { get; set; }

        public string Version { get; set; }

        /// <summary>
        /// As with analog audio, -1 marks a request that came through the route without
        /// {ConnectorID}.
        /// </summary>
        public GetGenlockConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            ConnectorID = -1;
        }
    }

    public class GetGenlockConnectorsResponse : LinkedResponse
    {
        public GetGenlockConnectorsResponse()
        {
            Connectors = new List<GenlockConnectors>();
        }

        public List<GenlockConnectors> Connectors { get; set; }

    }

    /// <summary>
    /// Two PUT routes make ConnectorID optional. The constructor does not set it, so on
    /// /connectors/genlock it stays 0, not the -1 used by the GET request.
    /// </summary>
    [Route("/api/{Version}/connectors/genlock", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Route("/api/{Version}/connectors/genlock/{ConnectorID}", "PUT", Summary = "Update the genlock settings", Notes = "The connector on an encoder device will be an output connector, on a decoder device it will be an input connector")]
    [Tag("Connector")]
    [Tag("Genlock module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetGenlockConnectorsRequest : IReturn<SetGenlockConnectorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }
        /// <summary>
        /// Without IgnoreDataMember, this mark takes part in serialization like the other public
        /// properties of the request.
        /// </summary>
        public Int64 SettingsMark { get; set; }
        
        public Int32 ConnectorID { get; set; }
        
        public GenlockConnectors Connector { get; set; }
        
        /// <summary>
        /// FramerateFamily and UseExternal sit on the request itself, separate from the Connector
        /// body object.
        /// </summary>
        public string FramerateFamily { get; set; }
        
        public bool UseExternal { get; set; }

        public string Version { get; set; }

        public bool PendingChanges { get; set; }

        public SetGenlockConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }
    }

    public class SetGenlockConnectorsResponse
    {
        public AggregateResult Result { get; set; }
    }

    #endregion

    #region Sdi
    /// <summary>
    /// Unlike the analog audio GET, this request implements IPendingChanges. A read can therefore
    /// return pending settings, as well as current ones, when the query flag is true.
    /// </summary>
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    [Route("/api/{Version}/connectors/sdi", "GET", Summary = "Get the list of SDI connectors on the device" )]
    [Route("/api/{Version}/connectors/sdi/{ConnectorID}", "GET", Summary = "Get a specific SDI connector")]
    public class GetSdiConnectorsRequest : IReturn<GetSdiConnectorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }
        [IgnoreDataMember]
        public Int64 SettingsMark { get; set; }
       
        
        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/connectors/sdi/{ConnectorID}")]
        public Int32 ConnectorID { get; set; }

        [ApiMember(Description = "API version, current version is \"v1.4\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

        /// <summary>
        /// /connectors/sdi leaves ConnectorID at -1, while /connectors/sdi/0 binds 0, so the two
        /// routes stay distinguishable even for the first port.
        /// </summary>
        public GetSdiConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            ConnectorID = -1;
        }
    }

    public class GetSdiConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// Starting with an empty list keeps Connectors non-null for handlers that append to it.
        /// </summary>
        public GetSdiConnectorsResponse()
        {
            Connectors = new List<SdiConnectors>();
        }

        [ApiMember(Description = "List of SDI connectors")]
        public List<SdiConnectors> Connectors { get; set; }
    }

    /// <summary>
    /// Per the Notes, the Connector body carries input settings on an encoder and output settings
    /// on a decoder. SdiConnectors has both InputInfo and OutputInfo to hold either.
    /// </summary>
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    [Route("/api/{Version}/connectors/sdi/{ConnectorID}", "PUT", Summary = "Update the SDI connector settings", Notes = "Input settings on an encoder and output settings on a decoder device")]
    public class SetSdiConnectorsRequest : IReturn<SetSdiConnectorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public Int64 BootMark { get; set; }
        [IgnoreDataMember]
        public Int64 InfoMark { get; set; }
        [IgnoreDataMember]
        public Int64 SettingsMark { get; set; }
       
        
        [ApiMember(Description = "Connector ID of the requested connector", ParameterType = "path", IsRequired = true)]
        public Int32 ConnectorID { get; set; }

        /// <summary>
        /// The body is not marked required, so Connector may be null when a client sends no body.
        /// </summary>
        [ApiMember(Description = "Connector settings, output structure used for the decoder", ParameterType = "body",IsRequired =false)]
        public SdiConnectors Connector { get; set; }
        

        [ApiMember(Description = "API version, current version is \"v1.4\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

        /// <summary>
        /// ConnectorID is not defaulted here because the only route requires it in the path.
        /// </summary>
        public SetSdiConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0; 
        }
    }

    /// <summary>
    /// Result stays null until the service fills it with the outcome of the operations it ran.
    /// </summary>
    public class SetSdiConnectorsResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion
    #endregion
}
