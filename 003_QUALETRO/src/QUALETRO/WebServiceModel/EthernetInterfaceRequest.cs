/*
 * GET request and response for the ethernet interface settings. The request carries Version and
 * two marks. The response pairs an AggregateResult with a dictionary of ApiEthernetSettings, one
 * entry per interface.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    [Route("/api/{Version}/ethernet", "GET", Summary = "Get the ethernet interfaces settings.")]
    public class GetEthernetInterfaceSettingsRequest : IReturn<GetEthernetInterfaceSettingsResponse>, IApiVersion
    {
        /// <summary>
        /// Both marks start at zero, the default for long.
        /// </summary>
        public GetEthernetInterfaceSettingsRequest()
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
        public string Version { get; set; }
    }

    /// <summary>
    /// This response has no constructor, so both properties start null until set, unlike the list
    /// responses that start empty.
    /// </summary>
    public class GetEthernetInterfaceSettingsResponse
    {
        public AggregateResult Result { get; set; }

        [ApiMember(Description =  ("Dictionary of settings for each ethernet interface. Key is the lan id, 1 or 2"))]
        public Dictionary<int, ApiEthernetSettings> EthernetSettings { get; set; }
    }
}
