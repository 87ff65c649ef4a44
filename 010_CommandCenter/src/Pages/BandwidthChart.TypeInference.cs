using System.Collections.Generic;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;

namespace __Blazor.CommandCenter.Pages.BandwidthChart
{
    /// <summary>
    /// The generic-type helpers the markup compiler makes for BandwidthChart's line series (the
    /// item type is inferred from Data): category and value properties, data, title, stroke and
    /// visibility of one series.
    /// </summary>
    internal static class TypeInference
    {
        public static void CreateRadzenLineSeries_0<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, IEnumerable<TItem> __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, bool __arg5)
            => CreateRadzenLineSeries(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        public static void CreateRadzenLineSeries_1<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, IEnumerable<TItem> __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, bool __arg5)
            => CreateRadzenLineSeries(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        public static void CreateRadzenLineSeries_2<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, IEnumerable<TItem> __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, bool __arg5)
            => CreateRadzenLineSeries(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        public static void CreateRadzenLineSeries_3<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, IEnumerable<TItem> __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, bool __arg5)
            => CreateRadzenLineSeries(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        public static void CreateRadzenLineSeries_4<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string __arg0, int __seq1, IEnumerable<TItem> __arg1, int __seq2, string __arg2, int __seq3, string __arg3, int __seq4, string __arg4, int __seq5, bool __arg5)
            => CreateRadzenLineSeries(__builder, seq, __seq0, __arg0, __seq1, __arg1, __seq2, __arg2, __seq3, __arg3, __seq4, __arg4, __seq5, __arg5);

        private static void CreateRadzenLineSeries<TItem>(RenderTreeBuilder __builder, int seq, int __seq0, string categoryProperty, int __seq1, IEnumerable<TItem> data, int __seq2, string title, int __seq3, string stroke, int __seq4, string valueProperty, int __seq5, bool visible)
        {
            __builder.OpenComponent<RadzenLineSeries<TItem>>(seq);
            __builder.AddAttribute(__seq0, "CategoryProperty", categoryProperty);
            __builder.AddAttribute(__seq1, "Data", data);
            __builder.AddAttribute(__seq2, "Title", title);
            __builder.AddAttribute(__seq3, "Stroke", stroke);
            __builder.AddAttribute(__seq4, "ValueProperty", valueProperty);
            __builder.AddAttribute(__seq5, "Visible", visible);
            __builder.CloseComponent();
        }
    }
}
