/*
 * Renders a Blazor card that summarizes one SRT streamer's settings and keeps it in step with an
 * injected view model. The parent passes the streamer as the StreamerSrt parameter, and it is
 * handed to the view model each time parameters are set. The view model's PropertyChanged event,
 * subscribed during initialization, triggers a re-render. The card reads the name, base port,
 * protocol mode, interface and address from the view model. Closing detaches the streamer from the
 * view model, and Dispose unsubscribes from the event and then disposes the view model.
 */
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    public class NetClientSRT : MainBaseView, IDisposable
    {
        /* Private properties */
        private string ComponentClass
        {
            get
            {
                string cssClass = "component-box";

                // Any count above zero, even 1, switches the card to the invalid style; zero keeps
                // the normal box.
                if (netClientViewModel.InvalidProperties > 0)
                {
                    cssClass = "component-box-invalid";
                }
                return cssClass;
            }
        }

        /* Injected properties */
        [Inject]
        private INetClientSRTViewModel netClientViewModel { get; set; }

        [Inject]
        private Services.LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerSRT> localizer { get; set; }


        /* Rendering */
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Outer card, selectable by click
            builder.OpenElement(0, "div");
            // ExtraCss from the base view comes first, then the fixed spacing and border classes,
            // then the valid or invalid class.
            builder.AddAttribute(1, "class", ExtraCss + " p-2 mt-2 mb-2 shadow border rounded-3 " + ComponentClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click at this card so onclick handlers on enclosing elements do not also
            // run when the card is selected.
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            // Header row with title and close button
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-between");
            builder.AddMarkupContent(6, "<div class=\"fw-bold col\"><div class=\"fw-bold\">SRT</div></div>\r\n        ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-8 d-flex justify-content-end");
            builder.OpenElement(9, "button");
            builder.AddAttribute(10, "type", "button");
            builder.AddAttribute(11, "class", "delete-button");
            builder.AddAttribute(12, "aria-label", "Close");
            // The button has no text content; its look comes from the delete-button class and the
            // aria-label names it for screen readers.
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n    ");

            // Name and base port
            builder.AddContent(15, SharedLocalizer.GetLocalizedHtmlString("Name"));
            builder.AddContent(16, ": ");
            builder.AddContent(17, netClientViewModel.FriendlyName);
            builder.AddMarkupContent(18, "\r\n    <br>\r\n    ");
            builder.AddContent(19, SharedLocalizer.GetLocalizedHtmlString("Baseport"));
            builder.AddContent(20, ": ");
            builder.AddContent(21, netClientViewModel.BasePort);
            // The trailing comma separates the base port from the protocol mode text added next.
            builder.AddMarkupContent(22, ",\r\n\r\n");

            // Connection mode
            switch (netClientViewModel.ProtocolType)
            {
                // Each mode uses its own sequence number so the renderer can tell the branches
                // apart; any other ProtocolType value adds no mode text.
                case SrtProtocolType.Listener:
                    builder.AddContent(23, localizer["Listener"]);
                    break;
                case SrtProtocolType.Caller:
                    builder.AddContent(24, localizer["Caller"]);
                    break;
                case SrtProtocolType.Rendezvous:
                    builder.AddContent(25, localizer["Rendezvous"]);
                    break;
            }

            // Network interface, with the address unless listening
            var interfaceId = netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId;
            bool isListener = netClientViewModel.ProtocolType == SrtProtocolType.Listener;

            // Ids of 2 or below, including 0, are shown as a LAN number, and higher ids as LOCAL.
            // For example, id 1 in Caller mode gives "(LAN 1, Address: …)", id 1 as Listener gives
            // "(LAN 1)", and id 3 as Listener gives "(LOCAL)".
            if (interfaceId <= 2)
            {
                if (!isListener)
                {
                    builder.AddContent(26, "(LAN ");
                    builder.AddContent(27, interfaceId);
                    builder.AddContent(28, ", ");
                    builder.AddContent(29, SharedLocalizer.GetLocalizedHtmlString("Address"));
                    builder.AddContent(30, ": ");
                    builder.AddContent(31, netClientViewModel.UnicastAddress);
                    builder.AddContent(32, ")");
                }
                else
                {
                    builder.AddContent(33, "(LAN ");
                    builder.AddContent(34, interfaceId);
                    builder.AddContent(35, ")");
                }
            }
            else if (!isListener)
            {
                builder.AddContent(36, "(LOCAL, ");
                builder.AddContent(37, SharedLocalizer.GetLocalizedHtmlString("Address"));
                builder.AddContent(38, ": ");
                builder.AddContent(39, netClientViewModel.UnicastAddress);
                builder.AddContent(40, ")");
            }
            else
            {
                builder.AddContent(41, "(LOCAL)");
            }

            // Closes the outer card div opened with sequence 0. Everything between only adds
            // content or balanced child elements.
            builder.CloseElement();
        }


        /* Events callbacks */
        protected override async Task OnInitializedAsync()
        {
            // Subscribe to property changed handler
            netClientViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Runs on every parameter update, so the view model always points at the streamer most
            // recently passed in by the parent.
            netClientViewModel.StreamerModule = StreamerSrt;

            // Resets the inherited closing flag whenever new parameters arrive.
            IsClosing = false;
        }

        /// <summary>
        /// PropertyChanged can fire outside the renderer's dispatcher, so InvokeAsync marshals
        /// StateHasChanged onto it. An async void signature is needed to match the event delegate.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        /* Public interface */
        [Parameter]
        public Streamer<SRTSettings> StreamerSrt { get; set; }

        /// <summary>
        /// Gives the base view access to the injected view model; the as cast yields null if it
        /// does not derive from BaseViewModel.
        /// </summary>
        public override BaseViewModel GetBaseViewModel()  
        {
            return netClientViewModel as BaseViewModel;
        }

        /* IDisposable */
        public void Dispose()
        {
            // Unsubscribe to property changed handler
            netClientViewModel.PropertyChanged -= OnPropertyChangedHandler;

            // The handler is removed before disposal so no re-render is queued by events raised
            // while the view model shuts down.
            netClientViewModel.Dispose();

            netClientViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();

            // The base close logic runs first, then the streamer link is cleared.
            netClientViewModel.StreamerModule = null;
        }
    }
}
