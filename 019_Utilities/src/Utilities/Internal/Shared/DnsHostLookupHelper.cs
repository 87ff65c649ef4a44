using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Utilities.Internal.Shared
{
    /// <summary>
    /// Resolves host names to addresses of one family.
    /// </summary>
    internal static class DnsHostLookupHelper
    {
        public static bool TryGetHostAddressesIPv4(string hostName, out string[] addresses)
        {
            return TryGetHostAddresses(hostName, AddressFamily.InterNetwork, out addresses);
        }

        public static bool TryGetHostAddressesIPv6(string hostName, out string[] addresses)
        {
            return TryGetHostAddresses(hostName, AddressFamily.InterNetworkV6, out addresses);
        }

        /// <summary>
        /// False when the lookup itself failed; a name without addresses of the family gives true
        /// and an empty list.
        /// </summary>
        private static bool TryGetHostAddresses(string hostName, AddressFamily family, out string[] addresses)
        {
            try
            {
                addresses = Dns.GetHostAddresses(hostName)
                    .Where(address => address.AddressFamily == family)
                    .Select(address => address.ToString())
                    .ToArray();
                return true;
            }
            catch (Exception ex) when (ex is SocketException || ex is ArgumentException)
            {
                addresses = null;
                return false;
            }
        }
    }
}
