/*
 * Holds the state and helpers behind the Advanced Status render tree: injected services, sort and
 * filter properties that forward to the view model, and two preview toggles. Changes from the view
 * model's OnChange event, from binders and from two five-second timers all end in StateHasChanged,
 * and each timer runs only while its preview toggle is on. Dispose removes the event subscription
 * and releases both timers.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using System;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge/AdvancedStatus")]
    [Route("/{proxyPath}/edge/AdvancedStatus")]
    [Route("/edge/AdvancedStatusPage")]
    [Route("/{proxyPath}/edge/AdvancedStatusPage")]
    public partial class AdvancedStatus: Data.ComponentBaseWithCulture, IDisposable
    {
        [Inject] private ILogger<AdvancedStatus> logger { get; set; }
        [Inject] private IInformationObserver informationObserver { get; set; }
        [Inject] private IPreviewViewModel previewViewModel { get; set; }
        [Inject] private IStringLocalizer<Status> localizer { get; set; }
        /// <summary>
        /// Supplies the stream mappings, page bounds, statistics and ANC history that the render
        /// tree reads.
        /// </summary>
        [Inject] private IAdvancedStatusViewModel viewModel { get; set; }
        [Inject] private IJSRuntime jsRuntime { get; set; }
        [Parameter] public string ProxyPath { get; set; }

        private Timer timer;
        private Timer timerOutput;
        /// <summary>
        /// Tracks whether each timer is running so ManageTimerAsync calls Start and Stop only on a
        /// real change.
        /// </summary>
        private bool timerStarted;
        private bool timerStartedOutput;
        private string EncoderActive { get; set; }
        private string DecoderActive { get; set; }
        private bool ShowFilter;
        private bool isOutputPreviewModeEnabled;

        /// <summary>
        /// The value lives in the injected previewViewModel rather than in a field. The setter
        /// writes it only when it differs but always re-evaluates the timers.
        /// </summary>
        public bool IsPreviewModeEnabled
        {
            get
            {
                return previewViewModel.IsPreviewModeEnabled;
            }

            set
            {
                if (previewViewModel.IsPreviewModeEnabled != value)
                {
                    previewViewModel.IsPreviewModeEnabled = value;
                }

                ManageTimerAsync();
            }
        }

       /// <summary>
       /// Kept in a local field, unlike the input toggle. Its setter also calls OnChangedHandler so
       /// Preview components appear or vanish at once.
       /// </summary>
       public bool IsOutputPreviewModeEnabled
        {
            get
            {
                return isOutputPreviewModeEnabled;
            }

            set
            {
                isOutputPreviewModeEnabled = value;
                ManageTimerAsync();
                OnChangedHandler();
            }
        }

        private int SortingMethod
        {
            // convert from enum to in to be used by dropdown
            get => (int)viewModel.SortingMethod;
            set 
            { 
                // convert from int to enum to be set in viewmodel
                viewModel.SortingMethod = (Data.StatusSort)value;
                // Every sort or filter change re-renders immediately through OnChangedHandler.
                OnChangedHandler();
            }
        }

        private int FilterMode
        {
            // convert from enum to in to be used by dropdown
            get => (int)viewModel.Filter;
            set
            {
                // convert from int to enum to be set in viewmodel
                viewModel.Filter = (Data.StatusFilter)value;
                OnChangedHandler();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            viewModel.OnChange += OnChangedHandler;
            
            await base.OnInitializedAsync();

            // Sets exactly one of the two tab class strings, which decides the tab shown first;
            // the other stays null.
            if (informationObserver.SubsystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
                DecoderActive = "active show";
            else
                EncoderActive = "active show";

            // The timers have to exist before ManageTimerAsync runs. It then starts any timer
            // whose toggle is already on, such as a preview flag left set in previewViewModel.
            InitializeTimer();
            ManageTimerAsync();
        }

        public void Dispose()
        {
            viewModel.OnChange -= OnChangedHandler;
            timer?.Dispose();
            timerOutput?.Dispose();
        }

        /// <summary>
        /// Declared async void because it serves as an event handler. StateHasChanged runs through
        /// the base class's InvokeAsyncWithCulture, since callers may be on other threads.
        /// </summary>
        private async void OnChangedHandler()
        {
            await InvokeAsyncWithCulture(() => { StateHasChanged(); });
        }

        private async void CopyToClipboard(string url)
        {
            await jsRuntime.InvokeVoidAsync("clipboardCopy.copyText", url);
        }

        private string GetRunTime(Guid moduleID)
        {
            var stat = viewModel.GetModuleStatistics(moduleID);
            if (stat != null)
            {
                // Dividing TimeSinceModuleStart by 1,000,000 gives whole seconds; for example,
                // 5,430,000,000 becomes 5430 s, which prints "1 h 30 min 30 sec". The comparisons
                // are strict, so exactly one day, hour or minute uses the next smaller format.
                long timeInUs = stat.TimeSinceModuleStart / 1000000;
                var timeSpan = TimeSpan.FromSeconds(timeInUs);
                if (timeSpan > TimeSpan.FromDays(1)) { return string.Format("{0:%d} days {0:%h} h {0:%m} min {0:%s} sec", timeSpan); }
                else if (timeSpan > TimeSpan.FromHours(1)) { return string.Format("{0:%h} h {0:%m} min {0:%s} sec", timeSpan); }
                else if (timeSpan > TimeSpan.FromMinutes(1)) { return string.Format("{0:%m} min {0:%s} sec", timeSpan); }
                else { return string.Format("{0:%s} sec", timeSpan); }
            }
            return "---";

        }

        private void InitializeTimer()
        {
            timerStarted = false;
            timerStartedOutput = false;
            // Both timers fire every 5000 ms and repeat, because AutoReset is set.
            timerOutput = new Timer(5000);
            timer = new Timer(5000);

            timerOutput.Elapsed += OnTimerElapsed;
            timer.Elapsed += OnTimerElapsed;

            timerOutput.AutoReset = true;
            timer.AutoReset = true;
        }

        /// <summary>
        /// Timer events arrive on a thread-pool thread, so InvokeAsync moves StateHasChanged onto
        /// the component's dispatcher.
        /// </summary>
        private async void OnTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        private void ManageTimerAsync()
        {
            if (IsPreviewModeEnabled)
            {
                if (!timerStarted)
                {
                    timer.Start();

                    timerStarted = true;
                }
            }
            else if (timerStarted)
            {
                timer.Stop();
                timerStarted = false;
            }

            if (IsOutputPreviewModeEnabled)
            {
                if (!timerStartedOutput)
                {
                    timerOutput.Start();
                    timerStartedOutput = true;
                }
            }
            else if (timerStartedOutput)
            {
                timerOutput.Stop();
                timerStartedOutput = false;
            }
        }

        /// <summary>
        /// A mode string ending in 59 gets ".94" appended and one ending in 29 gets ".97"; anything
        /// else is returned unchanged.
        /// </summary>
        private string GetResolutionDisplay(string forceOutMode)
        {
        
            var stat = forceOutMode;
            if (stat.EndsWith("59"))
                stat +=".94";
            else if (stat.EndsWith("29"))
                stat += ".97";

            return stat;

        }

        /// <summary>
        /// Returns true only when current statistics exist, uptime has moved since the old
        /// snapshot, uptime is non-zero and the frame rate is not "NaN". Without current statistics
        /// it falls back to the old snapshot and skips the moved-uptime check.
        /// </summary>
        private bool GetInputStatus(int i)
        {
            var oldStat = viewModel.GetMatchingOldStatsModule(viewModel.InputStreamMapping[i].Item4.ModuleID);
            var stat = viewModel.GetModuleStatistics(viewModel.InputStreamMapping[i].Item4.ModuleID);
            // Module is not showing up in statistics, refresh statistics
            if (stat == null)
            {
                logger.LogInformation($"No current stat {i} using previous previous");
                stat = viewModel.GetMatchingOldStatsModule(viewModel.InputStreamMapping[i].Item4.ModuleID);
                if (stat == null) { return false; }
            }
            else if (stat?.TimeSinceModuleStart == oldStat?.TimeSinceModuleStart)
                return false;

            // Uptime is 0
            if (stat.TimeSinceModuleStart == 0)
                return false;

            if (viewModel.GetFrameRate(viewModel.InputStreamMapping[i].Item4.ModuleID) != "NaN")
                return true;

            return false;

        }

        /// <summary>
        /// Same rules as GetInputStatus, keyed by the output mapping's Item1.
        /// </summary>
        private bool GetOutputStatus(int i)
        {
            var oldStat = viewModel.GetMatchingOldStatsModule(viewModel.OutputStreamMapping[i].Item1);
            var stat = viewModel.GetModuleStatistics(viewModel.OutputStreamMapping[i].Item1);
            // Module is not showing up in statistics, refresh statistics
            if (stat == null)
            {
                logger.LogInformation($"No current stat {i} using previous previous");
                stat = viewModel.GetMatchingOldStatsModule(viewModel.OutputStreamMapping[i].Item1);
                if (stat == null) { return false; }
            }
            else if (stat?.TimeSinceModuleStart == oldStat?.TimeSinceModuleStart)
                return false;

            // Uptime is 0
            if (stat.TimeSinceModuleStart == 0)
                return false;

            if (viewModel.GetFrameRate(viewModel.OutputStreamMapping[i].Item1) != "NaN")
                return true;

            return false;

        }

        /// <summary>
        /// Treats a zero InstantaneousRcvTsbPdDelayMs as still connecting; it needs statistics to
        /// exist for the module.
        /// </summary>
        private bool IsSRTStreamTryingToConnect(int i)
        {
            var srtStats = viewModel.GetModuleStatistics(viewModel.InputStreamMapping[i].Item4.ModuleID).SrtStatistics;
            var stat = viewModel.GetModuleStatistics(viewModel.InputStreamMapping[i].Item4.ModuleID);
            if (srtStats.InstantaneousRcvTsbPdDelayMs == 0)
                return true;

            return false;
        }

        private bool IsSRTStreamDisconnected(int i)
        {
            return false;
        }

        private void ToggleFilter()
        {
            ShowFilter = !ShowFilter;
           
        }

        /// <summary>
        /// Returns FriendlyName for the four listed streamer types and an empty string for any
        /// other module.
        /// </summary>
        private string GetDummyModuleName(IModule module)
        {
            if (module is Streamer<MPEG2TSSettings> mpeg)
                return mpeg.Settings.FriendlyName;

            if (module is Streamer<SRTSettings> srt)
                return srt.Settings.FriendlyName;

            if (module is Streamer<RTSPSettings> rtsp)
                return rtsp.Settings.FriendlyName;

            if (module is Streamer<RTPSettings> rtp)
                return rtp.Settings.FriendlyName;

            return string.Empty;
        }

    }
}
