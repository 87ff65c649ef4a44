using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Mono.Unix;

namespace QUALETRO.Device
{
    /// <summary>
    /// Sends one message to a device service over its local socket and waits for the service's
    /// integer answer. A message is the service name (length-prefixed UTF-8), the message id and
    /// the length-prefixed payload; the answer is one 32-bit integer. All integers are little endian.
    /// </summary>
    internal static class DeviceMessageSender
    {
        public static async Task<int> SendMessageWaitResponseAsync(string socketPath, string serviceName, int messageId, byte[] payload)
        {
            using (var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified))
            {
                await Task.Factory.FromAsync(socket.BeginConnect, socket.EndConnect, new UnixEndPoint(socketPath), null).ConfigureAwait(false);
                using (var stream = new NetworkStream(socket, false))
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
                {
                    byte[] name = Encoding.UTF8.GetBytes(serviceName);
                    writer.Write(name.Length);
                    writer.Write(name);
                    writer.Write(messageId);
                    writer.Write(payload.Length);
                    writer.Write(payload);
                    writer.Flush();
                    return await Task.Run(() => reader.ReadInt32()).ConfigureAwait(false);
                }
            }
        }
    }
}
