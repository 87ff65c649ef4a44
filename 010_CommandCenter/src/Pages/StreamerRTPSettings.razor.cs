/*
 * Builds a settings panel where a user views and edits the RTP streaming configuration held by a
 * StreamerRTPViewModel. The panel has an enable switch, a choice of one of eight audio pairs, and
 * stream settings: base port, name, network interface, time to live, routing scheme, and the
 * unicast or multicast address. Every input writes its browser change events straight into the
 * view model, and each render reads the model's values back out. The view model's
 * InvalidProperties flags drive validation display: the helpers turn matching flags into the
 * Bootstrap "is-invalid" class and a localized tooltip. Nothing is drawn while the view model is
 * null, and ShouldRender stops redraws until the streamer module input exists.
 */
using CommandCenter.Services;
using CommandCenter.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using QUALETRO.Types;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CommandCenter.Pages
{
    /// <summary>
    /// Page component built on SettingsBaseView, which supplies DerivedViewModel typed as
    /// StreamerRTPViewModel. The properties and display helpers here use that instance without null
    /// checks, so they are only reached from inside the guarded render.
    /// </summary>
    public class StreamerRTPSettings : SettingsBaseView<StreamerRTPViewModel>, IDisposable
    {

        /// <summary>
        /// Builds the whole panel in one pass. Each integer passed to a builder call is a sequence
        /// number that identifies that frame when the renderer diffs this tree against the previous
        /// one. The numbers must therefore stay fixed literals that increase in source order, and
        /// an inserted element needs its own new numbers rather than ones computed at run time.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // With no view model the method emits nothing and the page stays blank. This check
            // matters because Blazor performs the first render even when ShouldRender would return
            // false.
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
                // The header text and every other label are looked up by key through the shared
                // localization service on each render.
                __builder.AddContent(9, SharedLocalizer.GetLocalizedHtmlString("RTPTitle"));
                __builder.CloseElement();
                __builder.AddMarkupContent(10, "\r\n                    ");
                __builder.OpenElement(11, "span");
                __builder.AddAttribute(12, "class", "form-check-inline form-switch align-middle");
                __builder.OpenElement(13, "input");
                __builder.AddAttribute(14, "type", "checkbox");
                __builder.AddAttribute(15, "name", "IsEnabled");
                __builder.AddAttribute(16, "class", "clickable form-check-input");
                __builder.AddAttribute(17, "id", "IsEnabled");
                // The checkbox's checked state comes from the model's IsEnabled, with
                // BindConverter turning the bool into the attribute value the browser expects.
                __builder.AddAttribute(18, "checked", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.IsEnabled));
                // CreateBinder converts the event's new value back to bool and assigns IsEnabled,
                // after which the component re-renders with the stored value.
                __builder.AddAttribute(19, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.IsEnabled = __value, DerivedViewModel.IsEnabled));
                // Declares checked as the attribute the browser changes by itself, so the diff
                // compares against the live element state rather than the last rendered value.
                __builder.SetUpdatesAttributeName("checked");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                // HasFlag tests one bit of the flags enum. The warning row appears only while the
                // view model reports this conflict, and it is re-evaluated on every render.
                if (DerivedViewModel.InvalidProperties.HasFlag(InvalidPropertyForStreamers.StreamTypeIncompatibleWithPCM))
                {
                    // The warning text is fixed markup rather than a localized key, so it reads
                    // the same in every language.
                    __builder.AddMarkupContent(20, "<div class=\"row align-items-center mt-1 mb-3\"><div class=\"col-xl-12\"><span class=\"text-invalid\">Audio capture PCM mode is incompatible with stream type</span></div></div>");
                }
                __builder.OpenElement(21, "div");
                __builder.AddAttribute(22, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(23, "div");
                __builder.AddAttribute(24, "class", "col-xl-12");
                __builder.OpenElement(25, "b");
                __builder.AddContent(26, SharedLocalizer.GetLocalizedHtmlString("Audio"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(27, "\r\n        ");
                __builder.OpenElement(28, "div");
                __builder.AddAttribute(29, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(30, "div");
                __builder.AddAttribute(31, "class", "col-xl-4");
                __builder.AddContent(32, SharedLocalizer.GetLocalizedHtmlString("AudioSelection"));
                __builder.CloseElement();
                __builder.AddMarkupContent(33, "\r\n            ");
                __builder.OpenElement(34, "div");
                __builder.AddAttribute(35, "class", "col-xl-8");
                __builder.OpenElement(36, "div");
                __builder.AddAttribute(37, "class", "row gx-0");
                __builder.OpenElement(38, "div");
                __builder.AddAttribute(39, "class", "col-xl-3");
                __builder.OpenElement(40, "input");
                __builder.AddAttribute(41, "class", "form-check-input");
                __builder.AddAttribute(42, "type", "radio");
                __builder.AddAttribute(43, "id", "FirstPairSelected");
                __builder.AddAttribute(44, "name", "AudioSelection");
                // The radio is checked from the model's FirstAudioPairSelected, not from the value
                // binding, so the model alone decides which pair shows as selected.
                __builder.AddAttribute(45, "checked", DerivedViewModel.FirstAudioPairSelected);
                // Every pair radio is locked while analog audio is enabled or the audio is PCM.
                // The same condition is repeated on all eight radios, so a change to this rule
                // must be made in each of them.
                __builder.AddAttribute(46, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                // The radio's value is the constant AudioPair1 flag, formatted with no culture.
                __builder.AddAttribute(47, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair1Flag, null));
                // Picking this radio makes the binder call the AudioPair1Flag setter, which
                // ignores the incoming value and sets FirstAudioPairSelected on the model. The
                // other seven radios follow the same pattern, each with its own property.
                __builder.AddAttribute(48, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair1Flag = __value, AudioPair1Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(49, "\r\n                        ");
                // The labels number the pairs two at a time, 1-2 through 15-16, in the same order
                // as the eight radios.
                __builder.AddMarkupContent(50, "<label class=\"form-check-label\" for=\"FirstPairSelected\">1-2</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(51, "\r\n                    ");
                __builder.OpenElement(52, "div");
                __builder.AddAttribute(53, "class", "col-xl-3");
                __builder.OpenElement(54, "input");
                __builder.AddAttribute(55, "class", "form-check-input");
                __builder.AddAttribute(56, "type", "radio");
                __builder.AddAttribute(57, "id", "SecondPairSelected");
                __builder.AddAttribute(58, "name", "AudioSelection");
                __builder.AddAttribute(59, "checked", DerivedViewModel.SecondAudioPairSelected);
                __builder.AddAttribute(60, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(61, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair2Flag, null));
                __builder.AddAttribute(62, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair2Flag = __value, AudioPair2Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(63, "\r\n                        ");
                __builder.AddMarkupContent(64, "<label class=\"form-check-label\" for=\"SecondPairSelected\">3-4</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(65, "\r\n                    ");
                __builder.OpenElement(66, "div");
                __builder.AddAttribute(67, "class", "col-xl-3");
                __builder.OpenElement(68, "input");
                __builder.AddAttribute(69, "class", "form-check-input");
                __builder.AddAttribute(70, "type", "radio");
                __builder.AddAttribute(71, "id", "ThirdPairSelected");
                __builder.AddAttribute(72, "name", "AudioSelection");
                __builder.AddAttribute(73, "checked", DerivedViewModel.ThirdAudioPairSelected);
                __builder.AddAttribute(74, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(75, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair3Flag, null));
                __builder.AddAttribute(76, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair3Flag = __value, AudioPair3Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(77, "\r\n                        ");
                __builder.AddMarkupContent(78, "<label class=\"form-check-label\" for=\"ThirdPairSelected\">5-6</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(79, "\r\n                    ");
                __builder.OpenElement(80, "div");
                __builder.AddAttribute(81, "class", "col-xl-3");
                __builder.OpenElement(82, "input");
                __builder.AddAttribute(83, "class", "form-check-input");
                __builder.AddAttribute(84, "type", "radio");
                __builder.AddAttribute(85, "id", "FourthPairSelected");
                __builder.AddAttribute(86, "name", "AudioSelection");
                __builder.AddAttribute(87, "checked", DerivedViewModel.FourthAudioPairSelected);
                __builder.AddAttribute(88, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(89, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair4Flag, null));
                __builder.AddAttribute(90, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair4Flag = __value, AudioPair4Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(91, "\r\n                        ");
                __builder.AddMarkupContent(92, "<label class=\"form-check-label\" for=\"FourthPairSelected\">7-8</label>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(93, "\r\n                ");
                // The fifth to eighth radios sit in a second row of four col-xl-3 columns, so each
                // row fills the twelve-column grid.
                __builder.OpenElement(94, "div");
                __builder.AddAttribute(95, "class", "row gx-0");
                __builder.OpenElement(96, "div");
                __builder.AddAttribute(97, "class", "col-xl-3");
                __builder.OpenElement(98, "input");
                __builder.AddAttribute(99, "class", "form-check-input");
                __builder.AddAttribute(100, "type", "radio");
                __builder.AddAttribute(101, "id", "FifthPairSelected");
                __builder.AddAttribute(102, "name", "AudioSelection");
                __builder.AddAttribute(103, "checked", DerivedViewModel.FifthAudioPairSelected);
                __builder.AddAttribute(104, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(105, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair5Flag, null));
                __builder.AddAttribute(106, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair5Flag = __value, AudioPair5Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(107, "\r\n                        ");
                __builder.AddMarkupContent(108, "<label class=\"form-check-label\" for=\"FifthPairSelected\">9-10</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(109, "\r\n                    ");
                __builder.OpenElement(110, "div");
                __builder.AddAttribute(111, "class", "col-xl-3");
                __builder.OpenElement(112, "input");
                __builder.AddAttribute(113, "class", "form-check-input");
                __builder.AddAttribute(114, "type", "radio");
                __builder.AddAttribute(115, "id", "SixthPairSelected");
                __builder.AddAttribute(116, "name", "AudioSelection");
                __builder.AddAttribute(117, "checked", DerivedViewModel.SixthAudioPairSelected);
                __builder.AddAttribute(118, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(119, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair6Flag, null));
                __builder.AddAttribute(120, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair6Flag = __value, AudioPair6Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(121, "\r\n                        ");
                __builder.AddMarkupContent(122, "<label class=\"form-check-label\" for=\"SixthPairSelected\">11-12</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(123, "\r\n                    ");
                __builder.OpenElement(124, "div");
                __builder.AddAttribute(125, "class", "col-xl-3");
                __builder.OpenElement(126, "input");
                __builder.AddAttribute(127, "class", "form-check-input");
                __builder.AddAttribute(128, "type", "radio");
                __builder.AddAttribute(129, "id", "SeventhPairSelected");
                __builder.AddAttribute(130, "name", "AudioSelection");
                __builder.AddAttribute(131, "checked", DerivedViewModel.SeventhAudioPairSelected);
                __builder.AddAttribute(132, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(133, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair7Flag, null));
                __builder.AddAttribute(134, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair7Flag = __value, AudioPair7Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(135, "\r\n                        ");
                __builder.AddMarkupContent(136, "<label class=\"form-check-label\" for=\"SeventhPairSelected\">13-14</label>");
                __builder.CloseElement();
                __builder.AddMarkupContent(137, "\r\n                    ");
                __builder.OpenElement(138, "div");
                __builder.AddAttribute(139, "class", "col-xl-3");
                __builder.OpenElement(140, "input");
                __builder.AddAttribute(141, "class", "form-check-input");
                __builder.AddAttribute(142, "type", "radio");
                __builder.AddAttribute(143, "id", "EightPairSelected");
                __builder.AddAttribute(144, "name", "AudioSelection");
                __builder.AddAttribute(145, "checked", DerivedViewModel.EightAudioPairSelected);
                __builder.AddAttribute(146, "disabled", DerivedViewModel.AnalogAudioEnabled || DerivedViewModel.IsAudioPCM);
                __builder.AddAttribute(147, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(AudioPair8Flag, null));
                __builder.AddAttribute(148, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => AudioPair8Flag = __value, AudioPair8Flag));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.AddMarkupContent(149, "\r\n                        ");
                __builder.AddMarkupContent(150, "<label class=\"form-check-label\" for=\"EightPairSelected\">15-16</label>");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(151, "\r\n        ");
                __builder.OpenElement(152, "div");
                __builder.AddAttribute(153, "class", "row align-items-center mt-3 mb-1");
                __builder.OpenElement(154, "div");
                __builder.AddAttribute(155, "class", "col-xl-12");
                __builder.OpenElement(156, "b");
                __builder.AddContent(157, SharedLocalizer.GetLocalizedHtmlString("StreamSettings"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(158, "\r\n        ");
                __builder.OpenElement(159, "div");
                __builder.AddAttribute(160, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(161, "div");
                __builder.AddAttribute(162, "class", "col-xl-4");
                __builder.AddContent(163, SharedLocalizer.GetLocalizedHtmlString("Baseport"));
                __builder.CloseElement();
                __builder.AddMarkupContent(164, "\r\n            ");
                __builder.OpenElement(165, "div");
                __builder.AddAttribute(166, "class", "col-xl-8");
                __builder.OpenElement(167, "input");
                // The input gets "is-invalid" when any of the three base port flags is set. The
                // list is rebuilt on each render.
                __builder.AddAttribute(168, "class", "form-control " + (CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.BasePort_RTPBadGranularity, InvalidPropertyForStreamers.BasePort_OutOfRange })));
                // The tooltip shows the message for the first set flag in list order: AlreadyInUse
                // wins over bad granularity, which wins over out of range. Passing true selects
                // the shared localizer.
                __builder.AddAttribute(169, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.BasePort_AlreadyInUse, InvalidPropertyForStreamers.BasePort_RTPBadGranularity, InvalidPropertyForStreamers.BasePort_OutOfRange }, true));
                __builder.AddAttribute(170, "type", "number");
                // These attributes limit the browser's spinner and make it step by the model's RTP
                // port granularity. The invalid flags still come from the view model, not from
                // these attributes.
                __builder.AddAttribute(171, "min", DerivedViewModel.MinRTPStreamingBasePort);
                __builder.AddAttribute(172, "max", DerivedViewModel.MaxStreamingBasePort);
                __builder.AddAttribute(173, "step", DerivedViewModel.StreamingRTPBasePortGranularity);
                // InvariantCulture makes the port be written and parsed the same way in every
                // locale, which keeps the text compatible with the browser's number input.
                __builder.AddAttribute(174, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.BasePort, System.Globalization.CultureInfo.InvariantCulture));
                // The binder assigns BasePort only when the entered text converts to the
                // property's type.
                __builder.AddAttribute(175, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.BasePort = __value, DerivedViewModel.BasePort, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(176, "\r\n        ");
                __builder.OpenElement(177, "div");
                __builder.AddAttribute(178, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(179, "div");
                __builder.AddAttribute(180, "class", "col-xl-4");
                __builder.AddContent(181, SharedLocalizer.GetLocalizedHtmlString("Name"));
                __builder.CloseElement();
                __builder.AddMarkupContent(182, "\r\n            ");
                __builder.OpenElement(183, "div");
                __builder.AddAttribute(184, "class", "col-xl-8");
                __builder.OpenElement(185, "input");
                // The name field is flagged when the view model reports it empty or containing a
                // disallowed character. The list order makes the empty message win when both flags
                // are set.
                __builder.AddAttribute(186, "class", "form-control " + (CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar })));
                __builder.AddAttribute(187, "title", ToolTipIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.FriendlyName_Empty, InvalidPropertyForStreamers.FriendlyName_InvalidChar }, true));
                __builder.AddAttribute(188, "type", "text");
                __builder.AddAttribute(189, "size", "15");
                __builder.AddAttribute(190, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.FriendlyName));
                __builder.AddAttribute(191, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.FriendlyName = __value, DerivedViewModel.FriendlyName));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(192, "\r\n        ");
                __builder.OpenElement(193, "div");
                __builder.AddAttribute(194, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(195, "div");
                __builder.AddAttribute(196, "class", "col-xl-4");
                __builder.AddContent(197, SharedLocalizer.GetLocalizedHtmlString("NetworkInterface"));
                __builder.CloseElement();
                __builder.AddMarkupContent(198, "\r\n            ");
                __builder.OpenElement(199, "div");
                __builder.AddAttribute(200, "class", "col-xl-8");
                // The selector receives the current interface as a parameter and reports a new
                // choice through the Changed callback, which stores it on the model. This is the
                // parameter-plus-callback form of two-way binding between components.
                __builder.OpenComponent<NetworkIntefaceSelector>(201);
                __builder.AddAttribute(202, "SelectedNetworkInterface", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<CommandCenter.ViewModels.NetworkInterfaceViewModel>(DerivedViewModel.SelectedNetworkInterface));
                __builder.AddAttribute(203, "SelectedNetworkInterfaceChanged", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<CommandCenter.ViewModels.NetworkInterfaceViewModel>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<CommandCenter.ViewModels.NetworkInterfaceViewModel>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => DerivedViewModel.SelectedNetworkInterface = __value, DerivedViewModel.SelectedNetworkInterface))));
                __builder.CloseComponent();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(204, "\r\n        ");
                __builder.OpenElement(205, "div");
                __builder.AddAttribute(206, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(207, "div");
                __builder.AddAttribute(208, "class", "col-xl-4");
                __builder.AddContent(209, SharedLocalizer.GetLocalizedHtmlString("TimeToLiveStr"));
                __builder.CloseElement();
                __builder.AddMarkupContent(210, "\r\n            ");
                __builder.OpenElement(211, "div");
                __builder.AddAttribute(212, "class", "col-xl-8");
                __builder.OpenElement(213, "input");
                // Time to live uses the single-flag overloads because only one flag applies to it.
                __builder.AddAttribute(214, "class", "form-control " + (CheckIfInvalid(InvalidPropertyForStreamers.TimeToLive)));
                __builder.AddAttribute(215, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.TimeToLive, true));
                __builder.AddAttribute(216, "type", "number");
                __builder.AddAttribute(217, "maxlength", "3");
                __builder.AddAttribute(218, "size", "2");
                __builder.AddAttribute(219, "min", DerivedViewModel.MinTimeToLive);
                __builder.AddAttribute(220, "max", DerivedViewModel.MaxTimeToLive);
                __builder.AddAttribute(221, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.TimeToLive, System.Globalization.CultureInfo.InvariantCulture));
                __builder.AddAttribute(222, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.TimeToLive = __value, DerivedViewModel.TimeToLive, System.Globalization.CultureInfo.InvariantCulture));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(223, "\r\n        ");
                __builder.OpenElement(224, "div");
                __builder.AddAttribute(225, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(226, "div");
                __builder.AddAttribute(227, "class", "col-xl-4");
                __builder.AddContent(228, SharedLocalizer.GetLocalizedHtmlString("RoutingScheme"));
                __builder.CloseElement();
                __builder.AddMarkupContent(229, "\r\n            ");
                __builder.OpenElement(230, "div");
                __builder.AddAttribute(231, "class", "col-xl-8");
                __builder.OpenElement(232, "select");
                __builder.AddAttribute(233, "class", "form-select");
                __builder.AddAttribute(234, "name", "networkInterfaceSelector");
                __builder.AddAttribute(235, "id", "listbox");
                // The select shows the option whose value string equals RoutingInt, the routing
                // scheme's numeric value, matched against the option values "0" and "1".
                __builder.AddAttribute(236, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(RoutingInt));
                // Choosing an option converts its value to int and passes it to the RoutingInt
                // setter, which maps it to a RoutingScheme.
                __builder.AddAttribute(237, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => RoutingInt = __value, RoutingInt));
                __builder.SetUpdatesAttributeName("value");
                __builder.OpenElement(238, "option");
                __builder.AddAttribute(239, "value", "0");
                __builder.AddContent(240, SharedLocalizer.GetLocalizedHtmlString("Unicast"));
                __builder.CloseElement();
                __builder.AddMarkupContent(241, "\r\n                    ");
                __builder.OpenElement(242, "option");
                __builder.AddAttribute(243, "value", "1");
                __builder.AddContent(244, SharedLocalizer.GetLocalizedHtmlString("Multicast"));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(245, "\r\n        ");
                __builder.OpenElement(246, "div");
                __builder.AddAttribute(247, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(248, "div");
                __builder.AddAttribute(249, "class", "col-xl-4");
                __builder.AddContent(250, SharedLocalizer.GetLocalizedHtmlString("MulticastAddr"));
                __builder.CloseElement();
                __builder.AddMarkupContent(251, "\r\n            ");
                __builder.OpenElement(252, "div");
                __builder.AddAttribute(253, "class", "col-xl-8");
                __builder.OpenElement(254, "input");
                __builder.AddAttribute(255, "class", "form-control " + (CheckIfInvalid(InvalidPropertyForStreamers.MulticastAddress)));
                __builder.AddAttribute(256, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.MulticastAddress, true));
                __builder.AddAttribute(257, "type", "text");
                // Exactly one address field is editable at a time: the multicast address while
                // IsMulticastEnabled is true, the unicast address below while it is false.
                __builder.AddAttribute(258, "disabled", !DerivedViewModel.IsMulticastEnabled);
                __builder.AddAttribute(259, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.MulticastAddress));
                __builder.AddAttribute(260, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.MulticastAddress = __value, DerivedViewModel.MulticastAddress));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(261, "\r\n        ");
                __builder.OpenElement(262, "div");
                __builder.AddAttribute(263, "class", "row align-items-center mt-1 mb-1");
                __builder.OpenElement(264, "div");
                __builder.AddAttribute(265, "class", "col-xl-4");
                __builder.AddContent(266, SharedLocalizer.GetLocalizedHtmlString("UnicastAddr"));
                __builder.CloseElement();
                __builder.AddMarkupContent(267, "\r\n            ");
                __builder.OpenElement(268, "div");
                __builder.AddAttribute(269, "class", "col-xl-8");
                __builder.OpenElement(270, "input");
                __builder.AddAttribute(271, "class", "form-control " + (CheckIfInvalid(InvalidPropertyForStreamers.UnicastAddress)));
                __builder.AddAttribute(272, "title", ToolTipIfInvalid(InvalidPropertyForStreamers.UnicastAddress, true));
                __builder.AddAttribute(273, "type", "text");
                // Mirror of the multicast field's condition, so the two fields are never both
                // enabled.
                __builder.AddAttribute(274, "disabled", DerivedViewModel.IsMulticastEnabled);
                __builder.AddAttribute(275, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(DerivedViewModel.UnicastAddress));
                __builder.AddAttribute(276, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => DerivedViewModel.UnicastAddress = __value, DerivedViewModel.UnicastAddress));
                __builder.SetUpdatesAttributeName("value");
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }

        #region Page components
        /// <summary>
        /// Adapts a radio button to the model. The getter supplies the radio's fixed value, and the
        /// setter marks the first pair as selected whatever value arrives.
        /// </summary>
        private QUALETRO.Types.AudioPairFlags AudioPair1Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair1; }
            set { DerivedViewModel.FirstAudioPairSelected = true; }
        }

        /// <summary>
        /// Same pattern as AudioPair1Flag for the second pair. The remaining six repeat it up to
        /// AudioPair8Flag, which sets EightAudioPairSelected.
        /// </summary>
        private QUALETRO.Types.AudioPairFlags AudioPair2Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair2; }
            set { DerivedViewModel.SecondAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair3Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair3; }
            set { DerivedViewModel.ThirdAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair4Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair4; }
            set { DerivedViewModel.FourthAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair5Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair5; }
            set { DerivedViewModel.FifthAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair6Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair6; }
            set { DerivedViewModel.SixthAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair7Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair7; }
            set { DerivedViewModel.SeventhAudioPairSelected = true; }
        }

        private QUALETRO.Types.AudioPairFlags AudioPair8Flag
        {
            get { return QUALETRO.Types.AudioPairFlags.AudioPair8; }
            set { DerivedViewModel.EightAudioPairSelected = true; }
        }

        /// <summary>
        /// Bridges the routing select's integer option values and the model's RoutingScheme enum.
        /// </summary>
        private int RoutingInt
        {
            // Casts the enum to its underlying number, which the select compares against its
            // option values.
            get { return (int)DerivedViewModel.RoutingScheme; }
            set
            {
                // Only 0 maps to Unicast; any other number, for example 1 or an unexpected 7,
                // becomes Multicast. This setter therefore never hands the model an enum value
                // outside those two.
                if (value == 0) DerivedViewModel.RoutingScheme = RoutingScheme.Unicast;
                else DerivedViewModel.RoutingScheme = RoutingScheme.Multicast;
            }
        }

        /// <summary>
        /// Returns "is-invalid" when the view model reports either no selected pair or too many
        /// pairs, and an empty string otherwise. It uses the list overload, so either flag alone is
        /// enough.
        /// </summary>
        private string AudioInvalidClass
        {
            get { return CheckIfInvalid(new List<InvalidPropertyForStreamers> { InvalidPropertyForStreamers.NoSelectedPair, InvalidPropertyForStreamers.TooManyAudioPairs }); }
        }
        #endregion


        /// <summary>
        /// Shared localization service used for labels, and for tooltips when isShared is true. Its
        /// GetLocalizedHtmlString also accepts format arguments, as the base port range message
        /// shows.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private LocalizationService SharedLocalizer { get; set; }

        /// <summary>
        /// Localizer scoped to StreamerRTP, consulted by the tooltip helpers only when isShared is
        /// false.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private IStringLocalizer<StreamerRTP> localizer { get; set; }


        /// <summary>
        /// Runs once when the page initializes. When a view model is present, it reads
        /// RoutingScheme and writes it back through RoutingInt. As a result, a scheme whose number
        /// is 0 stays Unicast and any other becomes Multicast before the first render.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DerivedViewModel != null)
            {
                RoutingInt = (int)DerivedViewModel.RoutingScheme;
            }

            // The base initialization runs after that normalization and is awaited, so its work
            // completes before this method returns.
            await base.OnInitializedAsync();
            return;
        }

        /// <summary>
        /// Blazor consults this before every render except the first. Once the page is shown,
        /// changes stop redrawing it while the view model, its StreamerModule, or that module's In
        /// is missing.
        /// </summary>
        protected override bool ShouldRender()
        {
            return (DerivedViewModel != null) &&
                (DerivedViewModel.StreamerModule != null) &&
                (DerivedViewModel.StreamerModule.In != null);
        }

        #region Display methods
        /// <summary>
        /// Bitwise test against the InvalidProperties flags. Example: with InvalidProperties =
        /// TimeToLive | MulticastAddress, checking TimeToLive yields TimeToLive, which equals the
        /// argument, so the result is "is-invalid". Checking UnicastAddress yields zero, so the
        /// result is empty.
        /// </summary>
        private string CheckIfInvalid(InvalidPropertyForStreamers propertyToCheck)
        {
            string ret = string.Empty;

            // All bits of the argument must be set, so a combined value passes only when every one
            // of its flags is set. A value of zero would pass for any state.
            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                ret = "is-invalid";
            }

            return ret;
        }

        /// <summary>
        /// Returns the localized message for a flag when it is set and an empty string otherwise,
        /// so the title attribute stays blank on valid fields.
        /// </summary>
        private string ToolTipIfInvalid(InvalidPropertyForStreamers propertyToCheck, bool isShared = false)
        {
            string ret = string.Empty;

            if ((DerivedViewModel.InvalidProperties & propertyToCheck) == propertyToCheck)
            {
                if (isShared)
                {
                    // The flag's enum name, such as TimeToLive, serves as the resource key.
                    ret = SharedLocalizer.GetLocalizedHtmlString(propertyToCheck.ToString());
                }
                else
                {
                    // The indexer returns a LocalizedString, which converts implicitly to its text
                    // for the string result.
                    ret = localizer[propertyToCheck.ToString()];
                }
            }

            return ret;
        }

        /// <summary>
        /// Overload for fields with several possible errors. It scans the list and stops at the
        /// first set flag, since one match is enough for the class. An empty list returns an empty
        /// string.
        /// </summary>
        private string CheckIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList)
        {
            string ret = string.Empty;

            foreach (InvalidPropertyForStreamers c in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & c) == c)
                {
                    ret = "is-invalid";
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Builds the tooltip from the first set flag in list order, so only one message shows even
        /// when several errors apply. Example: with the base port list and both
        /// BasePort_AlreadyInUse and BasePort_OutOfRange set, the result is the AlreadyInUse
        /// message.
        /// </summary>
        private string ToolTipIfInvalid(List<InvalidPropertyForStreamers> propertyToCheckList, bool isShared = false)
        {
            string ret = string.Empty;

            foreach (InvalidPropertyForStreamers c in propertyToCheckList)
            {
                if ((DerivedViewModel.InvalidProperties & c) == c)
                {
                    if (isShared)
                    {
                        // The out-of-range message is the only one given arguments: the minimum
                        // and maximum RTP base port, so the text can state the allowed range.
                        if (c == InvalidPropertyForStreamers.BasePort_OutOfRange)
                        {
                            ret = SharedLocalizer.GetLocalizedHtmlString(c.ToString(), DerivedViewModel.MinRTPStreamingBasePort, DerivedViewModel.MaxRTPStreamingBasePort);
                        }
                        else
                        {
                            ret = SharedLocalizer.GetLocalizedHtmlString(c.ToString());
                        }
                    }
                    else
                    {
                        ret = localizer[c.ToString()];
                    }
                    // Stopping at the first match keeps a later flag from overwriting the message.
                    break;
                }
            }

            // The result is empty when no listed flag is set.
            return ret;
        }
        #endregion
    }
}
