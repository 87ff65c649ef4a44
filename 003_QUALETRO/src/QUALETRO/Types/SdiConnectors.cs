/*
 * Describes one SDI connector as a data contract that extends the shared Connectors base with
 * optional input information, output information and a friendly name. ServiceStack ApiMember text
 * documents each member, and none of them is marked required.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class SdiConnectors : Connectors 
    {
        [DataMember]
        [ApiMember(Description = "Input information and settings, setting IsEnabled can toggle the input on or off, required on encoder", IsRequired = false)]
        public SdiInputInformation InputInfo { get; set; }
        
        [DataMember]
        [ApiMember(Description = "Output information, not used to set settings", IsRequired = false)]
        public SdiOutputInformation OutputInfo { get; set; }
        
        [DataMember]
        [ApiMember(Description = "Friendly name of the sdi connector", IsRequired = false)]
        public string FriendlyName { get; set; }
    }
}
