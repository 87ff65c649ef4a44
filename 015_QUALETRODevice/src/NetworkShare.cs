using Utilities.Device;
using Utilities.Internal.Shared;
using System;
using System.IO;
using System.Text;
using QUALETRO.Types;

namespace QUALETRO.Device
{
	/// <summary>
	/// Mounts CIFS shares with sudo and looks up existing mounts by reading /proc/mounts.
	/// </summary>
	public static class NetworkShare
	{
		#region — Public methods —

		/// <summary>
		/// Returns true and the mount point when networkPathToTest appears as a mounted source.
		/// Otherwise localPath is empty and the method returns false.
		/// </summary>
		public static bool IsNetworkShareMounted(string networkPathToTest, out string localPath)
		{
			Log.Debug($"[NetworkShare/IsNetworkShareMounted] Checking if \"{networkPathToTest}\" is mounted...");

			// Because mount fails with path like «//hostname/folder», we need to normalize it before comparing.
			var linuxSmbPath = networkPathToTest.Replace("\\", "/");

			localPath = string.Empty;
			Log.Debug($"[NetworkShare/IsNetworkShareMounted] Reading all lines from \"/proc/mounts\"...");
			foreach (var line in File.ReadAllLines("/proc/mounts"))
			{
				// A null separator splits on any whitespace. In /proc/mounts, field 0 is the
				// source and field 1 is the mount point.
				var terms = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
				// The comparison ignores case, so "//HOST/Share" matches "//host/share".
				if (terms[0].ToUpperInvariant() == linuxSmbPath.ToUpperInvariant())
				{
					localPath = terms[1];
					Log.Debug($"[NetworkShare/IsNetworkShareMounted] \"{networkPathToTest}\" already mounted inside \"{localPath}\".");
					return true;
				}
			}
			Log.Debug($"[NetworkShare/IsNetworkShareMounted] \"{networkPathToTest}\" is not mounted.");
			return false;
		}

		/// <summary>
		/// Reverse lookup of IsNetworkShareMounted. It matches on the mount point (field 1) and
		/// returns the source (field 0) in networkPath.
		/// </summary>
		public static bool IsLocalPathUsedByMountedNetworkShare(string localPathToTest, out string networkPath)
		{
			// To ease comparision.
			var linuxLocalPath = localPathToTest.Replace("\\", "/");

			Log.Debug($"[NetworkShare/IsLocalPathUsedByMountedNetworkShare] Checking if \"{localPathToTest}\" is used to mount a network share...");
			networkPath = string.Empty;
			Log.Debug($"[NetworkShare/IsLocalPathUsedByMountedNetworkShare] Reading all lines from \"/proc/mounts\"...");
			foreach (var line in File.ReadAllLines("/proc/mounts"))
			{
				var terms = line.Split(null as char[], StringSplitOptions.RemoveEmptyEntries);
				if (terms[1].ToUpperInvariant() == linuxLocalPath.ToUpperInvariant())
				{
					networkPath = terms[0];
					Log.Debug($"[NetworkShare/IsLocalPathUsedByMountedNetworkShare] \"{localPathToTest}\" is already used to mount network share \"{networkPath}\".");
					return true;
				}
			}
			Log.Debug($"[NetworkShare/IsLocalPathUsedByMountedNetworkShare] \"{localPathToTest}\" is not used to mount a network share.");
			return false;
		}

		/// <summary>
		/// Checks run in this order: arguments, current use of localPath, whether the directory
		/// exists, host reachability, then mount. A localPath that is already mounted is reported
		/// before the directory check.
		/// </summary>
		public static Result MountNetworkShare(string networkPath, Credentials networkCredentials, string localPath, string extraOptions = null)
		{
			Log.Debug($"[NetworkShare/MountNetworkShare] Trying to mount network folder \"{networkPath}\" in local folder \"{localPath}\"{(networkCredentials != null ? " with credentials" : string.Empty)}{(!string.IsNullOrWhiteSpace(extraOptions) ? $" with these extra options: \"{extraOptions}\"" : string.Empty)}...");
			if (string.IsNullOrWhiteSpace(networkPath))
			{
				Log.Error($"[NetworkShare/MountNetworkShare] Argument \"networkPath\" is null, empty or white spaces.");
				return new Result(ResultValue.InvalidParameters, "RemoteStoragePath", "Invalid network share path.");
			}
			if (string.IsNullOrWhiteSpace(localPath))
			{
				Log.Error($"[NetworkShare/MountNetworkShare] Argument \"localPath\" is null, empty or white spaces.");
				return new Result(ResultValue.InvalidParameters, "RemoteStoragePath", "Invalid local path.");
			}

			var smbPath = UncPathHelper.ConvertWindowsFormatToSambaFormat(networkPath);

			// Verify path «localPath» is already used to mount a network path.
			if (IsLocalPathUsedByMountedNetworkShare(localPath, out string existingMountPath))
			{
				// If the same share is already mounted at localPath, the method returns
				// SUCCESS_NO_CHANGE rather than an error, so repeated calls are harmless.
				if (existingMountPath.ToUpperInvariant() == smbPath.ToUpperInvariant())
				{
					Log.Debug($"[NetworkShare/MountNetworkShare] (SUCCESS_NO_CHANGE)\"localPath\" ({localPath}) is already used to mount \"networkPath\" {networkPath}.");
					return new Result((ResultValue)SuccessValue.SUCCESS_NO_CHANGE, "RemoteStoragePath", "Network share already mounted in local path.");
				}
				Log.Error($"[NetworkShare/MountNetworkShare] \"localPath\" ({localPath}) is already used to mount another network share ({existingMountPath}).");
				return new Result(ResultValue.ResourceUnavailable, "RemoteStoragePath", "Local path already used to mount another network share.");
			}

			// Verify path «localPath» exists.
			if (!Directory.Exists(localPath))
			{
				Log.Error($"[NetworkShare/MountNetworkShare] \"localPath\" ({localPath}) does not exists.");
				return new Result(ResultValue.ResourceUnavailable, "RemoteStoragePath", "Local path does not exist.");
			}

			// Verify network target availability.
			UncPathHelper.Extract(smbPath, out string networkTargetToPing, out _);
			// The host is pinged before mounting, so an unreachable host returns NetworkShareInvalidOrUnreachable
			// instead of waiting out the mount timeouts.
			var pingResult = LinuxPing.ConcurrentPing(networkTargetToPing, 2, TimeSpan.FromSeconds(15), TimeSpan.FromSeconds(1));
			switch (pingResult)
			{
				case LinuxPing.LinuxPingResultValue.DESTINATION_HOST_UNREACHABLE:
					return new Result(ResultValue.NetworkShareInvalidOrUnreachable, "RemoteStoragePath", $"Unable to reach the host {networkTargetToPing}");
				case LinuxPing.LinuxPingResultValue.UNKNOWN_HOST:
					return new Result(ResultValue.NetworkShareInvalidOrUnreachable, "RemoteStoragePath", $"DNS look up failed for host {networkTargetToPing}");
				case LinuxPing.LinuxPingResultValue.NETWORK_UNREACHABLE:
					return new Result(ResultValue.NetworkShareInvalidOrUnreachable, "RemoteStoragePath", $"No network while trying to reach {networkTargetToPing}");
				case LinuxPing.LinuxPingResultValue.PING_TIMEOUT:
					return new Result(ResultValue.NetworkShareInvalidOrUnreachable, "RemoteStoragePath", $"Timed out while trying reach the host {networkTargetToPing}");
				// The default label shares the PING_FAILED branch, so any result value not listed
				// here is reported as a failed ping.
				default:
				case LinuxPing.LinuxPingResultValue.PING_FAILED:
					return new Result(ResultValue.NetworkShareInvalidOrUnreachable, "RemoteStoragePath", $"Ping failed for an unknown reason trying to reach {networkTargetToPing}: pingResult = {pingResult}");
				case LinuxPing.LinuxPingResultValue.SUCCESS:
					break;
			}

			// Construct «mount» command line.
			var resultCode		= ResultValue.Success;
			var faultyCode		= "RemoteStorageCredentials";
			var errorDescription= "Mount network share";
			// Resulting arguments: -t cifs 'src' 'dst' -o [extra,]cache=none,user='u',pass='p'.
			// The retries append ",vers=..." to the end of this string.
			var stringBuilder	= new StringBuilder("-t cifs");    
			var userName		= "guest";
			var password		= string.Empty;

			// An analyze of the CIFS source code (https://github.com/torvalds/linux/blob/master/fs/cifs/cifsglob.h#L861)
			// shows that credentials (user/pass) are not mandatory despite what it is written on the Linux mount
			// command manual. Since there is no way to know if SV3XC1000 is allow to access a network share with no
			// credentials provided, we consider mounting the network share with a guest user if no credentials are
			// provided (default behavior since this parameter is not define is the mount command).
			if (networkCredentials != null && !string.IsNullOrWhiteSpace(networkCredentials.UserName))
			{
				userName		= networkCredentials.UserName;
				password		= string.IsNullOrWhiteSpace(networkCredentials.Password) ? string.Empty : networkCredentials.Password;
			}
			
			stringBuilder.Append($" {QuoteArgument(smbPath)}");				// Network path of the targeted network share.
			stringBuilder.Append($" {QuoteArgument(localPath)}");				// Local path inside whitch «networkPath» should be mounted.
			// The option list is a single comma-separated value, so the optional extra options
			// must come before the fixed options and end with a comma.
			stringBuilder.Append($" -o ");                                      // Option list to come, preceded by ‘-o’ flag.
			if (!string.IsNullOrEmpty(extraOptions?.Trim()))
			{
				stringBuilder.Append($"{QuoteArgument(extraOptions)}");	// Extra option.
				stringBuilder.Append(",");									//
			}
			// An empty password is passed as '' so that the pass= option is always present.
			stringBuilder.Append("cache=none,user=" + QuoteArgument(userName) + ",pass=" + QuoteArgument(password));   // Assignment of «username» and «password» required to properly connect to CIFS network share.

			Log.Debug($"[NetworkShare/MountNetworkShare] Starting process to mount network folder \"networkPath\" ({networkPath}) inside local folder \"localPath\" ({localPath})...");
			// A retry happens only when the process ran and returned a non-zero exit code. The
			// attempts go in this order: default protocol version, then 2.0, then 3.0.
			var ran = DeviceHelper.ExecuteProcess("mount", $"{stringBuilder}", ProcessStartType.Sudo, out var _, true, out var consoleError, TimeSpan.FromSeconds(15), out var exitcode);
			if (!ran)
			{
				Log.Error($"[NetworkShare/MountNetworkShare] Mounting process timeout (\"networkPath\" ({networkPath}) inside \"localPath\" ({localPath})).");
				resultCode			= ResultValue.LowLevelTimeout;
				errorDescription	= "Timeout";
			}
			else if (exitcode != 0)
			{
				// Mounting a network share might failed because of a version mismatch, we retry with 2.0 flag.
				var args = stringBuilder + ",vers=2.0";
				var ranVers2 = DeviceHelper.ExecuteProcess("mount", $"{args}", ProcessStartType.Sudo, out var _, true, out var consoleErrorVers2, TimeSpan.FromSeconds(15), out var exitcodeVers2);
				if (!ranVers2)
				{
					Log.Error($"[NetworkShare/MountNetworkShare] Mounting process timeout (\"networkPath\" ({networkPath}) inside \"localPath\" ({localPath})).");
					resultCode			= ResultValue.LowLevelTimeout;
					errorDescription	= "Timeout";
				}
				else if (exitcodeVers2 != 0)
				{
					// If that didn't work, retry with commonly most used samba server version 3.0 (Mac OS).
					var args2 = stringBuilder + ",vers=3.0";
					if (DeviceHelper.ExecuteProcess("mount", $"{args2}", ProcessStartType.Sudo, out var _, true, out var consoleErrorVers3, TimeSpan.FromSeconds(15), out var exitcodeVers3))
					{
						if (exitcodeVers3 != 0)
						{
							// Check for common error type.
							if (consoleErrorVers3.Contains("mount error(2)"))
							{
								resultCode = ResultValue.InvalidParameters;
								faultyCode = "RemoteStoragePath";
							}
							else if (consoleErrorVers3.Contains("mount error(13)"))
							{
								resultCode = ResultValue.RecorderAuthenticationPermissionDenied;
								faultyCode = "RemoteStoragePermission";
							}
							else
							{
								resultCode = ResultValue.RecorderOperationFailed;
							}

							if (!string.IsNullOrWhiteSpace(consoleErrorVers3))
							{
								errorDescription = consoleErrorVers3;
							}
							else
							{
								errorDescription = $"error code {exitcodeVers3}";
							}
							Log.Error($"[NetworkShare/MountNetworkShare] Mounting \"networkPath\" ({networkPath}) inside \"localPath\" ({localPath}) failed ({resultCode}). Details : {errorDescription}");
						}
						else
						{
							Log.Debug($"[NetworkShare/MountNetworkShare] Mounting \"networkPath\" ({networkPath}) inside \"localPath\" ({localPath}) successful.");
						}
					}
					else
					{
						Log.Error($"[NetworkShare/MountNetworkShare] Mounting process timeout (\"networkPath\" ({networkPath}) inside \"localPath\" ({localPath})).");
						resultCode			= ResultValue.LowLevelTimeout;
						errorDescription	= "Timeout";
					}
				}
			}
			return new Result(resultCode, faultyCode, errorDescription);
		}

		public static Result UnmountNetworkShare(string localPath)
		{
			ResultValue resultCode	= ResultValue.Success;
			string faultCode		= "RemoteStorageDisconnect";
			string errorDescription = string.Empty;

			Log.Debug($"[NetworkShare/UnmountNetworkShare] Trying to unmount network folder from local folder \"localPath\" ({localPath});...");
			//
			// Only allow path to be unmounted.
			//
			if (string.IsNullOrWhiteSpace(localPath))
			{
				Log.Error($"[NetworkShare/UnmountNetworkShare] Argument \"localPath\" is null, empty or white spaces.");
				return new Result(ResultValue.InvalidParameters, faultCode, "Invalid local path.");
			}

			//
			// Verify if «localPath» is part of a network share mounting and；
			//	If it is, proceed to unmount it and «return»；
			//	Otherwise, «return»
			//
			if (!IsLocalPathUsedByMountedNetworkShare(localPath, out var networkSharePath))
			{
				Log.Debug($"[NetworkShare/UnmountNetworkShare] \"localPath\" ({localPath}) is not used to mount network share mount.");
				return new Result((ResultValue)SuccessValue.SUCCESS_NO_CHANGE, faultCode, "Path not mounted.");
			}

			// Force unmount.
			if (DeviceHelper.ExecuteProcess("umount", $"-f -l {QuoteArgument(localPath)}", ProcessStartType.Sudo, out var _, true, out var consoleError, TimeSpan.FromMilliseconds(500), out var exitCode))
			{
				if (exitCode != 0)
				{
					Log.Error($"[{nameof(NetworkShare)}/{nameof(UnmountNetworkShare)}] Unmounting \"{networkSharePath}\") from \"localPath\" ({localPath}) failed. Exit code = {exitCode}, Details = {consoleError}");
					resultCode = ResultValue.OperationFailed;
					errorDescription = consoleError;
				}
			}
			else
			{
				// When the process call returns false, /proc/mounts is checked again. The call
				// counts as failed only if the path is still mounted.
				if (IsLocalPathUsedByMountedNetworkShare(localPath, out var existingMountPath))
				{
					Log.Error($"[NetworkShare/UnmountNetworkShare] \"localPath\" ({localPath}) is still used to mount network share \"{existingMountPath}\". Unmounting failed.");
					resultCode			= ResultValue.OperationFailed;
					errorDescription	= "Timeout";
				}
			}

			if (resultCode == ResultValue.Success)
			{
				Log.Debug($"[NetworkShare/UnmountNetworkShare] Unmounting \"{networkSharePath}\" from \"localPath\" ({localPath}) succeed.");
				return new Result(resultCode, faultCode);
			}
			return new Result(resultCode, faultCode, errorDescription);
		}

		#endregion

		#region — Private members —

		private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

		// Wraps a value in single quotes so it is passed to the command as one argument.
		private static string QuoteArgument(string value)
		{
			// Wraps the value in single quotes and turns each embedded quote into '\''. For
			// example, O'Brien becomes 'O'\''Brien'. Null becomes ''.
			return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
		}

		#endregion
	}
}
