using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Container class for a processor module and its settings <see cref="AVProcessor"/>
    /// </summary>
    [Serializable]
    [DataContract]
    public class Processors
    {
        /// <summary>Module ID of the processor</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Module ID of the processor")]
        public Guid ProcessorGUID { get; set; }

        /// <summary>Processor module settings</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Processor module settings")]
        public AVProcessor ProcessorInfo { get; set; }

        /// <summary>Processor layout option, information only</summary>
        [DataMember]
        [ServiceStack.ApiMember(Description = "Processor layout option (SingleView, QuadView), information only.")]
        public ProcessorLayout LayoutOption { get; set; }
    }
}
