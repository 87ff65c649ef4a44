using System;

using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for sdi output settings <see cref="SdiOutputInformation"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class SdiOutputConnectors : Connectors
    {
        /// <summary>
        /// Settings of sdi output
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Output information, not used to set settings", IsRequired = false)]
        public SdiOutputInformation OutputInfo { get; set; }

        /// <summary>
        /// Friendly name of the sdi connector
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Friendly name of the sdi connector", IsRequired = false)]
        public string FriendlyName { get; set; }
    }
}
