namespace QUALETRO.Types;

public enum ConnectorTypeInfo
{
    /// <summary>
    /// Numbered by position: NONE is 6; HDMI and IP, added after it, are 7 and 8.
    /// </summary>
    SDI1,
    SDI2,
    SDI3,
    SDI4,
    XLR,
    TRS,
    NONE,
    HDMI,
    IP,
}
