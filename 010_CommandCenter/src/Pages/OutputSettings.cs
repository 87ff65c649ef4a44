/*
 * Renders the editing panel for one output. Each control binds to the OutputViewModel supplied as
 * DerivedViewModel by the settings base view. The controls are an enable switch, a stream
 * selector, a follow-input-source toggle, a resolution list, a content-usage list, a fixed-latency
 * toggle with its number field, and a preview toggle. The two list selections and the enable
 * switch go through private properties that translate between option indexes or checkbox states
 * and view model values. Validation comes from the view model's InvalidProperties bit flags: each
 * control checks its own flag, adds the "is-invalid" class and shows a localized tooltip keyed by
 * the flag's name. Interlaced output and disabled VANC add "is-info" hints.
 */
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System.ComponentModel;
using System.Globalization;
using CommandCenter.Services;

namespace CommandCenter.Pages
{
    public class OutputSettings : SettingsBaseView<OutputViewModel>
    {
        /// <summary>
        /// Until DerivedViewModel is available, only a loading placeholder is emitted. Every
        /// property read further down dereferences it, so this early return must stay first.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (DerivedViewModel == null)
            {
                // Sequence 143 is outside the 0–142 range the full tree uses, so the placeholder
                // never collides with a real element during diffing.
                builder.AddMarkupContent(143, "<span>Loading...</span>");
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center");
            builder.OpenElement(4, "h2");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(7, DerivedViewModel.FixedName);
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n                ");
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "type", "checkbox");
            builder.AddAttribute(13, "name", "IsEnabled");
            builder.AddAttribute(14, "class", "clickable form-check-input");
            builder.AddAttribute(15, "id", "IsEnabled");
            // The switch shows the view model's actual IsEnabled state. Toggling it only requests
            // a Start or Stop through IsOutputEnabled, so the checkmark follows the module's state
            // rather than the click.
            builder.AddAttribute(16, "checked", BindConverter.FormatValue(IsOutputEnabled));
            builder.AddAttribute(17, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => IsOutputEnabled = value, IsOutputEnabled));
            // Marks "checked" as updated by the onchange binder, so the renderer keeps the DOM
            // checkbox in sync with the bound value.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n        ");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "row align-items-center");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col-xl-4");
            builder.AddContent(23, (string)localizer["OutputStreamSelector"]);
            builder.CloseElement();
            builder.AddMarkupContent(24, "\r\n            ");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-xl-8");
            builder.OpenElement(27, "select");
            // The stream selector turns red with a tooltip when the UnicastInUse flag is set in
            // InvalidProperties.
            builder.AddAttribute(28, "class", "form-select " + CheckIfInvalid(InvalidPropertyForOutput.UnicastInUse));
            builder.AddAttribute(29, "title", ToolTipIfInvalid(InvalidPropertyForOutput.UnicastInUse));
            builder.AddAttribute(30, "name", "OutputStreamSelector");
            builder.AddAttribute(31, "id", "listbox");
            builder.AddAttribute(32, "value", BindConverter.FormatValue(StreamIndex));
            // The select is bound to the option's position through StreamIndex, not to the
            // streamer object, because option values must be plain text.
            builder.AddAttribute(33, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => StreamIndex = value, StreamIndex));
            builder.SetUpdatesAttributeName("value");
            for (var i = 0; i < DerivedViewModel.Streamers.Count; i++)
            {
                builder.OpenElement(34, "option");
                // Each option's value is its index in Streamers, and StreamIndex's setter reads
                // the streamer back at that same index.
                builder.AddAttribute(35, "value", i);
                // An option shows an empty label when the streamer has no stream base settings,
                // since FriendlyName falls back to an empty string.
                builder.AddContent(36, FriendlyName(DerivedViewModel.Streamers[i]));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(37, "\r\n\r\n        ");

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "col-xl-12");
            builder.OpenElement(40, "input");
            builder.AddAttribute(41, "type", "checkbox");
            builder.AddAttribute(42, "name", "FollowInputSource");
            builder.AddAttribute(43, "class", "clickable form-check-input");
            builder.AddAttribute(44, "id", "FollowInputSource");
            builder.AddAttribute(45, "checked", BindConverter.FormatValue(DerivedViewModel.FollowInputSource));
            // Changing this checkbox disables the resolution selector below on the next render,
            // through its disabled attribute.
            builder.AddAttribute(46, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.FollowInputSource = value, DerivedViewModel.FollowInputSource));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n            ");
            builder.OpenElement(48, "label");
            builder.AddAttribute(49, "for", "FollowInputSource");
            builder.AddAttribute(50, "class", "form-check-label");
            builder.AddContent(51, (string)localizer["FollowInputSource"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(52, "\r\n\r\n        ");

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "row align-items-center mt-4");
            builder.OpenElement(55, "h2");
            builder.AddContent(56, (string)localizer["OutputSettings"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(57, "\r\n        ");

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "row align-items-center");
            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "col-xl-4");
            builder.AddContent(62, (string)localizer["Resolution"]);
            builder.CloseElement();
            builder.AddMarkupContent(63, "\r\n            ");
            builder.OpenElement(64, "div");
            builder.AddAttribute(65, "class", "col-xl-8");
            builder.OpenElement(66, "select");
            // Combines the interlaced info hint with the Exclusive12G invalid marker. Both can
            // apply at once, and their tooltips are joined with a space.
            builder.AddAttribute(67, "class", "form-select " + CheckIfInterlaced() + " " + CheckIfInvalid(InvalidPropertyForOutput.Exclusive12G));
            builder.AddAttribute(68, "title", ToolTipIfInterlaced() + " " + ToolTipIfInvalid(InvalidPropertyForOutput.Exclusive12G));
            builder.AddAttribute(69, "name", "Resolution");
            builder.AddAttribute(70, "id", "listbox");
            // The resolution selector is disabled while the output follows its input source.
            builder.AddAttribute(71, "disabled", DerivedViewModel.FollowInputSource);
            builder.AddAttribute(72, "value", BindConverter.FormatValue(DerivedViewModel.OutputResolution));
            // The resolution is bound as its literal string, matching the option values written
            // below, so no index translation is needed here.
            builder.AddAttribute(73, "oninput", EventCallback.Factory.CreateBinder(this, (string value) => DerivedViewModel.OutputResolution = value, DerivedViewModel.OutputResolution));
            builder.SetUpdatesAttributeName("value");
            for (var i = 0; i < DerivedViewModel.SupportedOuputResolutions.Count; i++)
            {
                builder.OpenElement(74, "option");
                // The option value and its visible text are the same resolution string, for
                // example "1080p25/29.97/30".
                builder.AddAttribute(75, "value", DerivedViewModel.SupportedOuputResolutions[i]);
                builder.AddContent(76, DerivedViewModel.SupportedOuputResolutions[i]);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(77, "\r\n        ");

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "col-xl-4");
            builder.OpenElement(82, "strong");
            builder.AddContent(83, (string)localizer["Include"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(84, "\r\n            ");
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "col-xl-8");
            builder.OpenElement(87, "select");
            // Shows an info hint when VANC is disabled for the chosen configuration. It marks the
            // field but does not block the selection.
            builder.AddAttribute(88, "class", "form-select " + CheckVancDisabled());
            builder.AddAttribute(89, "title", ToolTipIfVancDisabled());
            builder.AddAttribute(90, "name", "ContentUsage");
            builder.AddAttribute(91, "id", "listbox");
            builder.AddAttribute(92, "value", BindConverter.FormatValue(ContentTypeSelectionIndex));
            // The content usage is bound by position through ContentTypeSelectionIndex, because
            // OutputMode values are not strings.
            builder.AddAttribute(93, "oninput", EventCallback.Factory.CreateBinder(this, (int value) => ContentTypeSelectionIndex = value, ContentTypeSelectionIndex));
            builder.SetUpdatesAttributeName("value");
            for (var i = 0; i < DerivedViewModel.AvailableContentTypeUsages.Count; i++)
            {
                builder.OpenElement(94, "option");
                builder.AddAttribute(95, "value", i);
                // Each usage's enum member name serves as the localization key for its label.
                builder.AddContent(96, (string)localizer[DerivedViewModel.AvailableContentTypeUsages[i].ToString()]);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(97, "\r\n\r\n        ");

            builder.OpenElement(98, "div");
            builder.AddAttribute(99, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(100, "div");
            builder.AddAttribute(101, "class", "col-xl-12");
            builder.OpenElement(102, "input");
            builder.AddAttribute(103, "type", "checkbox");
            builder.AddAttribute(104, "name", "UseFixedLatency");
            builder.AddAttribute(105, "class", "clickable form-check-input");
            builder.AddAttribute(106, "id", "UseFixedLatency");
            builder.AddAttribute(107, "checked", BindConverter.FormatValue(DerivedViewModel.UseFixedLatency));
            builder.AddAttribute(108, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.UseFixedLatency = value, DerivedViewModel.UseFixedLatency));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(109, "\r\n                ");
            builder.OpenElement(110, "label");
            builder.AddAttribute(111, "for", "UseFixedLatency");
            builder.AddAttribute(112, "class", "form-check-label");
            builder.AddContent(113, (string)localizer["UseFixedLatency"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(114, "\r\n\r\n        ");

            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "col-xl-4");
            builder.OpenElement(119, "strong");
            builder.AddContent(120, (string)localizer["FixedLatency"]);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(121, "\r\n            ");
            builder.OpenElement(122, "div");
            builder.AddAttribute(123, "class", "col-xl-4");
            builder.OpenElement(124, "input");
            // The latency field is marked invalid when the FixedLatencyRange flag is set. The min
            // and max attributes below only guide the browser's number input.
            builder.AddAttribute(125, "class", "form-control " + CheckIfInvalid(InvalidPropertyForOutput.FixedLatencyRange));
            builder.AddAttribute(126, "title", ToolTipIfInvalid(InvalidPropertyForOutput.FixedLatencyRange));
            builder.AddAttribute(127, "type", "number");
            builder.AddAttribute(128, "size", "10");
            builder.AddAttribute(129, "min", DerivedViewModel.MinFixedLatency);
            builder.AddAttribute(130, "max", DerivedViewModel.MaxFixedLatency);
            // The field is disabled whenever UseFixedLatency is off, as computed by
            // FixedLatencyDisabled.
            builder.AddAttribute(131, "disabled", FixedLatencyDisabled);
            // Invariant culture keeps the integer's formatting and parsing independent of the
            // user's locale settings.
            builder.AddAttribute(132, "value", BindConverter.FormatValue(DerivedViewModel.FixedLatency, CultureInfo.InvariantCulture));
            builder.AddAttribute(133, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => DerivedViewModel.FixedLatency = value, DerivedViewModel.FixedLatency, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(134, "\r\n        ");

            builder.OpenElement(135, "div");
            builder.OpenElement(136, "input");
            builder.AddAttribute(137, "type", "checkbox");
            builder.AddAttribute(138, "class", "clickable form-check-input");
            builder.AddAttribute(139, "checked", BindConverter.FormatValue(DerivedViewModel.EnablePreview));
            builder.AddAttribute(140, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => DerivedViewModel.EnablePreview = value, DerivedViewModel.EnablePreview));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(141, "\r\n            ");
            builder.AddMarkupContent(142, "<span class=\"align-middle pt-2 d-inline-block\">Enable preview</span>");
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Finds the position of the current OutputMode in AvailableContentTypeUsages. If the mode
        /// is absent it returns 1. For example, with usages [A, B, C] and mode C it returns 2, and
        /// with mode D it returns 1.
        /// </summary>
        private int ContentTypeSelectionIndex
        {
            get
            {
                var itIs = 1;
                for (var i = 0; i < DerivedViewModel.AvailableContentTypeUsages.Count; i++)
                {
                    if (DerivedViewModel.AvailableContentTypeUsages[i] == DerivedViewModel.OutputMode)
                    {
                        return i;
                    }
                }
                return itIs;
            }
            // The value comes from an option index rendered from the same list, so it addresses an
            // existing entry as long as the list has not changed between render and input.
            set => DerivedViewModel.OutputMode = DerivedViewModel.AvailableContentTypeUsages[value];
        }

        private bool FixedLatencyDisabled => !DerivedViewModel.UseFixedLatency;

        /// <summary>
        /// Reading gives the view model's IsEnabled. Writing does not set IsEnabled; it sets
        /// UserAction to Start for true or Stop for false.
        /// </summary>
        private bool IsOutputEnabled
        {
            get
            {
                return DerivedViewModel.IsEnabled;
            }
            set
            {
                if (value) DerivedViewModel.UserAction = UserAction.Start;
                else DerivedViewModel.UserAction = UserAction.Stop;
            }
        }

        /// <summary>
        /// Finds the selected stream's position in Streamers by reference equality of IModule
        /// instances. It returns 0 when SelectedStream is not in the list, so the first option then
        /// appears selected.
        /// </summary>
        private int StreamIndex
        {
            get
            {
                for (var i = 0; i < DerivedViewModel.Streamers.Count; i++)
                {
                    if (DerivedViewModel.Streamers[i] == DerivedViewModel.SelectedStream)
                    {
                        return i;
                    }
                }
                return 0;
            }
            // Assigns the streamer at the chosen option index as the selected stream.
            set => DerivedViewModel.SelectedStream = DerivedViewModel.Streamers[value];
        }

        private async void OnPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Looks up the streamer's stream base settings and uses their FriendlyName. It returns an
        /// empty string when no settings are found.
        /// </summary>
        private string FriendlyName(IModule streamer)
        {
            var friendlyname = string.Empty;
            var itIs = StreamingProtocolSettingsBase.GetStreamBaseSettings(streamer);
            if (itIs != null)
                friendlyname = itIs.FriendlyName;
            return friendlyname;
        }

        /// <summary>
        /// Uses "is-info" here, while the Output card uses "is-info-Bottom" for the same interlaced
        /// state.
        /// </summary>
        private string CheckIfInterlaced()
        {
            var itIs = string.Empty;
            if (DerivedViewModel.IsInterlaced) itIs = "is-info";
            return itIs;
        }
        private string CheckVancDisabled()
        {
            var itIs = string.Empty;
            if (DerivedViewModel.IsVancDisabled) itIs = "is-info";
            return itIs;
        }
        private string ToolTipIfInterlaced()
        {
            var itIs = string.Empty;

            if (DerivedViewModel.IsInterlaced)
                itIs = localizer["WarningInterlacedQuality"];

            return itIs;
        }
        private string ToolTipIfVancDisabled()
        {
            var itIs = string.Empty;

            if (DerivedViewModel.IsVancDisabled)
                itIs = localizer["WarningVancFramerate"];

            return itIs;
        }

        /// <summary>
        /// Tests one bit-flag value against InvalidProperties. For example, if UnicastInUse and
        /// FixedLatencyRange are both set, calls for either of them return "is-invalid" and a call
        /// for Exclusive12G returns an empty string.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForOutput propertyToCheck)
        {
            var itIs = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                itIs = "is-invalid";
}
            return itIs;
        }

        /// <summary>
        /// Uses the same flag test as CheckIfInvalid and takes the tooltip text from the localizer,
        /// keyed by the flag's name, for example "FixedLatencyRange".
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForOutput propertyToCheck)
        {
            var itIs = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                itIs = localizer[propertyToCheck.ToString()];
}

            return itIs;
        }

        /// <summary>
        /// Strings resolve from the resources for the Output component, so both pages share one set
        /// of keys such as "OutputSettings".
        /// </summary>
        [Inject]
        private IStringLocalizer<Output> localizer { get; set; }
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
    }
}
