/*
 * Declares the asynchronous contract for controlling one unit: read-only state such as status,
 * identity, capabilities and last context, settable user credentials, and operations for settings,
 * users, logs, storage, tally, audio, time, logos and IO configuration. Its events carry the same
 * types as UnitStatus and LastContext, an apply Result paired with its Context, and a bare
 * user-table signal. Operations report through Task results such as Result, AggregateResult,
 * tuples or response objects, and most accept a CancellationToken.
 */
using CommandCenter.Data;
using Newtonsoft.Json;
using QUALETRO;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using TallaBex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Credentials = TallaBex.Credentials;
namespace CommandCenter.Services
{
    public interface IDeviceService
    {
        public event Action<Context> ContextChanged;
        public event Action<UnitResponsiveness> UnitStatusChanged;
        public event Action<Result, Context> ApplyResult;
        public event Action UserTableUpdate;
        public Settings DeviceDefaultSettings { get; }
        public UnitResponsiveness UnitStatus { get; }
        public int SubSystemID { get; }
        public string? Uuid { get; }
        public Uri? Uri { get; }
        public UnitCapabilities Capabilities { get; }
        /// <summary>
        /// Settable, unlike the read-only nullable UserPrivileges; GetUserPrivilegesAsync takes the
        /// credentials to check as an argument, so validating them does not require assigning this
        /// property first.
        /// </summary>
        public Credentials? UserCredentials { get; set; }
        public SV2UserPrivileges? UserPrivileges { get; }
        public Context? LastContext { get; }
        public Task<Result> SetSettingsAsync(Settings newSettings, SettingsExtraData newExtraData, CancellationToken token);
        public Task<SV2UserPrivileges> GetUserPrivilegesAsync(Credentials credentialsToValidate, CancellationToken token);
        public Task<Result> CreateFirstAdminAsync(Credentials userCredentials, CancellationToken token);
        public Task<Result> ChangeUserPasswordAsync(Credentials userToUpdate, string newPassword, CancellationToken token);
        public Task<Result> DeleteLogFilesAsync(LogFileType logType, CancellationToken token,TimeSpan transferChunkTimeout);
        /// <summary>
        /// progress is nullable, so callers without a progress display can pass null; as in
        /// DeleteLogFilesAsync, the chunk timeout comes after the token and has no default.
        /// </summary>
        public Task<AggregateResult> DownloadLogFilesAsync(string localFolder, LogFileType logType, CancellationToken token, IProgress<DownloadFileProgressInfo>? progress,TimeSpan transferChunkTimeout);
        public Task<Result> EjectStorageAsync(string storageId, CancellationToken token);
        /// <summary>
        /// This and the next method, like the register and unregister pairs below, differ only by
        /// an explicit target Uri; the Self forms take no address.
        /// </summary>
        public Task<EnableLiveModeResponse> EnableLiveTallySelfAsync(EnableLiveModeRequest liveTallySettings, CancellationToken token);
        public Task<EnableLiveModeResponse> EnableLiveTallyAsync(Uri otherDevice, EnableLiveModeRequest liveTallySettings, CancellationToken token);
        /// <summary>
        /// Takes a physical address and Uri rather than using the service's own identity, accepts
        /// no token and returns a bare Task with no Result to inspect.
        /// </summary>
        public Task ForceRebootAsync(string physicalAddress, Uri uri);
        public Task<List<User>> GetUsersAsync(CancellationToken token);
        public Task<bool> IsDefaultAdminAccountActiveAsync(CancellationToken token);
        public Task<Result> RebootAsync(CancellationToken token = default);
        public Task<Result> ResetSettingsAsync(CancellationToken token = default);
        public Task<RegisterTallyResponse> RegisterTallySelfAsync(RegisterTallyRequest settings, CancellationToken token);
        public Task<RegisterTallyResponse> RegisterTallyAsync(Uri otherDevice, RegisterTallyRequest settings, CancellationToken token);
        public Task<UnRegisterTallyResponse> UnRegisterTallySelfAsync(QUALETRO.WebServiceModel.UnRegisterTallyRequest settings, CancellationToken token);
        public Task<UnRegisterTallyResponse> UnRegisterTallyAsync(Uri otherDevice, QUALETRO.WebServiceModel.UnRegisterTallyRequest settings, CancellationToken token);
        /// <summary>
        /// Pairs the outcome with an int; the gain and volume setters share this shape, while the
        /// mute setters return a plain Result.
        /// </summary>
        public Task <Tuple<Result, int>> SetAudioInputGainAsync(int portIndex, int gain, CancellationToken token = default);
        public Task<Result> SetAudioInputMudeAsync(int portIndex, bool mute, CancellationToken token = default);
        public Task<Tuple<Result, int>> SetAudioOuputVolumeAsync(int portIndex, int volume, CancellationToken token = default);
        public Task<Result> SetAudioOutputMuteAsync(int portIndex, bool mute, CancellationToken token = default);
        public Task<SetTallyStatusResponse> SetTallyStateAsync(SetTallyStatusRequest settings, CancellationToken token);
        /// <summary>
        /// Unlike the tally pairs, the target Uri here is an optional trailing parameter that
        /// defaults to null.
        /// </summary>
        public Task<SaveSyncSettingsResponse> SetTimesyncSettingsAsync(SaveSyncSettingsRequest settings, CancellationToken token, Uri? otherDevice = null);
        /// <summary>
        /// Takes a batch of edits and returns an AggregateResult together with a List of User in
        /// one tuple.
        /// </summary>
        public Task<Tuple<AggregateResult, List<User>>> SetUserPermissions(List<UserEdition> userEdits, CancellationToken token);
        public Task<Result> SetDeviceTime(SystemTime time, CancellationToken cancellationToken);
        public Task<CreateLogPackageResponse> GenerateLogPackage(LogFileType logType, CancellationToken token);
        /// <summary>
        /// This method, RemoveLogo, SetIOConfig and ClearInfoLogs take no CancellationToken, so
        /// callers cannot cancel them through this interface.
        /// </summary>
        public Task<Result> AddNewLogo(LogoFile newLogo);
        public Task<Result> RemoveLogo(LogoFile logo);
        public Task<GetIOConfigResponse> GetIOconfig(CancellationToken token);
        public Task<SetIOConfigResponse> SetIOConfig(int ioConfig);
        public Task<Result> ClearInfoLogs();
        public Task<GetInfoLogsResponse> GetInfoLogs(CancellationToken token);
    }
}
