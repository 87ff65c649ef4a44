/*
 * Answers status, statistics and friendly-name requests from the device context cache, and pushes
 * friendly-name changes to the remote device. Each Get reads a snapshot from
 * DeviceContextHelper.Instance with zero for both long arguments, fills a response DTO and adds a
 * "parent" link to /api/{Version}. Put checks the new name, writes it into the current settings
 * and hands them to ApplyNewSettings. That method sends the settings to
 * WebServiceUtils.RemoteDevice and stores any settings the device returns back into the context.
 */
using ServiceStack;
using System;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Utilities.Device;
using QUALETRO.Device.Remoting.Utils;
using ServiceStack.Host;
using System.Net;

namespace QUALETRO.Device.ServiceInterface
{
    [ClientCanSwapTemplates]
    public class StatusServices : Service
    {
        private static readonly Log4netExt Log = new Log4netExt(log4net.LogManager.GetLogger(typeof(ConnectorServices)));

        public Object Get(GetStatusRequest request)
        {
            GetStatusResponse response = new GetStatusResponse();

            // The revision comes back through the out parameter but is not used; the response is
            // built from the snapshot alone.
            QUALETRO.Types.Information informationData = DeviceContextHelper.Instance.GetInformation(0L, 0L, out long revision);
            response.Information.FillFromInfo(informationData);

            response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version });
            return response;
        }

        public Object Get(GetStatisticsRequest request)
        {
            GetStatisticsResponse response = new GetStatisticsResponse();

            Types.Statistics[] statisticslist = DeviceContextHelper.Instance.GetStatistics(0L, 0L, out long revision);
            response.PopulateFromContext(statisticslist);

            response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version });
            return response;
        }

        public Object Get(GetModuleStatisticsRequest request)
        {
            GetModuleStatisticsResponse response = new GetModuleStatisticsResponse();

            Types.Statistics[] statisticslist = DeviceContextHelper.Instance.GetStatistics(0L, 0L, out long revision);
            response.FillListFromContext(statisticslist, request.ModuleGUID);

            response.Links.Add(new RestResourceLink() { Rel = "parent", Href = "/api/" + request.Version });
            // Reads only the first entry, so FillListFromContext must have produced at least one;
            // an empty list would throw here.
            foreach (ModuleStatistics channelStatistics in response.ModuleStatistics[0].ModuleStatistics)
            {
                // Adds one link per module ID, for example Version "v1" with module 3 gives
                // "/api/v1/moduleStatistics/3".
                response.Links.Add(new RestResourceLink() { Rel = "module", Href = "/api/" + request.Version + "/moduleStatistics/" + channelStatistics.ModuleID.ToString() });
            }
            return response;
        }

        public GetStatusNameResponse Get(GetStatusNameRequest request)
        {
            GetStatusNameResponse response = new GetStatusNameResponse();

            Types.Settings settingsData = DeviceContextHelper.Instance.GetSettings(0L, 0L, out long revision);
            response.FriendlyName = settingsData.FriendlyName;

            // A read has nothing to apply, so the result is a default-constructed AggregateResult.
            response.Result = new AggregateResult();
            return response;
        }

        /// <summary>
        /// ServiceStack rejects callers without an authenticated session or without the CanApply
        /// permission before this method runs.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public Object Put(SetStatusNameRequest request)
        {

            GetStatusNameResponse response = new GetStatusNameResponse();

            long revision = 0;
            // Null or empty names get a 400 and the device is not contacted; a name of only spaces
            // passes this check.
            if (request.FriendlyName == null || request.FriendlyName == string.Empty)
            {
                return new HttpResult(response, HttpStatusCode.BadRequest) { StatusDescription = "Invalid friendly name" };
            }

            Types.Settings settingsData = DeviceContextHelper.Instance.GetSettings(0L, 0L, out revision);
            settingsData.FriendlyName = request.FriendlyName;
            Types.SettingsExtraData settingsExtraData = new Types.SettingsExtraData();
            // The extra data is empty, and the request name is passed only so log messages and
            // failure results can identify the caller.
            response.Result = ApplyNewSettings(settingsData, settingsExtraData, "SetStatusNameRequest");
            // Echoes the name set locally, not a value read back from the device.
            response.FriendlyName = settingsData.FriendlyName;

            return response;
        }

        public AggregateResult ApplyNewSettings(Types.Settings settings, Types.SettingsExtraData extraData, string nameOfClass)
        {
            AggregateResult aggrResult = null;
            bool retry = false;
            do
            {
                try
                {
                    // If initialisation has not finished, nothing is sent and the caller gets
                    // Fail_Unknown instead of an exception.
                    if (WebServiceUtils.EnsureInitDone())
                    {
                        AuthUserSession currentSession = this.SessionAs<AuthUserSession>();
                        // The session user name and the request's remote IP are passed along with
                        // the settings to identify the caller.
                        Tuple<AggregateResult, Types.Settings> returned = WebServiceUtils.RemoteDevice.SetSettings(settings, extraData, currentSession.UserName, Request.RemoteIp);
                        aggrResult = returned.Item1;
                        // A null second item leaves the cached settings as they were.
                        if (returned.Item2 != null)
                            DeviceContextHelper.Instance.UpdateSettingsData(returned.Item2);
                    }
                    else
                    {
                        Log.Error("EnsureInitDone() failed while handling " + nameOfClass + ".");
                        aggrResult = new AggregateResult(QUALETRO.Types.ResultValue.Fail_Unknown, nameOfClass);
                    }
                    retry = false;
                }
                catch (Exception ex)
                {
                    Log.Error("Exception occurred in " + nameOfClass + " handling", ex);
                    Log.Error(ex.StackTrace);
                    // Rethrows after logging so ServiceStack's own error handling builds the
                    // response, with the original stack kept.
                    throw;
                }

            } while (retry);

            return aggrResult;
        }
    }

}
