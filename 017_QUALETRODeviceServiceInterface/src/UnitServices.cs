using System;
using System.Reflection;
using log4net;
using ServiceStack;
using QUALETRO.Types;
using QUALETRO.WebServiceModel;
using Utilities.Device;
using WebServiceUtils = QUALETRO.Device.Remoting.Utils.WebServiceUtils;

namespace QUALETRO.Device.ServiceInterface
{
    /// <summary>
    /// The unit's info logs (the device log the web UI lists) and its sync group settings.
    /// </summary>
    public class UnitServices : Service
    {
        private static readonly Log4netExt Log = new Log4netExt(LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType));

        /// <summary>
        /// The log mark at the last deletion of the info logs: the logs up to it are no longer listed.
        /// </summary>
        private static long deletedLogMark;

        /// <summary>
        /// The device log entries after LogMark (and after the last deletion); null when there are none.
        /// </summary>
        [Authenticate]
        public object Get(GetInfoLogsRequest request)
        {
            var helper = DeviceContextHelper.Instance;
            return new GetInfoLogsResponse
            {
                InfoLogs = helper.GetLog(helper.BootMark, Math.Max(request.LogMark, deletedLogMark), out _),
                Result = new Result(ResultValue.Success, nameof(GetInfoLogsRequest))
            };
        }

        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Delete(DeleteInfoLogsRequest request)
        {
            var helper = DeviceContextHelper.Instance;
            helper.GetLog(helper.BootMark, 0, out deletedLogMark);
            Log.InfoFormat($"[API] [DELETE {request.ToDeleteUrl()}] - info logs deleted up to mark {deletedLogMark}", false);
            return new DeleteInfoLogsResponse { Result = new Result(ResultValue.Success, nameof(DeleteInfoLogsRequest)) };
        }

        /// <summary>
        /// Keeps the unit's role in its sync group (group name, master, master's address) with the
        /// device's dynamic settings.
        /// </summary>
        [Authenticate]
        [RequiredPermission("CanApply")]
        public object Put(SaveSyncSettingsRequest request)
        {
            Log.InfoFormat($"[API] [PUT {request.ToPutUrl()}] {request.ToSafeJson()} - {request.GetType().Name} performed", false);
            var syncSettings = new SyncGroupDynamicSettings
            {
                GroupName = request.GroupName ?? string.Empty,
                MasterSerialNumber = request.MasterSerialNumber ?? string.Empty,
                MasterIpAddress = request.MasterIpAddress ?? string.Empty,
                IsMaster = request.IsMaster
            };

            if (!WebServiceUtils.EnsureInitDone())
            {
                return new SaveSyncSettingsResponse { Result = new AggregateResult(ResultValue.OperationFailed, nameof(SaveSyncSettingsRequest)) };
            }

            var applied = WebServiceUtils.RemoteDevice.SetSyncSettings(syncSettings);
            if (applied.Item2 != null)
            {
                DeviceContextHelper.Instance.UpdateDynamicSettingsData(applied.Item2);
            }
            return new SaveSyncSettingsResponse { Result = new AggregateResult(applied.Item1) };
        }
    }
}
