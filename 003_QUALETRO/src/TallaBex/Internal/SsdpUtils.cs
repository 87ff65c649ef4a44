/*
 * Builds SSDP M-SEARCH discovery requests as UTF-8 bytes and extracts a unit's location and UUID
 * from SSDP response text.
 */
using System;
using System.Linq;
using System.Text;

namespace TallaBex.Internal
{
    internal static class SsdpUtils
    {
        public const string SsdpPort = "1900";
        public const string UnicastSsdpPort = "11900";

        public static byte[] CreateSsdpRequest(string host, string urn, bool includeDelay)
        {
            string separator = "\r\n";

            string request =
                "M-SEARCH * HTTP/1.1" + separator +
                "HOST: " + host + ":" + SsdpPort + separator +
                "MAN: \"ssdp:discover\"" + separator +
                "ST: " + urn + separator;

            if (includeDelay)
            {
                // MX: 1 lets responders delay their reply by up to one second; without the flag
                // the header is omitted.
                request += "MX: 1" + separator;
            }

            // A blank line ends the header block, as HTTP-style messages require.
            request += separator;

            return Encoding.UTF8.GetBytes(request);
        }

        public static UnitDiscoveryEntry ParseSsdpResponse(string urn, byte[] response)
        {
            string ssdpResponse = Encoding.UTF8.GetString(response, 0, response.Length);

            string locationPrefix = "location:";
            string uuidPrefix = "usn: uuid:";

            // Splitting on CR and LF separately leaves empty entries that match no prefix. The
            // first Location header, matched without regard to case, wins; an unparsable value
            // makes the Uri constructor throw.
            Uri uri = ssdpResponse
                .Split('\r', '\n')
                .Where((string line) => line.ToLowerInvariant().StartsWith(locationPrefix))
                .Select((string line) => new Uri(line.Substring(locationPrefix.Length).Trim()))
                .FirstOrDefault();

            string uuid = ssdpResponse
                .Split('\r', '\n')
                .Where((string line) => line.ToLowerInvariant().StartsWith(uuidPrefix))
                .Select((string line) =>
                {
                    // Cuts the UUID before the first "::", so "USN: uuid:abc-1::urn:x" gives
                    // "abc-1"; the prefix needs exactly one space after "usn:".
                    int end = line.IndexOf("::", uuidPrefix.Length);
                    return (end < 0 ? line.Substring(uuidPrefix.Length) : line.Substring(uuidPrefix.Length, end - uuidPrefix.Length)).Trim();
                })
                .FirstOrDefault();

            return new UnitDiscoveryEntry(urn, uuid, uri);
        }
    }
}
