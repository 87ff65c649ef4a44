/*
 * Declares a GET alive-check route for ServiceStack, plus the serializable data shapes that
 * describe device updates. An update holds ordered stages, each of which lists the files it needs;
 * groups and update groups are separate string-based types. Only members marked DataMember belong
 * to the data contracts.
 */
using System;
using ServiceStack;
using ServiceStack.Logging;
using System.Runtime.Serialization;
namespace QUALETRO.Device.Updater.ServiceInterface
{
    /// <summary>
    /// A GET to /api/updater/alive binds to this empty request; IReturn declares
    /// QUALETRO.Types.Result as its response type for typed ServiceStack clients.
    /// </summary>
    [Route("/api/updater/alive", "GET")]
    public class AliveRequest : IReturn<QUALETRO.Types.Result>
    {

    }

    [DataContract]
    [Serializable]
    public class ProviderFiles
    {
        [DataMember]
        public UpdateFileInfo[] files { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ProviderUpdate
    {
        [DataMember]
        public bool Recommended { get; set; }

        /// <summary>
        /// Unlike its neighbours this is a public field, not a property; DataMember still includes
        /// it in the contract.
        /// </summary>
        [DataMember]
        public int UpdateID;

        [DataMember]
        public ProviderUpdateStage[] Stages { get; set; }

        [DataMember]
        public int CurrentStage { get; set; }

        [DataMember]
        public ProviderUpdateStatus CurrentStatus { get; set; }

    }

    [DataContract]
    [Serializable]
    public class ProviderGroup
    {

        [DataMember]
        public string groupId { get; set; }

        [DataMember]
        public string description { get; set; }

    }

    public class ProviderUpdateGroup
    {
        public string UpdateGroup { get; set; }
    }

    [DataContract]
    [Serializable]
    public class ProviderUpdateStage 
    {
        [DataMember]
        public bool Primary { get; set; }
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public int Order { get; set; }
        [DataMember]
        public string Route { get; set; }
        [DataMember]
        public UpdateFileInfo[] FileList { get; set; }
    }

    [DataContract]
    [Serializable]
    public class UpdateFileInfo
    {
        /// <summary>
        /// Verified, NameNoPath and PercentIncrement lack DataMember, so DataContract-aware
        /// serializers skip them and only Name, Size and Hash are exchanged.
        /// </summary>
        public bool Verified;
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public long Size {get;set;}
        [DataMember]
        public string Hash {get;set;}
        public string NameNoPath;
        public double PercentIncrement;

    }
}
