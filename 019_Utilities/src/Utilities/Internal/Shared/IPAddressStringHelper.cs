using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Utilities.Internal.Shared
{
    /// <summary>
    /// Checks on IP addresses given as text.
    /// </summary>
    internal static class IPAddressStringHelper
    {
        /// <summary>
        /// True when the text has only digits and dots, i.e. is meant as a numeric IPv4 address
        /// rather than a host name.
        /// </summary>
        public static bool IsDigitsOnly(string address)
        {
            return !string.IsNullOrEmpty(address) && address.All(c => char.IsDigit(c) || c == '.');
        }

        /// <summary>
        /// Fills <paramref name="addressBytes"/> with the four parts of a dotted IPv4 address.
        /// </summary>
        public static bool TryGetIPAddressBytes(string address, byte[] addressBytes)
        {
            string[] parts = (address ?? string.Empty).Split('.');
            if (parts.Length != 4 || addressBytes == null || addressBytes.Length < 4)
                return false;

            for (int i = 0; i < 4; i++)
            {
                if (!IsDigitsOnly(parts[i]) || !byte.TryParse(parts[i], out addressBytes[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Fills <paramref name="addressGroups"/> with the eight 16-bit groups of an IPv6 address.
        /// </summary>
        public static bool TryGetIPv6AddressBytes(string address, ushort[] addressGroups)
        {
            if (!IPAddress.TryParse(address ?? string.Empty, out IPAddress parsed)
                || parsed.AddressFamily != AddressFamily.InterNetworkV6 || addressGroups == null || addressGroups.Length < 8)
                return false;

            byte[] bytes = parsed.GetAddressBytes();
            for (int i = 0; i < 8; i++)
                addressGroups[i] = (ushort)((bytes[2 * i] << 8) | bytes[2 * i + 1]);
            return true;
        }

        /// <summary>
        /// IPv4 224.0.0.0 to 239.255.255.255, or IPv6 ff00::/8.
        /// </summary>
        public static bool IsMulticastIPAddress(string address)
        {
            var bytes = new byte[4];
            if (TryGetIPAddressBytes(address, bytes))
                return bytes[0] >= 224 && bytes[0] <= 239;

            return IPAddress.TryParse(address ?? string.Empty, out IPAddress parsed)
                   && parsed.AddressFamily == AddressFamily.InterNetworkV6 && parsed.IsIPv6Multicast;
        }

        /// <summary>
        /// A dotted IPv4 address of one host (first part 1 to 223).
        /// </summary>
        public static bool IsIPv4UnicastAddress(string address)
        {
            var bytes = new byte[4];
            return TryGetIPAddressBytes(address, bytes) && bytes[0] >= 1 && bytes[0] <= 223;
        }

        public static bool IsIPv6UnicastAddress(string address)
        {
            return IPAddress.TryParse(address ?? string.Empty, out IPAddress parsed)
                   && parsed.AddressFamily == AddressFamily.InterNetworkV6
                   && !parsed.IsIPv6Multicast && !parsed.Equals(IPAddress.IPv6None);
        }

        /// <summary>
        /// The IPv4 addresses of a space-separated list, space-separated.
        /// </summary>
        public static string FilterIpv4DnsServers(string servers)
        {
            return FilterDnsServers(servers, AddressFamily.InterNetwork);
        }

        /// <summary>
        /// The IPv6 addresses of a space-separated list, space-separated.
        /// </summary>
        public static string FilterIpv6DnsServers(string servers)
        {
            return FilterDnsServers(servers, AddressFamily.InterNetworkV6);
        }

        private static string FilterDnsServers(string servers, AddressFamily family)
        {
            return string.Join(" ", (servers ?? string.Empty)
                .Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(server => IPAddress.TryParse(server, out IPAddress parsed) && parsed.AddressFamily == family));
        }
    }
}
