/*
 * Blazor component logic that shows an RTSP streamer module through an injected view model. Each
 * time parameters are set, it gives the Streamer parameter to the view model and clears IsClosing.
 * OnClose clears the module again. It re-renders whenever the view model raises PropertyChanged,
 * and its display strings (CSS class, routing label, multicast suffix) are read from the view
 * model. Dispose unsubscribes from the view model and disposes it.
 */
using QUALETRO.Types;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommandCenter.ViewModels;
using CommandCenter.Services;
using CommandCenter.Data;

namespace CommandCenter.Pages
{
    public partial class StreamerRTSP : MainBaseView, IDisposable
    {
        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IStreamerRTSPViewModel streamerViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerRTSP> localizer { get; set; }

        [Parameter]
        public Streamer<RTSPSettings> StreamerRtsp { get; set; }
        
        public override BaseViewModel GetBaseViewModel()
        {
            return streamerViewModel as BaseViewModel;
        }

        private bool IsAlone
        {
            get
            {
                // Returns true when there is no module or no In; pipelineService.IsAlone is only
                // reached when neither is null.
                return (streamerViewModel.StreamerModule == null ||
                        streamerViewModel.StreamerModule.In == null ||
                        pipelineService.IsAlone(streamerViewModel.StreamerModule));
            }
        }

        private string ComponentClass
        {
            get
            {
                var result = "component-box";

                // Any invalid-property flag other than None gives the invalid style.
                if (streamerViewModel.InvalidProperties != InvalidPropertyForStreamers.None)
                {
                    result = "component-box-invalid";
                }

                return result;
            }
        }

        private string StreamerAddressStr
        {
            get
            {
                if(streamerViewModel.RoutingScheme != RoutingScheme.Unicast)
                {
                    return "(" + SharedLocalizer.GetLocalizedHtmlString("Address") + ": " +
                                streamerViewModel.MulticastAddress + 
                                ", TTL: " + streamerViewModel.TimeToLive +                                
                            ")";
                }
                return "";
            }
        }

        private string RoutingSchemeStr
        {
            get
            {
                return streamerViewModel.RoutingScheme == RoutingScheme.Unicast ?
                       SharedLocalizer.GetLocalizedHtmlString("Unicast") :
                       SharedLocalizer.GetLocalizedHtmlString("Multicast");
            }
        }

        protected override async Task OnInitializedAsync()
        {
            streamerViewModel.PropertyChanged += OnPropertyChangedHandler;
            
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Runs on every parameter update, so a new StreamerRtsp replaces the module and
            // reopens the view after OnClose.
            streamerViewModel.StreamerModule = StreamerRtsp;
            IsClosing = false;
        }

        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // PropertyChanged may be raised off the renderer's context, so StateHasChanged is
            // marshalled through InvokeAsync.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // Unsubscribe first, then dispose and drop the reference; after this, IsAlone and the
            // display properties would throw.
            streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
            streamerViewModel.Dispose();
            streamerViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // With the module null, IsAlone reports true.
            streamerViewModel.StreamerModule = null;
        }
    }
}
