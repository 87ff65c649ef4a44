/*
 * Renders one SRT streamer as a selectable card in a pipeline view, showing its optional
 * transcoding input, base port, unicast address with TTL, and friendly name, plus a close button.
 * Each time parameters arrive, the StreamerSrt parameter is copied into the injected view model,
 * and the rendered values are read back from that view model. PropertyChanged events from the view
 * model trigger a re-render through the component's dispatcher. Closing clears the view model's
 * module, and disposal detaches the handler before disposing the view model.
 */
#nullable enable
using System.ComponentModel;
using QUALETRO.Types;
using CommandCenter.Services;
using CommandCenter.Shared;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Radzen;

namespace CommandCenter.Pages
{
    public class StreamerSRT :  MainBaseView, IDisposable
    {
        [Inject]
        private IPipelineService pipelineService { get; set; } = default!;

        [Inject]
        private IStreamerSRTViewModel streamerViewModel { get; set; } = default!;

        [Inject]
        private LocalizationService SharedLocalizer { get; set; } = default!;

        [Inject]
        private IStringLocalizer<StreamerSRT> localizer { get; set; } = default!;

        [Parameter]
        public Streamer<SRTSettings>? StreamerSrt { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position so the Blazor diff can match frames.
        /// Numbers 15 to 18 are emitted only while a transcoding input is selected.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ExtraCss + " p-2 m-2 shadow border rounded-3 " + ComponentClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click from bubbling, so selecting this card does not also trigger click
            // handlers on enclosing elements.
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-between");
            builder.AddMarkupContent(6, "<div class=\"fw-bold col\"><div class=\"fw-bold\">SRT</div></div>\r\n        ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-8 d-flex justify-content-end");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "delete-button");
            builder.AddAttribute(12, "aria-label", "Close");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            // The button is disabled while IsAlone is true, so a streamer that the pipeline treats
            // as standalone cannot be removed here.
            builder.AddAttribute(14, "disabled", IsAlone);
            // These three calls close the button, the col-8 wrapper and the row div, in that
            // order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            if (streamerViewModel.SelectedTranscodingInput is not null)
            {
                builder.AddContent(15, (string)SharedLocalizer.GetLocalizedHtmlString("TranscodingInput"));
                builder.AddContent(16, ": ");
                builder.AddContent(17, TranscodingStreamName);
                builder.AddMarkupContent(18, "<br>");
            }

            builder.AddContent(19, (string)SharedLocalizer.GetLocalizedHtmlString("Baseport"));
            builder.AddContent(20, ": ");
            builder.AddContent(21, streamerViewModel.BasePort);
            builder.AddContent(22, ", ");
            builder.AddContent(23, (string)SharedLocalizer.GetLocalizedHtmlString("Unicast"));
            builder.AddContent(24, " (");
            builder.AddContent(25, (string)SharedLocalizer.GetLocalizedHtmlString("Address"));
            builder.AddContent(26, ": ");
            builder.AddContent(27, streamerViewModel.UnicastAddress);
            builder.AddContent(28, ", TTL: ");
            builder.AddContent(29, streamerViewModel.TimeToLive);
            builder.AddMarkupContent(30, ")\r\n    <br>\r\n    ");
            builder.AddContent(31, (string)SharedLocalizer.GetLocalizedHtmlString("Name"));
            builder.AddContent(32, ": ");
            builder.AddContent(33, streamerViewModel.FriendlyName);
            builder.AddMarkupContent(34, "\r\n    <br>");
            // Closes the outer card div opened with sequence 0.
            builder.CloseElement();
        }

        public override BaseViewModel GetBaseViewModel()
        {
            // The 'as' cast yields null if the view model does not derive from BaseViewModel.
            return streamerViewModel as BaseViewModel;
        }

        private bool IsAlone
        {
            get
            {
                // A module listed in TranscodingSRT never counts as alone, which keeps its close
                // button enabled. Otherwise it is alone when there is no module, when the module
                // has no In, or when the pipeline service says so.
                if (pipelineService.TranscodingSRT.Contains(streamerViewModel.StreamerModule))
                    return false;
                return streamerViewModel.StreamerModule is null ||
                    streamerViewModel.StreamerModule.In is null ||
                    pipelineService.IsAlone(streamerViewModel.StreamerModule);
            }
        }

        private string ComponentClass
        {
            get
            {
                var result = "component-box";

                // Any non-zero InvalidProperties value switches the card to the invalid style. For
                // example, 0 gives "component-box" and 3 gives "component-box-invalid".
                if (streamerViewModel.InvalidProperties != 0)
                    result = "component-box-invalid";

                return result;
            }
        }

        private string TranscodingStreamName
        {
            get
            {
                if (streamerViewModel.SelectedTranscodingInput is not null)
                {
                    // Only MPEG2TS and RTSP streamers supply a name. Any other input type renders
                    // an empty string.
                    var mpeg2 = streamerViewModel.SelectedTranscodingInput as Streamer<MPEG2TSSettings>;
                    var rtsp = streamerViewModel.SelectedTranscodingInput as Streamer<RTSPSettings>;

                    if (mpeg2 is not null)
                        return mpeg2.Settings.FriendlyName;
                    else if (rtsp is not null)
                        return rtsp.Settings.FriendlyName;

                    return string.Empty;
                }
                return string.Empty;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // The subscription is made here, once per component instance, and is removed in
            // Dispose.
            streamerViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // This runs on every parameter update, so a null StreamerSrt also clears the view
            // model's module.
            streamerViewModel.StreamerModule = StreamerSrt;

            IsClosing = false;
        }

        /// <summary>
        /// The handler is async void because it is an event handler. InvokeAsync moves
        /// StateHasChanged onto the renderer's context, because PropertyChanged may be raised from
        /// another thread.
        /// </summary>
        private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // The handler is detached first so that no re-render is requested for this disposed
            // component.
            streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
            streamerViewModel.Dispose();
            streamerViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // The module is cleared only after the base close logic has run.
            streamerViewModel.StreamerModule = null;
        }
    }
}
