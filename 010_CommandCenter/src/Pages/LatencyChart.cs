/*
 * Draws a live SRT latency chart for one module, or for its bond link when IsBond is set. It first
 * loads historical samples, then watches the stats file and plots the record from the file's last
 * line after each write. Each sample becomes a ChartDataItem whose x value advances by 10. The
 * window keeps at most Interval * 6 points, shifting x values down by 10 as old points drop off.
 * Which series are hidden is stored as flags in the injected statsObserver. A legend click changes
 * those flags and rebuilds the chart, and a change to Interval also rebuilds it.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Radzen;
using Radzen.Blazor;
using QUALETRO.Types;
using System.IO;
using CommandCenter.Data;
using System.Dynamic;
using System.Collections.Generic;
using CommandCenter.Services;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    public class LatencyChart : ComponentBase, IDisposable
    {
        [Inject] private IStatisticsObserver statsObserver { get; set; }
        [Inject] private IStringLocalizer<SrtStatsTab> localizer { get; set; }

        [Parameter] public List<QUALETRO.Types.SrtStatistics> History { get; set; }
        [Parameter] public int Interval { get; set; }
        [Parameter] public bool IsSender { get; set; }
        [Parameter] public bool IsBond { get; set; }
        [Parameter] public int ModuleId { get; set; }

        /// <summary>
        /// The chart's data, shared by all three line series. It is replaced with a fresh list
        /// after each change.
        /// </summary>
        public List<ChartDataItem> chartData = new List<ChartDataItem>();
        private int step { get; set; }
        private int timeElapsedCoordinate { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "h6");
            builder.AddAttribute(1, "class", "text-center");
            builder.OpenElement(2, "strong");
            builder.AddContent(3, localizer["SrtDelay"].Value);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<RadzenChart>(4);
            builder.AddAttribute(5, "ColorScheme", ColorScheme.Divergent);
            builder.AddAttribute(6, "LegendClick", EventCallback.Factory.Create<LegendClickEventArgs>(this, OnLegendClick));
            builder.AddAttribute(7, "ChildContent", (RenderFragment)(chartBuilder =>
            {
                chartBuilder.OpenComponent<RadzenLegend>(8);
                chartBuilder.AddAttribute(9, "Position", LegendPosition.Top);
                chartBuilder.CloseComponent();

                chartBuilder.OpenComponent<RadzenCategoryAxis>(10);
                // step is Interval * 10, the same scale as the x values, so with Interval 10 the
                // category axis uses a step of 100.
                chartBuilder.AddAttribute(11, "Step", (object)step);
                chartBuilder.AddAttribute(12, "ChildContent", (RenderFragment)(axisBuilder =>
                {
                    axisBuilder.OpenComponent<RadzenAxisTitle>(13);
                    axisBuilder.AddAttribute(14, "Text", localizer["TimeElapsed"].Value);
                    axisBuilder.CloseComponent();
                }));
                chartBuilder.CloseComponent();

                if (IsSender)
                {
                    // Only one buffer series is drawn, chosen by IsSender. Both use y1Coordinate
                    // and the FirstOption flag, so the legend handling treats them the same.
                    AddLineSeries(chartBuilder, 20, localizer["SendBuffer"].Value, "blue", "y1Coordinate", VisibleOptions.FirstOption);
                }
                else
                {
                    AddLineSeries(chartBuilder, 30, localizer["ReceiveBuffer"].Value, "blue", "y1Coordinate", VisibleOptions.FirstOption);
                }
                AddLineSeries(chartBuilder, 40, localizer["Latency"].Value, "green", "y2Coordinate", VisibleOptions.SecondOption);
                AddLineSeries(chartBuilder, 50, localizer["RoundTripTime"].Value, "red", "y3Coordinate", VisibleOptions.ThirdOption);

                chartBuilder.OpenComponent<RadzenValueAxis>(60);
                chartBuilder.AddAttribute(61, "ChildContent", (RenderFragment)(axisBuilder =>
                {
                    axisBuilder.OpenComponent<RadzenGridLines>(62);
                    axisBuilder.AddAttribute(63, "Visible", true);
                    axisBuilder.CloseComponent();
                    axisBuilder.OpenComponent<RadzenAxisTitle>(64);
                    axisBuilder.AddAttribute(65, "Text", localizer["ms"].Value);
                    axisBuilder.CloseComponent();
                }));
                chartBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(66, value => chart = (RadzenChart)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each series uses sequence numbers base through base + 6. The bases 20, 30, 40 and 50
        /// therefore never overlap each other or the value axis at 60. The property names are
        /// passed as strings, so they must match ChartDataItem's property names exactly. A series
        /// is hidden when its flag is cleared in statsObserver.LatencyChartOptions.
        /// </summary>
        private void AddLineSeries(RenderTreeBuilder builder, int sequence, string title, string stroke, string valueProperty, VisibleOptions option)
        {
            builder.OpenComponent<RadzenLineSeries<ChartDataItem>>(sequence);
            builder.AddAttribute(sequence + 1, "CategoryProperty", "xCoordinate");
            builder.AddAttribute(sequence + 2, "Data", chartData);
            builder.AddAttribute(sequence + 3, "Title", title);
            builder.AddAttribute(sequence + 4, "Stroke", stroke);
            builder.AddAttribute(sequence + 5, "ValueProperty", valueProperty);
            builder.AddAttribute(sequence + 6, "Hidden", !statsObserver.LatencyChartOptions.HasFlag(option));
            builder.CloseComponent();
        }

        /// <summary>
        /// Appends one sample, then trims the window. Example with Interval 10: after 60 points, x
        /// runs 0 to 590 and timeElapsedCoordinate is 600. The 61st point is added at 600, and the
        /// count of 61 exceeds 60. The oldest point is removed, all x values drop by 10 so they run
        /// 0 to 590 again, and the counter drops to 590, then rises back to 600 for the next
        /// sample.
        /// </summary>
        private void Plot(QUALETRO.Types.SrtStatistics srtRecord)
        {
            ChartDataItem chartDataItem = 
                new ChartDataItem(timeElapsedCoordinate, 
                                  srtRecord.InstantaneousPktBufferMs, 
                                  srtRecord.InstantaneousSendTsbPdDelayMs, 
                                  // /1000 is for converting from microseconds to milliseconds
                                  srtRecord.InstantaneousRttms / 1000);
            
            chartData.Add(chartDataItem);

            while (chartData.Count > (Interval * 6))
            {
                chartData.RemoveAt(0);
                chartData.ForEach(value => value.xCoordinate = value.xCoordinate - 10);
                timeElapsedCoordinate = timeElapsedCoordinate - 10;
            }

            // to reload the chart
            chartData = chartData.ToList();
            timeElapsedCoordinate = timeElapsedCoordinate + 10;
            
            // Plot is marshalled onto the renderer by OnChanged, and the reload is queued there
            // too.
            InvokeAsync(async () => await chart.Reload());
        }

        /// <summary>
        /// Loads the history with x values 0, 10, 20 and so on, with no trimming. A null history
        /// leaves the chart empty, and live samples continue from the last x.
        /// </summary>
        private void InitialPlot(List<QUALETRO.Types.SrtStatistics> srtRecords)
        {
            if (srtRecords is null)
            {
                return;
            }

            foreach (var record in srtRecords)
            {
                ChartDataItem chartDataItem =
                new ChartDataItem(timeElapsedCoordinate,
                                  record.InstantaneousPktBufferMs,
                                  record.InstantaneousSendTsbPdDelayMs,
                                  // /1000 is for converting from microseconds to milliseconds
                                  record.InstantaneousRttms / 1000);

                chartData.Add(chartDataItem);

                timeElapsedCoordinate = timeElapsedCoordinate + 10;
            }

            // to reload the chart
            chartData = chartData.ToList();

            InvokeAsync(async () => await chart.Reload());
        }

        int interval;
        FileSystemWatcher watcher;
        RadzenChart chart;

        /// <summary>
        /// Also re-runs as a reset from OnParametersSet and OnLegendClick. It zeroes the x counter,
        /// records the Interval in use, and starts a watcher for LastWrite changes on the stats
        /// file only.
        /// </summary>
        protected override void OnInitialized()
        {
            watcher = new FileSystemWatcher();
            timeElapsedCoordinate = 0;
            interval = Interval;
            step = Interval * 10;

            watcher.Path = Path.GetDirectoryName(SrtStatsHelper.SrtStatsFilePath);
            watcher.NotifyFilter = watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.Filter = Path.GetFileName(SrtStatsHelper.SrtStatsFilePath);
            watcher.Changed += OnChanged;
            watcher.EnableRaisingEvents = true;

            // Streams are keyed by module ID; the bond (second link) adds the "-2" suffix.
            var foundModuleID = IsBond ? $"{ModuleId}-2" : $"{ModuleId}";
            InitialPlot(SrtStatsHelper.GetInitialSrtStats(foundModuleID, Interval));

            base.OnInitialized();
        }

        /// <summary>
        /// Runs on the watcher's thread after each write. The last line is read, and an IOException
        /// (for example, while the file is still being written) skips that event. A missing file,
        /// an empty file, or a last line without a record for this module plots nothing. Plotting
        /// is marshalled to the renderer through InvokeAsync.
        /// </summary>
        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Changed)
            {
                return;
            }
            
            if (File.Exists(SrtStatsHelper.SrtStatsFilePath))
            {
                var foundModuleID = IsBond ? $"{ModuleId}-2" : $"{ModuleId}";
                string lastLine;
                try
                {
                    lastLine = File.ReadLines(SrtStatsHelper.SrtStatsFilePath).LastOrDefault();
                }
                catch (IOException)
                {
                    return;
                }
                if (lastLine is null)
                {
                    return;
                }
                var foundRecord = SrtStatsHelper.GetSrtStatsSnap(lastLine, foundModuleID);
                if (foundRecord is not null)
                {
                    InvokeAsync(() => Plot(foundRecord));
                }
            }
        }

        /// <summary>
        /// interval holds the Interval the chart was built with. When the parameter changes, the
        /// chart is torn down and rebuilt so that step, the window size and the history match the
        /// new value. On the first call the values are equal and nothing resets.
        /// </summary>
        protected override void OnParametersSet()
        {
            if (interval != Interval)
            {
                interval = Interval;
                Dispose();
                OnInitialized();
            }
            base.OnParametersSet();
        }

        /// <summary>
        /// Clears the plotted data, detaches the handler and releases the watcher. OnParametersSet
        /// and OnLegendClick call it before OnInitialized builds a new watcher.
        /// </summary>
        public void Dispose()
        {
            chartData.Clear();
            // to reload the chart
            chartData = chartData.ToList();
            watcher.Changed -= OnChanged;
            watcher.Dispose();
        }

        /// <summary>
        /// Sets or clears the matching visibility flag on statsObserver, comparing the legend title
        /// against the same localized strings used for the series titles. The chart is then
        /// rebuilt, so it reloads history and reads the new flags for each series' Hidden value.
        /// </summary>
        void OnLegendClick(LegendClickEventArgs args)
        {
            if (args.IsVisible)
            {
                if (args.Title == localizer["SendBuffer"] || args.Title == localizer["ReceiveBuffer"])
                {
                    statsObserver.LatencyChartOptions |= VisibleOptions.FirstOption;
                }
                else if (args.Title == localizer["Latency"])
                {
                    statsObserver.LatencyChartOptions |= VisibleOptions.SecondOption;
                }
                else if (args.Title == localizer["RoundTripTime"])
                {
                    statsObserver.LatencyChartOptions |= VisibleOptions.ThirdOption;
                }
            }
            else
            {
                if (args.Title == localizer["SendBuffer"] || args.Title == localizer["ReceiveBuffer"])
                {
                    statsObserver.LatencyChartOptions &= ~VisibleOptions.FirstOption;
                }
                else if (args.Title == localizer["Latency"])
                {
                    statsObserver.LatencyChartOptions &= ~VisibleOptions.SecondOption;
                }
                else if (args.Title == localizer["RoundTripTime"])
                {
                    statsObserver.LatencyChartOptions &= ~VisibleOptions.ThirdOption;
                }
            }
            Dispose();
            OnInitialized();
        }

        /// <summary>
        /// One chart point: x in steps of 10 per sample, y1 the packet buffer in ms, y2 the TsbPd
        /// delay in ms, and y3 the round trip time in ms. The series look up these property names
        /// as strings.
        /// </summary>
        public class ChartDataItem
        {
            public ChartDataItem(int x, double y1, double y2, double y3)
            {
                xCoordinate = x;
                y1Coordinate = y1;
                y2Coordinate = y2;
                y3Coordinate = y3;
            }

            public int xCoordinate { get; set; }
            public double y1Coordinate { get; set; }
            public double y2Coordinate { get; set; } 
            public double y3Coordinate { get; set; }
        }
    }
}
