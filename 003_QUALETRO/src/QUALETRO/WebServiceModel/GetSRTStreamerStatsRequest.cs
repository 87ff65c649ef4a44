/*
 * Defines the GET request for SRT streamer statistics on an encoder, and its reply. Two routes
 * share the class. When the route without a streamer segment matches, StreamerGUID keeps the
 * Guid.Empty value set in the constructor, so Guid.Empty marks the all-streamers form. The reply
 * maps each streamer GUID to its SrtStatistics.
 */
namespace QUALETRO.WebServiceModel
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ServiceStack;

	using QUALETRO.Types;

    /// <summary>
    /// Both routes end in /stats and differ only in whether a StreamerGUID segment sits before it,
    /// so both resolve to this one request type.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/stats", "GET", Summary = "Get all the srt streamer modules statistics on an encoder")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/{StreamerGUID}/stats", "GET", Summary = "Get srt streamer module statistics")]
    [Tag("SRT streamer module statistics")]
    [Tag("Encoder")]
    public class GetSRTStreamerStatsRequest : IReturn<GetSRTStreamerStatsResponse>, IApiVersion, IPendingChanges
    {
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        /// <summary>
        /// Unlike BootMark and SettingsMark, StatisticsMark has no IgnoreDataMember, so it is part
        /// of the serialized request. All three marks start at zero.
        /// </summary>
        public long StatisticsMark { get; set; }
        public GetSRTStreamerStatsRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            StatisticsMark = 0;
            StreamerGUID = Guid.Empty;
        }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        /// <summary>
        /// The Route setting limits this parameter's documentation to the single-streamer route,
        /// where it is a path segment.
        /// </summary>
        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/{StreamerGUID}/stats")]
        public Guid StreamerGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// The constructor creates an empty dictionary, so a new reply holds an empty map rather than
    /// null.
    /// </summary>
    public class GetSRTStreamerStatsResponse : LinkedResponse
    {
        public GetSRTStreamerStatsResponse()
        {
            Statistics = new Dictionary<Guid, SrtStatistics>();
        }

        [ApiMember(Description = "Dictionary of statistics for a SRT streamer by Guid")]
        public Dictionary<Guid, SrtStatistics> Statistics { get; set; }
    }
}
