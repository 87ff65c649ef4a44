/*
 * A serializable snapshot of one pipeline module's counters. It holds time since start in
 * microseconds, buffer and byte counts, and optional per-protocol status such as RTMP status text
 * and SRT and VANC statistics. DeepClone builds a new instance and assigns every property from
 * this one; the class has no equality or hashing of its own.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack;
using ServiceStack.Text;

namespace QUALETRO.Types
{
    [Serializable]
    [DataContract]
    public class ModuleStatistics : IDeepCloneable
    {
        [DataMember]
        [ApiMember(Description = "Pipeline module id")]
        public Guid ModuleID { get; set; }
        
        [DataMember(IsRequired = false)]
        [ApiMember(Description = "Type of module")]
        public string ModuleType { get; set; }

        [DataMember]
        [ApiMember(Description = "Time elapsed, in microseconds, since the module was started.")]
        public long TimeSinceModuleStart { get; set; }

        [DataMember]
        [ApiMember(Description = "Number of buffers produced/received since the module start")]
        public long BuffersProcessedCount { get; set; }

        [DataMember]
        [ApiMember(Description = "number of bytes produced/received since the module start (encoded data only)")]
        public long BytesProcessedCount { get; set; }

        [DataMember(IsRequired = false)]
        [ApiMember(Description = "Rtmp status message for a module (Only applies to RTMP streamers)")]
        public string RTMPStatus { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreDataMember]
        public SrtStatistics SrtStatistics { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreDataMember]
        public SrtStatistics SrtStatisticsBond { get; set; }

        [DataMember(IsRequired = false)]
        [IgnoreDataMember]
        public VancStatistics VancStatistics { get; set; }

        /// <summary>
        /// All nine properties are carried over here, so any property added to the class must also
        /// be added to this initializer.
        /// </summary>
        public Object DeepClone()
        {
            return new ModuleStatistics
            {
                ModuleID = ModuleID,
                TimeSinceModuleStart = TimeSinceModuleStart,
                BuffersProcessedCount = BuffersProcessedCount,
                BytesProcessedCount = BytesProcessedCount,
                ModuleType = ModuleType,
                RTMPStatus = RTMPStatus,
                SrtStatistics = SrtStatistics,
                SrtStatisticsBond = SrtStatisticsBond,
                VancStatistics = VancStatistics
            };
        }
    }
}
