/*
 * Supplies syslog settings per device process: the getters build fixed values with logging off, a
 * loopback host and port 514, and the setters return a default Result without reading the
 * configuration passed in.
 */
using System;
using QUALETRO.Types;

namespace QUALETRO.Device.Command.ServiceInterface
{
	static class SyslogAppender
	{
		public static LocalSyslogConfiguration GetLocal(DeviceProcess process)
		{
			return new LocalSyslogConfiguration
			{
				Process = process,
				Level = LogLevel.Off
			};
		}

		public static RemoteSyslogConfiguration GetRemote(DeviceProcess process)
		{
			return new RemoteSyslogConfiguration
			{
				Process = process,
				Level = LogLevel.Off,
				Host = new Uri("http://127.0.0.1"),
				Port = 514
			};
		}

		public static Result SetLocal(LocalSyslogConfiguration configuration)
		{
			return new Result();
		}

		public static Result SetRemote(RemoteSyslogConfiguration configuration)
		{
			return new Result();
		}
	}
}
