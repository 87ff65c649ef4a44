using System;
using System.Collections.Generic;
using System.IO;

namespace Utilities.Device
{
    /// <summary>
    /// The unit's identity, written once per unit.
    /// </summary>
    public interface IDevicePersistentInfo
    {
        string Manufacturer { get; }

        string ModelName { get; }

        string SerialNumber { get; }
    }

    /// <summary>
    /// Reads the unit's identity from /rw/config/DevicePersistentInfo.conf, one "Name=Value" line
    /// per property. A property the file does not hold is empty.
    /// </summary>
    public class DevicePersistentInfo : IDevicePersistentInfo
    {
        public const string FilePath = "/rw/config/DevicePersistentInfo.conf";

        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public DevicePersistentInfo()
        {
            string path = DevicePaths.Map(FilePath);
            if (!File.Exists(path))
                return;

            foreach (string line in File.ReadAllLines(path))
            {
                int separator = line.IndexOf('=');
                if (separator > 0 && !line.TrimStart().StartsWith("#"))
                    values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
        }

        public string Manufacturer => Get(nameof(Manufacturer));

        public string ModelName => Get(nameof(ModelName));

        public string SerialNumber => Get(nameof(SerialNumber));

        /// <summary>
        /// Device type, with its "urn:" prefix.
        /// </summary>
        public string Urn => Get(nameof(Urn));

        /// <summary>
        /// Unique device name, with its "uuid:" prefix.
        /// </summary>
        public string Udn => Get(nameof(Udn));

        /// <summary>
        /// Version of the video board drivers.
        /// </summary>
        public string LiberatusDrivers => Get(nameof(LiberatusDrivers));

        private string Get(string name)
        {
            return values.TryGetValue(name, out string value) ? value : string.Empty;
        }
    }
}
