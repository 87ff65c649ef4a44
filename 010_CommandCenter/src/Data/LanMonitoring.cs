using System.IO;
using TallaBex;

namespace CommandCenter.Data
{
    /// <summary>
    /// Where the web UI runs and which address of the unit it monitors.
    /// </summary>
    public static class LanMonitoring
    {
        /// <summary>
        /// The writable root that exists on the appliance only.
        /// </summary>
        public const string EmbeddedRoot = "/rw/usr/local/QUALETRO";

        /// <summary>
        /// True when the web UI runs on the appliance itself.
        /// </summary>
        public static bool IsEmbeded => Directory.Exists(EmbeddedRoot);

        /// <summary>
        /// The LAN address last reported for the unit.
        /// </summary>
        public static string MonitoringIP { get; private set; }

        /// <summary>
        /// Called when the unit's LAN interface gets a new address: the unit is monitored there.
        /// </summary>
        public static void ChangeMonitoringIP(string ipAddress)
        {
            MonitoringIP = ipAddress;
            UnitAccess.MonitoredAddresses = "http://" + ipAddress;
        }
    }
}
