/*
 * Code-behind for a network settings page that shows the IPv4 mode of two Ethernet interfaces and
 * flags invalid inputs. It copies each interface's mode from the view model into a DHCP checkbox
 * flag when the page starts, and again whenever the view model raises PropertyChanged. Dispose
 * removes that subscription and disposes the view model. The helper methods read the view model's
 * InvalidProperties bitmask to pick a CSS class or a localized tooltip for each field.
 */
namespace CommandCenter.Pages;

using System.ComponentModel;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

[Authorize]
[Route("/edge/Network")]
[Route("/{proxyPath}/edge/Network")]
public partial class Network : MainBaseView, IDisposable
{

    [Inject]
    private LocalizationService sharedLocalizer { get; set; } = null!;

    [Inject]
    private INetworkSettingsViewModel networkSettingsViewModel { get; set; } = null!;

    [Inject]
    private IInformationObserver informationObserver { get; set; } = null!;

    [Inject]
    private ISettingsObserver settingsObserver { get; set; } = null!;

    [Inject]
    private IStringLocalizer<Network> localizer { get; set; } = null!;

    [Parameter]
    public string? ProxyPath { get; set; }

    private bool isEth1DHCPChecked;
    private bool isEth2DHCPChecked;

    public override BaseViewModel GetBaseViewModel()
    {
        return (networkSettingsViewModel as BaseViewModel)!;
    }

    protected override async Task OnInitializedAsync()
    {
        // Sets the flags before subscribing, so the first render already matches the view model.
        isEth2DHCPChecked = networkSettingsViewModel.EthInterface2Ipv4Mode == IPv4Mode.DHCP;
        isEth1DHCPChecked = networkSettingsViewModel.EthInterface1Ipv4Mode == IPv4Mode.DHCP;
        networkSettingsViewModel.PropertyChanged += OnPropertyChangedHandler;

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// The event can be raised outside the renderer's context, so the updates and StateHasChanged
    /// run through InvokeAsync.
    /// </summary>
    private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
    {
        await InvokeAsync(() =>
        {
            isEth2DHCPChecked = networkSettingsViewModel.EthInterface2Ipv4Mode == IPv4Mode.DHCP;
            isEth1DHCPChecked = networkSettingsViewModel.EthInterface1Ipv4Mode == IPv4Mode.DHCP;
            StateHasChanged();

        });

    }

    public void Dispose()
    {
        // Unsubscribes first so that disposing the view model cannot call back into this page.
        networkSettingsViewModel.PropertyChanged -= OnPropertyChangedHandler;
        networkSettingsViewModel.Dispose();
        networkSettingsViewModel = null!;
    }

    /// <summary>
    /// Returns true if any entry for the interface reports Up, and false if the collection is empty
    /// or has no match.
    /// </summary>
    private bool IsLanEnabled(NetworkInterfaceId interfaceID)
    {
        foreach (var ether in informationObserver.EthernetInterfaceInformation)
        {
            if (ether.Value.InterfaceId == interfaceID &&
              ether.Value.OperationalStatus == OperationalStatus.Up)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Returns "is-invalid" for the first listed value whose bits are all set in InvalidProperties.
    /// An empty list or no match gives an empty string.
    /// </summary>
    private string CheckIfInvalid(List<InvalidPropertyForNetwork> propertyToCheckList)
    {
        string valueToReturn = string.Empty;

        foreach (InvalidPropertyForNetwork propertyToCheck in propertyToCheckList)
        {
            if ((networkSettingsViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                valueToReturn = "is-invalid";
                break;
            }
        }


        return valueToReturn;
    }

    private string ToolTipIfInvalid(List<InvalidPropertyForNetwork> propertyToCheckList)
    {
        string valueToReturn = string.Empty;
        foreach (InvalidPropertyForNetwork propertyToCheck in propertyToCheckList)
        {
            if ((networkSettingsViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {

                // Removing every "2" lets the second interface's value share the first interface's
                // resource key.
                valueToReturn = localizer[propertyToCheck.ToString().Replace("2", "")];
                break;
            }
        }

        return valueToReturn;
    }

    private string CheckIfInvalid(InvalidPropertyForNetwork propertyToCheck)
    {
        string valueToReturn = string.Empty;


        if ((networkSettingsViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
        {
            valueToReturn = "is-invalid";
        }

        return valueToReturn;
    }

    /// <summary>
    /// Checks a single value, as the list overload does. The parameters are passed to the localizer
    /// as format arguments for the message.
    /// </summary>
    private string ToolTipIfInvalid(InvalidPropertyForNetwork propertyToCheck, params object[] parameters)
    {
        string valueToReturn = string.Empty;

        if ((networkSettingsViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
        {

            valueToReturn = localizer[propertyToCheck.ToString().Replace("2", ""),parameters];
        }

        return valueToReturn;
    }
}
