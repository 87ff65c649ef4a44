/*
 * Describes the ServiceStack contracts for RTSP streamer modules that sit under an encoder inside
 * a processor, addressed by
 * /api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp. GET lists the
 * RTSP streamers on that encoder or, with a trailing {StreamerGUID}, one of them, returned in a
 * Streamers list either way. POST creates a streamer from RTSPSettings, and PUT replaces one with
 * a full RTSPStreamers. Both parent GUIDs are path segments in every route, so each call is scoped
 * to one processor and encoder pair. Beside the PendingChanges query flag, these requests carry
 * only BootMark and SettingsMark, with no InfoMark.
 */
using ServiceStack;
using QUALETRO.Types;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// The list route and the single-streamer route bind to the same DTO; only the second fills
    /// StreamerGUID, and both return GetRTSPStreamersResponse.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp", "GET", Summary = "Get all the rtsp streamer modules on the encoder module")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp/{StreamerGUID}", "GET", Summary = "Get a specific RTSP streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetRTSPStreamersRequest : IReturn<GetRTSPStreamersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes only BootMark and SettingsMark, because this type has no InfoMark property,
        /// unlike the input-stream requests.
        /// </summary>
        public GetRTSPStreamersRequest() {
            BootMark = 0;
            SettingsMark = 0;
            // Guid.Empty is what remains when the list route, which has no {StreamerGUID} segment,
            // is matched.
            StreamerGUID = Guid.Empty;
        }
        #region IPendingChanges
        /// <summary>
        /// Ignored for serialization, so these marks are filled only by service-side code, never by
        /// the incoming request body.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// Required on both GET routes, since the processor GUID appears in every path here; the
        /// URL nests the encoder beneath this processor.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        /// <summary>
        /// Also present in every route, so every call names both the processor and the encoder
        /// under it.
        /// </summary>
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        /// <summary>
        /// The ApiMember Route restricts this optional parameter to the single-streamer path in
        /// generated docs.
        /// </summary>
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = false,Route="/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp/{StreamerGUID}")]
        public Guid StreamerGUID { get; set; }
        #region IApiVersion
        /// <summary>
        /// Taken from the leading {Version} path segment on both routes.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region
        /// <summary>
        /// Defaults to false, so a read shows the current pipeline unless the query asks for
        /// pending changes.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Inherits from LinkedResponse, like the other list-shaped GET responses, and wraps the
    /// results in Streamers.
    /// </summary>
    public class GetRTSPStreamersResponse : LinkedResponse
    {
        /// <summary>
        /// Initialized empty, so an encoder with no RTSP streamers yields an empty array instead of
        /// null, unless the list is replaced.
        /// </summary>
        public GetRTSPStreamersResponse() {
            Streamers = new List<RTSPStreamers>();
        }
        /// <summary>
        /// List of the rtsp streamers
        /// </summary>
        [ApiMember(Description = "List of MPEG2TS streamers on the encoder module")]
        public List<RTSPStreamers> Streamers { get; set; }
    }

    /// <summary>
    /// POST targets the collection route under a given processor and encoder; no streamer GUID is
    /// supplied.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp", "POST", Summary = "Create a new rtsp streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class AddRTSPStreamersRequest : IReturn<AddRTSPStreamersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Starts both marks at zero, the only two this request type declares.
        /// </summary>
        public AddRTSPStreamersRequest() {
            BootMark = 0;
            SettingsMark = 0;
        }
        #region IPendingChanges
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// Uses the same RTSPSettings type as the RTSP input-stream add request, but here it is
        /// marked required, which that request's settings member is not.
        /// </summary>
        [ApiMember(Description = "RTSP module settings", IsRequired = true)]
        public RTSPSettings StreamerSettings { get; set; }
        /// <summary>
        /// Both parent GUIDs come from the path, so the body carries only the streamer settings.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        #region IApiVersion
        /// <summary>
        /// Bound from the {Version} segment at the start of the POST route.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// Left at false when absent, so the new streamer is created against the current settings
        /// by default.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Carries the created RTSPStreamers alongside the AggregateResult, the same pairing used by
    /// the input-stream add responses.
    /// </summary>
    public class AddRTSPStreamersResponse
    {
        /// <summary>
        /// The created RTSP streamer module
        /// </summary>
        [ApiMember(Description = "Created RTSP Streamer module")]
        public RTSPStreamers Streamer { get; set; }

        /// <summary>
        /// Aggregate object containing the creation operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// PUT on the single-streamer path: three path GUIDs locate the streamer, and the body holds
    /// its replacement.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/rtsp/{StreamerGUID}", "PUT", Summary = "Update a rtsp streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class SetRTSPStreamerRequest : IReturn<SetRTSPStreamerResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the two marks this type declares, as the GET and POST streamer requests do.
        /// </summary>
        public SetRTSPStreamerRequest() {
            BootMark = 0;
            SettingsMark = 0;
        }

        #region IPendingChanges
        /// <summary>
        /// Excluded from serialization, so the client payload cannot populate these.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// Streamer settings
        /// </summary>
        [ApiMember(IsRequired = true, Name = "Stream", Description = "The streamer to be updated")]
        public RTSPStreamers Stream { get; set; }
        /// <summary>
        /// Processor, encoder and streamer GUIDs are all path segments and all required, so a PUT
        /// without every one of them cannot match the route.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }
        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = true)]
        public Guid StreamerGUID { get; set; }
        #region IApiVersion
        /// <summary>
        /// Required, and bound from the path like the three GUIDs below it in the route.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// When omitted, the update applies to the device's current settings.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Returns only the results of the operations, not the updated streamer.
    /// </summary>
    public class SetRTSPStreamerResponse
    {
        /// <summary>
        /// Aggregate object containing the update operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
