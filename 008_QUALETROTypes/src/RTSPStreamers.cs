using System;
using System.Runtime.Serialization;

#nullable enable

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for a rtsp streamer settings <see cref="RTSPSettings"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class RTSPStreamers : Streamers
    {
        /// <summary>
        /// The settings of the RTSP streamer
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(IsRequired = true, Name = "StreamerInfo", Description = "The settings of a RTSP streamer", ParameterType = "body")]
        public RTSPSettings StreamerInfo { get; set; }
    }
}
