/*
 * Request and response types for the DELETE that removes one encoder. Version, ProcessorGUID and
 * EncoderGUID all come from the route, and no body property is declared. PendingChanges selects
 * which settings the removal applies to, and DeleteEncodersResponse reports the AggregateResult.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}", "DELETE", Summary = "Delete an encoder")]
    [Tag("Encoder")]
    [Tag("Encoder module")]
    public class DeleteEncodersRequest : IReturn<DeleteEncodersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks start at zero, the default for long.
        /// </summary>
        public DeleteEncodersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// The path matches the one used by SetEncoderRequest and by the single-encoder read; only
        /// the HTTP verb decides that this one deletes.
        /// </summary>
        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class DeleteEncodersResponse
    {
        [ApiMember(Description = ("Object representing the results of the multiple operations executed on the device"))]
        public AggregateResult Result { get; set; }
    }
}
