/*
 * Renders one recorder module as a Blazor card, building its markup by hand with RenderTreeBuilder
 * instead of Razor markup. On initialization it gives the Recorder parameter to the injected view
 * model, copies the recording state from the information observer, and subscribes to the view
 * model's property changes so that any change re-renders the card. Rendering reads the validity,
 * warning, recording and destination state from the view model, and the delete button depends on
 * whether the pipeline service counts the module as alone. Dispose and OnClose detach the
 * component from the view model.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Implements IDisposable so that Blazor calls Dispose when the component leaves the render
    /// tree.
    /// </summary>
    public class Recorder : MainBaseView, IDisposable
    {
        /// <summary>
        /// A destination whose Type equals this value is shown by its Id, and every other
        /// destination is shown by its Label.
        /// </summary>
        private const StorageType DestinationShownById = (StorageType)3;

        [Inject] private IInformationObserver informationobserver { get; set; }
        [Inject] private IPipelineService pipelineService { get; set; }
        [Inject] private IStringLocalizer<Recorder> localizer { get; set; }
        [Inject] private IRecorderViewModel recorderViewModel { get; set; }

        [Parameter] public QUALETRO.Types.Recorder RecorderModule { get; set; }

        public override BaseViewModel GetBaseViewModel()
        {
            // The as cast yields null when the injected view model does not derive from
            // BaseViewModel.
            return recorderViewModel as BaseViewModel;
        }

        /// <summary>
        /// This is false only when the module exists, its In is set, and the pipeline service says
        /// it is not alone. A null module or a null In makes it true, which disables the delete
        /// button.
        /// </summary>
        private bool IsAlone
        {
            get
            {
                return !(recorderViewModel.RecorderModule != null &&
                    (recorderViewModel.RecorderModule.In != null && !pipelineService.IsAlone(recorderViewModel.RecorderModule)));
            }
        }


        private string ComponentClass
        {
            get
            {
                string baseClass = "component-box";
                // Invalid takes precedence over warning: when both flag sets are non-empty, the
                // class is "component-box-invalid".
                if (recorderViewModel.InvalidProperties != InvalidPropertyForRecorder.None)
                {
                    baseClass = "component-box-invalid";
                }
                else if (recorderViewModel.WarningProperties != WarningPropertyForRecorder.None)
                {
                    baseClass = "component-box-warning";
                }
                return baseClass;
            }
        }

        /// <summary>
        /// The sequence numbers are fixed per call site, which lets Blazor's diff match nodes
        /// between renders. The two destination branches use separate ranges, 23–29 and 30–35, so
        /// they are never confused.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ExtraCss + " p-2 m-2 shadow border rounded-3 " + ComponentClass);
            builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ComponentSelected));
            // Stops the click from bubbling, so enclosing elements do not also handle the
            // selection.
            builder.AddEventStopPropagationAttribute(3, "onclick", true);

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "row justify-content-between");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "fw-bold");
            if (recorderViewModel.IsRecording)
            {
                builder.AddMarkupContent(10, "<img class=\"blink\" src=\"edge/img/record-fill.svg\">");
            }
            builder.AddContent(11, localizer["Recording"]);
            // Flags enum: this message appears whenever the flag is set, even when other invalid
            // flags are also set.
            if (recorderViewModel.InvalidProperties.HasFlag(InvalidPropertyForRecorder.RecoderIncompatibleWithPCMAudio))
            {
                builder.AddMarkupContent(12, "- ");
                builder.AddMarkupContent(13, "<span class=\"text-invalid\">Audio capture PCM mode is incompatible with recorders</span>");
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(14, "\r\n        ");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-2 d-flex justify-content-end");
            builder.OpenElement(17, "button");
            builder.AddAttribute(18, "type", "button");
            builder.AddAttribute(19, "class", "delete-button");
            builder.AddAttribute(20, "aria-label", "Close");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClose));
            builder.AddAttribute(22, "disabled", IsAlone);
            builder.CloseElement();
            builder.CloseElement();

            // Closes the header row. The destination lines that follow sit directly inside the
            // outer card div.
            builder.CloseElement();

            if (recorderViewModel.CurrentRecordingDestination != null)
            {
                var destination = recorderViewModel.CurrentRecordingDestination;
                // The chosen text is used as a localizer key. IStringLocalizer returns the key
                // itself when no resource matches, so an unlocalized Id or Label still displays.
                string destinationText = destination.Type == DestinationShownById ? destination.Id : destination.Label;
                builder.AddContent(23, localizer[destinationText]);
                builder.AddMarkupContent(24, "<br>");
                builder.AddContent(25, localizer["FileNamePrefix"]);
                builder.AddContent(26, recorderViewModel.FileNamePrefix);
                builder.AddMarkupContent(27, "<br>");
                builder.AddContent(28, localizer["FileFormat"]);
                builder.AddContent(29, recorderViewModel.RecordedFileFormat.ToString());
            }
            else
            {
                builder.AddContent(30, localizer["NoRecordingDestination"]);
                builder.AddMarkupContent(31, "<br>");
                builder.AddContent(32, localizer["NoFilePrefix"]);
                builder.AddMarkupContent(33, "<br>");
                builder.AddContent(34, localizer["FileFormat"]);
                builder.AddContent(35, localizer["MP4"]);
            }

            // Closes the outer card div opened at sequence 0.
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // This must come before the observer lookup, which reads RecorderModule.ModuleID from
            // the view model.
            recorderViewModel.RecorderModule = RecorderModule;

            //Get information on the recorder
            if (informationobserver.RecorderInformation.Count > 0)
            {
                // If no entry matches the module id, IsRecording keeps its existing value. When
                // several entries match, the first one wins.
                var recorderInformation = informationobserver.RecorderInformation.Values.Where(v => v.RecorderModuleID == recorderViewModel.RecorderModule.ModuleID);

                if (recorderInformation != null && recorderInformation.Count() > 0)
                {
                    recorderViewModel.IsRecording = recorderInformation.First().IsRecording;
                }
            }


            //Register to change
            recorderViewModel.PropertyChanged += OnPropertyChangedHandler;

            //If the recorder has no output path, let the user choose one.
            if (recorderViewModel.CurrentRecordingDestination == null)
            {
                // This is awaited before base initialization, so any destination choice it
                // triggers happens before the base class initializes.
                await SelectBtn_clicked.InvokeAsync(this);
            }

            await base.OnInitializedAsync();
        }

        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // PropertyChanged may be raised outside the renderer's synchronization context.
            // InvokeAsync moves StateHasChanged back onto it.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        public void Dispose()
        {
            // Unsubscribing removes this component from the view model's handler list, so later
            // events no longer trigger re-renders.
            recorderViewModel.PropertyChanged -= OnPropertyChangedHandler;
            recorderViewModel.Dispose();
            recorderViewModel = null;
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Runs after the base close. From then on IsAlone reads true, because the module is
            // null.
            recorderViewModel.RecorderModule = null;
        }
    }
}
