/*
 * Defines ServiceStack contracts for reading and updating the device's SDI input connectors, which
 * are addressed by an integer PortIndex rather than a GUID under
 * /api/{Version}/connectors/input/sdi. A GET without a port lists the connectors, and one with
 * {PortIndex} picks a single connector; both are answered with a Connectors list. A PUT sends
 * SdiInputConnectors settings for one port and receives an AggregateResult. Both requests carry
 * the three serialization-ignored marks and the PendingChanges flag.
 */
using ServiceStack;
using QUALETRO.Types;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// The list route and the single-port route share this DTO; only the second binds PortIndex.
    /// </summary>
    [Route("/api/{Version}/connectors/input/sdi", "GET", Summary = "Get the list of SDI input connectors on the device")]
    [Route("/api/{Version}/connectors/input/sdi/{PortIndex}", "GET", Summary = "Get a specific SDI input connector")]
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetSdiInputsRequest : IReturn<GetSdiInputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the marks and sets PortIndex to a sentinel before any route values are bound.
        /// </summary>
        public GetSdiInputsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            // Uses -1 instead of the int default of 0, so a request on the list route, which
            // leaves PortIndex unbound, is not confused with a request for port 0.
            PortIndex = -1;
        }
        #region IPendingChanges
        /// <summary>
        /// Ignored by serialization, so these values come only from service-side code.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// Unlike the GUID parameters on the other GET requests, this ApiMember sets no Route, even
        /// though only one of the two routes has {PortIndex}.
        /// </summary>
        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false)]
        public int PortIndex { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// False when absent, so the listing reflects the applied settings by default.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    public class GetSdiInputConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// Starts with an empty list, so a device with no SDI inputs returns an empty array rather
        /// than null.
        /// </summary>
        public GetSdiInputConnectorsResponse() {
            Connectors = new List<SdiInputConnectors>();
        }
        /// <summary>
        /// List of SDI input connectors
        /// </summary>
        [ApiMember(Description = "List of SDI connectors")]
        public List<SdiInputConnectors> Connectors { get; set; }
    }

    /// <summary>
    /// The PUT path always includes {PortIndex}, so an update always names exactly one connector by
    /// its integer index.
    /// </summary>
    [Route("/api/{Version}/connectors/input/sdi/{PortIndex}", "PUT", Summary = "Update the SDI connector settings", Notes = "Input settings on an encoder and output settings on a decoder device")]
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetSdiInputConnectorsRequest : IReturn<SetSdiInputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the three marks; PortIndex has no sentinel here because the route requires it.
        /// </summary>
        public SetSdiInputConnectorsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
        }
        #region IPendingChanges
        [IgnoreDataMember]
        public long BootMark { get; set; }
        [IgnoreDataMember]
        public long InfoMark { get; set; }
        [IgnoreDataMember]
        public long SettingsMark { get; set; }
        #endregion
        /// <summary>
        /// Required and bound from the path, in contrast to the optional PortIndex on the GET,
        /// which defaults to -1.
        /// </summary>
        [ApiMember(Description = "PortIndex of the sdi connector", ParameterType = "path", IsRequired = true)]
        public int PortIndex { get; set; }
        /// <summary>
        /// Marked optional in the docs, while the port index in the path is required.
        /// </summary>
        [ApiMember(Description = "Connector settings", IsRequired = false)]
        public SdiInputConnectors Connector { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// Omitted means false, so the new connector settings go to the current configuration.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Reports only the results of the operations; the updated connector is not returned.
    /// </summary>
    public class SetSdiInputConnectorsResponse
    {
        /// <summary>
        /// Aggregate object containing the update operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
