/*
 * Defines the GET request that lists the SRT streamers on an encoder or fetches one of them, and
 * its reply. Both routes bind to this class. When the shorter route matches, StreamerGUID keeps
 * the Guid.Empty value set in the constructor, so Guid.Empty stands for the whole list. The reply
 * always starts with an empty Streamers list, so that list is never null on a new reply.
 */
namespace QUALETRO.WebServiceModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ServiceStack;

	using QUALETRO.Types;

    /// <summary>
    /// A GET on .../streamers/srt lists the streamers, and a trailing GUID selects one.
    /// AddSRTStreamersRequest uses the same path with POST, so the verb decides which request type
    /// binds.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt", "GET", Summary = "Get all the srt streamer modules on an encoder")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/{StreamerGUID}", "GET", Summary = "Get a specific srt streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class GetSRTStreamersRequest : IReturn<GetSRTStreamersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks are excluded from serialization and start at zero in the constructor.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        public GetSRTStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            StreamerGUID = Guid.Empty;
        }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// This parameter is documented only for the single-streamer route; on the list route it is
        /// absent and stays Guid.Empty.
        /// </summary>
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/{StreamerGUID}")]
        public Guid StreamerGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class GetSRTStreamersResponse : LinkedResponse
    {
        [ApiMember(Description = "List of SRT streamers on the encoder module")]
        public List<SRTStreamers> Streamers { get; set; }

        public GetSRTStreamersResponse()
        {
			Streamers = new List<SRTStreamers>();
        }
    }
}
