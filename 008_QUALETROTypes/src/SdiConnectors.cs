/*
 * Describes an SDI connector by adding input settings, output details and a display name to the
 * Connectors base type, with ServiceStack API documentation on each member.
 */
using System;
using ServiceStack;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// With DataContract, contract-based serializers include only members marked DataMember, and so
    /// all three properties here.
    /// </summary>
    [Serializable]
    [DataContract]
    public class SdiConnectors : Connectors
    {
        [DataMember]
        [ApiMember(IsRequired = false, Description = "Input information and settings, setting IsEnabled can toggle the input on or off, required on encoder")]
        public SdiInputInformation InputInfo { get; set; }

        [DataMember]
        [ApiMember(IsRequired = false, Description = "Output information, not used to set settings")]
        public SdiOutputInformation OutputInfo { get; set; }

        [DataMember]
        [ApiMember(IsRequired = false, Description = "Friendly name of the sdi connector")]
        public string FriendlyName { get; set; }
    }
}
