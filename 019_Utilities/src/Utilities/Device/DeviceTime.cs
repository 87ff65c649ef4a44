using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUALETRO.Types;

namespace Utilities.Device
{
    /// <summary>
    /// The unit's clock, time zone and time synchronisation, through timedatectl and
    /// systemd-timesyncd. Failing commands throw ExternalProcessException.
    /// </summary>
    public static class DeviceTime
    {
        private const string TimeDateControl = "timedatectl";
        private const string ZoneInfoFolder = "/usr/share/zoneinfo";
        /// <summary>
        /// systemd-timesyncd reads the NTP server from here.
        /// </summary>
        private const string NtpConfigurationFile = "/etc/systemd/timesyncd.conf.d/ntp-server.conf";

        /// <summary>
        /// A zone such as "America/Port-au-Prince" is named America_Port_au_Prince in
        /// DeviceTimeZone.
        /// </summary>
        private static string ToMemberName(string zoneName)
        {
            return zoneName.Trim().Replace('/', '_').Replace('-', '_');
        }

        public static void ChangeTimeZone(DeviceTimeZone timeZone)
        {
            string zoneFolder = DevicePaths.Map(ZoneInfoFolder);
            string zoneName = Directory.Exists(zoneFolder)
                ? Directory.EnumerateFiles(zoneFolder, "*", SearchOption.AllDirectories)
                    .Select(file => file.Substring(zoneFolder.Length + 1))
                    .FirstOrDefault(name => ToMemberName(name) == timeZone.ToString())
                : null;
            if (zoneName == null)
                throw new ExternalProcessException($"No time zone file for {timeZone} in {zoneFolder}.");

            Run(TimeDateControl, "set-timezone " + zoneName);
        }

        /// <summary>
        /// The zone /etc/localtime points at; Unknown when DeviceTimeZone has no member for it.
        /// </summary>
        public static DeviceTimeZone RetrieveTimeZone()
        {
            string zoneFile = Run("readlink", "-f " + DevicePaths.Map("/etc/localtime")).Trim();
            int zoneStart = zoneFile.IndexOf("zoneinfo/", StringComparison.Ordinal);
            if (zoneStart >= 0)
            {
                // Zones such as UTC are files under Etc/ that the short name links to.
                string zoneName = zoneFile.Substring(zoneStart + "zoneinfo/".Length);
                if (Enum.TryParse(ToMemberName(zoneName), out DeviceTimeZone timeZone)
                    || (zoneName.StartsWith("Etc/") && Enum.TryParse(ToMemberName(zoneName.Substring(4)), out timeZone)))
                {
                    return timeZone;
                }
            }

            return DeviceTimeZone.Unknown;
        }

        public static void EnableNTP(bool enable)
        {
            Run(TimeDateControl, "set-ntp " + (enable ? "true" : "false"));
        }

        public static bool IsNtpEnabled()
        {
            return Run(TimeDateControl, "show --property=NTP --value").Trim() == "yes";
        }

        /// <summary>
        /// The configured NTP server, or an empty string when none is set.
        /// </summary>
        public static Task<string> GetNTPServerAddressAsync()
        {
            string path = DevicePaths.Map(NtpConfigurationFile);
            string address = File.Exists(path)
                ? File.ReadAllLines(path).Where(line => line.StartsWith("NTP=")).Select(line => line.Substring(4).Trim()).FirstOrDefault()
                : null;
            return Task.FromResult(address ?? string.Empty);
        }

        /// <summary>
        /// Stores the NTP server and restarts time synchronisation; true when the restart worked.
        /// </summary>
        public static async Task<bool> SetNTPServerAddressAsync(string address)
        {
            string path = DevicePaths.Map(NtpConfigurationFile);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "[Time]\nNTP=" + address + "\n");

            return await Task.Run(() => DeviceHelper.ExecuteProcess("systemctl", "restart systemd-timesyncd") == 0).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the clock to <paramref name="time"/> (UTC). Throws InvalidOperationException while
        /// NTP keeps the clock.
        /// </summary>
        public static void SetTime(SystemTime time)
        {
            if (IsNtpEnabled())
                throw new InvalidOperationException("The time cannot be set while NTP synchronisation is enabled.");

            Run(TimeDateControl, "set-time \"" + time.DateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss") + "\"");
        }

        private static string Run(string command, string arguments)
        {
            int exitCode = DeviceHelper.ExecuteProcess(command, arguments, ProcessStartType.Synchronous,
                out string output, true, out string error);
            if (exitCode != 0)
                throw new ExternalProcessException(command, arguments, exitCode, error);
            return output;
        }
    }
}
