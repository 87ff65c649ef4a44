/*
 * Defines the DELETE request that removes one streamer module from an encoder, and its reply. Path
 * segments give the version, processor, encoder and streamer. PendingChanges comes from the query
 * string and picks the pending settings or the current ones. The reply carries only an aggregate
 * result.
 */
namespace QUALETRO.WebServiceModel
{
	using System;

    using ServiceStack;

	using Types;

    /// <summary>
    /// This route has no srt segment, unlike the SRT-specific routes, so the streamer is chosen by
    /// its GUID alone.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/{StreamerGUID}", "DELETE", Summary = "Delete a streamer module")]
	[Tag("Streamer module")]
	[Tag("Encoder")]
    public class DeleteStreamersRequest : IReturn<DeleteStreamersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks are excluded from serialization and start at zero in the constructor.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public long BootMark { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public long SettingsMark { get; set; }
        public DeleteStreamersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

		[ApiMember(Description = "GUID representing the encoder module ID", IsRequired = true, ParameterType = "path")]
		public Guid EncoderGUID { get; set; }

		[ApiMember(Description = "GUID representing the streamer module ID", IsRequired = true, ParameterType = "path")]
		public Guid StreamerGUID { get; set; }

		[ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
		public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

	/// <summary>
	/// Result is not set here and stays null until assigned.
	/// </summary>
	public class DeleteStreamersResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
