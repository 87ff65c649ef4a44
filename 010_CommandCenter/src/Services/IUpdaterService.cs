/*
 * Covers checking for an update, setting or reading the update group, starting an update by id,
 * reading its status by polling or through StatusResponseChanged, and fetching the update log as a
 * string; no call accepts a CancellationToken.
 */
using CommandCenter.Data;
using QUALETRO.WebServiceModel;
using QUALETRO.Device.Updater.ServiceInterface;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
    public interface IUpdaterService
    {
        public event EventHandler<ProviderUpdateStatusResponseEventArgs> StatusResponseChanged;

        public Task<ProviderUpdateInfoResponse> CheckForUpdate();
        public Task<ProviderJoinGroupResponse> SetUpdateGroup(string guid);
        public Task<ProviderUpdateStartResponse> StartUpdate(string id);
        public Task<ProviderUpdateStatusResponse> GetUpdateStatus();
        public Task<string> GetUpdateLog();
        public Task<ProviderJoinGroupResponse> GetUpdateGroup();
    }
}
