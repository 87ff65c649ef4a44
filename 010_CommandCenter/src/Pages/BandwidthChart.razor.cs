/*
 * Plots SRT transfer statistics as a rolling line chart for one module. There are three series:
 * the interval rate, a retransmit-plus-loss value and the instantaneous link bandwidth.
 * OnInitialized first loads the stored history for the module key, then watches the statistics CSV
 * file. Each write to the file makes OnChanged read its last line, parse the snapshot for this
 * module and hand it to Plot on the renderer. Plot keeps at most Interval*6 points by dropping the
 * oldest and shifting x back. A new Interval, or a legend click that changes the shared visibility
 * flags, disposes the component state and runs initialization again.
 */
using System.IO;
using System.Collections.Generic;
using CommandCenter.Data;
using CommandCenter.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Radzen;
using Radzen.Blazor;
using QUALETRO.Types;
using System.Linq;
using System;

namespace CommandCenter.Pages;

public class BandwidthChart : ComponentBase, IDisposable
{
    /// <summary>
    /// One chart point. x is the elapsed-time coordinate, which moves by 10 per sample. y1, y2 and
    /// y3 feed the three line series, which bind to these properties by name in BuildRenderTree.
    /// </summary>
    public class ChartDataItem
    {
        public int xCoordinate { get; set; }
        public double y1Coordinate { get; set; }
        public double y2Coordinate { get; set; }
        public double y3Coordinate { get; set; }
        public ChartDataItem(int x, double y1, double y2, double y3)
        {
            xCoordinate = x;
            y1Coordinate = y1;
            y2Coordinate = y2;
            y3Coordinate = y3;
        }
    }

    [Parameter] public List<QUALETRO.Types.SrtStatistics> History { get; set; }
    [Parameter] public int Interval { get; set; }
    [Parameter] public bool IsSender { get; set; }
    [Parameter] public int ModuleId { get; set; }
    [Parameter] public bool IsBond { get; set; }
    [Inject] private IStatisticsObserver statsObserver { get; set; }
    [Inject] private IStringLocalizer<SrtStatsTab> localizer { get; set; }
    /// <summary>
    /// After every change this list is replaced with a fresh copy, so the series receive a new list
    /// instance rather than the one that was mutated.
    /// </summary>
    public List<ChartDataItem> chartData = new List<ChartDataItem>();
    /// <summary>
    /// Category axis step, set to Interval*10 in OnInitialized. For example, Interval 5 gives a
    /// step of 50, that is, one label every five points.
    /// </summary>
    private int step { get; set; }
    /// <summary>
    /// x coordinate for the next point. It goes up by 10 per point and drops by 10 whenever the
    /// oldest point is removed.
    /// </summary>
    private int timeElapsedCoordinate { get; set; }
    /// <summary>
    /// Copy of the Interval that the chart was last built with. OnParametersSet compares it with
    /// the current parameter to detect a change.
    /// </summary>
    private int interval;
    FileSystemWatcher watcher;
    public RadzenChart chart;

    private void Plot(QUALETRO.Types.SrtStatistics srtRecord)
    {
        // Worked y2 example: 10000 retransmitted bytes plus 2500 lost bytes is 12500. Then 12500*8
        // = 100000, /1000 = 100, /10 = 10.
        var newPoint = new ChartDataItem(timeElapsedCoordinate, srtRecord.IntervalMbpsRate, (srtRecord.IntervalByteRetrans + srtRecord.IntervalByteRcvLoss) * 8.0 / 1000.0 / 10.0, srtRecord.InstantaneousMbpsBandwidth);
        chartData.Add(newPoint);
        // With Interval 5 the cap is 30 points at x 0 to 290, and timeElapsedCoordinate is 300.
        // The 31st point is added at x 300. The oldest point is removed, every x drops by 10 and
        // the counter becomes 290. The += 10 below then sets it back to 300, so x always stays
        // within 0..290.
        while (chartData.Count > Interval * 6) // 6 samples per minute
        {
            chartData.RemoveAt(0);
            chartData.ForEach((value) =>
            {
                value.xCoordinate -= 10;
            });
            timeElapsedCoordinate -= 10;
        }
        chartData = chartData.ToList();
        timeElapsedCoordinate += 10;
        // Plot is marshalled onto the renderer by OnChanged, and the reload is queued there too.
        InvokeAsync(async () => { await chart.Reload(); });
    }
    /// <summary>
    /// Builds the starting points from the stored history, using the same per-point values as Plot
    /// but with no window trimming. A null history leaves the chart empty and triggers no reload.
    /// </summary>
    private void InitialPlot(List<QUALETRO.Types.SrtStatistics> srtRecords)
    {
        if (srtRecords is null)
        {
            return;
        }

        foreach (var srtRecord in srtRecords)
        {
            var newPoint = new ChartDataItem(timeElapsedCoordinate, srtRecord.IntervalMbpsRate, (srtRecord.IntervalByteRetrans + srtRecord.IntervalByteRcvLoss) * 8.0 / 1000.0 / 10.0, srtRecord.InstantaneousMbpsBandwidth);
            chartData.Add(newPoint);
            timeElapsedCoordinate += 10;
        }
        chartData = chartData.ToList();
        InvokeAsync(async () => { await chart.Reload(); });
    }

    protected override void OnInitialized()
    {
        // A new watcher is created on every initialization, because Dispose tears down the
        // previous one when the chart restarts.
        watcher = new FileSystemWatcher();
        // x is reset to 0 so that after a restart the reloaded history starts again from the left
        // edge.
        timeElapsedCoordinate = 0;
        interval = Interval;
        step = Interval * 10;
        watcher.Path = Path.GetDirectoryName(SrtStatsHelper.SrtStatsFilePath);
        // Only last-write changes of the statistics file itself raise events. The directory and
        // the file name are both taken from SrtStatsFilePath.
        watcher.NotifyFilter = watcher.NotifyFilter = NotifyFilters.LastWrite;
        watcher.Filter = Path.GetFileName(SrtStatsHelper.SrtStatsFilePath);
        watcher.Changed += OnChanged;
        watcher.EnableRaisingEvents = true;
        // The statistics key is the module id, with a "-2" suffix for the bond (second link), as the
        // download and the tab names have it; OnChanged must build the same key.
        var keyModuleIdString = IsBond ? this.ModuleId.ToString() + "-2" : this.ModuleId.ToString();
        InitialPlot(SrtStatsHelper.GetInitialSrtStats(keyModuleIdString, Interval));
        base.OnInitialized();
    }

    /// <summary>
    /// Runs on a file-system watcher thread, not the renderer. That is why the plot is passed on
    /// through InvokeAsync.
    /// </summary>
    private void OnChanged(object sender, FileSystemEventArgs e)
    {
        if (e.ChangeType != WatcherChangeTypes.Changed)
        {
            return;
        }
        if (File.Exists(SrtStatsHelper.SrtStatsFilePath))
        {
            var keyModuleIdString = IsBond? this.ModuleId.ToString() + "-2" : this.ModuleId.ToString();
            string csvString;
            try
            {
                // Only the last line, the newest snapshot, is used. An IOException, such as the
                // file being in use during a write, drops this event, and the next write triggers
                // another attempt.
                csvString = File.ReadLines(SrtStatsHelper.SrtStatsFilePath).LastOrDefault();
            }
            catch (IOException)
            {
                return;
            }
            // An empty file gives no last line, so nothing is plotted.
            if (csvString is null)
            {
                return;
            }
            var srtStats = SrtStatsHelper.GetSrtStatsSnap(csvString, keyModuleIdString);
            // A null snapshot means the line has no entry for this module key, so that event adds
            // no point.
            if (srtStats is not null) 
            {
                InvokeAsync(() => Plot(srtStats));
            }
        }
    }

    /// <summary>
    /// A new Interval changes both the window size and the axis step. The chart is therefore
    /// rebuilt from the stored history instead of being trimmed in place.
    /// </summary>
    protected override void OnParametersSet()
    {
        if (interval != Interval)
        {
            interval = Interval;
            // Dispose clears the points and releases the watcher. OnInitialized then creates a new
            // watcher, resets x and reloads history for the new interval.
            this.Dispose();
            OnInitialized();
        }
        base.OnParametersSet();
    }

    /// <summary>
    /// Used both at the end of the component's life and before each restart. It must leave
    /// chartData empty and the old watcher detached so that OnInitialized can start over.
    /// </summary>
    public void Dispose()
    {
        chartData.Clear();
        chartData = chartData.ToList();
        watcher.Changed -= OnChanged;
        watcher.Dispose();
    }

    /// <summary>
    /// Legend titles are matched against localized strings. The sender's SndRate and RetransmitRate
    /// and the receiver's ReceiveRate and LostRate share the first and second flags, so one flag
    /// set on the statistics observer serves both roles.
    /// </summary>
    private void OnLegendClick(Radzen.LegendClickEventArgs args)
    {
        // When the clicked series' IsVisible is true its flag is set, and otherwise it is cleared.
        // A title that matches none of the five strings leaves the flags unchanged.
        if (args.IsVisible == true)
        {
            if (args.Title == localizer["SndRate"] || args.Title == localizer["ReceiveRate"])
            {
                statsObserver.BandwidthChartOptions |= VisibleOptions.FirstOption;
            }
            else if (args.Title == localizer["RetransmitRate"] || args.Title == localizer["LostRate"])
            {
                statsObserver.BandwidthChartOptions |= VisibleOptions.SecondOption;
            }
            else if (args.Title == localizer["LinkBW"])
            {
                statsObserver.BandwidthChartOptions |= VisibleOptions.ThirdOption;
            }
        }
        else
        {
            if (args.Title == localizer["SndRate"] || args.Title == localizer["ReceiveRate"])
            {
                statsObserver.BandwidthChartOptions &= ~VisibleOptions.FirstOption;
            }
            else if (args.Title == localizer["RetransmitRate"] || args.Title == localizer["LostRate"])
            {
                statsObserver.BandwidthChartOptions &= ~VisibleOptions.SecondOption;
            }
            else if (args.Title == localizer["LinkBW"])
            {
                statsObserver.BandwidthChartOptions &= ~VisibleOptions.ThirdOption;
            }
        }
        // Rerun Rendering
        Dispose();
        // Reinitializing rebuilds the points from history, and the next render reads the updated
        // flags for each series.
        OnInitialized();
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "h6");
        __builder.AddAttribute(1, "class", "text-center");
        __builder.OpenElement(2, "strong");
        __builder.AddContent(3, (string)localizer["SrtBandwidth"]);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(4, "\r\n");
        __builder.OpenComponent<Radzen.Blazor.RadzenChart>(5);
        __builder.AddAttribute(6, "ColorScheme", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.ColorScheme>(global::Radzen.Blazor.ColorScheme.Divergent));
        __builder.AddAttribute(7, "LegendClick", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Radzen.LegendClickEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Radzen.LegendClickEventArgs>(this, new System.Action<Radzen.LegendClickEventArgs>(OnLegendClick))));
        __builder.AddAttribute(8, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.OpenComponent<Radzen.Blazor.RadzenLegend>(9);
            __builder2.AddAttribute(10, "Position", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Radzen.Blazor.LegendPosition>(global::Radzen.Blazor.LegendPosition.Top));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(11, "\r\n        ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenCategoryAxis>(12);
            __builder2.AddAttribute(13, "Step", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Object>((global::System.Object)(step)));
            __builder2.AddAttribute(14, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenAxisTitle>(15);
                __builder3.AddAttribute(16, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>((global::System.String)(localizer["TimeElapsed"])));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            // IsSender picks between the send/retransmit labels and the receive/lost labels for
            // the first two series. The link bandwidth series is drawn in both cases.
            if (IsSender)
            {
                // The last argument of each series is the negation of its visibility flag, so
                // legend clicks take effect through statsObserver.BandwidthChartOptions.
                global::__Blazor.CommandCenter.Pages.BandwidthChart.TypeInference.CreateRadzenLineSeries_0(__builder2, 17, 18, "xCoordinate", 19, chartData, 20, (string)localizer["SndRate"], 21, "blue", 22, "y1Coordinate", 23, !statsObserver.BandwidthChartOptions.HasFlag(VisibleOptions.FirstOption));
                __builder2.AddMarkupContent(24, "\r\n            ");
                global::__Blazor.CommandCenter.Pages.BandwidthChart.TypeInference.CreateRadzenLineSeries_1(__builder2, 25, 26, "xCoordinate", 27, chartData, 28, (string)localizer["RetransmitRate"], 29, "green", 30, "y2Coordinate", 31, !statsObserver.BandwidthChartOptions.HasFlag(VisibleOptions.SecondOption));
            } else {
                global::__Blazor.CommandCenter.Pages.BandwidthChart.TypeInference.CreateRadzenLineSeries_2(__builder2, 32, 33, "xCoordinate", 34, chartData, 35, (string)localizer["ReceiveRate"], 36, "blue", 37, "y1Coordinate", 38, !statsObserver.BandwidthChartOptions.HasFlag(VisibleOptions.FirstOption));
                __builder2.AddMarkupContent(39, "\r\n            ");
                global::__Blazor.CommandCenter.Pages.BandwidthChart.TypeInference.CreateRadzenLineSeries_3(__builder2, 40, 41, "xCoordinate", 42, chartData, 43, (string)localizer["LostRate"], 44, "green", 45, "y2Coordinate", 46, !statsObserver.BandwidthChartOptions.HasFlag(VisibleOptions.SecondOption));
            }
            global::__Blazor.CommandCenter.Pages.BandwidthChart.TypeInference.CreateRadzenLineSeries_4(__builder2, 47, 48, "xCoordinate", 49, chartData, 50, (string)localizer["LinkBW"], 51, "red", 52, "y3Coordinate", 53, !statsObserver.BandwidthChartOptions.HasFlag(VisibleOptions.ThirdOption));
            __builder2.AddMarkupContent(54, "\r\n\r\n        ");
            __builder2.OpenComponent<Radzen.Blazor.RadzenValueAxis>(55);
            __builder2.AddAttribute(56, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenComponent<Radzen.Blazor.RadzenGridLines>(57);
                __builder3.AddAttribute(58, "Visible", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Boolean>((global::System.Boolean)(true)));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(59, "\r\n                ");
                __builder3.OpenComponent<Radzen.Blazor.RadzenAxisTitle>(60);
                __builder3.AddAttribute(61, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.String>((global::System.String)(localizer["Kbps"])));
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        // The RadzenChart instance is captured into chart on render. Plot and InitialPlot use it
        // to call Reload after the points change.
        __builder.AddComponentReferenceCapture(62, (__value) => {
            chart = (global::Radzen.Blazor.RadzenChart)__value;
        }
        );
        __builder.CloseComponent();
    }
}
