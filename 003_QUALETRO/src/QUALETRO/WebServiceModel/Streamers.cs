/*
 * Defines the ServiceStack request and response contracts for recorder control, network-share
 * credentials, record destinations, RTMP and RTP streamer modules, and RTP and RTSP input streams.
 * Each request class binds an HTTP verb and URL template through Route and names its response type
 * through IReturn<T>, so typed clients know what each call returns. Path placeholders such as
 * {ProcessorGUID} bind to properties of the same name, PendingChanges comes from the query string,
 * and settings objects come from the PUT or POST body. BootMark, SettingsMark and, on input
 * streams, InfoMark are excluded from serialization and start at 0. Most write and recorder
 * responses carry an AggregateResult, while the streamer and input-stream list responses derive
 * from LinkedResponse.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ServiceStack;
using System.Runtime.Serialization;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    #region ManageStreamer
    /// <summary>
    /// PUT on the recorder's start URL. The four placeholders bind by name to Version,
    /// ProcessorGUID, EncoderGUID and RecorderGUID, so renaming a property or a placeholder on only
    /// one side breaks the binding. The two Tag attributes list the operation under both the
    /// recorder and encoder groups in the generated API docs.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}/start", "PUT", Summary = "Start the recoder module if it wasn't enabled")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class StartRecorderRequest : IReturn<StartRecorderResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Starts both marks at 0. They carry IgnoreDataMember, so they are not filled from a
        /// serialized body, and any other value must be assigned by code after the request object
        /// exists.
        /// </summary>
        public StartRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        /// <summary>
        /// Excluded from serialization, so it is not part of the wire contract that clients send or
        /// see.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        /// <summary>
        /// Excluded from serialization like BootMark. It is held alongside BootMark on every
        /// request in this group.
        /// </summary>
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Taken from the first path segment after /api/. Nothing in this class restricts it to
        /// "v2"; the route accepts any string in that position.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        /// <summary>
        /// The processor, encoder and recorder GUIDs name the recorder as a child of an encoder on
        /// a processor, following the nesting of the URL.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }
        /// <summary>
        /// Bound from the query string. When the parameter is absent, the bool keeps its default of
        /// false, which selects the device's current settings. For example, appending
        /// ?PendingChanges=true to the start URL targets the staged changes instead.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Result is not set here, so it stays null until a handler assigns an AggregateResult.
    /// </summary>
    public class StartRecorderResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    /// <summary>
    /// Has the same shape as StartRecorderRequest and differs only in the final /stop segment. Keep
    /// the two classes in step when adding fields.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}/stop", "PUT", Summary = "Stop the recorder module if it was running")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class StopRecorderRequest : IReturn<StopRecorderResponse>, IApiVersion, IPendingChanges
    {
        public StopRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Has the same shape as StartRecorderResponse, with a single AggregateResult for the stop
    /// operation.
    /// </summary>
    public class StopRecorderResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// This route carries only {Version}, so Path and Credentials are read from the PUT body rather
    /// than the URL. According to the route Notes, sending a path with null Credentials removes
    /// that share instead of setting credentials for it.
    /// </summary>
    [Route("/api/{Version}/networkshare", "PUT", Summary = "Set the credentials for a network share", Notes = "To remove a network share, set the path with a null Credentials")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class SetNetworkShareCredentialsRequest : IReturn<SetNetworkShareCredentialsResponse>, IApiVersion
    {
        public SetNetworkShareCredentialsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        /// <summary>
        /// No ParameterType is given and the route has no {Path} placeholder, so this string
        /// travels in the body. It names the share that Credentials applies to.
        /// </summary>
        [ApiMember(Description = "Network share path", IsRequired = true, DataType = "string")]
        public string Path { get; set; }
        /// <summary>
        /// A null value here is meaningful: per the route Notes, it removes the share named by
        /// Path.
        /// </summary>
        [ApiMember(Description = "Credentials for the network share", IsRequired = true)]
        public Credentials Credentials { get; set; }
    }

    public class SetNetworkShareCredentialsResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// GET with no resource identifiers. Only Version is bound from the URL, and the answer is the
    /// list in GetRecordDestinationsResponse.
    /// </summary>
    [Route("/api/{Version}/recorderdestinations", "GET", Summary = "Get the list of available record destinations")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class GetRecordDestinationsRequest : IReturn<GetRecordDestinationsResponse>, IApiVersion
    {
        public GetRecordDestinationsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }
    public class GetRecordDestinationsResponse
    {
        /// <summary>
        /// Creates the list up front, so a response with no destinations carries an empty list
        /// instead of null. Handlers can also add entries without a null check.
        /// </summary>
        public GetRecordDestinationsResponse()
        {
            this.RecordingDestinations = new List<StorageInformation>();
        }
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
        [ApiMember(Description = "List of available recording destinations")]
        public List<StorageInformation> RecordingDestinations { get; set; }
    }
    #endregion

    #region RTMP Streamer
    /// <summary>
    /// Two routes share this DTO. The shorter one addresses all RTMP streamers on the encoder, and
    /// the longer one, with the extra {StreamerGUID} segment, addresses a single streamer. For
    /// example, GET /api/v2/processors/{p}/encoders/{e}/streamers/rtmp leaves StreamerGUID unset,
    /// while appending /{s} fills it.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtmp", "GET", Summary = "Get the list of RTMP streamer modules present on an encoder module")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtmp/{StreamerGUID}", "GET", Summary = "Get a specific RTMP streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetRTMPStreamersRequest : IReturn<GetRTMPStreamersResponse>, IApiVersion, IPendingChanges
    {
        public GetRTMPStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            // Guid.Empty is what remains when the shorter route matches, because that route has no
            // {StreamerGUID} segment to bind. A non-empty value therefore marks a request for one
            // specific streamer.
            this.StreamerGUID = Guid.Empty;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        /// <summary>
        /// The Route argument ties this parameter in the docs to the single-streamer URL only.
        /// IsRequired is false because the list URL omits the segment.
        /// </summary>
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtmp/{StreamerGUID}")]
        public Guid StreamerGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Derives from LinkedResponse rather than carrying an AggregateResult. The constructor creates
    /// the list empty, so a lookup that finds no streamers still yields a list rather than null.
    /// </summary>
    public class GetRTMPStreamersResponse : LinkedResponse
    {
        public GetRTMPStreamersResponse()
        {
            this.Streamers = new List<RTMPStreamers>();
        }
        [ApiMember(Description = "List of RTMP streamers on the encoder module")]
        public List<RTMPStreamers> Streamers { get; set; }
    }

    /// <summary>
    /// POST to the collection URL creates a streamer. The URL has no {StreamerGUID} because the
    /// created module comes back in AddRTMPStreamersResponse.Streamer; the caller supplies only the
    /// settings and the parent processor and encoder IDs.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtmp", "POST", Summary = "Create an RTMP streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class AddRTMPStreamersRequest : IReturn<AddRTMPStreamersResponse>, IApiVersion, IPendingChanges
    {
        public AddRTMPStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// The body payload. It is an RTMPSettings rather than a full RTMPStreamers, so creating a
        /// streamer takes settings while updating one through SetRTMPStreamerRequest.Stream takes
        /// the whole streamer object.
        /// </summary>
        [ApiMember(Description = "RTMP module settings", IsRequired = true)]
        public RTMPSettings StreamerSettings { get; set; }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Streamer and Result both stay null until a handler fills them.
    /// </summary>
    public class AddRTMPStreamersResponse
    {
        [ApiMember(Description = "Created RTMP streamer module")]
        public RTMPStreamers Streamer { get; set; }
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    /// <summary>
    /// PUT to the same URL that GET uses for a single streamer. The path GUIDs locate the module,
    /// and Stream in the body carries its new state.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtmp/{StreamerGUID}", "PUT", Summary = "Update a RTMP streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class SetRTMPStreamerRequest : IReturn<SetRTMPStreamerResponse>, IApiVersion, IPendingChanges
    {
        public SetRTMPStreamerRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Name = "Stream" keeps the documented parameter name equal to the property name that the
        /// body binds to.
        /// </summary>
        [ApiMember(IsRequired = true, Name = "Stream", Description = "The streamer to be updated")]
        public RTMPStreamers Stream { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        /// <summary>
        /// Required here, unlike on the GET request, because this route always ends in
        /// {StreamerGUID}.
        /// </summary>
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = true)]
        public Guid StreamerGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class SetRTMPStreamerResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion

    #region Input RTP
    /// <summary>
    /// Input streams sit at the top level under /inputStreams rather than under a processor and
    /// encoder, so no parent GUIDs are bound. The Tag attributes file them under the decoder,
    /// whereas streamers are filed under the encoder.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtp", "GET", Summary = "List of rtp input streams")]
    [Route("/api/{Version}/inputStreams/rtp/{InputStreamGUID}", "GET", Summary = "Get a specific rtp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetRTPInputStreamsRequest : IReturn<GetRTPInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Input-stream requests carry a third mark, InfoMark, alongside BootMark and SettingsMark,
        /// and all three start at 0. InputStreamGUID starts as Guid.Empty, so the list route, which
        /// has no {InputStreamGUID} segment, leaves it empty.
        /// </summary>
        public GetRTPInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            InputStreamGUID = Guid.Empty;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }
        /// <summary>
        /// Excluded from serialization like the other marks. Among the DTOs here, only the
        /// input-stream requests declare it.
        /// </summary>
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        /// <summary>
        /// Optional because only the second GET route contains {InputStreamGUID}. The Route
        /// argument limits the doc entry to that URL.
        /// </summary>
        [ApiMember(Description = "GUID representing the input stream module ID", IsRequired = false, ParameterType = "path", Route = "/api/{Version}/inputStreams/rtp/{InputStreamGUID}")]
        public Guid InputStreamGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Returns RTPStreamers objects, the same type the RTP streamer endpoints use, so RTP input
    /// streams and RTP streamers share one representation. The list starts empty.
    /// </summary>
    public class GetRTPInputStreamsResponse : LinkedResponse
    {
        public GetRTPInputStreamsResponse()
        {
            this.InputStreams = new List<RTPStreamers>();
        }
        [ApiMember(Description = "List of rtp input streams")]
        public List<RTPStreamers> InputStreams { get; set; }
    }

    /// <summary>
    /// POST creates an input stream from RTPSettings. AddRTPStreamersRequest uses the same settings
    /// type to create an RTP streamer on an encoder.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtp", "POST", Summary = "Add a new rtp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class AddRTPInputStreamsRequest : IReturn<AddRTPInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public AddRTPInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// Unlike the streamer create requests, this ApiMember does not set IsRequired, so the docs
        /// list the settings as optional.
        /// </summary>
        [ApiMember(Description = "RTP input stream settings")]
        public RTPSettings InputStreamSettings { get; set; }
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

    /// <summary>
    /// InputStream holds the created stream and Result holds the operation outcome. Both stay null
    /// until a handler sets them.
    /// </summary>
    public class AddRTPInputStreamsResponse
    {
        [ApiMember(Description = "Created rtp input stream")]
        public RTPStreamers InputStream { get; set; }
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// PUT to the single-stream URL. InputStreamGUID in the path selects the stream, and
    /// InputStream in the body carries its replacement values as an RTPStreamers.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtp/{InputStreamGUID}", "PUT", Summary = "Update an rtp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class SetRTPInputStreamRequest : IReturn<SetRTPInputStreamResponse>, IApiVersion, IPendingChanges
    {
        public SetRTPInputStreamRequest()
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

        [ApiMember(IsRequired = true, Name = "InputStream", Description = "The input stream to be updated")]
        public RTPStreamers InputStream { get; set; }
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = true)]
        public Guid InputStreamGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Carries only the AggregateResult for the update.
    /// </summary>
    public class SetRTPInputStreamResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion

    #region Streamer RTP
    /// <summary>
    /// Mirrors GetRTMPStreamersRequest, with rtp in place of rtmp in both routes. The shorter route
    /// lists every RTP streamer on the encoder, and the longer one selects one streamer by
    /// StreamerGUID.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtp", "GET", Summary = "Get all the rtp streamer modules on the encoder module")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtp/{StreamerGUID}", "GET", Summary = "Get a specific RTP streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetRTPStreamersRequest : IReturn<GetRTPStreamersResponse>, IApiVersion, IPendingChanges
    {
        public GetRTPStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            // As with RTMP, Guid.Empty remains after the list route matches, because that route
            // has no {StreamerGUID} to bind.
            this.StreamerGUID = Guid.Empty;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtp/{StreamerGUID}")]
        public Guid StreamerGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// The list starts empty, so an encoder with no RTP streamers yields an empty list rather than
    /// null.
    /// </summary>
    public class GetRTPStreamersResponse : LinkedResponse
    {
        public GetRTPStreamersResponse()
        {
            this.Streamers = new List<RTPStreamers>();
        }
        [ApiMember(Description = "List of MPEG2TS streamers on the encoder module")]
        public List<RTPStreamers> Streamers { get; set; }
    }

    /// <summary>
    /// Creates an RTP streamer under the processor and encoder named in the path. The settings come
    /// from StreamerSettings in the body, and the created module is returned in
    /// AddRTPStreamersResponse.Streamer.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtp", "POST", Summary = "Create a new rtp streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class AddRTPStreamersRequest : IReturn<AddRTPStreamersResponse>, IApiVersion, IPendingChanges
    {
        public AddRTPStreamersRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        /// <summary>
        /// Marked required, whereas the RTPSettings on AddRTPInputStreamsRequest is not.
        /// </summary>
        [ApiMember(Description = "RTP module settings", IsRequired = true)]
        public RTPSettings StreamerSettings { get; set; }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class AddRTPStreamersResponse
    {
        [ApiMember(Description = "Created RTP Streamer module")]
        public RTPStreamers Streamer { get; set; }
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    /// <summary>
    /// Updates one RTP streamer. The three path GUIDs locate it, and Stream in the body carries the
    /// replacement values.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtp/{StreamerGUID}", "PUT", Summary = "Update a rtp streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class SetRTPStreamerRequest : IReturn<SetRTPStreamerResponse>, IApiVersion, IPendingChanges
    {
        public SetRTPStreamerRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(IsRequired = true, Name = "Stream", Description = "The streamer to be updated")]
        public RTPStreamers Stream { get; set; }
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = true)]
        public Guid StreamerGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Carries only the AggregateResult for the update.
    /// </summary>
    public class SetRTPStreamerResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion

    #region Input RTSP
    /// <summary>
    /// Follows the same pattern as the RTP input-stream GET, but under /inputStreams/rtsp and
    /// returning RTSPStreamers. The shorter route lists the streams, and the longer one selects one
    /// by InputStreamGUID.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtsp", "GET", Summary = "List of rtsp input streams")]
    [Route("/api/{Version}/inputStreams/rtsp/{InputStreamGUID}", "GET", Summary = "Get a specific rtsp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetRTSPInputStreamsRequest : IReturn<GetRTSPInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        public GetRTSPInputStreamsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            // Left as Guid.Empty when the list route matches, because that route has no
            // {InputStreamGUID} segment.
            InputStreamGUID = Guid.Empty;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/inputStreams/rtsp/{InputStreamGUID}")]
        public Guid InputStreamGUID { get; set; }
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Derives from LinkedResponse. The list starts empty, so a request that matches no RTSP input
    /// stream still yields a list.
    /// </summary>
    public class GetRTSPInputStreamsResponse : LinkedResponse
    {
        public GetRTSPInputStreamsResponse()
        {
            this.InputStreams = new List<RTSPStreamers>();
        }
        [ApiMember(Description = "List of rtsp input streams")]
        public List<RTSPStreamers> InputStreams { get; set; }
    }
    #endregion
}
