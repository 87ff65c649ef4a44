using System;

using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for sdi input settings <see cref="SdiInputInformation"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class SdiInputConnectors : Connectors
    {
        /// <summary>
        /// Settings of sdi capture
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Input information and settings, setting IsEnabled can toggle the input on or off, required on encoder", IsRequired = false)]
        public SdiInputInformation InputInfo { get; set; }

        /// <summary>
        /// Friendly name of the sdi connector
        /// </summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Friendly name of the sdi connector", IsRequired = false)]
        public string FriendlyName { get; set; }
    }
}
