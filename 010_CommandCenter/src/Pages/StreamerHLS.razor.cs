/*
 * Renders one HLS streamer as a selectable card showing its name, any PCM incompatibility warning,
 * and two links built from the stream URL, one ending in .html and one in .m3u8. The
 * Streamer<HLSSettings> parameter is pushed into the injected view model on every parameter set,
 * after which Populate fills its bound properties. The card re-renders on each PropertyChanged
 * event from that view model, and its close button is disabled while IsAlone holds. Closing clears
 * the view model's StreamerModule, and Dispose detaches the handler and disposes the view model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using CommandCenter.ViewModels;

namespace CommandCenter.Pages
{
    public class StreamerHLS : MainBaseView, IDisposable
    {
        /// <summary>
        /// Parameters
        /// </summary>
        [Parameter]
        public Streamer<HLSSettings> StreamerHls { get; set; }

        /// <summary>
        /// Injections
        /// </summary>
        [Inject] 
        private Services.IPipelineService pipelineService { get; set; }

        [Inject] 
        private IStreamerHLSViewModel streamerViewModel { get; set; }

        [Inject]
        private Services.LocalizationService SharedLocalizer { get; set; }
        [Inject] 
        private IStringLocalizer<StreamerHLS> localizer { get; set; }

        /// <summary>
        /// Protected
        /// </summary>
        public override BaseViewModel GetBaseViewModel()
        {
            // The as-cast yields null when the injected view model does not derive from
            // BaseViewModel.
            return streamerViewModel as BaseViewModel;
        }

        //"alone" property. If the module is alone, the close button is disabled.
        private bool IsAlone { get => streamerViewModel.StreamerModule == null || streamerViewModel.StreamerModule.In == null || pipelineService.IsAlone(streamerViewModel.StreamerModule); }

        /// <summary>
        /// Any set invalid-property flag, not only the PCM one, switches the card to the invalid
        /// style.
        /// </summary>
        private String ComponentClass
        {
            get
            {
                String className = "component-box";
                if (streamerViewModel.InvalidProperties != 0)
                {
                    className = "component-box-invalid";
                }
                return className;
            }
        }

        /// <summary>
        /// Private
        /// </summary>
        private String getUrl(Boolean html)
        {
            // A null StreamURL gives an empty string, so both links render with empty href and
            // text; otherwise a URL s yields s.html or s.m3u8.
            if(streamerViewModel.StreamURL != null) { 
                if (html)
                {
                    return streamerViewModel.StreamURL + ".html";
                }
                else
                {
                    return streamerViewModel.StreamURL + ".m3u8";
                }
            }  else
            {
                return "";
            }
        }

        /// <summary>
        /// Rendering
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ExtraCss + " p-2 m-2 shadow border rounded-3 " + ComponentClass);
            // The click goes to ComponentSelected, and stopPropagation keeps it from reaching
            // click handlers on enclosing elements.
            __builder.AddAttribute<MouseEventArgs>(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            __builder.AddEventStopPropagationAttribute(3, "onclick", true);
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row justify-content-between");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "fw-bold col");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "fw-bold");
            __builder.AddMarkupContent(10, "HLS\n");
            // HasFlag tests just the PCM bit, so this warning appears whether or not other flags
            // are also set.
            if (streamerViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
            {
                __builder.AddMarkupContent(11, "- \n                    ");
                __builder.AddMarkupContent(12, "<span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span>");
            }
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(13, "\n        ");
            __builder.OpenElement(14, "div");
            __builder.AddAttribute(15, "class", "col-2 d-flex justify-content-end");
            __builder.OpenElement(16, "button");
            __builder.AddAttribute(17, "type", "button");
            __builder.AddAttribute(18, "class", "delete-button");
            __builder.AddAttribute(19, "aria-label", "Close");
            __builder.AddAttribute<MouseEventArgs>(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            // Disabled when there is no module, the module has no In, or the pipeline service
            // reports it alone; the first two checks short-circuit, so the service is never called
            // with a null module.
            __builder.AddAttribute(21, "disabled", IsAlone);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(22, "\n    ");
            // The localized value is cast to string, and AddContent with a string renders it as
            // escaped text, not as markup.
            __builder.AddContent(23, (string)SharedLocalizer.GetLocalizedHtmlString("Name"));
            __builder.AddContent(24, ": ");
            __builder.AddContent(25, streamerViewModel.FriendlyName);
            __builder.AddMarkupContent(26, "\n    <br>\n    ");
            __builder.OpenElement(27, "a");
            __builder.AddAttribute(28, "href", getUrl(true));
            __builder.AddAttribute(29, "target", "_blank");
            __builder.AddContent(30, getUrl(true));
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\n    <br>\n    ");
            __builder.OpenElement(32, "a");
            __builder.AddAttribute(33, "href", getUrl(false));
            __builder.AddAttribute(34, "target", "_blank");
            __builder.AddContent(35, getUrl(false));
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Lifecycle
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Subscribed once per component instance; Dispose removes the same handler.
            streamerViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Runs after the base processing on every parameter set, so a new StreamerHls replaces
            // the view model's module and clears any earlier closing state before Populate reads
            // it.
            streamerViewModel.StreamerModule = this.StreamerHls;
            IsClosing = false;

            //populate bound properties
            var hlsViewModel = (streamerViewModel as StreamerHLSViewModel);
            // Populate needs the concrete StreamerHLSViewModel; if the injected view model were
            // another type, the as-cast would yield null and this call would throw.
            hlsViewModel.Populate();
        }

        /// <summary>
        /// EventsHandlers
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // InvokeAsync moves the re-render onto the renderer's context, so it is valid
            // whichever thread raises PropertyChanged.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // The handler is detached before the view model is disposed, and the field is nulled
            // afterwards, so any later use of streamerViewModel in this component throws instead
            // of touching a disposed object.
            streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
            streamerViewModel.Dispose();
            streamerViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Clearing StreamerModule after the base close logic makes IsAlone true from then on,
            // which disables the close button until OnParametersSetAsync assigns a module again.
            streamerViewModel.StreamerModule = null;
        }
    }
}
