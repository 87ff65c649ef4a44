using System;
using System.Collections.Generic;
using ServiceStack;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
	/// <summary>
	/// Start or stop one pipeline module (streamer, recorder, ...) by its module ID.
	/// </summary>
	[Route("/api/modules/{ModuleID}/useraction", "PUT")]
	[Exclude(Feature.Metadata)]
	public class SetUserActionRequest : IReturn<SetUserActionResponse>
	{
		public Guid ModuleID { get; set; }
		public UserAction UserAction { get; set; }
	}

	public class SetUserActionResponse
	{
		public UserAction UserAction { get; set; }
		public Result Result { get; set; }
	}

	[Route("/api/modules/{ModuleID}/started", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUserActionStartedRequest : IReturn<GetUserActionStartedResponse>
	{
		public Guid ModuleID { get; set; }
	}

	public class GetUserActionStartedResponse
	{
		public bool Started { get; set; }
		public Result Result { get; set; }
	}

	[Route("/api/modules/{ModuleID}/stopped", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUserActionStoppedRequest : IReturn<GetUserActionStoppedResponse>
	{
		public Guid ModuleID { get; set; }
	}

	public class GetUserActionStoppedResponse
	{
		public bool Stopped { get; set; }
		public Result Result { get; set; }
	}

	[Route("/api/modules/{ModuleID}/useraction", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetUserActionModuleIDRequest : IReturn<GetUserActionModuleIDResponse>
	{
		public Guid ModuleID { get; set; }
	}

	public class GetUserActionModuleIDResponse
	{
		public UserAction UserAction { get; set; }
		public Result Result { get; set; }
	}

	/// <summary>
	/// The pipeline modules that a user action can start or stop.
	/// </summary>
	[Route("/api/modules/startable", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetStartableModulesInfoRequest : IReturn<GetStartableModulesInfoResponse>
	{
	}

	public class GetStartableModulesInfoResponse
	{
		public List<Utilities.Device.StartableModuleInfo> StartableModulesInfo { get; set; }
	}

	/// <summary>
	/// The modules of the device's current pipeline.
	/// </summary>
	[Route("/api/modules", "GET")]
	[Exclude(Feature.Metadata)]
	public class GetModulesRequest : IReturn<GetModulesResponse>
	{
	}

	public class GetModulesResponse
	{
		public List<IModule> Modules { get; set; }
	}
}
