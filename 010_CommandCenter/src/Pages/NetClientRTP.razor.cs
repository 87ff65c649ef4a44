using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    public partial class NetClientRTP : MainBaseView, IDisposable
    {
        [Inject] INetClientRTPViewModel netClientViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerRTP> localizer { get; set; }

        /// <summary>
        /// The streamer module displayed by this component
        /// </summary>
        [Parameter]
        public QUALETRO.Types.Streamer<QUALETRO.Types.RTPSettings> StreamerRtp { get; set; }

        /// <summary>
        /// The css class of the component, depending on whether it has invalid properties
        /// </summary>
        private string ComponentClass
        {
            get
            {
                string Toret = "component-box";
                // Any set flag, whatever its meaning, switches the card to the invalid style.
                if (netClientViewModel.InvalidProperties != 0)
                {
                    Toret = "component-box-invalid";
                }
                return Toret;
            }
        }

        /// <summary>
        /// The streamer address converted to a string
        /// </summary>
        private string StreamerAddressStr
        {
            get
            {
                // Any scheme other than UNICAST shows the multicast address.
                if (netClientViewModel.RoutingScheme != QUALETRO.Types.RoutingScheme.Unicast)
                {
                    return netClientViewModel.MulticastAddress;
                }
                else
                {
                    return netClientViewModel.UnicastAddress;
                }
            }
        }

        /// <summary>
        /// The routing scheme converted to a string
        /// </summary>
        private string RoutingSchemeStr
        {
            get
            {
                if (netClientViewModel.RoutingScheme == QUALETRO.Types.RoutingScheme.Unicast)
                {
                    return SharedLocalizer.GetLocalizedHtmlString("Unicast");
                }
                else
                {
                    return SharedLocalizer.GetLocalizedHtmlString("Multicast");
                }
            }
        }

        #region "Base Class Methods"
        public override BaseViewModel GetBaseViewModel()
        {
            // Gives null if the injected view model does not derive from BaseViewModel.
            return netClientViewModel as BaseViewModel;
        }
        #endregion

        #region "MainBaseView"
        protected override async Task OnInitializedAsync()
        {
            // This subscription must be removed in Dispose. Otherwise the view model keeps the
            // component alive and keeps asking it to re-render.
            netClientViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Update the underlying module if there is a change
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // The module is reassigned after the base update on every parameter change, so the
            // card follows a new StreamerRtp. IsClosing is then cleared.
            netClientViewModel.StreamerModule = StreamerRtp;
            IsClosing = false;
        }

        #endregion "MainBaseView"

        #region "Event Handler"
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            //we need to call invoke as this method is async void so we do not know if it is being called on the render thread
            await InvokeAsync(() => { StateHasChanged(); });
        }
        #endregion "Event Handler"

        #region "IDisposable"

        public void Dispose()
        {
            // The handler is removed before the view model is disposed. This component disposes
            // the injected view model itself, and afterwards any member that reads it would throw.
            netClientViewModel.PropertyChanged -= OnPropertyChangedHandler;
            netClientViewModel.Dispose();
            netClientViewModel = null;
        }
        #endregion "IDisposable"

        protected override void OnClose()
        {
            base.OnClose();

            // The module is detached only after the base close handling has run.
            netClientViewModel.StreamerModule = null;
        }
    }
}
