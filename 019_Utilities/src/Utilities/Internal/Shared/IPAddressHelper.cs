/*
 * IPv4 helpers for finding and caching this machine's address, ordering addresses numerically,
 * deriving network and broadcast addresses from a mask, comparing subnets, checking formats and
 * pinging. Most public methods first pass their inputs through IsValidIPv4Address and return
 * false, 0 or null instead of throwing when an argument is null or not IPv4. The two-address
 * IsInSameSubnet relies on GetSubnetMask, which scans the machine's interfaces, so it succeeds
 * only for an address configured locally. LocalIP is kept in a static field after the first
 * successful lookup.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Utilities.Internal.Shared
{
    /// <summary>
    /// Contains helper methods for ip address handling.
    /// </summary>
    internal static class IPAddressHelper
    {
        /// <summary>
        /// Cache for LocalIP. It stays null, and the interface scan repeats on every access, until
        /// a qualifying address is found.
        /// </summary>
        private static IPAddress localIP;

        /// <summary>
        /// Gets local client IPv4 address.
        /// </summary>
        public static IPAddress LocalIP
        {
            // Picks the first address, in interface enumeration order, that meets all four tests:
            // its interface is up, its duplicate address detection state is Preferred, it is IPv4
            // and it is not loopback. Once found it is never refreshed, so later network changes
            // are not reflected.
            get
            {
                if (localIP == null)
                {
                    var adapters = NetworkInterface.GetAllNetworkInterfaces();
                    foreach (var adapter in adapters)
                    {
                        if (adapter.OperationalStatus != OperationalStatus.Up)
                            continue;
                        var unicastAddresses = adapter.GetIPProperties().UnicastAddresses;
                        foreach (var unicastAddress in unicastAddresses)
                        {
                            bool duplicateAddressDetectionState = false;
                            try
                            {
                                duplicateAddressDetectionState = unicastAddress.DuplicateAddressDetectionState ==
                                                                 DuplicateAddressDetectionState.Preferred;
                            }
                            catch (Exception exception) when (exception is NotImplementedException
                                                              || exception is PlatformNotSupportedException)
                            {
                                // Where the platform cannot report the detection state, every
                                // address counts as preferred, and the IPv4 and loopback filters
                                // decide.
                                duplicateAddressDetectionState = true;
                            }

                            if (!duplicateAddressDetectionState)
                                continue;
                            if (!unicastAddress.Address.IsIPv4Address())
                                continue;
                            if (IPAddress.IsLoopback(unicastAddress.Address))
                                continue;

                            localIP = unicastAddress.Address;
                            return localIP;
                        }
                    }
                }

                return localIP;
            }
        }

        /// <summary>
        /// Determines whether <paramref name="address1"/> IPv4 address is greater or equal <paramref name="address2"/> IPv4 address.
        /// </summary>
        /// <param name="address1">IPv4 address.</param>
        /// <param name="address2">IPv4 address.</param>
        /// <returns><c>true</c> if <paramref name="address1"/> is greater or equal <paramref name="address2"/>, <c>false</c> otherwise.</returns>
        public static bool IsGreaterOrEqual(this IPAddress address1, IPAddress address2)
        {
            // Compares the numeric values from IPAddressToValue. A null or non-IPv4 argument
            // returns false, so false does not imply that address1 is lower.
            if (!IsValidIPv4Address(address1, nameof(address1))
                || !IsValidIPv4Address(address2, nameof(address2)))
                return false;

            return address1.IPAddressToValue() >= address2.IPAddressToValue();
        }

        /// <summary>
        /// Determines whether <paramref name="address1"/> IPv4 address is lower or equal <paramref name="address2"/> IPv4 address.
        /// </summary>
        /// <param name="address1">IPv4 address.</param>
        /// <param name="address2">IPv4 address.</param>
        /// <returns><c>true</c> if <paramref name="address1"/> is lower or equal <paramref name="address2"/>, <c>false</c> otherwise.</returns>
        public static bool IsLowerOrEqual(this IPAddress address1, IPAddress address2)
        {
            if (!IsValidIPv4Address(address1, nameof(address1))
                || !IsValidIPv4Address(address2, nameof(address2)))
                return false;

            return address1.IPAddressToValue() <= address2.IPAddressToValue();
        }

        public static uint IPAddressToValue(this IPAddress address)
        {
            if (!IsValidIPv4Address(address, nameof(address)))
                return 0;

            return BitConverter.ToUInt32(address.GetAddressBytes().Reverse().ToArray(), 0);
        }

        /// <summary>
        /// Gets broadcast address using ip address and subnet mask.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <param name="subnetMask">Subnet mask.</param>
        /// <returns>Broadcast address.</returns>
        public static IPAddress GetBroadcastAddress(this IPAddress address, IPAddress subnetMask)
        {
            if (!IsValidIPv4Address(address, nameof(address))
                || !IsValidIPv4Address(subnetMask, nameof(subnetMask)))
                return null;

            byte[] addressAsBytes = address.GetAddressBytes();
            byte[] maskAsBytes = subnetMask.GetAddressBytes();

            if (addressAsBytes.Length != maskAsBytes.Length)
                return null;

            byte[] broadcastAddress = new byte[addressAsBytes.Length];
            for (int i = 0; i < broadcastAddress.Length; i++)
                broadcastAddress[i] = (byte)(addressAsBytes[i] | (maskAsBytes[i] ^ 255));

            return new IPAddress(broadcastAddress);
        }

        /// <summary>
        /// Gets network address using ip address and subnet mask.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <param name="subnetMask">Subnet mask.</param>
        /// <returns>Network address.</returns>
        public static IPAddress GetNetworkAddress(this IPAddress address, IPAddress subnetMask)
        {
            if (!IsValidIPv4Address(address, nameof(address))
                || !IsValidIPv4Address(subnetMask, nameof(subnetMask)))
                return null;

            byte[] addressAsBytes = address.GetAddressBytes();
            byte[] maskAsBytes = subnetMask.GetAddressBytes();

            if (addressAsBytes.Length != maskAsBytes.Length)
                return null;

            byte[] networkAddress = new byte[addressAsBytes.Length];
            for (int i = 0; i < networkAddress.Length; i++)
                networkAddress[i] = (byte)(addressAsBytes[i] & maskAsBytes[i]);

            return new IPAddress(networkAddress);
        }

        /// <summary>
        /// Determines whether IPv4 address is in same subnet.
        /// </summary>
        /// <param name="address1">IPv4 address.</param>
        /// <param name="address2">IPv4 address.</param>
        /// <returns><c>true</c> if IPv4 address is in same subnet, <c>false</c> otherwise.</returns>
        public static bool IsInSameSubnet(this IPAddress address1, IPAddress address2)
        {
            if (!IsValidIPv4Address(address1, nameof(address1))
                || !IsValidIPv4Address(address2, nameof(address2)))
                return false;

            byte[] address1Bytes = address1.GetAddressBytes();
            byte[] address2Bytes = address2.GetAddressBytes();

            // The mask comes from the local interface that owns address2, so address2 must be one
            // of this machine's IPv4 addresses; otherwise the result is false. GetSubnetMask runs
            // twice here, scanning all interfaces each time.
            if (GetSubnetMask(address2) != null)
            {
                byte[] maskBytes = GetSubnetMask(address2).GetAddressBytes();

                if (address1Bytes.Length != address2Bytes.Length)
                    return false;

                for (int i = 0; i < address1Bytes.Length; i++)
                {
                    if ((address1Bytes[i] & maskBytes[i]) != (address2Bytes[i] & maskBytes[i]))
                        return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        public static bool IsInSameSubnet(this IPAddress address, IPAddress localAddress, IPAddress localSubnetMask)
        {
            if (!IsValidIPv4Address(address, nameof(address))
                || !IsValidIPv4Address(localAddress, nameof(localAddress))
                || !IsValidIPv4Address(localSubnetMask, nameof(localSubnetMask)))
                return false;

            byte[] addressBytes = address.GetAddressBytes();
            byte[] localAddressBytes = localAddress.GetAddressBytes();
            byte[] localSubnetMaskBytes = localSubnetMask.GetAddressBytes();

            if (addressBytes.Length != localAddressBytes.Length)
                return false;

            for (int i = 0; i < addressBytes.Length; i++)
            {
                if ((addressBytes[i] & localSubnetMaskBytes[i]) != (localAddressBytes[i] & localSubnetMaskBytes[i]))
                    return false;
            }

            return true;
        }


        /// <summary>
        /// Determines whether IP address is IPv4 type.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <returns><c>true</c> if IPv4, <c>false</c> otherwise.</returns>
        public static bool IsIPv4Address(this IPAddress address)
        {
            // A null address yields false instead of throwing.
            return !ReferenceEquals(address, null) && address.AddressFamily == AddressFamily.InterNetwork;
        }

        /// <summary>
        /// Gets subnet mask using ip address.
        /// </summary>
        /// <param name="localInterface">IP address.</param>
        /// <returns>Subnet mask.</returns>
        public static IPAddress GetSubnetMask(this IPAddress localInterface)
        {
            // Scans every interface regardless of its operational status. Returns the IPv4 mask of
            // the first unicast IPv4 address equal to localInterface, or null when no interface
            // holds that address.
            var adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var adapter in adapters)
            {
                var unicastAddresses = adapter.GetIPProperties().UnicastAddresses;
                foreach (var unicastAddress in unicastAddresses)
                {
                    if (unicastAddress.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        if (localInterface.Equals(unicastAddress.Address))
                        {
                            return unicastAddress.IPv4Mask;
                        }
                    }
                }
            }

            return null;
        }

        public static bool IsDecentIPv4Address(string address)
        {
            if (string.IsNullOrEmpty(address))
                return false;

            bool isDecent = true;
            var digits = address.Split('.');
            if (digits.Length != 4)
            {
                isDecent = false;
            }
            else
            {
                int v;
                var values = new int[4];
                for (int i = 0; i < 4; i++)
                {
                    if (!int.TryParse(digits[i], out v))
                    {
                        isDecent = false;
                        break;
                    }

                    values[i] = v;
                    if (v < 0 || v > 255)
                    {
                        isDecent = false;
                        break;
                    }
                }

                if (isDecent)
                    isDecent = values[0] > 0;
            }

            return isDecent;
        }

        /// <summary>
        /// True only when a well-formed address answers with Success within the 10_000 ms timeout.
        /// Malformed strings are rejected without pinging, any ping exception yields false, and a
        /// host that ignores ping reports as not in use.
        /// </summary>
        public static bool IsIPAddressInUse(string address)
        {
            bool ret = false;
            if (IsDecentIPv4Address(address))
            {
                try
                {
                    using (Ping pingSender = new Ping())
                    {
                        // Send the ping.
                        PingReply reply = pingSender.Send(address, 10_000);
                        if (reply.Status == IPStatus.Success)
                            ret = true;
                    }
                }
                catch (Exception)
                {
                    // We can ignore - ret is already false;
                }
            }
            return ret;
        }
        /// <summary>
        /// Works like the string overload but skips the format check, so any address, IPv6
        /// included, is pinged; exceptions still yield false.
        /// </summary>
        public static bool IsIPAddressInUse(IPAddress address)
        {
            bool ret = false;
            try
            {
                using (Ping pingSender = new Ping())
                {
                    // Send the ping.
                    PingReply reply = pingSender.Send(address, 10_000);
                    if (reply.Status == IPStatus.Success)
                        ret = true;
                }
            }
            catch (Exception)
            {
                // We can ignore - ret is already false;
            }
            return ret;
        }

        /// <summary>
        /// Checks whether the IP address is presented in V4 way and that AddressFamily is general InterNetwork!
        /// </summary>
        /// <param name="address">The address to be evaluated.</param>
        /// <returns>True if address is valid</returns>
        private static bool IsValidIPv4Address(IPAddress address, string addressName)
        {
            if (address == null)
                return false;

            if (address.AddressFamily != AddressFamily.InterNetwork)
                return false;

            return true;
        }
    }
}
