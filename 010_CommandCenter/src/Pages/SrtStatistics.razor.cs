/*
 * Shows live SRT statistics as one tab per streaming link. The page subscribes to the statistics
 * observer, and each snapshot it receives is added to a queue capped at 1000, becomes the current
 * snapshot and triggers a re-render. Rendering walks the current snapshot's modules. Each
 * NetServer or NetClient module with reporting SRT data gets a tab inside SrtStatsControl, and its
 * history is gathered from the queued snapshots. A module's bonded second link gets another tab
 * named with a "-2" suffix. The subscription made during initialization is released in Dispose.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Radzen;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Reachable directly and under a proxy prefix; the prefix segment binds to ProxyPath.
    /// </summary>
    [Authorize]
    [Route("/edge/SrtStats")]
    [Route("/{proxyPath}/edge/SrtStats")]
    public class SrtStatistics : ComponentBaseWithCulture, IDisposable
    {
        [Inject]
        private IStringLocalizer<SrtStatsTab> localizer { get; set; }
        [Inject]
        private IInformationObserver informationObserver { get; set; }
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }
        [Inject]
        private IPipelineService pipelineService { get; set; }
        [Inject]
        private IDeviceService deviceService { get; set; }
        [Inject]
        private IStatisticsObserver statObserver { get; set; }

        [Parameter]
        public string ProxyPath { get; set; }

        /// <summary>
        /// Replaced wholesale by each incoming snapshot; the initial empty instance renders no tabs
        /// because ModuleStatistics is checked for null first.
        /// </summary>
        Statistics currentStats = new Statistics();
        Statistics previousStats;
        /// <summary>
        /// Rolling window of whole snapshots, each covering all modules, scanned by both history
        /// methods on every render.
        /// </summary>
        ConcurrentQueue<Statistics> statsHistory = new ConcurrentQueue<Statistics>();
        TimeSettings deviceTimeSettings;
        /// <summary>
        /// Static, so its value is shared by every instance of this page.
        /// </summary>
        private static int HistoryCount { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-xl-10 px-4");
            builder.AddMarkupContent(2, "<br>\r\n    ");
            builder.OpenComponent<SrtStatsControl>(3);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(tabs =>
            {
                if (currentStats.ModuleStatistics == null)
                    return;

                for (int i = 0; i < currentStats.ModuleStatistics.GetLength(0); i++)
                {
                    ModuleStatistics moduleStats = currentStats.ModuleStatistics[i];

                    // A zero CurrentTimeStampMs counts as not yet reporting, so no tab is drawn;
                    // module types other than the two cases fall through the switch without a tab.
                    if (moduleStats.SrtStatistics != null && moduleStats.SrtStatistics.CurrentTimeStampMs != 0)
                    {
                        IModule module = pipelineService.GetModuleByID(moduleStats.ModuleID);
                        switch (moduleStats.ModuleType)
                        {
                            case "NetServer":
                                // Sequences 5, 9, 13 and 17 each reserve four numbers in RenderTab
                                // (component plus three attributes), so the four call sites never
                                // overlap.
                                RenderTab(tabs, 5, GetServerStreamerName(module), moduleStats, GetHistoryForStreamer(module));
                                break;
                            case "NetClient":
                                RenderTab(tabs, 9, GetClientStreamerName(module), moduleStats, GetHistoryForStreamer(module));
                                break;
                        }
                    }

                    // A non-null SrtStatisticsBond marks a second link on the same module, shown
                    // as its own tab with history taken from the bond data.
                    if (moduleStats.SrtStatisticsBond != null && moduleStats.SrtStatisticsBond.CurrentTimeStampMs != 0)
                    {
                        IModule module = pipelineService.GetModuleByID(moduleStats.ModuleID);
                        switch (moduleStats.ModuleType)
                        {
                            case "NetServer":
                                RenderTab(tabs, 13, GetServerStreamerName(module) + "-2", moduleStats, GetHistoryFor2ndStreamer(module));
                                break;
                            case "NetClient":
                                RenderTab(tabs, 17, GetClientStreamerName(module) + "-2", moduleStats, GetHistoryFor2ndStreamer(module));
                                break;
                        }
                    }
                }
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one SrtStatsTab carrying the name, the module's current snapshot and its history
        /// list, using sequence numbers sequence through sequence+3.
        /// </summary>
        private static void RenderTab(RenderTreeBuilder builder, int sequence, string streamerName, ModuleStatistics statistics, List<QUALETRO.Types.SrtStatistics> history)
        {
            builder.OpenComponent<SrtStatsTab>(sequence);
            builder.AddAttribute(sequence + 1, "StreamerName", streamerName);
            builder.AddAttribute(sequence + 2, "Statistics", statistics);
            builder.AddAttribute(sequence + 3, "History", history);
            builder.CloseComponent();
        }

        /// <summary>
        /// Server-side modules are Streamer&lt;SRTSettings&gt;, and the tab name comes from their
        /// settings.
        /// </summary>
        private static string GetServerStreamerName(IModule module)
        {
            var streamer = module as Streamer<SRTSettings>;
            return streamer.Settings.FriendlyName;
        }

        /// <summary>
        /// A client receiver's FriendlyName holds the GUID of a streamer module; the tab shows that
        /// streamer's FriendlyName, not the receiver's.
        /// </summary>
        private string GetClientStreamerName(IModule module)
        {
            var receiver = module as NetReceiver<NetReceiverSettingsSRT>;
            var streamer = pipelineService.GetModuleByID(new Guid(receiver.FriendlyName)) as Streamer<SRTSettings>;
            return streamer.Settings.FriendlyName;
        }

        protected override async Task OnInitializedAsync()
        {
            // Paired with the removal in Dispose so the observer stops calling into this component
            // once it is gone.
            statObserver.OnChange += OnChangedHandler;
            // Get device timezone
            deviceTimeSettings = settingsObserver.Settings.TimeSettings;
            HistoryCount = 0;

            await base.OnInitializedAsync();
        }

        public void Dispose()
        {
            // Release event handler
            statObserver.OnChange -= OnChangedHandler;
        }

        /// <summary>
        /// Called by the observer outside the render context; being async void, errors from the
        /// re-render are caught here and printed instead of propagating. It trims, enqueues and
        /// stores the snapshot, then re-renders through InvokeAsyncWithCulture.
        /// </summary>
        private async void OnChangedHandler(Statistics newStats)
        {
            // Expire items so the queue doesn't grow too large
            while (statsHistory.Count >= 1000)
            {
                statsHistory.TryDequeue(out _);
            }

            statsHistory.Enqueue(newStats);
            HistoryCount++;

            if (statsHistory.Count > 1)
            {
                // TryPeek returns the head of the queue, which is the oldest snapshot still held.
                statsHistory.TryPeek(out previousStats);
            }

            currentStats = newStats;

            try
            {
                await InvokeAsyncWithCulture(() => StateHasChanged());
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }          
        }

        /// <summary>
        /// Walks snapshots oldest first and collects this module's SrtStatistics; snapshots where
        /// the module is absent or has null stats add nothing, so three snapshots with the module
        /// missing from one yield two entries.
        /// </summary>
        private List<QUALETRO.Types.SrtStatistics> GetHistoryForStreamer(IModule streamerModule)
        {
            List<QUALETRO.Types.SrtStatistics> results = new List<QUALETRO.Types.SrtStatistics>();

            foreach (var stats in statsHistory)
            {
                for (int i = 0; i < stats.ModuleStatistics.GetLength(0); i++)
                {
                    if (stats.ModuleStatistics[i].SrtStatistics != null)
                    {
                        if (stats.ModuleStatistics[i].ModuleID == streamerModule.ModuleID)
                            results.Add(stats.ModuleStatistics[i].SrtStatistics);
                    }
                }
            }

            return results;
        }
        /// <summary>
        /// Same walk as GetHistoryForStreamer but reads SrtStatisticsBond, feeding the "-2" tab.
        /// </summary>
        private List<QUALETRO.Types.SrtStatistics> GetHistoryFor2ndStreamer(IModule streamerModule)
        {
            List<QUALETRO.Types.SrtStatistics> results = new List<QUALETRO.Types.SrtStatistics>();

            foreach (var stats in statsHistory)
            {
                for (int i = 0; i < stats.ModuleStatistics.GetLength(0); i++)
                {
                    if (stats.ModuleStatistics[i].SrtStatisticsBond != null)
                    {
                        if (stats.ModuleStatistics[i].ModuleID == streamerModule.ModuleID)
                            results.Add(stats.ModuleStatistics[i].SrtStatisticsBond);
                    }
                }
            }

            return results;
        }
    }
}
