/*
 * Builds four multicast address bytes from a device ID and the last two octets of this machine's
 * IPv4 address. The bytes are written in reverse order into a caller-supplied array.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Utilities.Internal.Shared
{
    internal static class MulticastHelper
    {
        public static bool GenerateMultiCastAddressBytes(uint deviceLocalID, ref byte[] addressBytes)
        {
            // Returns false without writing for a null or short array, or for an ID above 255,
            // since the ID must fit in one byte.
            if (addressBytes == null || addressBytes.Length < 4 || deviceLocalID > 255)
                return false;

            var localIPBytes = IPAddressHelper.LocalIP?.GetAddressBytes();
            if (localIPBytes == null)
            {
                // Without a local IPv4 address, octets 2 and 3 get random values from 1 to 253,
                // because Random.Next's upper bound is exclusive. The generator is seeded with the
                // current millisecond.
                localIPBytes = new byte[4];
                var random = new Random(DateTime.Now.Millisecond);
                for (int i = 2; i < 4; i++)
                    localIPBytes[i] = (byte) random.Next(1, 254);
            }

            addressBytes[0] = localIPBytes[3];
            addressBytes[1] = localIPBytes[2];
            addressBytes[2] = (byte) deviceLocalID;
            addressBytes[3] = 239;

            return true;
        }
    }
}
