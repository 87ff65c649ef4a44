/*
 * Pairs a streamer's GUID with its streaming protocol and that protocol's settings object, as a
 * serializable data contract with no equality or cloning logic.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class Streamers
    {
        [DataMember]
        public Guid StreamerGUID { get; set; }

        [DataMember]
        public StreamingProtocol Protocol { get; set; }

        [DataMember]
        public StreamingProtocolSettingsBase StreamerBaseInfo { get; set; }
    }
}
