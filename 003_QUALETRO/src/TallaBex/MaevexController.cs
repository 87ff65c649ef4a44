using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using QUALETRO.Types;
using Maevex.WebServiceModel;
using ServiceStack;
using ServiceStack.Model;
using TallaBex.Internal;

namespace TallaBex
{
	/// <summary>
	/// Client calls for Maevex1 units. Each call opens its own Autofac lifetime scope, resolves a
	/// REST client for the given URI and signs in as FixedUserName, normally with the stored
	/// Password.
	/// </summary>
	public sealed class MaevexController
    {
        #region Private Fields

        /// <summary>
        /// Every request signs in with this one account name, and role and password requests also
        /// name it.
        /// </summary>
        private const string FixedUserName = "admin";

        private UnitsMonitor unitsMonitor;
        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// A null, empty or whitespace-only password all count as unset.
        /// </summary>
        public bool IsPasswordSet { get { return !string.IsNullOrWhiteSpace(Password); } }

        internal string Password { private get; set; }
        #endregion Public Properties

        #region Internal Constructors

        internal MaevexController(UnitsMonitor unitsMonitor)
        {
            this.unitsMonitor = unitsMonitor;
            // Starts empty, so IsPasswordSet is false and GetUserPrivilegesAsync returns null
            // until a password is assigned.
            Password = string.Empty;
        }
        #endregion Internal Constructors

        #region Public Methods
        /// <summary>
        /// Uses the stored Password; the overload below describes the null and all-false outcomes.
        /// </summary>
        public async Task<MaevexUserPrivileges> GetUserPrivilegesAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            return await GetUserPrivilegesAsync(uuid, uri, Password, cancelToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when no password is stored, when the unit sends no response, or on a web
        /// error other than 401/403. Wrong or insufficient credentials give privileges with every
        /// flag false. Other exception types, including cancellation, propagate.
        /// </summary>
        public async Task<MaevexUserPrivileges> GetUserPrivilegesAsync(string uuid, Uri uri, string password, CancellationToken cancelToken)
        {
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                // The check reads the stored Password, while the request below signs in with the
                // password argument.
                if (IsPasswordSet)
                {
                    // Get user with fixed username and unit's password.
                    IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                    client.UserName = FixedUserName;
                    client.Password = password;

                    GetUserRoleRequest request = new GetUserRoleRequest()
                    {
                        Username = FixedUserName
                    };

                    try
                    {
                        // Get the user Role
                        GetUserRoleRequestResponse response = await client.GetAsync(request, cancelToken).ConfigureAwait(false);

                        if (response != null)
                        {
                            // Only the Administrator role maps to admin; any other role yields
                            // every flag false.
                            return new MaevexUserPrivileges(response.Role == UserRole.Administrator);
                        }
                    }
                    catch (WebServiceException ex)
                    {
                        // This indicates wrong credentials, so we have authentication but no authorization.
                        if (ex.StatusCode == 401 || // 401 mean invalid credential
                            ex.StatusCode == 403) // 403 mean valid credential but unauthorized request
                        {
                            return new MaevexUserPrivileges(false);
                        }
                    }
                    catch (WebException ex)
                    {
                        // Just want to know if this is a WebException so re-check for ServiceStack status code.                        
                        HttpWebResponse httpResponse = ex.Response as HttpWebResponse;

                        // Without an HTTP response, such as on a refused connection, or with any
                        // other status, the method falls through and returns null.
                        if (httpResponse != null)
                        {
                            // This indicates wrong credentials, so we have authentication but no authorization.
                            if (httpResponse.StatusCode == HttpStatusCode.Unauthorized || // 401 mean invalid credential 
                                httpResponse.StatusCode == HttpStatusCode.Forbidden) // 403 mean valid credential but unauthorized request
                            {
                                return new MaevexUserPrivileges(false);
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Result shapes: (null, null) when the unit sends no response, (results, null) when no
        /// success is present, and (results, snapshot) otherwise. On success, any returned context
        /// goes to the units monitor before returning.
        /// </summary>
        public async Task<Tuple<ResultCollection, UnitSnapshot>> SetSettingsAsync(string uuid, Uri uri, DeviceSettingsData settings, CancellationToken cancelToken, DeviceSettingsExtraData extraSettingsData = null)
        {
            UnitCapabilities unitCapability;

            // The capability only feeds the fallback snapshots below. Decoder settings give
            // Decoder1Stream, and any other settings type gives Encoder1Stream.
            unitCapability = (settings is DecoderSettingsData) ? UnitCapabilities.Decoder1Stream : UnitCapabilities.Encoder1Stream;

            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Sending context", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid);
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling PutAsync", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid);

                SetSettingsRequest request = new SetSettingsRequest()
                {
                    UnitSettings = settings,
                    ExtraData = extraSettingsData
                };

                // Exceptions from the PUT, including cancellation, are not caught and reach the
                // caller.
                SetSettingsRequestResponse response = await client.PutAsync(request, cancelToken).ConfigureAwait(false);
                Tuple<ResultCollection, UnitSnapshot> result;
                if (response != null)
                {
                    if (response.Results.IsSuccessPresent())
                    {
                        if (response.ContextData != null)
                        {
                            EditableUnitSnapshot snapshot = await unitsMonitor.NotifySettingsAppliedAsync(uuid, uri, response.ContextData).ConfigureAwait(false);

                            if (snapshot != null)
                            {
                                result = new Tuple<ResultCollection, UnitSnapshot>(response.Results, snapshot.AsUnitSnapshot());
                            }
                            else
                            {
                                //NotifySettingsAppliedAsync() did not find an editable unit snapshot. This can occur if the set settings request returns multiple results. 
                                //In this case, the context is included in every response, i.e. one for every type of result. 
                                //NotifySettingsAppliedAsync() resets the configuration state machine on the first response which causes an attempt to apply the edit by the fist editable unit snapshot to be lost.
                                //Actually, this is a bug where the look up in m_editableUnitsMap fails because it was removed when it reset the configuration state machine. (Hence why NotifySettingsAppliedAsync() failed to find an editable unit snapshot and returned it as null).
                                //Create an editable unit snapshot to return.
                                EditableUnitSnapshot editableSnapshot = new EditableUnitSnapshot(UnitURN.Maevex1, uuid, false, uri, 0, UnitResponsiveness.Responsive, null, unitCapability, response.ContextData, null, string.Empty, string.Empty);
                                // The fallback snapshot is marked not present, with no privileges
                                // or defaults and an empty address and name. Only the URI,
                                // capability and returned context come from this call.
                                result = new Tuple<ResultCollection, UnitSnapshot>(response.Results, editableSnapshot.AsUnitSnapshot());
                            }
                        }
                        else
                        {
                            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PutAsync completed with a null Context", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid);
                            //This is a success but the response.ContextData is null. This happens when SetSettings is called with UpgradeDevice extra field . Seems maevex doesn't send context in this case.
                            EditableUnitSnapshot editableSnapshot = new EditableUnitSnapshot(UnitURN.Maevex1, uuid, false, uri, 0, UnitResponsiveness.Responsive, null, unitCapability, null, null, string.Empty, string.Empty);
                            result = new Tuple<ResultCollection, UnitSnapshot>(response.Results, editableSnapshot.AsUnitSnapshot()); 
                        }
                    }
                    else
                    {
                        Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PutAsync completed with failure {3}", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid, response.Results);
                        result = new Tuple<ResultCollection, UnitSnapshot>(response.Results, null);
                    }
                }
                else
                {
                    Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PutAsync completed with a null response", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid);
                    // Callers must null-check Item1 before reading the results.
                    result = new Tuple<ResultCollection, UnitSnapshot>(null, null);
                }

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PutAsync completed", Log.GetCallSite("SetSettingsAsync"), Log.Separator, uuid);

                return result;
            }
        }

        /// <summary>
        /// Uses the stored Password. Nothing is caught, so web errors and cancellation reach the
        /// caller.
        /// </summary>
        public async Task<DeviceSettingsData> GetDefaultSettingsAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Getting the default settings", Log.GetCallSite("GetDefaultSettingsAsync"), Log.Separator, uuid);
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling GetAsync", Log.GetCallSite("GetDefaultSettingsAsync"), Log.Separator, uuid);
                GetDeviceSettingsRequestResponse response = await client.GetAsync<GetDeviceSettingsRequestResponse>(new GetDefaultSettingsRequest(), cancelToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}GetAsync completed", Log.GetCallSite("GetDefaultSettingsAsync"), Log.Separator, uuid);

                return response.Settings;
            }
        }

        public async Task<Result> RebootAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Rebooting the unit", Log.GetCallSite("RebootAsync"), Log.Separator, uuid);
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;
                
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling PostAsync", Log.GetCallSite("RebootAsync"), Log.Separator, uuid);

                // Every exception type is caught, so a cancelled token also yields the
                // WebServiceCallFailed result rather than an OperationCanceledException.
                try
                {
                    var response = await client.PostAsync(new CommandReboot(), cancelToken).ConfigureAwait(false);
                    Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PostAsync completed", Log.GetCallSite("RebootAsync"), Log.Separator, uuid);
                    return response;
                }
                catch (Exception)
                {
                    return new Result(ResultValue.WebServiceCallFailed, ResultSource.Reboot, string.Format("Unable to contact the device {0} at {1}", uuid, uri.Host));
                }
            }
        }

        /// <summary>
        /// Reboots through a wake-on-LAN packet, with no credentials and no cancellation. The uuid
        /// is checked but is only used for logging.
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

            if (string.IsNullOrWhiteSpace(uuid))
            {
                throw new ArgumentException("UUID must be specified", "uuid");
            }

            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Force rebooting the unit", Log.GetCallSite("ForceRebootAsync"), Log.Separator, uuid);

            // PhysicalAddress.Parse throws FormatException on a MAC string it cannot read.
            var macAddress = System.Net.NetworkInformation.PhysicalAddress.Parse(physicalAddress);
            // uri.Host must be a literal IP address; a host name makes IPAddress.Parse throw
            // FormatException.
            var destinationIP = System.Net.IPAddress.Parse(uri.Host);

            await UnitWakeOnLAN.WakeUpAsync(macAddress, destinationIP);
        }

        public async Task<Result> SetFirstDevicePassword(string uuid, Uri uri, string newPassword, CancellationToken cancellationToken)
        {
            //Use 'Qwerty!&' here to match firmware's unit level default PW. 
            //We don't use 'DefaultPassword' here because we are trying to update the PW of a "fresh out of the box" unit and it would be up to the client to keep track of the default PW between devices. 
            //   It is better to let the device keep track of the default PW.
            //No need to limit password length since it is already enforced at the Device level.
            return await ChangeDevicePasswordAsync(uuid, uri, "Qwerty!&", newPassword, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Signs in with the stored Password.
        /// </summary>
        public async Task<Result> ChangeDevicePasswordAsync(string uuid, Uri uri, string newPassword, CancellationToken cancellationToken)
        {
            //No need to limit password length since it is already enforced at the Device level.

            return await ChangeDevicePasswordAsync(uuid, uri, Password, newPassword, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Signs in as FixedUserName with currentPassword. A successful change does not update the
        /// stored Password, so later calls keep using the old one until it is reassigned.
        /// </summary>
        public async Task<Result> ChangeDevicePasswordAsync(string uuid, Uri uri, string currentPassword, string newPassword, CancellationToken cancellationToken)
        {
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = currentPassword;

                // Joining one element returns it unchanged, except that null becomes empty:
                // Join("", {"abc"}) is "abc", and Join("", {null}) is "".
                SetUserAccessCodeRequest request = new SetUserAccessCodeRequest()
                {
                    Username = FixedUserName,
                    AccessCode = string.Join(string.Empty,
                            new string[] { newPassword })
                };

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling PatchAsync", Log.GetCallSite("ChangeDevicePasswordAsync"), Log.Separator, uuid);
                Result result = await client.PatchAsync<Result>(request, cancellationToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PatchAsync completed", Log.GetCallSite("ChangeDevicePasswordAsync"), Log.Separator, uuid);

                // A failed change is logged and returned, not thrown. Exceptions from the PATCH
                // itself propagate.
                if (!result.IsSuccess)
                {
                    Log.WarnFormat("{0}{1}[Unit-control]{1}{2}{1} PATCH SetUserAccessCode to <{2}> failed: {3}.",
                       Log.GetCallSite("ChangeDevicePasswordAsync"), Log.Separator,uuid, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Begin Failsafe file upload
        /// </summary>
        /// <param name="uuid"> Unit UUID <see cref="string"/></param>
        /// <param name="uri"> Device Uri <see cref="Uri"/></param>
        /// <param name="cancelToken"> Cancel Token <see cref="CancellationToken"/></param>
        /// <returns> Result and session key <see cref="Tuple{T1, T2}"/> 
        /// Result  <see cref="ResultCollection"/> and Session key <see cref="string"/>
        /// </returns>
        public async Task<Tuple<ResultCollection, string>> BeginFileUploadAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            // Stays null when the response carries no Results, so callers must null-check the
            // tuple itself, not only its items.
            Tuple<ResultCollection, string> result = null;

            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Begin file upload", Log.GetCallSite("BeginFileUploadAsync"), Log.Separator, uuid);
            BeginFileUploadResponse beginUploadResponse = new BeginFileUploadResponse();
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling PostAsync", Log.GetCallSite("BeginFileUploadAsync"), Log.Separator, uuid);
                // The session key returned here is what EndFileUploadAsync needs to finish the
                // upload. Exceptions from this call are not caught.
                beginUploadResponse = await client.PostAsync(new BeginFileUpload(), cancelToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PostAsync completed", Log.GetCallSite("BeginFileUploadAsync"), Log.Separator, uuid);

                if (beginUploadResponse.Results != null)
                {
                    result = new Tuple<ResultCollection, string>(beginUploadResponse.Results, beginUploadResponse.SessionKey);
                }

                return result;
            }
        }

        /// <summary>
        /// End failsafe file uploads
        /// </summary>
        /// <param name="uuid"> Unit UUID <see cref="string"/></param>
        /// <param name="uri"> Device Uri <see cref="Uri"/></param>
        /// <param name="sessionKey"> Session key to file upload</param>
        /// <param name="cancelToken"> Cancel Token <see cref="CancellationToken"/></param>
        /// <returns> Result <see cref="ResultCollection"/></returns>
        public async Task<ResultCollection> EndFileUploadAsync(string uuid, Uri uri, string sessionKey, CancellationToken cancelToken)
        {
            // Returned empty, with no request sent, when sessionKey is null or empty.
            ResultCollection results = new ResultCollection();

            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}End file upload", Log.GetCallSite("EndFileUploadAsync"), Log.Separator, uuid);
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                if (!string.IsNullOrEmpty(sessionKey))
                {
                    // Every exception is swallowed, including cancellation and failures from the
                    // units monitor. The caller then gets whatever results were added before the
                    // throw.
                    try
                    {
                        Log.DebugFormat("[DevCallTrace] SN<{0}> POST EndFileUpload called.", uuid);
                        var endUploadResponse = await client.PostAsync(new EndFileUpload { SessionKey = sessionKey }, cancelToken).ConfigureAwait(false);
                        Log.DebugFormat("[DevCallTrace] SN<{0}> POST EndFileUpload returned.", uuid);
                        results.AddRange(endUploadResponse.Results);
                        // The monitor is notified only when IsCompleteSuccess holds and a context
                        // came back. SetSettingsAsync tests IsSuccessPresent instead.
                        if (results.IsCompleteSuccess() && endUploadResponse.ContextData != null)
                        {
                            await unitsMonitor.NotifySettingsAppliedAsync(uuid, uri, endUploadResponse.ContextData).ConfigureAwait(false);
                        }
                        
                    }
                    catch (Exception)
                    {
                        //Not doing anything since this API is removed in the device after file is uploaded successfully.
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Delete failsafe files
        /// </summary>
        /// <param name="uuid"> Unit UUID <see cref="string"/></param>
        /// <param name="uri"> Device Uri <see cref="Uri"/></param>
        /// <param name="cancelToken"> Cancel Token <see cref="CancellationToken"/></param>
        /// <returns> Result <see cref="ResultCollection"/></returns>
        public async Task<ResultCollection> DeleteFailsafeFilesAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            // Unlike EndFileUploadAsync, nothing is caught here, so web errors and cancellation
            // reach the caller.
            ResultCollection results = new ResultCollection();
            
            Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Deleting failsafe file", Log.GetCallSite("DeleteFailsafeFilesAsync"), Log.Separator, uuid);

            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}Calling PostAsync", Log.GetCallSite("DeleteFailsafeFilesAsync"), Log.Separator, uuid);
                var deleteResponse = await client.DeleteAsync(new DeleteFiles(), cancelToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PostAsync completed", Log.GetCallSite("DeleteFailsafeFilesAsync"), Log.Separator, uuid);

                // Null Results leave the collection empty rather than null.
                if (deleteResponse.Results != null)
                {
                    results.AddRange(deleteResponse.Results);
                }

                if (results.IsCompleteSuccess() && deleteResponse.ContextData != null)
                {
                    await unitsMonitor.NotifySettingsAppliedAsync(uuid, uri, deleteResponse.ContextData).ConfigureAwait(false);
                }

                return results;
            }
        }

        /// <summary>
        /// Send date and time to Device.
        /// </summary>
        /// <param name="uuid"> Unit UUID <see cref="string"/></param>
        /// <param name="uri"> Device Uri <see cref="Uri"/></param>
        /// <param name="cancelToken"> Cancel Token <see cref="CancellationToken"/></param>
        /// <returns> <see cref="Result"/> from SetDateTime </returns>
        public async Task<Result> SetCurrentDateTimeToDeviceAsync(string uuid, Uri uri, CancellationToken cancelToken)
        {
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PUT TimeRequest called", Log.GetCallSite("SetCurrentDateTimeToDeviceAsync"), Log.Separator, uuid);
                // DateTime.Now is the client machine's local time, so the unit is set to the
                // caller's local clock rather than UTC.
                var result = await client.PutAsync<Result>(new TimeRequest(new SystemTime(DateTime.Now)), cancelToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PUT TimeRequest returned", Log.GetCallSite("SetCurrentDateTimeToDeviceAsync"), Log.Separator, uuid);

                return result;
            }
        }

        /// <summary>
        /// Send date and time to Device.
        /// </summary>
        /// <param name="uuid"> Unit UUID <see cref="string"/></param>
        /// <param name="uri"> Device Uri <see cref="Uri"/></param>
        /// <param name="cancelToken"> Cancel Token <see cref="CancellationToken"/></param>
        /// <returns> <see cref="Result"/> from SetDateTime </returns>
        public async Task<Result> SetUserDefinedDateTimeAsync(string uuid, Uri uri, SystemTime time, CancellationToken cancelToken)
        {
            using (var scope = IoCContainer.Instance.BeginLifetimeScope())
            {
                IRestWebServiceClient client = scope.Resolve<IRestWebServiceClient>(new NamedParameter("urn", UnitURN.Maevex1), new NamedParameter("uri", uri));
                client.UserName = FixedUserName;
                client.Password = Password;

                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PUT TimeRequest called", Log.GetCallSite("SetUserDefinedDateTimeAsync"), Log.Separator, uuid);
                // The time is sent exactly as given, with no conversion.
                var result = await client.PutAsync<Result>(new TimeRequest(time), cancelToken).ConfigureAwait(false);
                Log.DebugFormat("{0}{1}[Unit-control]{1}{2}{1}PUT TimeRequest returned", Log.GetCallSite("SetUserDefinedDateTimeAsync"), Log.Separator, uuid);

                return result;
            }
        }

        #endregion
        private static readonly ILogger Log = LoggerManager.GetLogger(typeof(MaevexController));
    }

}
