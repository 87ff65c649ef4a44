/*
 * Renders the encoding page: a heading picked by the device's subsystem ID, a CaptureParent row,
 * an add-processor button, one Processor component per qualifying AVProcessor module, and a side
 * panel showing the settings component for the selected view. Selection travels through a cascaded
 * EventCallback that child views invoke, which runs SelectMe, stores the view and re-renders so
 * the side panel switches. Working-copy settings changes and a Processor closing both go through
 * OnPropertyChangedHandler, which re-renders on the renderer's dispatcher. The settings
 * subscription made at initialization is removed in Dispose, and initialization leaves for the
 * root path when the pipeline has no VideoCapture module.
 */
using System;
using System.ComponentModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Threading.Tasks;
using CommandCenter.Services;
using QUALETRO.Types;


namespace CommandCenter.Pages
{
    /// <summary>
    /// Both routes bind the encoderSettingsAV segment to EncoderSettingsAV, since route parameter
    /// matching ignores case; the second route also accepts a leading proxy path segment, bound to
    /// ProxyPath.
    /// </summary>
    [Route("/edge/Encode/{encoderSettingsAV}")]
    [Route("/{proxyPath}/edge/Encode/{encoderSettingsAV}")]
    [Authorize]
    public class Encoding : ComponentBase, IDisposable
    {
        [Inject] NavigationManager navManager { get; set; }
        [Inject] ISettingsObserver settingsObserver { get; set; }
        [Inject] LocalizationService SharedLocalizer { get; set; }
        [Inject] ILoginService loginService { get; set; }
        [Inject] IDeviceService deviceService { get; set; }
        [Inject] IPipelineService pipelineService { get; set; }

        [Parameter] public string ProxyPath { get; set; }
        [Parameter] public string EncoderSettingsAV { get; set; }

        /// <summary>
        /// Starts as Empty so the SelectBtn_clicked getter can tell that no callback has been set
        /// yet and create one bound to SelectMe on first use.
        /// </summary>
        EventCallback<MainBaseView> _SelectBtn_clicked = EventCallback<MainBaseView>.Empty;
        /// <summary>
        /// The view whose settings the side panel shows; null leaves the panel empty. Only SelectMe
        /// changes it, so the previous view is always told to unselect first.
        /// </summary>
        MainBaseView selectedComponent;

        /// <summary>
        /// Each builder call's sequence number marks a fixed source position for Blazor's diffing;
        /// numbers must stay constant and increasing, and the repeats inside the processor loop are
        /// expected because every iteration emits the same positions.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col px-6 centerPaneScroll");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "mx-4 my-2");
            // Only the two edge encoder subsystems (8-bit and 10-bit) get the IOE4 heading and the
            // encoder-decoder gets IOS1; any other subsystem ID renders no heading at all.
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder8Bit || deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoder10Bit)
            {
                __builder.OpenElement(4, "h2");
                __builder.AddContent(5, (string)SharedLocalizer.GetLocalizedHtmlString("IOE4"));
                __builder.CloseElement();
            }
            else if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
            {
                __builder.OpenElement(6, "h2");
                __builder.AddContent(7, (string)SharedLocalizer.GetLocalizedHtmlString("IOS1"));
                __builder.CloseElement();
            }
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "row");
            // Cascades SelectBtn_clicked to CaptureParent, so descendants that declare a matching
            // cascading parameter can report a selection back to this page.
            __builder.OpenComponent<CascadingValue<EventCallback<MainBaseView>>>(10);
            __builder.AddAttribute(11, "Value", (object)SelectBtn_clicked);
            __builder.AddAttribute(12, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<CaptureParent>(13);
                childBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n\r\n    \r\n    ");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "class");
            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "mx-3 my-2");
            __builder.OpenElement(19, "h2");
            __builder.AddAttribute(20, "class", "d-inline-flex");
            __builder.OpenElement(21, "a");
            __builder.AddAttribute(22, "id", "ProcessButton");
            __builder.AddAttribute(23, "class", "add-button");
            // Because the callback's receiver is this page, Blazor re-renders after AddProcessor
            // returns, and the module loop below then reflects whatever GetModules reports.
            __builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddProcessor));
            __builder.AddAttribute(25, "role", "button");
            __builder.CloseElement();
            __builder.AddMarkupContent(26, "\r\n                ");
            __builder.OpenElement(27, "span");
            __builder.AddAttribute(28, "class", "ms-2 mt-2");
            __builder.AddContent(29, (string)SharedLocalizer.GetLocalizedHtmlString("Processings"));
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            // Only AVProcessor modules whose Ins list holds at least one VideoProcessorSource are
            // shown; for example, a processor with two such inputs gives Count 2 and renders,
            // while one with only other input types gives 0 and is skipped.
            foreach (QUALETRO.Types.IModule processor in pipelineService.GetModules(typeof(QUALETRO.Types.AVProcessor)))
            {
                if ((processor as QUALETRO.Types.AVProcessor).Ins.FindAll(m => m is QUALETRO.Types.VideoProcessorSource).Count > 0)
                {
                    __builder.OpenComponent<CascadingValue<EventCallback<MainBaseView>>>(30);
                    __builder.AddAttribute(31, "Value", (object)SelectBtn_clicked);
                    __builder.AddAttribute(32, "ChildContent", (RenderFragment)(childBuilder =>
                    {
                        childBuilder.OpenComponent<Processor>(33);
                        childBuilder.AddAttribute(34, "ProcessorModule", processor as QUALETRO.Types.AVProcessor);
                        // Passing OnPropertyChangedHandler as OnCloseAction lets a closing
                        // Processor clear the selection and refresh this page.
                        childBuilder.AddAttribute(35, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                        childBuilder.CloseComponent();
                    }));
                    __builder.CloseComponent();
                }
            }
            // Closes the outermost div opened first, so the Processor components sit inside it
            // after the button heading, and the side panel below becomes its sibling.
            __builder.CloseElement();
            __builder.AddMarkupContent(36, "\r\n\r\n\r\n");
            __builder.OpenElement(37, "div");
            __builder.AddAttribute(38, "class", "sidePanel col-xl-3 col-md-4 gx-2 pt-2");
            __builder.OpenElement(39, "div");
            __builder.AddAttribute(40, "id", "displayDetails");
            if (selectedComponent != null)
            {
                // Chooses the settings component by the selected view's full runtime type name; a
                // type matching no case leaves the panel empty, and renaming or moving any of
                // these classes to another namespace stops its case from matching.
                switch (selectedComponent.GetType().ToString())
                {
                    case "CommandCenter.Pages.AnalogAudioInput":
                        __builder.OpenComponent<AnalogAudioInputSettings>(41);
                        __builder.AddAttribute(42, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Capture":
                        __builder.OpenComponent<CaptureSettings>(43);
                        __builder.AddAttribute(44, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Headphone":
                        __builder.OpenComponent<HeadphoneSettings>(45);
                        __builder.AddAttribute(46, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Processor":
                        __builder.OpenComponent<ProcessorSettings>(47);
                        __builder.AddAttribute(48, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.ProcessorSource":
                        __builder.OpenComponent<ProcessorSourceSettings>(49);
                        __builder.AddAttribute(50, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Encoder":
                        __builder.OpenComponent<EncoderSettings>(51);
                        __builder.AddAttribute(52, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerRTSP":
                        __builder.OpenComponent<StreamerRTSPSettings>(53);
                        __builder.AddAttribute(54, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerRTP":
                        __builder.OpenComponent<StreamerRTPSettings>(55);
                        __builder.AddAttribute(56, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerRTMP":
                        __builder.OpenComponent<StreamerRTMPSettings>(57);
                        __builder.AddAttribute(58, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerMPEG2":
                        __builder.OpenComponent<StreamerMPEG2Settings>(59);
                        __builder.AddAttribute(60, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        // Only the MPEG2 and SRT streamer panels get extra flags here; SRT
                        // additionally turns on connection bonding.
                        __builder.AddAttribute(61, "ShowAudioPairSelection", true);
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerSRT":
                        __builder.OpenComponent<StreamerSRTSettings>(62);
                        __builder.AddAttribute(63, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.AddAttribute(64, "ShowAudioPairSelection", true);
                        __builder.AddAttribute(65, "ShowConnectionBonding", true);
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.StreamerHLS":
                        __builder.OpenComponent<StreamerHLSSettings>(66);
                        __builder.AddAttribute(67, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Recorder":
                        __builder.OpenComponent<RecorderSettings>(68);
                        __builder.AddAttribute(69, "BaseViewModel", selectedComponent.GetBaseViewModel());
                        __builder.CloseComponent();
                        break;
                }
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Subscribes before anything else so settings changes arriving during initialization still
        /// refresh the page; the subscription stays in place when the redirect below runs and is
        /// removed by Dispose.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            settingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;
            await base.OnInitializedAsync();

            // With zero VideoCapture modules the page navigates to "/" and skips any further
            // setup.
            if(pipelineService.GetModules(typeof(QUALETRO.Types.VideoCapture)).Count == 0)
            {
                navManager.NavigateTo("/");
                return;
            }
        }

        public void Dispose()
        {
            settingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
        }

        /// <summary>
        /// Blazor assigns this through the setter when an ancestor cascades an EventCallback of
        /// MainBaseView; that value is not Empty, so the getter keeps it and passes it on, and
        /// selections then reach the ancestor rather than SelectMe. Without an ancestor the getter
        /// creates a callback bound to SelectMe.
        /// </summary>
        [CascadingParameter]
        public EventCallback<MainBaseView> SelectBtn_clicked
        {
            get
            {
                if (_SelectBtn_clicked.Equals(EventCallback<MainBaseView>.Empty))
                    _SelectBtn_clicked = EventCallback.Factory.Create<MainBaseView>(this, SelectMe);
                return _SelectBtn_clicked;
            }
            set
            {
                _SelectBtn_clicked = value;
            }
        }
        /// <summary>
        /// Selecting the already selected view returns without re-rendering. Otherwise the previous
        /// view is unselected before being replaced; passing null clears the selection and empties
        /// the side panel.
        /// </summary>
        private void SelectMe(MainBaseView c)
        {
            if (selectedComponent == c) return;

            selectedComponent?.Unselect();
            selectedComponent = c;

            System.Console.WriteLine((c == null) ? "SelectMe !!! with Null value" : "SelectMe !!! " + selectedComponent.GetType()?.ToString());

            StateHasChanged();
        }

        /// <summary>
        /// Has to be async void to match the PropertyChangedEventHandler signature. It may be
        /// raised off the renderer's thread, so the re-render at the end is marshalled through
        /// InvokeAsync and runs for every call, not only for a close.
        /// </summary>
        async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Pages.Processor && e.PropertyName == "OnClose")
            {
                MainBaseView mbv = (MainBaseView)sender;
                // Detaches from the closing Processor first, so the same view can't call this
                // handler again before the selection is cleared with null.
                mbv.OnCloseAction -= OnPropertyChangedHandler;
                await SelectBtn_clicked.InvokeAsync(null);
            }

            await InvokeAsync(() => { StateHasChanged(); });
        }

        void AddProcessor()
        {
            pipelineService.AddProcessor();
        }

        /// <summary>
        /// Reuses the property-changed path with this page as sender, so only the re-render step
        /// runs.
        /// </summary>
        void WorkingCopySettingsChanged(QUALETRO.Types.Settings settings)
        {
            OnPropertyChangedHandler(this, new PropertyChangedEventArgs("WorkingCopySettingsChanged"));
        }
    }
}
