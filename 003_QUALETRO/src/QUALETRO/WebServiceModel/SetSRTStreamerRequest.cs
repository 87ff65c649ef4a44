/*
 * Defines the PUT request that replaces the settings of one SRT streamer module, and its reply.
 * The target is located by the version, processor, encoder and StreamerGUID path segments, and the
 * new values arrive as a whole SRTStreamers object in the body. PendingChanges picks whether the
 * pending settings or the current ones are changed.
 */
namespace QUALETRO.WebServiceModel
{
    using System;

    using ServiceStack;

	using QUALETRO.Types;

    /// <summary>
    /// This is the same path as the single-streamer SRT GET route; the PUT verb selects this class.
    /// </summary>
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}/streamers/srt/{StreamerGUID}", "PUT", Summary = "Update the settings of a SRT streamer module")]
    [Tag("Streamer module")]
    [Tag("Encoder")]
    public class SetSRTStreamerRequest : IReturn<SetSRTStreamerResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks are excluded from serialization and start at zero in the constructor.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        public long BootMark { get; set; }
        [System.Runtime.Serialization.IgnoreDataMember]
        public long SettingsMark { get; set; }
        public SetSRTStreamerRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// Name = "Stream" is the parameter name shown in the API documentation; the full streamer
        /// object travels in the body.
        /// </summary>
        [ApiMember(IsRequired = true, Name = "Stream", Description = "The streamer to be updated")]
        public SRTStreamers Stream { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "GUID representing the streamer module ID", ParameterType = "path", IsRequired = true)]
        public Guid StreamerGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    /// <summary>
    /// Unlike AddSRTStreamersResponse, this reply does not return the streamer, and Result stays
    /// null until assigned.
    /// </summary>
    public class SetSRTStreamerResponse
    {
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }

}
