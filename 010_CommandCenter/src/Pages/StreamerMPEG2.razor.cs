/*
 * Code-behind for a Blazor component that shows one MPEG-2 TS streamer. The parent passes the
 * streamer in as a parameter, and the component hands it to an injected view model. Computed
 * properties then read that view model to build display strings, a CSS class and an isolation
 * flag. The component re-renders whenever the view model raises PropertyChanged. It detaches from
 * and disposes the view model when torn down, and closing clears the view model's module.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System.ComponentModel;

namespace CommandCenter.Pages
{
    public partial class StreamerMPEG2 : IDisposable
    {
        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IStreamerMPEG2ViewModel streamerViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<StreamerMPEG2> localizer { get; set; }

        [Parameter]
        public Streamer<MPEG2TSSettings> StreamerMpeg2 { get; set; }

        public override BaseViewModel GetBaseViewModel()
        {
            // The "as" cast yields null rather than throwing if the view model is not a
            // BaseViewModel.
            return streamerViewModel as BaseViewModel;
        }

        private bool IsAlone
        {
            // The TranscodingTS check comes first, so a module used for transcoding counts as not
            // alone even when its In is null; the null checks short-circuit before
            // pipelineService.IsAlone is called.
            get
            {
                // A streamer is alone in CommandCenter if there is no receiver connected to it, so its pipeline is empty
                if (pipelineService.TranscodingTS.Contains(streamerViewModel.StreamerModule)) return false;
                return streamerViewModel.StreamerModule == null || streamerViewModel.StreamerModule.In == null || pipelineService.IsAlone(streamerViewModel.StreamerModule);
            }
        }

        private string ComponentClass
        {
            get
            {
                // Proper component CSS class
                string Css = "component-box";
                // Any flag other than None, alone or combined, switches the box to the invalid
                // style.
                if (streamerViewModel.InvalidProperties != InvalidPropertyForStreamers.None)
                {
                    Css = "component-box-invalid";
                }
                return Css;
            }
        }

        private string StreamerAddressStr
        {
            get
            {
                // Get proper StreamerAddress string to display
                if (streamerViewModel.RoutingScheme != RoutingScheme.Unicast)
                {
                    // Every scheme other than Unicast shows the multicast address.
                    return streamerViewModel.MulticastAddress;
                }
                else
                {
                    return streamerViewModel.UnicastAddress;
                }
            }
        }

        private string RoutingSchemeStr
        {
            get
            {
                return streamerViewModel.RoutingScheme == RoutingScheme.Unicast ? SharedLocalizer.GetLocalizedHtmlString("Unicast") : SharedLocalizer.GetLocalizedHtmlString("Multicast");
            }
        }

        private string TranscodingStreamName
        {
            get
            {
                // Return name of transcoding input stream, or string.Empty if there's no transcoding input
                if (streamerViewModel.SelectedTranscodingInput != null)
                {
                    // Each "as" cast gives null for a non-matching type; SRT is tried before RTSP,
                    // and any other input type falls through to string.Empty.
                    var transcodingInputSRTStreamer = streamerViewModel.SelectedTranscodingInput as Streamer<SRTSettings>;
                    var transcodingInputRTSPStreamer = streamerViewModel.SelectedTranscodingInput as Streamer<RTSPSettings>;

                    if (transcodingInputSRTStreamer != null)
                    {
                        return transcodingInputSRTStreamer.Settings.FriendlyName;
                    }
                    else if (transcodingInputRTSPStreamer != null)
                    {
                        return transcodingInputRTSPStreamer.Settings.FriendlyName;
                    }

                    return string.Empty;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        protected async override Task OnInitializedAsync()
        {
            // Subscribed once at initialization and removed in Dispose.
            streamerViewModel.PropertyChanged += OnPropertyChangedHandler;

            await base.OnInitializedAsync();
        }

        protected async override Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            // Runs on every parameter update, so the view model always tracks the latest streamer,
            // and IsClosing is reset to false.
            streamerViewModel.StreamerModule = StreamerMpeg2;
            IsClosing = false;
        }

        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // InvokeAsync moves StateHasChanged onto the component's dispatcher, since the event
            // may be raised from another thread.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // The handler is detached before disposal, so the disposed view model cannot trigger
            // further re-renders.
            streamerViewModel.PropertyChanged -= OnPropertyChangedHandler;
            streamerViewModel.Dispose();
            streamerViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // The module stays null until the next OnParametersSetAsync assigns it again.
            streamerViewModel.StreamerModule = null;
        }

    }
}
