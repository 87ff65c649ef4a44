using System;
using System.Runtime.Serialization;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
    /// <summary>
    /// Result of a command sent to the device, such as the updater commands.
    /// </summary>
    [Serializable, DataContract]
    public class CommandResult : Result
    {
    }

    /// <summary>
    /// Result of applying one setting.
    /// </summary>
    [Serializable, DataContract]
    public class SettingResult : Result
    {
    }
}
