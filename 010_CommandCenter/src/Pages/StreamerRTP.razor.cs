/*
 * Code-behind for a Blazor component that displays one RTP streamer through an injected view
 * model. Each time parameters are set, the streamer parameter is handed to the view model. The
 * view model's property-change events then trigger re-renders. The display properties read the
 * view model's state to pick the CSS class, the address and the routing label. Closing detaches
 * the streamer from the view model, and disposal unsubscribes from and disposes the view model.
 */
using System.ComponentModel;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages;

public partial class StreamerRTP : MainBaseView, IDisposable
{
    #region Inject

    [Inject] 
    private IPipelineService pipelineService { get; set; } = default!;

    [Inject]
    private IStreamerRTPViewModel streamerViewModel { get; set; } = default!;

    [Inject]
    private LocalizationService SharedLocalizer { get; set; } = default!;

    [Inject]
    private IStringLocalizer<StreamerRTP> localizer { get; set; } = default!;

    #endregion
    
    #region Parameters

    [Parameter]
    public Streamer<RTPSettings> StreamerRtp { get; set; }
    #endregion
    
    #region ViewModelsMethods

    public override BaseViewModel GetBaseViewModel()
    {
        return streamerViewModel as BaseViewModel;
    }

    #endregion

    #region Private UI

    /// <summary>
    /// The null checks short-circuit, so the pipeline service is only asked when a module with an
    /// In exists.
    /// </summary>
    private bool IsAlone => streamerViewModel.StreamerModule is null || streamerViewModel.StreamerModule.In is null || pipelineService.IsAlone(streamerViewModel.StreamerModule);

    private string ComponentClass
    {
        get
        {
            var result = "component-box";
            if (streamerViewModel.InvalidProperties != InvalidPropertyForStreamers.None)
            {
                result = "component-box-invalid";
            }

            return result;
        }
    }

    /// <summary>
    /// Any scheme other than Unicast shows the multicast address.
    /// </summary>
    private String StreamerAddressStr => streamerViewModel.RoutingScheme != RoutingScheme.Unicast ? streamerViewModel.MulticastAddress : streamerViewModel.UnicastAddress;

    private String RoutingSchemeStr => streamerViewModel.RoutingScheme == RoutingScheme.Unicast
        ? SharedLocalizer.GetLocalizedHtmlString("Unicast")
        : SharedLocalizer.GetLocalizedHtmlString("Multicast");

    #endregion

    protected override async Task OnInitializedAsync()
    {
        // Notify this component when properties of its underlying view model instance change,
        // so the component markup may update
        streamerViewModel.PropertyChanged += OnPropertyChangedHandler;
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // This runs on every parameter set, so the view model always follows the current
        // parameter.
        streamerViewModel.StreamerModule = StreamerRtp;
        IsClosing = false;
    }

    private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
    {
        // InvokeAsync runs StateHasChanged on the component's dispatcher, since the event may be
        // raised elsewhere.
        await InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        // Unsubscribing first stops late events from re-rendering a disposed component.
        streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
        streamerViewModel.Dispose();
        streamerViewModel = null!;
    }

    protected override void OnClose()
    {
        base.OnClose();
        streamerViewModel.StreamerModule = null;
    }
}
