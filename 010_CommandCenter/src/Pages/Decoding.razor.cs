/*
 * A Blazor page, built in code rather than markup, lays out three columns: unattached input
 * streamers, the local outputs (video, genlock and optional headphone audio) and a side panel
 * showing settings for the selected tile. Each tile is wrapped in a cascading EventCallback, so a
 * tile's selection request reaches SelectMe, which stores it in selectedComponent and re-renders.
 * The side panel then picks a settings component by the tile's runtime type name. The dropdown
 * keeps addProtocol in step with StreamType, and the add button reads it at click time.
 * Working-copy settings changes and tile close notifications both end in a re-render; the settings
 * subscription is made on initialization and removed in Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using QUALETRO.Types;
using Decoder = QUALETRO.Types.Decoder;
using Microsoft.AspNetCore.Authorization;
using CommandCenter.Services;
using System.ComponentModel;

namespace CommandCenter.Pages{
    /// <summary>
    /// The page requires an authenticated user and answers on the plain path and on the same path
    /// under an extra leading segment.
    /// </summary>
    [Authorize]
    [Route("/edge/Decode")]
    [Route("/{proxyPath}/edge/Decode")]
    public class Decoding : ComponentBase, IDisposable
    {
        [Inject]     private NavigationManager navManager{ get; set; }
        [Inject]     private IInformationObserver informationObserver { get; set; }
        [Inject] private ISettingsObserver settingsObserver { get; set; }
        
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        [Inject] private ILoginService loginService { get; set; }

        [Inject] private IDeviceService deviceService { get; set; }

        [Inject]
        private IPipelineService pipelineService { get; set; }

        /// <summary>
        /// Filled from the {proxyPath} segment of the second route; Blazor matches route parameters
        /// to properties case-insensitively.
        /// </summary>
        [Parameter] public string ProxyPath { get; set; }


        /// <summary>
        /// The tile whose settings fill the side panel; null leaves the panel empty. Only SelectMe
        /// assigns it.
        /// </summary>
        private MainBaseView selectedComponent;

        /// <summary>
        /// Sequence numbers are fixed literals because Blazor's diffing pairs frames across renders
        /// by them; a loop reuses one sequence number for every iteration, so repeated tiles are
        /// matched by position.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col px-6 py-3 centerPaneScroll");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");

            // input streams
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "h10 ps-5 pe-3 w-50");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row");
            builder.OpenElement(8, "h2");
            builder.AddContent(9, (string)SharedLocalizer.GetLocalizedHtmlString("InputStreams"));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-xxl-5 col-xl-8 col-lg-10 col-md-12 d-flex");
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "id", "ProcessButton");
            builder.AddAttribute(17, "class", "add-button add-button-dec");
            // The lambda reads addProtocol when the click happens, not at render time, so it uses
            // the protocol chosen most recently in the dropdown.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddStreamer(addProtocol)));
            builder.AddAttribute(19, "role", "button");
            builder.CloseElement();
            builder.OpenElement(21, "select");
            builder.AddAttribute(22, "class", "form-select ms-2");
            builder.AddAttribute(23, "name", "Resolution");
            builder.AddAttribute(24, "id", "listbox");
            // This is a hand-written two-way binding: the value is formatted for the select, and
            // each oninput pushes the new string through the StreamType setter.
            // SetUpdatesAttributeName marks value as an attribute the browser changes itself.
            builder.AddAttribute(25, "value", BindConverter.FormatValue(StreamType));
            builder.AddAttribute(26, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => StreamType = value, StreamType));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(27, "option");
            builder.AddAttribute(28, "value", "RTSP");
            builder.AddContent(29, "RTSP");
            builder.CloseElement();
            builder.OpenElement(31, "option");
            builder.AddAttribute(32, "value", "RTP");
            builder.AddContent(33, "RTP");
            builder.CloseElement();
            builder.OpenElement(35, "option");
            builder.AddAttribute(36, "value", "MPEG2-TS");
            builder.AddContent(37, "MPEG2-TS");
            builder.CloseElement();
            builder.OpenElement(39, "option");
            builder.AddAttribute(40, "value", "SRT");
            builder.AddContent(41, "SRT");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Only streamers whose In is null are listed. An RTSP streamer that already has an
            // input attached is left out of this column.
            foreach (var streamer in pipelineService.GetModules(typeof(Streamer<RTSPSettings>))
                         .OfType<Streamer<RTSPSettings>>()
                         .Where(s => s.In == null))
            {
                // AddSelectableContent takes three sequence numbers (42 to 44), so the child
                // content starts at 45. The other tile kinds leave the same gap.
                AddSelectableContent(builder, 42, child =>
                {
                    child.OpenComponent<NetClientRTSP>(45);
                    child.AddAttribute(46, "StreamerRtsp", streamer);
                    child.AddAttribute(47, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                    child.CloseComponent();
                });
            }

            // SRT streamers are also dropped when their settings say they are transcoding; RTSP
            // and RTP apply no such check.
            foreach (var streamer in pipelineService.GetModules(typeof(Streamer<SRTSettings>))
                         .OfType<Streamer<SRTSettings>>()
                         .Where(s => s.In == null && !s.Settings.IsTranscoding))
            {
                AddSelectableContent(builder, 48, child =>
                {
                    child.OpenComponent<NetClientSRT>(51);
                    child.AddAttribute(52, "StreamerSrt", streamer);
                    child.AddAttribute(53, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                    child.CloseComponent();
                });
            }

            foreach (var streamer in pipelineService.GetModules(typeof(Streamer<RTPSettings>))
                         .OfType<Streamer<RTPSettings>>()
                         .Where(s => s.In == null))
            {
                AddSelectableContent(builder, 54, child =>
                {
                    child.OpenComponent<NetClientRTP>(57);
                    child.AddAttribute(58, "StreamerRtp", streamer);
                    child.AddAttribute(59, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                    child.CloseComponent();
                });
            }

            foreach (var streamer in pipelineService.GetModules(typeof(Streamer<MPEG2TSSettings>))
                         .OfType<Streamer<MPEG2TSSettings>>()
                         .Where(s => s.In == null && !s.Settings.IsTranscoding))
            {
                AddSelectableContent(builder, 60, child =>
                {
                    child.OpenComponent<NetClientMPEG2>(63);
                    child.AddAttribute(64, "StreamerMpeg2", streamer);
                    child.AddAttribute(65, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                    child.CloseComponent();
                });
            }
            builder.CloseElement();

            // outputs
            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "w-50 pe-5 ps-3");
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "row");
            // The output heading depends on the device sub-system. Any other id renders the row
            // with no heading.
            if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeDecoder)
            {
                builder.OpenElement(71, "h2");
                builder.AddContent(72, (string)SharedLocalizer.GetLocalizedHtmlString("SDIOutputTitle"));
                builder.CloseElement();
            }
            else if (deviceService.SubSystemID == (int)UnitSubSystemID.MonarchEdgeEncoderDecoder)
            {
                builder.OpenElement(73, "h2");
                builder.AddContent(74, (string)SharedLocalizer.GetLocalizedHtmlString("SDIOutputTitleS1"));
                builder.CloseElement();
            }
            builder.CloseElement();

            // Every LocalVideoOut module gets an Output tile, passed to it as IModule, with the
            // same close handler as the input tiles.
            foreach (var output in pipelineService.GetModules(typeof(QUALETRO.Types.Decoder.LocalVideoOut)))
            {
                AddSelectableContent(builder, 75, child =>
                {
                    child.OpenComponent<Output>(78);
                    child.AddAttribute(79, "Module", (IModule)(output as QUALETRO.Types.Decoder.LocalVideoOut));
                    child.AddAttribute(80, "OnCloseAction", new PropertyChangedEventHandler(OnPropertyChangedHandler));
                    child.CloseComponent();
                });
            }

            // The Genlock heading is fixed markup and does not go through SharedLocalizer, unlike
            // the other headings.
            builder.AddMarkupContent(81, "<div class=\"row\"><h2>Genlock</h2></div>");
            builder.OpenComponent<DecoderGenlockComponent>(82);
            builder.CloseComponent();

            if (pipelineService.IsTalkbackEnabled)
            {
                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "row");
                builder.OpenElement(85, "h2");
                builder.AddContent(86, (string)SharedLocalizer.GetLocalizedHtmlString("AudioOutput"));
                builder.CloseElement();
                builder.CloseElement();

                // A port index of -1 means no TRS output connector was found. In that case the
                // heading is shown but no headphone tile is added.
                int portIndex = informationObserver.GetConnectorPortIndex(ConnectorTypeInfo.TRS, false);
                if (portIndex != -1)
                {
                    // FirstOrDefault yields null when no AnalogAudioOutput has that port index,
                    // and that null is passed to Headphone as is. Headphone gets no OnCloseAction.
                    var audioOutput = pipelineService.GetModules(typeof(AnalogAudioOutput))
                        .FirstOrDefault(m => ((AnalogAudioOutput)m).PortIndex == portIndex) as AnalogAudioOutput;
                    AddSelectableContent(builder, 87, child =>
                    {
                        child.OpenComponent<Headphone>(90);
                        child.AddAttribute(91, "Module", (IModule)audioOutput);
                        child.CloseComponent();
                    });
                }
            }
            // These three calls close the output column, the shared row and the outer scrolling
            // div, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // details of the selected component
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "sidePanel col-xl-3 col-md-4 gx-2 pt-2");
            builder.OpenElement(95, "div");
            builder.AddAttribute(96, "id", "displayDetails");
            // The switch compares full type names, so only these six exact types show settings.
            // Any other type leaves the panel empty. Only the SRT settings receive
            // ShowConnectionBonding.
            if (selectedComponent != null)
            {
                switch (selectedComponent.GetType().ToString())
                {
                    case "CommandCenter.Pages.Output":
                        builder.OpenComponent<OutputSettings>(97);
                        builder.AddAttribute(98, "BaseViewModel", ((Output)selectedComponent).GetBaseViewModel());
                        builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.NetClientRTSP":
                        builder.OpenComponent<NetClientRTSPSettings>(99);
                        builder.AddAttribute(100, "BaseViewModel", ((NetClientRTSP)selectedComponent).GetBaseViewModel());
                        builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.NetClientRTP":
                        builder.OpenComponent<NetClientRTPSettings>(101);
                        builder.AddAttribute(102, "BaseViewModel", ((NetClientRTP)selectedComponent).GetBaseViewModel());
                        builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.NetClientMPEG2":
                        builder.OpenComponent<NetClientMPEG2Settings>(103);
                        builder.AddAttribute(104, "BaseViewModel", ((NetClientMPEG2)selectedComponent).GetBaseViewModel());
                        builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.NetClientSRT":
                        builder.OpenComponent<NetClientSRTSettings>(105);
                        builder.AddAttribute(106, "BaseViewModel", ((NetClientSRT)selectedComponent).GetBaseViewModel());
                        builder.AddAttribute(107, "ShowConnectionBonding", true);
                        builder.CloseComponent();
                        break;
                    case "CommandCenter.Pages.Headphone":
                        builder.OpenComponent<HeadphoneSettings>(108);
                        builder.AddAttribute(109, "BaseViewModel", ((Headphone)selectedComponent).GetBaseViewModel());
                        builder.CloseComponent();
                        break;
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps the content in a cascading value that carries the selection callback.
        /// </summary>
        private void AddSelectableContent(RenderTreeBuilder builder, int sequence, RenderFragment childContent)
        {
            // The cascade carries whatever SelectBtn_clicked returns. Descendants that receive it
            // as an EventCallback<MainBaseView> and invoke it reach SelectMe, unless an ancestor
            // supplied its own callback.
            builder.OpenComponent<CascadingValue<EventCallback<MainBaseView>>>(sequence);
            builder.AddAttribute(sequence + 1, "Value", SelectBtn_clicked);
            builder.AddAttribute(sequence + 2, "ChildContent", childContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// The handler is subscribed before the await so that settings changes during
        /// initialization are not missed. If the pipeline has no LocalVideoOut module, the page
        /// sends the user to the root without a full reload and without replacing the history
        /// entry.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            settingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;
            await base.OnInitializedAsync();
            if (pipelineService.GetModules(typeof(QUALETRO.Types.Decoder.LocalVideoOut)).Count == 0)
            {
                navManager.NavigateTo("/", false, false);
            }            
        }
        
        /// <summary>
        /// Unsubscribing stops the settings observer from holding a reference to this page and from
        /// calling StateHasChanged on it after disposal.
        /// </summary>
        public void Dispose()
        {
            settingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
        }

        /// <summary>
        /// EventCallback is a struct, so Empty acts as the "not yet created" marker for the lazy
        /// getter below.
        /// </summary>
        private EventCallback<MainBaseView> _SelectBtn_clicked = EventCallback<MainBaseView>.Empty;

        /// <summary>
        /// UI - new component will be selected
        /// </summary>
        [CascadingParameter]
        public EventCallback<MainBaseView> SelectBtn_clicked
        {
            // The callback is created on first read with this as receiver, so invoking it runs
            // SelectMe and lets Blazor re-render this page. If an ancestor cascades a callback of
            // the same type, the setter replaces it, and the tiles then call the ancestor's
            // callback instead.
            get
            {
                if (_SelectBtn_clicked.Equals(EventCallback<MainBaseView>.Empty))
                {
                    _SelectBtn_clicked = EventCallback.Factory.Create<MainBaseView>(this,
                        c => { SelectMe(c);}
                        );
                }
                return _SelectBtn_clicked;
            }
            set
            {
                _SelectBtn_clicked = value;
            }
        }
        /// <summary>
        /// The default "RTSP" matches the default addProtocol, so the dropdown and the add button
        /// agree before the user makes any choice.
        /// </summary>
        private string streamType = "RTSP";
        public string StreamType
        {
            get => streamType;
            // The setter does not assign the field itself; SetAddProtocol stores the string and
            // maps it to the protocol in one step.
            set {
                
                SetAddProtocol(value);
                 
            }
        }
        
        private void SelectMe(MainBaseView c)
        {

            // Choosing the current tile again does nothing, so it does not get an Unselect call.
            if (selectedComponent == c) return;


            // The previous tile is told it lost selection before the new one is stored. Passing
            // null, as the close handler does, unselects the old tile and empties the side panel.
            selectedComponent?.Unselect();
            selectedComponent = c;
            if (c == null)
            {
                Console.WriteLine("SelectMe !!! with Null value");
            }
            else
            {
                Console.WriteLine("SelectMe !!! " + selectedComponent.GetType()?.ToString());
            }
            // The re-render makes the side panel switch to the settings of the new selection.
            StateHasChanged();
        }

        private void AddStreamer(StreamingProtocol protocol)
        {
            // The streamer is created with a null first argument and the chosen protocol. It
            // appears in the input column on the next render, when BuildRenderTree reads the
            // modules again.
            pipelineService.AddStreamer(null, protocol);
        }


        private QUALETRO.Types.StreamingProtocol addProtocol = QUALETRO.Types.StreamingProtocol.RTSP;
        

        /// <summary>
        /// Lots of properties etc arrive, silently change somewhere remote, 
        /// but we don't know about which component and property changed in particular
        /// call per component : NetClientRTSP, NetClientSRT, NetClientRTP, NetClientMPEG2, Output
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only the four network-client tiles handle "OnClose". Any other sender or property
            // name, including Output tiles, only causes a re-render.
            if (sender is NetClientMPEG2 || sender is NetClientSRT || sender is NetClientRTSP || sender is NetClientRTP)
            {
                if (e.PropertyName == "OnClose")
                {
                    // The handler is detached from the closing tile so that tile stops calling it.
                    // The selection is then cleared with null, even if a different tile was the
                    // one selected.
                    MainBaseView component = (MainBaseView)sender;
                    component.OnCloseAction -= OnPropertyChangedHandler;
                    // workaround: reset selectedComponent
                    await SelectBtn_clicked.InvokeAsync(null);
                }
            }           

            // InvokeAsync marshals the re-render onto the renderer's dispatcher, because settings
            // events may arrive on another thread.
            await InvokeAsync(StateHasChanged);
        }
        
        /// <summary>
        /// A settings change is forwarded as a pseudo property change with this page as sender. It
        /// matches no tile check, so it only re-renders.
        /// </summary>
        private void WorkingCopySettingsChanged(Settings settings)
        {
            OnPropertyChangedHandler(this, new PropertyChangedEventArgs("WorkingCopySettingsChanged"));
        }

        /// <summary>
        /// The four cases match the dropdown option values. Any other string is still stored in
        /// streamType, but addProtocol keeps its previous value.
        /// </summary>
        private void SetAddProtocol(string protocol)
        {
            streamType = protocol;
            switch (streamType)
            {
                case "RTSP":
                    addProtocol = QUALETRO.Types.StreamingProtocol.RTSP;
                    break;
                case "RTP":
                    addProtocol = QUALETRO.Types.StreamingProtocol.RTP;
                    break;
                case "SRT":
                    addProtocol = QUALETRO.Types.StreamingProtocol.SRT;
                    break;
                case "MPEG2-TS":
                    addProtocol = QUALETRO.Types.StreamingProtocol.MPEG2TS;
                    break;
            }
        }
        
    }
}
