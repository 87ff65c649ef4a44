/*
 * Request and response types for the PUT that updates one encoder module. The route segments bind
 * Version, ProcessorGUID and EncoderGUID, which locates the encoder under its processor. The
 * Encoders body holds the new settings, PendingChanges picks which settings are targeted, and
 * SetEncoderResponse returns the AggregateResult of the operations.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/processors/{ProcessorGUID}/encoders/{EncoderGUID}", "PUT", Summary = "Update the settings of an encoder")]
    [Tag("Encoder")]
    [Tag("Encoder module")]
    public class SetEncoderRequest : IReturn<SetEncoderResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Unlike the connector requests, encoder requests carry BootMark and SettingsMark but no
        /// InfoMark. Both start at zero, the default for long.
        /// </summary>
        public SetEncoderRequest()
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
        /// Marked IsRequired, unlike the connector PUT bodies, so the API documentation lists the
        /// settings body as mandatory.
        /// </summary>
        [ApiMember(Description = "Encoder module settings", IsRequired = true)]
        public Encoders Encoder { get; set; }

        [ApiMember(Description = "GUID representing the processor module ID", ParameterType = "path", IsRequired = true)]
        public Guid ProcessorGUID { get; set; }

        [ApiMember(Description = "GUID representing the encoder module ID", ParameterType = "path", IsRequired = true)]
        public Guid EncoderGUID { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
    }

    public class SetEncoderResponse
    {
        [ApiMember(Description =  ("Object representing the results of the multiple operations executed on the device"))]
        public AggregateResult Result { get; set; }
    }
}
