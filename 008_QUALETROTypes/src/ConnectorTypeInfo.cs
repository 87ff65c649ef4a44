namespace QUALETRO.Types;

public enum ConnectorTypeInfo
{
    /// <summary>
    /// Numbered by position, with NONE last.
    /// </summary>
    SDI1,
    SDI2,
    SDI3,
    SDI4,
    XLR,
    TRS,
    HDMI,
    IP,
    NONE,
}
