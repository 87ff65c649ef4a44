/*
 * Tracks the newest statistics sample from the device service's context and raises OnChange when
 * it changes. The constructor seeds the cached sample from LastContext and subscribes to
 * ContextChanged; Dispose unsubscribes and clears the per-Guid interval map. It also holds the
 * visible options for the latency and bandwidth charts.
 */
using CommandCenter.Data;
using QUALETRO;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Services
{
    /// <summary>
    /// Service that allow other components to know about the statistics change
    /// </summary>
    public class StatisticsObserver : IStatisticsObserver, IDisposable
    {
        private readonly IDeviceService deviceService;

        private Statistics latestStatistics;
        public StatisticsObserver(IDeviceService deviceService)
        {
            this.deviceService = deviceService;
            if ((deviceService.LastContext != null) && (deviceService.LastContext.Statistics != null) && (deviceService.LastContext.Statistics.Length > 0))
            {
                // The last entry of the Statistics array is treated as the most recent sample.
                latestStatistics = deviceService.LastContext.Statistics[deviceService.LastContext.Statistics.Length - 1].DeepClone() as Statistics;
            }
            this.deviceService.ContextChanged += UpdateStatistics;
            SrtStatisticsIntervals = new Dictionary<Guid, int>();

            // Both charts start with all three options shown, combined as a flags value with
            // bitwise OR.
            LatencyChartOptions = VisibleOptions.FirstOption | VisibleOptions.SecondOption | VisibleOptions.ThirdOption;
            BandwidthChartOptions = VisibleOptions.FirstOption | VisibleOptions.SecondOption | VisibleOptions.ThirdOption;
        }
        /// <summary>
        /// Event raised when a statistics has been updated
        /// </summary>
        public event Action<Statistics> OnChange;

        public VisibleOptions LatencyChartOptions { get; set; }
        public VisibleOptions BandwidthChartOptions { get; set; }

        public Dictionary<Guid, int> SrtStatisticsIntervals { get; set; }

        /// <summary>
        /// Retrieve the statistics of the service
        /// </summary>
        /// <returns>the statistics of the device</returns>
        public async Task<Statistics> GeStatistics()
        {
            // Yielding makes the call finish asynchronously, even though the cached value is
            // already available.
            await Task.Yield();
            return latestStatistics;
        }

        private void UpdateStatistics(Context context)
        {
            // A null context is ignored, and so is a null or empty Statistics array, so the cached
            // sample stays as it was.
            if (context == null)
            {
                return;
            }
            if ((context.Statistics != null) && (context.Statistics.Length > 0))
            {
                var currentStatistics = context.Statistics[context.Statistics.Length - 1];
                // The first sample received seeds the cache and notifies subscribers.
                if (latestStatistics == null)
                {
                    latestStatistics = currentStatistics.DeepClone() as Statistics;
                    OnChange?.Invoke(latestStatistics);
                }
                // Later samples raise OnChange only when they differ from the cached one under the
                // type's != operator.
                if (currentStatistics != latestStatistics)
                {
                    latestStatistics = currentStatistics.DeepClone() as Statistics;
                    OnChange?.Invoke(latestStatistics);
                }

            }

        }

        public void Dispose()
        {
            // Unsubscribing stops the device service from calling back into this instance after
            // disposal.
            this.deviceService.ContextChanged -= UpdateStatistics;
            SrtStatisticsIntervals.Clear();
        }
    }
}
