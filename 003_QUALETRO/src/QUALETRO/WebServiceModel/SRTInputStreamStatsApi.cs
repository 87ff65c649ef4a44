/*
 * Declares the ServiceStack request and response for reading SRT input stream statistics, either
 * for every stream at /api/{Version}/inputStreams/srt/stats or for one at
 * /api/{Version}/inputStreams/srt/{InputStreamGUID}/stats. The response maps each stream GUID to
 * its SrtStatistics, starting from an empty dictionary.
 */
using ServiceStack;
using QUALETRO.Types;
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/inputStreams/srt/stats", "GET", Summary = "List of srt input streams statistics")]
    [Route("/api/{Version}/inputStreams/srt/{InputStreamGUID}/stats", "GET", Summary = "Get a specific srt input stream")]
    [Tag("Input stream")]
    [Tag("Decoder")]
    public class GetSRTInputStreamStatsRequest : IReturn<GetSRTInputStreamStatsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the three ignored marks and seeds the GUID for the all-streams route, but leaves
        /// StatisticsMark at the long default of zero.
        /// </summary>
        public GetSRTInputStreamStatsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            // Stays Guid.Empty when the /srt/stats route is matched, because that path has no GUID
            // segment.
            InputStreamGUID = Guid.Empty;
        }
        #region IPendingChanges
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        /// <summary>
        /// Unlike the three marks above, this one has no IgnoreDataMember, so it takes part in
        /// serialization.
        /// </summary>
        public long StatisticsMark { get; set; }
        #endregion
        /// <summary>
        /// The ApiMember Route limits this optional parameter to the per-stream statistics path in
        /// the docs.
        /// </summary>
        [ApiMember(Description = "GUID representing the input stream module ID", ParameterType = "path", IsRequired = false,Route="/api/{Version}/inputStreams/srt/{InputStreamGUID}/stats")]
        public Guid InputStreamGUID { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    public class GetSRTInputStreamStatsResponse : LinkedResponse
    {
        /// <summary>
        /// The dictionary starts empty, and because keys are unique, each stream GUID can appear at
        /// most once in Statistics.
        /// </summary>
        public GetSRTInputStreamStatsResponse() {
            Statistics = new Dictionary<Guid, SrtStatistics>();
        }
        /// <summary>
        /// Statistics of the srt input streams by GUID
        /// </summary>
        [ApiMember(Description = "Dictionary of statistics for a SRT input stream by Guid")]
        public Dictionary<Guid, SrtStatistics> Statistics { get; set; }
    }
}
