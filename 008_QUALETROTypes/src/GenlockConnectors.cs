using System;
using ServiceStack;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Genlock connector: an input on a decoder device, an output on an encoder device.
    /// </summary>
    [Serializable]
    [DataContract]
    public class GenlockConnectors : Connectors
    {
        [DataMember]
        [ApiMember(IsRequired = false, Description = "Input information and settings, used on decoder")]
        public GenlockInputInformation InputInfo { get; set; }

        [DataMember]
        [ApiMember(IsRequired = false, Description = "Output information and settings, used on encoder")]
        public GenlockOutputInformation OutputInfo { get; set; }
    }
}
