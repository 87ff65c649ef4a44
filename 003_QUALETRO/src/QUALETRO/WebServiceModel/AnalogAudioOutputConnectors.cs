/*
 * Request and response types for reading analog audio output connectors. Both routes map to
 * GetAnalogAudioOutputConnectorsRequest, where the second route adds a port index. The reply
 * returns its connectors in the Connectors list of GetAnalogAudioOutputConnectorsResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/connectors/output/analogAudio", "GET", Summary = "Get the analog audio connectors on the device")]
    [Route("/api/{Version}/connectors/output/analogAudio/{PortIndex}", "GET", Summary = "Get a specific analog audio connector")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetAnalogAudioOutputConnectorsRequest : IReturn<GetAnalogAudioOutputConnectorsResponse>, IApiVersion
    {
        /// <summary>
        /// Only the second route binds PortIndex, so a request on the first route keeps -1 and
        /// names no port. The marks start at zero, the default for long.
        /// </summary>
        public GetAnalogAudioOutputConnectorsRequest()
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

        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/connectors/output/analogAudio/{PortIndex}")]
        public int PortIndex { get; set; }
        
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }

    }

    public class GetAnalogAudioOutputConnectorsResponse : LinkedResponse
    {
        public GetAnalogAudioOutputConnectorsResponse()
        {
            // The list starts empty, not null. Its elements use the same AnalogAudioConnectors
            // type as the input read.
            Connectors = new List<AnalogAudioConnectors>();
        }

        [ApiMember(Description = ("List of analog audio connectors"))]
        public List<AnalogAudioConnectors> Connectors { get; set; }
    }
}
