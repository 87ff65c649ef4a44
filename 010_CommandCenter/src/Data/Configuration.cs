using System;
using System.Runtime.Serialization;
using QUALETRO.Types;

namespace CommandCenter.Data
{
    /// <summary>
    /// A named copy of the device settings, saved as a .fav file and exported or imported as XML.
    /// </summary>
    [DataContract]
    public class Configuration
    {
        public Configuration(Settings settings, UnitSubSystemID deviceType)
        {
            SavedSettings = settings?.DeepClone(new Settings());
            DeviceType = deviceType;
            TimeStamp = DateTime.Now;
        }

        [DataMember]
        public string Name { get; set; } = string.Empty;

        [DataMember]
        public string Description { get; set; } = string.Empty;

        [DataMember]
        public UnitSubSystemID DeviceType { get; set; }

        [DataMember]
        public Settings SavedSettings { get; set; }

        /// <summary>
        /// Set from the file when the configuration is loaded.
        /// </summary>
        public string FileName { get; set; }

        public DateTime TimeStamp { get; set; }
    }
}
