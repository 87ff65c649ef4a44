/*
 * Exposes device state and control as ServiceStack web operations, answering read requests mostly
 * from the cached context held by DeviceContextHelper.Instance and forwarding changes to the
 * remote device object reached through WebServiceUtils.RemoteDevice. Write handlers first confirm
 * remoting is initialised, then call the device and push any returned settings or dynamic settings
 * into the cache. Several of them then rebuild a full context snapshot by calling this class's own
 * context Get. Most remote calls share one retry shape: a RemotingException resets remoting, waits
 * 500 ms and tries once more, so each request makes at most two attempts. Known exception kinds
 * become Result codes in the response, while any other exception is logged and rethrown to the
 * framework.
 */
using System;
using System.Diagnostics;
using System.Dynamic;
using ServiceStack;
using ServiceStack.Web;

using QUALETRO.WebServiceModel;

using QUALETRO.Device.Remoting.Utils;
using QUALETRO.Types;
using QUALETRO.WebServiceModel.Private;
using QUALETRO.Device.Remoting.Types;
using System.Threading;
using System.Reflection;
using Utilities.Device;
using log4net;
using System.Linq;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// ServiceStack compresses the serialized responses of every operation in this class when the
    /// client accepts a compressed encoding, which matters most for the full context payload
    /// returned by the context Get.
    /// </summary>
    [ServiceStack.CompressResponse]
    public class DeviceServices : Service
    {
        /// <summary>
        /// One static logger is shared by all instances and named after the declaring type found
        /// through reflection, so its entries group under this service class.
        /// </summary>
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType)); 
        
        /// <summary>
        /// Builds a full device context from the cache. Each section is fetched by passing the
        /// client's boot mark together with that section's own mark, and each call hands back a new
        /// mark through an out parameter. Those marks are then copied into General, so the client
        /// can send them back on its next request. Other handlers call this with a new
        /// ContextRequest whose marks hold their default values.
        /// </summary>
        public object Get(ContextRequest request)
        {
            ContextResponse resp = new ContextResponse();
            Context ctx = new Context();

            long infoOut;
            // Every section getter receives the same request.BootMark plus its own section mark,
            // so each section is judged against the boot the client last saw as well as its own
            // mark.
            ctx.Info = DeviceContextHelper.Instance.GetInformation(request.BootMark, request.InfoMark, out infoOut);

            // Settings, dynamic settings, statistics and log follow the same pattern as Info: the
            // returned object goes into the context and the out value is kept in a local until
            // General is filled.
            long settingsOut;
            ctx.Settings = DeviceContextHelper.Instance.GetSettings(request.BootMark, request.SettingsMark, out settingsOut);
            long dynSettingsOut;
            ctx.DynamicSettings = DeviceContextHelper.Instance.GetDynamicSettings(request.BootMark, request.DynamicSettingsMark, out dynSettingsOut);
            long statisticsOut;
            ctx.Statistics = DeviceContextHelper.Instance.GetStatistics(request.BootMark, request.StatisticsMark, out statisticsOut);
            long logMarkOut;
            ctx.Log = DeviceContextHelper.Instance.GetLog(request.BootMark, request.LogMark, out logMarkOut);

            // The out marks are written only after all five section calls have finished, so
            // General reports the mark that matches the data placed in each section of this same
            // response.
            ctx.General.InfoMark = infoOut;
            ctx.General.SettingsMark = settingsOut;
            ctx.General.DynamicSettingsMark = dynSettingsOut;
            ctx.General.StatisticsMark = statisticsOut;
            // Boot and user-account marks are not per-section outputs; they are read directly from
            // helper properties at this moment.
            ctx.General.BootMark = DeviceContextHelper.Instance.BootMark;
            // GeneralMark is always reported as zero; no counter backs it here.
            ctx.General.GeneralMark = 0;
            ctx.General.UserAccountMark = DeviceContextHelper.Instance.UserAccountMark;
            ctx.General.LogMark = logMarkOut;            
            // The UTC timestamp and the offset are taken separately, each at the moment its line
            // runs.
            ctx.General.UtcTime = new QUALETRO.Types.SystemTime(DateTime.UtcNow);
            // The offset is computed from the local zone at the current local time, so it reflects
            // any daylight saving rule in force when the request is served, for example +01:00 in
            // winter and +02:00 in summer for a zone that shifts by one hour.
            ctx.General.UtcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            resp.Context = ctx;
            return resp;
        }

        /// <summary>
        /// Reads only the friendly name from the cached settings. It returns a concrete response
        /// type rather than object, and its Result is a default-constructed Result with no code set
        /// here.
        /// </summary>
        public FriendlyNameRequestResponse Get(GetFriendlyNameRequest request)
        {
            long markOut = 0;
            // Marks of zero are passed for boot and settings, and the returned mark is discarded
            // because only the name is wanted.
            QUALETRO.Types.Settings settings = DeviceContextHelper.Instance.GetSettings(0, 0, out markOut);           

            return new FriendlyNameRequestResponse()
            {
                FriendlyName = settings.FriendlyName,
                Result = new QUALETRO.Types.Result()
            };           
        }

        /// <summary>
        /// Returns the helper's default settings object itself as the response body, with no
        /// wrapper DTO and no remote call.
        /// </summary>
        public object Get(GetDefaultSettingsRequest request)
        {
            return DeviceContextHelper.Instance.DefaultSettings;
        }

        /// <summary>
        /// Same as the default settings Get, but for the default dynamic settings.
        /// </summary>
        public object Get(GetDefaultDynamicSettingsRequest request)
        {
            return DeviceContextHelper.Instance.DefaultDynamicSettings;
        }

        /// <summary>
        /// Combines both default objects into one response so a client can fetch them together in a
        /// single round trip.
        /// </summary>
        public object Get(GetDefaultRequest request)
        {
            GetDefaultResponse resp = new GetDefaultResponse();
            resp.Settings = DeviceContextHelper.Instance.DefaultSettings;
            resp.DynamicSettings = DeviceContextHelper.Instance.DefaultDynamicSettings;
            return resp;
        }

        /// <summary>
        /// ServiceStack rejects the call unless the caller is authenticated and the session holds
        /// the CanApply permission; the same pair guards every Put below.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetSettingsRequest request)
        {            
            // Applies a full settings object on the device, records who made the change and from
            // where, refreshes the settings cache and returns the device's result along with a
            // fresh context.
            SetSettingsRequestResponse response = new SetSettingsRequestResponse();


            // Starts false so that the first RemotingException flips it to true and the second
            // flips it back to false, giving at most two attempts.
            bool retry = false;
            do
            {
                try
                {
                    // If initialisation of the remoting link fails, no device call is attempted;
                    // the request ends with an OperationFailed aggregate result instead of an
                    // exception.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The authenticated session supplies the user name that is forwarded to
                        // the device alongside the change.
                        var authSession = this.SessionAs<AuthUserSession>();

                        // The device returns a tuple: Item1 is the operation result and Item2
                        // holds the updated settings data when there is any to cache.
                        var resultValue = WebServiceUtils.RemoteDevice.SetSettings(request.Settings, request.ExtraData, authSession.UserName, Request.RemoteIp);

                        response.Result = resultValue.Item1;

                        // A null Item2 leaves the cache untouched, so the following context read
                        // still reports the previous settings.
                        if (resultValue.Item2 != null)
                            DeviceContextHelper.Instance.UpdateSettingsData(resultValue.Item2);

                        // The cache must be updated before this call, or the snapshot returned to
                        // the client would still hold the settings from before the change. Default
                        // marks are passed so the whole context comes back.
                        ContextResponse ctxResponse = (ContextResponse)Get(new ContextRequest());
                        response.Context = ctxResponse.Context;                                                                    
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetSettingsRequest.");
                        response.Result = new QUALETRO.Types.AggregateResult(ResultValue.OperationFailed, "SetSettingsRequest");
                    }
                    // Reached on success and on init failure alike, so the loop ends after this
                    // pass.
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    // The remoting proxy is reset before any retry so that the second attempt goes
                    // through a fresh connection rather than the failed one.
                    Log.Error("Remoting exception occured while handling SetSettingsRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    // Trace: first failure turns false into true, sleeps 500 ms and loops; a
                    // second failure turns true back into false, logs the abort and records
                    // RemotingFailed with the exception text.
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetSettingsRequest!", remEx);
                        response.Result = new QUALETRO.Types.AggregateResult(ResultValue.RemotingFailed, "SetSettingsRequest", remEx.ToString());
                    }
                   
                }
                catch (Exception e)
                {
                    // Any other exception is logged and rethrown with a bare throw, which keeps
                    // the original stack trace; no retry is attempted.
                    Log.Error("Exception occurred in SetSettingsRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;                       
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(TimeRequest request)
        {            
            // Sets the device clock. The result starts as OperationFailed and is replaced by every
            // path that completes; no init check is made before the call.
            Result result = new Result(ResultValue.OperationFailed, "TimeRequest");

            bool retry = false;
            do
            {
                try
                {
                    // Only a return without an exception counts as Success.
                    DeviceTime.SetTime(request.Time);
                    result = new Result(ResultValue.Success, "TimeRequest");
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    // An InvalidOperationException is reported as OperationInvalid and an
                    // ExternalProcessException as OperationFailed; both carry the exception text
                    // and end the loop without a retry.
                    result = new Result(ResultValue.OperationInvalid, "TimeRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "TimeRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling TimeRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    // Same two-attempt remoting pattern as in the settings handler, ending in
                    // RemotingFailed after the second failure.
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting TimeRequest!", remEx);
                        result = new Result(ResultValue.RemotingFailed, "TimeRequest", remEx.ToString());
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in TimeRequest handling", e);
                    throw;
                }
            } while (retry);

            return result;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetInputGainRequest request)
        {           
            SetInputGainResponse response = new SetInputGainResponse();
            // Changes the gain of one input port. The local result starts as OperationFailed and
            // is copied into the response after the loop, so it is the value the client sees.
            QUALETRO.Types.Result result = new Result(ResultValue.OperationFailed, "SetInputGainRequest");

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The tuple holds the result, the gain the device actually applied, and
                        // optional dynamic settings data for the cache.
                        var settingResult = WebServiceUtils.RemoteDevice.SetInputGain(request.PortIndex, request.Gain);
                        result = settingResult.Item1;
                        response.PortIndex = request.PortIndex;
                        // The response echoes the applied gain from the device, which may differ
                        // from the requested value, rather than the requested one.
                        response.Gain = settingResult.Item2;
                        // Gain is a dynamic setting, so this refreshes the dynamic settings cache,
                        // not the main settings.
                        if (settingResult.Item3 != null)
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(settingResult.Item3);

                        // The refresh above runs first so that the context snapshot includes the
                        // new gain.
                        ContextResponse ctxResponse = (ContextResponse)Get(new ContextRequest());
                        response.Context = ctxResponse.Context;
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetInputGainRequest.");
                        response.Result = new QUALETRO.Types.Result(ResultValue.OperationFailed, "SetInputGainRequest");
                    }
                    retry = false;
                }
                catch (InvalidOperationException e) {
                    // Exceptions map to result codes the same way as in the time handler.
                    result = new Result(ResultValue.OperationInvalid, "SetInputGainRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "SetInputGainRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling SetInputGainRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetInputGainRequest!", remEx);
                        response.Result = new QUALETRO.Types.Result(ResultValue.RemotingFailed, "SetInputGainRequest", remEx.ToString());
                    }
                    
                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in SetInputGainRequest handling", e);
                    throw;
                }
            } while (retry);

            // Runs after the loop has finished, whichever path ended it.
            response.Result = result;
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetInputMuteRequest request)
        {           
            // Mutes or unmutes one input port following the same steps as the gain handler, but no
            // context snapshot is attached to this response.
            SetInputMuteResponse response = new SetInputMuteResponse();
            QUALETRO.Types.Result result = new Result(ResultValue.OperationFailed, "SetInputMuteRequest");

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var settingResult = WebServiceUtils.RemoteDevice.SetInputMute(request.PortIndex, request.Mute);
                        result = settingResult.Item1;
                        response.PortIndex = request.PortIndex;
                        // The mute state reported back is the one returned by the device.
                        response.Mute = settingResult.Item2;
                        if (settingResult.Item3 != null)
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(settingResult.Item3);
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetInputMuteRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "SetInputMuteRequest");
                    }
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    result = new Result(ResultValue.OperationInvalid, "SetInputMuteRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "SetInputMuteRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling SetInputMuteRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetInputMuteRequest!", remEx);
                        response.Result = new AggregateResult(ResultValue.RemotingFailed, "SetInputMuteRequest", remEx.ToString());
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in SetInputMuteRequest handling", e);
                    throw;
                }
            } while (retry);

            response.Result = result;
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetOutputVolumeRequest request)
        {
            // Sets the volume of one output port; it follows the gain handler step by step,
            // including the cache refresh and the context snapshot.
            SetOutputVolumeResponse response = new SetOutputVolumeResponse();
            QUALETRO.Types.Result result = new Result(ResultValue.OperationFailed, "SetOutputVolumeRequest");

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var settingResult = WebServiceUtils.RemoteDevice.SetOutputVolume(request.PortIndex, request.Volume);
                        result = settingResult.Item1;
                        response.PortIndex = request.PortIndex;
                        // The applied volume comes from the device's reply, not from the request.
                        response.Volume = settingResult.Item2;
                        if (settingResult.Item3 != null)
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(settingResult.Item3);

                        ContextResponse ctxResponse = (ContextResponse)Get(new ContextRequest());
                        response.Context = ctxResponse.Context;
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetOutputVolumeRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "SetOutputVolumeRequest");
                    }
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    result = new Result(ResultValue.OperationInvalid, "SetOutputVolumeRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "SetOutputVolumeRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling SetOutputVolumeRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetOutputVolumeRequest!", remEx);
                        result = new Result(ResultValue.RemotingFailed, "SetOutputVolumeRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    // Unlike the other handlers, this one builds the log text by concatenating the
                    // exception's string form rather than passing the exception to the logger.
                    Log.Error("Exception occurred in SetOutputVolumeRequest handling: " + Environment.NewLine + e.ToString());
                    throw;
                }
            } while (retry);

            response.Result = result;
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetOutputMuteRequest request)
        {            
            // Mutes or unmutes one output port; like the input mute handler, it refreshes the
            // dynamic settings cache but attaches no context.
            SetOutputMuteResponse response = new SetOutputMuteResponse();
            QUALETRO.Types.Result result = new Result(ResultValue.OperationFailed, "SetOutputMuteRequest");

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var settingResult = WebServiceUtils.RemoteDevice.SetOutputMute(request.PortIndex, request.Mute);
                        result = settingResult.Item1;
                        response.PortIndex = request.PortIndex;
                        response.Mute = settingResult.Item2;
                        if (settingResult.Item3 != null)
                            DeviceContextHelper.Instance.UpdateDynamicSettingsData(settingResult.Item3);
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetOutputMuteRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "SetOutputMuteRequest");
                    }
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    result = new Result(ResultValue.OperationInvalid, "SetOutputMuteRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "SetOutputMuteRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling SetOutputMuteRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetOutputMuteRequest!", remEx);
                        result = new Result(ResultValue.RemotingFailed, "SetOutputMuteRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in SetOutputMuteRequest handling", e);
                    throw;
                }
            } while (retry);

            response.Result = result;
            return response;
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SetUserActionRequest request)
        {
            // The requested action is echoed into the response before any device call, so it is
            // present even when the call fails.
            SetUserActionResponse response = new SetUserActionResponse { UserAction = request.UserAction };

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        // The device's result is stored directly on the response; there is no
                        // separate local result here.
                        response.Result = WebServiceUtils.RemoteDevice.SetUserAction(request.ModuleID, request.UserAction);
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling SetUserActionRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "SetUserActionRequest");
                    }
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    response.Result = new Result(ResultValue.OperationInvalid, "SetUserActionRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    response.Result = new Result(ResultValue.OperationFailed, "SetUserActionRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling SetUserActionRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting SetUserActionRequest!", remEx);
                        response.Result = new Result(ResultValue.RemotingFailed, "SetUserActionRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in SetUserActionRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;
        }

        public object Get(GetUserActionStartedRequest request)
        {
            // Reports whether the given module's current user action is Start.
            GetUserActionStartedResponse response = new GetUserActionStartedResponse();

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var getActionResult = WebServiceUtils.RemoteDevice.GetUserAction(request.ModuleID);

                        response.Result = getActionResult.Item1;
                        // Started is true only for the Start value; every other action, including
                        // Stop, gives false.
                        response.Started = getActionResult.Item2 == UserAction.Start;
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling GetUserActionStartedRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "GetUserActionStartedRequest");
                    }

                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    response.Result = new Result(ResultValue.OperationInvalid, "GetUserActionStartedRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    response.Result = new Result(ResultValue.OperationFailed, "GetUserActionStartedRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling GetUserActionStartedRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting GetUserActionStartedRequest!", remEx);
                        response.Result = new Result(ResultValue.RemotingFailed, "GetUserActionStartedRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in GetUserActionStartedRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;
        }

        public object Get(GetUserActionStoppedRequest request)
        {
            // Mirror of the Started query: it reads the same user action from the device but tests
            // for Stop.
            GetUserActionStoppedResponse response = new GetUserActionStoppedResponse();

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var getActionResult = WebServiceUtils.RemoteDevice.GetUserAction(request.ModuleID);

                        response.Result = getActionResult.Item1;
                        response.Stopped = getActionResult.Item2 == UserAction.Stop;
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling GetUserActionStoppedRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "GetUserActionStoppedRequest");
                    }

                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    response.Result = new Result(ResultValue.OperationInvalid, "GetUserActionStoppedRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    response.Result = new Result(ResultValue.OperationFailed, "GetUserActionStoppedRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling GetUserActionStoppedRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting GetUserActionStoppedRequest!", remEx);
                        response.Result = new Result(ResultValue.RemotingFailed, "GetUserActionStoppedRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in GetUserActionStoppedRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;
        }

        public object Get(GetUserActionModuleIDRequest request)
        {
            // Returns the raw user action of the module instead of a yes/no flag, so the client
            // can tell each possible state apart.
            GetUserActionModuleIDResponse response = new GetUserActionModuleIDResponse();

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        var getActionResult = WebServiceUtils.RemoteDevice.GetUserAction(request.ModuleID);

                        response.Result = getActionResult.Item1;
                        response.UserAction = getActionResult.Item2;
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling GetUserActionModuleIDRequest.");
                        response.Result = new Result(ResultValue.OperationFailed, "GetUserActionModuleIDRequest");
                    }

                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    response.Result = new Result(ResultValue.OperationInvalid, "GetUserActionModuleIDRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    response.Result = new Result(ResultValue.OperationFailed, "GetUserActionModuleIDRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling GetUserActionModuleIDRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting GetUserActionModuleIDRequest!", remEx);
                        response.Result = new Result(ResultValue.RemotingFailed, "GetUserActionModuleIDRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in GetUserActionModuleIDRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;
        }

        public object Get(GetStartableModulesInfoRequest request)
        {
            // Lists modules that can be started. Failures are only logged: the response carries no
            // Result, so StartableModulesInfo keeps whatever value the response object starts
            // with.
            GetStartableModulesInfoResponse response = new GetStartableModulesInfoResponse();

            bool retry = false;
            do
            {
                try
                {
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        response.StartableModulesInfo = WebServiceUtils.RemoteDevice.GetStartableModulesInfo();
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling GetStartableModulesInfoRequest.");
                    }

                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    // Exceptions here are logged rather than turned into result codes, because
                    // this response has nowhere to hold them.
                    Log.Error("Invalid Operation Exception occured while handling GetStartableModulesInfoRequest", e);
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    Log.Error("External Process Exception occured while handling GetStartableModulesInfoRequest", e);
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling GetStartableModulesInfoRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting GetStartableModulesInfoRequest!", remEx);
                    }
                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in GetStartableModulesInfoRequest handling", e);
                    throw;
                }
            } while (retry);

            return response;
        }

        public object Get(GetModulesRequest request)
        {
            // Answers from the cached settings rather than the device, returning the module list
            // of the settings pipeline.
            GetModulesResponse response = new GetModulesResponse();

            long settingsOut = 0;
            // Zero marks are passed and the returned mark is ignored, as in the friendly-name
            // query.
            var settings = DeviceContextHelper.Instance.GetSettings(0, 0, out settingsOut);

            response.Modules = settings.Pipeline.Modules;

            return response;
        }

        /// <summary>
        /// Requires authentication but not the CanApply permission, unlike the Put handlers.
        /// </summary>
        [Authenticate]
        public object Post(EjectRequest request)
        {           
            EjectResponse response = new EjectResponse();
            // The device is called without the init check used by the other write handlers; the
            // remoting retry and the exception-to-result mapping are the same.
            QUALETRO.Types.Result result = new Result(ResultValue.OperationFailed, "EjectRequest");

            bool retry = false;
            do
            {
                try
                {
                    // The device's own Result is used as is on success.
                    result = WebServiceUtils.RemoteDevice.Eject(request.Id);
                    retry = false;
                }
                catch (InvalidOperationException e)
                {
                    result = new Result(ResultValue.OperationInvalid, "EjectRequest", e.ToString());
                    retry = false;
                }
                catch (ExternalProcessException e)
                {
                    result = new Result(ResultValue.OperationFailed, "EjectRequest", e.ToString());
                    retry = false;
                }
                catch (System.Runtime.Remoting.RemotingException remEx)
                {
                    Log.Error("Remoting exception occured while handling EjectRequest", remEx);
                    QUALETRO.Device.Remoting.Utils.WebServiceUtils.ResetRemoting();
                    retry = !retry;
                    if (retry)
                        Thread.Sleep(500); // wait for a while in order to let the system recover
                    else
                    {
                        Log.Error("Second time a remoting exception occurs - aborting EjectRequest!", remEx);
                        result = new Result(ResultValue.RemotingFailed, "EjectRequest", remEx.ToString());
                    }

                }
                catch (Exception e)
                {
                    Log.Error("Exception occurred in EjectRequest handling", e);
                    throw;
                }
            } while (retry);

            response.Result = result;
            return response;
        }

        /// <summary>
        /// Has no try/catch and no retry: any exception from the remote call goes straight back to
        /// the framework.
        /// </summary>
        public GetStreamsResponse Get(GetStreamsRequest request)
        {
            // Fetches the private stream list live from the device on every call; nothing is
            // cached.
            StreamPrivateInformationList streamInfos = WebServiceUtils.RemoteDevice.GetStreamPrivateInformationList();

            return new GetStreamsResponse()
            {
                GlobalDeviceNetChannelPort = streamInfos.GlobalDeviceNetChannelPort,
                Streams = streamInfos.StreamsPrivateInformation.Select(p => StreamInformationExtensions.ToDTO(p)).ToList()
            };
            
        }
    }
}
