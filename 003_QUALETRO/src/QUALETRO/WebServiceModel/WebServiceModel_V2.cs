/*
 * Declares the ServiceStack request and response DTOs for a versioned HTTP API. The API manages
 * processor modules, their inputs, MPEG2TS streamers and recorders on a device, and it can reset
 * or apply the pending state. Route attributes bind an HTTP verb and URL template to each request
 * class. Path placeholders such as {ProcessorGUID} fill the properties with the same name, and
 * IReturn<T> names the DTO that typed clients expect back. Every request class exposes a Version
 * path segment and a PendingChanges query flag, and most also carry BootMark and SettingsMark
 * counters that are excluded from serialization and start at zero. Read requests answer with
 * LinkedResponse subclasses holding lists, while write requests answer with an AggregateResult,
 * sometimes next to the created module.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using System.Xml.Serialization;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// A PUT on this path binds the three GUID segments and Version from the URL, while Stream
    /// comes from the request body. The GUIDs nest the streamer under an encoder, and the encoder
    /// under a processor.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/mpeg2ts/{StreamerGUID}",
           "PUT",
           Summary = "Update the settings of a MPEG2TS streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class SetMPEG2TSStreamerRequest : IReturn<SetMPEG2TSStreamerResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Sets the two counters to zero; long already defaults to 0, so the values match a bare
        /// instance.
        /// </summary>
        public SetMPEG2TSStreamerRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }

        /// <summary>
        /// IgnoreDataMember keeps this counter out of serialized requests and responses, so only
        /// code that handles the DTO sets it.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        /// <summary>
        /// Treated the same as BootMark: excluded from serialization and zeroed by the constructor.
        /// </summary>
        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// No default is assigned, so the property stays null if the body omits Stream; IsRequired
        /// on ApiMember only documents the rule for the API metadata.
        /// </summary>
        [ApiMember(IsRequired = true, Name = "Stream", Description = "The streamer to be updated")]
        public MPEG2TSStreamers Stream { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = true)]
        public Guid StreamerGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired =true)]
        public string Version { get; set; }

        /// <summary>
        /// Arrives as a query string value such as ?PendingChanges=true; without it the property
        /// keeps the bool default of false.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    /// <summary>
    /// Named by the streamer request's IReturn, so typed clients deserialize the PUT reply into
    /// this type.
    /// </summary>
    public class SetMPEG2TSStreamerResponse
    {
        /// <summary>
        /// Nothing initializes this here, so it stays null until a handler fills it with the
        /// outcome of the device operations.
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// The DELETE on /state/reset has no module GUID in its path, so it addresses the pending state
    /// as a whole rather than one module.
    /// </summary>
    [Route("/api/{Version}/state/reset",
           "DELETE",
           Summary ="Reset the pending state with the current settings")]
    [Tag("Decoder")]
    [Tag("Encoder")]
    public class ResetPendingStateRequest : IReturn<ResetPendingStateResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Unlike most requests here, PendingChanges starts true. The constructor runs before
        /// ServiceStack binds the query string, so an explicit ?PendingChanges=false still
        /// overwrites it.
        /// </summary>
        public ResetPendingStateRequest()
        {
            this.PendingChanges = true;
        }


        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired =true)]
        public string Version { get; set; }

        /// <summary>
        /// Documented as required, but the constructor already sets true, so a client that omits
        /// the query parameter still targets the pending changes.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = true)]
        public bool PendingChanges { get; set; }
    }

    public class ResetPendingStateResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// The PUT on /state/apply, like reset, takes only the version and names no single module.
    /// </summary>
    [Route("/api/{Version}/state/apply",
           "PUT",
           Summary = "Apply the pending state to the current settings")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class ApplyPendingStateRequest : IReturn<ApplyPendingStateResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Same default as the reset request: true unless the query string sets another value.
        /// </summary>
        public ApplyPendingStateRequest()
        {
            this.PendingChanges = true;
        }


        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string",IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = true)]
        public bool PendingChanges { get; set; }
    }

    public class ApplyPendingStateResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// Two GET routes share this DTO. The list route has no {ProcessorGUID} placeholder, so the
    /// property keeps its constructor value, while the single-processor route fills it from the
    /// path. The ApiResponse attributes only document the 200 and 404 outcomes.
    /// </summary>
    [Api("Get a list of processor")]
    [Route("/api/{Version}/processors",
           "GET",
           Summary = "Get processors present in the pipeline")]
    [Route("/api/{Version}/processors/{ProcessorGUID}",
           "GET",
           Summary = "Get a specific processor")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    [ApiResponse(HttpStatusCode.OK, "Request is successful")]
    [ApiResponse(HttpStatusCode.NotFound, "Cannot find the requested processor")]
    public class GetProcessorsRequest: IReturn<GetProcessorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Zeroes the counters and sets ProcessorGUID to Guid.Empty, which is also the Guid
        /// default; the list route leaves that value untouched.
        /// </summary>
        public GetProcessorsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.ProcessorGUID = Guid.Empty;
        }

        /// <summary>
        /// The Route property confines this parameter in the generated docs to the single-processor
        /// route, since the list route lacks the segment; DataType "string" documents the GUID as
        /// text in the URL.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", DataType = "string",IsRequired =false, Route = "/api/{Version}/processors/{ProcessorGUID}")]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    /// <summary>
    /// Derives from LinkedResponse, so it carries whatever that base adds alongside the processor
    /// list.
    /// </summary>
    public class GetProcessorsResponse: LinkedResponse
    {
        public GetProcessorsResponse()
        {
            // The list is created up front, so a handler that adds no processors returns an empty
            // array rather than null.
            this.Processors = new List<Processors>();
        }

        [ApiMember(Description = "List of processors", DataType="array")]
        public List<Processors> Processors { get; set; }
    }

    /// <summary>
    /// The first route omits {InputIndex}, so only the second one binds it. Matched through the
    /// first, the property keeps the -1 set in the constructor.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/inputs",
           "GET",
           Summary = "Get the list of inputs to the processor")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/inputs/{InputIndex}",
           "GET",
           Summary = "Get a specific processor input")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    public class GetProcessorsInputsRequest : IReturn<GetProcessorsInputsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the three counters and starts InputIndex at -1, below the 0-based indexes where 0
        /// is the first input.
        /// </summary>
        public GetProcessorsInputsRequest()
        {
            this.InfoMark = 0;
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.InputIndex = -1;
        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        /// <summary>
        /// An extra counter that only the two input requests carry; like the others it is excluded
        /// from serialization and starts at zero.
        /// </summary>
        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Marked optional, yet both routes contain {ProcessorGUID}, so a matched request binds it
        /// from the path either way.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", DataType="string", IsRequired=false)]
        public Guid ProcessorGUID { get; set; }

        /// <summary>
        /// The per-parameter Route limits this documented parameter to the single-input route.
        /// </summary>
        [ApiMember(Description = "Index of the connector", DataType="integer", ParameterType="path", IsRequired = false, Route = "/api/{Version}/processors/{ProcessorGUID}/inputs/{InputIndex}")]
        public int InputIndex { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }


        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Shares LinkedResponse as its base with the other GET replies and groups the video
    /// connectors, their processor source settings and one audio connector.
    /// </summary>
    public class GetProcessorsInputsResponse : LinkedResponse
    {
        public GetProcessorsInputsResponse()
        {
            // Both lists start empty, so an input query that finds nothing still serializes arrays
            // rather than null.
            this.VideoConnectors = new List<SdiInputConnectors>();
            this.VideoProcessorSourceSettings = new List<VideoProcessorSourceSettings>();
        }

        [ApiMember(Description = "List of video connectors used by the processor")]
        public List<SdiInputConnectors> VideoConnectors { get; set; }

        [ApiMember(Description = "List of Processor source settings")]
        public List<VideoProcessorSourceSettings> VideoProcessorSourceSettings { get; set; }

        /// <summary>
        /// Has no default, unlike the two lists, so it stays null unless a handler sets it.
        /// </summary>
        [ApiMember(Description = "Audio source of the processor")]
        public Connectors AudioConnector { get; set; }
    }

    /// <summary>
    /// A PUT for one processor input. The type named in IReturn is GetProcessorsInputsResponse, so
    /// typed clients deserialize the reply as that DTO.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/inputs/{InputIndex}",
           "PUT",
           Summary = "Set the processor input settings for a specified processor input")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    public class SetProcessorsInputsRequest : IReturn<GetProcessorsInputsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Same defaults as the input GET: counters at zero and InputIndex at -1.
        /// </summary>
        public SetProcessorsInputsRequest()
        {
            this.InfoMark = 0;
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.InputIndex = -1;

        }

        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", DataType="string", IsRequired=false)]
        public Guid ProcessorGUID { get; set; }

        /// <summary>
        /// The only route for this DTO contains {InputIndex}, so a matched request always
        /// overwrites the -1 set in the constructor.
        /// </summary>
        [ApiMember(Description = "Index of the processor input to modifiy. 0 is the first input (A), 3 is the last in a 4 input processor (D)", DataType="integer", ParameterType="path", IsRequired=false)]
        public int InputIndex { get; set; }

        /// <summary>
        /// The body carries the new source settings; there is no default, so the property is null
        /// when the body omits it.
        /// </summary>
        [ApiMember(Description = "Processor source settings to set")]
        public VideoProcessorSourceSettings VideoProcessorSourceSettings { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }


        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class SetProcessorsInputsResponse
    {

        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// The DELETE reuses the single-processor path; here ProcessorGUID is documented as required,
    /// unlike in the GET.
    /// </summary>
    [Api("Delete a processor")]
    [Route("/api/{Version}/processors/{ProcessorGUID}",
           "DELETE")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    public class DeleteProcessorsRequest : IReturn<DeleteProcessorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Excluded from serialization and zeroed in the constructor, as in the other module
        /// requests.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        public DeleteProcessorsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }

        [ApiMember(Description = "Processor id that will be deleted", ParameterType = "path",  DataType="string",IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    public class DeleteProcessorsResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// A POST to the collection path. Per the route notes it also creates the downstream modules,
    /// and the reply carries the created Processor next to the AggregateResult.
    /// </summary>
    [Api("Create a new processor")]
    [Route("/api/{Version}/processors",
           "POST",
           Summary = "Add a new processor to the pipeline",
           Notes   = "This will create a processor with the chosen input and the downstream modules as well")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    public class AddProcessorsRequest : IReturn<CreateProcessorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Pre-fills values so that a body omitting fields still yields defined ones, because the
        /// deserializer only overwrites members it finds.
        /// </summary>
        public AddProcessorsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
            // Both port indexes start at -5 and keep that value when the body leaves them out.
            this.VideoPortIndex = -5;
            this.AudioPortIndex = -5;
            // A fresh settings object keeps ProcessorSettings non-null even for an empty body; a
            // body value replaces it.
            this.ProcessorSettings = new AVProcessorSettings();
            // SingleView applies unless the body names another layout.
            this.ProcessorLayout = ProcessorLayout.SingleView;
        }

        [ApiMember(Description = "Processor settings", IsRequired = false)]
        public AVProcessorSettings ProcessorSettings { get; set; }

        /// <summary>
        /// Holds a single index; the list form of the video ports travels in VideoPortIndexArray.
        /// </summary>
        [ApiMember(Description = "Array of index to use for video input(s)", DataType = "integer", IsRequired = false)]
        public int VideoPortIndex { get; set; }

        [ApiMember(Description = "Index to use for audio input", DataType = "integer", IsRequired = false)]
        public int AudioPortIndex { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

        /// <summary>
        /// No default, so this is null when the body omits it, while the single VideoPortIndex
        /// keeps -5.
        /// </summary>
        [ApiMember(Description = "Array of index to use for video input(s)", DataType = "array", IsRequired = false)]
        public List<int> VideoPortIndexArray { get; set; }

        /// <summary>
        /// ApiAllowableValues lists every member of the ProcessorLayout enum in the docs, while the
        /// description narrows usable values to two of them.
        /// </summary>
        [ApiMember(Description = "Enum to indicate the processor layout mode. Only SingleView and QuadView are supported in the API.", IsRequired = false)]
        [ApiAllowableValues("ProcessorLayout", typeof(Types.ProcessorLayout))]
        public ProcessorLayout ProcessorLayout { get; set; }
    }

    /// <summary>
    /// Returned for the processor POST; unlike the other write replies it also carries the module
    /// that was created.
    /// </summary>
    public class CreateProcessorsResponse
    {
        [ApiMember(Description = "Created processor")]
        public Processors Processor { get; set; }

        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// A PUT on the single-processor path. The body carries a full Processor object plus the port
    /// indexes and the layout.
    /// </summary>
    [Api("Update the settings of a processor")]
    [Route("/api/{Version}/processors/{ProcessorGUID}",
           "PUT",
           Summary = "Update the settings of a processor")]
    [Tag("Processor module")]
    [Tag("Encoder")]
    public class SetProcessorsRequest : IReturn<SetProcessorsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Only the counters and the layout get defaults here. The port indexes keep the int
        /// default of 0 when omitted, unlike the -5 the add request uses.
        /// </summary>
        public SetProcessorsRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.ProcessorLayout = ProcessorLayout.SingleView;
        }

        [ApiMember(Description = "Processor id of the AV Processor to update", ParameterType = "path", DataType="string",IsRequired=true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "Processor settings")]
        public Processors Processor { get; set; }

        /// <summary>
        /// With no constructor default, an omitted value reads as 0, which is also a valid first
        /// index.
        /// </summary>
        [ApiMember(Description = "Array of index to use for video input(s)")]
        public int VideoPortIndex { get; set; }

        [ApiMember(Description = "Index to use for audio input", DataType = "integer")]
        public int AudioPortIndex { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

        /// <summary>
        /// Null when the body omits it, as in the add request.
        /// </summary>
        [ApiMember(Description = "Array of index to use for video input(s)", DataType = "array", IsRequired = false)]
        public List<int> VideoPortIndexArray { get; set; }

        /// <summary>
        /// The constructor sets SingleView, so an update to a QuadView processor has to send
        /// QuadView explicitly to meet the rule in the description.
        /// </summary>
        [ApiMember(Description = "Enum to indicate the processor layout mode. Only SingleView and QuadView are supported in the API. Must be set to QuadView when updating the processors settings of a QuadView processor.", IsRequired = false)]
        [ApiAllowableValues("ProcessorLayout", typeof(Types.ProcessorLayout))]
        public ProcessorLayout ProcessorLayout { get; set; }
    }

    public class SetProcessorsResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }


    /// <summary>
    /// Two GET routes nested under a processor and an encoder. One lists the encoder's recorders
    /// and the other returns one recorder when RecorderGUID is in the path.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders",
           "GET",
           Summary = "Get the list of the recorders on an encoder module")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
           "GET",
           Summary = "Get a specific recoder module")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class GetRecorderRequest : IReturn<GetRecorderResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// RecorderGUID starts at Guid.Empty, the Guid default, and the list route leaves it
        /// unchanged because that route has no {RecorderGUID} segment.
        /// </summary>
        public GetRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
            this.RecorderGUID = Guid.Empty;
        }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// The Route property confines this parameter in the docs to the single-recorder route.
        /// </summary>
        [ApiMember(Description = "GUID representing the recorder module ID", IsRequired = false, ParameterType = "path", Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}")]
        public Guid RecorderGUID { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    /// <summary>
    /// Derives from LinkedResponse like the other GET replies; one list holds either the whole set
    /// or the single requested recorder.
    /// </summary>
    public class GetRecorderResponse: LinkedResponse
    {
        public GetRecorderResponse()
        {
            // Created empty, so an encoder without recorders yields an empty array instead of
            // null.
            this.Recorders = new List<Recorder>();
        }

        [ApiMember(Description = "List of recorder modules present on the encoder or the requested recorder")]
        public List<Recorder> Recorders { get; set; }
    }

    /// <summary>
    /// A POST on the encoder's recorder collection. The reply returns the new Recorder together
    /// with the AggregateResult.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders",
           "POST",
           Summary = "Create a new recorder on the encoder")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class AddRecorderRequest : IReturn<AddRecorderResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Only the counters get defaults here; RecorderSettings is left null.
        /// </summary>
        public AddRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// Optional and without a default, so this is null when the body omits it.
        /// </summary>
        [ApiMember(Description = "New recorder module settings", IsRequired = false)]
        public RecorderSettings RecorderSettings { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    /// <summary>
    /// Named by the add request's IReturn; Recorder holds the module that was created.
    /// </summary>
    public class AddRecorderResponse
    {
        [ApiMember(Description = "Newly created module")]
        public Recorder Recorder { get; set; }

        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// A PUT on one recorder. The three path GUIDs locate it, and the Recorder body carries the new
    /// values.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
           "PUT",
           Summary = "Update the settings of a recorder")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class UpdateRecorderRequest : IReturn<UpdateRecorderResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        public UpdateRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "GUID representing the recorder module ID", IsRequired = true, ParameterType = "path")]
        public Guid RecorderGUID { get; set; }

        /// <summary>
        /// Documented as required but given no default, so it is null if the body omits it.
        /// </summary>
        [ApiMember(Description = "Encoder module to update", IsRequired = true)]
        public Recorder Recorder { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }

    /// <summary>
    /// Holds only the AggregateResult for the update; the updated module is not echoed back.
    /// </summary>
    public class UpdateRecorderResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// A DELETE on one recorder; all three GUIDs come from the path and are documented as required.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/recorders/{RecorderGUID}",
           "DELETE",
           Summary = "Delete a recorder")]
    [Tag("Recorder module")]
    [Tag("Encoder")]
    public class DeleteRecorderRequest : IReturn<DeleteRecorderResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Zeroes the two counters, as in the other recorder requests.
        /// </summary>
        public DeleteRecorderRequest()
        {
            this.BootMark = 0;
            this.SettingsMark = 0;
        }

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
    /// Returned for the recorder DELETE with only the AggregateResult.
    /// </summary>
    public class DeleteRecorderResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
