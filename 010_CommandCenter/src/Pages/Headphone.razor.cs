/*
 * Tile for a headphone module showing its port name and either the localized Mute text or the
 * current volume in dB, with a click on the tile going to ComponentSelected. Its view model comes
 * from the factory for the module at initialization, and the tile re-renders whenever that view
 * model raises PropertyChanged.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    public class Headphone : MainBaseView, IDisposable
    {
        /// <summary>
        /// Assigned before the first await in OnInitializedAsync, so it is already set when the
        /// first render runs.
        /// </summary>
        IHeadphoneViewModel headphoneViewModel;
        [Inject] LocalizationService SharedLocalizer { get; set; }
        [Inject] IViewModelFactory factory { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", ExtraCss + " col component-box mx-1 mx-xxl-2 mb-1 shadow border rounded-3 p-1");
            __builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            __builder.OpenElement(3, "strong");
            __builder.AddContent(4, headphoneViewModel.PortName);
            __builder.CloseElement();
            __builder.AddMarkupContent(5, "\r\n    ");
            __builder.OpenElement(6, "div");
            if (headphoneViewModel.Mute)
            {
                __builder.AddContent(7, (string)SharedLocalizer.GetLocalizedHtmlString("Mute"));
            }
            else
            {
                // For example, a CurrentVolumeInDb of -6 renders as the localized word for Volume
                // followed by ": -6 dB".
                __builder.AddContent(8, (string)SharedLocalizer.GetLocalizedHtmlString("Volume") + ": " + headphoneViewModel.CurrentVolumeInDb.ToString() + " dB");
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }

        public override BaseViewModel GetBaseViewModel() => headphoneViewModel as BaseViewModel;

        protected override async Task OnInitializedAsync()
        {
            // The cast assumes the factory returns a headphone view model for this Module; any
            // other type throws InvalidCastException.
            headphoneViewModel = (IHeadphoneViewModel)factory.GetViewModel(Module);
            headphoneViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() => StateHasChanged());
        }
        /// <summary>
        /// Detaches the handler and drops the reference; the view model itself is not disposed
        /// here.
        /// </summary>
        public void Dispose()
        {
            headphoneViewModel.PropertyChanged -= OnPropertyChangedHandler;
            headphoneViewModel = null;
        }
    }
}
