/*
 * Serializable data contract that adds one required body member, StreamerInfo, holding SRT
 * streamer settings, to the Streamers base.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using ServiceStack.DataAnnotations;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class SRTStreamers : Streamers
    {
        [DataMember]
        [ApiMember(Name = "StreamerInfo", ParameterType = "body", Description = "The settings of a SRT streamer", IsRequired = true)]
        public SRTSettings StreamerInfo { get; set; }
    }
}
