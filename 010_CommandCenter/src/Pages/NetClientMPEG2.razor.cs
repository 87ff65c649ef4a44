/*
 * Renders a clickable summary card for one MPEG-2 TS streamer, showing its name, base port,
 * routing scheme and the interface or address it uses, with a delete button. Display values come
 * from an injected view model. Each parameter set hands StreamerMpeg2 to that view model as its
 * StreamerModule, and OnClose sets it back to null. The component subscribes to the view model's
 * PropertyChanged in OnInitializedAsync and re-renders on each change, then unsubscribes and
 * disposes the view model in Dispose.
 */
using QUALETRO.Types;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    public class NetClientMPEG2 : MainBaseView, IDisposable
    {
        [Parameter]
        public Streamer<MPEG2TSSettings> StreamerMpeg2 { get; set; }
        
        [Inject]
        private INetClientMPEG2ViewModel netClientViewModel { get; set; }
        
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        
        [Inject]
        private IStringLocalizer<StreamerMPEG2> localizer { get; set; }
   

        /// <summary>
        /// Returns null when the injected view model does not derive from BaseViewModel, because of
        /// the as cast.
        /// </summary>
        public override BaseViewModel GetBaseViewModel() => netClientViewModel as BaseViewModel;
        
        /// <summary>
        /// Any non-zero InvalidProperties count switches the card to the invalid style.
        /// </summary>
        private string ComponentClass
        {
            get
            {
                string classResult = "component-box";

                if(netClientViewModel.InvalidProperties != 0)
                {
                    classResult = "component-box-invalid";              
                }    

                return classResult;
            }
        }

        /// <summary>
        /// Every routing scheme other than Unicast shows the multicast address.
        /// </summary>
        private string StreamerAddressStr
        {
            get
            {
                if (netClientViewModel.RoutingScheme != RoutingScheme.Unicast)
                    return netClientViewModel.MulticastAddress;
                else
                    return netClientViewModel.UnicastAddress;
            }
        }

        /// <summary>
        /// Unicast uses the "Unicast" resource; every other scheme is labelled with the "Multicast"
        /// resource.
        /// </summary>
        private string RoutingSchemeStr
        {
            get
            {
                return netClientViewModel.RoutingScheme == RoutingScheme.Unicast ?
                    SharedLocalizer.GetLocalizedHtmlString("Unicast").ToString() :
                    SharedLocalizer.GetLocalizedHtmlString("Multicast").ToString();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ExtraCss + " p-2 mt-2 mb-2 shadow border rounded-3 " + ComponentClass);
            __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click from bubbling past this card, so selecting it does not also trigger
            // click handlers on enclosing elements.
            __builder.AddEventStopPropagationAttribute(3, "onclick", true);

            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "row justify-content-between");
            __builder.AddMarkupContent(6, "<div class=\"fw-bold col\"><div class=\"fw-bold\">MPEG-2 TS</div></div>");
            __builder.OpenElement(7, "div");
            __builder.AddAttribute(8, "class", "col-8 d-flex justify-content-end");
            __builder.OpenElement(9, "button");
            __builder.AddAttribute(10, "type", "button");
            __builder.AddAttribute(11, "class", "delete-button");
            __builder.AddAttribute(12, "aria-label", "Close");
            __builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();

            __builder.AddContent(14, SharedLocalizer.GetLocalizedHtmlString("Name").ToString());
            __builder.AddContent(15, ": ");
            __builder.AddContent(16, netClientViewModel.FriendlyName);
            __builder.AddMarkupContent(17, "<br>");
            __builder.AddContent(18, SharedLocalizer.GetLocalizedHtmlString("Baseport").ToString());
            __builder.AddContent(19, ": ");
            __builder.AddContent(20, netClientViewModel.BasePort);
            __builder.AddContent(21, ", ");
            __builder.AddContent(22, RoutingSchemeStr);

            // Interface ids up to 2 are printed as "LAN n", and larger ids as "LOCAL". Multicast
            // adds the address, so id 1 with multicast gives "(LAN 1, Address: …)", while any
            // other scheme shows only the interface.
            if (netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId <= 2)
            {
                if (netClientViewModel.RoutingScheme == RoutingScheme.Multicast)
                {
                    __builder.AddContent(23, "(LAN ");
                    __builder.AddContent(24, netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId);
                    __builder.AddContent(25, ", ");
                    __builder.AddContent(26, SharedLocalizer.GetLocalizedHtmlString("Address").ToString());
                    __builder.AddContent(27, ": ");
                    __builder.AddContent(28, StreamerAddressStr);
                    __builder.AddContent(29, ")");
                }
                else
                {
                    __builder.AddContent(30, "(LAN ");
                    __builder.AddContent(31, netClientViewModel.SelectedNetworkInterface.SelectedInterfaceId);
                    __builder.AddContent(32, ")");
                }
            }
            else if (netClientViewModel.RoutingScheme == RoutingScheme.Multicast)
            {
                __builder.AddContent(33, "(LOCAL, ");
                __builder.AddContent(34, SharedLocalizer.GetLocalizedHtmlString("Address").ToString());
                __builder.AddContent(35, ": ");
                __builder.AddContent(36, StreamerAddressStr);
                __builder.AddContent(37, ")");
            }
            else
            {
                __builder.AddContent(38, "(LOCAL)");
            }

            __builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Subscribed once on initialization; Dispose removes the same handler.
            netClientViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // StreamerModule is reassigned on every parameter set, after the base class has run
            // its own parameter step, and IsClosing is reset to false each time.
            await base.OnParametersSetAsync();
            netClientViewModel.StreamerModule = StreamerMpeg2;
            IsClosing = false;
        }

        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // InvokeAsync runs StateHasChanged on the renderer's synchronization context, because
            // PropertyChanged may be raised from another thread.
            await InvokeAsync(() => StateHasChanged());           
        }

        public void Dispose()
        {
            netClientViewModel.PropertyChanged -= OnPropertyChangedHandler;
            // The view model is disposed and the field nulled, so no member may use
            // netClientViewModel after Dispose.
            netClientViewModel.Dispose();
            netClientViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Clears the view model's streamer after the base close logic has run.
            netClientViewModel.StreamerModule = null;
        }
    }
}
