/*
 * Defines the ServiceStack contracts for listing, reading, adding and updating SRT input streams
 * under /api/{Version}/inputStreams/srt. A single GET request type serves both the list route and
 * the per-stream route, leaving InputStreamGUID at Guid.Empty when the list route is used, and
 * answers with a list of SRTStreamers. POST takes SRTSettings and returns the created SRTStreamers
 * with an AggregateResult. PUT takes a full SRTStreamers for the GUID in the path and returns only
 * an AggregateResult. Each request carries the same three serialization-ignored marks and the
 * PendingChanges query flag.
 */
using ServiceStack;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QUALETRO.WebServiceModel
{
    #region List SRT input streams
    /// <summary>
    /// Two routes bind to this DTO: the first has no GUID segment, so InputStreamGUID keeps its
    /// constructor value, and the second fills it from the path. Both answer with the same
    /// list-shaped response, so even a single-stream lookup comes back inside InputStreams.
    /// </summary>
    [Route("/api/{Version}/inputStreams/srt", "GET", Summary = "List of srt input streams")]
    [Route("/api/{Version}/inputStreams/srt/{InputStreamGUID}", "GET", Summary = "Get a specific srt input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetSRTInputStreamsRequest : IReturn<GetSRTInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the marks just as the add and update requests do, and also seeds the GUID, the
        /// one field this GET has that they do not.
        /// </summary>
        public GetSRTInputStreamsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            // Nothing binds this property on the list route, so Guid.Empty is the value left when
            // a request arrives without {InputStreamGUID}.
            InputStreamGUID = Guid.Empty;
        }
        #region IPendingChanges
        /// <summary>
        /// These marks are excluded from serialization, so they never appear in the generated
        /// request contract or in client payloads.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// The Route on this ApiMember limits the parameter to the per-stream route in generated
        /// API docs, because the list route has no {InputStreamGUID} segment; IsRequired is false
        /// for the same reason.
        /// </summary>
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = false,Route="/api/{Version}/inputStreams/srt/{InputStreamGUID}")]
        public Guid InputStreamGUID { get; set; }
        #region IApiVersion
        /// <summary>
        /// Required on both GET routes, since each one begins with /api/{Version}.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region
        /// <summary>
        /// Defaults to false when absent, so a listing shows the applied pipeline unless the query
        /// asks for pending changes.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Derives from LinkedResponse, whereas the add and update responses here are plain classes
    /// with no base type.
    /// </summary>
    public class GetSRTInputStreamsResponse : LinkedResponse
    {
        /// <summary>
        /// Starts with an empty list, so if no stream is added, InputStreams serializes as an empty
        /// array rather than null, unless a handler replaces the list.
        /// </summary>
        public GetSRTInputStreamsResponse() {
            InputStreams = new List<SRTStreamers>();
        }
        /// <summary>
        /// List of the srt input streams
        /// </summary>
        [ApiMember(Description = "List of srt input streams")]
        public List<SRTStreamers> InputStreams { get; set; }
    }
    #endregion

    #region Add SRT input stream
    /// <summary>
    /// POST goes to the collection route without a GUID; the created stream and its identity come
    /// back in AddSRTInputStreamsResponse.
    /// </summary>
    [Route("/api/{Version}/inputStreams/srt", "POST", Summary = "Add a new srt input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class AddSRTInputStreamsRequest : IReturn<AddSRTInputStreamsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes all three marks, as every SRT input-stream request here does, before any binding
        /// takes place.
        /// </summary>
        public AddSRTInputStreamsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// SRT input stream Settings
        /// </summary>
        [ApiMember(Description = "SRT input stream settings")]
        public SRTSettings InputStreamSettings { get; set; }
        #region IPendingChanges
        /// <summary>
        /// InfoMark sits between the boot and settings marks on all the input-stream and connector
        /// requests here, while the encoder streamer requests carry only BootMark and SettingsMark.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// Left at false when absent, so a new stream is added against the current settings unless
        /// pending changes are requested.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// The same shape as the RTSP add response: the created streamer object plus the aggregate of
    /// operation results.
    /// </summary>
    public class AddSRTInputStreamsResponse
    {
        /// <summary>
        /// The created srt input stream
        /// </summary>
        [ApiMember(Description = "Created srt input stream")]
        public SRTStreamers InputStream { get; set; }

        /// <summary>
        /// Aggregate object containing the creation operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion

    #region Set SRT input stream
    /// <summary>
    /// Uses the same per-stream path as the single-item GET, but with PUT; the GUID in the path
    /// names the stream, and the body supplies the replacement SRTStreamers.
    /// </summary>
    [Route("/api/{Version}/inputStreams/srt/{InputStreamGUID}", "PUT", Summary = "Update an srt input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class SetSRTInputStreamRequest : IReturn<SetSRTInputStreamResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// The marks start at zero for each new request object, since nothing in the payload sets
        /// them.
        /// </summary>
        public SetSRTInputStreamRequest() {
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
        /// SRT input stream
        /// </summary>
        [ApiMember(IsRequired = true, Name = "InputStream", Description = "The input stream to be updated")]
        public SRTStreamers InputStream { get; set; }
        /// <summary>
        /// SRT Input stream GUID
        /// </summary>
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = true)]
        public Guid InputStreamGUID { get; set; }
        #region IApiVersion
        /// <summary>
        /// Bound from the {Version} path segment, which is the first variable part of the PUT
        /// route.
        /// </summary>
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// Absent means false, so the update applies to the device's current settings rather than
        /// the staged ones.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Holds only the results of the operations; the updated stream is not returned.
    /// </summary>
    public class SetSRTInputStreamResponse
    {
        /// <summary>
        /// Aggregate object containing the update operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
    #endregion
}
