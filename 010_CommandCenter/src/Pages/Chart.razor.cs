/*
 * After every render, the component turns its History list of SRT statistics into three
 * equal-length arrays and hands them to the JavaScript function createNewChart: x is the sample
 * index times 10, y the packet buffer in ms, z the send TSB-PD delay in ms.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public partial class Chart : ComponentBase
    {
        [Inject] private IJSRuntime JsRuntime { get; set; }

        private int PointCount { get; set; } = 123;

        private void PlotData(double[] xs, double[] ys, double[] zs)
        {
            JsRuntime.InvokeVoidAsync("createNewChart", new { xs, ys, zs });
        }

        private void PlotHistory()
        {
            // Overwrites the initial 123, so all three arrays match History's length; a null
            // History throws here.
            PointCount = History.Count;

            var xs = new double[PointCount];
            var ys = new double[PointCount];
            var zs = new double[PointCount];

            for (var i = 0; i < PointCount; i++)
            {
                // Sample index 3 plots at x = 30.
                xs[i] = i * 10;

                var el = History[i];
                ys[i] = el.InstantaneousPktBufferMs;
                zs[i] = el.InstantaneousSendTsbPdDelayMs;
            }

            PlotData(xs, ys, zs);
        }

        [Parameter] public List<QUALETRO.Types.SrtStatistics> History { get; set; }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs on first and later renders alike, so the chart is rebuilt each time.
            PlotHistory();
            return base.OnAfterRenderAsync(firstRender);
        }
    }
}
