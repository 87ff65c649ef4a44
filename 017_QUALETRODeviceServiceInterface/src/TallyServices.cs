/*
 * Serves the HTTP endpoints that pair a remote tally peer with this device, switch its live mode,
 * unpair it, drive one tally output and read the tally input and output states from the GPIO map.
 * Each handler that changes settings loads either the temporary pending settings or a deep clone
 * of the committed settings picked by BootMark and SettingsMark. It then checks the request
 * against TallySettings (token, enabled flags, remote address) and edits the copy. The copy is
 * then stored back as temporary settings or committed through ApplyNewSettings, which sends it to
 * the remote device and refreshes the cached settings. Rejected requests return the response
 * wrapped in an HttpResult with 401, 403 or 400, and the outcome is logged with the request URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using log4net;
using ServiceStack;
using QUALETRO.Types;
using Solnerel.WebServiceHost.Utils;
using QUALETRO.WebServiceModel;
using Utilities.Device;
using AggregateResult = QUALETRO.Types.AggregateResult;
using Information = QUALETRO.Types.Information;
using RegisterTallyRequest = QUALETRO.WebServiceModel.RegisterTallyRequest;
using RegisterTallyResponse = QUALETRO.WebServiceModel.RegisterTallyResponse;
using Result = QUALETRO.Types.Result;
using ResultValue = QUALETRO.Types.ResultValue;
using StringExtensions = ServiceStack.StringExtensions;
using UnRegisterTallyRequest = QUALETRO.WebServiceModel.UnRegisterTallyRequest;
using UnRegisterTallyResponse = QUALETRO.WebServiceModel.UnRegisterTallyResponse;
using WebServiceUtils = QUALETRO.Device.Remoting.Utils.WebServiceUtils;
// ReSharper disable once RedundantUsingDirective
using UrlExtensions = ServiceStack.UrlExtensions;
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable PossibleNullReferenceException

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack routes each request DTO to the Post, Put, Delete or Get method whose parameter
    /// type matches it. That is why two Put overloads can live side by side.
    /// </summary>
    [ClientCanSwapTemplates]
    public class TallyServices : Service
    {
        /// <summary>
        /// Static, so every handler instance writes through the same logger.
        /// </summary>
        private static readonly Log4netExt Log = new(LogManager.GetLogger(typeof (ConnectorServices)));

        /// <summary>
        /// Pairs a peer by storing its token, IP address and callback address in TallySettings. The
        /// request is refused while tally is enabled, for an unknown DeviceType, or when it would
        /// pair a decoder with a decoder or an encoder with an encoder.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Post(RegisterTallyRequest request)
        {
            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);

            var response = new RegisterTallyResponse();

            Settings? settings;

            // Committed settings are deep-cloned, so the edits below do not touch the cached
            // object until the device accepts the commit in ApplyNewSettings.
            if (request.PendingChanges)
                settings = DeviceContextHelper.Instance.GetTempSettings();
            else
                settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                               .
                                // ReSharper disable once AssignNullToNotNullAttribute
                                DeepClone() as
                               Settings;

            // Information is fetched with mark 0 and is used only to read SubsystemID for the
            // same-kind pairing checks.
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, 0, out _).DeepClone() as
                                  Information;
            
            // Passed empty to ApplyNewSettings; this handler sets no extra data.
            var settingsExtraData = new SettingsExtraData();

            // A live pairing is never overwritten by a new registration; the caller gets 403 and
            // nothing is changed.
            if (settings!.TallySettings.IsEnabled)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "Tally is enabled");
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Forbidden){StatusDescription = "Tally is enabled"};
            }

            // The match is exact and case-sensitive, so "decoder" or an empty DeviceType falls to
            // the default branch and returns 400.
            switch (request.DeviceType)
            {
                case "Decoder":
                case "Encoder":
                case "Dual":
                case "Self":
                    break;
                default:
                    response.Result = new AggregateResult(ResultValue.OperationFailed, "Cannot pair to unknown device.");
                    Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            // For example, a unit reporting MonarchEdgeDecoder that receives DeviceType "Decoder"
            // is rejected, while "Dual" or "Self" pass both this check and the encoder check.
            if (information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder && request.DeviceType == "Decoder")
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "Cannot pair two decoders together.");

                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            } else if ((information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit || information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit) && request.DeviceType == "Encoder")
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "Cannot pair two encoders together.");

                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            // These fields are written only after every check has passed; IsEnabled and
            // IsLiveEnabled are left as they were.
            settings.TallySettings.Token         = request.AuthToken;
            settings.TallySettings.RemoteAddress = request.IPAddress;
            settings.TallySettings.CallbackAddress = request.CallbackAddress;

            // Pending changes are only stored as temporary settings and are not sent to the
            // device; otherwise the edited copy is committed at once.
            if (!request.PendingChanges)
                response.Result = ApplyNewSettings(settings, settingsExtraData, nameof(RegisterTallyRequest));
            else
            {
                DeviceContextHelper.Instance.UpdateTempSettings(settings);
                response.Result = new AggregateResult(0, nameof(RegisterTallyRequest), "Temporary settings update");
            }

            // A failed commit becomes a 400. On success the DTO itself is returned, so
            // ServiceStack picks the status code.
            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}", false);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            Log.InfoFormat($"[API] [POST {request.ToPostUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Created}, Description : {response.Result.Value}", false);
            return response;
        }

        /// <summary>
        /// Turns live mode on or off for an existing pairing. The caller must present the token
        /// stored at registration.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(EnableLiveModeRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);

            var response = new EnableLiveModeResponse();
            
            Settings? settings;

            if (request.PendingChanges)
                settings = DeviceContextHelper.Instance.GetTempSettings();
            else
                settings =
                    DeviceContextHelper
                        .Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                        .
                            // ReSharper disable once AssignNullToNotNullAttribute
                        DeepClone() as
                        Settings;
            
            var settingsExtraData = new SettingsExtraData();

            // An exact string comparison against the stored pairing token; any mismatch ends the
            // request with 401 before any setting is read further.
            if (settings!.TallySettings.Token != request.AuthToken)
            {
                response.Result = new AggregateResult(ResultValue.AuthenticationFailed, "Invalid token");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Unauthorized}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Unauthorized);
            }

            // The flag changes only when it differs from the request and a remote address is
            // present. Both conditions are needed, because the else branch below relies on them to
            // tell its two cases apart.
            if (settings.TallySettings.IsLiveEnabled != request.IsEnabled && settings.TallySettings.RemoteAddress != string.Empty && settings.TallySettings.RemoteAddress != null)
            {
                settings.TallySettings.IsLiveEnabled = request.IsEnabled;
                
                if (request.PendingChanges)
                {
                    DeviceContextHelper.Instance.UpdateTempSettings(settings);
                    response.Result = new AggregateResult(0, nameof(EnableLiveModeRequest), "Temporary settings update");
                }
                else
                {
                    response.Result = ApplyNewSettings(settings, settingsExtraData, nameof(EnableLiveModeRequest));
                }
            }
            else
            {
                // Reached when the address is missing or the flag already matches. With no address
                // the request fails with 403, even when it asks to disable.
                if (string.IsNullOrEmpty(settings.TallySettings.RemoteAddress))
                {
                    response.Result = new AggregateResult(ResultValue.OperationFailed, "Cannot enable live mode with no remote address set.");
                    Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, {response.Result.Details}", true);
                    return new HttpResult(response, HttpStatusCode.Forbidden);
                }
                else if (settings.TallySettings.IsLiveEnabled == request.IsEnabled)
                {
                    response.Result = new AggregateResult(ResultValue.SuccessNoChange, $"Nothing to change, Live mode is already : {(settings.TallySettings.IsLiveEnabled ? "Enabled" : "Disabled")}");
                }
            }

            // Only a result that IsSuccess rejects becomes 400; the unchanged case above does not
            // reach the device.
            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        /// <summary>
        /// Unpairs the peer by clearing the stored token. It needs the matching token and is
        /// refused with 403 while live mode is on, so live mode has to be disabled first.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(UnRegisterTallyRequest request)
        {
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - {request.GetType().Name} performed", false);
            
            var response = new UnRegisterTallyResponse();
            
            Settings? settings;

            if (request.PendingChanges)
                settings = DeviceContextHelper.Instance.GetTempSettings();
            else
                settings =
                    DeviceContextHelper
                        .Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                        .
                            // ReSharper disable once AssignNullToNotNullAttribute
                        DeepClone() as
                        Settings;
            
            var settingsExtraData = new SettingsExtraData();

            // The token is checked before the live-mode check, so a wrong token always gets 401,
            // whatever the live state.
            if (request.AuthToken != settings!.TallySettings.Token)
            {
                response.Result = new AggregateResult(ResultValue.AuthenticationFailed, "Token is invalid");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Unauthorized}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Unauthorized);
            }

            if (settings.TallySettings.IsLiveEnabled)
            {
                response.Result = new AggregateResult(ResultValue.OperationFailed, "Live mode is enabled");
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Forbidden}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Forbidden);
            }

            // Only the token is cleared; RemoteAddress and CallbackAddress keep their values.
            settings.TallySettings.Token = string.Empty;
            
            if (request.PendingChanges)
            {
                DeviceContextHelper.Instance.UpdateTempSettings(settings);
                response.Result = new AggregateResult(0, nameof(UnRegisterTallyRequest), "Temporary settings update");
            }
            else
            {
                response.Result = ApplyNewSettings(settings, settingsExtraData, nameof(UnRegisterTallyRequest));
            }

            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        /// <summary>
        /// Sets one tally output on the remote device. This handler has no Authenticate attribute,
        /// so who may call it is decided inside the method.
        /// </summary>
        public object Put(SetTallyStatusRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);

            var response = new SetTallyStatusResponse();

            Settings? settings;

            if (request.PendingChanges)
                settings = DeviceContextHelper.Instance.GetTempSettings();
            else
                settings =
                    DeviceContextHelper
                        .Instance.GetSettings(request.BootMark, request.SettingsMark, out _)
                        .
                            // ReSharper disable once AssignNullToNotNullAttribute
                        DeepClone() as
                        Settings;

            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, 0, out _).DeepClone() as Information;

            // Outside live mode a caller without the (non-empty) pairing token must be signed in: a
            // session, or Basic credentials, read as [Authenticate] reads them.
            bool tokenMatches = request.AuthToken == settings!.TallySettings.Token && (settings.TallySettings.IsLiveEnabled || !string.IsNullOrEmpty(request.AuthToken));
            // Credentials are read only when the token failed and live mode is off, because only
            // that path consults the session below.
            if (!tokenMatches && !settings.TallySettings.IsLiveEnabled)
            {
                foreach (var provider in HostContext.GetPlugin<AuthFeature>().AuthProviders.OfType<ServiceStack.Auth.IAuthWithRequest>())
                    provider.PreAuthenticate(Request, Response);
            }
            // In live mode a matching token is the only way in; a signed-in session is not enough.
            if (!tokenMatches && (settings.TallySettings.IsLiveEnabled || !this.GetSession().IsAuthenticated))
            {
                response.Result = new AggregateResult(ResultValue.AuthenticationFailed, "Invalid token");
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.Unauthorized}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.Unauthorized);
            }
            
            var minIndex = 0;
            // Decoders accept indices 0 to 3 and other units 0 to 7, which matches the four and
            // eight output slots that Get reports for them.
            var maxIndex = information!.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder ? 3 : 7;
            if (request.Index < minIndex ||
                request.Index > maxIndex)
            {
                var details = $@"Index is invalid {request.Index}, Min value {minIndex}, max value {maxIndex}";
                response.Result = new AggregateResult(ResultValue.InvalidParameters, details);
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}, {response.Result.Details}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }
            
            // The state is forwarded straight to the remote device; no settings are read or
            // written for it.
            Result result = WebServiceUtils.RemoteDevice.SetTallyState(request.Index, request.Enabled);
            
            response.Result = new AggregateResult(result);

            if (!response.Result.IsSuccess)
            {
                Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.BadRequest}, Description : {response.Result.Value}", true);
                return new HttpResult(response, HttpStatusCode.BadRequest);
            }

            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] -  {response.GetType().Name}: {HttpStatusCode.OK}, Description : {response.Result.Value}", false);
            return response;
        }

        /// <summary>
        /// Reports tally inputs and outputs from the GPIO state held in the device information,
        /// renumbered from 0. It has no Authenticate attribute and changes nothing.
        /// </summary>
        public object Get(GetTallyStatusRequest request)
        {
            Log.InfoFormat($"[API] [GET {request.ToGetUrl()}] - {request.GetType().Name} performed", false);

            var response = new GetTallyStatusResponse();

            // Not cloned, because it is only read.
            var information = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out _);
            Dictionary<uint, bool>? gpioState = information.GPIOState;

            // Decoder layout: inputs are GPIO keys 46 to 53 and outputs 54 to 57. Other units use
            // inputs 40 to 43 and outputs 44 to 51.
            bool isDecoder = information.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder;
            var decoderInputOffset = isDecoder ? 46 : 40;
            var decoderInputCount = isDecoder ? 8 : 4;
        
            var decoderOutputOffset = isDecoder ? 54 : 44;
            var decoderOutputCount = isDecoder ? 4 : 8;
        
            for (int i = 0; i < decoderInputCount; i++)
            {
                // The indexer throws KeyNotFoundException if the GPIO map lacks any key in the
                // range, so the map must hold every key of the chosen layout.
                var state = gpioState[(uint)(decoderInputOffset + i)];
                // Keys run from 0 up to the count, so for example GPIO key 47 on a decoder is
                // reported as input 1. Add cannot meet a duplicate key here.
                response.InputStates.Add(i, state);
            }
            for (int i = 0; i < decoderOutputCount; i++)
            {
                var state = gpioState[(uint)(decoderOutputOffset + i)];
                response.OutputStates.Add(i, state);
            }

            Log.InfoFormat(
                $"[API] [GET {request.ToUrl()}] - {response.GetType().Name} : {HttpStatusCode.OK}", false);
            return response;
        }

        /// <summary>
        /// Commits edited settings. It checks the remote connection through EnsureInitDone, sends
        /// the settings with the session user name and client IP, and takes the device's result as
        /// the outcome.
        /// </summary>
        public AggregateResult ApplyNewSettings(Settings settings, SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult result = null;
            bool retry;
            do
            {
                try
                {
                    // When initialisation is not done, nothing is sent and OperationFailed is
                    // returned, carrying the caller's name for the log.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        AuthUserSession? session = this.SessionAs<AuthUserSession>();

                        Tuple<AggregateResult, Settings?> endRes =
                            WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, session.UserName,
                                Request.RemoteIp);
                        result = endRes.Item1;
                        // The cached settings are replaced only when the device returns a settings
                        // object; a null keeps the previous cache.
                        if (endRes.Item2 != null) DeviceContextHelper.Instance.UpdateSettingsData(endRes.Item2);
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling " + nameOfClass + ".");
                        result = new AggregateResult(ResultValue.OperationFailed, nameOfClass);
                    }
                    retry = false;
                }
                catch (System.Exception exc)
                {
                    // The exception is logged with the caller's name, then rethrown unchanged, so
                    // the handler returns no AggregateResult for it.
                    Log.Error("Exception occurred in " + nameOfClass + " handling", exc);
                    Log.Error(exc.StackTrace);
                    throw;
                }
            } while (retry);

            return result;
        }
    }
}
