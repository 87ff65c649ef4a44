/*
 * Code-behind for a Blazor component that shows one encoder module. The `EncoderModule` parameter
 * is copied into an injected view model, and the view model supplies the CSS class, the localized
 * mode and bitrate labels, and the HLS output check. The component subscribes to the view model's
 * `PropertyChanged` when it initializes and re-renders on every change. An "OnClose" notification
 * also raises `SelectBtn_clicked` with this component. `Dispose` unsubscribes before disposing the
 * view model. Adding a streamer or recorder goes through the pipeline service.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Pages
{
    public partial class Encoder : IDisposable
    {
        [Parameter]
        public QUALETRO.Types.Encoder EncoderModule { get; set; }

        [Inject]
        private Services.LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private Microsoft.Extensions.Localization.IStringLocalizer<Encoder> localizer { get; set; }

        [Inject]
        private Services.IPipelineService pipelineService { get; set; }

        [Inject]
        private ViewModels.IEncoderViewModel encoderViewModel { get; set; }

        private bool IsAlone
        {
            get
            {
                // Returns false while no module is bound, which happens before parameters are set
                // or after `OnClose` clears it.
                if (encoderViewModel.EncoderModule == null) return false;
                return pipelineService.IsAlone(encoderViewModel.EncoderModule);
            }
        }

        private bool HLSStreamPresent
        {
            get
            {
                // Any null along the chain makes the result null, and null compared with 0 is
                // false. Only outputs typed exactly `Streamer<HLSSettings>` count, so other
                // streamer types return false.
                if ((encoderViewModel?.EncoderModule?.Outs?.Where(m => m is QUALETRO.Types.Streamer<QUALETRO.Types.HLSSettings>))?.Count() > 0)
                {
                    return true;
                }

                return false;
            }
        }

        private string ComponentClass
        {
            get
            {
                string cssClass = "component-box";
                // Invalid state wins over warning. If both differ from `OkProperties`, the class
                // is "component-box-invalid".
                if (encoderViewModel.InvalidProperties != ViewModels.ResultState.OkProperties)
                {
                    cssClass = "component-box-invalid";
                }
                else if (encoderViewModel.WarningProperties != ViewModels.ResultState.OkProperties)
                {
                    cssClass = "component-box-warning";
                }
                return cssClass;
            }
        }
        private string EncodingModeIndex
        {
            get
            {
                // Any mode other than these two yields an empty label.
                switch (encoderViewModel.VideoEncodingMode)
                {
                    case QUALETRO.Types.VideoEncodingMode.RateControlLowLatency:
                        {
                            return localizer["RateControlLowLatency"];
                        }
                    case QUALETRO.Types.VideoEncodingMode.RateControlHighQuality:
                        {
                            return localizer["RateControlHighQuality"];
                        }
                }
                return "";
            }
        }
        private string EncodingBitrateIndex
        {
            get
            {
                // As with the mode label, any value besides VBR and CBR yields an empty string.
                switch (encoderViewModel.BitrateControl)
                {
                    case ViewModels.BitrateControl.VBR:
                        {
                            return localizer["BitratecontrolEnum0"];

                        }
                    case ViewModels.BitrateControl.CBR:
                        {
                            return localizer["BitratecontrolEnum1"];
                        }
                }
                return "";
            }
        }
        public override ViewModels.BaseViewModel GetBaseViewModel()
        {
            // The `as` cast yields null if the view model does not derive from `BaseViewModel`.
            return encoderViewModel as ViewModels.BaseViewModel;
        }
        protected override async Task OnInitializedAsync()
        {
            encoderViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // A module with no input leaves the view model holding its previous module.
            if (EncoderModule.In != null)
            {
                encoderViewModel.EncoderModule = EncoderModule;
            }
            // Every parameter update clears the closing flag.
            IsClosing = false;
        }

        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // For "OnClose", `sender` must be a `MainBaseView`. The handler detaches from its
            // `OnCloseAction` and then notifies the parent, and the method still re-renders below.
            if (e.PropertyName == "OnClose")
            {
                MainBaseView selected = (MainBaseView)sender;
                selected.OnCloseAction -= OnPropertyChangedHandler;
                await SelectBtn_clicked.InvokeAsync((MainBaseView)this);
            }

            // `InvokeAsync` runs `StateHasChanged` on the renderer's dispatcher, since the event
            // may be raised outside it.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            encoderViewModel.PropertyChanged -= OnPropertyChangedHandler;
            encoderViewModel.Dispose();
            // Helps to the Garbage Collection
            encoderViewModel = null;
        }

        private void AddStreamer(QUALETRO.Types.StreamingProtocol protocol)
        {
            // The flag is set before the pipeline changes.
            isCreatingNewComponent = true;
            pipelineService.AddStreamer(EncoderModule, protocol);
        }

        private void AddRecorder()
        {
            isCreatingNewComponent = true;
            pipelineService.AddRecorder(EncoderModule);
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Clearing the module makes `IsAlone` report false.
            encoderViewModel.EncoderModule = null;
        }

        private bool HaveAudioSource()
        {
            if (EncoderModule.In == null) { return false; }

            var avProcessor = EncoderModule.In as QUALETRO.Types.AVProcessor;
            // Audio counts as present when any input of the processor is an
            // `AudioProcessorSource`.
            var queryAudio = avProcessor.Ins.Where(m => m is QUALETRO.Types.AudioProcessorSource);

            return queryAudio.Any();
        }
    }
}
