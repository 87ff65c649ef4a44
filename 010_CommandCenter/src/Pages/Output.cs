/*
 * Renders a summary card for one output module, showing its name, port, input stream URL, a
 * preview and a box with its resolution, frame rate and colour settings. OnInitializedAsync gets
 * the view model for Module from the injected factory. It then routes three refresh sources to a
 * re-render through InvokeAsync: PropertyChanged, the view model's OnStateChangeRequested
 * callback, and a repeating 5-second timer stored on the view model. Non-zero InvalidProperties
 * and IsInterlaced only switch CSS classes and tooltips. Dispose detaches the handler, disposes
 * the timer and drops the view model reference.
 */
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System.ComponentModel;
using CommandCenter.Services;

namespace CommandCenter.Pages
{
    using QUALETRO.Types.Decoder;
    using System.Timers;

    public class Output : MainBaseView, IDisposable
    {
        /// <summary>
        /// Builds the card by hand as three Bootstrap columns. Each call site keeps a fixed
        /// sequence number so the renderer's diff can match elements between renders, and calls
        /// inside a loop reuse the same number on every pass.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            // The literal "component-box" is always present. ComponentClass adds
            // "component-box-invalid" beside it when InvalidProperties is non-zero.
            builder.AddAttribute(1, "class", ExtraCss + " " + ComponentClass + " component-box p-2 shadow border rounded-3 p-1 mt-2 mb-2");
            // A click anywhere on the card, including on the preview or the settings box, goes to
            // the inherited ComponentSelected handler.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row align-items-center");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-5");
            builder.OpenElement(7, "div");
            builder.AddContent(8, outputViewModel.FixedName);
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n            ");
            builder.OpenElement(10, "div");
            builder.AddContent(11, outputViewModel.PortName);
            builder.CloseElement();
            builder.AddMarkupContent(12, "\r\n            ");
            builder.OpenElement(13, "div");
            // The localized "StreamURL" label is followed by a space and then the raw URL from the
            // view model.
            builder.AddContent(14, (string)localizer["StreamURL"]);
            builder.AddContent(15, " ");
            builder.AddContent(16, outputViewModel.InputStreamURL);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(17, "\r\n        ");

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "col-auto d-flex flex-column align-items-center");
            // The list always holds the single Module, so the loop emits exactly one Preview.
            var modules = new List<IModule> { Module };
            foreach (var module in modules)
            {
                builder.OpenComponent<Preview>(20);
                // The as-cast passes Module only when it is a LocalVideoOut. For any other module
                // type the Preview gets null.
                builder.AddAttribute(21, "Module", (IModule)(Module as LocalVideoOut));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.AddMarkupContent(22, "\r\n        ");

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col");
            builder.OpenElement(25, "div");
            // An interlaced output adds an info class and a warning tooltip. Any invalid property
            // adds a bottom-right invalid marker.
            builder.AddAttribute(26, "class", "p-2 shadow border border-2 rounded-3 h-100 " + CheckIfInterlaced() + " " + (outputViewModel.InvalidProperties == 0 ? "" : "is-invalid-bottom-right"));
            builder.AddAttribute(27, "title", ToolTipIfInterlaced());
            builder.AddContent(28, (string)localizer["OutputSettings"]);
            builder.AddMarkupContent(29, "\r\n                <br>\r\n                ");
            builder.AddContent(30, DisplayResolution);
            builder.AddMarkupContent(31, "\r\n                <br>\r\n                ");
            // The colorspace and transfer-function enum member names are used directly as
            // localization keys.
            builder.AddContent(32, (string)localizer[outputViewModel.VideoCharacteristics.Colorspace.ToString()] + " " + (string)localizer[outputViewModel.VideoCharacteristics.TransferFunction.ToString()]);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The view model must be assigned first, because the handler, the callback, the timer and
        /// the render all read it. ManageTimerAsync runs last, after the timer exists, and it is
        /// not awaited.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            outputViewModel = (IOutputViewModel)factory.GetViewModel(Module);
            outputViewModel.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChangedHandler);
            await base.OnInitializedAsync();
            outputViewModel.OnStateChangeRequested = async () => await InvokeAsync(StateHasChanged);
            InitializeTimer();
            StateHasChanged();
            outputViewModel.ManageTimerAsync();
        }
        [Inject]
        private IInformationObserver informationObserver { get; set; }
        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IStringLocalizer<Output> localizer { get; set; }
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        /// <summary>
        /// Selects the alternate outer class as soon as any invalid-property bit is set, whichever
        /// bit it is.
        /// </summary>
        private string ComponentClass
        {
            get
            {
                var componentClass = "component-box";
                if (outputViewModel.InvalidProperties != 0)
                {
                    componentClass = "component-box-invalid";
                }
                return componentClass;
            }
        }

        /// <summary>
        /// Recomputed on every render, so a resolution or frame-rate change shows at the next
        /// refresh.
        /// </summary>
        private string DisplayResolution => FormatResolutionForDisplay();
        public override BaseViewModel GetBaseViewModel()
        {
            return outputViewModel as BaseViewModel;
        }

        /// <summary>
        /// The change can be raised from any thread, so InvokeAsync moves StateHasChanged onto the
        /// renderer's context.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(StateHasChanged);
        }

        private string CheckIfInterlaced()
        {
            var itIs = string.Empty;
            if (outputViewModel.IsInterlaced) itIs = "is-info-Bottom";
            return itIs;
        }
        private string ToolTipIfInterlaced()
        {
            var itIs = string.Empty;

            if (outputViewModel.IsInterlaced)
                itIs = localizer["WarningInterlaced"];

            return itIs;
        }
        /// <summary>
        /// Maps each combined resolution string to a single label using the selected frame-rate
        /// family. For example, "1080p25/29.97/30" with Family30M gives "1080p29.97". Strings not
        /// in the list give null.
        /// </summary>
        private string FormatResolutionForDisplay()
        {
            var response = outputViewModel.OutputResolution switch
            {
                "720p50/59.94/60" => "720p" + GetFramerate(false),
                "1080p25/23.98/24" => "1080p" + Get24Framerate(),
                "1080p25/29.97/30" => "1080p" + GetFramerate(true),
                "1080p50/59.94/60" => "1080p" + GetFramerate(false),
                "1080i25/29.97/30" => "1080i" + GetFramerate(true),
                "2160p50/59.94/60" => "2160p" + GetFramerate(false),
                _ => null
            };
            return response;
        }
        /// <summary>
        /// minor picks the lower rate of the family: Family25 gives 25 or 50, and Family30M gives
        /// 29.97 or 59.94. An unlisted family returns null, and concatenating "1080p" + null yields
        /// just "1080p".
        /// </summary>
        private string GetFramerate(bool minor)
        {
            return outputViewModel.SelectedFramerateFamily switch
            {
                FramerateFamilyForOutput.Family25 => minor ? "25" : "50",
                FramerateFamilyForOutput.Family30M => minor ? "29.97" : "59.94",
                FramerateFamilyForOutput.Family30 => minor ? "30" : "60",
                _ => null
            };
        }
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the re-render is
        /// marshalled through InvokeAsync.
        /// </summary>
        private async void OnTimerElapsed(Object source, ElapsedEventArgs e)
        {
            await InvokeAsync(StateHasChanged);
        }
        /// <summary>
        /// Creates the 5000 ms timer without starting it and clears TimerStarted. Both are stored
        /// on the view model, whose ManageTimerAsync is called at the end of OnInitializedAsync.
        /// </summary>
        private void InitializeTimer()
        {
            outputViewModel.TimerStarted = false;
            outputViewModel.Timer = new System.Timers.Timer(5000);
            outputViewModel.Timer.Elapsed += OnTimerElapsed;
            outputViewModel.Timer.AutoReset = true; // Make the timer repeat (not just fire once)
        }

        /// <summary>
        /// Handles the 24-frame row. For example, Family30M gives "23.98", Family30 gives "24" and
        /// Family25 gives "25", so "1080p25/23.98/24" with Family30 shows "1080p24".
        /// </summary>
        private string Get24Framerate()
        {
            var response = outputViewModel.SelectedFramerateFamily switch
            {
                FramerateFamilyForOutput.Family25 => "25",
                FramerateFamilyForOutput.Family30M => "23.98",
                FramerateFamilyForOutput.Family30 => "24",
                _ => null
            };
            return response;
        }

        /// <summary>
        /// The handler is detached and the callback is cleared before the field is nulled, so the
        /// view model holds no reference back to this component.
        /// </summary>
        public void Dispose()
        {
            outputViewModel.PropertyChanged -= OnPropertyChangedHandler;
            outputViewModel.Timer?.Dispose();
            outputViewModel.OnStateChangeRequested = null;
            outputViewModel = null;
        }

        private IOutputViewModel outputViewModel; 
        [Inject] private IViewModelFactory factory { get; set; }
    }
}
