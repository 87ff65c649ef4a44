using System;
using System.ComponentModel;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for a rtmp streamer settings <see cref="RTMPSettings"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class RTMPStreamers : Streamers
    {
        /// <summary>
        /// The settings of the RTMP streamer
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(IsRequired = true, Name = "StreamerInfo", Description = "The settings of a RTMP streamer", ParameterType = "body")]
        public RTMPSettings StreamerInfo { get; set; }
    }
}
