/*
 * Renders the editable settings panel for one processor source: the input port, the capture
 * frame-rate divider, the scaling, pivot and flip selects, and sliders for opacity, brightness,
 * contrast, hue and saturation. Each row is built by RenderRow around a control fragment from
 * SelectControl, FrameRateControl or RangeControl. Every control binds two ways: the current
 * view-model value is formatted into the value attribute, and the change event's CreateBinder
 * parses the new value and writes it back through a setter. PropertyChanged from DerivedViewModel
 * then triggers a re-render. When the owning processor follows single-source settings, the
 * scaling, pivot and flip selects and all sliders are disabled, while the input and frame rate
 * stay editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;

namespace CommandCenter.Pages
{
    public class ProcessorSourceSettings : SettingsBaseView<ProcessorSourceViewModel>
    {
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }

        [Inject]
        private IStringLocalizer<Processor> localizer { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");
            // Without a view model only the empty container is rendered. The handler subscription
            // in OnInitializedAsync applies the same guard.
            if (DerivedViewModel != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "col-xl-12 pt-2");
                builder.OpenElement(6, "h2");
                builder.AddContent(7, $"{(string)localizer["VideoSource"]} {DerivedViewModel.CosmeticOrderString}");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // The input select fires on "oninput", so a choice applies immediately. Its option
                // values are port indexes as strings, which SelectedSourceIndex maps back to an
                // AvailableSources entry.
                RenderRow(builder, 10, HtmlText("Input"),
                    SelectControl("inputSource", false, "oninput", SelectedSourceIndex, value => SelectedSourceIndex = value,
                        DerivedViewModel.AvailableSources.Select(sourceData => (sourceData.PortIndex.ToString(), sourceData.PortName))));

                RenderRow(builder, 11, (string)localizer["CaptureRate"], FrameRateControl());

                // EnumOptions pairs each value with a label key by position. Here values "0" to
                // "4" get the texts "ScalingEnum0" to "ScalingEnum4", and the chosen value is cast
                // to ScalingType.
                RenderRow(builder, 12, HtmlText("Scaling"),
                    SelectControl("ScalingType", IsProcessorFIS, "onchange", ScalingIndex, value => ScalingIndex = value,
                        EnumOptions("ScalingEnum", "0", "1", "2", "3", "4")));

                // The option values are the strings shown, not positions. Choosing "180" passes
                // 180 to PivotIndex, which casts it straight to Pivot, while its label comes from
                // the position key "PivotEnum2".
                RenderRow(builder, 13, HtmlText("Pivot"),
                    SelectControl("Pivot", IsProcessorFIS, "onchange", PivotIndex, value => PivotIndex = value,
                        EnumOptions("PivotEnum", "0", "90", "180", "270")));

                RenderRow(builder, 14, HtmlText("Flip"),
                    SelectControl("Flip", IsProcessorFIS, "onchange", FlipIndex, value => FlipIndex = value,
                        EnumOptions("FlipEnum", "0", "1", "2", "3")));

                // The row label embeds the current value, so it updates on each re-render after
                // the slider changes.
                RenderRow(builder, 15, $"{(string)localizer["Opacity"]} {DerivedViewModel.SourceOpacityPercentage} %",
                    RangeControl("OpacityRange", DerivedViewModel.MinOpacityPercentage, DerivedViewModel.MaxOpacityPercentage,
                        DerivedViewModel.SourceOpacityPercentage, value => DerivedViewModel.SourceOpacityPercentage = value));

                RenderRow(builder, 16, $"{(string)localizer["Brightness"]} {DerivedViewModel.Brightness}",
                    RangeControl("BrightnessRange", DerivedViewModel.MinBrightness, DerivedViewModel.MaxBrightness,
                        DerivedViewModel.Brightness, value => DerivedViewModel.Brightness = value));

                RenderRow(builder, 17, $"{(string)localizer["Contrast"]} {DerivedViewModel.Contrast}",
                    RangeControl("ContrastRange", DerivedViewModel.MinContrast, DerivedViewModel.MaxContrast,
                        DerivedViewModel.Contrast, value => DerivedViewModel.Contrast = value));

                RenderRow(builder, 18, $"{(string)localizer["Hue"]} {DerivedViewModel.Hue}",
                    RangeControl("HueRange", DerivedViewModel.MinHue, DerivedViewModel.MaxHue,
                        DerivedViewModel.Hue, value => DerivedViewModel.Hue = value));

                RenderRow(builder, 19, $"{(string)localizer["Saturation"]} {DerivedViewModel.Saturation}",
                    RangeControl("SaturationRange", DerivedViewModel.MinSaturation, DerivedViewModel.MaxSaturation,
                        DerivedViewModel.Saturation, value => DerivedViewModel.Saturation = value));
            }
            builder.CloseElement();
        }

        private string HtmlText(string key)
        {
            return (string)SharedLocalizer.GetLocalizedHtmlString(key);
        }

        /// <summary>
        /// The Select overload with an index supplies each value's position for the key suffix. The
        /// sequence is lazy, so the localizer is queried only when the fragment renders.
        /// </summary>
        private IEnumerable<(string Value, string Text)> EnumOptions(string keyPrefix, params string[] values)
        {
            return values.Select((value, index) => (value, HtmlText(keyPrefix + index)));
        }

        /// <summary>
        /// OpenRegion gives each row its own sequence-number space. That lets every row reuse the
        /// inner numbers 0–7, while the outer sequence argument must differ between rows for the
        /// diff to line them up.
        /// </summary>
        private void RenderRow(RenderTreeBuilder builder, int sequence, string label, RenderFragment control)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-xl-4");
            builder.AddContent(4, label);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-xl-8");
            builder.AddContent(7, control);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// CreateBinder converts the posted string to int and calls setValue.
        /// SetUpdatesAttributeName tells the renderer that this event updates "value", so the
        /// attribute is kept in sync with what the user picked.
        /// </summary>
        private RenderFragment SelectControl(string name, bool disabled, string changeEvent, int value, Action<int> setValue, IEnumerable<(string Value, string Text)> options) => builder =>
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", "form-select");
            builder.AddAttribute(2, "name", name);
            builder.AddAttribute(3, "id", "listbox");
            builder.AddAttribute(4, "disabled", disabled);
            builder.AddAttribute(5, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(6, changeEvent, EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            // Every option reuses sequence numbers 7–9; within a loop the diff matches options by
            // position.
            foreach (var option in options)
            {
                builder.OpenElement(7, "option");
                builder.AddAttribute(8, "value", option.Value);
                builder.AddContent(9, option.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        };

        private RenderFragment FrameRateControl() => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "input-group");
            builder.OpenElement(2, "input");
            // When the FrameRateDivider flag is set, the input gets the "is-invalid" class and a
            // localized tooltip; otherwise both are empty strings.
            builder.AddAttribute(3, "class", "form-control " + CheckIfInvalid(InvalidPropertyForSource.FrameRateDivider));
            builder.AddAttribute(4, "title", ToolTipIfInvalid(InvalidPropertyForSource.FrameRateDivider));
            builder.AddAttribute(5, "type", "number");
            builder.AddAttribute(6, "maxlength", "2");
            builder.AddAttribute(7, "size", "1");
            builder.AddAttribute(8, "min", DerivedViewModel.MinFrameRateDivider);
            builder.AddAttribute(9, "max", DerivedViewModel.MaxFrameRateDivider);
            // Formatting and parsing with the invariant culture keeps the number independent of
            // the user's culture settings.
            builder.AddAttribute(10, "value", BindConverter.FormatValue(DerivedViewModel.FrameRateDivider, CultureInfo.InvariantCulture));
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, value => DerivedViewModel.FrameRateDivider = value, DerivedViewModel.FrameRateDivider, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "class", "input-group-text");
            builder.AddContent(14, HtmlText("Frame"));
            builder.CloseElement();
            builder.CloseElement();
        };

        /// <summary>
        /// The slider is disabled under the same single-source condition as the transform selects.
        /// Its value is written back on "onchange", which a range input raises when the value is
        /// committed, not on every drag step.
        /// </summary>
        private RenderFragment RangeControl(string name, object min, object max, int value, Action<int> setValue) => builder =>
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "range");
            builder.AddAttribute(2, "class", "form-range");
            builder.AddAttribute(3, "name", name);
            builder.AddAttribute(4, "min", min);
            builder.AddAttribute(5, "max", max);
            builder.AddAttribute(6, "disabled", IsProcessorFIS);
            builder.AddAttribute(7, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        };

        bool IsProcessorFIS
        {
            get
            {
                // Returns true only when the source module's output is an AVProcessor whose
                // settings follow a single source.
                if (DerivedViewModel.SourceModule.Out != null)
                {
                    var processor = DerivedViewModel.SourceModule.Out as AVProcessor;
                    return (processor != null) && (processor.Settings.FollowSingleSourceSettings);
                }
                return false;
            }
        }

        int SelectedSourceIndex
        {
            get
            {
                return DerivedViewModel.SelectedSource.PortIndex;
            }
            set
            {
                // FirstOrDefault yields the default when no available source has the posted port
                // index.
                DerivedViewModel.SelectedSource = DerivedViewModel.AvailableSources.FirstOrDefault(m => m.PortIndex == value);
            }
        }

        int ScalingIndex
        {
            get
            {
                return (int)DerivedViewModel.Scaling;
            }
            set
            {
                DerivedViewModel.Scaling = (ScalingType)value;
            }
        }

        int PivotIndex
        {
            get
            {
                return (int)DerivedViewModel.Pivot;
            }
            set
            {
                DerivedViewModel.Pivot = (Pivot)value;
            }
        }

        int FlipIndex
        {
            get
            {
                return (int)DerivedViewModel.Flip;
            }
            set
            {
                DerivedViewModel.Flip = (Flip)value;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                // The subscription depends on DerivedViewModel already being set when
                // initialization runs.
                DerivedViewModel.PropertyChanged += OnPropertyChangedHandler;
            }
            await base.OnInitializedAsync();
        }

        private async void OnPropertyChangedHandler(object? sender, PropertyChangedEventArgs e)
        {
            // InvokeAsync moves StateHasChanged onto the renderer's dispatcher, because
            // PropertyChanged may arrive from another thread.
            await InvokeAsync(() =>
            {
                StateHasChanged();
            });
        }

        private string CheckIfInvalid(InvalidPropertyForSource propertyToCheck)
        {
            string invalidString = string.Empty;
            // InvalidProperties is tested as a bit set: the check passes only when every bit of
            // propertyToCheck is present. For example, FrameRateDivider combined with another
            // flag, checked against FrameRateDivider, gives "is-invalid".
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                invalidString = "is-invalid";
            }
            return invalidString;
        }

        private string ToolTipIfInvalid(InvalidPropertyForSource propertyToCheck)
        {
            string toolTip = string.Empty;
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                // The tooltip's resource key is the enum member's name, such as
                // "FrameRateDivider".
                toolTip = localizer[propertyToCheck.ToString()];
            }
            return toolTip;
        }
    }
}
