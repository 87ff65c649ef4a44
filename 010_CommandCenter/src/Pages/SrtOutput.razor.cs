/*
 * Serves the transmuxing page at the edge route, with or without a leading proxy path segment, and
 * tracks which view is currently selected. Selection goes through the cascading SelectBtn_clicked
 * callback, which falls back to this page's own SelectMe when no callback is supplied. The page
 * subscribes to working-copy settings changes on initialization and unsubscribes on dispose, and
 * each change triggers a re-render. When a view raises "OnClose", the page detaches from it and
 * clears the selection by invoking the callback with null.
 */
#nullable disable
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authorization;
using CommandCenter.ViewModels;
using CommandCenter.Services;
using QUALETRO.Types;
using System.ComponentModel;

namespace CommandCenter.Pages
{
    [Authorize]
    [Route("/edge/Transmuxing")]
    [Route("/{proxyPath}/edge/Transmuxing")]
    public partial class SrtOutput : ComponentBase, IDisposable
    {
        MainBaseView selectedComponent;

        [Parameter]
        public string ProxyPath { get; set; }

        [Inject]
        NavigationManager navManager { get; set; } = null!;
        [Inject]
        IInformationObserver informationObserver { get; set; } = null!;
        [Inject]
        ISettingsObserver settingsObserver { get; set; } = null!;
        [Inject]
        LocalizationService SharedLocalizer { get; set; } = null!;
        [Inject]
        ILoginService loginService { get; set; } = null!;
        [Inject]
        IDeviceService deviceService { get; set; } = null!;
        [Inject]
        IPipelineService pipelineService { get; set; } = null!;

        private EventCallback<MainBaseView> _SelectBtn_clicked = EventCallback<MainBaseView>.Empty;

        protected override async Task OnInitializedAsync()
        {
            settingsObserver.WorkingCopySettingsChanged += WorkingCopySettingsChanged;

            await base.OnInitializedAsync();
        }

        public void Dispose()
        {
            settingsObserver.WorkingCopySettingsChanged -= WorkingCopySettingsChanged;
        }

        [CascadingParameter]
        public EventCallback<MainBaseView> SelectBtn_clicked
        {
            get
            {
                // When no cascading callback has been supplied, the getter lazily builds one bound
                // to this component's SelectMe, so selection still works standalone, and later
                // reads reuse it.
                if (_SelectBtn_clicked.Equals(EventCallback<MainBaseView>.Empty))
                {
                    _SelectBtn_clicked = EventCallback.Factory.Create<MainBaseView>(this, SelectMe);
                }
                return _SelectBtn_clicked;
            }
            set
            {
                _SelectBtn_clicked = value;
            }
        }

        void SelectMe(MainBaseView c)
        {
            // Selecting the current view again returns without unselecting it or re-rendering, and
            // so does passing null when nothing is selected.
            if(selectedComponent == c)
            {
                return;
            }


            // The previous view is told to unselect before it is replaced, and passing null leaves
            // nothing selected.
            selectedComponent?.Unselect();

            selectedComponent = c;

            if (c == null)
            {
                System.Console.WriteLine($"SelectMe !!! with Null value");
            }
            else
            {
                System.Console.WriteLine($"SelectMe !!! {selectedComponent.GetType()?.ToString()}");
            }

            StateHasChanged();
        }

        void AddTranscoding(StreamingProtocol protocol, bool isOutput)
        {
            pipelineService.AddTranscoding(protocol, isOutput);
        }

        async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OnClose")
            {
                // Only the close path casts the sender, so "OnClose" must come from a
                // MainBaseView.
                var s = (MainBaseView)sender;
                // Detaching here stops the closed view from calling back into this handler again.
                s.OnCloseAction -= OnPropertyChangedHandler;

                //Deselect the closed stream, show none selected screen.
                await (SelectBtn_clicked.InvokeAsync(null));

            }
            else
            {
                // InvokeAsync runs the re-render on the component's dispatcher, since the event
                // may be raised outside the render context.
                await InvokeAsync(() => { StateHasChanged(); });
            }

        }

        private void WorkingCopySettingsChanged(Settings settings)
        {
            // The property name is not "OnClose", so the handler only re-renders and never casts
            // this page to MainBaseView.
            OnPropertyChangedHandler(this, new PropertyChangedEventArgs("WorkingCopySettingsChanged"));
        }
    }
}
