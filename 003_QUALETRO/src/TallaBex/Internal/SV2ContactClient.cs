using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using TcpMonitorProtocol;

namespace TallaBex.Internal
{
    /// <summary>
    /// Contacts QUALETRO units through their TCP monitor responder: the request
    /// "AreYouSv2Device" is answered with the unit's length-prefixed urn and uuid lines, and the
    /// client closes the exchange with its ack.
    /// </summary>
    internal sealed class SV2ContactClient : IUnitContactClient, IUnitFirstContactClient
    {
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(SV2ContactClient));

        async Task<UnitPresenceEntry> IUnitContactClient.ContactUnitAsync(string unitTypeUrn, Uri uri, CancellationToken cancellationToken)
        {
            Tuple<string, string> identity = await ReadIdentityAsync(uri, cancellationToken).ConfigureAwait(false);

            return new UnitPresenceEntry(unitTypeUrn, identity != null && identity.Item1 == unitTypeUrn, uri, identity?.Item2);
        }

        async Task<UnitPresenceEntry> IUnitFirstContactClient.ContactUnitAsync(string unitTypeUrn, Uri uri, CancellationToken cancellationToken)
        {
            Tuple<string, string> identity = await ReadIdentityAsync(uri, cancellationToken).ConfigureAwait(false);

            if (identity == null)
            {
                throw new UnitNotFoundException(unitTypeUrn, uri);
            }

            return identity.Item1 == unitTypeUrn ? new UnitDiscoveryResult(unitTypeUrn, uri, identity.Item2) : null;
        }

        /// <summary>
        /// Returns the urn (with its "urn:" prefix) and the uuid the unit at uri's host reports, or
        /// null when no responder answers there as the protocol says.
        /// </summary>
        private static async Task<Tuple<string, string>> ReadIdentityAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (TcpClient client = new TcpClient(AddressFamily.InterNetwork))
            using (cancellationToken.Register(() => client.Close()))
            {
                try
                {
                    await client.ConnectAsync(uri.Host, TcpMonitorDefinitions.PortNumber).ConfigureAwait(false);
                    NetworkStream stream = client.GetStream();
                    await stream.WriteAsync(TcpMonitorDefinitions.ExpectedReq, 0, TcpMonitorDefinitions.ExpectedReq.Length, cancellationToken).ConfigureAwait(false);

                    int length = BitConverter.ToInt32(await ReadAsync(stream, sizeof(int), cancellationToken).ConfigureAwait(false), 0);
                    if (length <= 0 || length > TcpMonitorDefinitions.MaxResponseSize)
                    {
                        return null;
                    }

                    byte[] response = await ReadAsync(stream, length, cancellationToken).ConfigureAwait(false);
                    await stream.WriteAsync(TcpMonitorDefinitions.ExpectedAck, 0, TcpMonitorDefinitions.ExpectedAck.Length, cancellationToken).ConfigureAwait(false);

                    string urn, uuid;
                    return TcpMonitorDefinitions.ParseResponse(response, out urn, out uuid)
                        ? new Tuple<string, string>(TcpMonitorDefinitions.UrnPrefix + urn, uuid)
                        : null;
                }
                catch (Exception e) when (!cancellationToken.IsCancellationRequested && (e is SocketException || e is IOException))
                {
                    Log.DebugFormat("{0}{1}[Monitoring-internal]{1}{2}{1}No TCP monitor answer: {3}", Log.GetCallSite(nameof(ReadIdentityAsync)), Log.Separator, uri.Host, e.Message);
                    return null;
                }
                catch (Exception) when (cancellationToken.IsCancellationRequested)
                {
                    // Closing the client on cancellation fails the pending socket call.
                    throw new OperationCanceledException(cancellationToken);
                }
            }
        }

        /// <summary>
        /// Reads exactly count bytes; a connection closed before that is an IOException.
        /// </summary>
        private static async Task<byte[]> ReadAsync(NetworkStream stream, int count, CancellationToken cancellationToken)
        {
            byte[] buffer = new byte[count];

            for (int received = 0; received < count;)
            {
                int read = await stream.ReadAsync(buffer, received, count - received, cancellationToken).ConfigureAwait(false);
                if (read == 0)
                {
                    throw new IOException("The unit closed the connection.");
                }

                received += read;
            }

            return buffer;
        }
    }
}
