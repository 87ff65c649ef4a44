/*
 * Renders an editable settings panel for one RTSP streamer. It reads the settings from
 * DerivedViewModel, which comes from SettingsBaseView, and writes user edits straight back into it
 * through Blazor change binders. BuildRenderTree draws an enable switch, eight audio channel pair
 * radios, and stream fields for base port, name, network interface, RTSP port, stream name, time
 * to live, routing scheme and multicast options. Most text and number fields take their CSS class
 * and tooltip from the view model's InvalidProperties flags through the CheckIfInvalid and
 * ToolTipIfInvalid helpers, so flags raised by the view model appear on the next render. Small
 * private properties adapt view model values to the shapes the controls bind to.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using Radzen;
using Radzen.Blazor;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
namespace CommandCenter.Pages
{
    /// <summary>
    /// Page component for the RTSP streamer settings, typed to StreamerRTSPViewModel so
    /// DerivedViewModel exposes the RTSP specific properties used throughout the markup below.
    /// </summary>
    public class StreamerRTSPSettings : SettingsBaseView<StreamerRTSPViewModel>, IDisposable
    {
        /// <summary>
        /// Builds the whole panel by hand; the integer passed to each builder call is a sequence
        /// number that Blazor's diffing uses to match elements between renders, so each call site
        /// keeps a fixed, increasing number rather than a computed one.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Guard so that nothing is emitted, not even the outer container, while the view model
            // is not yet assigned; every later line dereferences DerivedViewModel without further
            // checks.
            if (DerivedViewModel != null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "container-fluid maxWidthPanel");

                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "col-xl-12");
                __builder.OpenElement(6, "h2");
                __builder.OpenElement(7, "span");
                __builder.AddAttribute(8, "class", "align-middle pt-2 d-inline-block");
                __builder.AddContent(9, (string)localizer["Title"]);
                __builder.CloseElement();
                __builder.AddMarkupContent(10, " ");
                __builder.OpenElement(11, "span");
                __builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
                __builder.OpenElement(13, "input");
                __builder.AddAttribute(14, "type", "checkbox");
                __builder.AddAttribute(15, "name", "IsEnabled");
                __builder.AddAttribute(16, "class", "clickable form-check-input");
                __builder.AddAttribute(17, "id", "IsEnabled");
                // The switch's checked state mirrors DerivedViewModel.IsEnabled on every render;
                // passing a null culture is fine because a bool needs no culture specific
                // formatting.
                __builder.AddAttribute(18, "checked", BindConverter.FormatValue(DerivedViewModel.IsEnabled, (CultureInfo)null));
                // The binder hands the parsed checkbox value to the lambda, which writes it into
                // the view model; the third argument is the current value, used by the binder as
                // the existing value.
                __builder.AddAttribute(19, "onchange", EventCallback.Factory.CreateBinder(this, (bool __value) => DerivedViewModel.IsEnabled = __value, DerivedViewModel.IsEnabled, (CultureInfo)null));
                // Tells the renderer that the onchange event updates the checked attribute, so the
                // diff keeps the browser's checkbox state in step with the view model.
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                // HasFlag tests whether the PCM incompatibility bit is set among possibly several
                // invalid bits, so this banner appears whenever that bit is present regardless of
                // other validation errors.
                if (DerivedViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
                {
                    // Emitted as a fixed markup block, so the message text is not passed through
                    // either localizer, unlike the other labels on this panel.
                    __builder.AddMarkupContent(20, "<div class=\"row align-items-center mt-1 mb-3\"><div class=\"col-xl-12\"><span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span></div></div>");
                }

                __builder.OpenElement(21, "div");
                __builder.AddAttribute(22, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(23, "div");
                __builder.AddAttribute(24, "class", "col-xl-12");
                __builder.OpenElement(25, "b");
                __builder.AddContent(26, (string)SharedLocalizer.GetLocalizedHtmlString("Audio"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(27, "div");
                __builder.AddAttribute(28, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(29, "div");
                __builder.AddAttribute(30, "class", "col-xl-4");
                __builder.AddContent(31, (string)SharedLocalizer.GetLocalizedHtmlString("AudioSelection"));
                __builder.CloseElement();
                __builder.OpenElement(32, "div");
                __builder.AddAttribute(33, "class", "col-xl-8");
                __builder.OpenElement(34, "div");
                __builder.AddAttribute(35, "class", "row gx-0");
                // Each pair radio gets its own sequence number because AddAudioPairRadio opens a
                // region; the isChecked argument comes from the matching view model bool, and the
                // two lambdas route the radio's value and change through the matching
                // AudioPairNFlag property.
                AddAudioPairRadio(__builder, 36, "FirstPairSelected", "1-2", DerivedViewModel.FirstAudioPairSelected, () => AudioPair1Flag, __value => AudioPair1Flag = __value);
                AddAudioPairRadio(__builder, 37, "SecondPairSelected", "3-4", DerivedViewModel.SecondAudioPairSelected, () => AudioPair2Flag, __value => AudioPair2Flag = __value);
                AddAudioPairRadio(__builder, 38, "ThirdPairSelected", "5-6", DerivedViewModel.ThirdAudioPairSelected, () => AudioPair3Flag, __value => AudioPair3Flag = __value);
                AddAudioPairRadio(__builder, 39, "FourthPairSelected", "7-8", DerivedViewModel.FourthAudioPairSelected, () => AudioPair4Flag, __value => AudioPair4Flag = __value);
                __builder.CloseElement();
                // The eight pairs are split into two rows of four; each radio uses a col-xl-3
                // column, so four of them fill one twelve-column row.
                __builder.OpenElement(40, "div");
                __builder.AddAttribute(41, "class", "row gx-0");
                AddAudioPairRadio(__builder, 42, "FifthPairSelected", "9-10", DerivedViewModel.FifthAudioPairSelected, () => AudioPair5Flag, __value => AudioPair5Flag = __value);
                AddAudioPairRadio(__builder, 43, "SixthPairSelected", "11-12", DerivedViewModel.SixthAudioPairSelected, () => AudioPair6Flag, __value => AudioPair6Flag = __value);
                AddAudioPairRadio(__builder, 44, "SeventhPairSelected", "13-14", DerivedViewModel.SeventhAudioPairSelected, () => AudioPair7Flag, __value => AudioPair7Flag = __value);
                AddAudioPairRadio(__builder, 45, "EightPairSelected", "15-16", DerivedViewModel.EightAudioPairSelected, () => AudioPair8Flag, __value => AudioPair8Flag = __value);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(46, "div");
                __builder.AddAttribute(47, "class", "row align-items-center mt-3 mb-1");
                __builder.OpenElement(48, "div");
                __builder.AddAttribute(49, "class", "col-xl-12");
                __builder.OpenElement(50, "b");
                __builder.AddContent(51, (string)SharedLocalizer.GetLocalizedHtmlString("StreamSettings"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(54, "div");
                __builder.AddAttribute(55, "class", "col-xl-4");
                __builder.AddContent(56, (string)SharedLocalizer.GetLocalizedHtmlString("Baseport"));
                __builder.CloseElement();
                __builder.OpenElement(57, "div");
                __builder.AddAttribute(58, "class", "col-xl-8");
                __builder.OpenElement(59, "input");
                // The class is "form-control " followed by "is-invalid" when any of the three base
                // port flags is set, or by an empty string otherwise, which leaves a plain form
                // control.
                __builder.AddAttribute(60, "class", "form-control " + CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.BasePort_BadGranularity, InvalidPropertyForStreamers.BasePort_OutOfRange }));
                // The tooltip comes from the first of the three flags that is set, in list order,
                // from the shared localizer; for BasePort_OutOfRange the message is formatted with
                // the view model's minimum and maximum base ports.
                __builder.AddAttribute(61, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.BasePort_BadGranularity, InvalidPropertyForStreamers.BasePort_OutOfRange }, true));
                __builder.AddAttribute(62, "type", "number");
                // The min, max and step attributes only guide the browser's number control; the
                // invalid styling above depends solely on the flags in
                // DerivedViewModel.InvalidProperties.
                __builder.AddAttribute(63, "min", (object)DerivedViewModel.MinStreamingBasePort);
                __builder.AddAttribute(64, "max", (object)DerivedViewModel.MaxStreamingBasePort);
                __builder.AddAttribute(65, "step", (object)DerivedViewModel.StreamingRTSPBasePortGranularity);
                __builder.AddAttribute(66, "id", "BasePort");
                __builder.AddAttribute(67, "value", BindConverter.FormatValue(DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
                // Invariant culture is used for both formatting and parsing, so the port number is
                // written and read with the same digits and separators whatever the UI culture is.
                __builder.AddAttribute(68, "onchange", EventCallback.Factory.CreateBinder(this, (int __value) => DerivedViewModel.BasePort = __value, DerivedViewModel.BasePort, CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(69, "div");
                __builder.AddAttribute(70, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(71, "div");
                __builder.AddAttribute(72, "class", "col-xl-4");
                __builder.AddContent(73, (string)SharedLocalizer.GetLocalizedHtmlString("Name"));
                __builder.CloseElement();
                __builder.OpenElement(74, "div");
                __builder.AddAttribute(75, "class", "col-xl-8");
                __builder.OpenElement(76, "input");
                // Marks the name field invalid when either the empty name flag or the invalid
                // character flag is set; the tooltip below picks the first set flag in the same
                // order.
                __builder.AddAttribute(77, "class", "form-control " + CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar }));
                __builder.AddAttribute(78, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar }, true));
                __builder.AddAttribute(79, "type", "text");
                __builder.AddAttribute(80, "size", "15");
                __builder.AddAttribute(81, "id", "FriendlyName");
                __builder.AddAttribute(82, "value", BindConverter.FormatValue(DerivedViewModel.FriendlyName, (CultureInfo)null));
                __builder.AddAttribute(83, "onchange", EventCallback.Factory.CreateBinder(this, (string __value) => DerivedViewModel.FriendlyName = __value, DerivedViewModel.FriendlyName, (CultureInfo)null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(84, "div");
                __builder.AddAttribute(85, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(86, "div");
                __builder.AddAttribute(87, "class", "col-xl-4");
                __builder.AddContent(88, (string)SharedLocalizer.GetLocalizedHtmlString("NetworkInterface"));
                __builder.CloseElement();
                __builder.OpenElement(89, "div");
                __builder.AddAttribute(90, "class", "col-xl-8");
                // Child component bound two ways: it receives the current interface as a parameter
                // and reports a new choice through the Changed callback, which writes it back into
                // DerivedViewModel.
                __builder.OpenComponent<NetworkIntefaceSelector>(91);
                __builder.AddAttribute(92, "SelectedNetworkInterface", (object)DerivedViewModel.SelectedNetworkInterface);
                __builder.AddAttribute(93, "SelectedNetworkInterfaceChanged", EventCallback.Factory.Create<NetworkInterfaceViewModel>(this, (NetworkInterfaceViewModel __value) => DerivedViewModel.SelectedNetworkInterface = __value));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(94, "div");
                __builder.AddAttribute(95, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(96, "div");
                __builder.AddAttribute(97, "class", "col-xl-4");
                __builder.AddContent(98, (string)localizer["RTSPPortStr"]);
                __builder.CloseElement();
                __builder.OpenElement(99, "div");
                __builder.AddAttribute(100, "class", "col-xl-8");
                __builder.OpenElement(101, "input");
                // Single flag overload: the RTSP port field is invalid only when the RTSPPort bit
                // is set in InvalidProperties.
                __builder.AddAttribute(102, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.RTSPPort));
                // Without the isShared argument the tooltip text is looked up in the page specific
                // localizer under the enum name "RTSPPort", not in the shared localizer used by
                // most other fields.
                __builder.AddAttribute(103, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.RTSPPort));
                __builder.AddAttribute(104, "type", "number");
                __builder.AddAttribute(105, "maxlength", "5");
                __builder.AddAttribute(106, "size", "4");
                __builder.AddAttribute(107, "min", (object)DerivedViewModel.MinRTSPPort);
                __builder.AddAttribute(108, "max", (object)DerivedViewModel.MaxRTSPPort);
                __builder.AddAttribute(109, "id", "RtspPort");
                __builder.AddAttribute(110, "value", BindConverter.FormatValue(DerivedViewModel.RTSPPort, CultureInfo.InvariantCulture));
                __builder.AddAttribute(111, "onchange", EventCallback.Factory.CreateBinder(this, (int __value) => DerivedViewModel.RTSPPort = __value, DerivedViewModel.RTSPPort, CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(112, "div");
                __builder.AddAttribute(113, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(114, "div");
                __builder.AddAttribute(115, "class", "col-xl-4");
                __builder.AddContent(116, (string)SharedLocalizer.GetLocalizedHtmlString("StreamName"));
                __builder.CloseElement();
                __builder.OpenElement(117, "div");
                __builder.AddAttribute(118, "class", "col-xl-8");
                __builder.OpenElement(119, "input");
                // Both path suffix flags are checked here; if both are set, the tooltip shows the
                // message for PathSuffix_AlreadyInUse because it comes first in the list.
                __builder.AddAttribute(120, "class", "form-control " + CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.PathSuffix_AlreadyInUse, InvalidPropertyForStreamers.PathSuffix_InvalidChar }));
                __builder.AddAttribute(121, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.PathSuffix_AlreadyInUse, InvalidPropertyForStreamers.PathSuffix_InvalidChar }, true));
                __builder.AddAttribute(122, "type", "text");
                __builder.AddAttribute(123, "size", "10");
                // The maximum input length comes from the view model, so the limit shown in the
                // browser follows whatever PathSuffixMaxLength reports.
                __builder.AddAttribute(124, "maxlength", (object)DerivedViewModel.PathSuffixMaxLength);
                __builder.AddAttribute(125, "id", "PathSuffix");
                __builder.AddAttribute(126, "value", BindConverter.FormatValue(DerivedViewModel.PathSuffix, (CultureInfo)null));
                __builder.AddAttribute(127, "onchange", EventCallback.Factory.CreateBinder(this, (string __value) => DerivedViewModel.PathSuffix = __value, DerivedViewModel.PathSuffix, (CultureInfo)null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(128, "div");
                __builder.AddAttribute(129, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(130, "div");
                __builder.AddAttribute(131, "class", "col-xl-4");
                __builder.AddContent(132, (string)SharedLocalizer.GetLocalizedHtmlString("TimeToLiveStr"));
                __builder.CloseElement();
                __builder.OpenElement(133, "div");
                __builder.AddAttribute(134, "class", "col-xl-8");
                __builder.OpenElement(135, "input");
                __builder.AddAttribute(136, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.TimeToLive));
                __builder.AddAttribute(137, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.TimeToLive, true));
                __builder.AddAttribute(138, "type", "number");
                __builder.AddAttribute(139, "maxlength", "3");
                __builder.AddAttribute(140, "size", "2");
                __builder.AddAttribute(141, "min", (object)DerivedViewModel.MinTimeToLive);
                __builder.AddAttribute(142, "max", (object)DerivedViewModel.MaxTimeToLive);
                __builder.AddAttribute(143, "id", "TimeToLive");
                // The time to live box is greyed out whenever the view model reports it as not
                // enabled; its value is still rendered and bound.
                __builder.AddAttribute(144, "disabled", !DerivedViewModel.IsTimeToLiveEnabled);
                __builder.AddAttribute(145, "value", BindConverter.FormatValue(DerivedViewModel.TimeToLive, CultureInfo.InvariantCulture));
                __builder.AddAttribute(146, "onchange", EventCallback.Factory.CreateBinder(this, (int __value) => DerivedViewModel.TimeToLive = __value, DerivedViewModel.TimeToLive, CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(147, "div");
                __builder.AddAttribute(148, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(149, "div");
                __builder.AddAttribute(150, "class", "col-xl-4");
                __builder.AddContent(151, (string)SharedLocalizer.GetLocalizedHtmlString("RoutingScheme"));
                __builder.CloseElement();
                __builder.OpenElement(152, "div");
                __builder.AddAttribute(153, "class", "col-xl-8");
                __builder.OpenElement(154, "select");
                __builder.AddAttribute(155, "class", "form-select");
                __builder.AddAttribute(156, "name", "networkInterfaceSelector");
                __builder.AddAttribute(157, "id", "RoutingScheme");
                // The select binds to the RoutingInt adapter instead of the enum, so the option
                // values "0" and "1" are parsed as integers and mapped back to a RoutingScheme by
                // its setter.
                __builder.AddAttribute(158, "value", BindConverter.FormatValue(RoutingInt, (CultureInfo)null));
                __builder.AddAttribute(159, "onchange", EventCallback.Factory.CreateBinder(this, (int __value) => RoutingInt = __value, RoutingInt, (CultureInfo)null));
                __builder.SetUpdatesAttributeName("value");
                __builder.OpenElement(160, "option");
                __builder.AddAttribute(161, "value", "0");
                __builder.AddContent(162, (string)SharedLocalizer.GetLocalizedHtmlString("Unicast"));
                __builder.CloseElement();
                __builder.OpenElement(163, "option");
                __builder.AddAttribute(164, "value", "1");
                __builder.AddContent(165, (string)SharedLocalizer.GetLocalizedHtmlString("Multicast"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(166, "div");
                __builder.AddAttribute(167, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(168, "div");
                __builder.AddAttribute(169, "class", "col-xl-4");
                __builder.AddContent(170, (string)SharedLocalizer.GetLocalizedHtmlString("MulticastAddr"));
                __builder.CloseElement();
                __builder.OpenElement(171, "div");
                __builder.AddAttribute(172, "class", "col-xl-8");
                __builder.OpenElement(173, "input");
                __builder.AddAttribute(174, "class", "form-control " + CheckIfInvalid(InvalidPropertyForStreamers.MulticastAddress));
                __builder.AddAttribute(175, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.MulticastAddress, true));
                __builder.AddAttribute(176, "type", "text");
                __builder.AddAttribute(177, "id", "MulticastAddr");
                // The multicast address and the exclusive checkbox below are both disabled while
                // IsMulticastEnabled is false, so they can only be edited when the view model
                // reports multicast as available.
                __builder.AddAttribute(178, "disabled", !DerivedViewModel.IsMulticastEnabled);
                __builder.AddAttribute(179, "value", BindConverter.FormatValue(DerivedViewModel.MulticastAddress, (CultureInfo)null));
                __builder.AddAttribute(180, "onchange", EventCallback.Factory.CreateBinder(this, (string __value) => DerivedViewModel.MulticastAddress = __value, DerivedViewModel.MulticastAddress, (CultureInfo)null));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                __builder.OpenElement(181, "div");
                __builder.AddAttribute(182, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(183, "div");
                __builder.AddAttribute(184, "class", "col-xl-12");
                __builder.OpenElement(185, "input");
                __builder.AddAttribute(186, "type", "checkbox");
                __builder.AddAttribute(187, "name", "MulticastExclusive");
                __builder.AddAttribute(188, "class", "clickable form-check-input");
                __builder.AddAttribute(189, "id", "MulticastExclusive");
                __builder.AddAttribute(190, "disabled", !DerivedViewModel.IsMulticastEnabled);
                // Bound through IsMulticastExclu, which inverts the view model flag, so a ticked
                // box here corresponds to IsMulticastExclusive being false.
                __builder.AddAttribute(191, "checked", BindConverter.FormatValue(IsMulticastExclu, (CultureInfo)null));
                __builder.AddAttribute(192, "onchange", EventCallback.Factory.CreateBinder(this, (bool __value) => IsMulticastExclu = __value, IsMulticastExclu, (CultureInfo)null));
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.AddMarkupContent(193, " ");
                __builder.OpenElement(194, "label");
                __builder.AddAttribute(195, "for", "MulticastExclusive");
                __builder.AddAttribute(196, "class", "form-check-label");
                __builder.AddContent(197, (string)localizer["MulticastExclusive"]);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                // Closes the outer container div opened at the start of the panel; every section
                // above is nested inside it.
                __builder.CloseElement();
            }
        }

        /// <summary>
        /// Helper to render one radio button of the audio pair selection
        /// </summary>
        /// <param name="__builder">Render tree builder</param>
        /// <param name="sequence">Sequence number of the region</param>
        /// <param name="id">Id of the input</param>
        /// <param name="text">Text of the label</param>
        /// <param name="isChecked">True if the pair is selected</param>
        /// <param name="getFlag">Getter of the pair flag</param>
        /// <param name="setFlag">Setter of the pair flag</param>
        private void AddAudioPairRadio(RenderTreeBuilder __builder, int sequence, string id, string text, bool isChecked, Func<AudioPairFlags> getFlag, Action<AudioPairFlags> setFlag)
        {
            // The region gives the helper its own sequence space, so the numbers 0 to 15 inside it
            // cannot clash with the caller's sequence numbers even though the helper is called
            // eight times.
            __builder.OpenRegion(sequence);
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col-xl-3");
            __builder.OpenElement(2, "input");
            __builder.AddAttribute(3, "class", "form-check-input");
            __builder.AddAttribute(4, "type", "radio");
            __builder.AddAttribute(5, "id", id);
            // All eight radios share the name "AudioSelection", so the browser treats them as one
            // group and only one can be ticked at a time.
            __builder.AddAttribute(6, "name", "AudioSelection");
            __builder.AddAttribute(7, "checked", isChecked);
            // Every pair radio is disabled when analog audio is enabled or when audio capture is
            // in PCM mode; either condition alone is enough.
            __builder.AddAttribute(8, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
            // The radio's value is the pair's flag from the getter, for example
            // AudioPairFlags.AudioPair3 for the third radio.
            __builder.AddAttribute(9, "value", BindConverter.FormatValue(getFlag(), (CultureInfo)null));
            // When the radio changes, the binder converts the posted value and calls setFlag; the
            // target setter ignores that value and only marks its own pair as selected in the view
            // model.
            __builder.AddAttribute(10, "onchange", EventCallback.Factory.CreateBinder(this, setFlag, getFlag(), (CultureInfo)null));
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.AddMarkupContent(11, " ");
            __builder.OpenElement(12, "label");
            __builder.AddAttribute(13, "class", "form-check-label");
            __builder.AddAttribute(14, "for", id);
            // The label text is the channel range passed by the caller, such as "5-6"; the label's
            // for attribute matches the input id, so clicking the text also selects the radio.
            __builder.AddContent(15, text);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseRegion();
        }

        /// <summary>
        /// Adapter used by the first audio radio: reading it always yields AudioPair1, and
        /// assigning any value sets FirstAudioPairSelected to true. The other seven properties
        /// follow the same pattern for their own pairs.
        /// </summary>
        private AudioPairFlags AudioPair1Flag
        {
            get => AudioPairFlags.AudioPair1;
            set => DerivedViewModel.FirstAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair2Flag
        {
            get => AudioPairFlags.AudioPair2;
            set => DerivedViewModel.SecondAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair3Flag
        {
            get => AudioPairFlags.AudioPair3;
            set => DerivedViewModel.ThirdAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair4Flag
        {
            get => AudioPairFlags.AudioPair4;
            set => DerivedViewModel.FourthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair5Flag
        {
            get => AudioPairFlags.AudioPair5;
            set => DerivedViewModel.FifthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair6Flag
        {
            get => AudioPairFlags.AudioPair6;
            set => DerivedViewModel.SixthAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair7Flag
        {
            get => AudioPairFlags.AudioPair7;
            set => DerivedViewModel.SeventhAudioPairSelected = true;
        }
        private AudioPairFlags AudioPair8Flag
        {
            get => AudioPairFlags.AudioPair8;
            set => DerivedViewModel.EightAudioPairSelected = true;
        }
        /// <summary>
        /// Inverted view of IsMulticastExclusive for the checkbox: when the view model flag is true
        /// the getter returns false, and ticking the box (value true) stores false.
        /// </summary>
        private bool IsMulticastExclu
        {
            get => !DerivedViewModel.IsMulticastExclusive;
            set => DerivedViewModel.IsMulticastExclusive = !value;
        }
        /// <summary>
        /// Integer face of the routing scheme for the select element. The getter casts the enum to
        /// int; the setter turns 0 into Unicast and any other number, not only 1, into Multicast.
        /// </summary>
        private int RoutingInt
        {
            get => (int)DerivedViewModel.RoutingScheme;
            set
            {
                // Only zero maps to Unicast; for example an unexpected posted value of 2 would
                // still select Multicast.
                if (value == 0)
                {
                    DerivedViewModel.RoutingScheme = RoutingScheme.Unicast;
                }
                else
                {
                    DerivedViewModel.RoutingScheme = RoutingScheme.Multicast;
                }
            }
        }
        /// <summary>
        /// Injectable Localization service for shared localization strings
        /// </summary>
        [Inject]
        private LocalizationService SharedLocalizer { get; set; }
        /// <summary>
        /// Injectable Localization service for page specific localization strings
        /// </summary>
        [Inject]
        private IStringLocalizer<StreamerRTSP> localizer { get; set; }

        /// <summary>
        /// Override the OnInitalizedAsync
        /// </summary>
        /// <returns>Task for awaiting</returns>
        protected override async Task OnInitializedAsync()
        {
            // DerivedViewModel can still be null during initialisation, so the routing round trip
            // is skipped in that case.
            if (DerivedViewModel != null)
            {
                // Passes the current scheme through the RoutingInt setter, so a scheme whose
                // integer value is 0 is stored as Unicast and any other value is stored as
                // Multicast before the first render.
                RoutingInt = (int)DerivedViewModel.RoutingScheme;
            }
            // The base initialisation runs after the routing normalisation.
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Override the ShouldRender method
        /// </summary>
        /// <returns>True if it should render</returns>
        protected override bool ShouldRender()
        {
            // Blazor does not consult ShouldRender for a component's first render; after that,
            // re-renders are skipped until both the view model and its StreamerModule exist.
            return (DerivedViewModel != null) && (DerivedViewModel.StreamerModule != null);
        }


        /// <summary>
        /// Helper to tell if the control is invalid
        /// </summary>
        /// <param name="propertyToCheck">Property that we want to check for</param>
        /// <returns></returns>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            var returnString = string.Empty;
            // The mask test requires every bit of propertyToCheck to be set; for a single flag bit
            // this simply checks that the flag is present among the others.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                // "is-invalid" is appended to the input's class by the caller, which gives it the
                // red invalid styling of the form-control classes used here.
                returnString = "is-invalid";
            }

            return returnString;
        }
        /// <summary>
        /// Helper to get the tooltip if the control is invalid
        /// </summary>
        /// <param name="propertyToCheck">Property that we want to check for</param>
        /// <returns></returns>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            var returnString = string.Empty;
            // Same mask test as CheckIfInvalid, so a field's tooltip appears exactly when its
            // invalid class does.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    // The shared localizer is looked up with the enum member's name as the key,
                    // for example "TimeToLive" or "MulticastAddress".
                    returnString = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    // The page localizer is indexed by the same enum name; its result is assigned
                    // to a string here.
                    returnString = localizer[propertyToCheck.ToString()];
                }
            }

            return returnString;
        }
        /// <summary>
        /// Helper to tell if the control is invalid
        /// </summary>
        /// <param name="propertyToCheckList">List of properties that we want to check for</param>
        /// <returns></returns>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            // With an empty list the loop does nothing and the field is shown as valid.
            var returnString = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    // The first matching flag is enough to mark the field invalid, so the loop
                    // stops there without checking the rest.
                    returnString = "is-invalid";
                    break;
                }
            }

            return returnString;
        }
        /// <summary>
        /// Helper to get the tooltip if the control is invalid
        /// </summary>
        /// <param name="propertyToCheckList">List of properties that we want to check for</param>
        /// <returns></returns>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            var returnString = string.Empty;
            foreach (InvalidPropertyForStreamers propertyToCheck in propertyToCheckList)
            {
                // The flags are tested in the order the caller lists them, and the first one that
                // is set decides the single tooltip shown.
                if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
                {
                    if (isShared)
                    {
                        // BasePort_OutOfRange is the only flag whose message gets arguments,
                        // namely the minimum and maximum streaming base ports, so the text can
                        // show the allowed range.
                        if(propertyToCheck == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            returnString = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString(), DerivedViewModel.MinStreamingBasePort, DerivedViewModel.MaxStreamingBasePort);
                        }
                        else
                        {
                            // All other shared flags use their plain localized message with no
                            // formatting arguments.
                            returnString = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                        }
                    }
                    else
                    {
                        returnString = localizer[propertyToCheck.ToString()];
                    }
                    // Stops at the first set flag, so later flags in the list never replace the
                    // tooltip; for the base port list, AlreadyInUse wins over BadGranularity,
                    // which wins over OutOfRange.
                    break;
                }
            }

            // Returns an empty string when no listed flag is set, which leaves the title attribute
            // empty so no tooltip shows.
            return returnString;
        }

    }
}
