using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using ServiceStack;
using TallaBex.Internal;

using CreateUsersRequest = QUALETRO.WebServiceModel.REST.CreateUsersRequest;
using DeleteUsersRequest = QUALETRO.WebServiceModel.REST.DeleteUsersRequest;
using GetUsersRequest = QUALETRO.WebServiceModel.REST.GetUsersRequest;
using UpdateUsersRequest = QUALETRO.WebServiceModel.REST.UpdateUsersRequest;

namespace TallaBex
{
    /// <summary>
    /// Client calls for QUALETRO units. Each call opens its own Autofac lifetime scope, resolves a
    /// REST client for the given URI and signs in with the credentials passed, or with the stored
    /// Credentials when none are.
    /// </summary>
    public sealed class SV2Controller
    {
        #region Private Fields

        /// <summary>
        /// Version segment of the versioned routes ("/api/{Version}/...").
        /// </summary>
        private const string ApiVersion = "v2";

        /// <summary>
        /// The account a unit has until its first administrator is made, with the firmware's
        /// default password.
        /// </summary>
        private const string DefaultAdminUserName = "defaultAdmin";
        private const string DefaultAdminPassword = "Qwerty!&";

        private UnitsMonitor unitsMonitor;
        #endregion Private Fields

        #region Internal Properties

        /// <summary>
        /// The signed-in user's credentials, used by the calls given none.
        /// </summary>
        internal Credentials Credentials { get; set; }
        #endregion Internal Properties

        #region Internal Constructors

        internal SV2Controller(UnitsMonitor unitsMonitor)
        {
            this.unitsMonitor = unitsMonitor;
        }
        #endregion Internal Constructors

        #region Public Methods

        /// <summary>
        /// Signs in with the credentials, then reads the user's permissions. Wrong credentials or
        /// too few rights give privileges with every flag false; no response, or another web
        /// error, gives null.
        /// </summary>
        public async Task<SV2UserPrivileges> GetUserPrivilegesAsync(string uuid, Uri uri, Credentials credentials, CancellationToken cancelToken)
        {
            try
            {
                return await SendAsync(uri, credentials, async client =>
                {
                    await client.PostAsync(new Authenticate { UserName = credentials.UserName, Password = credentials.Password }, cancelToken).ConfigureAwait(false);
                    var response = await client.GetAsync(new GetUsersRequest { Version = ApiVersion, UserName = credentials.UserName }, cancelToken).ConfigureAwait(false);
                    User user = response?.Users?.FirstOrDefault();
                    return user != null ? new SV2UserPrivileges(user) : null;
                }).ConfigureAwait(false);
            }
            catch (WebServiceException ex) when (ex.StatusCode == 401 || ex.StatusCode == 403)
            {
                // 401 means invalid credentials, 403 valid credentials but an unauthorized request.
                return new SV2UserPrivileges();
            }
            catch (Exception ex) when (ex is WebServiceException || ex is WebException)
            {
                Log.WarnFormat("{0}{1}[Unit-control]{1}{2}{1}User privileges not read: {3}", Log.GetCallSite(nameof(GetUserPrivilegesAsync)), Log.Separator, uuid, ex.Message);
                return null;
            }
        }

        /// <summary>
        /// True while a user of the unit holds the default administrator role.
        /// </summary>
        public async Task<bool> IsDefaultAdminAccountActiveAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            var response = await SendAsync(uri, null, client => client.GetAsync(new GetUsersRequest { Version = ApiVersion }, cancelToken)).ConfigureAwait(false);
            return response?.Users?.Any(user => user.IsDefaultAdmin) == true;
        }

        /// <summary>
        /// Makes the user of these credentials the unit's first administrator, with every
        /// permission. The request signs in as the default administrator, whose account the unit
        /// removes once the first administrator exists.
        /// </summary>
        public async Task<Result> CreateFirstAdminWithCurrentUserAsync(string uuid, Uri uri, CancellationToken cancelToken, Credentials credentials = null)
        {
            Credentials admin = credentials ?? Credentials;
            User user = new User
            {
                Name = admin.UserName,
                IsAdmin = true,
                Permissions = Enum.GetValues(typeof(UserPermissions)).Cast<UserPermissions>().Where(permission => permission != UserPermissions.Uninitialized).ToList()
            };

            var response = await SendAsync(uri, new Credentials { UserName = DefaultAdminUserName, Password = DefaultAdminPassword },
                client => client.PostAsync(new CreateUsersRequest { Version = ApiVersion, User = user, Password = admin.Password }, cancelToken)).ConfigureAwait(false);
            return response?.Result;
        }

        public async Task<List<User>> GetUsersAsync(string uuid, Uri uri, Credentials credentials, CancellationToken cancelToken)
        {
            var response = await SendAsync(uri, credentials, client => client.GetAsync(new GetUsersRequest { Version = ApiVersion }, cancelToken)).ConfigureAwait(false);
            return response?.Users;
        }

        /// <summary>
        /// Updates each edited user that the unit has and creates the others, then reads the user
        /// table back. An edition that overwrites the password with none deletes the user. An
        /// edition the unit refuses adds its failure to the results and the others go on.
        /// </summary>
        public async Task<Tuple<AggregateResult, List<User>>> SetUsersAsync(string uuid, Uri uri, Credentials credentials, List<UserEdition> userEdits, CancellationToken cancelToken)
        {
            return await SendAsync(uri, credentials, async client =>
            {
                List<Result> results = new List<Result>();
                var users = await client.GetAsync(new GetUsersRequest { Version = ApiVersion }, cancelToken).ConfigureAwait(false);

                foreach (UserEdition userEdit in userEdits)
                {
                    try
                    {
                        if (userEdit.OverwritePassword && userEdit.Password == null)
                        {
                            if (users.Users.Any(user => user.Name == userEdit.User.Name))
                            {
                                var response = await client.DeleteAsync(new DeleteUsersRequest { Version = ApiVersion, UserName = userEdit.User.Name }, cancelToken).ConfigureAwait(false);
                                results.Add(response.Result);
                            }
                        }
                        else if (users.Users.Any(user => user.Name == userEdit.User.Name))
                        {
                            var response = await client.PutAsync(new UpdateUsersRequest { Version = ApiVersion, UserName = userEdit.User.Name, User = userEdit.User, Password = userEdit.OverwritePassword ? userEdit.Password : new UpdateUsersRequest().Password }, cancelToken).ConfigureAwait(false);
                            results.Add(response.Result);
                        }
                        else
                        {
                            var response = await client.PostAsync(new CreateUsersRequest { Version = ApiVersion, User = userEdit.User, Password = userEdit.Password }, cancelToken).ConfigureAwait(false);
                            results.Add(response.Result);
                        }
                    }
                    catch (WebServiceException ex) when (ex.StatusCode == 400)
                    {
                        results.Add(new Result(ResultValue.InvalidParameters, nameof(SetUsersAsync), userEdit.User.Name + ": " + ex.StatusDescription));
                    }
                }

                users = await client.GetAsync(new GetUsersRequest { Version = ApiVersion }, cancelToken).ConfigureAwait(false);
                return new Tuple<AggregateResult, List<User>>(new AggregateResult(results), users.Users);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Sets the password of the user, keeping the rest of its account as the unit has it.
        /// </summary>
        public async Task<Result> ChangeUserPasswordAsync(string uuid, Uri uri, Credentials credentials, string userName, string newPassword, CancellationToken cancelToken)
        {
            return await SendAsync(uri, credentials, async client =>
            {
                var users = await client.GetAsync(new GetUsersRequest { Version = ApiVersion, UserName = userName }, cancelToken).ConfigureAwait(false);
                var response = await client.PutAsync(new UpdateUsersRequest { Version = ApiVersion, UserName = userName, User = users.Users.First(), Password = newPassword }, cancelToken).ConfigureAwait(false);
                return (Result)response.Result;
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Result shapes: (null, null) when the unit sends no response, (result, null) on a failure
        /// or without a returned context, and (result, snapshot) otherwise. On success the returned
        /// context goes to the units monitor first. Web errors and cancellation reach the caller.
        /// </summary>
        public async Task<Tuple<Result, UnitSnapshot>> SetSettingsAsync(string uuid, Uri uri, Settings settings, SettingsExtraData extraData, CancellationToken cancelToken, Credentials credentials = null)
        {
            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Sending settings", Log.GetCallSite(nameof(SetSettingsAsync)), Log.Separator, uuid);

            // Module links travel as module ID markers: a copy of the settings is sent frozen, and
            // the returned context is unfrozen, as the context retriever does.
            Settings sentSettings = settings.DeepClone() as Settings;
            sentSettings.Pipeline?.FreezeForSerialization();
            SetSettingsRequestResponse response = await SendAsync(uri, credentials, client => client.PutAsync(new SetSettingsRequest { Settings = sentSettings, ExtraData = extraData }, cancelToken)).ConfigureAwait(false);

            if (response == null)
            {
                return new Tuple<Result, UnitSnapshot>(null, null);
            }

            response.Context?.Settings?.Pipeline?.UnfreezeFromSerialization();

            UnitSnapshot snapshot = null;
            if (response.Result.IsSuccess && response.Context != null)
            {
                EditableUnitSnapshot editableSnapshot = await unitsMonitor.NotifySettingsAppliedAsync(uuid, uri, response.Context).ConfigureAwait(false);
                snapshot = editableSnapshot?.AsUnitSnapshot();
            }

            return new Tuple<Result, UnitSnapshot>(response.Result, snapshot);
        }

        public Task<Result> SetTimeAsync(string uuid, Uri uri, SystemTime time, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PutAsync(new TimeRequest(time), cancelToken));
        }

        public async Task<Tuple<Result, int>> SetAudioInputGain(string uuid, Uri uri, int portIndex, int gain, CancellationToken cancelToken, Credentials credentials = null)
        {
            SetInputGainResponse response = await SendAsync(uri, credentials, client => client.PutAsync(new SetInputGainRequest { PortIndex = portIndex, Gain = gain }, cancelToken)).ConfigureAwait(false);
            return new Tuple<Result, int>(response.Result, response.Gain);
        }

        public async Task<Result> SetAudioInputMute(string uuid, Uri uri, int portIndex, bool mute, CancellationToken cancelToken, Credentials credentials = null)
        {
            SetInputMuteResponse response = await SendAsync(uri, credentials, client => client.PutAsync(new SetInputMuteRequest { PortIndex = portIndex, Mute = mute }, cancelToken)).ConfigureAwait(false);
            return response.Result;
        }

        public async Task<Tuple<Result, int>> SetAudioOuputVolume(string uuid, Uri uri, int portIndex, int volume, CancellationToken cancelToken, Credentials credentials = null)
        {
            SetOutputVolumeResponse response = await SendAsync(uri, credentials, client => client.PutAsync(new SetOutputVolumeRequest { PortIndex = portIndex, Volume = volume }, cancelToken)).ConfigureAwait(false);
            return new Tuple<Result, int>(response.Result, response.Volume);
        }

        public async Task<Result> SetAudioOutputMute(string uuid, Uri uri, int portIndex, bool mute, CancellationToken cancelToken, Credentials credentials = null)
        {
            SetOutputMuteResponse response = await SendAsync(uri, credentials, client => client.PutAsync(new SetOutputMuteRequest { PortIndex = portIndex, Mute = mute }, cancelToken)).ConfigureAwait(false);
            return response.Result;
        }

        public async Task<Result> EjectAsync(string uuid, Uri uri, string storageId, CancellationToken cancelToken, Credentials credentials = null)
        {
            EjectResponse response = await SendAsync(uri, credentials, client => client.PostAsync(new EjectRequest { Id = storageId }, cancelToken)).ConfigureAwait(false);
            return response.Result;
        }

        /// <summary>
        /// Every exception type is caught, so an unreachable unit, or a cancelled token, yields the
        /// WebServiceCallFailed result.
        /// </summary>
        public async Task<Result> RebootAsync(string uuid, Uri uri, CancellationToken cancelToken, Credentials credentials = null)
        {
            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Rebooting the unit", Log.GetCallSite(nameof(RebootAsync)), Log.Separator, uuid);
            try
            {
                return await SendAsync(uri, credentials, client => client.PostAsync(new RebootRequest(), cancelToken)).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return new Result(ResultValue.WebServiceCallFailed, ResultSource.Reboot, string.Format("Unable to contact the device {0} at {1}", uuid, uri.Host));
            }
        }

        /// <summary>
        /// Reboots through a wake-on-LAN packet, with no credentials and no cancellation.
        /// </summary>
        public async Task ForceRebootAsync(string physicalAddress, Uri uri, string uuid)
        {
            if (string.IsNullOrWhiteSpace(physicalAddress))
            {
                throw new ArgumentException("Physical Address must be specified", "physicalAddress");
            }

            if (uri == null)
            {
                throw new ArgumentException("URI must be specified", "uri");
            }

            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Force rebooting the unit", Log.GetCallSite(nameof(ForceRebootAsync)), Log.Separator, uuid);
            await UnitWakeOnLAN.WakeUpAsync(System.Net.NetworkInformation.PhysicalAddress.Parse(physicalAddress), IPAddress.Parse(uri.Host)).ConfigureAwait(false);
        }

        public Task<Result> ResetSettingsAsync(string uuid, Uri uri, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PostAsync(new ResetSettingsRequest(), cancelToken));
        }

        public Task<CreateLogPackageResponse> GenerateLogPackage(string uuid, Uri uri, LogFileType logType, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PostAsync(new CreateLogPackageRequest { PackageType = logType }, cancelToken));
        }

        /// <summary>
        /// Deletes the unit's log files and log packages, whatever their type.
        /// </summary>
        public Task<Result> DeleteLogFilesAsync(string uuid, Uri uri, LogFileType logType, CancellationToken cancelToken, TimeSpan transferChunkTimeout, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.DeleteAsync(new DeleteLogFilesRequest { Criteria = LogDeletionCriteria.DeleteAllPackagesAndLogs }, cancelToken));
        }

        /// <summary>
        /// Copies the files of the unit's log folders ("logs", "audits") that logType selects into
        /// localFolder. A file that cannot be copied adds a failed result and the others go on;
        /// transferChunkTimeout bounds each read of a file.
        /// </summary>
        public async Task<AggregateResult> DownloadLogFilesAsync(string uuid, Uri uri, string localFolder, LogFileType logType, CancellationToken cancelToken, IProgress<DownloadFileProgressInfo> progress, TimeSpan transferChunkTimeout, Credentials credentials = null)
        {
            List<Result> results = new List<Result>();
            List<string> subPaths = new List<string>();

            if (logType.HasFlag(LogFileType.Log))
            {
                subPaths.Add("logs");
            }

            if (logType.HasFlag(LogFileType.Audit))
            {
                subPaths.Add("audits");
            }

            foreach (string subPath in subPaths)
            {
                GetFileListResponse fileList = await SendAsync(uri, credentials, client => client.GetAsync(new GetFileListRequest { SubPath = subPath }, cancelToken)).ConfigureAwait(false);

                foreach (Tuple<string, DateTime, long> file in fileList.Files)
                {
                    cancelToken.ThrowIfCancellationRequested();
                    string localPath = Path.Combine(localFolder, subPath, file.Item1);

                    try
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                        HttpWebRequest request = WebRequest.CreateHttp(new Uri(uri, "/" + fileList.SubPath + "/" + file.Item1));
                        if (transferChunkTimeout > TimeSpan.Zero)
                        {
                            request.ReadWriteTimeout = (int)transferChunkTimeout.TotalMilliseconds;
                        }

                        using (WebResponse response = await request.GetResponseAsync().ConfigureAwait(false))
                        using (Stream source = response.GetResponseStream())
                        using (FileStream target = File.Create(localPath))
                        {
                            byte[] buffer = new byte[81920];
                            long receivedBytes = 0;
                            int read;

                            while ((read = await source.ReadAsync(buffer, 0, buffer.Length, cancelToken).ConfigureAwait(false)) > 0)
                            {
                                await target.WriteAsync(buffer, 0, read, cancelToken).ConfigureAwait(false);
                                receivedBytes += read;
                                progress?.Report(new DownloadFileProgressInfo(file.Item1, receivedBytes, file.Item3));
                            }
                        }

                        results.Add(new Result(ResultValue.Success, nameof(DownloadLogFilesAsync)));
                    }
                    catch (Exception e) when (e is WebException || e is IOException)
                    {
                        results.Add(new Result(ResultValue.OperationFailed, nameof(DownloadLogFilesAsync), file.Item1 + ": " + e.Message));
                    }
                }
            }

            return new AggregateResult(results);
        }

        public Task<EnableLiveModeResponse> EnableLiveTallyAsync(Uri uri, EnableLiveModeRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PutAsync(request, cancelToken));
        }

        public Task<RegisterTallyResponse> RegisterTallyAsync(Uri uri, RegisterTallyRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PostAsync(request, cancelToken));
        }

        public Task<UnRegisterTallyResponse> UnRegisterTallyAsync(Uri uri, UnRegisterTallyRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.DeleteAsync(request, cancelToken));
        }

        public Task<SetTallyStatusResponse> SetTallyStateAsync(Uri uri, SetTallyStatusRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PutAsync(request, cancelToken));
        }

        public Task<SaveSyncSettingsResponse> SyncDevice(Uri uri, SaveSyncSettingsRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PutAsync(request, cancelToken));
        }

        public Task<UploadLogoResponse> UploadLogo(Uri uri, UploadLogoRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PostAsync(request, cancelToken));
        }

        public Task<DeleteLogoResponse> DeleteLogo(Uri uri, DeleteLogoRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.DeleteAsync(request, cancelToken));
        }

        public Task<GetIOConfigResponse> GetIOConfig(Uri uri, GetIOConfigRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.GetAsync(request, cancelToken));
        }

        public Task<SetIOConfigResponse> SetIOConfig(Uri uri, SetIOConfigRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.PostAsync(request, cancelToken));
        }

        public Task<DeleteInfoLogsResponse> DeleteInfoLogs(Uri uri, DeleteInfoLogsRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.DeleteAsync(request, cancelToken));
        }

        public Task<GetInfoLogsResponse> GetInfoLogs(Uri uri, GetInfoLogsRequest request, CancellationToken cancelToken, Credentials credentials = null)
        {
            return SendAsync(uri, credentials, client => client.GetAsync(request, cancelToken));
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs one call with a REST client for the unit at uri, signed in with credentials or, when
        /// null, with the stored Credentials.
        /// </summary>
        private async Task<TResponse> SendAsync<TResponse>(Uri uri, Credentials credentials, Func<IRestWebServiceClient, Task<TResponse>> call)
        {
            using (ILifetimeScope scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.QUALETRO), new NamedParameter("uri", uri));
                Credentials signIn = credentials ?? Credentials;
                client.UserName = signIn?.UserName;
                client.Password = signIn?.Password;

                return await call(client).ConfigureAwait(false);
            }
        }
        #endregion

        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(SV2Controller));
    }
}
