using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace CommandCenter.Services
{
    /// <summary>
    /// Watches the credentials file of the Netinsight connector: while the connector container
    /// exists and no Docker apply is running, a missing file is written again from the
    /// credentials the container was created with, so the next container gets the same ones.
    /// </summary>
    public class NetInsightCredsService : INetInsightCredsService, IDisposable
    {
        public static readonly string CredentialsFile = Utilities.Device.DevicePaths.Map("/rw/config/neti_creds");
        private const string ContainerName = "/edge-connect";
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(30);

        private readonly IDockerService dockerService;
        private readonly ILogger<NetInsightCredsService> logger;
        private readonly CancellationTokenSource cancellation = new();
        private Task monitor;

        public NetInsightCredsService(IDockerService dockerService, ILogger<NetInsightCredsService> logger)
        {
            this.dockerService = dockerService;
            this.logger = logger;
        }

        public bool IsDockerApplyRunning { get; set; }

        public void StartMonitor()
        {
            monitor ??= Task.Run(async () =>
            {
                while (!cancellation.IsCancellationRequested)
                {
                    CheckCredentialsFile();
                    await Task.Delay(CheckInterval, cancellation.Token).ContinueWith(_ => { });
                }
            });
        }

        public void Dispose()
        {
            cancellation.Cancel();
        }

        private void CheckCredentialsFile()
        {
            try
            {
                if (IsDockerApplyRunning || !dockerService.IsDockerRunning || File.Exists(CredentialsFile))
                {
                    return;
                }
                var container = dockerService.ContainerList.FirstOrDefault(c => c.Names?.FirstOrDefault() == ContainerName);
                if (container?.ID == null || !dockerService.ContainerInspectDictionary.TryGetValue(container.ID, out var inspect))
                {
                    return;
                }
                var credentials = inspect.Config?.Env?.Where(e => e.StartsWith("EDGE_") && (e.Contains("_USERNAME=") || e.Contains("_PASSWORD=")))
                    .Select(e => e.Split('=', 2)).ToList();
                if (credentials == null || credentials.Count == 0)
                {
                    return;
                }
                File.WriteAllText(CredentialsFile, System.Text.Json.JsonSerializer.Serialize(credentials.ToDictionary(c => c[0], c => c[1])));
                logger.LogInformation("Netinsight credentials file restored from the running connector.");
            }
            catch (Exception e)
            {
                logger.LogInformation(e.ToString());
            }
        }
    }
}
