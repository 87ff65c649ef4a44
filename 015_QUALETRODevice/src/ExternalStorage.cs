using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using log4net;
using QUALETRO.Types;
using Utilities.Device;

namespace QUALETRO.Device
{
    /// <summary>
    /// The removable drives (USB keys and disks) mounted under the media folder. The id of a drive
    /// is its mount folder name, which the system makes from the partition label.
    /// </summary>
    internal class ExternalStorage : IExternalStorage
    {
        static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>Where the system mounts removable drives.</summary>
        public static readonly string MediaFolder = DevicePaths.Map("/media");
        const string MountsFile = "/proc/mounts";

        readonly object syncLock = new object();
        /// <summary>Mount path by id, and what is known of each drive.</summary>
        Dictionary<string, string> localPathById = new Dictionary<string, string>();
        List<StorageInformation> storageInfoCache = new List<StorageInformation>();

        public ExternalStorage()
        {
            Refresh();
        }

        public void Refresh()
        {
            var paths = new Dictionary<string, string>();
            var infos = new List<StorageInformation>();
            try
            {
                // Each line: device mount-point type options dump pass; spaces in paths are written \040.
                foreach (string[] fields in File.ReadAllLines(MountsFile).Select(l => l.Split(' ')).Where(f => f.Length >= 3))
                {
                    string mountPoint = fields[1].Replace("\\040", " ");
                    // The recorder's network shares are mounted under the media folder's "net" folder: not drives.
                    if (!mountPoint.StartsWith(MediaFolder + "/", StringComparison.Ordinal) || mountPoint.StartsWith(MediaFolder + "/net/", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    string id = Path.GetFileName(mountPoint);
                    paths[id] = mountPoint;
                    infos.Add(new StorageInformation(id, id, fields[2], string.Empty, string.Empty, fields[0], StorageType.Removable, true, false, UsbPortOf(fields[0])));
                }
            }
            catch (IOException ex)
            {
                Log.Warn($"[ExternalStorage/Refresh] {MountsFile} could not be read", ex);
            }

            lock (syncLock)
            {
                localPathById = paths;
                storageInfoCache = infos;
            }
        }

        /// <summary>
        /// The USB port the drive's partition sits on, as the kernel shows it under /sys/class/block:
        /// ".../usb1/1-2/..." is bus 1, port 2, which the menus name Bus1Port2. Null when it is on none.
        /// </summary>
        static string UsbPortOf(string device)
        {
            string block = DevicePaths.Map("/sys/class/block/" + Path.GetFileName(device));
            if (!Directory.Exists(block))
            {
                return null;
            }
            Match port = Regex.Match(Mono.Unix.UnixPath.GetCompleteRealPath(block), @"/usb(\d+)/\1-(\d+)/");
            return port.Success ? $"Bus{port.Groups[1].Value}Port{port.Groups[2].Value}" : null;
        }

        public List<StorageInformation> GetStorageInfoCache()
        {
            lock (syncLock)
            {
                return new List<StorageInformation>(storageInfoCache);
            }
        }

        public bool IsMounted(string devpath)
        {
            lock (syncLock)
            {
                return storageInfoCache.Any(s => s.Model == devpath || localPathById.ContainsValue(devpath));
            }
        }

        public string GetLocalPathFromId(string id)
        {
            lock (syncLock)
            {
                return id != null && localPathById.TryGetValue(id, out string path) ? path : null;
            }
        }

        public List<StorageUsage> BuildStorageUsage()
        {
            var usages = new List<StorageUsage>();
            foreach (var item in GetPaths())
            {
                if (DriveUtils.GetDriveInfo(item.Value, out DriveUtils.DriveInformation driveInfo, DriveUtils.GetDriveInfoDefaultTimeout))
                {
                    usages.Add(new StorageUsage(item.Key, (long)driveInfo.TotalSize, (long)driveInfo.AvailableFreeSpace, (long)driveInfo.TotalFreeSpace));
                }
            }
            return usages;
        }

        /// <summary>Unmounts the drive so that it can be pulled out.</summary>
        public Result Eject(string id)
        {
            string path = GetLocalPathFromId(id);
            if (path == null)
            {
                return new Result(ResultValue.OperationInvalid, "Eject", $"No drive {id}");
            }
            int exitCode = DeviceHelper.ExecuteProcess("umount", $"\"{path}\"", ProcessStartType.Sudo);
            Refresh();
            return exitCode == 0 ? new Result(ResultValue.Success, "Eject") : new Result(ResultValue.OperationFailed, "Eject", $"umount exited with {exitCode}");
        }

        Dictionary<string, string> GetPaths()
        {
            lock (syncLock)
            {
                return new Dictionary<string, string>(localPathById);
            }
        }
    }
}
