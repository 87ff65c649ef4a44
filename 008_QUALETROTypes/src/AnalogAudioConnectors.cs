/*
 * Groups the analog audio input and output descriptions for serialization; both stay null until
 * assigned, since the constructor sets nothing.
 */
using ServiceStack;
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    [Serializable, DataContract]
    public class AnalogAudioConnectors : Connectors
    {
        [DataMember]
        public AnalogAudioInputInformation InputInfo { get; set; }
        [DataMember]
        public AnalogAudioOutputInformation OutputInfo { get; set; }


        public AnalogAudioConnectors()
        {
        }
    }
}
