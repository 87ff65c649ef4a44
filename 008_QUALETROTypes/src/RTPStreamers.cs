using System;
using System.ComponentModel;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for a rtp streamer settings <see cref="RTPSettings"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class RTPStreamers : Streamers
    {
        /// <summary>
        /// The settings of the RTP streamer
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(IsRequired = true, Name = "StreamerInfo", Description = "The settings of a RTP streamer", ParameterType = "body")]
        public RTPSettings StreamerInfo { get; set; }
    }
}
