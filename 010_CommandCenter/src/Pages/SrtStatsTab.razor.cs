/*
 * Renders one statistics tab for an SRT module inside a parent SrtStatsControl, which decides
 * which registered tab is active. The tab shows the main link's statistics, or the bond link's
 * when the streamer name ends in "-2". It shows headline figures, a derived recommended latency,
 * two history charts and a collapsible block of accumulated, interval and instantaneous counters.
 * The chart interval is kept per ModuleID in a dictionary on the injected statistics observer, so
 * it is shared with other tabs and survives re-creation of this component. The tab can also
 * download the device's SRT statistics CSV, filtered to this module's handle, through a JavaScript
 * download function.
 */
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using QUALETRO.Types;
using System.Linq;
using System.Text;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Tab component that registers itself with the cascading parent on initialization and
    /// unregisters on dispose, so it must be placed inside a SrtStatsControl.
    /// </summary>
    public class SrtStatsTab : ComponentBase, IDisposable
    {
        /// <summary>
        /// Supplied by the enclosing SrtStatsControl; OnInitialized throws when it is missing.
        /// </summary>
        [CascadingParameter] private SrtStatsControl Parent { get; set; } = default!;

        [Parameter] public RenderFragment? ChildContent { get; set; }

        /// <summary>
        /// Drives the second-link choice (a "-2" suffix) and is embedded in the download file name.
        /// </summary>
        [Parameter] public string StreamerName { get; set; } = default!;
        [Parameter] public ModuleStatistics Statistics { get; set; } = default!;
        /// <summary>
        /// Not read here beyond being forwarded unchanged to both chart components.
        /// </summary>
        [Parameter] public List<QUALETRO.Types.SrtStatistics> History { get; set; } = default!;

        /// <summary>
        /// Reads the shared per-module interval from the observer's dictionary, falling back to 5
        /// when this ModuleID has no entry yet.
        /// </summary>
        public int SrtStatsInterval
        {
            get => statsObserver.SrtStatisticsIntervals.GetValueOrDefault(Statistics.ModuleID, defaultIntervall);
            set
            {
                // Writes only on a real change, so re-assigning the current value (as
                // OnInitialized does) never creates a dictionary entry.
                if (SrtStatsInterval != value)
                {
                    statsObserver.SrtStatisticsIntervals[Statistics.ModuleID] = value;
                }
            }
        }

        public int ModuleId { get; set; }

        [Inject] private IJSRuntime JS { get; set; } = default!;

        [Inject] private IStringLocalizer<SrtStatsTab> localizer { get; set; } = default!;

        [Inject] private IStatisticsObserver statsObserver { get; set; } = default!;

        /// <summary>
        /// CSV written elsewhere on the device; the download reads it whole on each click.
        /// </summary>
        private readonly string srtStatsFilePath = Utilities.Device.DevicePaths.Map("/tmp/logs/QUALETRO.SRTStats.csv");
        /// <summary>
        /// Matches the slider's minimum of 5.
        /// </summary>
        private readonly int defaultIntervall = 5;

        /// <summary>
        /// Set once in OnInitialized; selects the bond statistics and is passed to the charts as
        /// IsBond.
        /// </summary>
        private bool is2ndLink;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only the parent's active tab emits markup; inactive tabs render nothing but stay
            // registered.
            if (Parent.ActivePage != this)
            {
                return;
            }

            QUALETRO.Types.SrtStatistics stats = is2ndLink ? Statistics.SrtStatisticsBond : Statistics.SrtStatistics;

            // Retransmitted packets as a percentage of all packets sent, e.g. 30 of 1000 gives
            // 3.0. With zero total packets the double division gives NaN, which fails every range
            // test below and keeps the factor at 3.
            double packetLossRate = (double)stats.AccumulatedRetransPackets / stats.AccumulatedTotalPackets * 100d;
            // Factor steps with loss: up to 1% gives 3, above 1 to 3% gives 4, above 3 to 7% gives
            // 5, above 7% gives 6; a 3.0% rate therefore yields 4.
            int latencyFactor = 3;
            if (packetLossRate > 1d && packetLossRate <= 3d)
            {
                latencyFactor = 4;
            }
            else if (packetLossRate > 3d && packetLossRate <= 7d)
            {
                latencyFactor = 5;
            }
            else if (packetLossRate > 7d)
            {
                latencyFactor = 6;
            }

            // The raw value is divided by 1000, truncated and floored at 20, e.g. 45000 gives 45
            // and 8000 gives 20.
            int roundTripTime = Math.Max(20, (int)(stats.InstantaneousRttms / 1000d));
            // With factor 4 and a round trip of 45 this is 180; the floor means it is never below
            // 60.
            int recommendedLatency = latencyFactor * roundTripTime;
            // Passed to both charts; the advanced block below re-derives the same distinction from
            // ModuleType.
            bool isSender = Statistics.ModuleType.Equals("NetServer");
            // CurrentTimeStampMs is read as milliseconds since start, e.g. 90061000 becomes 1 day,
            // 01:01:01.
            TimeSpan uptime = TimeSpan.FromMilliseconds((double)stats.CurrentTimeStampMs);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-xl-3");
            builder.AddMarkupContent(4, "<br>");

            builder.OpenElement(5, "div");
            builder.AddContent(6, localizer["SRTStatsInterval"].Value);
            builder.AddContent(7, ": ");
            builder.AddContent(8, SrtStatsInterval);
            builder.AddContent(9, " ");
            builder.AddContent(10, localizer["min"].Value);
            builder.CloseElement();

            // Slider limited to 5–30 in steps of 5, bound to SrtStatsInterval so each move writes
            // the shared dictionary.
            builder.OpenElement(12, "input");
            builder.AddAttribute(13, "type", "range");
            builder.AddAttribute(14, "min", "5");
            builder.AddAttribute(15, "max", "30");
            builder.AddAttribute(16, "step", "5");
            builder.AddAttribute(17, "value", BindConverter.FormatValue(SrtStatsInterval));
            // The binder parses the input value to int and assigns it through the property setter
            // on every input event, not only on release.
            builder.AddAttribute(18, "oninput", EventCallback.Factory.CreateBinder(this, new Action<int>(value => SrtStatsInterval = value), SrtStatsInterval));
            // Lets the renderer treat the "value" attribute as updated by the oninput binding, so
            // the browser value is not overwritten on rerender.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();

            builder.AddMarkupContent(19, "<br><br>");
            // Each AddStatLine consumes up to five sequence numbers from its start, which is why
            // the start values here advance in steps of five.
            AddStatLine(builder, 20, "Uptime", " ", uptime.ToString("dd\\.hh\\:mm\\:ss"), null);
            builder.AddMarkupContent(25, "<br>");
            AddStatLine(builder, 30, "CurrentBitrate", " ", stats.IntervalMbpsRate / 1000d, null);
            AddStatLine(builder, 35, "MaxBandwidth", " ", stats.InstantaneousMbpsMaxBandwidth / 1000d, " Mbps");
            AddStatLine(builder, 40, "LinkBandwidth", " ", stats.InstantaneousMbpsBandwidth / 1000d, " Mbps");
            builder.AddMarkupContent(45, "<br>");
            AddStatLine(builder, 50, "PacketLossRate", " ", packetLossRate.ToString("0.00"), " %");
            AddStatLine(builder, 55, "RTT", " ", stats.InstantaneousRttms / 1000d, " ms");
            AddStatLine(builder, 60, "CurrentLatency", " ", stats.InstantaneousSendTsbPdDelayMs, " ms");
            AddStatLine(builder, 65, "RecommendedLatency", " ", recommendedLatency, " ms");
            builder.AddMarkupContent(70, "<br>");

            builder.OpenElement(71, "button");
            builder.AddAttribute(72, "class", "btn btn-primary text-white shadow rounded-3");
            // Passes ModuleId, which is never -1 once initialized, so the download is always
            // filtered to this module's handle.
            builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => DownloadSRTStats(ModuleId)));
            builder.AddContent(74, localizer["DownloadCSVFile"].Value);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "col-xl-4");
            // AddChart uses six sequence numbers (77–82), so the next chart starts at 83.
            AddChart<LatencyChart>(builder, 77, isSender);
            builder.CloseElement();

            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "col-xl-4");
            AddChart<BandwidthChart>(builder, 85, isSender);
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(91, "<br><hr>");

            string moduleType = Statistics.ModuleType;
            // Only these two module types get the advanced block; "NetServer" is treated as the
            // server side.
            if (moduleType == "NetServer" || moduleType == "NetClient")
            {
                BuildAdvancedStats(builder, stats, moduleType == "NetServer");
            }
        }

        /// <summary>
        /// Adds a chart component with the shared parameters; occupies sequence through sequence +
        /// 5.
        /// </summary>
        private void AddChart<TChart>(RenderTreeBuilder builder, int sequence, bool isSender) where TChart : IComponent
        {
            builder.OpenComponent<TChart>(sequence);
            builder.AddAttribute(sequence + 1, "History", History);
            builder.AddAttribute(sequence + 2, "IsSender", isSender);
            builder.AddAttribute(sequence + 3, "Interval", SrtStatsInterval);
            builder.AddAttribute(sequence + 4, "ModuleId", ModuleId);
            builder.AddAttribute(sequence + 5, "IsBond", is2ndLink);
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits a div holding the localized label, separator, value and optional unit; the value
        /// is rendered with its default string form.
        /// </summary>
        private void AddStatLine(RenderTreeBuilder builder, int sequence, string key, string separator, object value, string? unit)
        {
            builder.OpenElement(sequence, "div");
            builder.AddContent(sequence + 1, localizer[key].Value);
            builder.AddContent(sequence + 2, separator);
            builder.AddContent(sequence + 3, value);
            // Skipping the unit leaves sequence + 4 unused, which keeps the numbering stable
            // whether or not a unit is given.
            if (unit != null)
            {
                builder.AddContent(sequence + 4, unit);
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Opens a column div with a localized heading and leaves the column open; the caller adds
        /// its lines and must close it with one CloseElement.
        /// </summary>
        private void OpenStatsColumn(RenderTreeBuilder builder, int sequence, string headerKey)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "col-xl-4");
            builder.OpenElement(sequence + 2, "h5");
            builder.AddContent(sequence + 3, localizer[headerKey].Value);
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the collapsible counters in three columns; the header toggles the
        /// "#advancedSettings" block through Bootstrap's data-bs-toggle attributes, so expanding
        /// and collapsing happens in the browser without a rerender.
        /// </summary>
        private void BuildAdvancedStats(RenderTreeBuilder builder, QUALETRO.Types.SrtStatistics stats, bool isServer)
        {
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "row mt-2");
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "col-xl-10 d-flex");
            // Arrow link and the following span both target the same collapse id, so clicking
            // either toggles the section.
            builder.AddMarkupContent(104, "<a class=\"toggle-arrow me-1 collapsed\" data-bs-toggle=\"collapse\" data-bs-target=\"#advancedSettings\" aria-expanded=\"false\" aria-controls=\"advancedSettings\" role=\"button\"></a>\n");
            builder.OpenElement(105, "span");
            builder.AddAttribute(106, "role", "button");
            builder.AddAttribute(107, "class", "pt-1");
            builder.AddAttribute(108, "data-bs-toggle", "collapse");
            builder.AddAttribute(109, "data-bs-target", "#advancedSettings");
            builder.AddAttribute(110, "aria-expanded", "false");
            builder.AddAttribute(111, "aria-controls", "advancedSettings");
            builder.AddContent(112, localizer["StatsCollapse"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Extra spacing above the collapsed block only on the server side.
            if (isServer)
            {
                builder.AddMarkupContent(113, "<br>");
            }

            // Starts collapsed because it carries only the "collapse" class; the attribute on the
            // toggles starts false to match.
            builder.OpenElement(114, "div");
            builder.AddAttribute(115, "class", "collapse");
            builder.AddAttribute(116, "id", "advancedSettings");
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "row");

            OpenStatsColumn(builder, 119, "AccumulatedHeader");
            AddStatLine(builder, 130, "CurrentTS", " -- ", stats.CurrentTimeStampMs, " ms");
            AddStatLine(builder, 140, "Total", " -- ", stats.AccumulatedTotalPackets, " Packets");
            AddStatLine(builder, 150, "Drop", " -- ", stats.AccumulatedDropPackets, " Packets");
            AddStatLine(builder, 160, "Loss", " -- ", stats.AccumulatedLossPackets, " Packets");
            AddStatLine(builder, 170, "Ack", " -- ", stats.AccumulatedAckPackets, " Packets");
            AddStatLine(builder, 180, "Nak", " -- ", stats.AccumulatedNakPackets, " Packets");
            AddStatLine(builder, 190, "FilterExtra", " -- ", stats.AccumulatedFilterExtraPackets, " Packets");
            AddStatLine(builder, 200, "SendDuration", " -- ", stats.AccumulatedSndDurationMs / 1000d, " ms");
            AddStatLine(builder, 210, "RcvUndecrypt", " -- ", stats.AccumulatedRcvUndecryptPackets, " Packets");
            AddStatLine(builder, 220, "RcvFilterSupply", " -- ", stats.AccumulatedRcvFilterSupplyPackets, " Packets");
            AddStatLine(builder, 230, "RcvFilterLoss", " -- ", stats.AccumulatedRcvFilterLossPackets, " Packets");
            builder.CloseElement();

            OpenStatsColumn(builder, 240, "IntervalHeader");
            AddStatLine(builder, 250, "Total", " -- ", stats.IntervalTotalPackets, " Packets");
            AddStatLine(builder, 260, "Drop", " -- ", stats.IntervalDropPackets, " Packets");
            AddStatLine(builder, 270, "Loss", " -- ", stats.IntervalLossPackets, " Packets");
            AddStatLine(builder, 280, "Ack", " -- ", stats.IntervalAckPackets, " Packets");
            AddStatLine(builder, 290, "Nak", " -- ", stats.IntervalNakPackets, " Packets");
            AddStatLine(builder, 300, "FilterExtra", " -- ", stats.IntervalFilterExtraPackets, " Packets");
            AddStatLine(builder, 310, "Retransmit", " -- ", stats.IntervalRetransPackets, " Packets");
            AddStatLine(builder, 320, "SendDuration", " -- ", stats.IntervalSndDurationMs / 1000d, " ms");
            AddStatLine(builder, 330, "RcvUndecrypt", " -- ", stats.IntervalRcvUndecryptPackets, " Packets");
            AddStatLine(builder, 340, "RcvFilterSupply", " -- ", stats.IntervalRcvFilterSupplyPackets, " Packets");
            AddStatLine(builder, 350, "RcvFilterLoss", " -- ", stats.IntervalRcvFilterLossPackets, " Packets");
            AddStatLine(builder, 360, "SendRate", " -- ", stats.IntervalMbpsRate / 1000d, " Mbps");
            AddStatLine(builder, 370, "ReorderDistance", " -- ", stats.IntervalPktReorderDistance, " Packets");
            AddStatLine(builder, 380, "RcvBelated", " -- ", stats.IntervalRcvBelatedPackets, " Packets");
            AddStatLine(builder, 390, "ByteSndRcv", " -- ", stats.IntervalByteSndRcv, " Bytes");
            // Server modules show retransmitted bytes, client modules show bytes lost on receive,
            // in the same slot.
            if (isServer)
            {
                AddStatLine(builder, 400, "ByteRetrans", " -- ", stats.IntervalByteRetrans, " Bytes");
            }
            else
            {
                AddStatLine(builder, 410, "ByteRcvLoss", " -- ", stats.IntervalByteRcvLoss, " Bytes");
            }
            builder.CloseElement();

            OpenStatsColumn(builder, 420, "InstantaneousHeader");
            AddStatLine(builder, 430, "PacketSendPeriod", " -- ", stats.InstantaneousPktSndPeriodMs / 1000d, " us");
            AddStatLine(builder, 440, "FlowWindow", " -- ", stats.InstantaneousPktFlowWindow, " Packets");
            AddStatLine(builder, 450, "CongestionWindow", " -- ", stats.InstantaneousPktCongestionWindow, " Packets");
            AddStatLine(builder, 460, "FlightWindow", " -- ", stats.InstantaneousPktFlightSize, " Packets");
            AddStatLine(builder, 470, "LinkBandwidth", " -- ", stats.InstantaneousMbpsBandwidth / 1000d, " Mbps");
            AddStatLine(builder, 480, "MaxBandwidth", " -- ", stats.InstantaneousMbpsMaxBandwidth / 1000d, " Mbps");
            AddStatLine(builder, 490, "RTT", " -- ", stats.InstantaneousRttms / 1000d, " ms");
            AddStatLine(builder, 500, "AvailableSpace", " -- ", stats.InstantaneousAvailBufInBytes, " Bytes");
            AddStatLine(builder, 510, "MSS", " -- ", stats.InstantaneousMaxSegmentSizeInBytes, " Bytes");
            AddStatLine(builder, 520, "SendRcvPackets", "  -- ", stats.InstantaneousPktBuffer, " Packets");
            AddStatLine(builder, 530, "SendRcvPacketsTS", " -- ", stats.InstantaneousPktBufferMs, " ms");
            AddStatLine(builder, 540, "TsbPdSender", " -- ", stats.InstantaneousSendTsbPdDelayMs, " ms");
            AddStatLine(builder, 550, "TsbPdRcv", " -- ", stats.InstantaneousRcvTsbPdDelayMs, " ms");
            AddStatLine(builder, 560, "ReorderTolerance", " -- ", stats.InstantaneousPktReorderTolerance, " Packets");
            AddStatLine(builder, 570, "RcvAvgBelatedTime", " -- ", stats.InstantaneousPktRcvAvgBelatedTime / 1000d, " ms");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Validates the parent, seeds the per-module interval, detects the second link, registers
        /// with the parent, then prunes stale interval entries.
        /// </summary>
        protected override void OnInitialized()
        {
            if (Parent is null)
            {
                throw new ArgumentNullException(nameof(Parent), "SrtSTatsTab must exist within a SrtStatsControl");
            }

            // Taken from the main link's handle even when this tab shows the bond link.
            ModuleId = (int)Statistics.SrtStatistics.Handle;
            // Assigning the value already returned by the getter makes no dictionary write; the
            // TryAdd below is what stores the entry.
            SrtStatsInterval = statsObserver.SrtStatisticsIntervals.GetValueOrDefault(Statistics.ModuleID, defaultIntervall);

            base.OnInitialized();

            if (StreamerName.EndsWith("-2"))
            {
                is2ndLink = true;
            }

            // Registration must come before the pruning check, which compares against the parent's
            // page count.
            Parent.AddPage(this);

            statsObserver.SrtStatisticsIntervals.TryAdd(Statistics.ModuleID, SrtStatsInterval);

            // When the parent holds more pages than stored intervals, the dictionary is rebuilt
            // keeping only keys that belong to a current page's ModuleID; the entry just added by
            // TryAdd survives because this tab is already registered.
            if (Parent.Pages.Count > statsObserver.SrtStatisticsIntervals.Count)
            {
                statsObserver.SrtStatisticsIntervals = statsObserver.SrtStatisticsIntervals
                                                      .Where(entry => Parent.Pages.Any(page => page.Statistics.ModuleID == entry.Key))
                                                      .ToDictionary(entry => entry.Key, entry => entry.Value);
            }
        }

        /// <summary>
        /// Unregisters from the parent so it stops offering this tab; the stored interval stays in
        /// the observer's dictionary.
        /// </summary>
        public void Dispose()
        {
            Parent.RemovePage(this);
        }

        /// <summary>
        /// Does nothing when the CSV file is absent; -1 means send the whole file unfiltered.
        /// </summary>
        public async Task DownloadSRTStats(int moduleId = -1)
        {
            FileInfo srtStatsFileInfo = new(srtStatsFilePath);

            if (srtStatsFileInfo.Exists)
            {
                // Name built from the streamer name and local time in a 12-hour clock.
                string downloadFileName = $"SRTStats_{StreamerName}_{System.DateTime.Now:yyyy-MM-dd hh:mm:ss}.csv";

                List<string> srtStatsLines = File.ReadLines(srtStatsFilePath).ToList();
                // Rejoins with "\n" regardless of the file's original line endings; this
                // unfiltered text is replaced when a module id is given.
                string filteredData = string.Join("\n", srtStatsLines);

                if (moduleId != -1)
                {
                    List<string> srtLines = FilterSrtStatsPerModuleId(Convert.ToUInt64(moduleId), srtStatsLines);

                    filteredData = string.Join("\n", srtLines);
                }

                try
                {
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(filteredData);
                    // The DotNetStreamReference owns the stream because leaveOpen is false, so
                    // disposing the reference at the end of the try block closes it.
                    MemoryStream memoryStream = new(data);

                    using var streamRef = new DotNetStreamReference(stream: memoryStream, leaveOpen: false);

                    // Hands the file name and stream to the page's "downloadFileFromStream"
                    // function, which must be defined on the client.
                    await JS.InvokeVoidAsync("downloadFileFromStream", downloadFileName, streamRef);
                }
                catch (Exception ex)
                {
                    // Encoding and interop errors are only written to the console; the user gets
                    // no message.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Keeps the first line as the header and adds every line whose third comma-separated field
        /// equals this tab's main handle as text; the file must contain at least one line, or First
        /// throws.
        /// </summary>
        public List<string> FilterSrtStatsPerModuleId(UInt64 streamerModule, List<string> srtStatsLines)
        {
            List<string> filteredLines = new();
            filteredLines.Add(srtStatsLines.First());
            string moduleId;
            foreach (string line in srtStatsLines)
            {
                // Every line, header included, must have at least three comma-separated fields or
                // the indexer throws; quoted commas are not handled.
                moduleId = line.Split(",")[2];

                if (moduleId == Statistics.SrtStatistics.Handle.ToString())
                {
                    filteredLines.Add(line);
                }
            }

            return filteredLines;
        }
    }
}
