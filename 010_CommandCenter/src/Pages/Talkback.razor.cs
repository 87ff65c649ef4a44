/*
 * Renders the talkback part of the tally page: an enable switch, a read-only outbound stream, an
 * editable inbound stream, and a collapsible block with the RTSP port and the LAN interface
 * choice. Every control binds directly to the injected talkback view model. The page re-renders
 * whenever that model raises PropertyChanged, which OnInitializedAsync subscribes to and Dispose
 * removes. Validation is shown by testing the view model's InvalidProperties flags. The
 * CheckIfInvalid overloads return the Bootstrap is-invalid class, and the ToolTipIfInvalid
 * overloads return a localized message from either the shared localizer or the page's own, for the
 * first matching flag.
 */
using CommandCenter.Data;
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    /// <summary>
    /// This component carries no route or Authorize attribute. It is shown as a child inside
    /// TallyTalkback, which supplies the route and the authorization.
    /// </summary>
    public class Talkback : ComponentBase, IDisposable
    {
        [Inject]
        private ISettingsObserver settingsObserver { get; set; }
        [Inject]
        private ITalkbackViewModel talkbackViewModel { get; set; }
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        [Inject]
        private IStringLocalizer<Pages.TallyTalkback> localizer { get; set; }
        [Parameter]
        public Streamer<TalkbackStreamSettings> TalkbackStreamer { get; set; }


        #region Properties
        /// <summary>
        /// Text for Lan1 next to the select.
        /// </summary>
        public string Lan1IpAddress => settingsObserver.Settings.EthernetInterface1.Ipv4Address == string.Empty ? "(Not assigned)" : $"({settingsObserver.Settings.EthernetInterface1.Ipv4Address})";
        /// <summary>
        /// Text for Lan2 next to the select.
        /// </summary>
        public string Lan2IpAddress => settingsObserver.Settings.EthernetInterface2.Ipv4Address == string.Empty ? "(Not assigned)" : $"({settingsObserver.Settings.EthernetInterface2.Ipv4Address})";
        #endregion

        /// <summary>
        /// Sequence numbers are fixed per source position so the renderer can match nodes between
        /// renders. A new node must take a number not already used in this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This list is rebuilt on every render, and its order matters. The list overloads stop
            // at the first flag that is set, so when both flags are set the field's tooltip shows
            // the multicast message.
            var inboundChecks = new List<InvalidPropertyForStreamers>
            {
                InvalidPropertyForStreamers.MulticastAddress,
                InvalidPropertyForStreamers.MissingRTSPPrefix
            };

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "align-items-center mt-3");

            // Title with the enable switch
            builder.OpenElement(2, "h2");
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "align-middle pt-2 d-inline-block");
            builder.AddContent(5, localizer["TalkbackTitle"].Value);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\r\n        ");
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "form-check-inline form-switch align-middle");
            builder.OpenElement(9, "input");
            builder.AddAttribute(10, "type", "checkbox");
            builder.AddAttribute(11, "name", "IsEnabled");
            builder.AddAttribute(12, "class", "clickable form-check-input");
            builder.AddAttribute(13, "id", "IsEnabled");
            // The enable switch writes IsTalkbackEnabled through the binder on change. The
            // disabled state of every other control below is derived from that one property on the
            // next render.
            builder.AddAttribute(14, "checked", BindConverter.FormatValue(talkbackViewModel.IsTalkbackEnabled));
            builder.AddAttribute(15, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => talkbackViewModel.IsTalkbackEnabled = value, talkbackViewModel.IsTalkbackEnabled));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n\r\n    ");

            // Outbound stream (read only)
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "row");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-xl-4");
            builder.OpenElement(21, "label");
            builder.AddAttribute(22, "for", "OutboundStream");
            builder.AddContent(23, localizer["Outbound"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(24, "\r\n        ");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-xl-6");
            builder.OpenElement(27, "input");
            builder.AddAttribute(28, "class", "form-control");
            builder.AddAttribute(29, "type", "text");
            builder.AddAttribute(30, "name", "OutboundStream");
            // The disabled attribute is always present, so the user cannot edit this field and the
            // binder below is never triggered from the page. The shown text changes only when the
            // view model's TalkbackOutStream changes and the page re-renders.
            builder.AddAttribute(31, "disabled", "disabled");
            builder.AddAttribute(32, "value", BindConverter.FormatValue(talkbackViewModel.TalkbackOutStream));
            builder.AddAttribute(33, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => talkbackViewModel.TalkbackOutStream = value, talkbackViewModel.TalkbackOutStream));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n    ");

            // Inbound stream
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "row");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "col-xl-4");
            builder.OpenElement(39, "label");
            builder.AddAttribute(40, "for", "InboundStream");
            builder.AddContent(41, localizer["Inbound"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n        ");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "col-xl-6");
            builder.OpenElement(45, "input");
            // While talkback is off, the inbound stream, the RTSP port and the LAN select are all
            // locked. They still show the view model's current values.
            builder.AddAttribute(46, "disabled", !talkbackViewModel.IsTalkbackEnabled);
            // For example, with MissingRTSPPrefix set the class becomes "form-control is-invalid".
            // With neither listed flag set it is "form-control " with a trailing space.
            builder.AddAttribute(47, "class", "form-control " + CheckIfInvalid(inboundChecks));
            // Passing true makes the message come from the shared localizer, keyed by the enum
            // name of the first matching flag.
            builder.AddAttribute(48, "title", ToolTipIfInvalid(inboundChecks, true));
            builder.AddAttribute(49, "type", "text");
            builder.AddAttribute(50, "name", "InboundStream");
            builder.AddAttribute(51, "value", BindConverter.FormatValue(talkbackViewModel.TalkbackInStream));
            builder.AddAttribute(52, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => talkbackViewModel.TalkbackInStream = value, talkbackViewModel.TalkbackInStream));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n    ");

            // Toggle for the advanced settings
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "row mt-2");
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "col-xl-4 d-flex");
            // The arrow and the label text both toggle the same #advancedSettings block through
            // Bootstrap data attributes. Expansion is handled by Bootstrap in the browser, and no
            // field in this component tracks it.
            builder.AddMarkupContent(58, "<a class=\"toggle-arrow me-1 collapsed\" data-bs-toggle=\"collapse\" data-bs-target=\"#advancedSettings\" aria-expanded=\"false\" aria-controls=\"advancedSettings\" role=\"button\"></a>\r\n            ");
            builder.OpenElement(59, "span");
            builder.AddAttribute(60, "role", "button");
            builder.AddAttribute(61, "class", "pt-1");
            builder.AddAttribute(62, "data-bs-toggle", "collapse");
            builder.AddAttribute(63, "data-bs-target", "#advancedSettings");
            builder.AddAttribute(64, "aria-expanded", "false");
            builder.AddAttribute(65, "aria-controls", "advancedSettings");
            builder.AddContent(66, localizer["AdvancedBtn"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(67, "\r\n    ");

            // Advanced settings
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "collapse");
            builder.AddAttribute(70, "id", "advancedSettings");

            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "row");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "col-xl-4");
            builder.OpenElement(75, "label");
            builder.AddAttribute(76, "for", "RtspPort");
            builder.AddContent(77, localizer["RTSP"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(78, "\r\n            ");
            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "col-xl-6");
            builder.OpenElement(81, "input");
            builder.AddAttribute(82, "disabled", !talkbackViewModel.IsTalkbackEnabled);
            builder.AddAttribute(83, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.RTSPPort));
            // Passing false makes the message come from the page's own localizer, keyed by the
            // enum name RTSPPort with no format arguments.
            builder.AddAttribute(84, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.RTSPPort, false));
            builder.AddAttribute(85, "type", "number");
            builder.AddAttribute(86, "maxlength", "5");
            builder.AddAttribute(87, "size", "4");
            // min and max pass the view model's port range to the browser's number input. The
            // is-invalid display still depends only on the view model's flags.
            builder.AddAttribute(88, "min", talkbackViewModel.MinRTSPPort);
            builder.AddAttribute(89, "max", talkbackViewModel.MaxRTSPPort);
            builder.AddAttribute(90, "id", "RtspPort");
            // InvariantCulture is used for both formatting and parsing, so the port text is the
            // same whatever culture the UI runs in.
            builder.AddAttribute(91, "value", BindConverter.FormatValue(talkbackViewModel.RtspPort, CultureInfo.InvariantCulture));
            builder.AddAttribute(92, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => talkbackViewModel.RtspPort = value, talkbackViewModel.RtspPort, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(93, "\r\n        ");

            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "row");
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "col-xl-4");
            builder.OpenElement(98, "label");
            builder.AddAttribute(99, "for", "RTSPPort");
            builder.AddContent(100, localizer["LanSelect"].Value);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(101, "\r\n            ");
            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "col-xl-6");
            builder.OpenElement(104, "select");
            builder.AddAttribute(105, "disabled", !talkbackViewModel.IsTalkbackEnabled);
            builder.AddAttribute(106, "class", "form-select");
            builder.AddAttribute(107, "name", "LanID");
            // The enum value is formatted as its name, and the option values below are written
            // from the same enum. The binder can therefore parse the chosen option's name back
            // into a NetworkInterfaceId.
            builder.AddAttribute(108, "value", BindConverter.FormatValue<NetworkInterfaceId>(talkbackViewModel.SelectedLan));
            builder.AddAttribute(109, "onchange", EventCallback.Factory.CreateBinder<NetworkInterfaceId>(this, (NetworkInterfaceId value) => talkbackViewModel.SelectedLan = value, talkbackViewModel.SelectedLan));
            builder.SetUpdatesAttributeName("value");
            builder.OpenElement(110, "option");
            builder.AddAttribute(111, "value", NetworkInterfaceId.Lan1);
            builder.AddContent(112, NetworkInterfaceId.Lan1.ToString());
            builder.AddContent(113, " ");
            builder.AddContent(114, Lan1IpAddress);
            builder.CloseElement();
            builder.AddMarkupContent(115, "\r\n                    ");
            builder.OpenElement(116, "option");
            builder.AddAttribute(117, "value", NetworkInterfaceId.Lan2);
            builder.AddContent(118, NetworkInterfaceId.Lan2.ToString());
            builder.AddContent(119, " ");
            builder.AddContent(120, Lan2IpAddress);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // This is the component's only subscription, and Dispose removes it.
            talkbackViewModel.PropertyChanged += OnPropertyChangedHandler;
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Event handler for talkback view model property changes.
        /// </summary>
        private async void OnPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // View-model events can arrive outside the renderer's dispatcher, so InvokeAsync moves
            // StateHasChanged onto it. Any property change re-renders the whole component.
            await InvokeAsync(() => { StateHasChanged(); });
        }

        /// <summary>
        /// Helper utility for determining if (and which) bootstrap class to apply to the HTML element.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            string returnValue = string.Empty;
            // The bit test is true only when every bit of propertyToCheck is set in
            // InvalidProperties. For example, with MulticastAddress and RTSPPort set, checking
            // RTSPPort yields "is-invalid". A flag whose value is zero would always match.
            if ((talkbackViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                returnValue = "is-invalid";
            }
            return returnValue;
        }
        /// <summary>
        /// Helper utility for determining if (and which) tool tip to render on submit.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string toolTip = string.Empty;
            if ((talkbackViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    // Shared messages are looked up by the enum name with no format arguments.
                    toolTip = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    // The page localizer is called with an empty argument array, so its message is
                    // not given any values to format in.
                    toolTip = localizer[propertyToCheck.ToString(), Array.Empty<object>()];
                }
            }
            return toolTip;
        }
        /// <summary>
        /// Helper utility for determining if (and which) bootstrap class to apply to the HTML element.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            // Returns is-invalid as soon as any listed flag is set, and an empty string for an
            // empty list or when no flag matches.
            string returnValue = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((talkbackViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    returnValue = "is-invalid";
                    break;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Helper utility for determining if (and which) tool tip to render on submit.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            // Only the first set flag in list order contributes a message. Later flags are not
            // looked at once one matches.
            string toolTip = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((talkbackViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        // Only BasePort_OutOfRange needs a range. It passes MinTalkbackBasePort
                        // and MaxStreamingBasePort as the two format arguments, and every other
                        // flag uses the plain shared string.
                        toolTip = propertyToCheck == InvalidPropertyForStreamers.BasePort_OutOfRange ? SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), talkbackViewModel.MinTalkbackBasePort, talkbackViewModel.MaxStreamingBasePort) : SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                        break;
                    }

                    // Reached only when isShared is false: the page localizer is keyed by the enum
                    // name with no arguments.
                    toolTip = localizer[propertyToCheck.ToString(), Array.Empty<object>()];
                    break;
                }
            }
            return toolTip;
        }

        /// <summary>
        /// The handler is removed before the view model is disposed, and the reference is then
        /// dropped.
        /// </summary>
        public void Dispose()
        {
            talkbackViewModel.PropertyChanged -= OnPropertyChangedHandler;
            talkbackViewModel.Dispose();
            talkbackViewModel = null;
        }
    }
}
