namespace CommandCenter.Services
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using Microsoft.Extensions.Logging;
	using QUALETRO;
	using QUALETRO.Types;
	using QUALETRO.Types.Decoder;
	using QUALETRO.WebServiceModel;
	using TallaBex;
	using Context = QUALETRO.Types.Context;
	using Credentials = TallaBex.Credentials;

	/// <summary>
	/// Device service used to call the IRemoteController.
	/// </summary>
	public class DeviceService : IDeviceService, IDisposable
	{
		private readonly ILogger<DeviceService> logger;
		private readonly IProgressHandler progressHandlerService;
		private UnitSnapshot lastUnitSnapshot;
		private Credentials userCredentials;
		private CancellationTokenSource tokenSource;
		private SV2UserPrivileges userPrivileges = new SV2UserPrivileges();

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceService"/> class.
		/// </summary>
		public DeviceService(IProgressHandler progressHandlerService, ILogger<DeviceService> logger)
		{
			this.logger = logger;
			this.logger.LogInformation("DeviceService entered constructor.");
			this.progressHandlerService = progressHandlerService;
			this.tokenSource = new CancellationTokenSource();
			const int maxRetries = 10;
			for (var i = 0; i < maxRetries; i++)
			{
				// Keeps the last snapshot the monitor lists, so with several units this service
				// binds to the final one enumerated.
				foreach (var snapshot in UnitAccess.Instance.Monitor.Units)
				{
					this.lastUnitSnapshot = snapshot;
				}
				// Stops retrying only once a snapshot has a non-null Context. A snapshot without
				// one does not count as ready.
				if (this.lastUnitSnapshot?.Context != null)
				{
					break;
				}
				// Blocks synchronously for one second between attempts, because a constructor
				// cannot await.
				Task.Delay(1000).Wait();
			}
			// Both events go to the same handler. UnitChangedCallback tells them apart by
			// ProgressType, not by which event fired. They are joined once the snapshot it compares
			// with is there.
			this.progressHandlerService.UnitChanged += this.UnitChangedCallback;
			this.progressHandlerService.UserTableChanged += this.UnitChangedCallback;
		}

		/// <summary>
		/// Callback when the device context is changed.
		/// </summary>
		public event Action<Context> ContextChanged;

		/// <summary>
		/// Callback when the unit responsiveness has changed.
		/// </summary>
		public event Action<UnitResponsiveness> UnitStatusChanged;

		/// <summary>
		/// Callback when settings were applied.
		/// </summary>
		public event Action<Result, Context> ApplyResult;

		/// <summary>
		/// Callback when the user table has been refreshed.
		/// </summary>
		public event Action UserTableUpdate;

		/// <inheritdoc/>
		public Settings DeviceDefaultSettings
		{
			get
			{
				return this.lastUnitSnapshot.DefaultSettings as Settings;
			}
		}

		/// <inheritdoc/>
		public UnitResponsiveness UnitStatus
		{
			get
			{
				return this.lastUnitSnapshot.Responsiveness;
			}
		}

		/// <inheritdoc/>
		public int SubSystemID
		{
			get
			{
				return this.LastContext.Info.SubsystemID;
			}
		}

		/// <inheritdoc/>
		public UnitCapabilities Capabilities
		{
			get
			{
				return this.lastUnitSnapshot.Capabilities;
			}
		}

		/// <inheritdoc/>
		public Credentials UserCredentials
		{
			get
			{
				return this.userCredentials;
			}

			// Reassigning the same reference does nothing. A new value starts a privilege lookup
			// in the background and raises UserTableUpdate after it completes, so the setter
			// returns before the lookup finishes.
			set
			{
				if (this.userCredentials != value)
				{
					this.userCredentials = value;
					Task.Run(async () =>
					{
						// The result of this lookup is discarded, so userPrivileges keeps its
						// initial empty instance. An exception in this background task is not
						// observed by the setter's caller.
						await this.GetUserPrivilegesAsync(this.userCredentials, this.tokenSource.Token);
						this.UserTableUpdate?.Invoke();
					});
				}
			}
		}

		/// <inheritdoc/>
		public SV2UserPrivileges UserPrivileges
		{
			get
			{
				return this.userPrivileges;
			}
		}

		/// <inheritdoc/>
		public Context LastContext
		{
			get
			{
				return this.lastUnitSnapshot.Context as Context;
			}
		}

		/// <inheritdoc/>
		public string Uuid
		{
			get
			{
				return this.lastUnitSnapshot.Uuid;
			}
		}

		/// <inheritdoc/>
		public Uri Uri
		{
			get
			{
				return this.lastUnitSnapshot.Uri;
			}
		}

		/// <summary>
		/// Creates Admin user.
		/// </summary>
		/// <param name="userCredentials">The username and password to be created.</param>
		/// <param name="token">The token.</param>
		public async Task<Result> CreateFirstAdminAsync(Credentials userCredentials, CancellationToken token)
		{
			// The credentials are stored before the call, so they stay in use for later requests
			// even if creating the admin fails.
			this.userCredentials = userCredentials;
			var result = await UnitAccess.Instance.SV2Controller.CreateFirstAdminWithCurrentUserAsync(this.Uuid, this.Uri, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Disposes the object and any subscriptions.
		/// </summary>
		public void Dispose()
		{
			this.tokenSource.Cancel();
			this.tokenSource.Dispose();
			this.progressHandlerService.UnitChanged -= this.UnitChangedCallback;
			this.progressHandlerService.UserTableChanged -= this.UnitChangedCallback;
		}

		/// <inheritdoc/>
		public async Task<SV2UserPrivileges> GetUserPrivilegesAsync(Credentials credentialsToValidate, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.GetUserPrivilegesAsync(this.Uuid, this.Uri, credentialsToValidate, token);
			return result;
		}

		/// <inheritdoc/>
		public async Task<Result> SetSettingsAsync(Settings newSettings, SettingsExtraData newExtraData, CancellationToken token)
		{
			// The pipeline dump is diagnostic only. Any failure while printing it is logged and
			// does not stop the settings from being sent.
			try
			{
				this.PrintPipeline(newSettings.Pipeline);
			}
			catch (Exception e)
			{
				this.logger.LogError(e.ToString());
			}

			var result = await UnitAccess.Instance.SV2Controller.SetSettingsAsync(this.Uuid, this.Uri, newSettings, newExtraData, token, this.userCredentials);
			// Item2 may be null, so subscribers to ApplyResult can receive a null context.
			// DeviceTimeService.UpdateTime returns early in that case.
			var contextToApply = result.Item2?.Context as Context;
			// ApplyResult fires whether or not the apply succeeded. Subscribers must check the
			// Result themselves.
			this.ApplyResult?.Invoke(result.Item1, contextToApply);

			return result.Item1;
		}

		/// <summary>
		/// Sets the user password.
		/// </summary>
		/// <param name="userToUpdate">The name of the user to update.</param>
		/// <param name="newPassword">The new password for the userToUpdate.</param>
		/// <param name="token">The token to cancel the request.</param>
		public async Task<Result> ChangeUserPasswordAsync(Credentials userToUpdate, string newPassword, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.ChangeUserPasswordAsync(this.Uuid, this.Uri, this.userCredentials, userToUpdate.UserName, newPassword, token);
			return result;
		}

		/// <inheritdoc/>
		public async Task<Result> DeleteLogFilesAsync(LogFileType logType, CancellationToken token, TimeSpan transferChunkTimeout)
		{
			var result = await UnitAccess.Instance.SV2Controller.DeleteLogFilesAsync(this.Uuid, this.Uri, logType, token, transferChunkTimeout, this.userCredentials);
			return result;
		}

		/// <inheritdoc/>
		public async Task<AggregateResult> DownloadLogFilesAsync(string localFolder, LogFileType logType, CancellationToken token, IProgress<DownloadFileProgressInfo> progress, TimeSpan transferChunkTimeout)
		{
			var result = await UnitAccess.Instance.SV2Controller.DownloadLogFilesAsync(this.Uuid, this.Uri, localFolder, logType, token, progress, transferChunkTimeout, this.userCredentials);
			return result;
		}

		/// <inheritdoc/>
		public async Task<Result> EjectStorageAsync(string storageId, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.EjectAsync(this.Uuid, this.Uri, storageId, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Sets the live tally of this instance to the specified settings.
		/// </summary>
		/// <param name="liveTallySettings">The live tally settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<EnableLiveModeResponse> EnableLiveTallySelfAsync(EnableLiveModeRequest liveTallySettings, CancellationToken token)
		{
			var result = await this.EnableLiveTallyAsync(this.Uri, liveTallySettings, token);
			return result;
		}

		/// <summary>
		/// Sets the live tally of the device at the specified address to the specified settings.
		/// </summary>
		/// <param name="otherDevice">The address of the device we want to control tally for.</param>
		/// <param name="liveTallySettings">The live tally settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<EnableLiveModeResponse> EnableLiveTallyAsync(Uri otherDevice, EnableLiveModeRequest liveTallySettings, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.EnableLiveTallyAsync(otherDevice, liveTallySettings, token, this.userCredentials);
			return result;
		}

		/// <inheritdoc />
		public async Task ForceRebootAsync(string physicalAddress, Uri uri)
		{
			// Sends the reboot to the given address and uri rather than this unit's Uri. It passes
			// no credentials.
			await UnitAccess.Instance.SV2Controller.ForceRebootAsync(physicalAddress, uri, this.Uuid);
		}

		/// <summary>
		/// Gets the user table from the remote device.
		/// </summary>
		/// <param name="token">The cancellation token.</param>
		/// <returns>The list of users.</returns>
		public async Task<List<User>> GetUsersAsync(CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.GetUsersAsync(this.Uuid, this.Uri, this.userCredentials, token);
			return result;
		}

		/// <summary>
		/// Determines if the default admin account is active.
		/// </summary>
		/// <param name="token">The token to cancel the call.</param>
		/// <returns>True is the default admin account is active.</returns>
		public async Task<bool> IsDefaultAdminAccountActiveAsync(CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.IsDefaultAdminAccountActiveAsync(this.Uuid, this.Uri, token);
			return result;
		}

		/// <inheritdoc/>
		public async Task<Result> RebootAsync(CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.RebootAsync(this.Uuid, this.Uri, token, this.userCredentials);
			return result;
		}

		/// <inheritdoc/>
		public async Task<Result> ResetSettingsAsync(CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.ResetSettingsAsync(this.Uuid, this.Uri, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Registers tallies for the current device.
		/// </summary>
		/// <param name="settings">The settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<RegisterTallyResponse> RegisterTallySelfAsync(RegisterTallyRequest settings, CancellationToken token)
		{
			var result = await this.RegisterTallyAsync(this.Uri, settings, token);
			return result;
		}

		/// <summary>
		/// Registers tallies in the specified device.
		/// </summary>
		/// <param name="otherDevice">The device Uri we want to control tally for.</param>
		/// <param name="settings">The settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<RegisterTallyResponse> RegisterTallyAsync(Uri otherDevice, RegisterTallyRequest settings, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.RegisterTallyAsync(otherDevice, settings, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// UnRegisters tallies for the current device.
		/// </summary>
		/// <param name="settings">The settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<UnRegisterTallyResponse> UnRegisterTallySelfAsync(UnRegisterTallyRequest settings, CancellationToken token)
		{
			var result = await this.UnRegisterTallyAsync(this.Uri, settings, token);
			return result;
		}

		/// <summary>
		/// UnRegisters tallies in the specified device.
		/// </summary>
		/// <param name="otherDevice">The device Uri we want to control tally for.</param>
		/// <param name="settings">The settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<UnRegisterTallyResponse> UnRegisterTallyAsync(Uri otherDevice, UnRegisterTallyRequest settings, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.UnRegisterTallyAsync(otherDevice, settings, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Sets the audio input gain.
		/// </summary>
		/// <param name="portIndex">The port index to set the gain for.</param>
		/// <param name="gain">The gain to be set.</param>
		/// <param name="token">The cancellation token.</param>
		/// <returns>The result.</returns>
		public async Task<System.Tuple<QUALETRO.Types.Result, int>> SetAudioInputGainAsync(int portIndex, int gain, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetAudioInputGain(this.Uuid, this.Uri, portIndex, gain, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Mute audio input.
		/// </summary>
		/// <param name="portIndex">The port index to mute for.</param>
		/// <param name="mute">The mute value.</param>
		/// <param name="token">The cancellation token.</param>
		/// <returns>The result.</returns>
		public async Task<Result> SetAudioInputMudeAsync(int portIndex, bool mute, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetAudioInputMute(this.Uuid, this.Uri, portIndex, mute, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Sets the audio output volume.
		/// </summary>
		/// <param name="portIndex">The port index to set the volume for.</param>
		/// <param name="volume">The volume to be set.</param>
		/// <param name="token">The cancellation token.</param>
		/// <returns>The result.</returns>
		public async Task<System.Tuple<QUALETRO.Types.Result, int>> SetAudioOuputVolumeAsync(int portIndex, int volume, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetAudioOuputVolume(this.Uuid, this.Uri, portIndex, volume, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Mute audio output.
		/// </summary>
		/// <param name="portIndex">The port index to mute for.</param>
		/// <param name="mute">The mute value.</param>
		/// <param name="token">The cancellation token.</param>
		/// <returns>The result.</returns>
		public async Task<Result> SetAudioOutputMuteAsync(int portIndex, bool mute, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetAudioOutputMute(this.Uuid, this.Uri, portIndex, mute, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Sets the tally state in the specified device.
		/// </summary>
		/// <param name="settings">The settings to apply.</param>
		/// <param name="token">The token to request cancellation.</param>
		/// <returns>The result.</returns>
		public async Task<SetTallyStatusResponse> SetTallyStateAsync(SetTallyStatusRequest settings, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetTallyStateAsync(this.Uri, settings, token, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Sets the time sync settings.
		/// </summary>
		/// <param name="settings">The settings.</param>
		/// <param name="token">The token.</param>
		/// <param name="otherDevice">Optional other device uri.</param>
		/// <returns>The save sync settings response.</returns>
		public async Task<SaveSyncSettingsResponse> SetTimesyncSettingsAsync(SaveSyncSettingsRequest settings, CancellationToken token, Uri otherDevice = null)
		{
			// A null otherDevice targets this unit. Otherwise the same request goes to the given
			// uri, using this unit's credentials.
			if (otherDevice == null)
			{
				var result = await UnitAccess.Instance.SV2Controller.SyncDevice(this.Uri, settings, token, this.userCredentials);
				return result;
			}
			else
			{
				var result = await UnitAccess.Instance.SV2Controller.SyncDevice(otherDevice, settings, token, this.userCredentials);
				return result;
			}
		}

		/// <summary>
		/// Invokes the functions to delete, modify and add new users.
		/// </summary>
		/// <param name="userEdits">The changes to be executed.</param>
		/// <returns>Aggregate results of the user changes.</returns>
		public async Task<Tuple<AggregateResult, List<User>>> SetUserPermissions(List<UserEdition> userEdits, CancellationToken token)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetUsersAsync(this.Uuid, this.Uri, this.userCredentials, userEdits, token);
			return result;
		}

		/// <summary>
		/// Set a new system time.
		/// </summary>
		/// <param name="time">The new system time.</param>
		/// <returns>The result.</returns>
		public async Task<Result> SetDeviceTime(SystemTime time, CancellationToken cancellationToken)
		{
			var result = await UnitAccess.Instance.SV2Controller.SetTimeAsync(this.Uuid, this.Uri, time, cancellationToken, this.userCredentials);
			return result;
		}

		/// <summary>
		/// Generates a new log file package.
		/// </summary>
		/// <returns>The result.</returns>
		public async Task<CreateLogPackageResponse> GenerateLogPackage(QUALETRO.Types.LogFileType logType, CancellationToken token)
		{
			var response = await UnitAccess.Instance.SV2Controller.GenerateLogPackage(this.Uuid, this.Uri, logType, token, this.UserCredentials);
			return response;
		}

		/// <summary>
		/// UploadLogoAsync
		/// </summary>
		public async Task<Result> AddNewLogo(CommandCenter.Data.LogoFile newLogo)
		{
			// Only an exact empty string is rejected. Null FileName or FileBase64String values
			// pass this check.
			if (newLogo != null && newLogo.FileName != string.Empty && newLogo.FileBase64String != string.Empty)
			{
				// This local source is never cancelled, so the upload can only end on its own or
				// by failing.
				var tokenSource = new CancellationTokenSource();
				var uploadLogoRequest = new UploadLogoRequest(newLogo.LogoName, newLogo.FileBase64String);
				var uploadLogoResult = await UnitAccess.Instance.SV2Controller.UploadLogo(this.Uri, uploadLogoRequest, tokenSource.Token, this.UserCredentials);

				return uploadLogoResult.Result;
			}

			// Invalid input returns an error result instead of throwing.
			return new AggregateResult(ResultValue.OperationFailed, "AddNewLogo", "Logo information are invalid.");
		}

		/// <summary>
		/// DeleteLogoAsync
		/// </summary>
		public async Task<Result> RemoveLogo(CommandCenter.Data.LogoFile logo)
		{
			if (logo != null && logo.FileName != string.Empty)
			{
				var tokenSource = new CancellationTokenSource();
				var deleteLogoRequest = new DeleteLogoRequest(logo.LogoName);
				var deleteLogoResponse = await UnitAccess.Instance.SV2Controller.DeleteLogo(this.Uri, deleteLogoRequest, tokenSource.Token, this.UserCredentials);

				return deleteLogoResponse.Result;
			}

			return new AggregateResult(ResultValue.OperationFailed, "RemoveLogo", "Logo information are invalid.");
		}

		/// <inheritdoc />
		public async Task<GetIOConfigResponse> GetIOconfig(CancellationToken token)
		{
			var getIOConfigRequest = new GetIOConfigRequest();
			var getIOConfigResponse = await UnitAccess.Instance.SV2Controller.GetIOConfig(this.Uri, getIOConfigRequest, token, this.UserCredentials);

			return getIOConfigResponse;
		}

		/// <inheritdoc />
		public async Task<SetIOConfigResponse> SetIOConfig(int ioConfig)
		{
			// No caller token is accepted. The request runs with a source that nothing cancels.
			var tokenSource = new CancellationTokenSource();
			var setIOConfigRequest = new SetIOConfigRequest(ioConfig);
			var setIOConfigResponse = await UnitAccess.Instance.SV2Controller.SetIOConfig(this.Uri, setIOConfigRequest, tokenSource.Token, this.UserCredentials);

			return setIOConfigResponse;
		}

		/// <inheritdoc />
		public async Task<Result> ClearInfoLogs()
		{
			var tokenSource = new CancellationTokenSource();
			var deleteInfoLogsRequest = new DeleteInfoLogsRequest();
			var deleteInfoLogsResponse = await UnitAccess.Instance.SV2Controller.DeleteInfoLogs(this.Uri, deleteInfoLogsRequest, tokenSource.Token, this.UserCredentials);

			return deleteInfoLogsResponse.Result;
		}

		/// <inheritdoc />
		public async Task<GetInfoLogsResponse> GetInfoLogs(CancellationToken token)
		{
			var getInfoLogsRequest = new GetInfoLogsRequest();
			var getInfoLogsResponse = await UnitAccess.Instance.SV2Controller.GetInfoLogs(this.Uri, getInfoLogsRequest, token, this.UserCredentials);

			return getInfoLogsResponse;
		}

		/// <summary>
		/// Replaces the cached snapshot only when something relevant changed, then raises one event
		/// per kind of change. All events fire after the snapshot is swapped, so handlers read the
		/// new state.
		/// </summary>
		private void UnitChangedCallback(UnitProgressSnapshot obj)
		{
			var shouldUpdateContext = false;
			var shouldUpdateResponsiveness = false;
			var shouldUpdateUsers = false;
			if (obj.ProgressType == UnitSnapshotProgressType.ResponsivenessAndContext)
			{
				// Compares by reference. A null incoming context never replaces the cached one,
				// and it never raises ContextChanged.
				shouldUpdateContext = this.lastUnitSnapshot.Context != obj.Snapshot.Context && obj.Snapshot.Context != null;
				// A responsiveness change alone still replaces the whole snapshot, including its
				// context.
				shouldUpdateResponsiveness = this.lastUnitSnapshot.Responsiveness != obj.Snapshot.Responsiveness;
			}
			else if (obj.ProgressType == UnitSnapshotProgressType.UsersAvailable || obj.ProgressType == UnitSnapshotProgressType.Users)
			{
				shouldUpdateUsers = true;
			}

			if (shouldUpdateContext || shouldUpdateResponsiveness || shouldUpdateUsers)
			{
				this.lastUnitSnapshot = obj.Snapshot;
				if (shouldUpdateContext)
				{
					this.ContextChanged?.Invoke(this.lastUnitSnapshot.Context as Context);
				}

				if (shouldUpdateResponsiveness)
				{
					this.UnitStatusChanged?.Invoke(this.UnitStatus);
				}

				if (shouldUpdateUsers)
				{
					this.UserTableUpdate?.Invoke();
				}
			}
		}

		private void PrintPipeline(Pipeline pipeline)
		{
			this.logger.LogInformation(string.Format("====    Begin pipeline print out    ===="));
			foreach (var module in pipeline.Modules)
			{
				if (Pipeline.IsANetReceiverModule(module) || Pipeline.IsACaptureModule(module))
				{
					var lines = this.PrintDownstreamConnections(module);
					for (var i = 0; i < lines.Length; i++)
					{
						this.logger.LogInformation(lines[i]);
					}
				}
			}

			this.logger.LogInformation(string.Format("====    End pipeline print out    ===="));
		}

		/// <summary>
		/// Builds one text line per path from this module down to its leaf modules. The first line
		/// starts with this module's label, and later lines are indented under it. Example: a
		/// module "A (1)" whose output feeds "B (2)" and "C (3)" yields "A (1)  =&gt;  B (2)" and
		/// then "  |&gt;  " padded to the width of "A (1)  =&gt;  " followed by "C (3)".
		/// </summary>
		private string[] PrintDownstreamConnections(IModule module)
		{
			var lines = new List<string>();

			// A module can match IOutModule or IOutModules. The single-output branch is checked
			// first and wins if both match.
			var moduleWithOneOutput = module as IOutModule;
			var moduleWithMoreThanOneOutput = module as IOutModules;

			var moduleType = string.Empty;
			if (Pipeline.IsAStreamerModule(module))
			{
				// Streamer is checked before net receiver, so a module that is both is labelled by
				// its streamer type.
				moduleType = StreamerHelper.GetStreamerType(module);
			}
			else if (Pipeline.IsANetReceiverModule(module))
			{
				moduleType = NetReceiverHelper.GetNetReceiverType(module);
			}
			else
			{
				moduleType = module.GetType().Name;
			}

			var myLine = string.Format("{0} ({1})", moduleType, module.ModuleID);

			// This padding accounts for the two spaces on each side of the => string.
			var spacePadding = myLine.Length + 6;

			if (moduleWithOneOutput != null)
			{
				// Recursion has no depth or cycle guard, so the module graph must be acyclic.
				var downstreamLines = this.PrintDownstreamConnections(moduleWithOneOutput.Out);
				for (var i = 0; i < downstreamLines.Length; i++)
				{
					// The first line is next to the current line.
					if (i == 0)
					{
						lines.Add(myLine + "  =>  " + downstreamLines[i]);
					}
					else
					{
						lines.Add("  |>  ".PadLeft(spacePadding) + downstreamLines[i]);
					}
				}
			}
			else if (moduleWithMoreThanOneOutput != null)
			{
				var workingMyLine = myLine + "  =>  ";
				for (var moduleIndex = 0; moduleIndex < moduleWithMoreThanOneOutput.Outs.Count; moduleIndex++)
				{
					var downstreamLines = this.PrintDownstreamConnections(moduleWithMoreThanOneOutput.Outs[moduleIndex]);
					for (var i = 0; i < downstreamLines.Length; i++)
					{
						// The first line is next to the current line.
						if (i == 0 && moduleIndex == 0)
						{
							lines.Add(workingMyLine + downstreamLines[i]);
						}
						else
						{
							lines.Add("  |>  ".PadLeft(spacePadding) + downstreamLines[i]);
						}
					}
				}
			}
			else
			{
				// A module with no outputs ends the path.
				lines.Add(myLine);
			}

			return lines.ToArray();
		}
	}
}
