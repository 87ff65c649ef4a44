/*
 * Blazor component code-behind that copies the bound interface's id into the injected view model
 * at initialization and reports changes back to the parent through the two-way binding callback.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Pages
{
    public partial class NetworkIntefaceSelector
    {
        [Inject]
        LocalizationService SharedLocalizer { get; set; }
        [Inject]
        INetworkInterfaceViewModel networkInterfaceViewModel { get; set; }

        [Parameter]
        public NetworkInterfaceViewModel SelectedNetworkInterface { get; set; }

        [Parameter]
        public EventCallback<NetworkInterfaceViewModel> SelectedNetworkInterfaceChanged { get; set; }

        [Parameter]
        public bool IsDisabled { get; set; } = false;

        protected override async Task OnInitializedAsync()
        {
            // Requires the parent to bind a non-null SelectedNetworkInterface before the component
            // initializes.
            networkInterfaceViewModel.SelectedInterfaceId = SelectedNetworkInterface.SelectedInterfaceId;
            await base.OnInitializedAsync();
        }

        private async Task NetworkInterfaceChanged()
        {
            // Hands the parent the current parameter instance itself, not a new selection object.
            await SelectedNetworkInterfaceChanged.InvokeAsync(SelectedNetworkInterface);
        }
    }
}
