using System;
#if !WINDOWS_UWP
using System.Runtime.Serialization;
#else
using Windows.Foundation.Metadata;
#endif

namespace QUALETRO.Types
{
    /// <summary>
    /// Container for the log package service
    /// </summary>
#if !WINDOWS_UWP
    [Serializable]
    [DataContract]
#else
    [DefaultOverload]
#endif
    public class PackageDetails
    {
        /// <summary>
        /// Type of the log
        /// </summary>
#if !WINDOWS_UWP
        [DataMember]
#endif
        public string LogType { get; set; }

        /// <summary>
        /// Details of the log creation result
        /// </summary>
#if !WINDOWS_UWP
        [DataMember]
#endif
        public Result Result { get; set; }

        /// <summary>
        /// Package path
        /// </summary>
#if !WINDOWS_UWP
        [DataMember]
#endif
        public string FilePath { get; set; }

        /// <summary>
        /// Size of the file in bytes
        /// </summary>
#if !WINDOWS_UWP
        [DataMember]
#endif
        public long Size { get; set; }
    }
}
