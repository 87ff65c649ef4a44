/*
 * Lays out the capture panel: one Capture card per VideoCapture module, an optional analog audio
 * input, an optional headphone output, and a "Show Previews" switch bound to the shared preview
 * view model. While preview mode is on, a repeating five-second timer re-renders the panel, so the
 * child cards check again for snapshot files. Settings-dirty notifications reconcile the timer and
 * re-render as well. InitializeTimer must run before ManageTimerAsync, and TimerStarted makes
 * Start and Stop happen only on real transitions.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class CaptureParent : ComponentBase, IDisposable
    {
        [Inject]
        private IPreviewViewModel previewViewModel { get; set; }

        [Inject]
        private IPipelineService pipelineService { get; set; }

        [Inject]
        private IDeviceService deviceService { get; set; }

        [Inject]
        private IInformationObserver informationObserver { get; set; }

        [Inject]
        private ISettingsObserver settingsObserver { get; set; }

        /// <summary>
        /// Created in InitializeTimer during OnInitializedAsync. It is null before that.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Tracks whether the timer is running, so ManageTimerAsync starts or stops it only when
        /// the state actually changes.
        /// </summary>
        private bool TimerStarted;

        /// <summary>
        /// The setter writes through only on a change, but always reconciles the timer with the
        /// current mode.
        /// </summary>
        public bool IsPreviewModeEnabled
        {
            get
            {
                return previewViewModel.IsPreviewModeEnabled;
            }
            set
            {
                if (previewViewModel.IsPreviewModeEnabled != value)
                {
                    previewViewModel.IsPreviewModeEnabled = value;
                }
                ManageTimerAsync();
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The toggle collapses every element with the multi-collapseCapture class, which each
            // Capture card puts on its details div.
            builder.AddMarkupContent(0, "<a class=\"toggle-arrow\" data-bs-toggle=\"collapse\" data-bs-target=\".multi-collapseCapture\" aria-expanded=\"true\" aria-controls=\"collapseCapture0 collapseCapture1 collapseCapture2 collapseCapture3\" role=\"button\"></a>");

            // One Capture child per module. The fixed sequence number inside the loop is allowed
            // because each iteration produces the same component type.
            foreach (IModule module in pipelineService.GetModules(typeof(VideoCapture)))
            {
                builder.OpenComponent<Capture>(1);
                builder.AddAttribute(2, "Module", module as VideoCapture);
                builder.CloseComponent();
            }

            // The analog input is shown only when talkback is off and an XLR input port exists. A
            // port index of -1 means none was found.
            if (!pipelineService.IsTalkbackEnabled)
            {
                int analogPortIndex = informationObserver.GetConnectorPortIndex(ConnectorTypeInfo.XLR, true);
                if (analogPortIndex != -1)
                {
                    // Picks the module whose PortIndex matches the connector. The result is null
                    // if none matches, and it is passed on as is.
                    var analogAudioCapture = pipelineService.GetModules(typeof(AnalogAudioCapture))
                        .FirstOrDefault(m => ((AnalogAudioCapture)m).PortIndex == analogPortIndex) as AnalogAudioCapture;
                    builder.OpenComponent<AnalogAudioInput>(3);
                    builder.AddAttribute(4, "Module", analogAudioCapture);
                    builder.CloseComponent();
                }
            }

            // The headphone component follows the same pattern for a TRS output connector.
            int portIndex = informationObserver.GetConnectorPortIndex(ConnectorTypeInfo.TRS, false);
            if (portIndex != -1)
            {
                var analogAudioOutput = pipelineService.GetModules(typeof(AnalogAudioOutput))
                    .FirstOrDefault(m => ((AnalogAudioOutput)m).PortIndex == portIndex) as AnalogAudioOutput;
                builder.OpenComponent<Headphone>(5);
                builder.AddAttribute(6, "Module", analogAudioOutput);
                builder.CloseComponent();
            }

            builder.AddMarkupContent(7, "<br>\r\n\r\n");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "mt-3 mb-4 rz-text-align-right");
            builder.AddMarkupContent(10, "<span class=\"align-middle pt-2 d-inline-block\">Show Previews</span>\r\n    ");
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "type", "checkbox");
            builder.AddAttribute(15, "class", "clickable form-check-input");
            // Two-way binding: "checked" is formatted from the property, and the onchange binder
            // writes back through the setter, which also manages the timer.
            // SetUpdatesAttributeName tells the renderer that the browser changes "checked"
            // itself.
            builder.AddAttribute(16, "checked", BindConverter.FormatValue(IsPreviewModeEnabled));
            builder.AddAttribute(17, "onchange", EventCallback.Factory.CreateBinder(this, value => IsPreviewModeEnabled = value, IsPreviewModeEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // Unsubscribed in Dispose.
            settingsObserver.OnSettingsDirty += OnDirtyChange;
            await base.OnInitializedAsync();

            // Creates the timer, then starts it right away if preview mode is already on.
            InitializeTimer();
            ManageTimerAsync();
        }

        /// <summary>
        /// A settings change may alter preview mode, so the timer is reconciled before
        /// re-rendering.
        /// </summary>
        private async void OnDirtyChange()
        {
            ManageTimerAsync();
            await InvokeAsync(() => { StateHasChanged(); });
        }

        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Once the timer has elapsed we re-render this component
        /// </summary>
        private async void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // System.Timers raises Elapsed on a thread-pool thread, so StateHasChanged goes
            // through InvokeAsync.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Free the delegate only if the component is disposed
        /// </summary>
        public void Dispose()
        {
            settingsObserver.OnSettingsDirty -= OnDirtyChange;
            // Null-conditional because Dispose can run before the timer was created.
            timer?.Dispose();
        }

        private void InitializeTimer()
        {
            TimerStarted = false;
            // Interval of 5000 ms. With AutoReset it fires repeatedly until stopped.
            timer = new System.Timers.Timer(5000);
            timer.Elapsed += OnTimerElapsed;
            timer.AutoReset = true;
        }

        private void ManageTimerAsync()
        {
            if (IsPreviewModeEnabled)
            {
                if (!TimerStarted)
                {
                    timer.Start();
                    TimerStarted = true;
                }
            }
            else if (TimerStarted)
            {
                timer.Stop();
                TimerStarted = false;
            }
        }
    }
}
