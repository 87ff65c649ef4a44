/*
 * Request and response types for the PUT that changes one DisplayPort output connector.
 * ServiceStack fills one SetDisplayPortConnectorsRequest from several sources: the Version and
 * PortIndex route segments, the PendingChanges query flag and the Connector settings. IReturn ties
 * the request to SetDisplayPortConnectorsResponse, whose AggregateResult reports the outcome of
 * the operations run on the device.
 */
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/connectors/output/displayPort/{PortIndex}", "PUT", Summary = "Update the display port connector settings")]
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetDisplayPortConnectorsRequest : IReturn<SetDisplayPortConnectorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zero is already the default for long, so these assignments only make the starting value
        /// of the three marks explicit.
        /// </summary>
        public SetDisplayPortConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps this mark and the two below it out of serialized data, so they
        /// are not part of the wire contract.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [IgnoreDataMember]
        public long SettingsMark { get; set; }

        /// <summary>
        /// Bound from the {PortIndex} segment, so every PUT names exactly one port; this route has
        /// no collection form.
        /// </summary>
        [ApiMember(Description = "PortIndex of the requested connector", ParameterType = "path", IsRequired = true)]
        public int PortIndex { get; set; }

        /// <summary>
        /// Carries the new DisplayPortConnectors settings for the port given by PortIndex.
        /// </summary>
        [ApiMember(Description = ("Display port connector settings"))]
        public DisplayPortConnectors Connector { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges {get; set;}
    }

    public class SetDisplayPortConnectorsResponse
    {
        [ApiMember(Description = ("Object representing the results of the multiple operations executed on the device"))]
        public AggregateResult Result { get; set; }
    }
}
