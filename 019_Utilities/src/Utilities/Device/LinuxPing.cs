using System;
using System.Globalization;

namespace Utilities.Device
{
    /// <summary>
    /// Checks that a host answers, with the system's ping program.
    /// </summary>
    public static class LinuxPing
    {
        public enum LinuxPingResultValue
        {
            SUCCESS,
            UNKNOWN_HOST,
            DESTINATION_HOST_UNREACHABLE,
            NETWORK_UNREACHABLE,
            PING_TIMEOUT,
            PING_FAILED
        }

        /// <summary>
        /// Sends <paramref name="count"/> echo requests <paramref name="interval"/> apart and waits
        /// at most <paramref name="timeout"/>; SUCCESS when any is answered.
        /// </summary>
        public static LinuxPingResultValue ConcurrentPing(string host, int count, TimeSpan timeout, TimeSpan interval)
        {
            string arguments = string.Format(CultureInfo.InvariantCulture, "-n -c {0} -i {1} -w {2} {3}",
                count, interval.TotalSeconds, Math.Max(1, (int)Math.Ceiling(timeout.TotalSeconds)), host);

            // The program gets a little more time than it allows itself.
            if (!DeviceHelper.ExecuteProcess("ping", arguments, ProcessStartType.Synchronous, out string output, true,
                    out string error, timeout + TimeSpan.FromSeconds(2), out int exitCode))
            {
                return LinuxPingResultValue.PING_TIMEOUT;
            }

            string text = output + error;
            if (exitCode == 0)
                return LinuxPingResultValue.SUCCESS;
            if (text.Contains("Name or service not known") || text.Contains("unknown host") || text.Contains("Temporary failure in name resolution"))
                return LinuxPingResultValue.UNKNOWN_HOST;
            if (text.Contains("Destination Host Unreachable"))
                return LinuxPingResultValue.DESTINATION_HOST_UNREACHABLE;
            if (text.Contains("Network is unreachable"))
                return LinuxPingResultValue.NETWORK_UNREACHABLE;
            // ping exits with 1 when no reply came in time.
            return exitCode == 1 ? LinuxPingResultValue.PING_TIMEOUT : LinuxPingResultValue.PING_FAILED;
        }
    }
}
