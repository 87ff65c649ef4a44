/*
 * Exposes the device's command web API as ServiceStack handlers for rebooting, reading and setting
 * syslog configuration, listing files under the web server's files directory, deleting logs,
 * building log and audit packages, and setting debug options. Every handler except the alive check
 * requires an authenticated session with the Admin role. Reboot, log deletion, packaging and debug
 * control run scripts under /usr/local/bin through DeviceHelper.ExecuteProcess, with each path
 * passed through DevicePaths.Map. Syslog requests are handed to SyslogAppender. Several handlers
 * also write an [Audit] log line naming the user and client IP.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using NLog;
using ServiceStack;
using ServiceStack.Auth;
using Utilities.Device;

namespace QUALETRO.Device.Command.ServiceInterface
{
	public class CommandService : Service
	{
		private static readonly LoggerExt Log = new LoggerExt(LogManager.GetCurrentClassLogger());
		/// <summary>
		/// The character class is negated, so Replace removes every run of characters other than
		/// letters, digits, underscore, space and hyphen; for example "a;b$(c)" becomes "abc".
		/// </summary>
		private static readonly Regex AllowedDebugOptionCharsRegex = new Regex("[^A-Za-z0-9_ -]+");

		#region Reboot

		[Authenticate]
		[RequiredRole("Admin")]
		public object Post(RebootRequest request)
		{
			var clientIP = base.Request.RemoteIp;
			var session = SessionAs<AuthUserSession>();

			var result = new ResultResponse();

			// The first call writes the normal log entry and the second writes a separate raw
			// audit entry.
			Log.Info($"[Reboot] reboot requested by {session.UserName} {clientIP}.");
			Log.InfoRaw($"[Audit] Reboot requested by user '{session.UserName}' from {clientIP}.");
			// Reboot only schedules the script, so Success here means the reboot was queued, not
			// that it ran.
			result.Result = Reboot();
			return result;
		}

		static Result Reboot()
		{
			try
			{
				// The one-second delay runs on a pool thread, so Post returns its response before
				// the reboot script is started.
				Task.Run(async () =>
				{
					await Task.Delay(1000).ConfigureAwait(false);
					// Async means the task does not wait for the reboot process to finish.
					DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/MtxReboot"), string.Empty,
						ProcessStartType.Async);
				});
			}
			catch (Exception ex)
			{
				Log.Error(ex, "[Reboot] reboot initialization failed. Reboot command processing threw an exception");
				return new Result(ResultValue.OperationFailed, "Reboot");
			}

			return new Result(ResultValue.Success, "Reboot");
		}
		#endregion
		#region Syslog.Appender.xml post-process

		[Authenticate]
		[RequiredRole("Admin")]
		public object Put(LocalSyslogConfigurationRequest request)
		{
			return new ResultResponse {Result = SyslogAppender.SetLocal(request.Configuration)};
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Put(LocalSyslogConfigurationsRequest request)
		{
			var result = new AggregateResultResponse();
			var results = new List<Result>();

			// One Result is added per configuration, in request order, and all of them are wrapped
			// into a single AggregateResult; an empty list gives an empty aggregate.
			foreach (var configuration in request.Configurations)
			{
				results.Add(SyslogAppender.SetLocal(configuration));
			}

			result.AggregateResult = new AggregateResult(results);

			return result;
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Put(RemoteSyslogConfigurationRequest request)
		{
			return new ResultResponse {Result = SyslogAppender.SetRemote(request.Configuration)};
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Put(RemoteSyslogConfigurationsRequest request)
		{
			var result = new AggregateResultResponse();
			var results = new List<Result>();

			foreach (var configuration in request.Configurations)
			{
				results.Add(SyslogAppender.SetRemote(configuration));
			}

			result.AggregateResult = new AggregateResult(results);

			return result;
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Get(GetLocalSyslogConfigurationRequest request)
		{
			return SyslogAppender.GetLocal(request.Process);
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Get(GetAllLocalSyslogConfigurationsRequest request)
		{
			var result = new GetAllLocalSyslogConfigurationsResponse();
			// This fixed list of six processes sets both the contents and the order of the
			// returned configurations.
			var processes = new[]
			{
				DeviceProcess.DeviceWebService,
				DeviceProcess.Device,
				DeviceProcess.UpdaterWebService,
				DeviceProcess.Upnp,
				DeviceProcess.CommandWebService,
				DeviceProcess.TcpServer
			};
			var configurations = new List<LocalSyslogConfiguration>();

			foreach (var process in processes)
			{
				configurations.Add(SyslogAppender.GetLocal(process));
			}

			result.Configurations = configurations;

			return result;
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Get(GetRemoteSyslogConfigurationRequest request)
		{
			return SyslogAppender.GetRemote(request.Process);
		}

		[Authenticate]
		[RequiredRole("Admin")]
		public object Get(GetAllRemoteSyslogConfigurationsRequest request)
		{
			var result = new GetAllRemoteSyslogConfigurationsResponse();
			// The same six processes, in the same order, are used as in the local variant above.
			var processes = new[]
			{
				DeviceProcess.DeviceWebService,
				DeviceProcess.Device,
				DeviceProcess.UpdaterWebService,
				DeviceProcess.Upnp,
				DeviceProcess.CommandWebService,
				DeviceProcess.TcpServer
			};
			var configurations = new List<RemoteSyslogConfiguration>();

			foreach (var process in processes)
			{
				configurations.Add(SyslogAppender.GetRemote(process));
			}

			result.Configurations = configurations;

			return result;
		}
		#endregion

		#region GetFileListRequest

		[Authenticate]
		[RequiredRole("Admin")]
		public object Get(GetFileListRequest request)
		{
			// Path.Combine returns SubPath unchanged if it is rooted, so the containment check
			// below is what keeps the listing inside the files root.
			var currentDirectory = Path.Combine(DevicePaths.Map("/usr/share/apache2/htdocs/files/"), request.SubPath);
			// GetFullPath resolves segments such as "..", so a SubPath like "../x" ends up outside
			// the root, fails this prefix test and is answered with 401 Unauthorized.
			if (!Path.GetFullPath(currentDirectory).StartsWith(DevicePaths.Map("/usr/share/apache2/htdocs/files/"), StringComparison.InvariantCulture))
			{
				throw HttpError.Unauthorized(currentDirectory);
			}

			var result = new GetFileListResponse();
			// The reported SubPath is relative to the web root, prefixed with "files".
			result.SubPath = Path.Combine("files", request.SubPath);
			// The search is recursive, so files in nested folders are listed with their relative
			// subfolder path.
			foreach (var file in Directory.GetFiles(currentDirectory, "*", SearchOption.AllDirectories))
			{
				// The prefix is cut by the length of the combined, unnormalised path; with SubPath
				// "logs", the file ".../files/logs/a.zip" becomes "/a.zip".
				var filePath = file.Remove(0, currentDirectory.Length);            // Relative path to file
				var fileInfo = new FileInfo(file);
				result.Files.Add(new Tuple<string, DateTime, long>(filePath, fileInfo.LastWriteTime, fileInfo.Length));
			}
			return result;
		}
		#endregion

		#region Delete Log Files
		[Authenticate]
		[RequiredRole("Admin")]
		public object Delete(DeleteLogFilesRequest request)
		{
			var response = new ResultResponse();
			var clientIP = base.Request.RemoteIp;
			var session = SessionAs<AuthUserSession>();
			var arguments = string.Empty;

			var exe = DevicePaths.Map("/usr/local/bin/clean_logs.sh");

			// Only the two known criteria map to a script argument; any other value returns
			// InvalidParameters without running the script.
			if (request.Criteria == LogDeletionCriteria.DeleteAllPackagesAndLogs)
			{
				Log.InfoRaw($"[Audit] Logs Deletion requested by {session.UserName} from {clientIP}.");
				arguments = "delete_all";
			}
			else if (request.Criteria == LogDeletionCriteria.DeleteExpiredPackages)
			{
				Log.InfoRaw($"[Audit] Expired Logs Deletion requested by {session.UserName} from {clientIP}.");
				arguments = "delete_expired";

			}
			else
			{
				response.Result = new Result(ResultValue.InvalidParameters, "DeleteLogFiles", "Invalid deletion type");
				return response;
			}
			
			// The script runs synchronously, and any non-zero exit code is reported as
			// OperationFailed.
			if (DeviceHelper.ExecuteProcess(exe, arguments, ProcessStartType.Synchronous) != 0)
			{
				response.Result = new Result(ResultValue.OperationFailed, "DeleteLogFiles", "Unable to delete log files and packages.");
				return response;
			}

			response.Result = new Result(ResultValue.Success, "DeleteLogFiles");
			return response;
		}
		#endregion

		/// <summary>
		/// Simple command to test whether the web server is up and running.
		/// </summary>
		public object Get(AliveRequest request)
		{
			// This is the only handler in the class without [Authenticate], so it answers
			// anonymous callers.
			return new ResultResponse {Result = new Result()};
		}

		#region Package Creation

		[Authenticate]
		[RequiredRole("Admin")]
		public object Post(CreateLogPackageRequest request)
		{
			var clientIP = base.Request.RemoteIp;
			var session = SessionAs<AuthUserSession>();
			var response = new CreateLogPackageResponse();
			// If no IUserAuthRepository is registered, authRepo is null, userAuth stays null, and
			// any audit request is denied below.
			var authRepo = TryResolve<IUserAuthRepository>();
			var userAuth = authRepo?.GetUserAuthByUserName(session.UserName);

			if (request.PackageType.HasFlag(LogFileType.Log))
			{
				// A non-blank password is rejected only when the type is exactly Log; with Log and
				// Audit combined, the logs package is built without a password and the password
				// goes to the audits package.
				if (!string.IsNullOrWhiteSpace(request.PackagePassword) && request.PackageType == LogFileType.Log)
				{
					Log.InfoRaw($"[Audit] Logs Package Creation requested by {session.UserName} from {clientIP}, but {request.PackageType} does not accept package passwords - no package was generated.");
					return new Result(ResultValue.InvalidParameters, "Package creation", "Custom password not supported for : " + request.PackageType);
				}
				Log.InfoRaw($"[Audit] Logs Package Creation requested by {session.UserName} from {clientIP}.");
				response.PackagesDetails.Add(GeneratePackageLogsFile("logs", null));
			}

			//logPackageType.HasFlag(LogFileType.Audit) is True with Audits = 2, Logs = 1 and LogsOrAudits = 3
			if (request.PackageType.HasFlag(LogFileType.Audit))
			{
				// On this and the later error paths, a bare Result is returned instead of the
				// response, and any logs package already generated is not included.
				if (userAuth == null)
				{
					Log.WarnRaw($"[Audit] Audits Package Creation denied to user '{session.UserName}' from {clientIP} - unknown user.");
					return new Result(ResultValue.InvalidParameters, "Package creation", "User unknown : " + session.UserName);
				}
				else if (userAuth.Roles.Contains("Admin"))
				{
					// A null password is accepted and means no password argument is passed, but an
					// empty or whitespace-only string is refused.
					if (string.IsNullOrWhiteSpace(request.PackagePassword) && request.PackagePassword != null)
					{
						var message = $"Empty custom password is not accepted for {request.PackageType} packages";
						Log.InfoRaw($"[Audit] Audits Package Creation requested by user '{session.UserName}' from {clientIP}: {message}");
						return new Result(ResultValue.InvalidParameters, "Package creation", message);
					}
					Log.WarnRaw($"[Audit] Audits Package Creation requested by user '{session.UserName}' from {clientIP}.");
					response.PackagesDetails.Add(GeneratePackageLogsFile("audits", request.PackagePassword));
				}
				else
				{
					Log.WarnRaw($"[Audit] Audits Package Creation denied to user '{session.UserName}' from {clientIP} - user is not Admin.");
					return new Result(ResultValue.InvalidParameters, "Package creation", "Audit retrieval is restricted to administrators");
				}
			}
			// This catches a PackageType with neither bit set, such as 0, for which neither branch
			// above produced a package.
			if ((request.PackageType & (LogFileType.Log | LogFileType.Audit)) == 0)
			{
				var message = "invalid log type specified: " + request.PackageType;
				Log.InfoRaw($"[Audit] Package Creation requested by user '{session.UserName}' from {clientIP} - {message}.");
				return new Result(ResultValue.InvalidParameters, "Package creation", message);
			}

			return response;
		}

		static PackageDetails GeneratePackageLogsFile(string logType, string packagePassword)
		{
			var packageDetails = new PackageDetails
			{
				LogType = logType
			};

			string stdOut;
			string stdErr;
			// The script gets the log type as its first argument and, only when a password is
			// given, the quoted password as a second; for example "audits 'p'\''w'".
			var archiveCommand = logType;
			if (packagePassword != null)
			{
				archiveCommand += " " + QuoteArgument(packagePassword);
			}

			// Exit code 0 counts as success, and the script's standard output must then hold the
			// generated file name.
			if (DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/compress_logs.sh"), archiveCommand, ProcessStartType.Synchronous, out stdOut, false, out stdErr) == 0)
			{
				packageDetails.Result = new Result(ResultValue.Success, logType + " package creation");
				// Trailing newlines from the script output are stripped before the name is used in
				// a path.
				var filename = stdOut.TrimEnd('\n');
				// The archive is looked for under files/<logType>/, so logType must match the
				// script's output folder.
				var fileInfo = new FileInfo(Path.Combine(DevicePaths.Map("/usr/share/apache2/htdocs/files/"), logType, filename));
				if (fileInfo.Exists)
				{
					packageDetails.Size = fileInfo.Length;
					if (logType == "logs")
					{
						// The file is given back as a web path; for example, stdout "pkg.zip\n"
						// gives "/files/logs/pkg.zip".
						packageDetails.FilePath = Path.Combine("/files/logs/", filename);
					}
					else
					{
						packageDetails.FilePath = Path.Combine("/files/audits/", filename);
					}
				}
				else
				{
					// A zero exit code whose named file is missing is still reported as
					// OperationFailed.
					packageDetails.Result = new Result(ResultValue.OperationFailed, logType + " package creation", " generation succeded but file doesn't exist");
				}
			}
			else
			{
				packageDetails.Result = new Result(ResultValue.OperationFailed, nameof(GeneratePackageLogsFile), "Unable to create " + logType + " package.");
			}

			return packageDetails;
		}

		private static string QuoteArgument(string value)
		{
			// Uses POSIX shell single-quote form: each ' becomes '\'' and the whole value is
			// wrapped in single quotes, so ab'c becomes 'ab'\''c'.
			return "'" + value.Replace("'", "'\\''") + "'";
		}

		#endregion

		#region System Debug Control


		[Authenticate]
		[RequiredRole("Admin")]
		public object Post(ConfigureDebugControlRequest request)
		{
			var clientIP = base.Request.RemoteIp;
			var userName = SessionAs<AuthUserSession>().UserName;

			try
			{
				// Only the filtered string is passed to the script; the audit log and the response
				// both use the unfiltered request value.
				var controlString = AllowedDebugOptionCharsRegex.Replace(request.ControlString, string.Empty);

				// The script's return value is not checked, so Success is reported whenever
				// ExecuteProcess does not throw.
				DeviceHelper.ExecuteProcess(DevicePaths.Map("/usr/local/bin/configdebug.sh"), controlString, ProcessStartType.Synchronous);
				Log.InfoRaw($"[Audit] Following debug options applied by user '{userName}' from {clientIP}:{Environment.NewLine}{request.ControlString}");
				// The control string is echoed in the Result message only when it is non-blank.
				return new ConfigureDebugControlResponse { Result = string.IsNullOrWhiteSpace(request?.ControlString) ? new Result(ResultValue.Success, nameof(Post)) : new Result(ResultValue.Success, nameof(Post), request.ControlString) };
			}
			catch (Exception ex)
			{
				Log.InfoRaw($"[Audit] User '{userName}' from {clientIP} requested the following debug option but execution failed:{Environment.NewLine}{request.ControlString}");
				// The failure message includes the full exception text, stack trace included.
				var message = $"Failed processing {nameof(ConfigureDebugControlRequest)} with ControlString = {request.ControlString} - exception: {ex.ToString()}";
				return new ConfigureDebugControlResponse { Result = new Result(ResultValue.OperationFailed, nameof(Post), message) };
			}
		}
		#endregion
	}
}
