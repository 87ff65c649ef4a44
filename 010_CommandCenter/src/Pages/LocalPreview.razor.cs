/*
 * Renders a local preview settings page as a Blazor component with a hand-built render tree: an
 * enable switch plus audio and video source dropdowns, all backed by an injected view model. Each
 * dropdown option's value is a "portIndex,Direction" string. The SelectedAudioSource and
 * SelectedVideoSource setters parse that string back and look up the matching port in the view
 * model's source lists. When the view model raises PropertyChanged or the settings observer pushes
 * new local preview settings, both strings are rebuilt from the view model's current sources and
 * the page re-renders through InvokeAsync. Event subscriptions are made in OnInitializedAsync and
 * removed in Dispose, which also disposes the view model and clears the reference.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Interaction logic for the local preview page
    /// </summary>
    [Authorize]
    [Route("/edge/LocalPreview")]
    [Route("/{proxyPath}/edge/LocalPreview")]
    public class LocalPreview : MainBaseView, IDisposable
    {
        /// <summary>
        /// Raw value of the audio select in "portIndex,Direction" form, for example "2,Output". It
        /// starts as "-1,Input" and is overwritten from the view model in OnParametersSetAsync and
        /// in both event handlers.
        /// </summary>
        private string selectedAudio = "-1,Input";
        /// <summary>
        /// Raw value of the video select, in the same "portIndex,Direction" form as selectedAudio.
        /// </summary>
        private string selectedVideo = "-1,Input";
        /// <summary>
        /// To be able to create links within a proxied URL
        /// </summary>
        [Parameter] public string ProxyPath { get; set; }

        [Inject] private IDeviceService deviceService { get; set; }

        /// <summary>
        /// Its LocalPreviewSettingsChanged event drives UpdateInformation. It is subscribed in
        /// OnInitializedAsync and unsubscribed in Dispose.
        /// </summary>
        [Inject] private ISettingsObserver settingsObserver { get; set; }

        /// <summary>
        /// SharedLocalizer supplies only the missing-signal tooltip text, while localizer supplies
        /// the page's own Title, Disclaimer, AudioSources and VideoSources strings.
        /// </summary>
        [Inject] LocalizationService SharedLocalizer { get; set; }
        [Inject] IStringLocalizer<LocalPreview> localizer { get; set; }

        /// <summary>
        /// Source of truth for IsEnabled, both source lists and the current sources. It is read on
        /// every render and written through the enable binder and the two selection setters.
        /// </summary>
        [Inject] ILocalPreviewViewModel localPreviewViewModel { get; set; }

        /// <summary>
        /// Render the page: enable switch, audio source selector and video source selector
        /// </summary>
        /// <param name="builder">Render tree builder</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The integer first arguments are Blazor sequence numbers that the renderer uses for
            // diffing. They are fixed per source position, so the options built inside the loops
            // reuse the same numbers on every iteration.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6 px-4");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-3");
            builder.OpenElement(4, "h2");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(7, localizer["Title"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(8, " ");
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "type", "checkbox");
            builder.AddAttribute(13, "name", "EnableLP");
            builder.AddAttribute(14, "class", "clickable form-check-input");
            builder.AddAttribute(15, "id", "EnableLP");
            // Two-way binding of the switch: "checked" is rendered from IsEnabled, the onchange
            // binder converts the new value to bool and writes IsEnabled, and
            // SetUpdatesAttributeName tells the renderer that this event updates "checked".
            builder.AddAttribute(16, "checked", BindConverter.FormatValue(localPreviewViewModel.IsEnabled));
            builder.AddAttribute(17, "onchange", EventCallback.Factory.CreateBinder(this,
                value => localPreviewViewModel.IsEnabled = value, localPreviewViewModel.IsEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(18, " ");
            builder.OpenElement(19, "h3");
            builder.AddAttribute(20, "class", "mt-3");
            builder.OpenElement(21, "em");
            builder.AddContent(22, localizer["Disclaimer"].Value);
            builder.CloseElement();
            builder.CloseElement();

            //Audio source selector
            builder.AddMarkupContent(23, " ");
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "row align-items-center");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-xl-2");
            builder.AddContent(28, localizer["AudioSources"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(29, " ");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-xl-3");
            builder.OpenElement(32, "select");
            // CheckIfSignalPresent appends "warning-box" when the current audio source has no
            // signal, giving "form-select selectOptionWarning warning-box"; otherwise the class
            // list ends with a trailing space.
            builder.AddAttribute(33, "class", "form-select selectOptionWarning " + CheckIfSignalPresent(localPreviewViewModel.AudioSource));
            builder.AddAttribute(34, "name", "ContentUsage");
            builder.AddAttribute(35, "id", "listbox");
            builder.AddAttribute(36, "title", TooltipSignalPresent(localPreviewViewModel.AudioSource));
            // Both selects are disabled while the preview is switched off, so a source can only be
            // changed while IsEnabled is true.
            builder.AddAttribute(37, "disabled", !localPreviewViewModel.IsEnabled);
            // Binds the select to SelectedAudioSource: oninput passes the chosen option's value
            // string to the setter, which resolves it to a port object.
            builder.AddAttribute(38, "value", BindConverter.FormatValue(SelectedAudioSource));
            builder.AddAttribute(39, "oninput", EventCallback.Factory.CreateBinder(this,
                value => SelectedAudioSource = value, SelectedAudioSource));
            builder.SetUpdatesAttributeName("value");
            foreach (IIOPortInfo item in localPreviewViewModel.AudioSources)
            {
                // The NoInputIOPort entry is never cast. Its value always ends in ",Input", which
                // is the same suffix OnParametersSetAsync and the handlers produce for it. Every
                // other audio item is cast to GenericIOPort to read Direction.
                if (item is NoInputIOPort)
                {
                    builder.OpenElement(40, "option");
                    builder.AddAttribute(41, "value", item.PortIndex + ",Input");
                    builder.AddAttribute(42, "title", TooltipSignalPresent(item));
                    builder.AddContent(43, item.PortName);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(44, "option");
                    // For example, port index 2 with direction Output gives "2,Output", which the
                    // setter splits back into 2 and "Output".
                    builder.AddAttribute(45, "value", item.PortIndex + "," + ((GenericIOPort)item).Direction.ToString());
                    builder.AddAttribute(46, "title", TooltipSignalPresent(item));
                    builder.AddContent(47, SourceName(item as GenericIOPort));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            //Video source selector
            builder.AddMarkupContent(48, " ");
            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "row align-items-center");
            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "col-xl-2");
            builder.AddContent(53, localizer["VideoSources"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(54, " ");
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-xl-3");
            builder.OpenElement(57, "select");
            // Unlike the audio select, the video select and its non-special options get no title
            // attribute, only the warning class.
            builder.AddAttribute(58, "class", "form-select selectOptionWarning " + CheckIfSignalPresent(localPreviewViewModel.VideoSource));
            builder.AddAttribute(59, "name", "ContentUsage");
            builder.AddAttribute(60, "id", "listbox");
            builder.AddAttribute(61, "disabled", !localPreviewViewModel.IsEnabled);
            builder.AddAttribute(62, "value", BindConverter.FormatValue(SelectedVideoSource));
            builder.AddAttribute(63, "oninput", EventCallback.Factory.CreateBinder(this,
                value => SelectedVideoSource = value, SelectedVideoSource));
            builder.SetUpdatesAttributeName("value");
            foreach (IIOPortInfo item in localPreviewViewModel.VideoSources)
            {
                // AllInputIOPort plays the role for video that NoInputIOPort plays for audio: its
                // value always ends in ",Input", and every other item is cast to GenericIOPort.
                if (item is AllInputIOPort)
                {
                    builder.OpenElement(64, "option");
                    builder.AddAttribute(65, "value", item.PortIndex + ",Input");
                    builder.AddAttribute(66, "title", TooltipSignalPresent(item));
                    builder.AddContent(67, item.PortName);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(68, "option");
                    builder.AddAttribute(69, "value", item.PortIndex + "," + ((GenericIOPort)item).Direction.ToString());
                    builder.AddContent(70, SourceName(item as GenericIOPort));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Get the source name used for the Audio/Video selector
        /// </summary>
        /// <param name="item">Generic CC input/output item </param>
        /// <returns>Input/Output name</returns>
        private string SourceName(GenericIOPort item)
        {
            // Inputs show the bare port name when a signal is present. Otherwise HtmlDecode turns
            // the entity prefix into a single character, followed by a space and the name.
            if (item.Direction == ConnectorsDirection.Input)
            {
                if (item.IsSignalPresent) return item.PortName;
                return HttpUtility.HtmlDecode("&#xf071; " + item.PortName);
            }
            else
            {
                // Any non-input direction lands here. A port named exactly "(None)" becomes
                // "None", and every other port gets a 1-based label: PortIndex 0 named "Monitor"
                // gives "SDI 1 (Monitor)".
                if (item.PortName.Equals("(None)"))
                {
                    return "None";
                }

                return "SDI " + (item.PortIndex + 1) + " (" + item.PortName + ")";
            }
        }

        /// <summary>
        /// The getter returns the stored string and the setter maps it to a port. The stored string
        /// is kept even if no port matches, in which case AudioSource becomes null through
        /// FirstOrDefault.
        /// </summary>
        private string SelectedAudioSource
        {
            get
            {
                return selectedAudio;
            }
            set
            {
                selectedAudio = value;
                var subs = selectedAudio.Split(",");
                // Int32.Parse throws on a non-numeric index, and subs[1] requires at least one
                // comma. The option values built in BuildRenderTree always meet both conditions.
                int portIndex = Int32.Parse(subs[0]);
                string direction = subs[1];
                // Index -1 is matched on index alone, with no cast. For other indices the &&
                // short-circuits, so only sources whose PortIndex matches are cast to
                // GenericIOPort. For example, "3,Input" picks the first source with index 3 whose
                // Direction.ToString() is "Input".
                if (portIndex == -1)
                {
                    //-1 is no input item.
                    localPreviewViewModel.AudioSource = localPreviewViewModel.AudioSources.FirstOrDefault(s => s.PortIndex == portIndex);
                }
                else
                {
                    localPreviewViewModel.AudioSource = localPreviewViewModel.AudioSources.FirstOrDefault(s => ((s.PortIndex == portIndex) &&
                    ((GenericIOPort)s).Direction.ToString().Equals(direction)));
                }


            }
        }

        /// <summary>
        /// Same parsing and lookup as SelectedAudioSource, but against VideoSources and
        /// VideoSource.
        /// </summary>
        private string SelectedVideoSource
        {
            get
            {
                return selectedVideo;
            }
            set
            {
                selectedVideo = value;

                var subs = selectedVideo.Split(",");
                int portIndex = Int32.Parse(subs[0]);
                string direction = subs[1];
                if (portIndex == -1)
                {
                    //-1 is no input item.
                    localPreviewViewModel.VideoSource = localPreviewViewModel.VideoSources.FirstOrDefault(s => s.PortIndex == portIndex);
                }
                else
                {
                    localPreviewViewModel.VideoSource = localPreviewViewModel.VideoSources.FirstOrDefault(s => ((s.PortIndex == portIndex) && 
                    ((GenericIOPort)s).Direction.ToString().Equals(direction)));
                }
            }
        }

        /// <summary>
        /// Override BaseView virtual method
        /// </summary>
        /// <returns></returns>
        public override BaseViewModel GetBaseViewModel()
        {
            // The `as` cast yields null if the injected view model does not derive from
            // BaseViewModel.
            return localPreviewViewModel as BaseViewModel;
        }

        /// <summary>
        /// Async Initialization
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            // Both subscriptions are removed in Dispose. Without that, the view model and the
            // observer would keep calling into a discarded component.
            localPreviewViewModel.PropertyChanged += OnPropertyChangedHandler;
            settingsObserver.LocalPreviewSettingsChanged += UpdateInformation;
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Override base parameter handling and select the current sources
        /// </summary>
        /// <returns></returns>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Rebuilds both select values from the view model's current sources so that the
            // dropdowns show them. The special entries map to "Input", matching their option
            // values. Any other source is cast to GenericIOPort, and a null source throws on
            // PortIndex.
            selectedAudio = localPreviewViewModel.AudioSource.PortIndex + ","
                + (localPreviewViewModel.AudioSource is NoInputIOPort ? ConnectorsDirection.Input.ToString() : 
                ((GenericIOPort)localPreviewViewModel.AudioSource).Direction.ToString());

            selectedVideo = localPreviewViewModel.VideoSource.PortIndex + ","
                + (localPreviewViewModel.VideoSource is AllInputIOPort ? ConnectorsDirection.Input.ToString() :
                ((GenericIOPort)localPreviewViewModel.VideoSource).Direction.ToString());
        }

        /// <summary>
        /// On Property Change handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Rebuilds both strings for any property change, since e.PropertyName is not checked.
            // This keeps the selects matched to whatever the view model now holds.
            selectedAudio = localPreviewViewModel.AudioSource.PortIndex + ","
                + (localPreviewViewModel.AudioSource is NoInputIOPort ? ConnectorsDirection.Input.ToString() :
                ((GenericIOPort)localPreviewViewModel.AudioSource).Direction.ToString());

            selectedVideo = localPreviewViewModel.VideoSource.PortIndex + ","
                + (localPreviewViewModel.VideoSource is AllInputIOPort ? ConnectorsDirection.Input.ToString() :
                ((GenericIOPort)localPreviewViewModel.VideoSource).Direction.ToString());

            //Sometimes this is triggered from a thread and not the actual UI currently in use.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Update the Settings on QUALETRO.Encoder incoming pushed settings
        /// </summary>
        /// <param name="localPreview">New Settings</param>
        private async void UpdateInformation(EncoderLocalPreview localPreview)
        {
            // Reads the field once, because Dispose sets it to null. The null check and the reads
            // below then use the same reference, and a notification that arrives after disposal is
            // skipped.
            var viewModel = localPreviewViewModel;
            if(viewModel != null)
            {
                // Rebuilds the strings from the view model's current sources. The pushed
                // localPreview argument is not read here.
                selectedAudio = viewModel.AudioSource.PortIndex + ","
                    + (viewModel.AudioSource is NoInputIOPort ? ConnectorsDirection.Input.ToString() :
                    ((GenericIOPort)viewModel.AudioSource).Direction.ToString());

                selectedVideo = viewModel.VideoSource.PortIndex + ","
                    + (viewModel.VideoSource is AllInputIOPort ? ConnectorsDirection.Input.ToString() :
                    ((GenericIOPort)viewModel.VideoSource).Direction.ToString());

                await InvokeAsync(() => { StateHasChanged(); });
            }
        }

        /// <summary>
        /// Remove Event Subscriptions
        /// </summary>
        public void Dispose()
        {
            // Handlers are detached before the view model is disposed, and the reference is
            // cleared last, which is what UpdateInformation's null check relies on.
            localPreviewViewModel.PropertyChanged -= OnPropertyChangedHandler;
            settingsObserver.LocalPreviewSettingsChanged -= UpdateInformation;
            localPreviewViewModel.Dispose();
            localPreviewViewModel = null;
        }

        /// <summary>
        /// Check if the the signal is present and change the CSS of the item.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string CheckIfSignalPresent(IIOPortInfo item)
        {
            // Returns the CSS class "warning-box" when the port reports no signal and an empty
            // string otherwise. The result is appended directly to the select's class list.
            string cssClassName = string.Empty;
            if (!item.IsSignalPresent)
            {
                cssClassName = "warning-box";
            }
            return cssClassName;
        }

        /// <summary>
        /// Check if the the signal is present and set the tooltip.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private string TooltipSignalPresent(IIOPortInfo item)
        {
            string tooltipText = string.Empty;
            // The tooltip is set only for an input port with no signal. Because of the
            // short-circuit, the GenericIOPort cast runs only when IsSignalPresent is false. A
            // port with a signal yields an empty string, so the option's title attribute is empty.
            if (!item.IsSignalPresent && ((GenericIOPort)item).Direction == ConnectorsDirection.Input)
            {
                tooltipText = SharedLocalizer.GetLocalizedHtmlString("NoCaptureInputSignalDetected");
            }
            return tooltipText;
        }
    }
}
