using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;

namespace Maevex.WebServiceModel
{
	/// <summary>
	/// Request DTOs of the Maevex1 unit family, which TallaBex's MaevexController and Maevex
	/// retrievers call. Where a name also exists in QUALETRO.WebServiceModel (ContextRequest,
	/// SetSettingsRequest, GetDefaultSettingsRequest, TimeRequest), the Maevex1 form differs in its
	/// members or in the response it returns.
	/// </summary>
	[Route("/api/context", "GET")]
	[Exclude(Feature.Metadata)]
	public class ContextRequest : IReturn<ContextRequestResponse>
	{
		public long BootMark { get; set; }
		public long InfoMark { get; set; }
		public long SettingsMark { get; set; }
		public long StatisticsMark { get; set; }
		public long GeneralMark { get; set; }
	}

	public class ContextRequestResponse
	{
		public ContextData ContextData { get; set; }
	}

	[Route("/api/info", "PUT")]
	[Exclude(Feature.Metadata)]
	public class InfoRequest : IReturn<InfoRequestResponse>
	{
	}

	public class InfoRequestResponse
	{
		public InfoData Info { get; set; }
	}

	/// <summary>
	/// Identity of a unit. A unit that was never tagged reports an empty Guid as its customer tag.
	/// </summary>
	public class InfoData
	{
		public string UnitTypeUrn { get; set; }
		public string CustomerTag { get; set; }
		public string UnitUuid { get; set; }
	}

	public enum UserRole
	{
		User,
		Administrator
	}

	[Route("/api/users/{Username}/role", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUserRoleRequest : IReturn<GetUserRoleRequestResponse>
	{
		public string Username { get; set; }
	}

	public class GetUserRoleRequestResponse
	{
		public UserRole Role { get; set; }
	}

	[Route("/api/users/{Username}/accesscode", "PATCH")]
	[Exclude(Feature.Metadata)]
	public class SetUserAccessCodeRequest : IReturn<Result>
	{
		public string Username { get; set; }
		public string AccessCode { get; set; }
	}

	[Route("/api/context/settings", "PUT")]
	[Exclude(Feature.Metadata)]
	public class SetSettingsRequest : IReturn<SetSettingsRequestResponse>
	{
		public DeviceSettingsData UnitSettings { get; set; }
		public DeviceSettingsExtraData ExtraData { get; set; }
	}

	/// <summary>
	/// Each operation of the apply gives one result; the context is the unit's after the apply.
	/// </summary>
	public class SetSettingsRequestResponse
	{
		public ResultCollection Results { get; set; }
		public ContextData ContextData { get; set; }
	}

	[Route("/api/context/settings/default", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetDefaultSettingsRequest : IReturn<GetDeviceSettingsRequestResponse>
	{
	}

	public class GetDeviceSettingsRequestResponse
	{
		public DeviceSettingsData Settings { get; set; }
	}

	[Route("/api/time", "PUT")]
	[Exclude(Feature.Metadata)]
	public class TimeRequest : IReturn<Result>
	{
		public TimeRequest()
		{
		}

		public TimeRequest(SystemTime time)
		{
			this.Time = time;
		}

		public SystemTime Time { get; set; }
	}

	[Route("/api/command/reboot", "POST")]
	[Exclude(Feature.Metadata)]
	public class CommandReboot : IReturn<Result>
	{
	}

	/// <summary>
	/// Opens a failsafe file upload session. The session key it returns ends the session in
	/// EndFileUpload.
	/// </summary>
	[Route("/api/files/upload", "POST")]
	[Exclude(Feature.Metadata)]
	public class BeginFileUpload : IReturn<BeginFileUploadResponse>
	{
	}

	public class BeginFileUploadResponse
	{
		public ResultCollection Results { get; set; }
		public string SessionKey { get; set; }
	}

	[Route("/api/files/upload/{SessionKey}", "POST")]
	[Exclude(Feature.Metadata)]
	public class EndFileUpload : IReturn<EndFileUploadResponse>
	{
		public string SessionKey { get; set; }
	}

	public class EndFileUploadResponse
	{
		public ResultCollection Results { get; set; }
		public ContextData ContextData { get; set; }
	}

	/// <summary>
	/// Deletes the failsafe files of the unit.
	/// </summary>
	[Route("/api/files", "DELETE")]
	[Exclude(Feature.Metadata)]
	public class DeleteFiles : IReturn<DeleteFilesResponse>
	{
	}

	public class DeleteFilesResponse
	{
		public ResultCollection Results { get; set; }
		public ContextData ContextData { get; set; }
	}
}
