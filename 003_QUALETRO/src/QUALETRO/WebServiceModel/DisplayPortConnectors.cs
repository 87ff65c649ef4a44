/*
 * Request and response types for reading DisplayPort output connectors. Both routes map to
 * GetDisplayPortConnectorsRequest, where the second route adds a port index. The reply returns its
 * connectors in the Connectors list of GetDisplayPortConnectorsResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/connectors/output/displayPort", "GET", Summary = "Get the display port connector")]
    [Route("/api/{Version}/connectors/output/displayPort/{PortIndex}", "GET", Summary = "Get the display port connector")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetDisplayPortConnectorsRequest : IReturn<GetDisplayPortConnectorsResponse>, IApiVersion
    {
        /// <summary>
        /// Only the second route binds PortIndex, so a request on the first route keeps -1 and
        /// names no port. The marks start at zero, the default for long.
        /// </summary>
        public GetDisplayPortConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
            PortIndex = -1;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/connectors/output/displayPort/{PortIndex}")]
        public int PortIndex { get; set; } 

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }
    public class GetDisplayPortConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// The list starts empty rather than null, so a reply with no DisplayPort connectors still
        /// carries an empty list.
        /// </summary>
        public GetDisplayPortConnectorsResponse()
        {
            Connectors = new List<DisplayPortConnectors>();
        }

        [ApiMember(Description = ("Display port connector"))]
        public List<DisplayPortConnectors> Connectors { get; set; }
    }
}
