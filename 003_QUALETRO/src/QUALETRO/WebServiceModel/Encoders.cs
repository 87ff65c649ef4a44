/*
 * Request and response types for reading the encoders of a processor. Both routes map to
 * GetEncodersRequest: the first lists every encoder under ProcessorGUID, and the second adds
 * EncoderGUID to select one. The reply fills the Encoders list. Unlike the connector reads, this
 * GET also takes the PendingChanges flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders", "GET", Summary = "Get the list of all the encoders of a processor")]
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}", "GET", Summary = "Get a specific encoder from a processor")]
    [Tag("Encoder")]
    [Tag("Encoder module")]
    public class GetEncodersRequest : IReturn<GetEncodersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// On the listing route nothing binds EncoderGUID, so it stays Guid.Empty and names no
        /// encoder; Guid.Empty is also the Guid default. The marks start at zero.
        /// </summary>
        public GetEncodersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
            EncoderGUID = Guid.Empty;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", IsRequired = true, ParameterType = "path")]
        public Guid ProcessorGUID { get; set; }

        /// <summary>
        /// Optional and documented only for the second route, because the listing route has no
        /// {EncoderGUID} segment.
        /// </summary>
        [ApiMember(Description = "GUID representing the encoder module ID", IsRequired = false, ParameterType = "path", Route = "/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}")]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }

    }
    public class GetEncodersResponse : LinkedResponse
    {
        /// <summary>
        /// Empty rather than null, so a processor with no encoders still returns an empty list.
        /// </summary>
        public GetEncodersResponse()
        {
            Encoders = new List<Encoders>();
        }

        /// <summary>
        /// The property and its element type share the name Encoders; C# resolves each use by
        /// context, as in the constructor above.
        /// </summary>
        [ApiMember(Description = "List of the encoders present on the processor or the requested encoder")]
        public List<Encoders> Encoders { get; set; }
    }
}
