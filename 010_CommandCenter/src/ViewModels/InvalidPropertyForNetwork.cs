/*
 * Bit flags for invalid static IPv4, DNS and MTU settings on two network interfaces.
 */
using System;

namespace CommandCenter.ViewModels;

[Flags]
public enum InvalidPropertyForNetwork : int
{
    None = 0x00000000,
    Network_InvalidStaticIpv4Address = 0x00000001,
    Network_InvalidStaticIpv4Gateway = 0x00000002,
    Network_InvalidStaticIpv4NetMask = 0x00000004,
    Network_AddressNotInSubnet = 0x00000008,
    /// <summary>
    /// Each of these four flags is the matching Network flag shifted left by four bits; for
    /// example, 0x1 becomes 0x10.
    /// </summary>
    Network2_InvalidStaticIpv4Address = 0x00000010,
    Network2_InvalidStaticIpv4Gateway = 0x00000020,
    Network2_InvalidStaticIpv4NetMask = 0x00000040,
    Network2_AddressNotInSubnet = 0x00000080,
    Network_InvalidDnsAddresses = 0x00000100,
    Network2_InvalidDnsAddresses = 0x00000200,
    Network_InvalidMTU = 0x00000400,
    Network2_InvalidMTU = 0x00000800,
}
