/*
 * Request and response types for three GET routes that list connector port indexes: all
 * connectors, inputs only and outputs only. Each request carries only the Version path value and
 * two marks. Each response holds one List<int> per connector kind. The full response joins the
 * input lists (SDI, analog audio, genlock) with the output lists (SDI, analog audio, DisplayPort,
 * genlock). It keeps the same property names as the two narrower responses.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/connectors", "GET", Summary = "Get the list of connectors on the device")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetConnectorsRequest : IReturn<GetConnectorsResponse>, IApiVersion
    {
        /// <summary>
        /// Marks start at zero, the default for long, so these assignments only make the start
        /// explicit.
        /// </summary>
        public GetConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps the marks out of serialized data, so Version is the only
        /// property left in this request's contract.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { set; get; }
    }

    /// <summary>
    /// Every list is initialized empty. A device with no connectors of a kind therefore yields an
    /// empty list rather than null, and callers can iterate without a null check.
    /// </summary>
    public class GetConnectorsResponse : LinkedResponse
    {
        public List<int> SdiInputIndex { get; set; } = new List<int>();

        public List<int> AnalogAudioInputIndex  { get; set; } = new List<int>();

        public List<int> GenlockInputIndex  { get; set; } = new List<int>();

        public List<int> SdiOutputIndex { get; set; } = new List<int>();
        public List<int> AnalogAudioOutputIndex { get; set; } = new List<int>();

        public List<int> DisplayPortOutputIndex { get; set; } = new List<int>();

        public List<int> GenlockOutputIndex { get; set; } = new List<int>();
    }

    /// <summary>
    /// Same shape as GetConnectorsRequest but served on /connectors/input, and answered only by the
    /// three input lists.
    /// </summary>
    [Route("/api/{Version}/connectors/input", "GET", Summary = "Get the list of connectors on the device")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetInputConnectorsRequest : IReturn<GetInputConnectorsResponse>, IApiVersion
    {
        public GetInputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { set; get; }
    }

    /// <summary>
    /// Input-only subset of GetConnectorsResponse, with the same three property names, each
    /// initialized empty.
    /// </summary>
    public class GetInputConnectorsResponse : LinkedResponse
    {
        public List<int> SdiInputIndex { get; set; } = new List<int>();

        public List<int> AnalogAudioInputIndex  { get; set; } = new List<int>();

        public List<int> GenlockInputIndex  { get; set; } = new List<int>();
    }

    /// <summary>
    /// Output counterpart on /connectors/output, answered only by the four output lists.
    /// </summary>
    [Route("/api/{Version}/connectors/output", "GET", Summary = "Get the list of connectors on the device")] 
    [Tag("Connector")]
    [Tag("Encoder")]
    [Tag("Decoder")]
    public class GetOutputConnectorsRequest : IReturn<GetOutputConnectorsResponse>, IApiVersion
    {
        public GetOutputConnectorsRequest()
        {
            BootMark = 0;
            InfoMark = 0;
        }

        /// <summary>
        /// [IgnoreDataMember] keeps both marks out of serialized data.
        /// </summary>
        [IgnoreDataMember]
        public long BootMark { get; set; }

        [IgnoreDataMember]
        public long InfoMark { get; set; }

        [ApiMember(Description = "API version, current version is \"v2\"", ParameterType = "path", DataType = "string", IsRequired = true)]
        public string Version { set; get; }
    }

    /// <summary>
    /// Output-only subset of GetConnectorsResponse, with the same four property names, each
    /// initialized empty.
    /// </summary>
    public class GetOutputConnectorsResponse : LinkedResponse
    {
        public List<int> SdiOutputIndex { get; set; } = new List<int>();

        public List<int> AnalogAudioOutputIndex  { get; set; } = new List<int>();

        public List<int> DisplayPortOutputIndex { get; set; } = new List<int>();

        public List<int> GenlockOutputIndex { get; set; } = new List<int>();
    }
}
