/*
 * Serves as the code-behind of a Blazor status page that shows live per-module throughput, frame
 * rates, stream details and SDI input/output state. On init it subscribes to statistics,
 * device-context and settings-change events, and Dispose removes those same handlers; each event
 * triggers a re-render. Each incoming Statistics snapshot enters a queue bounded at 30, and the
 * oldest entry in it becomes the baseline that rate helpers compare against. The per-module
 * helpers take an index into the current snapshot's ModuleStatistics, match modules across
 * snapshots by ModuleID, and look up stream information and pipeline modules to build display
 * strings.
 */
using CommandCenter.Data;
using CommandCenter.ViewModels;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using QUALETRO.Types;
using QUALETRO.Types.Decoder;
using Context = QUALETRO.Types.Context;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CommandCenter.Pages
{
    public partial class Status : ComponentBaseWithCulture, IDisposable
    {
        /// <summary>
        /// Holds the oldest snapshot still in the history queue, not the one just before
        /// currentStats, so rates are averaged over up to 29 intervals; it stays null until a
        /// second snapshot arrives.
        /// </summary>
        private Statistics previousStats;
        private Statistics currentStats = new();
        private const int QueueFixedSize = 30;
        /// <summary>
        /// The constructor argument only sets the initial capacity; OnChangedHandler dequeues
        /// before enqueueing to keep at most QueueFixedSize entries.
        /// </summary>
        private Queue<Statistics> statsHistory = new(QueueFixedSize);
        /// <summary>
        /// Written as a side effect of GetModuleInfo with the resolution and frame-rate text of the
        /// last module queried.
        /// </summary>
        private string ModuleSettings { get; set; }
        /// <summary>
        /// Set only in GetModuleInfo's non-SRT branch: to the stream address for RTSP streams,
        /// otherwise to empty.
        /// </summary>
        private string RtspUrl { get; set; }
        private string ImageVersion => informationObserver.Information.ImageVersion;
        private string ProductName => informationObserver.Information.ProductName;

        private async void CopyToClipboard(int index)
        {
            // The returned URL is discarded; the call is made only so RtspUrl holds this module's
            // address before it is copied.
            _ = GetModuleInfo(index);
            await jsRuntime.InvokeVoidAsync("clipboardCopy.copyText", RtspUrl);
        }

        private TimeSettings deviceTimeSettings;

        /// <summary>
        /// Thresholds are powers of 1024 and use strict greater-than, so exactly 1073741824 bytes
        /// falls to the MB branch and prints "1024MB". Example: 1610612736 / 1073741824 = 1.5,
        /// giving "1.50GB". TB and GB show two decimals, MB and KB none, e.g. 2048 gives "2KB".
        /// </summary>
        private string SpaceInGMKBytes(long diskSpace)
        {
            if (diskSpace > 1099511627776) /// Terabytes
            {
                return ((double)diskSpace / 1099511627776).ToString("F2") + "TB";
            }
            if (diskSpace > 1073741824) /// Gigabytes
            {
                return ((double)diskSpace / 1073741824).ToString("F2") + "GB";
            }
            if (diskSpace > 1048576) /// Megabytes
            {
                return ((double)diskSpace / 1048576).ToString("F0") + "MB";
            }
            return ((double)diskSpace / 1024).ToString("F0") + "KB";  /// KiloBytes
        }

        /// <summary>
        /// The three subscriptions must be matched one-for-one in Dispose, or the observers keep
        /// calling into a page that is gone. The initial time settings come from the settings
        /// observer until a context change replaces them.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            statObserver.OnChange += OnChangedHandler;
            deviceService.ContextChanged += UpdateInformation;
            settingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;

            deviceTimeSettings = settingsObserver.Settings.TimeSettings;

            await base.OnInitializedAsync();
        }

        public void Dispose()
        {
            settingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
            deviceService.ContextChanged -= UpdateInformation;
            statObserver.OnChange -= OnChangedHandler;
        }

        /// <summary>
        /// Context or its Settings may be null, in which case deviceTimeSettings becomes null.
        /// InvokeAsync moves the re-render onto the renderer's synchronization context, since the
        /// event can fire from another thread.
        /// </summary>
        private void UpdateInformation(Context context)
        {
            deviceTimeSettings = context?.Settings?.TimeSettings;

            InvokeAsync(() => StateHasChanged());
        }

        /// <summary>
        /// The settings argument is not read; the handler only asks the page to re-render.
        /// </summary>
        private void WorkingCopySettingsChanged(Settings settings)
        {
            InvokeAsync(() => StateHasChanged());
        }

        /// <summary>
        /// Runs for each statistics push. When the queue is full the oldest snapshot is dropped
        /// before the new one is added, so the count never exceeds 30.
        /// </summary>
        private async void OnChangedHandler(Statistics newStats)
        {
            if (statsHistory.Count == QueueFixedSize)
            {
                statsHistory.Dequeue();
            }
            statsHistory.Enqueue(newStats);

            // With only one entry, Peek would return the new snapshot itself and give a zero
            // interval, so previousStats keeps its prior value.
            if (statsHistory.Count > 1)
            {
                // Peek returns the oldest queued snapshot, which becomes the baseline for
                // GetBytesCount and GetFrameRate.
                previousStats = statsHistory.Peek();
            }

            currentStats = newStats;

            // Render exceptions are caught and written to the console, because an exception
            // escaping an async void method cannot be observed by the caller.
            try
            {
                await InvokeAsyncWithCulture(() => StateHasChanged());
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
        }

        /// <summary>
        /// Does a linear search of the baseline snapshot for the module whose ModuleID equals that
        /// of the current module at moduleIndex. It returns null when either snapshot lacks a
        /// module list or the module is absent from the baseline, for example when it first
        /// appears. moduleIndex must be a valid index into the current list.
        /// </summary>
        private ModuleStatistics GetMatchingOldStatsModule(int moduleIndex)
        {
            if (previousStats?.ModuleStatistics != null)
            {
                if (currentStats?.ModuleStatistics != null)
                {
                    foreach (var previousModule in previousStats.ModuleStatistics)
                    {
                        if (currentStats.ModuleStatistics[moduleIndex].ModuleID == previousModule.ModuleID)
                        {
                            return previousModule;
                        }
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Returns throughput in megabits per second, using 1024 × 1024 bits per megabit, or "---"
        /// when there is no baseline module.
        /// </summary>
        private string GetBytesCount(int moduleIndex)
        {
            var prevModule = GetMatchingOldStatsModule(moduleIndex);

            if (prevModule != null)
            {
                // The TimeSinceModuleStart difference is divided by 1000 before being read as
                // milliseconds, so the counter is treated as microseconds; a negative difference
                // is clamped to zero. Example: a difference of 10,000,000 gives 10 s.
                TimeSpan timeDifference = TimeSpan.FromMilliseconds(Math.Max(0, currentStats.ModuleStatistics[moduleIndex].TimeSinceModuleStart - prevModule.TimeSinceModuleStart) / 1000.0);
                double totalSeconds = timeDifference.TotalSeconds;
                var bytes = currentStats.ModuleStatistics[moduleIndex].BytesProcessedCount - prevModule.BytesProcessedCount;
                // Example: 12,500,000 bytes over 10 s is 100,000,000 bits / 10 = 10,000,000 bit/s,
                // / 1,048,576 = "9.54".
                return ((double)((bytes * 8 / totalSeconds) / (1024 * 1024))).ToString("F2");
            }
            return "---";
        }

        /// <summary>
        /// A transcoding module's rate comes straight from the pipeline service. Any other module's
        /// rate is buffers processed since the baseline divided by elapsed seconds. It returns
        /// "---" when there is no baseline or no stream information for the module.
        /// </summary>
        private string GetFrameRate(int moduleIndex)
        {
            var prevModule = GetMatchingOldStatsModule(moduleIndex);

            if (prevModule != null)
            {
                if (pipelineService.ModuleIsTranscoding(currentStats.ModuleStatistics[moduleIndex].ModuleID))
                {
                    return pipelineService.GetTranscodingFrameRate(currentStats.ModuleStatistics[moduleIndex].ModuleID);
                }
                else
                {
                    TimeSpan timeDifference = TimeSpan.FromMilliseconds(Math.Max(0, currentStats.ModuleStatistics[moduleIndex].TimeSinceModuleStart - prevModule.TimeSinceModuleStart) / 1000.0);
                    double totalSeconds = timeDifference.TotalSeconds;
                    var frames = currentStats.ModuleStatistics[moduleIndex].BuffersProcessedCount - prevModule.BuffersProcessedCount;

                    var moduleID = currentStats.ModuleStatistics[moduleIndex].ModuleID;
                    var streamInformation = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleID);
                    if (streamInformation != null)
                    {
                        // For interlaced streams the buffer rate is halved. SRT streams are
                        // further divided by FrameRateDivider when it is above 1. Example: 600
                        // buffers in 10 s gives 60.00; interlaced it gives 30.00, and a
                        // progressive SRT stream with divider 2 also gives 30.00.
                        if (streamInformation.Protocol.Equals(StreamingProtocol.SRT))
                        {
                            var value = streamInformation.IsInterlaced ? ((double)frames / totalSeconds / 2) : ((double)frames / totalSeconds);
                            if (streamInformation.FrameRateDivider > 1)
                            {
                                value = value / streamInformation.FrameRateDivider;
                            }
                            return value.ToString("F2");
                        }
                        else
                        {
                            var value = streamInformation.IsInterlaced ? ((double)frames / totalSeconds / 2).ToString("F2") : ((double)frames / totalSeconds).ToString("F2");
                            return value;
                        }
                    }
                }

            }
            return "---";
        }

        /// <summary>
        /// Returns true only for an RTSP stream that none of the pipeline's RTSP streamers claims.
        /// A streamer claims it when its ModuleID equals the module's, or, for a NetClient module,
        /// when the streamer ID formatted with "N" (32 hex digits, no hyphens) equals the stream's
        /// FriendlyName. Returns false when there is no module list, no stream information, or the
        /// protocol is not RTSP.
        /// </summary>
        private bool IsaTalkbackModule(int moduleIndex)
        {
            if (currentStats.ModuleStatistics == null)
                return false;
            var moduleID = currentStats.ModuleStatistics[moduleIndex].ModuleID;
            string url = string.Empty;
           
            var streamInformation = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleID);
            if (streamInformation != null && streamInformation.Protocol == StreamingProtocol.RTSP)
            {
                foreach (var rtsp in pipelineService.StreamersRTSP)
                {
                    bool isNetClient = currentStats.ModuleStatistics[moduleIndex].ModuleType == "NetClient";
                    if (rtsp.ModuleID.ToString("N") == streamInformation.FriendlyName & isNetClient)
                        return false;
                    if (rtsp.ModuleID == moduleID)
                        return false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the module's stream URL: StreamAddress for NetClient modules and FriendlyName
        /// for all others. Returns empty when there is no module list or no stream information, and
        /// in that case ModuleSettings and RtspUrl keep their previous values.
        /// </summary>
        private string GetModuleInfo(int moduleIndex)
        {
            string url = string.Empty;
            if (currentStats.ModuleStatistics == null)
                return url;

            var moduleID = currentStats.ModuleStatistics[moduleIndex].ModuleID;
            var streamInformation = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleID);
            if (streamInformation != null)
            {
                if (streamInformation.Protocol == StreamingProtocol.SRT)
                {
                    // The SRT frame rate is Numerator / (Denominator × FrameRateDivider), with the
                    // divider skipped when it is 0. Example: 60000/1001 with divider 2 gives 60000
                    // / 2002 = 29.970…, which rounds to 29.97.
                    var fpsDivider = streamInformation.FrameRate.Denominator;
                    if (streamInformation.FrameRateDivider != 0)
                    {
                        fpsDivider *= streamInformation.FrameRateDivider;
                    }

                    double computedResultFps = 0;
                    computedResultFps = (double)(streamInformation.FrameRate.Numerator) / (double)(fpsDivider);
                    computedResultFps = Math.Round(computedResultFps, 2);
                    // The SRT branch always appends "p", whatever IsInterlaced holds.
                    ModuleSettings = streamInformation.FrameSize.ToString() + "p";
                    ModuleSettings = ModuleSettings + " @ " + computedResultFps.ToString() + " Fps";

                    var type = currentStats.ModuleStatistics[moduleIndex].ModuleType;
                    if (type == "NetClient")
                    {
                        url = streamInformation.StreamAddress;

                    }
                    else
                    {
                        url = streamInformation.FriendlyName;
                    }
                }
                else
                {
                    // RtspUrl is cleared first, so a non-RTSP stream does not leave the previous
                    // module's address in place for CopyToClipboard.
                    RtspUrl = string.Empty;
                    if (streamInformation.Protocol == StreamingProtocol.RTSP)
                    {
                        RtspUrl = streamInformation.StreamAddress;
                    }

                    var p = streamInformation.IsInterlaced ? "i" : "p";
                    ModuleSettings = streamInformation.FrameSize.ToString() + p;
                    ModuleSettings = ModuleSettings + " @ " + streamInformation.FrameRate.ToString() + " Fps";

                    var type = currentStats.ModuleStatistics[moduleIndex].ModuleType;
                    if (type == "NetClient")
                    {
                        url = streamInformation.StreamAddress;

                    }
                    else
                    {
                        url = streamInformation.FriendlyName;
                    }
                }
            }

            return url;
        }

        /// <summary>
        /// Returns the module's RTMPStatus, or empty when there is no module list. A null
        /// RTMPStatus is not equal to string.Empty, so it is returned as null.
        /// </summary>
        private string GetRTMPStatus(int index)
        {
            string status = string.Empty;
            if (currentStats.ModuleStatistics == null)
                return status;

            if (currentStats.ModuleStatistics[index].RTMPStatus != string.Empty)
                status = currentStats.ModuleStatistics[index].RTMPStatus;

            return status;
        }

        /// <summary>
        /// Resolves the statistics module to its pipeline module, then asks NetReceiverHelper for
        /// the streamer it corresponds to in the current pipeline and shows that streamer's
        /// friendly name. Returns the localized "NoStream" text when either lookup fails, and empty
        /// when there is no module list.
        /// </summary>
        private string OutputUrl(int index)
        {
            if (currentStats.ModuleStatistics == null)
                return string.Empty;

            var moduleId = currentStats.ModuleStatistics[index].ModuleID;
            var module = pipelineService.GetModuleByID(moduleId);
            if (module != null)
            {
                var streamerModule = NetReceiverHelper.GetCorrespondingStreamerModule(module, pipelineService.Pipeline);
                if (streamerModule != null)
                {
                    return StreamerHelper.GetStreamerFriendlyName(streamerModule);
                }
            }

            return localizer["NoStream"];
        }

        /// <summary>
        /// Returns localized "NoVideo" for an index past the inputs list or for any non-SDI input.
        /// An SDI input is formatted only when its mode is known, as frame size, an "i" or "p"
        /// flag, and frame rate.
        /// </summary>
        private string DisplayInputInformation(int index)
        {
            if (index >= informationObserver.Information.InputsInformation.Length)
                return localizer["NoVideo"];

            if (informationObserver.Information.InputsInformation[index] is SdiInputInformation sdiInput && sdiInput != null)
            {
                if (sdiInput.VideoParameters?.Mode != null)
                {
                    return sdiInput.VideoParameters.Mode.FrameSize.ToString() +
                        (sdiInput.VideoParameters.Mode.IsInterlaced ? "i" : "p") +
                        " @ " + sdiInput.VideoParameters.Mode.FrameRate.ToString() + " Fps";
                }
            }

            return localizer["NoVideo"];
        }

        /// <summary>
        /// Works like DisplayInputInformation for outputs, with one difference: a LocalVideoOut
        /// module on the same port index with FollowInputSource set shows its forced mode string
        /// instead of the measured output parameters.
        /// </summary>
        private string DisplayOutputInformation(int index)
        {
            if (index >= informationObserver.Information.OutputsInformation.Length)
                return localizer["NoVideo"];

            var module = pipelineService.GetModules(typeof(LocalVideoOut)).FirstOrDefault(m => ((LocalVideoOut)m).PortIndex == index) as LocalVideoOut;
            if (module != null && module.Settings.FollowInputSource)
            {
                return FormatForcedVideoString(module.Settings.ForcedVideoOutMode);
            }

            if (informationObserver.Information.OutputsInformation[index] is SdiOutputInformation sdiOutput && sdiOutput != null)
            {
                if (sdiOutput.VideoParameters?.Mode != null)
                {
                    return sdiOutput.VideoParameters.Mode.FrameSize.ToString() +
                        (sdiOutput.VideoParameters.Mode.IsInterlaced ? "i" : "p") +
                        " @ " + sdiOutput.VideoParameters.Mode.FrameRate.ToString() + " Fps";
                }
            }

            return localizer["NoVideo"];
        }

        /// <summary>
        /// Maps compact mode codes to readable text, taking the frame rate from the last two
        /// characters through GetRealFps. Example: "1080i29" becomes "1920 x 1080i @ 29.97 Fps".
        /// Unrecognised codes are returned unchanged, and a null code reaches the default branch
        /// and is returned as null.
        /// </summary>
        private string FormatForcedVideoString(string forcedVideo)
        {
            string displayedFormat = string.Empty;
            switch (forcedVideo)
            {
                case "720p23":
                case "720p24":
                case "720p25":
                case "720p29":
                case "720p30":
                case "720p50":
                case "720p59":
                case "720p60":
                    displayedFormat = "1280 x 720p @ " + GetRealFps(forcedVideo.Substring(forcedVideo.Length - 2)) + " Fps";
                    break;
                case "1080p59":
                case "1080p50":
                case "1080p30":
                case "1080p24":
                case "1080p23":
                case "1080p25":
                case "1080p29":
                    displayedFormat = "1920 x 1080p @ " + GetRealFps(forcedVideo.Substring(forcedVideo.Length - 2)) + " Fps";
                    break;
                case "1080i29":
                case "1080i25":
                case "1080i30":
                    displayedFormat = "1920 x 1080i @ " + GetRealFps(forcedVideo.Substring(forcedVideo.Length - 2)) + " Fps";
                    break;
                case "2160p60":
                case "2160p59":
                case "2160p50":
                case "2160p30":
                case "2160p29":
                case "2160p25":
                case "2160p24":
                case "2160p23":
                    displayedFormat = "3840 x 2160p @ " + GetRealFps(forcedVideo.Substring(forcedVideo.Length - 2)) + " Fps";
                    break;
                default:
                    displayedFormat = forcedVideo;
                    break;
            }

            return displayedFormat;
        }

        /// <summary>
        /// Only "23", "29" and "59" are expanded, to 23.98, 29.97 and 59.94; every other value,
        /// listed or not, is returned as given.
        /// </summary>
        private string GetRealFps(string simplifiedFps)
        {
            string realFps = string.Empty;
            switch (simplifiedFps)
            {
                case "23":
                    realFps = "23.98";
                    break;
                case "29":
                    realFps = "29.97";
                    break;
                case "59":
                    realFps = "59.94";
                    break;
                case "24":
                case "25":
                case "30":
                case "50":
                case "60":
                default:
                    realFps = simplifiedFps;
                    break;
            }

            return realFps;
        }

        /// <summary>
        /// The index is range-checked against the input or output list that matches the direction.
        /// After that, the observer decides whether SDI audio is present at that index in that
        /// direction.
        /// </summary>
        private string AudioStatus(int index, ConnectorsDirection direction)
        {

            if (direction == ConnectorsDirection.Input)
            {
                if (index >= informationObserver.Information.InputsInformation.Length)
                    return localizer["NoAudio"];
            }
            else
            {
                if (index >= informationObserver.Information.OutputsInformation.Length)
                    return localizer["NoAudio"];
            }

            if (informationObserver.IsSignalPresent(index, ConnectorsType.Sdi, AVCombination.Audio, direction))
            {
                return localizer["AudioConnected"];
            }

            return localizer["NoAudio"];
        }

        /// <summary>
        /// Returns true unless the module's runtime type is exactly Streamer&lt;HLSSettings&gt; and
        /// both its stream information and pipeline module exist. In that case it returns true only
        /// if one of the manual ladder levels has the same video size as the encoder feeding the
        /// streamer. A subclass does not match the exact-type comparison.
        /// </summary>
        private bool IsMasterEnabled(int moduleIndex)
        {
            var moduleId = currentStats.ModuleStatistics[moduleIndex].ModuleID;
            var information = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleId);
            var module = pipelineService.GetModuleByID(moduleId);
            if (information != null && module != null)
            {
                if (module.GetType() == typeof(Streamer<HLSSettings>))
                {
                    Streamer<HLSSettings> hlsStreamer = module as Streamer<HLSSettings>;
                    var input = hlsStreamer.In;
                    QUALETRO.Types.Encoder encoder = input as QUALETRO.Types.Encoder;
                    Size inputVideoSize = encoder.Settings.Video.FrameSize;
                    foreach (var ladderLevel in hlsStreamer.Settings.ManualLadderLevelsSettings)
                    {
                        Size streamerVideoSize = ladderLevel.LadderVideoSize;
                        if (streamerVideoSize.Equals(inputVideoSize))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The renderer sets these injected services before OnInitializedAsync runs, so the
        /// subscriptions and handlers above can rely on them.
        /// </summary>
        [Inject]
        private IStringLocalizer<DateTime> dateTimeLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<SyncGroup> syncGroupLocalizer { get; set; }

        [Inject]
        private ITimeSyncViewModel timeSyncViewModel { get; set; }

        [Inject]
        private IDeviceTimeService deviceTimeService { get; set; }

        [Inject]
        private IInformationObserver informationObserver { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<Status> localizer { get; set; }

        [Inject]
        private ISettingsObserver settingsObserver { get; set; }

        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IDeviceService deviceService { get; set; }

        [Inject]
        private IStatisticsObserver statObserver { get; set; }

        [Inject]
        private IJSRuntime jsRuntime { get; set; }
    }
}
