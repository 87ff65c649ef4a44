/*
 * Serializable pair of a log level and a device process, with no behavior.
 */
using System;
using System.Runtime.Serialization;

namespace QUALETRO.Types;

[Serializable]
[DataContract]
public class LocalSyslogConfiguration
{
    [DataMember] public LogLevel Level { get; set; }

    [DataMember] public DeviceProcess Process { get; set; }
}
