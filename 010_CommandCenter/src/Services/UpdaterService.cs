using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using CommandCenter.Data;
using Microsoft.Extensions.Configuration;
using QUALETRO.Device.Updater.ServiceInterface;

namespace CommandCenter.Services
{
    /// <summary>
    /// Client of the unit's update provider (the updater host, UpdaterApiAddress): update check,
    /// update group, start, progress and log. While an update runs its progress is read every
    /// second and raised as StatusResponseChanged. A provider that does not answer gives
    /// ProviderOffline.
    /// </summary>
    public class UpdaterService : IUpdaterService
    {
        private const string ProviderRoute = "/api/updater/provider";
        private readonly HttpClient httpClient;

        public UpdaterService(IHttpClientFactory httpClientFactory, IConfiguration configuration)
        {
            httpClient = httpClientFactory.CreateClient();
            httpClient.BaseAddress = new Uri(configuration["UpdaterApiAddress"] ?? "http://127.0.0.1:8090");
        }

        public event EventHandler<ProviderUpdateStatusResponseEventArgs> StatusResponseChanged;

        public Task<ProviderUpdateInfoResponse> CheckForUpdate() =>
            Send(() => httpClient.GetFromJsonAsync<ProviderUpdateInfoResponse>(ProviderRoute + "/update"), new ProviderUpdateInfoResponse { Status = ProviderUpdateStatus.ProviderOffline });

        public Task<ProviderJoinGroupResponse> SetUpdateGroup(string guid) =>
            Send(async () => await (await httpClient.PutAsJsonAsync(ProviderRoute + "/group", new { UpdateGroup = guid })).Content.ReadFromJsonAsync<ProviderJoinGroupResponse>(), new ProviderJoinGroupResponse { Status = ProviderUpdateStatus.ProviderOffline });

        public Task<ProviderJoinGroupResponse> GetUpdateGroup() =>
            Send(() => httpClient.GetFromJsonAsync<ProviderJoinGroupResponse>(ProviderRoute + "/group"), new ProviderJoinGroupResponse { Status = ProviderUpdateStatus.ProviderOffline });

        public async Task<ProviderUpdateStartResponse> StartUpdate(string id)
        {
            var response = await Send(async () => await (await httpClient.PostAsync(ProviderRoute + "/update/" + Uri.EscapeDataString(id), null)).Content.ReadFromJsonAsync<ProviderUpdateStartResponse>(),
                new ProviderUpdateStartResponse { Status = ProviderUpdateStatus.ProviderOffline });
            if (response.Status != ProviderUpdateStatus.ProviderOffline)
            {
                _ = FollowUpdate();
            }
            return response;
        }

        public Task<ProviderUpdateStatusResponse> GetUpdateStatus() =>
            Send(() => httpClient.GetFromJsonAsync<ProviderUpdateStatusResponse>(ProviderRoute + "/status"), new ProviderUpdateStatusResponse { Status = ProviderUpdateStatus.ProviderOffline });

        public Task<string> GetUpdateLog() =>
            Send(() => httpClient.GetStringAsync(ProviderRoute + "/log"), string.Empty);

        /// <summary>
        /// Raises the progress until the update is over (or the provider stops answering).
        /// </summary>
        private async Task FollowUpdate()
        {
            while (true)
            {
                var status = await GetUpdateStatus();
                StatusResponseChanged?.Invoke(this, new ProviderUpdateStatusResponseEventArgs(status.Status.ToString(), status.CurrentStage, status.TotalStages, status.CurrentStageType, status.PercentComplete));
                if (status.Status is not (ProviderUpdateStatus.Downloading or ProviderUpdateStatus.Validating or ProviderUpdateStatus.Installing))
                {
                    return;
                }
                await Task.Delay(1000);
            }
        }

        private static async Task<T> Send<T>(Func<Task<T>> request, T offline)
        {
            try
            {
                return await request() ?? offline;
            }
            catch (HttpRequestException)
            {
                return offline;
            }
        }
    }
}
