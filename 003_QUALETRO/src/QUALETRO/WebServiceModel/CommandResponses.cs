using System.Collections.Generic;
using QUALETRO.Types;

namespace QUALETRO.WebServiceModel
{
	/// <summary>
	/// Responses of the command service (reboot, syslog configuration): one result, or the
	/// aggregate of the results of several configurations.
	/// </summary>
	public class ResultResponse
	{
		public Result Result { get; set; }
	}

	public class AggregateResultResponse
	{
		public AggregateResult AggregateResult { get; set; }
	}

	public class GetAllLocalSyslogConfigurationsResponse
	{
		public List<LocalSyslogConfiguration> Configurations { get; set; }
	}

	public class GetAllRemoteSyslogConfigurationsResponse
	{
		public List<RemoteSyslogConfiguration> Configurations { get; set; }
	}
}
