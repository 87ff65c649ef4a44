/*
 * Request and response types for reading analog audio input connectors. Both routes map to
 * GetAnalogAudioInputConnectorsRequest, where the second route adds a port index. The reply
 * returns its connectors in the Connectors list of GetAnalogAudioInputConnectorsResponse.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/connectors/input/analogAudio", "GET", Summary = "Get the analog audio connectors on the device")]
    [Route("/api/{Version}/connectors/input/analogAudio/{PortIndex}", "GET", Summary = "Get a specific analog audio connector")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetAnalogAudioInputConnectorsRequest : IReturn<GetAnalogAudioInputConnectorsResponse>, IApiVersion
    {
        /// <summary>
        /// Only the second route binds PortIndex, so a request on the first route keeps -1 and
        /// names no port. The marks start at zero, which is the default for long anyway.
        /// </summary>
        public GetAnalogAudioInputConnectorsRequest()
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

        [ApiMember(Description = "Port index of the requested connector", ParameterType = "path", IsRequired = false, Route = "/api/{Version}/connectors/input/analogAudio/{PortIndex}")]
        public int PortIndex { get; set; }
        
        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { get; set; }
    }
    
    public class GetAnalogAudioInputConnectorsResponse : LinkedResponse
    {
        /// <summary>
        /// The list starts empty rather than null, so a reply with no connectors still carries an
        /// empty list.
        /// </summary>
        public GetAnalogAudioInputConnectorsResponse()
        {
            Connectors = new List<AnalogAudioConnectors>();
        }

        [ApiMember(Description = ("List of analog audio connectors"))]
        public List<AnalogAudioConnectors> Connectors { get; set; }
    }

}
