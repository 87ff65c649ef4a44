using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using log4net;
using QUALETRO.Types;
using Utilities.Device;
using Mono.Unix;
using Mono.Unix.Native;

namespace QUALETRO.Device
{
	public static class DriveUtils
	{
		/// <summary>
		/// This is the default limit for the helper process that reads drive sizes.
		/// </summary>
		public static readonly TimeSpan GetDriveInfoDefaultTimeout = TimeSpan.FromMilliseconds (500);

		public class DriveInformation
		{
			public DriveInformation (ulong totalSize, ulong totalAvailableFreeSpace, ulong totalFreeSpace)
			{
				TotalSize = totalSize;
				AvailableFreeSpace = totalAvailableFreeSpace;
				TotalFreeSpace = totalFreeSpace;
			}

			public ulong TotalSize { get; private set; }

			public ulong AvailableFreeSpace { get; private set; }

			public ulong TotalFreeSpace { get; private set; }
		}
		static readonly Log4netExt Log = new Log4netExt (LogManager.GetLogger (System.Reflection.MethodBase.GetCurrentMethod ().DeclaringType));
		/// <summary>
		/// Gets the drive information from the file or the directory name
		/// </summary>
		/// <returns><c>true</c>, if drive information was successfully fetched ; otherwise, <c>false</c>.</returns>
		/// <param name="path">File or directory path to analyze</param>
		/// <param name="driveInfo">Out drive info.</param>
		public static bool GetDriveInfo (string path, out DriveInformation driveInfo, TimeSpan timeout)
		{
			driveInfo = null;

			List<string> allMediaDriveNames;
			// If the mount list cannot be read, the call returns false without trying the path.
			return GetAllMediaDriveNames (out allMediaDriveNames) &&
				GetDriveInfo (allMediaDriveNames, path, out driveInfo, timeout);
		}

		public static StorageType ConvertType (DriveType type)
		{
			switch (type) {
				case DriveType.Fixed:
					return StorageType.Fixed;
				case DriveType.Network:
					return StorageType.Network;
				case DriveType.Removable:
					return StorageType.Removable;
				case DriveType.NoRootDirectory:
				case DriveType.Unknown:
				case DriveType.CDRom:
				case DriveType.Ram:
				default:
					return StorageType.Unknown;
			}
		}

		public const string MountBaseFolder = "/media";
		public const string MountLabelsBaseFolder = "/media/labels";
		public const string MountNetworkBaseFolder = "/media/net";
		public const string MountStorageBaseFolder = "/media/storage";
		public const string AnnoyingAutomaticMountedFolder = "/media/mmcblk0p1";

		static bool GetDriveInfo(List<string> allDrives, string path, out DriveInformation driveInfo, TimeSpan timeout) {
			driveInfo = null;

			if (String.IsNullOrWhiteSpace (path)) {
				Log.Error ("[DriveUtils/GetDriveInfo] Argument \"path\" is null, empty or white spaces.");
				return false;
			}
			if (allDrives == null || allDrives.Count == 0) {
				Log.Error ("[DriveUtils/GetDriveInfo] Argument \"allDrives\" is null or empty.");
				return false;
			}

			try {
				// which drive (= which mounted media) the path belongs to?
				string realFilePath = UnixPath.GetCompleteRealPath (path);

				// The deepest mount point that equals or contains the path is the matching drive.
				string drivePath = allDrives.Where (d => realFilePath == d || realFilePath.StartsWith (d.TrimEnd ('/') + "/"))
					.OrderByDescending (d => d.Length).FirstOrDefault ();
				if (drivePath != null) {
					return GetSpecificDriveInfo (drivePath, out driveInfo, timeout);
				} else {
					Log.Error (String.Concat ("[DriveUtils/GetDriveInfo] \"", realFilePath, "\" : No drive associated with path."));
				}

			} catch (FileNotFoundException) {
				Log.Error (String.Concat ("[DriveUtils/GetDriveInfo] \"", path, "\" : No such file or directory."));
			}
			return false;
		}

		/// <summary>
		/// Gets generic information about a specific mounted drive.
		/// </summary>
		/// <returns><c>true</c>, if drive informationhas succeeded, <c>false</c> otherwise.</returns>
		/// <param name="localPath">The relative path to where the drive is mounted.</param>
		/// <param name="driveInformation">An object which contains drive space information.</param>
		static bool GetSpecificDriveInfo(string localPath, out DriveInformation driveInformation, TimeSpan timeout) {
			driveInformation = null;

			if (String.IsNullOrWhiteSpace (localPath)) {
				Log.Error ("[DriveUtils/GetSpecificDriveInfo] Argument \"localPath\" is null, empty or white spaces.");
				return false;
			}

			string res, err;
			int ret;

			// The path is wrapped in double quotes, with backslashes and quotes escaped, so spaces
			// and quotes reach the helper as a single argument. For example, a"b becomes "a\"b".
			string quotedLocalPath = "\"" + localPath.Replace ("\\", "\\\\").Replace ("\"", "\\\"") + "\"";
			// ExecuteProcess returns true on completion, so this inverts it to get a timeout flag.
			// A hung network mount shows up here as a timeout.
			var timedOut = !DeviceHelper.ExecuteProcess ("/usr/bin/mono", DevicePaths.Map("/usr/local/QUALETRO/GetDriveInfo.exe") + " " + quotedLocalPath, ProcessStartType.Synchronous, out res, true, out err, timeout, out ret);
			if (!timedOut) {
				// got a result
                if (String.IsNullOrWhiteSpace (err) && !String.IsNullOrWhiteSpace (res)) {
					// The expected output is three space-separated integers: total size, available
					// free space, total free space. ulong.Parse throws on any token that is not a
					// number.
					string[] strs = res.Split(' ');
					if (strs?.Length == 3) {
						// parse then
						ulong totalSize = ulong.Parse(strs[0]);
						ulong availableFreeSpace = ulong.Parse(strs[1]);
						ulong totalFreeSpace = ulong.Parse(strs[2]);
						driveInformation = new DriveInformation(totalSize, availableFreeSpace, totalFreeSpace);
						// done
						return true;
					} else {
						Log.Error ("[DriveUtils/GetSpecificDriveInfo] Getting drive \"" + localPath + "\" failed! Unexpected data format : \"" + res + "\".");
					}
                } else {
					Log.Error ("[DriveUtils/GetSpecificDriveInfo] Getting drive \"" + localPath + "\" failed! Error output : " + err);
				}
            } else {
				Log.Error ("[DriveUtils/GetSpecificDriveInfo] Getting drive \"" + localPath + "\" timed out! Network could be down or drive could be unaccessible at the moment.");
            }
			return false;
		}

		/// <summary>
		/// Gets all existing mediaId labels.
		/// </summary>
		/// <returns><c>true</c>, if all media drive labels was gotten, <c>false</c> otherwise.</returns>
		static bool GetAllMediaDriveNames(out List<string> allDriveNames) {
			allDriveNames = null;

			List<string> driveNamesToReturn = new List<string>();
			// NOTE: use /proc/mounts which doesn't need executing a process
			try {
				// Each line has the form "device mountpoint fstype options ...". Only real device
				// paths starting with / that are mounted under a path containing "media" are kept.
				string[] lines = File.ReadAllLines("/proc/mounts");
				foreach (var line in lines) {
					string[] items = line.Split(default(char[]), StringSplitOptions.RemoveEmptyEntries);
					if (items [0].StartsWith ("/") && items [1].Contains ("media"))
						driveNamesToReturn.Add(items [1].Replace ("\\040", " ").Replace ("\\011", "\t").Replace ("\\012", "\n").Replace ("\\134", "\\"));
				}
				allDriveNames = driveNamesToReturn;
			} catch (Exception ex) {
				Log.Error ("[DriveUtils/GetAllMediaDriveNames] An unexpected error happened while trying to fetch the list of drives names:", ex);
			}
			// An empty list still counts as success. The caller then rejects it as having no
			// drives.
			return allDriveNames != null;
		}
	}
}
