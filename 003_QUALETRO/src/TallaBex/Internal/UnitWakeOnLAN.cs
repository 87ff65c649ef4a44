using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TallaBex.Internal
{
    /// <summary>
    /// Sends the wake-on-LAN magic packet: six 0xFF bytes, then the unit's MAC address 16 times.
    /// </summary>
    internal static class UnitWakeOnLAN
    {
        private const int WakeOnLanPort = 9;

        public static async Task WakeUpAsync(PhysicalAddress macAddress, IPAddress destination)
        {
            byte[] mac = macAddress.GetAddressBytes();
            byte[] packet = new byte[6 + (16 * mac.Length)];

            for (int i = 0; i < 6; i++)
            {
                packet[i] = 0xFF;
            }

            for (int i = 0; i < 16; i++)
            {
                Buffer.BlockCopy(mac, 0, packet, 6 + (i * mac.Length), mac.Length);
            }

            using (UdpClient client = new UdpClient(destination.AddressFamily))
            {
                client.EnableBroadcast = true;
                await client.SendAsync(packet, packet.Length, new IPEndPoint(destination, WakeOnLanPort)).ConfigureAwait(false);
            }
        }
    }
}
