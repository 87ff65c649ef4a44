/*
 * Declares the request and response message types for the HTTP API hosted with ServiceStack. Each
 * request class is bound to a path and verb by its Route attribute, and its IReturn<T> names the
 * type a typed ServiceStack client deserializes the reply into. Properties not captured by a path
 * placeholder are filled from the query string or the request body. Most response classes carry a
 * Result next to their payload. Exclude(Feature.Metadata) hides a request from the generated
 * metadata pages, so only the types without it are listed there.
 */
using System;
using System.Collections.Generic;
using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;

namespace QUALETRO.WebServiceModel
{
	/// <summary>
	/// A request with no properties is routed on path and verb alone, and the reply is a bare
	/// string.
	/// </summary>
	[Route("/api/updater/bootpath", "GET")]
	[Exclude(Feature.Metadata)]
	public class BootPathRequest : IReturn<string>
	{
	}

	[Route("/api/command/DebugControlString", "POST")]
	[Exclude(Feature.Metadata)]
	public class ConfigureDebugControlRequest : IReturn<ConfigureDebugControlResponse>
	{
		public string ControlString { get; set; }
	}

	public class ConfigureDebugControlResponse
	{
		public Result Result { get; set; }
	}

	[Route("/api/context", "GET")]
	[Exclude(Feature.Metadata)]
	public class ContextRequest : IReturn<ContextResponse>
	{
		/// <summary>
		/// All marks start at zero. LogMark is not set here, but a long also defaults to zero, so
		/// every mark is zero when the client omits it from the query string.
		/// </summary>
		public ContextRequest()
		{
			BootMark = 0;
			InfoMark = 0;
			SettingsMark = 0;
			DynamicSettingsMark = 0;
			StatisticsMark = 0;
			GeneralMark = 0;
		}

		public long BootMark { get; set; }
		public long InfoMark { get; set; }
		public long SettingsMark { get; set; }
		public long DynamicSettingsMark { get; set; }
		public long StatisticsMark { get; set; }
		public long GeneralMark { get; set; }
		public long LogMark { get; set; }
	}

	public class ContextResponse
	{
		public QUALETRO.Types.Context Context { get; set; }
		public Result Result { get; set; }
	}

	[Route("/api/command/create_log_package", "POST")]
	[Exclude(Feature.Metadata)]
	public class CreateLogPackageRequest : IReturn<CreateLogPackageResponse>
	{
		public LogFileType PackageType { get; set; }

		/// <summary>
		/// Password of the package; only a logs package is protected with it.
		/// </summary>
		public string PackagePassword { get; set; }
	}

	public class CreateLogPackageResponse
	{
		/// <summary>
		/// The list is created up front, so a newly constructed response reports zero packages
		/// rather than null.
		/// </summary>
		public CreateLogPackageResponse()
		{
			PackagesDetails = new List<PackageDetails>();
		}

		public List<PackageDetails> PackagesDetails { get; set; }
	}

	/// <summary>
	/// Shares its response type with CreateLogPackageRequest but has no password property, so a
	/// request on this route carries no password.
	/// </summary>
	[Route("/api/shared/create_log_package", "POST")]
	[Exclude(Feature.Metadata)]
	public class CreateSharedLogPackageRequest : IReturn<CreateLogPackageResponse>
	{
		public LogFileType PackageType { get; set; }
	}

	[Route("/api/deleteInfoLogs", "DELETE")]
	[Exclude(Feature.Metadata)]
	public class DeleteInfoLogsRequest : IReturn<DeleteInfoLogsResponse>
	{
	}

	public class DeleteInfoLogsResponse
	{
		public Result Result { get; set; }
	}

	[Route("/api/command/files/log_files", "DELETE")]
	[Exclude(Feature.Metadata)]
	public class DeleteLogFilesRequest : IReturn<Result>
	{
		public LogDeletionCriteria Criteria { get; set; }
	}

	/// <summary>
	/// The first route matches DELETE with no file name. The second has no verb list, so
	/// ServiceStack accepts it for any verb, and the trailing * lets FileName capture the rest of
	/// the path, slashes included.
	/// </summary>
	[Route("/api/deleteLogo", "DELETE")]
	[Route("/api/deleteLogo/{FileName*}")]
	[Exclude(Feature.Metadata)]
	public class DeleteLogoRequest : IReturn<DeleteLogoResponse>
	{
		public DeleteLogoRequest(string fileName)
		{
			FileName = fileName;
		}

		public string FileName { get; set; }
	}

	public class DeleteLogoResponse
	{
		public Result Result { get; set; }
	}

	/// <summary>
	/// Follows the same two-route pattern as DeleteLogoRequest: the wildcard route accepts any verb
	/// and binds the rest of the path to FileName.
	/// </summary>
	[Route("/api/updater/delete", "DELETE")]
	[Route("/api/updater/delete/{FileName*}")]
	[Exclude(Feature.Metadata)]
	public class DeleteUpdaterFileRequest : IReturn<string>
	{
		public string FileName { get; set; }
	}

	/// <summary>
	/// Username is bound from the path segment after /api/users/.
	/// </summary>
	[Route("/api/users/{Username}", "DELETE")]
	[Tag("Users")]
	public class DeleteUserRequest : IReturn<AggregateResult>
	{
		public string Username { get; set; }
	}

	/// <summary>
	/// A single DTO serves both POST and DELETE on the same route. UserName is bound from the path.
	/// </summary>
	[Route("/api/users/{UserName}/edit", "POST DELETE")]
	public class EditUserRequest : IReturn<AggregateResult>
	{
		/// <summary>
		/// These defaults keep Name and Permissions non-null when a request leaves them out.
		/// </summary>
		public EditUserRequest()
		{
			Name = string.Empty;
			Permissions = new List<UserPermissions>();
		}

		public string UserName { get; set; }
		public string Name { get; set; }
		public bool IsAdmin { get; set; }

		public List<UserPermissions> Permissions { get; set; }
	}

	/// <summary>
	/// Id is taken from the single path segment between usb and eject.
	/// </summary>
	[Route("/api/usb/{Id}/eject", "POST")]
	[Exclude(Feature.Metadata)]
	public class EjectRequest : IReturn<EjectResponse>
	{
		public string Id { get; set; }
	}

	public class EjectResponse
	{
		public Result Result { get; set; }
	}

	[Route("/api/getInfoLogs", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetInfoLogsRequest : IReturn<GetInfoLogsResponse>
	{
		public GetInfoLogsRequest()
		{
			LogMark = 0;
		}

		public long LogMark { get; set; }
	}

	public class GetInfoLogsResponse
	{
		public LogMessage[] InfoLogs { get; set; }
		public Result Result { get; set; }
	}

	[Route("/api/command/resetSettings", "POST")]
	public class ResetSettingsRequest : IReturn<Result>
	{
	}

	/// <summary>
	/// FileName is not in the route, so a GET must pass it as a query-string parameter, for example
	/// /api/updater/md5?FileName=x.
	/// </summary>
	[Route("/api/updater/md5", "GET")]
	[Exclude(Feature.Metadata)]
	public class FileMd5Request : IReturn<FileMd5Response>
	{
		public string FileName { get; set; }
	}

	public class FileMd5Response
	{
		public string Md5Sum { get; set; }
	}

	/// <summary>
	/// As with FileMd5Request, FileName comes from the query string.
	/// </summary>
	[Route("/api/updater/size", "GET")]
	[Exclude(Feature.Metadata)]
	public class FileSizeRequest : IReturn<FileSizeResponse>
	{
		public string FileName { get; set; }
	}

	public class FileSizeResponse
	{
		public long Size { get; set; }
	}

	/// <summary>
	/// The path is fixed, so UserName and Password travel in the PUT body.
	/// </summary>
	[Route("/api/users/firstadmin", "PUT", Summary = @"Create the first admin user, default credentials are required")]
	[Tag("Users")]
	public class FirstAdminUserRequest : IReturn<AggregateResult>
	{
		public string UserName { get; set; }
		public string Password { get; set; }
	}

	[Route("/api/panopto/public/formatssd", "POST")]
	[Exclude(Feature.Metadata)]
	public class FormatSsdRequest : IReturn<UpdateResponse>
	{
		public bool RestartServiceAfterFormat { get; set; }
	}

	public class FriendlyNameRequestResponse
	{
		public Result Result { get; set; }
		public string FriendlyName { get; set; }
	}

	[Route("/api/command/syslog/local/processes", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetAllLocalSyslogConfigurationsRequest : IReturn<IEnumerable<LocalSyslogConfiguration>>
	{
	}

	[Route("/api/command/syslog/remote/processes", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetAllRemoteSyslogConfigurationsRequest : IReturn<IEnumerable<RemoteSyslogConfiguration>>
	{
	}

	[Route("/api/boardInformation/build_version", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetBoardInfoBuildVersionRequest : IReturn<GetBoardInfoBuildVersionResponse>
	{
	}

	public class GetBoardInfoBuildVersionResponse
	{
		public Result Result { get; set; }
		public string BuildVersion { get; set; }
	}

	[Route("/api/boardInformation/friendly_name", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetBoardInfoFriendlyNameRequest : IReturn<GetBoardInfoFriendlyNameResponse>
	{
	}

	public class GetBoardInfoFriendlyNameResponse
	{
		public Result Result { get; set; }

		public string FriendlyName { get; set; }
	}

	[Route("/api/boardInformation/product_name", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetBoardInfoProductNameRequest : IReturn<GetBoardInfoProductNameResponse>
	{
	}

	public class GetBoardInfoProductNameResponse
	{
		public Result Result { get; set; }

		public string ProductName { get; set; }
	}

	[Route("/api/context/dynamicsettings/default", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetDefaultDynamicSettingsRequest : IReturn<DynamicSettings>
	{
	}

	[Route("/api/context/allsettings/default", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetDefaultRequest : IReturn<GetDefaultResponse>
	{
	}

	public class GetDefaultResponse
	{
		public Settings Settings { get; set; }
		public DynamicSettings DynamicSettings { get; set; }
	}

	[Route("/api/context/settings/default", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetDefaultSettingsRequest : IReturn<Settings>
	{
	}

	/// <summary>
	/// {SubPath} has no wildcard, so it binds exactly one path segment; a value containing a slash
	/// does not match this route.
	/// </summary>
	[Route("/api/command/files/{SubPath}", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetFileListRequest : IReturn<GetFileListResponse>
	{
		public string SubPath { get; set; }
	}

	public class GetFileListResponse
	{
		public GetFileListResponse()
		{
			// Starts empty, so a response with no files serializes an empty list rather than null.
			Files = new List<Tuple<string, DateTime, long>>();
		}

		public string SubPath { get; set; }
		public List<Tuple<string, DateTime, long>> Files { get; set; }
	}

	[Route("/api/context/settings/friendly_name", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetFriendlyNameRequest : IReturn<FriendlyNameRequestResponse>
	{
	}

	[Route("/api/boardInformation/serial", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetBoardInfoSerialRequest : IReturn<GetBoardInfoSerialResponse>
	{
	}

	public class GetBoardInfoSerialResponse
	{
		public Result Result { get; set; }

		public string SerialNumber { get; set; }
	}

	/// <summary>
	/// Unlike most requests here, it is not excluded from metadata, so its Summary and Notes appear
	/// on the metadata pages.
	/// </summary>
	[Route("/api/getIOConfig", "GET", Summary = @"Get the I/O configuration.", Notes = @"Get the current Input/Output configuration on the board.")]
	public class GetIOConfigRequest : IReturn<GetIOConfigResponse>
	{
	}

	public class GetIOConfigResponse
	{
		public Result Result { get; set; }
		public int IOConfig { get; set; }
	}

	/// <summary>
	/// Process is read from the query string, since the route has no placeholder for it.
	/// </summary>
	[Route("/api/command/syslog/local", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetLocalSyslogConfigurationRequest : IReturn<LocalSyslogConfiguration>
	{
		public DeviceProcess Process { get; set; }
	}

	[Route("/api/shared/networkinterfaces", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetNetworkInterfacesRequest : IReturn<string>
	{
	}

	[Route("/api/panopto/public/configure", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetPanoptoSettingsRequest : IReturn<string>
	{
	}

	[Route("/api/updater/panoptostate", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetPanoptoStateRequest : IReturn<string>
	{
	}

	[Route("/api/command/syslog/remote", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetRemoteSyslogConfigurationRequest : IReturn<RemoteSyslogConfiguration>
	{
		public DeviceProcess Process { get; set; }
	}

	[Route("/api/updater/extralog", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUpdaterExtraLogRequest : IReturn<string>
	{
	}

	/// <summary>
	/// With two routes, FileName can come from the query string on GET or from the remaining path
	/// segments through the wildcard route, which accepts any verb.
	/// </summary>
	[Route("/api/updater/fileSize", "GET")]
	[Route("/api/updater/fileSize/{FileName*}")]
	[Exclude(Feature.Metadata)]
	public class GetUpdaterFileSizeRequest : IReturn<string>
	{
		public string FileName { get; set; }
	}

	/// <summary>
	/// Same pattern as GetUpdaterFileSizeRequest, with DeviceType as the bound value.
	/// </summary>
	[Route("/api/updater/friendlyName", "GET")]
	[Route("/api/updater/friendlyName/{DeviceType*}")]
	[Exclude(Feature.Metadata)]
	public class GetUpdaterFriendlyNameRequest : IReturn<string>
	{
		public string DeviceType { get; set; }
	}

	/// <summary>
	/// Takes no input, and the whole reply is one string.
	/// </summary>
	[Route("/api/updater/log", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUpdaterLogRequest : IReturn<string>
	{
	}
}
