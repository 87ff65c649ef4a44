/*
 * Exposes Device.Instance to other processes over .NET Remoting: each public method forwards to
 * the device, and four RemotingFriendlyEvent properties re-raise device events to remote
 * subscribers once Attach has hooked the private handlers. Settings sent out are deep-cloned and
 * their Pipeline frozen for serialization, and an incoming Pipeline is unfrozen before the device
 * sees it. SetSettings and the gain, mute and volume setters turn an exception into a
 * ResultValue.RemotingFailed result, while the other forwarding methods let exceptions propagate
 * to the caller.
 */
using log4net;
using QUALETRO.Device;
using QUALETRO.Device.Remoting.Types;
using Utilities.Device;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using QUALETRO.Types;

namespace QUALETRO.Device
{
	#region RemoteDeviceServers below here

	public class RemoteDeviceServer : MarshalByRefObject, IRemoteDeviceServer
	{
		public RemoteDeviceServer()
		{
			// The four events exist from construction, so a client may subscribe before Attach
			// connects them to the device, and the handlers never signal a null event.
			InfoChanged = new RemotingFriendlyEvent<InfoChangedEventArgs>();
			StatisticsCreated = new RemotingFriendlyEvent<StatisticsCreatedEventArgs>();
			SettingsChangedAutonomously = new RemotingFriendlyEvent<SettingsChangedEventArgs>();
			LogChanged = new RemotingFriendlyEvent<LogChangedEventArgs>();
		}

		public RemotingFriendlyEvent<InfoChangedEventArgs> InfoChanged { get; private set; }
		public RemotingFriendlyEvent<StatisticsCreatedEventArgs> StatisticsCreated { get; private set; }
		public RemotingFriendlyEvent<SettingsChangedEventArgs> SettingsChangedAutonomously { get; private set; }
		public RemotingFriendlyEvent<LogChangedEventArgs> LogChanged { get; private set; }

		// ---------------------------------------------------------------------

		public Information GetInformation()
		{
			return Device.Instance.Information;
		}

		public Settings GetSettings()
		{
			// FreezeForSerialization is called on the object DeepClone returns rather than on
			// Device.Instance.Settings itself.
			var clone = (Device.Instance.Settings.DeepClone() as Settings);
			clone.Pipeline.FreezeForSerialization();
			return clone;
		}

		public DynamicSettings GetDynamicSettings()
		{
			return Device.Instance.DynamicSettings.DeepClone() as DynamicSettings;
		}

		public Settings GetDefaultSettings()
		{
			Settings clone = (Device.Instance.DefaultSettings.DeepClone() as Settings);
			clone.Pipeline.FreezeForSerialization();
			return clone;
		}

		public DynamicSettings GetDefaultDynamicSettings()
		{
			return Device.Instance.DefaultDynamicSettings.DeepClone() as DynamicSettings;
		}

		public LogMessage[] GetInitLog()
		{
			return Device.Instance.CompleteInitLog();
		}

		public Tuple<AggregateResult, Settings> SetSettings(Settings settings, SettingsExtraData extraData, string userName, string ipAddress)
		{
			var result = default(Tuple<AggregateResult, Settings>);
			const string operationFailedMessage = "SetSettings failed";
			try
			{
				// A null settings object or pipeline skips the unfreeze step and is still passed
				// to the device.
				if (!(null == settings || null == settings.Pipeline))
				{
					settings.Pipeline.UnfreezeFromSerialization();
				}
				// .Result blocks this remoting call until the asynchronous set finishes; a faulted
				// task surfaces as an AggregateException and lands in the catch below.
				result = Device.Instance.SetSettingsAsync(settings, extraData, userName, ipAddress).Result;
				// The returned settings are frozen again so they travel back the same way
				// GetSettings output does; a null result, settings or pipeline is returned as is.
				if (!(null == result || null == result.Item2 || null == result.Item2.Pipeline))
				{
					result.Item2.Pipeline.FreezeForSerialization();
				}
			}
			catch (Exception ex)
			{
				Log.Error(operationFailedMessage, ex);
				// ex + "" yields the exception's ToString text, with "No Details" used only when
				// that is blank; Item2 is null here, so callers must check the result before using
				// the settings.
				result = new Tuple<AggregateResult, Settings>(new AggregateResult(ResultValue.RemotingFailed, nameof(RemoteDeviceServer), string.IsNullOrWhiteSpace(ex + "") ? "No Details" : ex + ""), null);
			}
			return result;
		}

		public Tuple<Result, int, DynamicSettings> SetInputGain(int portIndex, int gain)
		{
			const string operationFailedMessage = "SetInputGain failed";
			try
			{
				// The device's own tuple is returned directly; only an exception is replaced by a
				// RemotingFailed result.
				return Device.Instance.SetInputGain(portIndex, gain);
			}
			catch (Exception ex)
			{
				Log.Error(operationFailedMessage, ex);
				// On failure the gain slot is 0 and the dynamic settings are null, not the
				// requested values.
				return new Tuple<Result, int, DynamicSettings>(new Result(ResultValue.RemotingFailed, nameof(RemoteDeviceServer), string.IsNullOrWhiteSpace(ex + "") ? "No Details" : ex + ""), 0, null);
			}
		}

		public Tuple<Result, bool, DynamicSettings> SetInputMute(int portIndex, bool enable)
		{
			const string operationFailedMessage = "SetInputMute failed";
			try
			{
				return Device.Instance.SetInputMute(portIndex, enable);
			}
			catch (Exception ex)
			{
				Log.Error(operationFailedMessage, ex);
				// Same failure shape as the gain and volume setters, with false in place of the
				// mute state.
				return new Tuple<Result, bool, DynamicSettings>(new Result(ResultValue.RemotingFailed, nameof(RemoteDeviceServer), string.IsNullOrWhiteSpace(ex + "") ? "No Details" : ex + ""), false, null);
			}
		}

		public Tuple<Result, int, DynamicSettings> SetOutputVolume(int portIndex, int volume)
		{
			const string operationFailedMessage = "SetOutputVolume failed";
			try
			{
				return Device.Instance.SetOutputVolume(portIndex, volume);
			}
			catch (Exception ex)
			{
				Log.Error(operationFailedMessage, ex);
				return new Tuple<Result, int, DynamicSettings>(new Result(ResultValue.RemotingFailed, nameof(RemoteDeviceServer), string.IsNullOrWhiteSpace(ex + "") ? "No Details" : ex + ""), 0, null);
			}
		}

		public Tuple<Result, bool, DynamicSettings> SetOutputMute(int portIndex, bool enable)
		{
			const string operationFailedMessage = "SetOutputMute failed";
			try
			{
				return Device.Instance.SetOutputMute(portIndex, enable);
			}
			catch (Exception ex)
			{
				Log.Error(operationFailedMessage, ex);
				return new Tuple<Result, bool, DynamicSettings>(new Result(ResultValue.RemotingFailed, nameof(RemoteDeviceServer), string.IsNullOrWhiteSpace(ex + "") ? "No Details" : ex + ""), false, null);
			}
		}

		public void StartDeviceThread()
		{
			Device.Instance.StartDeviceThread();
		}

		public void Attach()
		{
			// Each Attach adds another subscription, so calling it twice without Detach makes
			// every device event signal remote clients twice; Detach removes one subscription per
			// handler per call.
			Device.Instance.InfoChanged += InfoChangedEventHandler;
			Device.Instance.StatisticsCreated += StaticticsCreatedEventHandler;
			Device.Instance.SettingsChangedAutonomously += SettingsChangedAutonomouslyEventHandler;
			Device.Instance.LogChanged += LogCreatedEventHandler;
		}

		public void Detach()
		{
			Device.Instance.InfoChanged -= InfoChangedEventHandler;
			Device.Instance.StatisticsCreated -= StaticticsCreatedEventHandler;
			Device.Instance.SettingsChangedAutonomously -= SettingsChangedAutonomouslyEventHandler;
			Device.Instance.LogChanged -= LogCreatedEventHandler;
		}

		public override object InitializeLifetimeService() // Keep This Member to Have Persistent Remoting Channels
		{
			// A null lease gives this object an infinite remoting lifetime, so an idle client does
			// not lose it.
			return null;
		}

		public Result GrabVideoInputFrame(int portIndex, string filePath, ImageFileFormat imageFileFormat)
		{
			return Device.Instance.GrabVideoInputFrame(portIndex, filePath, imageFileFormat);
		}

		public Result SetUserAction(Guid moduleID, UserAction userAction)
		{
			return Device.Instance.SetUserAction(moduleID, userAction);
		}

		public Tuple<Result, UserAction> GetUserAction(Guid moduleID)
		{
			return Device.Instance.GetUserAction(moduleID);
		}

		public List<StartableModuleInfo> GetStartableModulesInfo()
		{
			return Device.Instance.GetStartableModulesInfo();
		}

		public Result Eject(string id)
		{
			return Device.Instance.Eject(id);
		}

		public StreamPrivateInformationList GetStreamPrivateInformationList()
		{
			return Device.Instance.GetStreamPrivateInformationList();
		}

		public bool SetBlackBurstSettings(GenlockSettings genlockSettings)
		{
			return Device.Instance.SetBlackBurstSettings(genlockSettings);
		}

		public Result SetTallyState(int index, bool enabled)
		{
			return Device.Instance.SetTallyState(index, enabled);
		}

		public Tuple<Result, DynamicSettings> SetSyncSettings(SyncGroupDynamicSettings syncSettings)
		{
			return Device.Instance.SetSyncSettings(syncSettings);
		}

		/// <summary>
		/// The logger is named after the declaring type found through reflection; the setters log
		/// their operation name together with the exception.
		/// </summary>
		private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType));

		private void StaticticsCreatedEventHandler(object sender, StatisticsCreatedEventArgs e)
		{
			// Handlers pass this server, not the device, as sender, so remote subscribers see the
			// remoting object as the source.
			StatisticsCreated.Signal(this, e);
		}

		private void InfoChangedEventHandler(object sender, InfoChangedEventArgs e)
		{
			InfoChanged.Signal(this, e);
		}

		private void SettingsChangedAutonomouslyEventHandler(object sender, SettingsChangedEventArgs e)
		{
			// Only settings that carry a pipeline are replaced by a frozen clone in new event
			// args; other args, including those with null Settings, are forwarded unchanged.
			if (e.Settings != null && e.Settings.Pipeline != null)
			{
				var pipelineClone = e.Settings.DeepClone() as Settings;
				pipelineClone.Pipeline.FreezeForSerialization();
				SettingsChangedAutonomously.Signal(this, new SettingsChangedEventArgs(pipelineClone));
			}
			else
			{
				SettingsChangedAutonomously.Signal(this, e);
			}
		}

		private void LogCreatedEventHandler(object sender, LogChangedEventArgs e)
		{
			LogChanged.Signal(this, e);
		}
	}

	#endregion
}
