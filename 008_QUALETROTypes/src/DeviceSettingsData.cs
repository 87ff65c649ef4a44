using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types
{
    /// <summary>
    /// Settings of a Maevex1 unit, as sent in its settings requests.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceSettingsData : Settings
    {
    }

    /// <summary>
    /// Settings of a Maevex1 decoder unit.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DecoderSettingsData : DeviceSettingsData
    {
    }

    /// <summary>
    /// Data sent beside the settings of a Maevex1 unit, such as stored credentials.
    /// </summary>
    [Serializable]
    [DataContract]
    public class DeviceSettingsExtraData : SettingsExtraData
    {
    }
}
