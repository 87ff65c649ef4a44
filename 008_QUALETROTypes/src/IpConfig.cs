using System;

namespace QUALETRO.Types
{
    /// <summary>
    /// IP versions enabled on an ethernet interface. DualStack has both flags set.
    /// </summary>
    [Flags]
    public enum IpConfig
    {
        Off = 0,

        IPv4 = 1,

        IPv6 = 2,

        DualStack = IPv4 | IPv6
    }
}
