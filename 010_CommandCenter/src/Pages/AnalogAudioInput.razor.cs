/*
 * Shows a clickable status card for one analog audio capture port. The card has the port name and
 * an enabled, disabled or needs-signal line, and nothing is drawn while the pipeline service
 * reports talkback enabled. OnInitializedAsync asks the factory for the port's view model by
 * Module and subscribes to its PropertyChanged. Every property change then rerenders the card,
 * until Dispose removes the subscription.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace CommandCenter.Pages;

public class AnalogAudioInput : MainBaseView, IDisposable
{
    [Inject] private IPipelineService pipelineService { get; set; }
    [Inject] private LocalizationService SharedLocalizer { get; set; }
    [Inject] private IViewModelFactory factory { get; set; }

    private IAnalogAudioCaptureViewModel analogAudioCaptureViewModel;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // With talkback enabled the component renders nothing, so the card and its click handler
        // are gone until a later render finds talkback off.
        if (!pipelineService.IsTalkbackEnabled)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ExtraCss + " col component-box mx-1 mx-xxl-2 mb-1 shadow border rounded-3 py-1");
            __builder.AddAttribute<MouseEventArgs>(2, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<MouseEventArgs>(this, new System.Action(ComponentSelected)));
            __builder.OpenElement(3, "strong");
            __builder.AddContent(4, analogAudioCaptureViewModel.PortName);
            __builder.CloseElement();
            __builder.AddMarkupContent(5, "<br>");
            // A disabled port shows only "IsDisabled". An enabled port shows "IsEnabled", and when
            // no signal is present " NeedsSignal" is appended after a space.
            if (analogAudioCaptureViewModel.IsEnabled)
            {
                var content = (string)SharedLocalizer.GetLocalizedHtmlString("IsEnabled");
                if (!analogAudioCaptureViewModel.IsSignalPresent)
                {
                    content += " " + (string)SharedLocalizer.GetLocalizedHtmlString("NeedsSignal");
                }
                __builder.OpenElement(6, "span");
                __builder.AddContent(7, content);
                __builder.CloseElement();
            }
            else
            {
                __builder.OpenElement(8, "span");
                __builder.AddContent(9, (string)SharedLocalizer.GetLocalizedHtmlString("IsDisabled"));
                __builder.CloseElement();
            }
            __builder.CloseElement();
        }
    }

    public override BaseViewModel GetBaseViewModel()
    {
        return analogAudioCaptureViewModel as BaseViewModel;
    }
    
    protected override async Task OnInitializedAsync()
    {
        // The assignment comes before the await, so the view model is already set when the first
        // render reads PortName and IsEnabled. The cast requires the factory to return an
        // IAnalogAudioCaptureViewModel for this Module.
        analogAudioCaptureViewModel = (IAnalogAudioCaptureViewModel)factory.GetViewModel(Module);
        analogAudioCaptureViewModel.PropertyChanged += OnPropertyChangedHandler; //Add event handler to listen for any changes

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// The handler is async void because it is an event handler. InvokeAsync moves StateHasChanged
    /// onto the component's dispatcher, because PropertyChanged can be raised from a thread other
    /// than the renderer's.
    /// </summary>
    private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
    {
        await this.InvokeAsync(StateHasChanged); //refresh page when event handler is called
    }

    public void Dispose()
    {
        // Removing the handler stops any later PropertyChanged from asking this disposed component
        // to rerender.
        analogAudioCaptureViewModel.PropertyChanged -= OnPropertyChangedHandler;
        analogAudioCaptureViewModel = null;
    }
}
