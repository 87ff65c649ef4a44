/*
 * Streamer settings type that adds one MPEG2TS settings object to the base Streamers.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types;

/// <summary>
/// MPEG2TS based streamer settings
/// </summary>
[Serializable]
[DataContract]
public class MPEG2TSStreamers : Streamers
{
    /// <summary>
    /// The API metadata marks this as required and read from the request body.
    /// </summary>
    [DataMember]
    [ApiMember(IsRequired = true, Name = "StreamerInfo", Description = "The settings of a MPEG2TS streamer",
        ParameterType = "body")]
    public MPEG2TSSettings StreamerInfo { get; set; }
}
