using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for an encoder module and its settings <see cref="Encoder"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class Encoders
    {
        /// <summary>Module ID of the encoder</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Module ID of the encoder")]
        public Guid EncoderGUID { get; set; }

        /// <summary>Encoder module settings</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Encoder module settings")]
        public Encoder EncoderInfo { get; set; }
    }
}
