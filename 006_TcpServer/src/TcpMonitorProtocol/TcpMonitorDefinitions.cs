/*
 * Shared protocol constants plus two helpers: one puts a length header in front of a payload, as
 * the server does for its reply, and one pulls the first urn and uuid values from a UTF-8 reply,
 * succeeding only when both are non-blank.
 */
using System.Text;

namespace TcpMonitorProtocol
{
    // static class to hold definitions used by both Client and Server
    public static class TcpMonitorDefinitions
    {
        #region Members
        public const int PortNumber = 13000;
        public const int MaxResponseSize = 256;

        public const string UrnPrefix = "urn:";
        public const string UuidPrefix = "uuid:";

        public static readonly byte[] ExpectedReq = Encoding.UTF8.GetBytes("AreYouSv2Device");
        public static readonly byte[] ExpectedAck = Encoding.UTF8.GetBytes("ReadyToCloseConnection");
        #endregion

        #region Methods

        public static bool ParseResponse(byte[] response, out string urn, out string uuid)
        {
            string strResponse = Encoding.UTF8.GetString(response, 0, response.Length);
            // Splitting on CR and LF separately leaves empty entries for CRLF, which just fail the
            // prefix test; lowercasing first lets "URN:" match too.
            urn = strResponse.Split(new[] { '\r', '\n' })
                        .Where(line => line.ToLowerInvariant().StartsWith(UrnPrefix))
                        .Select(line => line.Substring(UrnPrefix.Length).Trim())
                        .FirstOrDefault();
            uuid = strResponse.Split(new[] { '\r', '\n' })
                        .Where(line => line.ToLowerInvariant().StartsWith(UuidPrefix))
                        .Select(line => line.Substring(UuidPrefix.Length).Trim())
                        .FirstOrDefault();

            // FirstOrDefault yields null when no line matches, which also gives false.
            return !string.IsNullOrWhiteSpace(urn) && !string.IsNullOrWhiteSpace(uuid);
        }

        // Prefix the message with the length of the message before sending
        public static byte[] PrefixMessageWithLength(byte[] message)
        {
            // The header is 4 bytes in machine byte order: a 10-byte message becomes 14 bytes,
            // with the payload starting at index 4.
            byte[] messagelength = BitConverter.GetBytes(message.Length);
            byte[] data = new byte[messagelength.Length + message.Length];
            messagelength.CopyTo(data, 0);
            message.CopyTo(data, messagelength.Length);

            return data;
        }

        #endregion
    }
}
