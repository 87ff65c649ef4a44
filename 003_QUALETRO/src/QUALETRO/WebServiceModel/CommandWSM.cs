/*
 * Request types that PUT local syslog settings, either as one LocalSyslogConfiguration or as a
 * sequence of them. Both requests return a Result; the alias makes that resolve to
 * QUALETRO.Types.Result.
 */
using System.Collections.Generic;
using ServiceStack;
using ServiceStack.Auth;
using ServiceStack.DataAnnotations;
using QUALETRO.Types;
using Result = QUALETRO.Types.Result;

namespace QUALETRO.WebServiceModel
{
	/// <summary>
	/// Exclude(Feature.Metadata) hides this route from the metadata pages, while the plural route
	/// below stays listed.
	/// </summary>
	[Route("/api/command/syslog/local", "PUT")]
	[Exclude(Feature.Metadata)]
	public class LocalSyslogConfigurationRequest : IReturn<Result>
	{
		public LocalSyslogConfiguration Configuration { get; set; }
	}

	[Route("/api/command/syslog/local/processes", "PUT")]
	public class LocalSyslogConfigurationsRequest : IReturn<Result>
	{
		public IEnumerable<LocalSyslogConfiguration> Configurations { get; set; }
	}
}
