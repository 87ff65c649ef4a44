/*
 * Request and response types for the POST that creates an encoder on a processor. Only
 * ProcessorGUID and Version come from the route, which has no encoder segment. The EncoderSettings
 * body describes the new encoder. AddEncodersResponse returns an Encoders value next to the
 * AggregateResult of the operations.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders", "POST", Summary = "Create a new encoder on the processor")]
    [Tag("Encoder")]
    [Tag("Encoder module")]
    public class AddEncodersRequest : IReturn<AddEncodersResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Both marks start at zero, the default for long; there is no InfoMark on encoder
        /// requests.
        /// </summary>
        public AddEncodersRequest()
        {
            BootMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// Takes EncoderSettings rather than the Encoders type that the update request sends and
        /// the read response returns.
        /// </summary>
        [ApiMember(Description = "Encoder module settings", IsRequired = true)]
        public EncoderSettings EncoderSettings { get; set; }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class AddEncodersResponse
    {
        public Encoders Encoder { get; set; }

        [ApiMember(Description =  ("Object representing the results of the multiple operations executed on the device"))]
        public AggregateResult Result { get; set; }
    }
}
