/*
 * Renders a clickable summary card for one video processor source, showing its label and order
 * number, the selected port name, the scaling mode, the capture frame rate and the opacity. The
 * Source and Order parameters are copied into the injected view model during initialization, and
 * from then on every PropertyChanged from the view model triggers a re-render, marshalled through
 * InvokeAsync. Dispose detaches that handler and disposes the view model, so nothing may use it
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class ProcessorSource : MainBaseView, IDisposable
    {
        [Inject]
        private IProcessorSourceViewModel processorSourceViewModel { get; set; }

        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<Processor> localizer { get; set; }

        [Parameter]
        public VideoProcessorSource Source { get; set; }

        [Parameter]
        public int Order { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"{ExtraCss} px-1 my-2 text-center border rounded-3 {ComponentClass}");
            // ComponentSelected runs on click, and stopping propagation keeps onclick handlers on
            // enclosing elements from firing for the same click.
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            builder.AddContent(4, $"{(string)localizer["VideoSource"]} {processorSourceViewModel.CosmeticOrderString}");
            builder.AddMarkupContent(5, "<br>");
            // With no selected source, the null-conditional yields null content, so an empty line
            // is rendered between the two breaks.
            builder.AddContent(6, processorSourceViewModel.SelectedSource?.PortName);
            builder.AddMarkupContent(7, "<br>");

            builder.OpenElement(8, "div");
            // The scaling line is hidden, not removed, when the owning processor follows
            // single-source settings.
            builder.AddAttribute(9, "hidden", FollowInput);
            // The resource key is built from the enum's integer value, so a Scaling of value 2
            // looks up "ScalingEnum2".
            builder.AddContent(10, (string)SharedLocalizer.GetLocalizedHtmlString("ScalingEnum" + (int)processorSourceViewModel.Scaling));
            builder.CloseElement();

            // A divider of 1 means every frame is used. A divider of 3 instead renders the
            // "Use1Frame" text, then 3, then the localized "Frame".
            string frameText = processorSourceViewModel.FrameRateDivider == 1
                ? (string)localizer["AllFrame"]
                : (string)localizer["Use1Frame"] + " " + processorSourceViewModel.FrameRateDivider.ToString() + " " + (string)SharedLocalizer.GetLocalizedHtmlString("Frame");
            builder.AddContent(11, frameText);
            builder.AddMarkupContent(12, "<br>");

            builder.AddContent(13, $"{processorSourceViewModel.SourceOpacityPercentage} % {(string)localizer["Opaque"]}");
            builder.CloseElement();
        }

        public override BaseViewModel GetBaseViewModel()
        {
            // The as cast yields null when the injected view model does not derive from
            // BaseViewModel.
            return processorSourceViewModel as BaseViewModel;
        }

        bool FollowInput
        {
            get
            {
                // Returns false when there is no source module or it has no output. It is true
                // only when that output is an AVProcessor whose settings follow a single source.
                if (processorSourceViewModel.SourceModule?.Out == null)
                    return false;
                var processor = processorSourceViewModel.SourceModule.Out as AVProcessor;
                return processor != null && processor.Settings.FollowSingleSourceSettings;
            }
        }

        string ComponentClass
        {
            get
            {
                string componentClass = "component-box";
                // Any set flag in InvalidProperties, not just a specific one, switches the card to
                // the invalid style.
                if (processorSourceViewModel.InvalidProperties != InvalidPropertyForSource.None)
                {
                    componentClass = "component-box-invalid";
                }
                return componentClass;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Both values are assigned before base initialization runs, so the view model already
            // knows its source and position by then.
            processorSourceViewModel.SourceModule = Source;
            processorSourceViewModel.CosmeticOrder = Order;
            processorSourceViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// The handler is async void to match the event signature. InvokeAsync runs StateHasChanged
        /// on the renderer's dispatcher, because the view model may raise the event from another
        /// thread.
        /// </summary>
        private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        public void Dispose()
        {
            // Unsubscribing before disposing stops late notifications from re-rendering a
            // component that has been torn down.
            processorSourceViewModel.PropertyChanged -= OnPropertyChangedHandler;
            processorSourceViewModel.Dispose();
            processorSourceViewModel = null;
        }
    }
}
