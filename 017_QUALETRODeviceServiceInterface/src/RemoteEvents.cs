/*
 * Relays four device notifications through a MarshalByRefObject, so callers can reach it through a
 * remoting proxy. Each public handler method can be subscribed to a source event. It re-raises the
 * same sender and arguments on the matching event here.
 */
using System;
using QUALETRO.Device.Remoting.Types;

namespace QUALETRO.Device.ServiceInterface
{
	public class RemoteEvents : MarshalByRefObject
	{
		public event EventHandler<InfoChangedEventArgs> InfoChanged;

		public event EventHandler<StatisticsCreatedEventArgs> StaticticsCreated;

		public event EventHandler<SettingsChangedEventArgs> SettingsChangedAutonomously;

		public event EventHandler<LogChangedEventArgs> LogChanged;

		public void InfoChangedEventHandler(object sender, InfoChangedEventArgs e)
		{
			// The delegate is copied before the null check, so a subscriber removed between the
			// check and the call cannot cause a null invocation.
			var handler = InfoChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public void StatisticsCreatedEventHandler(object sender, StatisticsCreatedEventArgs e)
		{
			var handler = StaticticsCreated;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public void SettingsChangedAutonomouslyEventHandler(object sender, SettingsChangedEventArgs e)
		{
			var handler = SettingsChangedAutonomously;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		public void LogChangedEventHandler(object sender, LogChangedEventArgs e)
		{
			var handler = LogChanged;
			if (handler != null)
			{
				handler(sender, e);
			}
		}

		/// <summary>
		/// Returning null gives this object an unlimited remoting lease, so it is not disconnected
		/// when idle.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
	    }
    }
}
