/*
 * Describes the POST request that adds an SRT streamer module to an encoder, and its reply.
 * ServiceStack binds the Version, ProcessorGUID and EncoderGUID route segments to the same-named
 * properties, reads PendingChanges from the query string and reads the SRT settings from the body.
 * The reply carries the created streamer and an aggregate result.
 */
namespace QUALETRO.WebServiceModel
{
	using System;

    using ServiceStack;

	using Types;

    /// <summary>
    /// IReturn&lt;AddSRTStreamersResponse&gt; ties this request to its reply type, so typed
    /// ServiceStack clients read the answer as that class.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt", "POST", Summary = "Create a new srt streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class AddSRTStreamersRequest : IReturn<AddSRTStreamersResponse>, IApiVersion, IPendingChanges
    {
        [ApiMember(Description="SRT module settings",IsRequired = true)]
        public SRTSettings StreamerSettings { get; set; }
        /// <summary>
        /// Both marks are excluded from data-contract serialization and start at zero in the
        /// constructor.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public long BootMark { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public long SettingsMark { get; set; }
        public AddSRTStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        /// <summary>
        /// If PendingChanges is not in the query string, it keeps the bool default of false.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Neither property is set at construction, so both are null until assigned.
    /// </summary>
    public class AddSRTStreamersResponse
    {
        [ApiMember(Description = "Created SRT streamer module")]
        public SRTStreamers Streamer { get; set; }

        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
