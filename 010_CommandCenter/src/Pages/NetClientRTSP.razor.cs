/*
 * Renders a clickable summary card for an RTSP network client streamer, showing its name and
 * stream URL with an interface label, plus a delete button. The StreamerRtsp parameter is pushed
 * into the injected view model each time parameters are set, and the view model's PropertyChanged
 * events trigger re-renders on the renderer's dispatcher. Closing detaches the streamer from the
 * view model, and disposal unsubscribes and then disposes it.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using System;
using System.ComponentModel;
using QUALETRO.Types;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    public class NetClientRTSP : MainBaseView, IDisposable
    {
        [Parameter]
        public Streamer<RTSPSettings> StreamerRtsp { get; set; }

        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private INetClientRTSPViewModel netClientViewModel
        {
            get;
            set;
        }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerRTSP> localizer { get; set; }

        /// <summary>
        /// Hands the injected view model to the base class; the as-cast gives null if it does not
        /// derive from BaseViewModel.
        /// </summary>
        public override BaseViewModel GetBaseViewModel()
        {
            return netClientViewModel as BaseViewModel;
        }

        /// <summary>
        /// Any nonzero InvalidProperties value switches the card to the invalid style.
        /// </summary>
        private string ComponentClass
        {
            get
            {
                string retVal = "component-box";

                if (netClientViewModel.InvalidProperties != 0)
                {
                    retVal = "component-box-invalid";
                }

                return retVal;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            string nameLabel = SharedLocalizer.GetLocalizedHtmlString("Name");
            string rtspUrlLabel = localizer["RTSPUrl"];

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ExtraCss + " p-2 mt-2 mb-2 shadow border rounded-3 " + ComponentClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click from propagating to enclosing elements, so only this card's
            // selection handler reacts.
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            // Header with close button
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-between");
            builder.AddMarkupContent(6, "<div class=\"fw-bold col\"><div class=\"fw-bold\">RTSP</div></div>");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-xl-2  d-flex justify-content-end");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "delete-button");
            builder.AddAttribute(12, "aria-label", "Close");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddContent(14, nameLabel);
            builder.AddContent(15, ": ");
            builder.AddContent(16, netClientViewModel.FriendlyName);
            builder.AddMarkupContent(17, "<br>");

            // Interface ids up to 2 are shown as a LAN port, for example id 2 gives "(LAN 2)"; any
            // higher id, such as 3, is shown as "(LOCAL)".
            if (netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId <= 2)
            {
                builder.AddContent(18, rtspUrlLabel);
                builder.AddContent(19, ": ");
                builder.AddContent(20, netClientViewModel.ClientStreamURL);
                builder.AddContent(21, " (LAN ");
                builder.AddContent(22, netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId);
                builder.AddContent(23, ")");
            }
            else
            {
                builder.AddContent(24, rtspUrlLabel);
                builder.AddContent(25, ": ");
                builder.AddContent(26, netClientViewModel.ClientStreamURL);
                builder.AddContent(27, " (LOCAL)");
            }

            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            netClientViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // After the base logic runs, the current parameter is attached to the view model and
            // IsClosing is cleared on every parameter update.
            await base.OnParametersSetAsync();

            netClientViewModel.StreamerModule = StreamerRtsp;
            IsClosing = false;
        }

        /// <summary>
        /// Must be async void to match the event signature; InvokeAsync moves StateHasChanged onto
        /// the renderer's context, because PropertyChanged may fire on another thread.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // Unsubscribes before disposing, so no event reaches this component once the view
            // model is released.
            netClientViewModel.PropertyChanged -= OnPropertyChangedHandler;

            netClientViewModel.Dispose();
            netClientViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();

            // Runs the base close first and then detaches the streamer, which also stops the view
            // model from referring to it.
            netClientViewModel.StreamerModule = null;
        }
    }
}
