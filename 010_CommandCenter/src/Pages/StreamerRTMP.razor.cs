/*
 * Renders a Blazor card for one RTMP streamer, showing its stream name, friendly name and URL as
 * read from an injected view model. On each parameter set, the Streamer parameter is handed to the
 * view model, and the view model's PropertyChanged event triggers a re-render through InvokeAsync.
 * The card switches to an invalid style when any invalid-property flag is set. The close button is
 * disabled while IsAlone holds. Closing clears the view model's module, and Dispose unsubscribes
 * from the view model and then disposes it.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Threading.Tasks;
using System.ComponentModel;

namespace CommandCenter.Pages
{
    public class StreamerRTMP : MainBaseView, IDisposable
    {
        [Parameter]
        public Streamer<RTMPSettings> StreamerRtmp { get; set; }

        // This method is defined in the MainBaseView.
        public override BaseViewModel GetBaseViewModel()
        {
            // The as cast yields null, rather than throwing, when the injected view model does not
            // derive from BaseViewModel.
            return streamerViewModel as BaseViewModel;
        }

        [Inject]
        private IPipelineService pipelineService { get; set; }

        private bool IsAlone
        {
            get
            {
                // A missing module or a missing In counts as alone, so pipelineService is only
                // asked about a streamer that is fully set. This also applies after OnClose clears
                // the module.
                if (streamerViewModel.StreamerModule == null
                    || streamerViewModel.StreamerModule.In == null)
                    return true;
                return pipelineService.IsAlone(streamerViewModel.StreamerModule);
            }
        }

        [Inject] private IStreamerRTMPViewModel streamerViewModel { get; set; }
        [Inject] LocalizationService SharedLocalizer { get; set; }
        [Inject] private IStringLocalizer<StreamerRTMP> localizer { get; set; }

        private string ComponentClass
        {
            get
            {
                string styleClass = "component-box";

                // InvalidProperties is a flags value, so any nonzero combination selects the
                // invalid style. For example, StreamTypeIncompatibleWithPCM alone makes it
                // nonzero.
                if (streamerViewModel.InvalidProperties != 0)
                {
                    styleClass = "component-box-invalid";
                }

                return styleClass;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ExtraCss + " p-2 m-2 shadow border rounded-3 " + ComponentClass);
            // Clicking anywhere on the card calls ComponentSelected. The stop-propagation
            // attribute added next keeps the click from also reaching enclosing elements' onclick
            // handlers.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            // Header row: title, validation hint and close button.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-between");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "fw-bold col");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "fw-bold");
            builder.AddMarkupContent(10, "RTMP\r\n");
            // HasFlag tests only this one bit, so other invalid flags change the card's style but
            // add no text here.
            if (streamerViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
            {
                builder.AddMarkupContent(11, "- \r\n                    ");
                builder.AddMarkupContent(12, "<span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span>");
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(13, "\r\n        ");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-8 d-flex justify-content-end");
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "class", "delete-button");
            builder.AddAttribute(19, "aria-label", "Close");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            // Binding disabled to IsAlone re-evaluates on every render, so the button's state
            // follows the pipeline each time the view model reports a change.
            builder.AddAttribute(21, "disabled", IsAlone);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            // Streamer details.
            builder.AddMarkupContent(22, "\r\n    ");
            builder.AddContent(23, (string)SharedLocalizer.GetLocalizedHtmlString("StreamName"));
            builder.AddContent(24, ": ");
            builder.AddContent(25, streamerViewModel.PathSuffix);
            builder.AddMarkupContent(26, "\r\n    <br>\r\n    ");
            builder.AddContent(27, (string)SharedLocalizer.GetLocalizedHtmlString("Name"));
            builder.AddContent(28, ": ");
            builder.AddContent(29, streamerViewModel.FriendlyName);
            builder.AddMarkupContent(30, "\r\n    <br>\r\n    ");
            builder.AddContent(31, streamerViewModel.StreamURL);
            builder.AddMarkupContent(32, "\r\n    <br>");

            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // The handler is attached once per component instance; Dispose detaches the same
            // delegate.
            streamerViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The view model is reassigned on every parameter set, so it always points at the
            // current parameter object. IsClosing is reset so the card is not left marked as
            // closing.
            streamerViewModel.StreamerModule = StreamerRtmp;
            IsClosing = false;
        }

        /// <summary>
        /// The method is async void to fit the event signature. InvokeAsync runs StateHasChanged on
        /// the renderer's synchronization context, whichever thread raised the event.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e) => await InvokeAsync(() => StateHasChanged());

        public void Dispose()
        {
            // Detaching before disposing the view model keeps this component from being
            // re-rendered by a view model it no longer uses.
            streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
            streamerViewModel.Dispose();
            streamerViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // This runs after the base close logic; with the module cleared, IsAlone returns true
            // on the next render.
            streamerViewModel.StreamerModule = null;
        }
    }
}
