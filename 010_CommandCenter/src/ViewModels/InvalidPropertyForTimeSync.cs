/*
 * Bit flags for an invalid master IPv4 address; None means the address is valid.
 */
using System;

namespace CommandCenter.ViewModels
{
    [Flags]
    public enum InvalidPropertyForTimeSync : int
    {
        None = 0x00000000,
        MasterIpAddress_InvalidIpv4Address = 0x00000001,
    }
}
