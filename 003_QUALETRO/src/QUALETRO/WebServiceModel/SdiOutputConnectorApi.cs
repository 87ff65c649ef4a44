/*
 * Mirrors the SDI input contracts for SDI output connectors under
 * /api/{Version}/connectors/output/sdi, with ports again addressed by an integer PortIndex. A GET
 * lists all output connectors, or one connector when {PortIndex} is present, and always answers
 * with a Connectors list of SdiOutputConnectors. A PUT sends SdiOutputConnectors settings for one
 * port and returns an AggregateResult. Both requests carry the three serialization-ignored marks
 * and the PendingChanges query flag.
 */
using ServiceStack;
using QUALETRO.Types;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Two GET routes share this DTO; only the single-port route fills PortIndex.
    /// </summary>
    [Route("/api/{Version}/connectors/output/sdi", "GET", Summary = "Get the list of SDI output connectors on the device")]
    [Route("/api/{Version}/connectors/output/sdi/{PortIndex}", "GET", Summary = "Get a specific SDI output connector")]
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Decoder")]
    public class GetSdiOutputsRequest : IReturn<GetSdiOutputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Initializes the marks to zero and PortIndex to the -1 sentinel before binding.
        /// </summary>
        public GetSdiOutputsRequest() {
            BootMark = 0;
            InfoMark = 0;
            SettingsMark = 0;
            // The value -1 remains on the list route, which keeps it distinct from a real request
            // for port 0.
            PortIndex = -1;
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
        /// An optional path parameter with no ApiMember Route restriction, unlike the GUID
        /// parameters of the other GET requests.
        /// </summary>
        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false)]
        public int PortIndex { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// Defaults to false, so the listing shows the applied settings unless the query asks for
        /// pending changes.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// A list-shaped response built on LinkedResponse, like the SDI input one.
    /// </summary>
    public class GetSdiOutputConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// Starts empty, so the response holds an empty array rather than null when no output
        /// connector is added.
        /// </summary>
        public GetSdiOutputConnectorsResponse() {
            Connectors = new List<SdiOutputConnectors>();
        }
        /// <summary>
        /// List of SDI output connectors
        /// </summary>
        [ApiMember(Description = "List of SDI connectors")]
        public List<SdiOutputConnectors> Connectors { get; set; }
    }

    /// <summary>
    /// Tagged Encoder as well, which the matching GET is not, so the two operations appear under
    /// different tag sets in the generated docs.
    /// </summary>
    [Route("/api/{Version}/connectors/output/sdi/{PortIndex}", "PUT", Summary = "Update the SDI connector settings", Notes = "Input settings on an encoder and output settings on a decoder device")]
    [Tag("Connector")]
    [Tag("Output module")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class SetSdiOutputConnectorsRequest : IReturn<SetSdiOutputConnectorsResponse>, IApiVersion, IPendingChanges
    {
        /// <summary>
        /// Zeroes the marks; PortIndex gets no sentinel because the PUT route always supplies it.
        /// </summary>
        public SetSdiOutputConnectorsRequest() {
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
        /// Required and read from the path, so it always names a single output port.
        /// </summary>
        [ApiMember(Description = "PortIndex of the sdi connector", ParameterType = "path", IsRequired = true)]
        public int PortIndex { get; set; }
        /// <summary>
        /// The body is marked optional in the docs and uses the output connector type, not the
        /// input one.
        /// </summary>
        [ApiMember(Description = "Connector settings, output structure used for the decoder", IsRequired = false)]
        public SdiOutputConnectors Connector { get; set; }
        #region IApiVersion
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
        #endregion
        #region IPendingChanges
        /// <summary>
        /// When absent, the update targets the current settings rather than pending changes.
        /// </summary>
        [ApiMember(Description = "Boolean to select the current pipeline or pending changes waiting for an apply on the device. Setting it to true uses the temporary changes, false uses the device current settings (Defaults to false if not present)", ParameterType = "query", DataType = "boolean", IsRequired = false)]
        public bool PendingChanges { get; set; }
        #endregion
    }

    /// <summary>
    /// Contains only the results of the operations, not the updated connector.
    /// </summary>
    public class SetSdiOutputConnectorsResponse
    {
        /// <summary>
        /// Aggregate object containing the update operations results
        /// </summary>
        [ApiMember(Description = "Object representing the results of the multiple operations executed on the device")]
        public AggregateResult Result { get; set; }
    }
}
