using System;
using System.Collections.Generic;

using Utilities.Device;

using QUALETRO.Types;

namespace QUALETRO.Device.Remoting.Types
{
	/// <summary>
	/// All event args are sent by value, so each handler gets its own copy rather than the server's
	/// object.
	/// </summary>
	public interface IRemoteDeviceServer
	{
		/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Information"/> has changed.</summary>
		RemotingFriendlyEvent<InfoChangedEventArgs> InfoChanged { get; }

		/// <summary>A new <see cref="Statistics"/> snapshot has been acquired.</summary>
		RemotingFriendlyEvent<StatisticsCreatedEventArgs> StatisticsCreated { get; }

		/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Settings"/> have been changed autonomously.</summary>
		RemotingFriendlyEvent<SettingsChangedEventArgs> SettingsChangedAutonomously { get; }

		/// <summary>The <see cref="RemoteDeviceServer"/>'s <see cref="Log"/> has changed.</summary>
		RemotingFriendlyEvent<LogChangedEventArgs> LogChanged { get; }


		#region Backwards compatibility

		Information GetInformation();
		Settings GetSettings();
		DynamicSettings GetDynamicSettings();

		/// <returns>[0] <see cref="AggregateResult"/>
		/// 
		/// [1] The Actual <see cref="Settings"/> applied (in case the required <see cref="Settings"/> had to be adjusted).</returns>
		Tuple<AggregateResult, Settings> SetSettings(Settings settings, SettingsExtraData extraData, string userName, string ipAddress);

		/// <returns>[0] <see cref="Result"/>
		/// 
		/// [1] The actual gain applied.
		/// 
		/// [2] The settings changed to apply the gain.</returns>
		Tuple<Result, int, DynamicSettings> SetInputGain(int portIndex, int gain);

		/// <returns>[0] <see cref="Result"/>
		/// 
		/// [1] Whether the input is muted.
		/// 
		/// [2] The settings changed to apply the mute.</returns>
		Tuple<Result, bool, DynamicSettings> SetInputMute(int portIndex, bool enable);

		/// <returns>[0] <see cref="Result"/>
		/// 
		/// [1] The actual volume applied.
		/// 
		/// [2] The settings changed to apply the volume.</returns>
		Tuple<Result, int, DynamicSettings> SetOutputVolume(int portIndex, int volume);

		/// <returns>[0] <see cref="Result"/>
		/// 
		/// [1] Whether output is muted.
		/// 
		/// [2] The settings changed to apply the mute.</returns>
		Tuple<Result, bool, DynamicSettings> SetOutputMute(int portIndex, bool enable);


		LogMessage[] GetInitLog();
		#endregion

		/// <summary>
		/// Events are raised only once the device thread is running.
		/// </summary>
		void StartDeviceThread();

		/// <summary>Gets the device's default settings</summary>
		/// <returns>Default settings</returns>
		Settings GetDefaultSettings();

		/// <summary>Gets the device's default dynamic settings</summary>
		/// <returns>Default dynamic settings</returns>
		DynamicSettings GetDefaultDynamicSettings();

		/// <summary>Eject the specified medium.</summary>
		/// <returns>A <see cref="Result"/>.</returns>
		Result Eject(string id);	

		/// <summary>
		/// The frame is written to filePath in the given format. The call returns a Result, so
		/// failures come back in the Result rather than as a thrown exception.
		/// </summary>
		Result GrabVideoInputFrame(int portIndex, string filePath, ImageFileFormat imageFileFormat);

		Result SetUserAction(Guid moduleID, UserAction userAction);
		/// <summary>
		/// The UserAction is meaningful only when the Result reports success.
		/// </summary>
		Tuple<Result, UserAction> GetUserAction(Guid moduleID);

		List<StartableModuleInfo> GetStartableModulesInfo();

		/// <summary>
		/// Gives the global net channel port and the private details of each stream, such as copy
		/// protection and ports.
		/// </summary>
		StreamPrivateInformationList GetStreamPrivateInformationList();

		/// <summary>Sets the genlock (black burst) output.</summary>
		/// <returns>true when the device took the settings</returns>
		bool SetBlackBurstSettings(GenlockSettings genlockSettings);

		Result SetTallyState(int index, bool enabled);

		/// <returns>[0] <see cref="Result"/>
		/// 
		/// [1] The settings changed to keep the sync group settings.</returns>
		Tuple<Result, DynamicSettings> SetSyncSettings(SyncGroupDynamicSettings syncSettings);
	}

	public interface IRemoteDeviceServerFactory
	{
		/// <summary>The created <see cref="IRemoteDeviceServer"/> object.</summary>
		IRemoteDeviceServer Instance { get; }
	}
}
