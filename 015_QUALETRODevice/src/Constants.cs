using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// Where the device's own services are reached and what they keep.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The local socket of the RS232 serial service.</summary>
        public static readonly string Rs232DeviceAndPath = DevicePaths.Map("/run/qualetro/remote-serial.sock");

        /// <summary>The RS232 serial service (a systemd unit).</summary>
        public const string Rs232ServiceName = "qualetro_remote-serial";

        /// <summary>The RS232 settings the serial service accepted last.</summary>
        public static readonly string Rs232SettingsFile = DevicePaths.Map("/rw/config/Rs232Settings.json");
    }
}
