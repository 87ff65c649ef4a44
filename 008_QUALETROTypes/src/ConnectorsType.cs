namespace QUALETRO.Types;

public enum ConnectorsType
{
    /// <summary>
    /// Unknown is zero, the default value.
    /// </summary>
    Unknown = 0,

    Sdi = 1,

    AnalogAudio = 2,

    DisplayPort = 3,

    Genlock = 4,

    LineOut = 5,

    /// <summary>Network (RJ45) port; on a decoder it is the stream input.</summary>
    Rj45 = 6,
    Local = 7,
    Optical = 8,
}
