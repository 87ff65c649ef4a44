/*
 * Renders the settings panel for one analog audio capture port. The panel has an on/off switch, a
 * mute toggle shown as a speaker icon, and a gain slider with a dB readout. Each control is bound
 * two-way to the DerivedViewModel supplied by SettingsBaseView. The switch goes through
 * IsInputEnabled, which turns a toggle into a Start or Stop request. Mute and Gain are written to
 * the view model directly. The whole panel waits until DerivedViewModel exists.
 */
using System;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;

namespace CommandCenter.Pages;

public class AnalogAudioInputSettings : SettingsBaseView<AnalogAudioCaptureViewModel>, IDisposable
{
    [Inject]
    LocalizationService SharedLocalizer { get; set; }

    /// <summary>
    /// The getter reads the actual state from IsEnabled, but the setter never writes IsEnabled. It
    /// records a request in UserAction instead: true becomes Start and false becomes Stop. After
    /// the next render the switch shows whatever IsEnabled then reports, not the request itself.
    /// </summary>
    private bool IsInputEnabled
    {
        get { return DerivedViewModel.IsEnabled; }
        set
        {
            DerivedViewModel.UserAction = value switch
            {
                true => QUALETRO.Types.UserAction.Start,
                false => QUALETRO.Types.UserAction.Stop
            };
        }
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
    {
        // Until the base view supplies DerivedViewModel, nothing is rendered. Every binding below
        // dereferences it.
        if (DerivedViewModel is not null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-xl-12");
            builder.OpenElement(6, "h2");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(9, DerivedViewModel.PortName);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n                    ");
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "type", "checkbox");
            builder.AddAttribute(15, "name", "IsEnabled");
            builder.AddAttribute(16, "class", "clickable form-check-input");
            builder.AddAttribute(17, "id", "IsEnabled");
            builder.AddAttribute(18, "checked", Microsoft.AspNetCore.Components.BindConverter.FormatValue(IsInputEnabled));
            // CreateBinder turns the checkbox value into a bool and passes it through the
            // IsInputEnabled setter. Checking the box sends Start and unchecking it sends Stop.
            builder.AddAttribute(19, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => IsInputEnabled = __value, IsInputEnabled));
            // SetUpdatesAttributeName tells the renderer that the onchange binder updates
            // "checked". This keeps the DOM checkbox in step with the bound value after the event.
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(20, "\r\n        ");
            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "row mt-3 mb-1");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-xl-4");
            builder.OpenElement(25, "p");
            builder.AddContent(26, (string)SharedLocalizer.GetLocalizedHtmlString("Volume"));
            builder.AddMarkupContent(27, "\r\n                <br>\r\n                ");
            builder.OpenElement(28, "input");
            builder.AddAttribute(29, "type", "checkbox");
            builder.AddAttribute(30, "name", "IsMute");
            // The mute checkbox itself is hidden. Clicking its label, which holds the icon,
            // toggles it through for="IsMute". The binder then flips Mute, and the icon switches
            // between volume-mute.svg and volume-up.svg.
            builder.AddAttribute(31, "style", "display:none;");
            builder.AddAttribute(32, "id", "IsMute");
            builder.AddAttribute(33, "checked", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.Mute));
            builder.AddAttribute(34, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.Mute = __value, DerivedViewModel.Mute));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.AddMarkupContent(35, "\r\n                ");
            builder.OpenElement(36, "label");
            builder.AddAttribute(37, "for", "IsMute");
            builder.AddAttribute(38, "class", "form-label");
            builder.OpenElement(39, "img");
            builder.AddAttribute(40, "src", "edge/img/" + (DerivedViewModel.Mute ? "volume-mute.svg" : "volume-up.svg"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n            ");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "col-xl-8");
            builder.OpenElement(44, "label");
            builder.AddAttribute(45, "for", "volumeselect");
            builder.AddAttribute(46, "class", "form-label");
            // The readout shows CurrentGainInDb followed by " dB". This is a different property
            // from the Gain the slider binds to, so the readout changes only when the view model
            // updates CurrentGainInDb.
            builder.AddContent(47, DerivedViewModel.CurrentGainInDb);
            builder.AddContent(48, " ");
            builder.AddContent(49, "dB");
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n                ");
            builder.OpenElement(51, "input");
            builder.AddAttribute(52, "type", "range");
            builder.AddAttribute(53, "id", "volumeselect");
            builder.AddAttribute(54, "class", "form-range custom-range");
            // The slider is disabled while Mute is true. Its step, min and max come from GainStep,
            // MinGain and MaxGain on the view model.
            builder.AddAttribute(55, "disabled", DerivedViewModel.Mute);
            builder.AddAttribute(56, "step", DerivedViewModel.GainStep);
            builder.AddAttribute(57, "min", DerivedViewModel.MinGain);
            builder.AddAttribute(58, "max", DerivedViewModel.MaxGain);
            builder.AddAttribute(59, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.Gain));
            // Binding on oninput instead of onchange writes Gain on every slider movement, not
            // just on release. SetUpdatesAttributeName("value") then keeps the slider position
            // matched to Gain.
            builder.AddAttribute(60, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.Gain = __value, DerivedViewModel.Gain));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
