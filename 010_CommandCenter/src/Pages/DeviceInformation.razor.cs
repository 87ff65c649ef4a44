/*
 * Shows a device status page built directly with RenderTreeBuilder, without Razor markup. It
 * covers identity and network links, time settings, telemetry, sync group state and talkback
 * stream bitrates, laid out as two columns when compact or four otherwise. On initialization the
 * component subscribes to the statistics observer and reads the time settings once. Each
 * statistics update is pushed into a history queue of up to 30 snapshots, becomes the current
 * snapshot and triggers a re-render. Talkback bitrates compare each module's byte counter in the
 * current snapshot with the same module in the oldest retained snapshot. Dispose must run to
 * remove the subscription.
 */
using QUALETRO.Types;
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using System.Net.NetworkInformation;
using OperationalStatus = System.Net.NetworkInformation.OperationalStatus;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Information display page code, re-rendered whenever new statistics arrive
    /// </summary>
    public class DeviceInformation : ComponentBaseWithCulture, IDisposable {
        /// <remarks>Selects the compact layout of this page</remarks>
        [Parameter]
        public bool IsCompact {get; set;} = false;

        /// <remarks>Dependency injected PipelineService</remarks>
        [Inject]
        private IPipelineService pipelineService {get; set;} = default!;

        /// <remarks>Dependency injected SettingsObserver</remarks>
        [Inject]
        private ISettingsObserver settingsObserver {get; set;} = default!;

        /// <remarks>Dependency injected StatisticsObserver</remarks>
        [Inject]
        private IStatisticsObserver statObserver {get; set;} = default!;

        /// <remarks>Dependency injected DeviceInformationObserver</remarks>
        [Inject]
        private IInformationObserver informationObserver {get; set;} = default!;
        /// <summary>Shortcut to System Image version string</summary>
        private string ImageVersion => informationObserver.Information.ImageVersion;
        /// <summary>Shortcut to Product name string</summary>
        private string ProductName => informationObserver.Information.ProductName;
        
        /// <remarks>Dependency injected Sync Group viewModel</remarks>
        [Inject]
        private ITimeSyncViewModel timeSyncViewModel {get; set;} = default!;
        /// <summary>
        /// Supplies the current device date and time shown in the telemetry section.
        /// </summary>
        [Inject]
        private IDeviceTimeService deviceTimeService {get; set;} = default!;

        /// <remarks>Times settings</remarks>
        private TimeSettings deviceTimeSettings = default!;

        /// <remarks>Localizer for the date and time texts</remarks>
        [Inject]
        private IStringLocalizer<DateTime> dateTimeLocalizer { get; set; } = default!;

        /// <remarks>Localizer for the sync group texts</remarks>
        [Inject]
        private IStringLocalizer<SyncGroup> syncGroupLocalizer { get; set; } = default!;

        /// <remarks>Localizer for the status texts</remarks>
        [Inject]
        private IStringLocalizer<Status> localizer { get; set; } = default!;

        /// <remarks>Latest statistics seen, translated values, defaults applied</remarks>
        private Statistics currentStats = new Statistics();
        /// <remarks>Running record of statistics seen</remarks>
        private Queue<Statistics> statsHistory = new Queue<Statistics>(QueueFixedSize);
        /// <remarks>The data that is a little older than the current statistics, used to compute item rates</remarks>
        private Statistics? previousStats;

        /// <remarks>Number of stats history elements to keep track of</remarks>
        private const int QueueFixedSize = 30;

        /// <remarks>Builds the page, either in the compact layout or in separate columns</remarks>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Each branch uses its own fixed set of sequence numbers, and each section helper
            // opens a region with the number it is given. That lets the helpers restart their own
            // numbering at 0 without clashing during Blazor's diffing.
            if (IsCompact) {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "col border-end border-bottom");
                RenderIdentitySection(builder, 2);
                builder.AddMarkupContent(3, "<hr>");
                RenderTimeSection(builder, 4);
                builder.CloseElement();

                // The second compact column holds telemetry, the optional sync group and talkback,
                // each separated by a rule. The rule before the sync group is emitted only when
                // that section is.
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "col border-end border-bottom");
                RenderTelemetrySection(builder, 7);
                if (timeSyncViewModel.IsEnabled) {
                    builder.AddMarkupContent(8, "<hr>");
                    RenderSyncGroupSection(builder, 9);
                }
                builder.AddMarkupContent(10, "<hr>");
                RenderTalkbackSection(builder, 11);
                builder.CloseElement();
            } else {
                // The full layout gives identity, time and telemetry a column each, and puts the
                // sync group and talkback together in a fourth.
                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "col border-end border-bottom");
                RenderIdentitySection(builder, 14);
                builder.CloseElement();

                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "col border-end border-bottom");
                RenderTimeSection(builder, 17);
                builder.CloseElement();

                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "col border-end border-bottom");
                RenderTelemetrySection(builder, 20);
                builder.CloseElement();

                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "col border-end border-bottom");
                // Here the rule follows the sync group section rather than preceding it, so
                // talkback starts a column on its own when sync is disabled.
                if (timeSyncViewModel.IsEnabled) {
                    RenderSyncGroupSection(builder, 23);
                    builder.AddMarkupContent(24, "<hr>");
                }
                RenderTalkbackSection(builder, 25);
                builder.CloseElement();
            }
        }

        /// <remarks>Serial number, board revision, product, image version and network interfaces</remarks>
        private void RenderIdentitySection(RenderTreeBuilder builder, int sequence) {
            // The region scopes sequence numbers 0 to 13 below to this section. Both interface
            // lines get distinct outer numbers, 12 and 13.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, localizer["IdentityAndVersion"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(2, "<hr>");
            builder.OpenElement(3, "div");
            builder.AddContent(4, informationObserver.SerialNumber);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddContent(6, "Board revision: ");
            builder.AddContent(7, informationObserver.PCBRevision);
            builder.CloseElement();
            builder.OpenElement(8, "div");
            builder.AddContent(9, ProductName);
            builder.CloseElement();
            builder.OpenElement(10, "div");
            builder.AddContent(11, ImageVersion);
            builder.CloseElement();
            // An interface line is skipped entirely by RenderInterface when its address is null or
            // empty, so a device with one link shows one line.
            RenderInterface(builder, 12, "LAN 1", informationObserver.Information.EthernetInterface1.Ipv4Address);
            RenderInterface(builder, 13, "LAN 2", informationObserver.Information.EthernetInterface2.Ipv4Address);
            builder.CloseRegion();
        }

        /// <remarks>One network interface line, with a warning when the link is slow</remarks>
        private void RenderInterface(RenderTreeBuilder builder, int sequence, string label, string ipv4Address) {
            // An unconfigured interface produces no markup and no lookup of the local network
            // adapters.
            if (string.IsNullOrEmpty(ipv4Address)) {
                return;
            }

            // The speed comes from the adapter on the machine running this code whose IPv4 address
            // text matches the one reported in the device information.
            var (speedMbps, speedInformation) = GetInterfaceSpeed(ipv4Address);

            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddContent(1, $"{label}: ");
            builder.AddContent(2, ipv4Address);
            builder.AddContent(3, "  ");
            builder.AddContent(4, speedInformation);
            // The non-empty text check keeps the warning off when no adapter matched, since
            // GetInterfaceSpeed then returns speed 0 with empty text. A matched 100 Mb/s link gets
            // the triangle icon, while 1000 Mb/s does not.
            if (speedMbps <= 100 && !string.IsNullOrEmpty(speedInformation)) {
                builder.OpenElement(5, "i");
                builder.AddAttribute(6, "class", "fa fa-exclamation-triangle text-warning");
                builder.AddAttribute(7, "style", "margin-left: 2px;");
                builder.AddAttribute(8, "title", $"{label} is running at 100Mb/s or lower, which may impact performance");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <remarks>NTP state, NTP server and time zone</remarks>
        private void RenderTimeSection(RenderTreeBuilder builder, int sequence) {
            // The values come from deviceTimeSettings, which OnInitializedAsync assigns before its
            // first await, so it is set before this section is first rendered.
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, dateTimeLocalizer["TitleHeader"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(2, "<hr>");
            builder.OpenElement(3, "div");
            builder.AddContent(4, dateTimeLocalizer["DisplayNTP"].Value);
            builder.AddContent(5, " ");
            // Only the On or Off text is chosen by the flag. The localized string's Value is read
            // after the choice.
            builder.AddContent(6, (deviceTimeSettings.NTPServerEnabled ? dateTimeLocalizer["On"] : dateTimeLocalizer["Off"]).Value);
            builder.CloseElement();
            builder.OpenElement(7, "div");
            builder.AddContent(8, dateTimeLocalizer["DisplayNTPServer"].Value);
            builder.AddContent(9, " ");
            builder.AddContent(10, deviceTimeSettings.NTPServerAddress);
            builder.CloseElement();
            builder.OpenElement(11, "div");
            builder.AddContent(12, dateTimeLocalizer["DisplayTimeZone"].Value);
            builder.AddContent(13, " ");
            // The time zone is shown through its ToString result, with no localization.
            builder.AddContent(14, deviceTimeSettings.TimeZone.ToString());
            builder.CloseElement();
            builder.AddMarkupContent(15, "<hr>");
            builder.CloseRegion();
        }

        /// <remarks>Device time, CPU usage and temperatures</remarks>
        private void RenderTelemetrySection(RenderTreeBuilder builder, int sequence) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, localizer["Telemetry"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(2, "<hr>");
            builder.OpenElement(3, "div");
            // The format uses a 12-hour clock with an AM/PM designator. When CurrentDateTime is
            // null, the null-conditional yields null and the div renders with no text.
            builder.AddContent(4, deviceTimeService.CurrentDateTime?.DateTime.ToString("yyyy-MM-dd hh:mm:ss tt"));
            builder.CloseElement();
            builder.AddMarkupContent(5, "<br>");
            builder.OpenElement(6, "div");
            builder.AddContent(7, localizer["CPUUsage"].Value);
            builder.AddContent(8, ": ");
            // CPU usage is shown with two decimals, so 12.345 appears as 12.35%.
            builder.AddContent(9, currentStats.CpuUsage.ToString("F2"));
            builder.AddContent(10, "%");
            builder.CloseElement();
            // Only the first thermometer in the list is displayed, with one decimal. The whole
            // line is omitted when the list is null.
            if (currentStats.Thermometers != null) {
                builder.OpenElement(11, "div");
                builder.AddContent(12, localizer["DeviceTemperature"].Value);
                builder.AddContent(13, ": ");
                builder.AddContent(14, currentStats.Thermometers.First().Temperature.ToString("F1"));
                builder.AddContent(15, "°C");
                builder.CloseElement();
            }
            builder.OpenElement(16, "div");
            builder.AddContent(17, localizer["MaxTemperatureSupported"].Value);
            // The maximum supported temperature is fixed text and does not come from the
            // statistics.
            builder.AddContent(18, ": 100°C");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <remarks>Time sync group state, as master or as slave</remarks>
        private void RenderSyncGroupSection(RenderTreeBuilder builder, int sequence) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, syncGroupLocalizer["SyncGroup"].Value);
            builder.AddContent(2, ":");
            builder.CloseElement();
            builder.AddMarkupContent(3, "<hr>");
            // A master shows only its connected slave count. Any other node shows its connection
            // state and last sync time instead.
            if (timeSyncViewModel.IsMaster) {
                builder.OpenElement(4, "div");
                builder.AddContent(5, syncGroupLocalizer["NumberOfSlaves"].Value);
                builder.AddContent(6, ": ");
                builder.AddContent(7, timeSyncViewModel.NoOfSlavesConnected);
                builder.CloseElement();
            } else {
                builder.OpenElement(8, "div");
                builder.AddContent(9, syncGroupLocalizer["ConnectionActive"].Value);
                builder.AddContent(10, ": ");
                builder.AddContent(11, timeSyncViewModel.IsConnected ? "True" : "False");
                builder.CloseElement();
                builder.OpenElement(12, "div");
                builder.AddContent(13, syncGroupLocalizer["LastSync"].Value);
                builder.AddContent(14, ": ");
                // DateTime.MinValue is treated as "never synced" and shown as the localized
                // not-available text rather than a date.
                if (timeSyncViewModel.LastSyncTime == System.DateTime.MinValue) {
                    builder.AddContent(15, syncGroupLocalizer["NotAvailable"].Value);
                } else {
                    builder.AddContent(16, timeSyncViewModel.LastSyncTime.ToString());
                }
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <remarks>Bitrates of the talkback output and input streams</remarks>
        private void RenderTalkbackSection(RenderTreeBuilder builder, int sequence) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "h5");
            builder.AddContent(1, localizer["TalkbackInfo"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(2, "<hr>");
            // Without module statistics, for example before the first update arrives, the section
            // shows only its header.
            if (currentStats.ModuleStatistics != null) {
                int inputIndex = -1;
                int outputIndex = -1;
                // A NetServer module that qualifies as talkback becomes the output stream, and a
                // qualifying NetClient becomes the input. If several qualify, the last index found
                // wins, and -1 remains when none does.
                for (int moduleIndex = 0; moduleIndex < currentStats.ModuleStatistics.Length; moduleIndex++) {
                    switch (currentStats.ModuleStatistics[moduleIndex].ModuleType) {
                        case "NetServer":
                            if (IsaTalkbackModule(moduleIndex)) {
                                outputIndex = moduleIndex;
                            }
                            break;
                        case "NetClient":
                            if (IsaTalkbackModule(moduleIndex)) {
                                inputIndex = moduleIndex;
                            }
                            break;
                    }
                }
                // The sequence numbers 3 and 4 are the outer region numbers for each stream line
                // inside this region.
                RenderStreamRate(builder, 3, "TalkbackOutputStream", outputIndex);
                RenderStreamRate(builder, 4, "TalkbackInputStream", inputIndex);
                builder.AddMarkupContent(5, "<hr>");
            }
            builder.CloseRegion();
        }

        /// <remarks>One talkback stream line, disabled when no module was found</remarks>
        private void RenderStreamRate(RenderTreeBuilder builder, int sequence, string labelKey, int moduleIndex) {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddContent(1, localizer[labelKey].Value);
            builder.AddContent(2, ": ");
            // An index of -1 from the module scan shows the localized disabled text instead of a
            // rate.
            if (moduleIndex == -1) {
                builder.AddContent(3, localizer["TalkbackDisabled"].Value);
            } else {
                // GetBytesCount returns "---" when no earlier snapshot of the module exists, so
                // the line can read "--- Mbits/s".
                builder.AddContent(4, GetBytesCount(moduleIndex));
                builder.AddContent(5, " Mbits/s");
            }
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <remarks>Upon being initialized, register an event handler for when new statistics are received</remarks>
        protected override async Task OnInitializedAsync() {
            // The handler is attached before the first render, so updates arriving during
            // initialization already refresh currentStats.
            statObserver.OnChange += OnChangedHandler;
            // The settings object is read once here. BuildRenderTree does not re-read it.
            deviceTimeSettings = settingsObserver.Settings.TimeSettings;
            await base.OnInitializedAsync();
        }

        /// <remarks>Unregister to prevent leaks</remarks>
        public void Dispose() {
            // Without removing the handler, the observer would keep this component reachable and
            // keep calling StateHasChanged on a disposed instance.
            statObserver.OnChange -= OnChangedHandler;
        }

        /// <remarks>When we have new Stats, keep a limited history of them and re-render the page</remarks>
        private async void OnChangedHandler(Statistics newStats) {
            // Store a record of old data with a certain amount of history
            if (statsHistory.Count == QueueFixedSize) {
                // Removing the oldest entry when the queue is full keeps it at most QueueFixedSize
                // long, so the oldest retained snapshot is at most 29 updates older than the
                // newest.
                statsHistory.Dequeue();
            }
            statsHistory.Enqueue(newStats);

            // Set the previous statistics as the oldest
            if (statsHistory.Count > 1) {
                // Peek returns the oldest retained snapshot, so rates are averaged over up to 29
                // intervals. With only one snapshot, previousStats stays null and rates show
                // "---".
                previousStats = statsHistory.Peek();
            }

            // Store the latest stats
            currentStats = newStats;

            // The handler is async void, so the catch writes any failure from the re-render
            // dispatch to the console instead of letting it escape to the observer.
            try {
                // The re-render goes through the base class's InvokeAsyncWithCulture, which runs
                // StateHasChanged as a callback.
                await InvokeAsyncWithCulture(() =>
                {
                     StateHasChanged();
                });
            } catch (Exception ex){   
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only for a module whose stream information exists and uses RTSP, and which
        /// no RTSP streamer from the pipeline service claims. Any other case returns false.
        /// </summary>
        private bool IsaTalkbackModule(int moduleIndex) {
            if (currentStats.ModuleStatistics == null) {
                return false;
            }

            // Get the stream info
            Guid moduleID = currentStats.ModuleStatistics[moduleIndex].ModuleID;

            // Is this a talkback stream
            var streamInfo = informationObserver.Information.StreamsInformation.GetValueOrDefault(moduleID);
            // Modules with no stream entry, or with a non-RTSP protocol, are never talkback.
            if (streamInfo != null && streamInfo.Protocol == StreamingProtocol.RTSP) {

                // Fetch the hardware info for this stream
                foreach (var streamer in pipelineService.StreamersRTSP) {
                    // For NetClient modules, a streamer whose ModuleID, formatted as 32 hex digits
                    // without hyphens ("N"), equals the stream's FriendlyName disqualifies the
                    // module.
                    bool isNetClient = currentStats.ModuleStatistics[moduleIndex].ModuleType == "NetClient";

                    if ((streamer.ModuleID.ToString("N") == streamInfo.FriendlyName) && isNetClient) {
                        return false;
                    }            

                      // Any module whose ID equals an RTSP streamer's own ModuleID is also
                      // excluded, regardless of module type.
                      if (streamer.ModuleID == moduleID) {
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Computes the bitrate in Mbits/s from the byte and time counters of the same module in
        /// the current and oldest retained snapshots, formatted with two decimals.
        /// </summary>
        private string GetBytesCount(int moduleIndex) {
            // Use only the last few seconds
            ModuleStatistics? oldStats = GetMatchingOldStatsModule(moduleIndex);

            if (oldStats != null) {
                // The counter difference is divided by 1000 and read as milliseconds, and negative
                // differences are clamped to 0. For example, a difference of 5,000,000 becomes
                // 5000 ms, or 5 seconds.
                TimeSpan duration = TimeSpan.FromMilliseconds(Math.Max(0d, (double)(currentStats.ModuleStatistics[moduleIndex].TimeSinceModuleStart - oldStats.TimeSinceModuleStart)) / 1000d);
                double seconds = duration.TotalSeconds;

                long totalBytes = currentStats.ModuleStatistics[moduleIndex].BytesProcessedCount - oldStats.BytesProcessedCount;
                    // Bytes times 8 give bits, which are divided by seconds and by 1024 twice. For
                    // example, 6,553,600 bytes over 5 seconds gives 52,428,800 bits, then
                    // 10,485,760 bits/s, shown as "10.00".
                    return (((totalBytes * 8) / seconds) / 1024 / 1024).ToString("F2");
            }
            return "---";
        }

        /// <summary>
        /// Matches by ModuleID rather than by index, so the right module is found even if snapshots
        /// list modules in a different order. Returns the first match, or null when either snapshot
        /// lacks module statistics or the module is absent from the older one.
        /// </summary>
        private ModuleStatistics? GetMatchingOldStatsModule(int moduleIndex) {
            if (previousStats?.ModuleStatistics != null) {
                if (currentStats?.ModuleStatistics != null) {
                    foreach (var oldModule in previousStats.ModuleStatistics)
                    {
                        if (currentStats.ModuleStatistics[moduleIndex].ModuleID == oldModule.ModuleID) {
                            return oldModule;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the matching local adapter's speed in Mb/s and a display text. The tuple is (0,
        /// empty) when no adapter has the given IPv4 address.
        /// </summary>
        private (int, string) GetInterfaceSpeed(string ipAddress)
        {
            // Get all network interfaces on the system
            NetworkInterface? targetInterface = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(ni => 
                    ni.GetIPProperties().UnicastAddresses.Any(addr => 
                        addr.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork && 
                        addr.Address.ToString() == ipAddress));

            // If the interface is not found, return 0
            if (targetInterface == null) {
                // The empty text is what RenderInterface uses to suppress both the speed text and
                // the slow-link warning.
                return (0, string.Empty);
            }

            // Retrieve the bandwidth (speed) in bits per second and convert it to Mb/s
            int speedMbps = (int)(targetInterface.Speed / 1_000_000);
            
            // Treat an interface that is up and not receive-only as full duplex
            bool isFullDuplex = !targetInterface.IsReceiveOnly && targetInterface.OperationalStatus == OperationalStatus.Up;
            // The full duplex text starts with " --- " as a separator after the address, while the
            // half duplex text does not. An up, 1,000,000,000 bit/s adapter gives " --- 1000 Mb/s
            // Full Duplex ".
            string speedInformation = isFullDuplex ? $" --- {speedMbps} Mb/s Full Duplex " : $"{speedMbps} Mb/s Half Duplex ";
            return (speedMbps, speedInformation);
        }
    }
}
