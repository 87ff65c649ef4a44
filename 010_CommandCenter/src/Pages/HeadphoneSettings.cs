/*
 * Renders a settings panel for one headphone output: a title from the view model's port name, a
 * dropdown of audio sources, a mute toggle and a volume slider. Every control binds straight to
 * the DerivedViewModel inherited from SettingsBaseView, so user input writes to the view model.
 * View model changes come back through OnPropertyChangedHandler, which resyncs the selected source
 * and re-renders. The dropdown works in Guids: Guid.Empty stands for the "no input" entry, and any
 * other value is a module ID that the SelectedPortIndex setter turns back into an AudioSource.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using QUALETRO.Types;
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.Extensions.Localization;

namespace CommandCenter.Pages
{
    public class HeadphoneSettings : SettingsBaseView<HeadphoneViewModel>
    {
        /// <summary>
        /// The dropdown's current value. Guid.Empty means the NoInputIOPort entry is selected, and
        /// any other value is the ModuleID of the chosen source's module.
        /// </summary>
        private Guid selectedSourceID = Guid.Empty;
        [Inject] private LocalizationService SharedLocalizer { get; set; }

        /// <summary>
        /// Links the dropdown's Guid to the view model's AudioSource. The getter returns only the
        /// cached Guid, and the setter looks up the matching port. If no port matches,
        /// FirstOrDefault returns null and AudioSource is set to null.
        /// </summary>
        private Guid SelectedPortIndex
        {
            get
            {
                return selectedSourceID;
            }
            set
            {
                selectedSourceID = value;
                if (value == Guid.Empty)
                {
                    DerivedViewModel.AudioSource = (DerivedViewModel.AudioSources.FirstOrDefault(s => s is NoInputIOPort));
                }
                else
                {
                    DerivedViewModel.AudioSource = DerivedViewModel.AudioSources.FirstOrDefault(s => s.Module?.ModuleID == value);
                }
            }
        }

        /// <summary>
        /// Builds the markup by hand. Each sequence number is a fixed literal per element, as
        /// Blazor's diffing expects. Nothing renders until DerivedViewModel exists.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (DerivedViewModel == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            // title row
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12 pt-2");
            builder.OpenElement(6, "h2");
            builder.AddContent(7, DerivedViewModel.PortName);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // audio source row
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-xl-4");
            builder.AddContent(12, (string)SharedLocalizer.GetLocalizedHtmlString("Audiosource"));
            builder.CloseElement();
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-xl-8");
            builder.OpenElement(15, "select");
            // The warning-box class is added only when the InputSignal_NoPresent bit is set in the
            // view model's WarningProperties; see CheckIfWarning.
            builder.AddAttribute(16, "class", "form-select selectOptionWarning " + CheckIfWarning(WarningPropertyForHeadphone.InputSignal_NoPresent));
            builder.AddAttribute(17, "name", "headphoneSource");
            builder.AddAttribute(18, "id", "listbox");
            builder.AddAttribute(19, "title", TooltipSignalPresent(DerivedViewModel.AudioSource));
            builder.AddAttribute(20, "value", BindConverter.FormatValue(SelectedPortIndex));
            // The binder parses the chosen option's value back into a Guid on every input event
            // and assigns it through SelectedPortIndex, so the view model's AudioSource changes
            // right away.
            builder.AddAttribute(21, "oninput", EventCallback.Factory.CreateBinder(this, (Guid value) => SelectedPortIndex = value, SelectedPortIndex));
            builder.SetUpdatesAttributeName("value");
            // Every option's value must match what SelectedPortIndex can resolve: Guid.Empty for
            // the no-input port and the module ID for real ports. Ports without a signal still
            // appear, but with a warning glyph in front of the name and a tooltip.
            foreach (IIOPortInfo port in DerivedViewModel.AudioSources)
            {
                if (port is NoInputIOPort)
                {
                    builder.OpenElement(22, "option");
                    builder.AddAttribute(23, "value", Guid.Empty);
                    builder.AddContent(24, port.PortName);
                    builder.CloseElement();
                }
                else if (port.IsSignalPresent)
                {
                    builder.OpenElement(25, "option");
                    builder.AddAttribute(26, "value", port.Module.ModuleID);
                    builder.AddAttribute(27, "title", TooltipSignalPresent(port));
                    builder.AddContent(28, port.PortName);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(29, "option");
                    builder.AddAttribute(30, "value", port.Module.ModuleID);
                    builder.AddAttribute(31, "title", TooltipSignalPresent(port));
                    builder.AddMarkupContent(32, "&#xf071; ");
                    builder.AddContent(33, port.PortName);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // volume row
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "row mt-2 mb-1");
            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col-xl-4");
            builder.OpenElement(38, "p");
            builder.AddContent(39, (string)SharedLocalizer.GetLocalizedHtmlString("Volume"));
            builder.AddMarkupContent(40, "<br>");
            // The checkbox is hidden. The label below targets it with for="IsMute", so clicking
            // the speaker image toggles Mute, and the image swaps between the muted and unmuted
            // icons.
            builder.OpenElement(41, "input");
            builder.AddAttribute(42, "type", "checkbox");
            builder.AddAttribute(43, "name", "IsMute");
            builder.AddAttribute(44, "style", "display:none;");
            builder.AddAttribute(45, "id", "IsMute");
            builder.AddAttribute(46, "checked", BindConverter.FormatValue(DerivedViewModel.Mute));
            builder.AddAttribute(47, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.Mute = value, DerivedViewModel.Mute));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(48, "label");
            builder.AddAttribute(49, "for", "IsMute");
            builder.AddAttribute(50, "class", "form-label");
            builder.OpenElement(51, "img");
            builder.AddAttribute(52, "src", "edge/img/" + (DerivedViewModel.Mute ? "volume-mute.svg" : "volume-up.svg"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "col-xl-8");
            builder.OpenElement(55, "label");
            builder.AddAttribute(56, "for", "volumeselect");
            builder.AddAttribute(57, "class", "form-label");
            // Shows the view model's dB reading beside the slider, followed by a space and the
            // unit.
            builder.AddContent(58, DerivedViewModel.CurrentVolumeInDb);
            builder.AddContent(59, " ");
            builder.AddContent(60, "dB");
            builder.CloseElement();
            builder.OpenElement(61, "input");
            builder.AddAttribute(62, "type", "range");
            builder.AddAttribute(63, "id", "volumeselect");
            // The slider is disabled while muted. Its range and step come from the view model, so
            // the view model defines the valid values.
            builder.AddAttribute(64, "disabled", DerivedViewModel.Mute);
            builder.AddAttribute(65, "class", "form-range custom-range");
            builder.AddAttribute(66, "step", (object)DerivedViewModel.VolumeStep);
            builder.AddAttribute(67, "min", (object)DerivedViewModel.MinVolume);
            builder.AddAttribute(68, "max", (object)DerivedViewModel.MaxVolume);
            builder.AddAttribute(69, "value", BindConverter.FormatValue(DerivedViewModel.Volume));
            // Bound to oninput rather than onchange, so Volume updates continuously while the
            // slider is dragged, not only when it is released.
            builder.AddAttribute(70, "oninput", EventCallback.Factory.CreateBinder(this, (double value) => DerivedViewModel.Volume = value, DerivedViewModel.Volume));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Subscribes to view model changes and seeds selectedSourceID from the current
        /// AudioSource. It writes the backing field directly, so the setter's lookup does not run
        /// during initialization.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                DerivedViewModel.PropertyChanged += OnPropertyChangedHandler;
            }

            if (DerivedViewModel.AudioSource is NoInputIOPort)
            {
                selectedSourceID = Guid.Empty;
            }
            else
            {
                selectedSourceID = DerivedViewModel.AudioSource.Module.ModuleID;
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Runs on any view model property change and recomputes the selected Guid from
        /// AudioSource. It writes the field rather than the property so it does not reassign
        /// AudioSource and trigger another change. InvokeAsync moves StateHasChanged onto the
        /// renderer's context, because the event can arrive from another thread.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (DerivedViewModel != null)
            {
                if (DerivedViewModel.AudioSource is NoInputIOPort)
                {
                    selectedSourceID = Guid.Empty;
                }
                else
                {
                    selectedSourceID = DerivedViewModel.AudioSource.Module.ModuleID;
                }
            }

            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }
        private string CheckIfSignalPresent(IIOPortInfo item)
        {
            string warning = string.Empty;

            if (!item.IsSignalPresent)
            {
                warning = "is-warning";
            }

            return warning;
        }

        /// <summary>
        /// Returns the localized "no input signal" text for a port that reports no signal, and an
        /// empty string otherwise, which leaves the title attribute blank.
        /// </summary>
        private string TooltipSignalPresent(IIOPortInfo item)
        {
            string warning = string.Empty;
            if (!item.IsSignalPresent)
            {
                warning = SharedLocalizer.GetLocalizedHtmlString("NoCaptureInputSignalDetected");
            }
            return warning;
        }

        /// <summary>
        /// This is a flag test: it returns "warning-box" only when every bit of propertyToCheck is
        /// set in WarningProperties, and an empty string otherwise.
        /// </summary>
        private string CheckIfWarning(WarningPropertyForHeadphone propertyToCheck)
        {
            string warning = string.Empty;
            if ((DerivedViewModel.WarningProperties & propertyToCheck) == propertyToCheck)
            {
                warning = "warning-box";
            }

            return warning;
        }

        private string ToolTipIfWarning(WarningPropertyForHeadphone propertyToCheck, bool isShared = false)
        {
            string tooltip = string.Empty;
            if ((DerivedViewModel.WarningProperties &
                propertyToCheck) == propertyToCheck
                && propertyToCheck == WarningPropertyForHeadphone.InputSignal_NoPresent)
            {
                tooltip = SharedLocalizer.GetLocalizedHtmlString("NoCaptureInputSignalDetected");
            }

            return tooltip;
        }
    }
}
