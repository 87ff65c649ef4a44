/*
 * Declares the ServiceStack request and response contracts for creating and updating RTSP input
 * streams, each bound to a versioned URL under /api/{Version}/inputStreams/rtsp. A POST sends
 * RTSPSettings in the body and gets back the created RTSPStreamers plus an AggregateResult. A PUT
 * sends a full RTSPStreamers, with the target GUID taken from the path, and gets back only the
 * AggregateResult. Both requests have the same pending-changes shape: three internal marks kept
 * out of serialization, and a PendingChanges query flag that chooses between the applied device
 * settings and the staged ones.
 */
using ServiceStack;
using QUALETRO.Types;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// The route has no GUID segment, so the settings body is the only input; the created stream
    /// comes back in AddRTSPInputStreamsResponse.InputStream.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtsp", "POST", Summary = "Add a new rtsp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class AddRTSPInputStreamsRequest : IReturn<AddRTSPInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// The marks start at zero. Because they carry IgnoreDataMember, they are left out of
        /// serialized request bodies, so a client's JSON does not set them and they keep this value
        /// until service-side code assigns them.
        /// </summary>
        public AddRTSPInputStreamsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// RTSP input stream Settings
        /// </summary>
        [ApiMember(Description = "RTSP input stream settings")]
        public RTSPSettings InputStreamSettings { get; set; }
        #region IPendingChanges
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        #region IApiVersion
        /// <summary>
        /// Both routes on this class contain {Version}, so the value arrives from the URL path; the
        /// attribute documents it as a required string.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// The constructor does not set this flag, so it keeps the bool default of false when the
        /// query parameter is absent, matching the documented default of using the device's current
        /// settings.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Tied to the POST through IReturn&lt;AddRTSPInputStreamsResponse&gt;, so typed ServiceStack
    /// clients deserialize into this class without naming it at the call site.
    /// </summary>
    public class AddRTSPInputStreamsResponse
    {
        /// <summary>
        /// The created rtsp input stream
        /// </summary>
        [ApiMember(Description = "Created rtsp input stream")]
        public RTSPStreamers InputStream { get; set; }

        /// <summary>
        /// Aggregate object containing the creation operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

    /// <summary>
    /// The stream is addressed by the {InputStreamGUID} path segment, while the replacement
    /// InputStream travels in the body, so one call has two separate sources: the URL names the
    /// target and the body holds its new content.
    /// </summary>
    [Route("/api/{Version}/inputStreams/rtsp/{InputStreamGUID}", "PUT", Summary = "Update an rtsp input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class SetRTSPInputStreamRequest : IReturn<SetRTSPInputStreamResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the same three marks as the add request, so create and update requests start from
        /// the same pending-changes state.
        /// </summary>
        public SetRTSPInputStreamRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        #region IPendingChanges
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// RTSP input stream
        /// </summary>
        [ApiMember(IsRequired = true, Name = "InputStream", Description = "The input stream to be updated")]
        public RTSPStreamers InputStream { get; set; }
        /// <summary>
        /// RTSP Input stream GUID
        /// </summary>
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = true)]
        public Guid InputStreamGUID { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// When omitted, this falls back to false, so an update targets the device's current
        /// settings unless ?PendingChanges=true is sent.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Unlike the add response, this one does not echo the stream back; it carries only the results
    /// of the operations.
    /// </summary>
    public class SetRTSPInputStreamResponse
    {
        /// <summary>
        /// Aggregate object containing the update operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
