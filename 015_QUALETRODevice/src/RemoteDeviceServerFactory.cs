/*
 * Publishes the names that make up the IPC remoting address and hands remote callers the device
 * server object held by Program.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Lifetime;
using System.Security.Permissions;
using QUALETRO.Device.Remoting.Types;

namespace QUALETRO.Device
{
	#region RemoteDeviceServerFactory below here
	public class RemoteDeviceServerFactory : MarshalByRefObject, IRemoteDeviceServerFactory
	{
		public static string ServerChannelName { get { return "MatroxSv2RemoteDeviceServerIpc"; } }
		public static string RemoteObjectIdentifier { get { return "MatroxSv2RemoteDeviceServer.rem"; } }
		public static string ServerAddress { get { return "ipc://" + ServerChannelName + "/" + RemoteObjectIdentifier; } }
		public RemoteDeviceServerFactory()
		{
		}

		public IRemoteDeviceServer Instance
		{
			get
			{
				// Reads Program.RemoteDevice on every access instead of creating a server per
				// call.
				return Program.RemoteDevice;
			}
		}

		public override object InitializeLifetimeService() // Keep This Member to Have Persistent Remoting Channels
		{
			return null;
		}
	}
	#endregion
}
