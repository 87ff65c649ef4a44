/*
 * Defines the GET request that lists the streamer modules on an encoder, and its reply. The
 * request is addressed by version, processor and encoder path segments, plus the PendingChanges
 * query flag. The reply holds a list of the general Streamers type rather than SRTStreamers.
 */
namespace QUALETRO.WebServiceModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ServiceStack;

    using QUALETRO.Types;

    /// <summary>
    /// This path is the DELETE route without the streamer GUID; the SRT routes add /srt after it.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers", "GET", Summary = "Get the list of the streamer modules on an encoder module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetStreamersRequest : IReturn<GetStreamersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks are excluded from serialization and start at zero in the constructor.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        public GetStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }
    public class GetStreamersResponse : LinkedResponse
    {
        [ApiMember(Description = "List of streamer modules present on the encoder module")]
        public List<Streamers> Streamers { get; set; }

        /// <summary>
        /// The list starts empty, so a new reply never holds a null Streamers list.
        /// </summary>
        public GetStreamersResponse()
        {
			Streamers = new List<Streamers>();
        }
    }
}
